/*
 * Recognises namespace declarations, their braced bodies, assembly- and module-level attribute
 * sections, and using and extern alias directives in the source text. Each rule takes a start
 * position and returns the position after its match, or -1 on failure. Rules call one another
 * top-down: a namespace declaration parses its name and then a body, and the body parses extern
 * aliases, then using directives, then member declarations between braces. Each rule keeps a
 * one-entry cache in Parser fields (last position, last end, last result) and a highest-failure
 * position, so results depend on state left by earlier calls. On a match the pieces go to
 * same-named builder methods, and several rules stamp a Location built from _parsingSource.
 */
namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches "namespace", the S rule, a qualified identifier, a body and the semicolonOpt
        /// rule, in that order. Any failing step leaves end at -1 and skips every later step.
        /// </summary>
        private int __GENERATED_PEG__RULE__namespaceDeclaration__(int pos, string text, ref NamespaceNode result)
        {
            Nemerle.Peg.NToken namespaceToken = default(Nemerle.Peg.NToken);
            Expr identifier = null;
            // Receives the namespaceBody result: the extern aliases, using directives and member
            // declarations found inside the braces, in that order.
            Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>> body =
                default(Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>>);
            Nemerle.Peg.NToken semicolon = default(Nemerle.Peg.NToken);
            int end;
            // Cache hit: this rule was last tried at this same position, so the stored end is
            // reused without scanning again. result is overwritten only when that earlier attempt
            // succeeded; after a cached failure the caller's value is left as it is and -1 is
            // returned. Only one position is remembered per rule, so a call at any other position
            // parses again and replaces the entry.
            if (__GENERATED_PEG__Memeoize_Pos__namespaceDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__namespaceDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__namespaceDeclaration__;
                end = __GENERATED_PEG__Memeoize_End__namespaceDeclaration__;
            }
            else
            {
                const string keyword = "namespace";
                int keywordEnd = -1;
                // The bounds check makes sure the whole keyword fits in the remaining text before
                // the ordinal, case-sensitive comparison. For example, at pos 10 in a 15-character
                // text, 10 + 9 > 15, so the match fails instead of comparing a partial word. Only
                // the prefix is compared; what follows it is left to the S rule call below.
                if (pos + keyword.Length <= text.Length && string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0)
                    keywordEnd = pos + keyword.Length;
                if (keywordEnd >= 0)
                    namespaceToken = new Nemerle.Peg.NToken(pos, keywordEnd);

                // -1 is the failure value, and it stays unless every step in the chain below
                // succeeds.
                end = -1;
                if (keywordEnd >= 0)
                {
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (afterSpace >= 0)
                    {
                        // identifier is filled by qualifiedIdentifier, but it is read by the
                        // builder only when the whole chain succeeds.
                        int afterName = __GENERATED_PEG__RULE__qualifiedIdentifier__(afterSpace, text, ref identifier);
                        if (afterName >= 0)
                        {
                            // The body's end already includes what the s rule takes after the
                            // closing brace, so semicolonOpt starts there.
                            int afterBody = __GENERATED_PEG__RULE__namespaceBody__(afterName, text, ref body);
                            if (afterBody >= 0)
                            {
                                // end is whatever semicolonOpt returns, and the semicolon token
                                // spans from the body's end to that position, so its EndPos equals
                                // end.
                                end = __GENERATED_PEG__RULE__semicolonOpt__(afterBody, text);
                                if (end >= 0)
                                    semicolon = new Nemerle.Peg.NToken(afterBody, end);
                            }
                        }
                    }
                }

                // The position and end are recorded whether or not the match succeeded, so a
                // repeat call at pos returns the cached outcome, including a cached failure.
                __GENERATED_PEG__Memeoize_Pos__namespaceDeclaration__ = pos;
                __GENERATED_PEG__Memeoize_End__namespaceDeclaration__ = end;
                if (end >= 0)
                {
                    result = namespaceDeclaration(namespaceToken, identifier, body, semicolon);
                    // The location runs from the start of "namespace" to the end reported by
                    // semicolonOpt, which is exactly the consumed span pos..end.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, namespaceToken.StartPos, semicolon.EndPos);
                    // Res is written only on success. After a failure the old Res may belong to
                    // another position, but End is then -1, so the cache-hit branch never hands it
                    // out.
                    __GENERATED_PEG__Memeoize_Res__namespaceDeclaration__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___namespaceDeclaration__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___namespaceDeclaration__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches '{', the s rule, extern alias directives, using directives, member declarations,
        /// '}' and the s rule. The sequence is fixed: extern aliases are collected only before the
        /// usings, and usings only before the member declarations.
        /// </summary>
        private int __GENERATED_PEG__RULE__namespaceBody__(int pos, string text, ref Nemerle.Builtins.Tuple<Nemerle.Core.list<ExternAlias>, Nemerle.Core.list<UsingDirective>, Nemerle.Core.list<NamespaceNode>> result)
        {
            Nemerle.Peg.NToken openBrace = default(Nemerle.Peg.NToken);
            Nemerle.Core.list<ExternAlias> externAliasDirectives = null;
            Nemerle.Core.list<UsingDirective> usingDirectives = null;
            Nemerle.Core.list<NamespaceNode> namespaceMemberDeclarations = null;
            Nemerle.Peg.NToken closeBrace = default(Nemerle.Peg.NToken);
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__namespaceBody__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__namespaceBody__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__namespaceBody__;
                end = __GENERATED_PEG__Memeoize_End__namespaceBody__;
            }
            else
            {
                int openEnd = -1;
                // The pos < text.Length test keeps the index in range, so at the end of text the
                // body fails with -1 instead of throwing.
                if (pos < text.Length && text[pos] == '{')
                    openEnd = pos + 1;
                if (openEnd >= 0)
                    openBrace = new Nemerle.Peg.NToken(pos, openEnd);

                end = -1;
                if (openEnd >= 0)
                {
                    int afterSpace = __GENERATED_PEG__RULE__s__(openEnd, text);
                    if (afterSpace >= 0)
                    {
                        // The extern alias and using list rules in this file start at the given
                        // position and only advance, so they never return -1. With none present
                        // they return their start position unchanged and pass on an empty list.
                        int afterExterns = __GENERATED_PEG__RULE__externAliasDirectives__(afterSpace, text, ref externAliasDirectives);
                        if (afterExterns >= 0)
                        {
                            int afterUsings = __GENERATED_PEG__RULE__usingDirectives__(afterExterns, text, ref usingDirectives);
                            if (afterUsings >= 0)
                            {
                                int afterMembers = __GENERATED_PEG__RULE__namespaceMemberDeclarations__(afterUsings, text, ref namespaceMemberDeclarations);
                                if (afterMembers >= 0)
                                {
                                    int closeEnd = -1;
                                    if (afterMembers < text.Length && text[afterMembers] == '}')
                                        closeEnd = afterMembers + 1;
                                    if (closeEnd >= 0)
                                    {
                                        closeBrace = new Nemerle.Peg.NToken(afterMembers, closeEnd);
                                        // The returned end includes whatever the s rule consumes
                                        // after '}', so the next rule starts past it.
                                        end = __GENERATED_PEG__RULE__s__(closeEnd, text);
                                    }
                                }
                            }
                        }
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__namespaceBody__ = pos;
                __GENERATED_PEG__Memeoize_End__namespaceBody__ = end;
                if (end >= 0)
                {
                    // Unlike namespaceDeclaration, no Location is stamped here; the result is a
                    // tuple of the three lists.
                    result = namespaceBody(openBrace, externAliasDirectives, usingDirectives, namespaceMemberDeclarations, closeBrace);
                    __GENERATED_PEG__Memeoize_Res__namespaceBody__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___namespaceBody__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___namespaceBody__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches globalAttributeSection repeatedly, keeping each section's attribute list as one
        /// element of sections.
        /// </summary>
        private int __GENERATED_PEG__RULE__globalAttributes__(int pos, string text, ref Nemerle.Core.list<CustomAttribute> result)
        {
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__globalAttributes__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__globalAttributes__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__globalAttributes__;
                end = __GENERATED_PEG__Memeoize_End__globalAttributes__;
            }
            else
            {
                // Holds one element per matched section; it is passed to globalAttributes, whose
                // return value becomes the result.
                System.Collections.Generic.List<Nemerle.Core.list<CustomAttribute>> sections = new System.Collections.Generic.List<Nemerle.Core.list<CustomAttribute>>();
                Nemerle.Core.list<CustomAttribute> section = null;
                // end starts at pos and only moves forward to each successful section's end, so
                // this rule never fails. With no sections it returns pos and globalAttributes
                // receives an empty list. For example, "[assembly: A][module: B]x" yields two
                // sections and stops before the x.
                end = pos;
                while (true)
                {
                    // section is reused across iterations, and a failed attempt breaks before Add,
                    // so only results of successful calls are stored.
                    int next = __GENERATED_PEG__RULE__globalAttributeSection__(end, text, ref section);
                    if (next < 0)
                        break;
                    sections.Add(section);
                    end = next;
                }

                __GENERATED_PEG__Memeoize_Pos__globalAttributes__ = pos;
                __GENERATED_PEG__Memeoize_End__globalAttributes__ = end;
                if (end >= 0)
                {
                    result = globalAttributes(sections);
                    __GENERATED_PEG__Memeoize_Res__globalAttributes__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___globalAttributes__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___globalAttributes__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches '[', the s rule, a target specifier, an attribute list, an optional ',' followed
        /// by the s rule, then ']' and the s rule.
        /// </summary>
        private int __GENERATED_PEG__RULE__globalAttributeSection__(int pos, string text, ref Nemerle.Core.list<CustomAttribute> result)
        {
            Nemerle.Peg.NToken openBracket = default(Nemerle.Peg.NToken);
            CustomAttributeTarget target = null;
            Nemerle.Core.list<Nemerle.Builtins.Tuple<Nemerle.Peg.Location, Expr, Nemerle.Core.list<FunctionArgument>>> attributes = null;
            Nemerle.Peg.NToken comma = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken closeBracket = default(Nemerle.Peg.NToken);
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__globalAttributeSection__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__globalAttributeSection__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__globalAttributeSection__;
                end = __GENERATED_PEG__Memeoize_End__globalAttributeSection__;
            }
            else
            {
                int openEnd = -1;
                // The same index guard as for the braces: at the end of text no '[' can match and
                // the section fails with -1.
                if (pos < text.Length && text[pos] == '[')
                    openEnd = pos + 1;
                if (openEnd >= 0)
                    openBracket = new Nemerle.Peg.NToken(pos, openEnd);

                end = -1;
                if (openEnd >= 0)
                {
                    int afterSpace = __GENERATED_PEG__RULE__s__(openEnd, text);
                    if (afterSpace >= 0)
                    {
                        // The target specifier is required here, and it accepts only "assembly" or
                        // "module", so a section without one of these targets fails as a whole.
                        int afterTarget = __GENERATED_PEG__RULE__globalAttributeTargetSpecifier__(afterSpace, text, ref target);
                        if (afterTarget >= 0)
                        {
                            int afterList = __GENERATED_PEG__RULE__attributeList__(afterTarget, text, ref attributes);
                            if (afterList >= 0)
                            {
                                // For the optional trailing comma, the comma is matched into a
                                // scratch token and committed only when both ',' and the following
                                // s rule succeed; otherwise parsing resumes at afterList and comma
                                // stays default. For example, "[assembly: A, ]" takes the comma,
                                // while "[assembly: A]" goes straight to ']'.
                                Nemerle.Peg.NToken commaCandidate = default(Nemerle.Peg.NToken);
                                int commaEnd = -1;
                                if (afterList < text.Length && text[afterList] == ',')
                                    commaEnd = afterList + 1;
                                if (commaEnd >= 0)
                                    commaCandidate = new Nemerle.Peg.NToken(afterList, commaEnd);
                                // The s rule is skipped when no comma was found, and -1 selects
                                // the no-comma branch below.
                                int afterCommaSpace = commaEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(commaEnd, text);

                                int beforeClose;
                                if (afterCommaSpace >= 0)
                                {
                                    comma = commaCandidate;
                                    beforeClose = afterCommaSpace;
                                }
                                else
                                {
                                    // Falls back to just after the attribute list. If a ',' was
                                    // found but the s rule rejected what follows it, ']' is then
                                    // expected where the ',' sits, and the section fails.
                                    beforeClose = afterList;
                                }

                                int closeEnd = -1;
                                // beforeClose is either past the committed comma and its s rule,
                                // or right after the attribute list.
                                if (beforeClose < text.Length && text[beforeClose] == ']')
                                    closeEnd = beforeClose + 1;
                                if (closeEnd >= 0)
                                {
                                    closeBracket = new Nemerle.Peg.NToken(beforeClose, closeEnd);
                                    // end includes what the s rule takes after ']', so
                                    // globalAttributes can match the next section straight away.
                                    end = __GENERATED_PEG__RULE__s__(closeEnd, text);
                                }
                            }
                        }
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__globalAttributeSection__ = pos;
                __GENERATED_PEG__Memeoize_End__globalAttributeSection__ = end;
                if (end >= 0)
                {
                    result = globalAttributeSection(openBracket, target, attributes, comma, closeBracket);
                    __GENERATED_PEG__Memeoize_Res__globalAttributeSection__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___globalAttributeSection__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___globalAttributeSection__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches a globalAttributeTarget followed directly by ':' and then the s rule.
        /// </summary>
        private int __GENERATED_PEG__RULE__globalAttributeTargetSpecifier__(int pos, string text, ref CustomAttributeTarget result)
        {
            CustomAttributeTarget target = null;
            Nemerle.Peg.NToken colon = default(Nemerle.Peg.NToken);
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__globalAttributeTargetSpecifier__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__globalAttributeTargetSpecifier__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__globalAttributeTargetSpecifier__;
                end = __GENERATED_PEG__Memeoize_End__globalAttributeTargetSpecifier__;
            }
            else
            {
                end = -1;
                // No separate step runs before ':', so the colon must sit at the exact position
                // globalAttributeTarget returns.
                int afterTarget = __GENERATED_PEG__RULE__globalAttributeTarget__(pos, text, ref target);
                if (afterTarget >= 0)
                {
                    int colonEnd = -1;
                    // This guards the index: if the target ends at the end of text, the specifier
                    // fails.
                    if (afterTarget < text.Length && text[afterTarget] == ':')
                        colonEnd = afterTarget + 1;
                    if (colonEnd >= 0)
                    {
                        colon = new Nemerle.Peg.NToken(afterTarget, colonEnd);
                        end = __GENERATED_PEG__RULE__s__(colonEnd, text);
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__globalAttributeTargetSpecifier__ = pos;
                __GENERATED_PEG__Memeoize_End__globalAttributeTargetSpecifier__ = end;
                if (end >= 0)
                {
                    result = globalAttributeTargetSpecifier(target, colon);
                    // The location spans from target.StartPos to the colon's end, so, unlike end,
                    // it leaves out what the s rule consumed after ':'.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, target.StartPos, colon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__globalAttributeTargetSpecifier__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches the keyword "assembly" or "module", followed by the S rule.
        /// </summary>
        private int __GENERATED_PEG__RULE__globalAttributeTarget__(int pos, string text, ref CustomAttributeTarget result)
        {
            Nemerle.Peg.NToken keyword = default(Nemerle.Peg.NToken);
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__globalAttributeTarget__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__globalAttributeTarget__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__globalAttributeTarget__;
                end = __GENERATED_PEG__Memeoize_End__globalAttributeTarget__;
            }
            else
            {
                const string assemblyKeyword = "assembly";
                const string moduleKeyword = "module";
                int keywordEnd = -1;
                // "assembly" is tried first, and "module" only when it does not match; each check
                // first makes sure the keyword fits in the remaining text. For example, at
                // "module: x" the "assembly" comparison fails and "module" gives keywordEnd = pos
                // + 6.
                if (pos + assemblyKeyword.Length <= text.Length && string.CompareOrdinal(text, pos, assemblyKeyword, 0, assemblyKeyword.Length) == 0)
                    keywordEnd = pos + assemblyKeyword.Length;
                else if (pos + moduleKeyword.Length <= text.Length && string.CompareOrdinal(text, pos, moduleKeyword, 0, moduleKeyword.Length) == 0)
                    keywordEnd = pos + moduleKeyword.Length;
                if (keywordEnd >= 0)
                    keyword = new Nemerle.Peg.NToken(pos, keywordEnd);

                // The S rule must succeed after the keyword, and its return value becomes this
                // rule's end.
                end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

                __GENERATED_PEG__Memeoize_Pos__globalAttributeTarget__ = pos;
                __GENERATED_PEG__Memeoize_End__globalAttributeTarget__ = end;
                if (end >= 0)
                {
                    result = globalAttributeTarget(keyword);
                    // The location covers the keyword only, not what the S rule consumed, so it
                    // can stop before the returned end.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, keyword.StartPos, keyword.EndPos);
                    __GENERATED_PEG__Memeoize_Res__globalAttributeTarget__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___globalAttributeTarget__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___globalAttributeTarget__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches usingDirective repeatedly and collects the directives into a list.
        /// </summary>
        private int __GENERATED_PEG__RULE__usingDirectives__(int pos, string text, ref Nemerle.Core.list<UsingDirective> result)
        {
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__usingDirectives__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__usingDirectives__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__usingDirectives__;
                end = __GENERATED_PEG__Memeoize_End__usingDirectives__;
            }
            else
            {
                // Filled in match order, then handed to usingDirectives to build the result list.
                System.Collections.Generic.List<UsingDirective> usings = new System.Collections.Generic.List<UsingDirective>();
                UsingDirective usingDirective = null;
                // As in globalAttributes, end starts at pos and only advances, so this rule
                // succeeds even with no directives and returns pos with an empty list.
                end = pos;
                while (true)
                {
                    int next = __GENERATED_PEG__RULE__usingDirective__(end, text, ref usingDirective);
                    if (next < 0)
                        break;
                    // usingDirective is reused, and the loop breaks before Add, so a failed
                    // attempt never adds an entry.
                    usings.Add(usingDirective);
                    end = next;
                }

                __GENERATED_PEG__Memeoize_Pos__usingDirectives__ = pos;
                __GENERATED_PEG__Memeoize_End__usingDirectives__ = end;
                if (end >= 0)
                {
                    result = usingDirectives(usings);
                    __GENERATED_PEG__Memeoize_Res__usingDirectives__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___usingDirectives__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___usingDirectives__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// An ordered choice between the alias form and the plain namespace form: the first one
        /// that succeeds decides the result.
        /// </summary>
        private int __GENERATED_PEG__RULE__usingDirective__(int pos, string text, ref UsingDirective result)
        {
            UsingDirective directive = null;
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__usingDirective__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__usingDirective__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__usingDirective__;
                end = __GENERATED_PEG__Memeoize_End__usingDirective__;
            }
            else
            {
                // The alias form is tried first. If it fails, it leaves directive untouched, and
                // the namespace form starts again from the same pos, matching "using" again and
                // setting directive if it succeeds.
                end = __GENERATED_PEG__RULE__usingAliasDirective__(pos, text, ref directive);
                if (end < 0)
                    end = __GENERATED_PEG__RULE__usingNamespaceDirective__(pos, text, ref directive);

                __GENERATED_PEG__Memeoize_Pos__usingDirective__ = pos;
                __GENERATED_PEG__Memeoize_End__usingDirective__ = end;
                if (end >= 0)
                {
                    result = directive;
                    // The location set by the chosen alternative is replaced with one built from
                    // the directive's own StartPos and EndPos.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, directive.StartPos, directive.EndPos);
                    __GENERATED_PEG__Memeoize_Res__usingDirective__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___usingDirective__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___usingDirective__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches "using", the S rule, a qualified identifier and the semicolon rule; the
        /// semicolon rule's return value is this rule's end.
        /// </summary>
        private int __GENERATED_PEG__RULE__usingNamespaceDirective__(int pos, string text, ref UsingDirective result)
        {
            Nemerle.Peg.NToken usingToken = default(Nemerle.Peg.NToken);
            Expr namespaceName = null;
            Nemerle.Peg.NToken semicolon = default(Nemerle.Peg.NToken);
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__usingNamespaceDirective__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__usingNamespaceDirective__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__usingNamespaceDirective__;
                end = __GENERATED_PEG__Memeoize_End__usingNamespaceDirective__;
            }
            else
            {
                const string keyword = "using";
                int keywordEnd = -1;
                if (pos + keyword.Length <= text.Length && string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0)
                    keywordEnd = pos + keyword.Length;
                if (keywordEnd >= 0)
                    usingToken = new Nemerle.Peg.NToken(pos, keywordEnd);

                end = -1;
                if (keywordEnd >= 0)
                {
                    // The S rule must succeed after "using" before the name is tried.
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (afterSpace >= 0)
                    {
                        int afterName = __GENERATED_PEG__RULE__qualifiedIdentifier__(afterSpace, text, ref namespaceName);
                        // The semicolon rule runs only if the name matched; otherwise end stays
                        // -1.
                        end = afterName < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(afterName, text, ref semicolon);
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__usingNamespaceDirective__ = pos;
                __GENERATED_PEG__Memeoize_End__usingNamespaceDirective__ = end;
                if (end >= 0)
                {
                    result = usingNamespaceDirective(usingToken, namespaceName, semicolon);
                    // The location spans from the start of "using" to the end of the semicolon
                    // token.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, usingToken.StartPos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__usingNamespaceDirective__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___usingNamespaceDirective__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___usingNamespaceDirective__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches "using", the S rule, an identifier, '=', the s rule, a qualified identifier and
        /// the semicolon rule. The identifier before '=' goes to name and the qualified identifier
        /// after it goes to alias.
        /// </summary>
        private int __GENERATED_PEG__RULE__usingAliasDirective__(int pos, string text, ref UsingDirective result)
        {
            Nemerle.Peg.NToken usingToken = default(Nemerle.Peg.NToken);
            Identifier name = null;
            Nemerle.Peg.NToken equal = default(Nemerle.Peg.NToken);
            Expr alias = null;
            Nemerle.Peg.NToken semicolon = default(Nemerle.Peg.NToken);
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__usingAliasDirective__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__usingAliasDirective__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__usingAliasDirective__;
                end = __GENERATED_PEG__Memeoize_End__usingAliasDirective__;
            }
            else
            {
                const string keyword = "using";
                int keywordEnd = -1;
                if (pos + keyword.Length <= text.Length && string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0)
                    keywordEnd = pos + keyword.Length;
                if (keywordEnd >= 0)
                    usingToken = new Nemerle.Peg.NToken(pos, keywordEnd);

                end = -1;
                if (keywordEnd >= 0)
                {
                    int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
                    if (afterSpace >= 0)
                    {
                        // A plain identifier is parsed before '=', so name is an Identifier, while
                        // alias is an Expr from qualifiedIdentifier.
                        int afterName = __GENERATED_PEG__RULE__identifier__(afterSpace, text, ref name);
                        if (afterName >= 0)
                        {
                            int equalEnd = -1;
                            // '=' must sit at exactly the position the identifier rule returned,
                            // because no whitespace step runs between them in this rule.
                            if (afterName < text.Length && text[afterName] == '=')
                                equalEnd = afterName + 1;
                            if (equalEnd >= 0)
                            {
                                equal = new Nemerle.Peg.NToken(afterName, equalEnd);
                                int afterEqualSpace = __GENERATED_PEG__RULE__s__(equalEnd, text);
                                if (afterEqualSpace >= 0)
                                {
                                    int afterAlias = __GENERATED_PEG__RULE__qualifiedIdentifier__(afterEqualSpace, text, ref alias);
                                    // As in the namespace form, end comes from the semicolon rule,
                                    // and -1 stands if the qualified identifier failed.
                                    end = afterAlias < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(afterAlias, text, ref semicolon);
                                }
                            }
                        }
                    }
                }

                __GENERATED_PEG__Memeoize_Pos__usingAliasDirective__ = pos;
                __GENERATED_PEG__Memeoize_End__usingAliasDirective__ = end;
                if (end >= 0)
                {
                    result = usingAliasDirective(usingToken, name, equal, alias, semicolon);
                    // The location covers the span from "using" through the semicolon token, the
                    // same extent the namespace form uses.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, usingToken.StartPos, semicolon.EndPos);
                    __GENERATED_PEG__Memeoize_Res__usingAliasDirective__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___usingAliasDirective__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___usingAliasDirective__ = pos;
                }
            }
            return end;
        }

        /// <summary>
        /// Matches externAliasDirective repeatedly and collects the extern aliases that open a
        /// namespace body.
        /// </summary>
        private int __GENERATED_PEG__RULE__externAliasDirectives__(int pos, string text, ref Nemerle.Core.list<ExternAlias> result)
        {
            int end;
            if (__GENERATED_PEG__Memeoize_Pos__externAliasDirectives__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__externAliasDirectives__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__externAliasDirectives__;
                end = __GENERATED_PEG__Memeoize_End__externAliasDirectives__;
            }
            else
            {
                // Filled with each matched alias in order, then passed to externAliasDirectives.
                System.Collections.Generic.List<ExternAlias> aliases = new System.Collections.Generic.List<ExternAlias>();
                ExternAlias externAlias = null;
                // end begins at pos and only advances, so this rule cannot fail; with no aliases
                // it returns pos and externAliasDirectives gets an empty list.
                end = pos;
                while (true)
                {
                    int next = __GENERATED_PEG__RULE__externAliasDirective__(end, text, ref externAlias);
                    if (next < 0)
                        break;
                    aliases.Add(externAlias);
                    end = next;
                }

                __GENERATED_PEG__Memeoize_Pos__externAliasDirectives__ = pos;
                __GENERATED_PEG__Memeoize_End__externAliasDirectives__ = end;
                if (end >= 0)
                {
                    result = externAliasDirectives(aliases);
                    __GENERATED_PEG__Memeoize_Res__externAliasDirectives__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___externAliasDirectives__ < pos)
                {
                    __GENERATED_PEG__MaxRollback___externAliasDirectives__ = pos;
                }
            }
            return end;
        }
    }
}
