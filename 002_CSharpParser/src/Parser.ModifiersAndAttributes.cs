/*
 * Recognises C# declaration modifiers and attribute sections as part of the partial Parser, with
 * each rule taking a start position and the source text and returning the end position on a match
 * or -1 on a miss. modifiers repeats modifier, attributes repeats attributeSection, and
 * attributeSection calls attributeList, which calls attribute for each comma-separated item. Every
 * rule keeps a one-slot cache on the Parser instance (the last position tried, its end and its
 * result) and records the furthest position at which it failed. On a match each rule passes its
 * parsed pieces to a same-named builder method whose value goes back through the ref parameter.
 */
namespace CSharpParser
{
    using System;
    using System.Collections.Generic;
    using Nemerle.Core;
    using Nemerle.Peg;

    public partial class Parser
    {
        /// <summary>
        /// Keywords are tried in this order and the first one that is a prefix of the text wins. No
        /// entry is currently a prefix of another, but a new keyword that begins with an existing
        /// one must be placed before it or the shorter one will always match first.
        /// </summary>
        private static readonly string[] __GENERATED_PEG__modifierKeywords =
        {
            "public", "private", "protected", "internal", "new", "virtual", "abstract", "static",
            "override", "extern", "sealed", "readonly", "unsafe", "partial", "volatile"
        };

        /// <summary>
        /// Matches one or more modifiers in a row and returns the position after the last one. On a
        /// miss it returns -1 and leaves result untouched.
        /// </summary>
        private int __GENERATED_PEG__RULE__modifiers__(int pos, string text, ref list<Modifier> result)
        {
            int __GENERATED_PEG__resultN__;
            // Only the single most recent start position is cached, so a call at any other
            // position overwrites the cache instead of reusing it.
            if (__GENERATED_PEG__Memeoize_Pos__modifiers__ == pos)
            {
                // A cached failure (end -1) returns -1 and leaves the caller's result as it was,
                // the same as a fresh failure.
                if (__GENERATED_PEG__Memeoize_End__modifiers__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__modifiers__;
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__Memeoize_End__modifiers__;
            }
            else
            {
                /*modifier+*/
                var __GENERATED_PEG__list = new List<Modifier>();
                // Each call to the modifier rule reuses this variable. It is added to the list
                // only when the call succeeds, so an unchanged value left by a failed call is
                // never added.
                Modifier __GENERATED_PEG__el = null;
                int __GENERATED_PEG__count = 0;
                int __GENERATED_PEG__currentPos = pos;
                while (true)
                {
                    int __GENERATED_PEG__sn = __GENERATED_PEG__RULE__modifier__(__GENERATED_PEG__currentPos, text, ref __GENERATED_PEG__el);
                    if (__GENERATED_PEG__sn < 0)
                        break;
                    __GENERATED_PEG__list.Add(__GENERATED_PEG__el);
                    __GENERATED_PEG__count++;
                    __GENERATED_PEG__currentPos = __GENERATED_PEG__sn;
                }
                // Zero matches counts as failure: at position p with no keyword, the loop ends at
                // once with count 0 and the rule returns -1 rather than p.
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__count < 1 ? -1 : __GENERATED_PEG__currentPos;
                __GENERATED_PEG__Memeoize_Pos__modifiers__ = pos;
                // Failures are stored in the cache as well, so a repeated failing attempt at the
                // same position returns -1 without scanning again. When a call fails, the furthest
                // position at which this rule has failed is raised to pos if pos is larger.
                __GENERATED_PEG__Memeoize_End__modifiers__ = __GENERATED_PEG__resultN__;

                /*modifiers(modifier+)*/
                if (__GENERATED_PEG__resultN__ >= 0)
                {
                    // The builder is only run on success, so the cached result always belongs to a
                    // successful end position.
                    result = modifiers(__GENERATED_PEG__list);
                    __GENERATED_PEG__Memeoize_Res__modifiers__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___modifiers__ < pos)
                    __GENERATED_PEG__MaxRollback___modifiers__ = pos;
            }

            return __GENERATED_PEG__resultN__;
        }

        /// <summary>
        /// Matches one modifier keyword followed by whatever the S rule accepts. The token covers
        /// only the keyword and does not include the text consumed by S.
        /// </summary>
        private int __GENERATED_PEG__RULE__modifier__(int pos, string text, ref Modifier result)
        {
            int __GENERATED_PEG__resultN__;
            NToken __GENERATED_PEG__token = default(NToken);
            if (__GENERATED_PEG__Memeoize_Pos__modifier__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__modifier__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__modifier__;
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__Memeoize_End__modifier__;
            }
            else
            {
                /*MODIFIER{("public"|"private"|"protected"|"internal"|"new"|"virtual"|"abstract"|"static"|"override"|"extern"|"sealed"|"readonly"|"unsafe"|"partial"|"volatile")}S*/
                int __GENERATED_PEG__s = -1;
                // Compares the keyword against the text at pos. The keyword match does not look at
                // the character that follows; anything after the keyword is left to the S rule
                // that runs next.
                foreach (string keyword in __GENERATED_PEG__modifierKeywords)
                {
                    // Checks the length first so CompareOrdinal never reads past the end of the
                    // text. For example, with "public" at pos 10 the match needs text.Length >= 16
                    // and sets the keyword end to 16.
                    if (pos + keyword.Length <= text.Length
                        && string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0)
                    {
                        __GENERATED_PEG__s = pos + keyword.Length;
                        break;
                    }
                }
                if (__GENERATED_PEG__s >= 0)
                    __GENERATED_PEG__token = new NToken(pos, __GENERATED_PEG__s);
                // Even when a keyword matches, the rule fails if S fails at the keyword's end. In
                // that case no Modifier is built, even though the token has already been set.
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__s < 0 ? -1 : __GENERATED_PEG__RULE__S__(__GENERATED_PEG__s, text);
                __GENERATED_PEG__Memeoize_Pos__modifier__ = pos;
                __GENERATED_PEG__Memeoize_End__modifier__ = __GENERATED_PEG__resultN__;

                if (__GENERATED_PEG__resultN__ >= 0)
                {
                    result = modifier(__GENERATED_PEG__token);
                    // Sets the location from the keyword token, so the span runs from the start of
                    // the keyword to its end and excludes what S consumed.
                    result.Location = new Location(_parsingSource, __GENERATED_PEG__token.StartPos, __GENERATED_PEG__token.EndPos);
                    __GENERATED_PEG__Memeoize_Res__modifier__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___modifier__ < pos)
                    __GENERATED_PEG__MaxRollback___modifier__ = pos;
            }

            return __GENERATED_PEG__resultN__;
        }

        /// <summary>
        /// Matches one or more consecutive bracketed sections and gives the list of per-section
        /// lists to the attributes builder. A position with no section fails with -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__attributes__(int pos, string text, ref list<CustomAttribute> result)
        {
            int __GENERATED_PEG__resultN__;
            if (__GENERATED_PEG__Memeoize_Pos__attributes__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__attributes__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__attributes__;
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__Memeoize_End__attributes__;
            }
            else
            {
                /*attributeSection+*/
                var __GENERATED_PEG__list = new List<list<CustomAttribute>>();
                list<CustomAttribute> __GENERATED_PEG__el = null;
                int __GENERATED_PEG__count = 0;
                int __GENERATED_PEG__currentPos = pos;
                while (true)
                {
                    int __GENERATED_PEG__sn = __GENERATED_PEG__RULE__attributeSection__(__GENERATED_PEG__currentPos, text, ref __GENERATED_PEG__el);
                    if (__GENERATED_PEG__sn < 0)
                        break;
                    __GENERATED_PEG__list.Add(__GENERATED_PEG__el);
                    __GENERATED_PEG__count++;
                    __GENERATED_PEG__currentPos = __GENERATED_PEG__sn;
                }
                // As with modifiers, the rule ends at the end of the last section that succeeded,
                // and it fails if not even one section was found.
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__count < 1 ? -1 : __GENERATED_PEG__currentPos;
                __GENERATED_PEG__Memeoize_Pos__attributes__ = pos;
                __GENERATED_PEG__Memeoize_End__attributes__ = __GENERATED_PEG__resultN__;

                /*attributes(attributeSection+)*/
                if (__GENERATED_PEG__resultN__ >= 0)
                {
                    result = attributes(__GENERATED_PEG__list);
                    __GENERATED_PEG__Memeoize_Res__attributes__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___attributes__ < pos)
                    __GENERATED_PEG__MaxRollback___attributes__ = pos;
            }

            return __GENERATED_PEG__resultN__;
        }

        /// <summary>
        /// Parses "[" s, an optional target specifier, an attribute list, an optional "," s, and
        /// then "]" s. A failure at any required step makes sectionEnd -1, and in that case no
        /// builder is called.
        /// </summary>
        private int __GENERATED_PEG__RULE__attributeSection__(int pos, string text, ref list<CustomAttribute> result)
        {
            NToken openToken = default(NToken);
            option<CustomAttributeTarget> target = null;
            list<Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>>> attributeItems = null;
            NToken commaToken = default(NToken);
            NToken closeToken = default(NToken);
            int __GENERATED_PEG__resultN__;
            if (__GENERATED_PEG__Memeoize_Pos__attributeSection__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__attributeSection__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__attributeSection__;
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__Memeoize_End__attributeSection__;
            }
            else
            {
                /*"[" s*/
                int openEnd = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
                if (openEnd >= 0)
                    openToken = new NToken(pos, openEnd);

                // sectionEnd stays -1 unless every required step succeeds, so each nested block
                // only has to set it on the innermost path.
                int sectionEnd = -1;
                if (openEnd >= 0)
                {
                    int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
                    if (afterOpen >= 0)
                    {
                        /*attributeTargetSpecifier?*/
                        CustomAttributeTarget targetValue = null;
                        // The target specifier is optional. If it fails here, target becomes None
                        // and the attribute list starts at the same position where the specifier
                        // was tried.
                        int targetEnd = __GENERATED_PEG__RULE__attributeTargetSpecifier__(afterOpen, text, ref targetValue);
                        int listStart;
                        if (targetEnd >= 0)
                        {
                            target = new option<CustomAttributeTarget>.Some(targetValue);
                            listStart = targetEnd;
                        }
                        else
                        {
                            target = option<CustomAttributeTarget>.None._N_constant_object;
                            listStart = afterOpen;
                        }

                        /*attributeList*/
                        int listEnd = __GENERATED_PEG__RULE__attributeList__(listStart, text, ref attributeItems);
                        // A trailing comma is allowed before "]". In "[A, B,]" the list rule stops
                        // after B because no attribute follows the second comma, so that comma is
                        // left for this step to consume.
                        if (listEnd >= 0)
                        {
                            /*("," s)?*/
                            NToken commaCandidate = default(NToken);
                            // The comma token is held as a candidate and is committed to
                            // commaToken only if s also succeeds after the comma. Otherwise the
                            // close bracket is expected right at listEnd.
                            int commaEnd = listEnd < text.Length && text[listEnd] == ',' ? listEnd + 1 : -1;
                            if (commaEnd >= 0)
                                commaCandidate = new NToken(listEnd, commaEnd);
                            int afterComma = commaEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(commaEnd, text);
                            int closeStart;
                            if (afterComma >= 0)
                            {
                                commaToken = commaCandidate;
                                closeStart = afterComma;
                            }
                            else
                            {
                                closeStart = listEnd;
                            }

                            /*"]" s*/
                            int closeEnd = closeStart < text.Length && text[closeStart] == ']' ? closeStart + 1 : -1;
                            // closeToken covers only the "]" character, and the section's end
                            // includes the s that follows it.
                            if (closeEnd >= 0)
                                closeToken = new NToken(closeStart, closeEnd);
                            sectionEnd = closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
                        }
                    }
                }

                __GENERATED_PEG__resultN__ = sectionEnd;
                __GENERATED_PEG__Memeoize_Pos__attributeSection__ = pos;
                __GENERATED_PEG__Memeoize_End__attributeSection__ = __GENERATED_PEG__resultN__;

                if (__GENERATED_PEG__resultN__ >= 0)
                {
                    // commaToken is still the default NToken when there was no trailing comma. A
                    // maintainer reading it must not assume it marks a real comma.
                    result = attributeSection(openToken, target, attributeItems, commaToken, closeToken);
                    __GENERATED_PEG__Memeoize_Res__attributeSection__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___attributeSection__ < pos)
                    __GENERATED_PEG__MaxRollback___attributeSection__ = pos;
            }

            return __GENERATED_PEG__resultN__;
        }

        /// <summary>
        /// Parses one attribute followed by zero or more "," s attribute items. The first item is
        /// passed separately as h, and each later item is paired in data with the comma token
        /// before it.
        /// </summary>
        private int __GENERATED_PEG__RULE__attributeList__(int pos, string text, ref list<Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>>> result)
        {
            Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>> __GENERATED_PEG__h = default(Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>>);
            List<Nemerle.Builtins.Tuple<NToken, Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>>>> __GENERATED_PEG__data = null;
            int __GENERATED_PEG__resultN__;
            if (__GENERATED_PEG__Memeoize_Pos__attributeList__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__attributeList__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__attributeList__;
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__Memeoize_End__attributeList__;
            }
            else
            {
                /*attribute*/
                int headEnd = __GENERATED_PEG__RULE__attribute__(pos, text, ref __GENERATED_PEG__h);
                // If the first attribute fails, the whole list fails. A list with only one
                // attribute succeeds, and data is then an empty list.
                if (headEnd >= 0)
                {
                    /*("," s attribute)**/
                    __GENERATED_PEG__data = new List<Nemerle.Builtins.Tuple<NToken, Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>>>>();
                    NToken separator = default(NToken);
                    Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>> __GENERATED_PEG__el = default(Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>>);
                    int __GENERATED_PEG__currentPos = headEnd;
                    while (true)
                    {
                        // The comma must be at exactly the end position of the previous attribute.
                        // Any whitespace before it therefore has to be consumed by the attribute
                        // rule itself, because nothing here skips it.
                        int commaEnd = __GENERATED_PEG__currentPos < text.Length && text[__GENERATED_PEG__currentPos] == ',' ? __GENERATED_PEG__currentPos + 1 : -1;
                        if (commaEnd >= 0)
                            separator = new NToken(__GENERATED_PEG__currentPos, commaEnd);
                        int __GENERATED_PEG__sn;
                        // If the comma matches but s or the next attribute fails, the iteration
                        // fails and currentPos stays before the comma. This backtracking is what
                        // leaves a trailing comma for the section rule.
                        if (commaEnd >= 0)
                        {
                            int afterComma = __GENERATED_PEG__RULE__s__(commaEnd, text);
                            __GENERATED_PEG__sn = afterComma < 0 ? -1 : __GENERATED_PEG__RULE__attribute__(afterComma, text, ref __GENERATED_PEG__el);
                        }
                        else
                        {
                            __GENERATED_PEG__sn = -1;
                        }
                        // A failed iteration breaks the loop without adding anything, so separator
                        // or the element variable left over from a partial match never reaches
                        // data.
                        if (__GENERATED_PEG__sn < 0)
                            break;
                        __GENERATED_PEG__data.Add(new Nemerle.Builtins.Tuple<NToken, Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>>>(separator, __GENERATED_PEG__el));
                        __GENERATED_PEG__currentPos = __GENERATED_PEG__sn;
                    }
                    // The list ends after the last item that parsed completely. For "A, B" this is
                    // the end of B, and for "A, B," it is still the end of B.
                    __GENERATED_PEG__resultN__ = __GENERATED_PEG__currentPos;
                }
                else
                {
                    __GENERATED_PEG__resultN__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__attributeList__ = pos;
                __GENERATED_PEG__Memeoize_End__attributeList__ = __GENERATED_PEG__resultN__;

                /*attributeList(attribute:h, ("," s attribute)*:t)*/
                if (__GENERATED_PEG__resultN__ >= 0)
                {
                    result = attributeList(__GENERATED_PEG__h, __GENERATED_PEG__data);
                    __GENERATED_PEG__Memeoize_Res__attributeList__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___attributeList__ < pos)
                    __GENERATED_PEG__MaxRollback___attributeList__ = pos;
            }

            return __GENERATED_PEG__resultN__;
        }

        /// <summary>
        /// Parses a qualified name with optional arguments and returns the tuple built by the
        /// attribute builder method, which receives the name and the optional argument list.
        /// </summary>
        private int __GENERATED_PEG__RULE__attribute__(int pos, string text, ref Nemerle.Builtins.Tuple<Location, Expr, list<FunctionArgument>> result)
        {
            Expr name = null;
            option<list<FunctionArgument>> arguments = null;
            int __GENERATED_PEG__resultN__;
            if (__GENERATED_PEG__Memeoize_Pos__attribute__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__attribute__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__attribute__;
                __GENERATED_PEG__resultN__ = __GENERATED_PEG__Memeoize_End__attribute__;
            }
            else
            {
                /*(qualifiedIdentifier attributeArguments?)*/
                int nameEnd = __GENERATED_PEG__RULE__qualifiedIdentifier__(pos, text, ref name);
                // Only a failed name fails the rule. Missing or unparseable arguments still
                // succeed, and the rule ends right after the name.
                if (nameEnd >= 0)
                {
                    list<FunctionArgument> argumentsValue = null;
                    // Arguments are tried at the exact end of the name, so any whitespace between
                    // them must already have been consumed by the qualifiedIdentifier rule.
                    int argumentsEnd = __GENERATED_PEG__RULE__attributeArguments__(nameEnd, text, ref argumentsValue);
                    if (argumentsEnd >= 0)
                    {
                        arguments = new option<list<FunctionArgument>>.Some(argumentsValue);
                        __GENERATED_PEG__resultN__ = argumentsEnd;
                    }
                    else
                    {
                        // When no arguments follow, None is used rather than an empty list, which
                        // lets the builder tell "X" apart from "X()".
                        arguments = option<list<FunctionArgument>>.None._N_constant_object;
                        __GENERATED_PEG__resultN__ = nameEnd;
                    }
                }
                else
                {
                    __GENERATED_PEG__resultN__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__attribute__ = pos;
                __GENERATED_PEG__Memeoize_End__attribute__ = __GENERATED_PEG__resultN__;

                /*attribute(qualifiedIdentifier, attributeArguments?)*/
                if (__GENERATED_PEG__resultN__ >= 0)
                {
                    // The cached tuple is reused as it is when the cache is hit at this position,
                    // so the builder runs at most once per position while that position stays in
                    // the cache.
                    result = attribute(name, arguments);
                    __GENERATED_PEG__Memeoize_Res__attribute__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___attribute__ < pos)
                    __GENERATED_PEG__MaxRollback___attribute__ = pos;
            }

            return __GENERATED_PEG__resultN__;
        }
    }
}
