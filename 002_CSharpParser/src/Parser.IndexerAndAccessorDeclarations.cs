/*
 * Recognizes C# destructor and indexer declarations, their get and set accessor lists, and method
 * bodies, parsing a string from a given start position. Each rule takes that position and returns
 * the position after its match, or a negative value on failure, and fills its ref result only on
 * success; a rule chains its steps by feeding each end into the next and skipping the rest once
 * end turns negative. Each rule here keeps a one-entry cache of its last start position, end and
 * result, and keeps in its MaxRollback field the largest position at which it failed. Indexers
 * reach the get and set rules through accessorDeclarations, and those rules and destructors share
 * methodBody.
 */
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches optional attributes and modifiers, then '~', an identifier, '(' , an optional
        /// formal parameter list, ')' and a method body, in that order. Example: at "~Foo() {}"
        /// with no attributes, end moves past '~', then Foo, then both parentheses, then the block.
        /// If '~' is missing, end becomes -1 and every later step is skipped, so no node is built.
        /// </summary>
        private int __GENERATED_PEG__RULE__destructorDeclaration__(int pos, string text, ref TypeMember result)
        {
            // A repeat call at the same start position returns the stored end without reparsing;
            // result is copied only when that stored end marks success, so a cached failure leaves
            // the caller's result as it was.
            if (__GENERATED_PEG__Memeoize_Pos__destructorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__destructorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__destructorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__destructorDeclaration__;
            }

            // Each captured piece is held in a local so the node can be built once, after the
            // whole sequence has matched.
            option<list<CustomAttribute>> attributesOption = null;
            option<list<Modifier>> modifiersOption = null;
            NToken tildeToken = default(NToken);
            Identifier id = null;
            NToken lparToken = default(NToken);
            option<list<FormalParameter>> parameterListOption = null;
            NToken rparToken = default(NToken);
            Statement body = null;

            list<CustomAttribute> attributes = null;
            // Attributes are optional: on failure the option becomes None and end is reset to pos,
            // so nothing is consumed.
            int end = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributes);
            if (end >= 0)
            {
                attributesOption = new option<list<CustomAttribute>>.Some(attributes);
            }
            else
            {
                attributesOption = option<list<CustomAttribute>>.None._N_constant_object;
                end = pos;
            }

            list<Modifier> modifiers = null;
            // The modifiers result goes into next first, so a failure leaves end where the
            // attributes stopped.
            int next = __GENERATED_PEG__RULE__modifiers__(end, text, ref modifiers);
            if (next >= 0)
            {
                modifiersOption = new option<list<Modifier>>.Some(modifiers);
                end = next;
            }
            else
            {
                modifiersOption = option<list<Modifier>>.None._N_constant_object;
            }

            int start = end;
            // The bounds check comes first, so input that ends here yields -1 instead of an index
            // error. The token spans only the '~' character; whatever rule s consumes afterward
            // lies outside it.
            end = start < text.Length && text[start] == '~' ? start + 1 : -1;
            if (end >= 0)
            {
                tildeToken = new NToken(start, end);
                end = __GENERATED_PEG__RULE__s__(end, text);
            }

            // From here on each step runs only while end is non-negative, so the first failure
            // carries -1 through to the cache write.
            if (end >= 0)
                end = __GENERATED_PEG__RULE__identifier__(end, text, ref id);

            if (end >= 0)
            {
                start = end;
                end = start < text.Length && text[start] == '(' ? start + 1 : -1;
                if (end >= 0)
                {
                    lparToken = new NToken(start, end);
                    end = __GENERATED_PEG__RULE__s__(end, text);
                }
            }

            if (end >= 0)
            {
                list<FormalParameter> parameters = null;
                // An absent parameter list leaves end just after '(' and the rule s that follows
                // it, so "()" matches with a None option.
                next = __GENERATED_PEG__RULE__formalParameterList__(end, text, ref parameters);
                if (next >= 0)
                {
                    parameterListOption = new option<list<FormalParameter>>.Some(parameters);
                    end = next;
                }
                else
                {
                    parameterListOption = option<list<FormalParameter>>.None._N_constant_object;
                }

                start = end;
                end = start < text.Length && text[start] == ')' ? start + 1 : -1;
                if (end >= 0)
                {
                    rparToken = new NToken(start, end);
                    end = __GENERATED_PEG__RULE__s__(end, text);
                }
            }

            if (end >= 0)
                end = __GENERATED_PEG__RULE__methodBody__(end, text, ref body);

            // The cache is written on success and on failure alike, replacing whatever position
            // was stored before.
            __GENERATED_PEG__Memeoize_Pos__destructorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__destructorDeclaration__ = end;
            if (end >= 0)
            {
                result = destructorDeclaration(attributesOption, modifiersOption, tildeToken, id, lparToken, parameterListOption, rparToken, body);
                // The location starts at pos, so it covers any attributes and modifiers, and it
                // ends at the body's EndPos rather than at end.
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__destructorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___destructorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___destructorDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Ordered choice: the empty statement is tried first and a block only if that fails, both
        /// from the same pos. The result is the end of whichever matched, or the block rule's
        /// negative value when neither did.
        /// </summary>
        private int __GENERATED_PEG__RULE__methodBody__(int pos, string text, ref Statement result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__methodBody__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__methodBody__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__methodBody__;
                return __GENERATED_PEG__Memeoize_End__methodBody__;
            }

            Statement body = null;
            int end = __GENERATED_PEG__RULE__emptyStatement__(pos, text, ref body);
            if (end < 0)
                end = __GENERATED_PEG__RULE__block__(pos, text, ref body);

            __GENERATED_PEG__Memeoize_Pos__methodBody__ = pos;
            __GENERATED_PEG__Memeoize_End__methodBody__ = end;
            if (end >= 0)
            {
                result = body;
                // Replaces the body's Location with one built from its own start and end positions
                // and the current parsing source.
                result.Location = new Location(_parsingSource, body.StartPos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__methodBody__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___methodBody__ < pos)
            {
                __GENERATED_PEG__MaxRollback___methodBody__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches optional attributes and modifiers, a type, an optional qualifier group ending in
        /// '.', the keyword this, brackets around an optional parameter list, and braces around
        /// accessor declarations. Example: for "int this[int i] { get {} }" the qualifier group
        /// fails, so it becomes None and end stays where the type stopped before "this" is checked.
        /// </summary>
        private int __GENERATED_PEG__RULE__indexerDeclaration__(int pos, string text, ref TypeMember result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__indexerDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__indexerDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__indexerDeclaration__;
                return __GENERATED_PEG__Memeoize_End__indexerDeclaration__;
            }

            option<list<CustomAttribute>> attributesOption = null;
            option<list<Modifier>> modifiersOption = null;
            Expr memberType = null;
            // The qualifier and its dot token are kept together in one tuple so they are present
            // or absent as a pair.
            option<Nemerle.Builtins.Tuple<Expr, NToken>> leftTypeOption = null;
            NToken thisToken = default(NToken);
            NToken lbracketToken = default(NToken);
            option<list<FormalParameter>> parameterListOption = null;
            NToken rbracketToken = default(NToken);
            NToken lcurlyToken = default(NToken);
            Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> accessorDeclarations = null;
            NToken rcurlyToken = default(NToken);

            list<CustomAttribute> attributes = null;
            int end = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributes);
            if (end >= 0)
            {
                attributesOption = new option<list<CustomAttribute>>.Some(attributes);
            }
            else
            {
                attributesOption = option<list<CustomAttribute>>.None._N_constant_object;
                end = pos;
            }

            list<Modifier> modifiers = null;
            int next = __GENERATED_PEG__RULE__modifiers__(end, text, ref modifiers);
            if (next >= 0)
            {
                modifiersOption = new option<list<Modifier>>.Some(modifiers);
                end = next;
            }
            else
            {
                modifiersOption = option<list<Modifier>>.None._N_constant_object;
            }

            // The type is required; a failure here makes end negative and the block below is
            // skipped.
            end = __GENERATED_PEG__RULE__anyType__(end, text, ref memberType);

            int start;
            if (end >= 0)
            {
                Expr leftType = null;
                NToken dotToken = default(NToken);
                // groupEnd keeps the optional qualifier apart from end: if the identifier or the
                // '.' after it fails, the group is dropped and end is not advanced, so the same
                // text is then tried as the this keyword.
                int groupEnd = __GENERATED_PEG__RULE__typeMemberIdentifier__(end, text, ref leftType);
                if (groupEnd >= 0)
                {
                    start = groupEnd;
                    groupEnd = start < text.Length && text[start] == '.' ? start + 1 : -1;
                    if (groupEnd >= 0)
                    {
                        dotToken = new NToken(start, groupEnd);
                        groupEnd = __GENERATED_PEG__RULE__s__(groupEnd, text);
                    }
                }

                if (groupEnd >= 0)
                {
                    // The tuple is stored only when the identifier and the '.' both matched.
                    leftTypeOption = new option<Nemerle.Builtins.Tuple<Expr, NToken>>.Some(new Nemerle.Builtins.Tuple<Expr, NToken>(leftType, dotToken));
                    end = groupEnd;
                }
                else
                {
                    leftTypeOption = option<Nemerle.Builtins.Tuple<Expr, NToken>>.None._N_constant_object;
                }

                start = end;
                // The keyword is compared ordinally over four characters after checking they fit
                // in the text, and a match is followed by rule S instead of s.
                end = start + 4 <= text.Length && string.CompareOrdinal(text, start, "this", 0, 4) == 0 ? start + 4 : -1;
                if (end >= 0)
                {
                    thisToken = new NToken(start, end);
                    end = __GENERATED_PEG__RULE__S__(end, text);
                }
            }

            if (end >= 0)
            {
                start = end;
                // Each punctuation step records its token span before rule s runs, so the token
                // holds the single character only.
                end = start < text.Length && text[start] == '[' ? start + 1 : -1;
                if (end >= 0)
                {
                    lbracketToken = new NToken(start, end);
                    end = __GENERATED_PEG__RULE__s__(end, text);
                }
            }

            if (end >= 0)
            {
                list<FormalParameter> parameters = null;
                // The parameter list is optional, so "[]" also matches, with a None option.
                next = __GENERATED_PEG__RULE__formalParameterList__(end, text, ref parameters);
                if (next >= 0)
                {
                    parameterListOption = new option<list<FormalParameter>>.Some(parameters);
                    end = next;
                }
                else
                {
                    parameterListOption = option<list<FormalParameter>>.None._N_constant_object;
                }

                start = end;
                end = start < text.Length && text[start] == ']' ? start + 1 : -1;
                if (end >= 0)
                {
                    rbracketToken = new NToken(start, end);
                    end = __GENERATED_PEG__RULE__s__(end, text);
                }
            }

            if (end >= 0)
            {
                start = end;
                end = start < text.Length && text[start] == '{' ? start + 1 : -1;
                if (end >= 0)
                {
                    lcurlyToken = new NToken(start, end);
                    end = __GENERATED_PEG__RULE__s__(end, text);
                }
            }

            // Accessor declarations are required between the braces; a failure here fails the
            // whole indexer.
            if (end >= 0)
                end = __GENERATED_PEG__RULE__accessorDeclarations__(end, text, ref accessorDeclarations);

            if (end >= 0)
            {
                start = end;
                end = start < text.Length && text[start] == '}' ? start + 1 : -1;
                if (end >= 0)
                {
                    rcurlyToken = new NToken(start, end);
                    end = __GENERATED_PEG__RULE__s__(end, text);
                }
            }

            // As in the other rules, the cache records this attempt whether it succeeded or not.
            __GENERATED_PEG__Memeoize_Pos__indexerDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__indexerDeclaration__ = end;
            if (end >= 0)
            {
                result = indexerDeclaration(attributesOption, modifiersOption, memberType, leftTypeOption, thisToken, lbracketToken, parameterListOption, rbracketToken, lcurlyToken, accessorDeclarations, rcurlyToken);
                // The location ends at the closing brace's EndPos, not at end, so text consumed by
                // rule s after the brace is excluded.
                result.Location = new Location(_parsingSource, pos, rcurlyToken.EndPos);
                __GENERATED_PEG__Memeoize_Res__indexerDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___indexerDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___indexerDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Ordered choice between a get-first list and a set-first list, both started at pos; the
        /// second is tried only when the first returns a negative value. Unlike the declaration
        /// rules, it sets no Location on its result.
        /// </summary>
        private int __GENERATED_PEG__RULE__accessorDeclarations__(int pos, string text, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__accessorDeclarations__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__accessorDeclarations__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__accessorDeclarations__;
                return __GENERATED_PEG__Memeoize_End__accessorDeclarations__;
            }

            Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> accessors = null;
            int end = __GENERATED_PEG__RULE__accessorDeclarations_1__(pos, text, ref accessors);
            if (end < 0)
                end = __GENERATED_PEG__RULE__accessorDeclarations_2__(pos, text, ref accessors);

            __GENERATED_PEG__Memeoize_Pos__accessorDeclarations__ = pos;
            __GENERATED_PEG__Memeoize_End__accessorDeclarations__ = end;
            // The tuple from whichever alternative matched is passed through unchanged.
            if (end >= 0)
            {
                result = accessors;
                __GENERATED_PEG__Memeoize_Res__accessorDeclarations__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___accessorDeclarations__ < pos)
            {
                __GENERATED_PEG__MaxRollback___accessorDeclarations__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Requires a set accessor and then allows an optional get accessor after it, passing the
        /// setter and the getter option to accessorDeclarations_2 to build the tuple. Example: for
        /// "set {} get {}" the getter is tried from where the setter ended; for "set {}" alone the
        /// getter fails and end stays after the setter.
        /// </summary>
        private int __GENERATED_PEG__RULE__accessorDeclarations_2__(int pos, string text, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__accessorDeclarations_2__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__accessorDeclarations_2__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__accessorDeclarations_2__;
                return __GENERATED_PEG__Memeoize_End__accessorDeclarations_2__;
            }

            PropertyAccessor setter = null;
            option<PropertyAccessor> getterOption = null;

            int end = __GENERATED_PEG__RULE__setAccessorDeclaration__(pos, text, ref setter);
            if (end >= 0)
            {
                PropertyAccessor getter = null;
                // A failed getter does not fail this rule; it only sets the option to None and
                // leaves end after the setter.
                int next = __GENERATED_PEG__RULE__getAccessorDeclaration__(end, text, ref getter);
                if (next >= 0)
                {
                    getterOption = new option<PropertyAccessor>.Some(getter);
                    end = next;
                }
                else
                {
                    getterOption = option<PropertyAccessor>.None._N_constant_object;
                }
            }

            // The cache entry is keyed by pos, the start of the setter, not by where the getter
            // was tried.
            __GENERATED_PEG__Memeoize_Pos__accessorDeclarations_2__ = pos;
            __GENERATED_PEG__Memeoize_End__accessorDeclarations_2__ = end;
            if (end >= 0)
            {
                result = accessorDeclarations_2(setter, getterOption);
                __GENERATED_PEG__Memeoize_Res__accessorDeclarations_2__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___accessorDeclarations_2__ < pos)
            {
                __GENERATED_PEG__MaxRollback___accessorDeclarations_2__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches optional attributes and modifiers, the keyword get followed by rule S, and a
        /// method body. The node's Location runs from pos, so it covers attributes and modifiers,
        /// to the body's EndPos.
        /// </summary>
        private int __GENERATED_PEG__RULE__getAccessorDeclaration__(int pos, string text, ref PropertyAccessor result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__getAccessorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__getAccessorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__getAccessorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__getAccessorDeclaration__;
            }

            option<list<CustomAttribute>> attributesOption = null;
            option<list<Modifier>> modifiersOption = null;
            NToken getToken = default(NToken);
            Statement expr = null;

            list<CustomAttribute> attributes = null;
            int end = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributes);
            if (end >= 0)
            {
                attributesOption = new option<list<CustomAttribute>>.Some(attributes);
            }
            else
            {
                attributesOption = option<list<CustomAttribute>>.None._N_constant_object;
                end = pos;
            }

            list<Modifier> modifiers = null;
            int next = __GENERATED_PEG__RULE__modifiers__(end, text, ref modifiers);
            if (next >= 0)
            {
                modifiersOption = new option<list<Modifier>>.Some(modifiers);
                end = next;
            }
            else
            {
                modifiersOption = option<list<Modifier>>.None._N_constant_object;
            }

            int start = end;
            // Ordinal comparison of exactly three characters, guarded so that fewer than three
            // remaining characters yield -1 instead of an exception.
            end = start + 3 <= text.Length && string.CompareOrdinal(text, start, "get", 0, 3) == 0 ? start + 3 : -1;
            if (end >= 0)
            {
                getToken = new NToken(start, end);
                // The keyword token is recorded before rule S runs, so it spans the three letters
                // only.
                end = __GENERATED_PEG__RULE__S__(end, text);
            }

            if (end >= 0)
                end = __GENERATED_PEG__RULE__methodBody__(end, text, ref expr);

            __GENERATED_PEG__Memeoize_Pos__getAccessorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__getAccessorDeclaration__ = end;
            if (end >= 0)
            {
                result = getAccessorDeclaration(attributesOption, modifiersOption, getToken, expr);
                // Location is set after the node is built, overwriting any location the builder
                // gave it.
                result.Location = new Location(_parsingSource, pos, expr.EndPos);
                __GENERATED_PEG__Memeoize_Res__getAccessorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___getAccessorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___getAccessorDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Follows the same sequence as the get rule, with the keyword set. Both share methodBody,
        /// whose one-entry cache reuses a parsed body only when the next call starts at the same
        /// position.
        /// </summary>
        private int __GENERATED_PEG__RULE__setAccessorDeclaration__(int pos, string text, ref PropertyAccessor result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__setAccessorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__setAccessorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__setAccessorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__setAccessorDeclaration__;
            }

            option<list<CustomAttribute>> attributesOption = null;
            option<list<Modifier>> modifiersOption = null;
            NToken setToken = default(NToken);
            Statement expr = null;

            list<CustomAttribute> attributes = null;
            int end = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributes);
            if (end >= 0)
            {
                attributesOption = new option<list<CustomAttribute>>.Some(attributes);
            }
            else
            {
                attributesOption = option<list<CustomAttribute>>.None._N_constant_object;
                end = pos;
            }

            list<Modifier> modifiers = null;
            int next = __GENERATED_PEG__RULE__modifiers__(end, text, ref modifiers);
            if (next >= 0)
            {
                modifiersOption = new option<list<Modifier>>.Some(modifiers);
                end = next;
            }
            else
            {
                modifiersOption = option<list<Modifier>>.None._N_constant_object;
            }

            int start = end;
            // Same guarded three-character ordinal check as for get, here against "set".
            end = start + 3 <= text.Length && string.CompareOrdinal(text, start, "set", 0, 3) == 0 ? start + 3 : -1;
            if (end >= 0)
            {
                setToken = new NToken(start, end);
                end = __GENERATED_PEG__RULE__S__(end, text);
            }

            if (end >= 0)
                end = __GENERATED_PEG__RULE__methodBody__(end, text, ref expr);

            __GENERATED_PEG__Memeoize_Pos__setAccessorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__setAccessorDeclaration__ = end;
            if (end >= 0)
            {
                // The node is built only after the keyword and body both matched, so expr is
                // non-null when its EndPos is read below.
                result = setAccessorDeclaration(attributesOption, modifiersOption, setToken, expr);
                result.Location = new Location(_parsingSource, pos, expr.EndPos);
                __GENERATED_PEG__Memeoize_Res__setAccessorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___setAccessorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___setAccessorDeclaration__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Requires a get accessor and allows an optional set accessor after it. It fails only when
        /// the getter fails, which is the one case in which accessorDeclarations falls back to the
        /// set-first alternative.
        /// </summary>
        private int __GENERATED_PEG__RULE__accessorDeclarations_1__(int pos, string text, ref Nemerle.Builtins.Tuple<PropertyAccessor, PropertyAccessor> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__accessorDeclarations_1__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__accessorDeclarations_1__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__accessorDeclarations_1__;
                return __GENERATED_PEG__Memeoize_End__accessorDeclarations_1__;
            }

            PropertyAccessor getter = null;
            option<PropertyAccessor> setterOption = null;

            int end = __GENERATED_PEG__RULE__getAccessorDeclaration__(pos, text, ref getter);
            if (end >= 0)
            {
                PropertyAccessor setter = null;
                // The setter is tried from the getter's end; its failure only sets the option to
                // None and leaves end after the getter.
                int next = __GENERATED_PEG__RULE__setAccessorDeclaration__(end, text, ref setter);
                if (next >= 0)
                {
                    setterOption = new option<PropertyAccessor>.Some(setter);
                    end = next;
                }
                else
                {
                    setterOption = option<PropertyAccessor>.None._N_constant_object;
                }
            }

            __GENERATED_PEG__Memeoize_Pos__accessorDeclarations_1__ = pos;
            __GENERATED_PEG__Memeoize_End__accessorDeclarations_1__ = end;
            if (end >= 0)
            {
                // accessorDeclarations_1 receives the getter and the setter option and builds the
                // tuple that the caller stores.
                result = accessorDeclarations_1(getter, setterOption);
                __GENERATED_PEG__Memeoize_Res__accessorDeclarations_1__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___accessorDeclarations_1__ < pos)
            {
                __GENERATED_PEG__MaxRollback___accessorDeclarations_1__ = pos;
            }
            return end;
        }
    }
}
