/*
 * Parses the member-access, call, indexer, prefix and postfix layers of expressions, plus argument
 * lists and binary operator tokens, as recursive-descent rule methods on the partial Parser class.
 * Each rule takes a start position and the source text. It returns the end position of its match
 * or -1 on failure, and on success writes its semantic value through the ref parameter. Control
 * flows downward: prefixExpression wraps postfixExpression, which wraps memberExpression, which
 * wraps callOrIndexerExpression, whose call and indexer suffixes reach argumentList, argument,
 * argumentName and argumentModfier, and argument loops back through the expression rule. Every
 * rule keeps a one-entry cache of its last start position, end and value, and records in its
 * MaxRollback field the furthest start at which it failed.
 */
using System;
using System.Collections.Generic;

namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches one binary operator token at pos and returns the position after it and after the
        /// s rule, or -1. Two-character operators are tried by peeking at the next character:
        /// "&amp;&amp;", "&lt;&lt;", "&lt;=", "&gt;=", "&gt;&gt;", "||", "==", "!=" and "??" take
        /// two characters, while "&amp;", "&lt;", "&gt;", "|", "%", "+", "-", "*", "/" and "^" take
        /// one. A lone '!', '=' or '?' matches nothing. For "a += b" at '+', the match ends after
        /// '+' and leaves '=' unread.
        /// </summary>
        private int __GENERATED_PEG__RULE__binaryOperator__(int pos, string text, ref Nemerle.Builtins.Tuple<Identifier, int, int> result)
        {
            // __startAdjusted__ stays default unless a token matched; it is only read on the
            // success path.
            var __ch__ = default(Char);
            var __startAdjusted__ = default(Nemerle.Peg.NToken);
            int __res__;
            // Cache hit: the last call of this rule started at the same pos, so the stored end is
            // reused without rescanning. The key is pos alone, so the cache holds only while every
            // call passes the same text. On a cached failure (end -1) result is left as the caller
            // passed it.
            if (__GENERATED_PEG__Memeoize_Pos__binaryOperator__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__binaryOperator__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__binaryOperator__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__binaryOperator__;
            }
            else
            {
                // __s1__ is the end of the operator characters and stays -1 until a branch
                // accepts. __s__ is a read cursor that may run one character past __s1__ when a
                // second character is peeked and rejected, so a rejected peek never consumes
                // input.
                var __s1__ = -1;
                var __s__ = pos;
                if (__s__ < text.Length)
                {
                    __ch__ = text[__s__];
                    ++__s__;
                    // For '&' the single character already counts as a match, and a following '&'
                    // moves the end one further: "&&" at pos 0 ends at 2, "&x" ends at 1.
                    if (__ch__ == '&')
                    {
                        __s1__ = __s__;
                        if (__s__ < text.Length)
                        {
                            __ch__ = text[__s__];
                            ++__s__;
                            if (__ch__ == '&')
                            {
                                __s1__ = __s__;
                            }
                        }
                    }
                    else
                    {
                        // '<' alone is accepted, and either '<' or '=' after it extends the token
                        // to two characters; "<<=" stops after "<<".
                        if (__ch__ == '<')
                        {
                            __s1__ = __s__;
                            if (__s__ < text.Length)
                            {
                                __ch__ = text[__s__];
                                ++__s__;
                                if (__ch__ == '<' || __ch__ == '=')
                                {
                                    __s1__ = __s__;
                                }
                            }
                        }
                        else
                        {
                            // '!' and '=' are accepted only with a following '='. Unlike '&' or
                            // '<', __s1__ is not set on the first character, so "=x" leaves __s1__
                            // at -1 and the rule fails.
                            if (__ch__ == '!' || __ch__ == '=')
                            {
                                if (__s__ < text.Length)
                                {
                                    __ch__ = text[__s__];
                                    ++__s__;
                                    if (__ch__ == '=')
                                    {
                                        __s1__ = __s__;
                                    }
                                }
                            }
                            else
                            {
                                // '>' mirrors '<' with '=' or '>' as the optional second
                                // character, so ">>" at pos 5 ends at 7.
                                if (__ch__ == '>')
                                {
                                    __s1__ = __s__;
                                    if (__s__ < text.Length)
                                    {
                                        __ch__ = text[__s__];
                                        ++__s__;
                                        if (__ch__ == '=' || __ch__ == '>')
                                        {
                                            __s1__ = __s__;
                                        }
                                    }
                                }
                                else
                                {
                                    // '?' needs a second '?'; a single '?' leaves __s1__ at -1.
                                    if (__ch__ == '?')
                                    {
                                        if (__s__ < text.Length)
                                        {
                                            __ch__ = text[__s__];
                                            ++__s__;
                                            if (__ch__ == '?')
                                            {
                                                __s1__ = __s__;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // These six characters are one-character tokens; no second
                                        // character is examined.
                                        if (__ch__ == '%' || __ch__ == '+' || __ch__ == '-' || __ch__ == '*' || __ch__ == '/' || __ch__ == '^')
                                        {
                                            __s1__ = __s__;
                                        }
                                        else
                                        {
                                            // '|' alone or "||", with the same peek pattern as
                                            // '&'.
                                            if (__ch__ == '|')
                                            {
                                                __s1__ = __s__;
                                                if (__s__ < text.Length)
                                                {
                                                    __ch__ = text[__s__];
                                                    ++__s__;
                                                    if (__ch__ == '|')
                                                    {
                                                        __s1__ = __s__;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The token spans only the operator characters, from pos to __s1__, and excludes
                // what the s rule skips after them.
                if (!(__s1__ < 0))
                {
                    __startAdjusted__ = new Nemerle.Peg.NToken(pos, __s1__);
                }
                var __s2__ = __s1__;
                // After the characters, the s rule runs from their end, and its end becomes the
                // rule's result, so the returned position lies past anything s consumes. With
                // __s1__ at -1 the s rule is not called.
                __res__ = __s2__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s2__, text);
                // Both success and failure are stored for this pos, so a retry at the same pos is
                // answered from the cache.
                __GENERATED_PEG__Memeoize_Pos__binaryOperator__ = pos;
                __GENERATED_PEG__Memeoize_End__binaryOperator__ = __res__;
                if (!(__res__ < 0))
                {
                    // The Identifier comes from the binaryOperator method applied to the token. It
                    // is cached, so a later hit at the same pos returns the same object.
                    result = binaryOperator(__startAdjusted__);
                    __GENERATED_PEG__Memeoize_Res__binaryOperator__ = result;
                }
                else
                {
                    // MaxRollback keeps the largest start position at which this rule has failed;
                    // it only grows here.
                    if (__GENERATED_PEG__MaxRollback___binaryOperator__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___binaryOperator__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses zero or more prefix or cast operators followed by a required postfixExpression.
        /// The operator loop is greedy: operators it takes are never given back, so if the operand
        /// fails after them the whole rule returns -1 rather than retrying with fewer operators.
        /// With no operators the result is built from an empty list and the operand alone.
        /// </summary>
        private int __GENERATED_PEG__RULE__prefixExpression__(int pos, string text, ref Expr result)
        {
            var __semanticValue__ = default(Nemerle.Peg.Located);
            var __ops__ = default(List<Nemerle.Peg.Located>);
            var __semanticValue___1 = default(Expr);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__prefixExpression__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__prefixExpression__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__prefixExpression__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__prefixExpression__;
            }
            else
            {
                // A fresh list is made for each non-cached attempt and handed to prefixExpression
                // on success.
                __ops__ = new List<Nemerle.Peg.Located>();
                var __s__ = pos;
                while (true)
                {
                    // At each position prefixOperator is tried first, and castOperator only if it
                    // fails. Both write into the same __semanticValue__, which is copied into the
                    // list before the next round overwrites it.
                    var test = __GENERATED_PEG__RULE__prefixOperator__(__s__, text, ref __semanticValue__);
                    if (test < 0)
                    {
                        test = __GENERATED_PEG__RULE__castOperator__(__s__, text, ref __semanticValue__);
                    }
                    if (test < 0)
                    {
                        // The loop ends at the first position where neither operator rule matches;
                        // __s__ then points at the operand.
                        break;
                    }
                    __ops__.Add(__semanticValue__);
                    __s__ = test;
                }
                __res__ = __s__ < 0 ? -1 : __GENERATED_PEG__RULE__postfixExpression__(__s__, text, ref __semanticValue___1);
                __GENERATED_PEG__Memeoize_Pos__prefixExpression__ = pos;
                __GENERATED_PEG__Memeoize_End__prefixExpression__ = __res__;
                if (!(__res__ < 0))
                {
                    result = prefixExpression(__ops__, __semanticValue___1);
                    // The Location runs from the rule's start pos, covering any operators, to the
                    // operand's EndPos, taken from the operand's own Location rather than from
                    // __res__.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, pos, __semanticValue___1.EndPos);
                    __GENERATED_PEG__Memeoize_Res__prefixExpression__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___prefixExpression__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___prefixExpression__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses a memberExpression followed by zero or more "++" or "--" operators, collecting
        /// their Identifiers in order. The rule fails only when the memberExpression fails; with no
        /// operators the list is empty. For "i++--" the list holds two entries and the end lies
        /// after the second "--" and whatever s skips.
        /// </summary>
        private int __GENERATED_PEG__RULE__postfixExpression__(int pos, string text, ref Expr result)
        {
            var __semanticValue__ = default(Expr);
            var __ops__ = default(List<Identifier>);
            var __semanticValue__1 = default(Identifier);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__postfixExpression__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__postfixExpression__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__postfixExpression__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__postfixExpression__;
            }
            else
            {
                // The operand comes first; if it fails, __ops__ stays null and no list is built.
                var __s__ = __GENERATED_PEG__RULE__memberExpression__(pos, text, ref __semanticValue__);
                if (!(__s__ < 0))
                {
                    __ops__ = new List<Identifier>();
                    while (true)
                    {
                        // Each postfixOperator result lands in __semanticValue__1 and is copied
                        // into the list. A failed attempt leaves the loop with __s__ just after
                        // the last accepted operator.
                        var test = __GENERATED_PEG__RULE__postfixOperator__(__s__, text, ref __semanticValue__1);
                        if (test < 0)
                        {
                            break;
                        }
                        __ops__.Add(__semanticValue__1);
                        __s__ = test;
                    }
                    __res__ = __s__;
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__postfixExpression__ = pos;
                __GENERATED_PEG__Memeoize_End__postfixExpression__ = __res__;
                if (!(__res__ < 0))
                {
                    result = postfixExpression(__semanticValue__, __ops__);
                    // Location starts at the member expression's StartPos rather than at pos, and
                    // ends at __res__, so it includes whatever the trailing s rule skipped.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, __semanticValue__.StartPos, __res__);
                    __GENERATED_PEG__Memeoize_Res__postfixExpression__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___postfixExpression__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___postfixExpression__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Matches "++" or "--" at pos, then runs the s rule. A lone '+' or '-' fails because
        /// __s1__ is set only after the second character matches, so "+x" returns -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__postfixOperator__(int pos, string text, ref Identifier result)
        {
            var __ch__ = default(Char);
            var __startAdjusted__ = default(Nemerle.Peg.NToken);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__postfixOperator__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__postfixOperator__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__postfixOperator__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__postfixOperator__;
            }
            else
            {
                var __s1__ = -1;
                var __s__ = pos;
                if (__s__ < text.Length)
                {
                    __ch__ = text[__s__];
                    ++__s__;
                    if (__ch__ == '+')
                    {
                        if (__s__ < text.Length)
                        {
                            __ch__ = text[__s__];
                            ++__s__;
                            if (__ch__ == '+')
                            {
                                __s1__ = __s__;
                            }
                        }
                    }
                    else
                    {
                        if (__ch__ == '-')
                        {
                            if (__s__ < text.Length)
                            {
                                __ch__ = text[__s__];
                                ++__s__;
                                if (__ch__ == '-')
                                {
                                    __s1__ = __s__;
                                }
                            }
                        }
                    }
                }
                if (!(__s1__ < 0))
                {
                    __startAdjusted__ = new Nemerle.Peg.NToken(pos, __s1__);
                }
                var __s2__ = __s1__;
                // Same pattern as binaryOperator: the returned end includes the s rule, but the
                // token excludes it.
                __res__ = __s2__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s2__, text);
                __GENERATED_PEG__Memeoize_Pos__postfixOperator__ = pos;
                __GENERATED_PEG__Memeoize_End__postfixOperator__ = __res__;
                if (!(__res__ < 0))
                {
                    result = postfixOperator(__startAdjusted__);
                    // Unlike binaryOperator, the Identifier's Location is set from the token, so
                    // it covers only the two operator characters.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, __startAdjusted__.StartPos, __startAdjusted__.EndPos);
                    __GENERATED_PEG__Memeoize_Res__postfixOperator__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___postfixOperator__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___postfixOperator__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses a callOrIndexerExpression followed by zero or more pairs of a member operator and
        /// another callOrIndexerExpression, stored as (bool, operand) tuples in source order. For
        /// "a.b-&gt;c" the head is a, and the list holds one tuple for '.' with b and one for
        /// "-&gt;" with c, each carrying the bool that memberOperator returned.
        /// </summary>
        private int __GENERATED_PEG__RULE__memberExpression__(int pos, string text, ref Expr result)
        {
            var __semanticValue___1 = default(Expr);
            var __ops___1 = default(List<Nemerle.Builtins.Tuple<bool, Expr>>);
            var __opIsIndirect___1 = default(bool);
            var __semanticValue___3 = default(Expr);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__memberExpression__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__memberExpression__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__memberExpression__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__memberExpression__;
            }
            else
            {
                // The head operand is required; without it the rule fails before any operator is
                // tried.
                var __s__ = __GENERATED_PEG__RULE__callOrIndexerExpression__(pos, text, ref __semanticValue___1);
                if (!(__s__ < 0))
                {
                    __ops___1 = new List<Nemerle.Builtins.Tuple<bool, Expr>>();
                    // Both loop variables are reset before the loop and then overwritten by each
                    // attempt. A tuple is built from them only after both parts of a round
                    // succeed.
                    __opIsIndirect___1 = false;
                    __semanticValue___3 = null;
                    while (true)
                    {
                        var temp = __GENERATED_PEG__RULE__memberOperator__(__s__, text, ref __opIsIndirect___1);
                        // An operator with no operand after it ends the loop without moving __s__,
                        // so in "a." the '.' is not consumed and the rule ends after a.
                        var test = temp < 0 ? -1 : __GENERATED_PEG__RULE__callOrIndexerExpression__(temp, text, ref __semanticValue___3);
                        if (test < 0)
                        {
                            break;
                        }
                        __ops___1.Add(new Nemerle.Builtins.Tuple<bool, Expr>(__opIsIndirect___1, __semanticValue___3));
                        __s__ = test;
                    }
                    __res__ = __s__;
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__memberExpression__ = pos;
                __GENERATED_PEG__Memeoize_End__memberExpression__ = __res__;
                if (!(__res__ < 0))
                {
                    result = memberExpression(__semanticValue___1, __ops___1);
                    // As in postfixExpression, Location runs from the head's StartPos to __res__.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, __semanticValue___1.StartPos, __res__);
                    __GENERATED_PEG__Memeoize_Res__memberExpression__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___memberExpression__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___memberExpression__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Matches "-&gt;" or "." at pos, then the s rule, and returns the bool that memberOperator
        /// computes from the token. A lone '-' fails because __s1__ is set only after '&gt;' is
        /// seen. No Location is attached, since the result is a bool.
        /// </summary>
        private int __GENERATED_PEG__RULE__memberOperator__(int pos, string text, ref bool result)
        {
            var __ch__ = default(Char);
            var __startAdjusted__ = default(Nemerle.Peg.NToken);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__memberOperator__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__memberOperator__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__memberOperator__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__memberOperator__;
            }
            else
            {
                var __s1__ = -1;
                var __s__ = pos;
                if (__s__ < text.Length)
                {
                    __ch__ = text[__s__];
                    ++__s__;
                    if (__ch__ == '-')
                    {
                        if (__s__ < text.Length)
                        {
                            __ch__ = text[__s__];
                            ++__s__;
                            if (__ch__ == '>')
                            {
                                __s1__ = __s__;
                            }
                        }
                    }
                    else
                    {
                        if (__ch__ == '.')
                        {
                            __s1__ = __s__;
                        }
                    }
                }
                if (!(__s1__ < 0))
                {
                    __startAdjusted__ = new Nemerle.Peg.NToken(pos, __s1__);
                }
                var __s2__ = __s1__;
                __res__ = __s2__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s2__, text);
                __GENERATED_PEG__Memeoize_Pos__memberOperator__ = pos;
                __GENERATED_PEG__Memeoize_End__memberOperator__ = __res__;
                if (!(__res__ < 0))
                {
                    result = memberOperator(__startAdjusted__);
                    __GENERATED_PEG__Memeoize_Res__memberOperator__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___memberOperator__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___memberOperator__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses an otherExpression followed by zero or more argument suffixes, each a "[...]" or
        /// "(...)" group, collected in source order as the (argument list, bool) tuples that
        /// indexerArguments or callArguments produce. For "f(x)[0]" the list holds the call suffix,
        /// then the indexer suffix. The rule fails only when otherExpression fails.
        /// </summary>
        private int __GENERATED_PEG__RULE__callOrIndexerExpression__(int pos, string text, ref Expr result)
        {
            var __semanticValue___1 = default(Expr);
            var __ops___2 = default(List<Nemerle.Builtins.Tuple<Nemerle.Core.list<FunctionArgument>, bool>>);
            var __opArgs___1 = default(Nemerle.Builtins.Tuple<Nemerle.Core.list<FunctionArgument>, bool>);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__callOrIndexerExpression__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__callOrIndexerExpression__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__callOrIndexerExpression__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__callOrIndexerExpression__;
            }
            else
            {
                var __s__ = __GENERATED_PEG__RULE__otherExpression__(pos, text, ref __semanticValue___1);
                if (!(__s__ < 0))
                {
                    __ops___2 = new List<Nemerle.Builtins.Tuple<Nemerle.Core.list<FunctionArgument>, bool>>();
                    while (true)
                    {
                        // indexerArguments is tried before callArguments. One needs '[' and the
                        // other '(' as the first character, so at most one can match at a
                        // position. Both write into the shared __opArgs___1, which is copied into
                        // the list each round.
                        var test = __GENERATED_PEG__RULE__indexerArguments__(__s__, text, ref __opArgs___1);
                        if (test < 0)
                        {
                            test = __GENERATED_PEG__RULE__callArguments__(__s__, text, ref __opArgs___1);
                        }
                        if (test < 0)
                        {
                            break;
                        }
                        __ops___2.Add(__opArgs___1);
                        __s__ = test;
                    }
                    __res__ = __s__;
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__callOrIndexerExpression__ = pos;
                __GENERATED_PEG__Memeoize_End__callOrIndexerExpression__ = __res__;
                if (!(__res__ < 0))
                {
                    result = callOrIndexerExpression(__semanticValue___1, __ops___2);
                    // Location runs from the head's StartPos to __res__.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, __semanticValue___1.StartPos, __res__);
                    __GENERATED_PEG__Memeoize_Res__callOrIndexerExpression__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___callOrIndexerExpression__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___callOrIndexerExpression__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses '(' and s, an optional argumentList, then ')' and s. When argumentList fails, the
        /// rule carries on from just after '(' with None, so "()" succeeds with None and "(a, b)"
        /// with Some of the list. The tokens for both parentheses go to callArguments, which builds
        /// the tuple.
        /// </summary>
        private int __GENERATED_PEG__RULE__callArguments__(int pos, string text, ref Nemerle.Builtins.Tuple<Nemerle.Core.list<FunctionArgument>, bool> result)
        {
            var __ch__ = default(Char);
            var __startAdjusted__ = default(Nemerle.Peg.NToken);
            var __semanticValue___1 = default(Nemerle.Core.option<Nemerle.Core.list<FunctionArgument>>);
            var __semanticValue___2 = default(Nemerle.Core.list<FunctionArgument>);
            var __startAdjusted___1 = default(Nemerle.Peg.NToken);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__callArguments__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__callArguments__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__callArguments__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__callArguments__;
            }
            else
            {
                var __s1__ = -1;
                var __s__ = pos;
                if (__s__ < text.Length)
                {
                    __ch__ = text[__s__];
                    ++__s__;
                    if (__ch__ == '(')
                    {
                        __s1__ = __s__;
                    }
                }
                if (!(__s1__ < 0))
                {
                    __startAdjusted__ = new Nemerle.Peg.NToken(pos, __s1__);
                }
                // Without an opening '(' nothing after it is tried and the rule fails.
                var __s2__ = __s1__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s1__, text);
                if (!(__s2__ < 0))
                {
                    var temp = __GENERATED_PEG__RULE__argumentList__(__s2__, text, ref __semanticValue___2);
                    if (!(temp < 0))
                    {
                        // Some wraps the parsed list. On failure the shared None constant is used
                        // and temp is reset to __s2__, so ')' is looked for right where the list
                        // would have started.
                        __semanticValue___1 = new Nemerle.Core.option<Nemerle.Core.list<FunctionArgument>>.Some(__semanticValue___2);
                    }
                    else
                    {
                        __semanticValue___1 = Nemerle.Core.option<Nemerle.Core.list<FunctionArgument>>.None._N_constant_object;
                        temp = __s2__;
                    }
                    if (!(temp < 0))
                    {
                        var __s3__ = -1;
                        var test = temp;
                        if (test < text.Length)
                        {
                            __ch__ = text[test];
                            ++test;
                            if (__ch__ == ')')
                            {
                                __s3__ = test;
                            }
                        }
                        if (!(__s3__ < 0))
                        {
                            __startAdjusted___1 = new Nemerle.Peg.NToken(temp, __s3__);
                        }
                        // A missing ')' makes the whole rule fail even when the argument list
                        // parsed; nothing consumed is kept.
                        __res__ = __s3__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s3__, text);
                    }
                    else
                    {
                        __res__ = -1;
                    }
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__callArguments__ = pos;
                __GENERATED_PEG__Memeoize_End__callArguments__ = __res__;
                if (!(__res__ < 0))
                {
                    result = callArguments(__startAdjusted__, __semanticValue___1, __startAdjusted___1);
                    __GENERATED_PEG__Memeoize_Res__callArguments__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___callArguments__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___callArguments__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses one argument followed by zero or more ", argument" pairs, keeping each comma
        /// token with the argument after it. The first argument is required. For "a, b, c" the head
        /// is a and the list holds two (comma, argument) tuples; both are passed to argumentList to
        /// build the result.
        /// </summary>
        private int __GENERATED_PEG__RULE__argumentList__(int pos, string text, ref Nemerle.Core.list<FunctionArgument> result)
        {
            var __ch__ = default(Char);
            var __semanticValue___1 = default(FunctionArgument);
            var __seps___1 = default(List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, FunctionArgument>>);
            var __seps___2 = default(Nemerle.Peg.NToken);
            var __semanticValue___2 = default(FunctionArgument);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__argumentList__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__argumentList__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__argumentList__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__argumentList__;
            }
            else
            {
                // If the first argument fails, the rule fails; callArguments and indexerArguments
                // then fall back to None.
                var __s__ = __GENERATED_PEG__RULE__argument__(pos, text, ref __semanticValue___1);
                if (!(__s__ < 0))
                {
                    __seps___1 = new List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, FunctionArgument>>();
                    while (true)
                    {
                        // Each round reads one character at __s__, and only ',' sets __s1__.
                        // Nothing is skipped before it, so the comma must sit exactly where the
                        // previous argument's end left the cursor.
                        var __s1__ = -1;
                        var temp = __s__;
                        if (temp < text.Length)
                        {
                            __ch__ = text[temp];
                            ++temp;
                            if (__ch__ == ',')
                            {
                                __s1__ = temp;
                            }
                        }
                        if (!(__s1__ < 0))
                        {
                            __seps___2 = new Nemerle.Peg.NToken(__s__, __s1__);
                        }
                        int test;
                        if (!(__s1__ < 0))
                        {
                            // After the comma the s rule runs, then an argument is required. If
                            // either fails, the round fails and __s__ stays before the comma, so
                            // in "a," the comma is left unconsumed for the caller's
                            // closing-bracket check.
                            var __s2__ = __GENERATED_PEG__RULE__s__(__s1__, text);
                            test = __s2__ < 0 ? -1 : __GENERATED_PEG__RULE__argument__(__s2__, text, ref __semanticValue___2);
                        }
                        else
                        {
                            test = -1;
                        }
                        if (test < 0)
                        {
                            break;
                        }
                        // __seps___2 may still hold the comma of a failed last round, but it is
                        // only added here after the following argument succeeded.
                        __seps___1.Add(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, FunctionArgument>(__seps___2, __semanticValue___2));
                        __s__ = test;
                    }
                    __res__ = __s__;
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__argumentList__ = pos;
                __GENERATED_PEG__Memeoize_End__argumentList__ = __res__;
                if (!(__res__ < 0))
                {
                    result = argumentList(__semanticValue___1, __seps___1);
                    __GENERATED_PEG__Memeoize_Res__argumentList__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___argumentList__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___argumentList__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses an optional argument name, an optional "out" or "ref" modifier and a required
        /// expression, in that order. Both optional parts fall back to None and leave the position
        /// where it was, so the expression is tried right after whichever optional parts matched.
        /// The rule fails only when the expression fails.
        /// </summary>
        private int __GENERATED_PEG__RULE__argument__(int pos, string text, ref FunctionArgument result)
        {
            var __semanticValue___1 = default(Nemerle.Core.option<Identifier>);
            var __semanticValue__ = default(Identifier);
            var __semanticValue___4 = default(Nemerle.Core.option<FunctionArgumentModifier>);
            var __semanticValue___2 = default(FunctionArgumentModifier);
            var __semanticValue___3 = default(Expr);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__argument__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__argument__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__argument__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__argument__;
            }
            else
            {
                // A failing argumentName is not an error: temp falls back to pos so the modifier
                // and expression are tried from the start.
                var temp = __GENERATED_PEG__RULE__argumentName__(pos, text, ref __semanticValue__);
                if (!(temp < 0))
                {
                    __semanticValue___1 = new Nemerle.Core.option<Identifier>.Some(__semanticValue__);
                }
                else
                {
                    __semanticValue___1 = Nemerle.Core.option<Identifier>.None._N_constant_object;
                    temp = pos;
                }
                var __s__ = temp;
                if (!(__s__ < 0))
                {
                    // The same fallback applies to the modifier: test returns to __s__ when
                    // neither keyword matches.
                    var test = __GENERATED_PEG__RULE__argumentModfier__(__s__, text, ref __semanticValue___2);
                    if (!(test < 0))
                    {
                        __semanticValue___4 = new Nemerle.Core.option<FunctionArgumentModifier>.Some(__semanticValue___2);
                    }
                    else
                    {
                        __semanticValue___4 = Nemerle.Core.option<FunctionArgumentModifier>.None._N_constant_object;
                        test = __s__;
                    }
                    __res__ = test < 0 ? -1 : __GENERATED_PEG__RULE__expression__(test, text, ref __semanticValue___3);
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__argument__ = pos;
                __GENERATED_PEG__Memeoize_End__argument__ = __res__;
                if (!(__res__ < 0))
                {
                    result = argument(__semanticValue___1, __semanticValue___4, __semanticValue___3);
                    // Location runs from pos, covering any name and modifier, to the expression's
                    // EndPos.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, pos, __semanticValue___3.EndPos);
                    __GENERATED_PEG__Memeoize_Res__argument__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___argument__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___argument__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Matches the keyword "out" or "ref" at pos, then requires the S rule rather than the
        /// lowercase s rule used elsewhere here. The keyword characters are matched without looking
        /// at what follows, so whether text such as "outer" is rejected rests on S. A partial match
        /// such as "ou" or "re" fails.
        /// </summary>
        private int __GENERATED_PEG__RULE__argumentModfier__(int pos, string text, ref FunctionArgumentModifier result)
        {
            var __ch__ = default(Char);
            var __startAdjusted__ = default(Nemerle.Peg.NToken);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__argumentModfier__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__argumentModfier__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__argumentModfier__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__argumentModfier__;
            }
            else
            {
                var __s1__ = -1;
                var __s__ = pos;
                if (__s__ < text.Length)
                {
                    __ch__ = text[__s__];
                    ++__s__;
                    if (__ch__ == 'o')
                    {
                        if (__s__ < text.Length)
                        {
                            __ch__ = text[__s__];
                            ++__s__;
                            if (__ch__ == 'u')
                            {
                                if (__s__ < text.Length)
                                {
                                    __ch__ = text[__s__];
                                    ++__s__;
                                    if (__ch__ == 't')
                                    {
                                        __s1__ = __s__;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (__ch__ == 'r')
                        {
                            if (__s__ < text.Length)
                            {
                                __ch__ = text[__s__];
                                ++__s__;
                                if (__ch__ == 'e')
                                {
                                    if (__s__ < text.Length)
                                    {
                                        __ch__ = text[__s__];
                                        ++__s__;
                                        if (__ch__ == 'f')
                                        {
                                            __s1__ = __s__;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (!(__s1__ < 0))
                {
                    __startAdjusted__ = new Nemerle.Peg.NToken(pos, __s1__);
                }
                var __s2__ = __s1__;
                // If S fails after a complete keyword the rule returns -1, and argument then
                // proceeds with None from its original position.
                __res__ = __s2__ < 0 ? -1 : __GENERATED_PEG__RULE__S__(__s2__, text);
                __GENERATED_PEG__Memeoize_Pos__argumentModfier__ = pos;
                __GENERATED_PEG__Memeoize_End__argumentModfier__ = __res__;
                if (!(__res__ < 0))
                {
                    result = argumentModfier(__startAdjusted__);
                    // The modifier's Location covers only the three keyword characters.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, __startAdjusted__.StartPos, __startAdjusted__.EndPos);
                    __GENERATED_PEG__Memeoize_Res__argumentModfier__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___argumentModfier__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___argumentModfier__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Parses an identifier, then a ':' directly after it, then requires that a second ':' does
        /// not follow, before running the s rule. So "x: 1" yields a name and "a::b" does not, in
        /// which case argument continues without a name from the original position.
        /// </summary>
        private int __GENERATED_PEG__RULE__argumentName__(int pos, string text, ref Identifier result)
        {
            var __ch__ = default(Char);
            var __semanticValue___1 = default(Identifier);
            var __startAdjusted__ = default(Nemerle.Peg.NToken);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__argumentName__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__argumentName__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__argumentName__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__argumentName__;
            }
            else
            {
                // Without an identifier there is no name, and argument uses None.
                var __s__ = __GENERATED_PEG__RULE__identifier__(pos, text, ref __semanticValue___1);
                if (!(__s__ < 0))
                {
                    var __s1__ = -1;
                    var temp = __s__;
                    if (temp < text.Length)
                    {
                        __ch__ = text[temp];
                        ++temp;
                        if (__ch__ == ':')
                        {
                            __s1__ = temp;
                        }
                    }
                    if (!(__s1__ < 0))
                    {
                        // The colon token is built before the lookahead check but is used only
                        // when the rule succeeds.
                        __startAdjusted__ = new Nemerle.Peg.NToken(__s__, __s1__);
                    }
                    if (!(__s1__ < 0))
                    {
                        var __s2__ = -1;
                        var test = __s1__;
                        if (test < text.Length)
                        {
                            __ch__ = text[test];
                            ++test;
                            if (__ch__ == ':')
                            {
                                __s2__ = test;
                            }
                        }
                        // Negative lookahead: a matched second ':' turns __s3__ into -1, while any
                        // other character keeps the position right after the first colon. The
                        // peeked character is never consumed.
                        var __s3__ = __s2__ >= 0 ? -1 : __s1__;
                        __res__ = __s3__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s3__, text);
                    }
                    else
                    {
                        __res__ = -1;
                    }
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__argumentName__ = pos;
                __GENERATED_PEG__Memeoize_End__argumentName__ = __res__;
                if (!(__res__ < 0))
                {
                    result = argumentName(__semanticValue___1, __startAdjusted__);
                    // Location spans from the identifier's StartPos to the colon's end, excluding
                    // whatever s skips.
                    result.Location = new Nemerle.Peg.Location(_parsingSource, __semanticValue___1.StartPos, __startAdjusted__.EndPos);
                    __GENERATED_PEG__Memeoize_Res__argumentName__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___argumentName__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___argumentName__ = pos;
                    }
                }
            }
            return __res__;
        }
        /// <summary>
        /// Same structure as callArguments with '[' and ']' in place of the parentheses: '[' and s,
        /// an optional argumentList, then ']' and s. "[]" succeeds with None. The bracket tokens
        /// and optional list go to indexerArguments, which builds the tuple that
        /// callOrIndexerExpression stores.
        /// </summary>
        private int __GENERATED_PEG__RULE__indexerArguments__(int pos, string text, ref Nemerle.Builtins.Tuple<Nemerle.Core.list<FunctionArgument>, bool> result)
        {
            var __ch__ = default(Char);
            var __startAdjusted__ = default(Nemerle.Peg.NToken);
            var __semanticValue___1 = default(Nemerle.Core.option<Nemerle.Core.list<FunctionArgument>>);
            var __semanticValue___2 = default(Nemerle.Core.list<FunctionArgument>);
            var __startAdjusted___1 = default(Nemerle.Peg.NToken);
            int __res__;
            if (__GENERATED_PEG__Memeoize_Pos__indexerArguments__ == pos)
            {
                if (!(__GENERATED_PEG__Memeoize_End__indexerArguments__ < 0))
                {
                    result = __GENERATED_PEG__Memeoize_Res__indexerArguments__;
                }
                __res__ = __GENERATED_PEG__Memeoize_End__indexerArguments__;
            }
            else
            {
                var __s1__ = -1;
                var __s__ = pos;
                if (__s__ < text.Length)
                {
                    __ch__ = text[__s__];
                    ++__s__;
                    if (__ch__ == '[')
                    {
                        __s1__ = __s__;
                    }
                }
                if (!(__s1__ < 0))
                {
                    __startAdjusted__ = new Nemerle.Peg.NToken(pos, __s1__);
                }
                var __s2__ = __s1__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s1__, text);
                if (!(__s2__ < 0))
                {
                    var temp = __GENERATED_PEG__RULE__argumentList__(__s2__, text, ref __semanticValue___2);
                    if (!(temp < 0))
                    {
                        __semanticValue___1 = new Nemerle.Core.option<Nemerle.Core.list<FunctionArgument>>.Some(__semanticValue___2);
                    }
                    else
                    {
                        __semanticValue___1 = Nemerle.Core.option<Nemerle.Core.list<FunctionArgument>>.None._N_constant_object;
                        // With no argument list, ']' is looked for directly after '[' and any
                        // whitespace s skipped.
                        temp = __s2__;
                    }
                    if (!(temp < 0))
                    {
                        var __s3__ = -1;
                        var test = temp;
                        if (test < text.Length)
                        {
                            __ch__ = text[test];
                            ++test;
                            if (__ch__ == ']')
                            {
                                __s3__ = test;
                            }
                        }
                        if (!(__s3__ < 0))
                        {
                            __startAdjusted___1 = new Nemerle.Peg.NToken(temp, __s3__);
                        }
                        // A missing ']' fails the whole rule, discarding a parsed argument list.
                        __res__ = __s3__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__s3__, text);
                    }
                    else
                    {
                        __res__ = -1;
                    }
                }
                else
                {
                    __res__ = -1;
                }
                __GENERATED_PEG__Memeoize_Pos__indexerArguments__ = pos;
                __GENERATED_PEG__Memeoize_End__indexerArguments__ = __res__;
                if (!(__res__ < 0))
                {
                    result = indexerArguments(__startAdjusted__, __semanticValue___1, __startAdjusted___1);
                    __GENERATED_PEG__Memeoize_Res__indexerArguments__ = result;
                }
                else
                {
                    if (__GENERATED_PEG__MaxRollback___indexerArguments__ < pos)
                    {
                        __GENERATED_PEG__MaxRollback___indexerArguments__ = pos;
                    }
                }
            }
            return __res__;
        }
    }
}
