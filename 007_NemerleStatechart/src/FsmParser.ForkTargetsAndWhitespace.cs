/*
 * Parses fork targets of the statechart grammar with hand-written PEG rule methods, each taking a
 * start position and returning the end of its match or -1 on failure. fork_target is an ordered
 * choice that tries fork_alt_target and then fork_trans_target. Each rule caches its last attempt
 * in its own position, end and result fields, and records in MaxRollback the furthest position at
 * which it failed. delimiter, space_def and the comment rules form the separator grammar: a comma,
 * or a run of whitespace characters and comments.
 */
using System.Collections.Generic;
using Nemerle.Peg;

namespace Nemerle.Statechart
{
    public partial class FsmParser
    {
        #region Fork

        private int __GENERATED_PEG__RULE__fork_target__(int pos, string text, ref TargetType result)
        {
            // The cache holds only the last position tried for this rule. A cached failure returns
            // -1 and leaves result untouched.
            if (__GENERATED_PEG__Memeoize_Pos__fork_target__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__fork_target__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__fork_target__;
                return __GENERATED_PEG__Memeoize_End__fork_target__;
            }

            TargetType target = null;
            // This is an ordered choice: the transition form is tried only when the alternative
            // form fails, and both write into the same local.
            int end = __GENERATED_PEG__RULE__fork_alt_target__(pos, text, ref target);
            if (end < 0)
                end = __GENERATED_PEG__RULE__fork_trans_target__(pos, text, ref target);

            // The cache is overwritten on every call, so a rule called at alternating positions
            // parses again each time.
            __GENERATED_PEG__Memeoize_Pos__fork_target__ = pos;
            __GENERATED_PEG__Memeoize_End__fork_target__ = end;
            if (end >= 0)
            {
                result = target;
                __GENERATED_PEG__Memeoize_Res__fork_target__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___fork_target__ < pos)
                __GENERATED_PEG__MaxRollback___fork_target__ = pos;
            return end;
        }

        /// <summary>
        /// Matches an optional '(', two names, any further names, an optional ')' and a required
        /// ';'. For example, "(a, b, c);" gives first a, second b and others [c].
        /// </summary>
        private int __GENERATED_PEG__RULE__fork_trans_target__(int pos, string text, ref TargetType result)
        {
            NToken openParen = default(NToken);
            NameIdentifier first = null;
            NameIdentifier second = null;
            List<NameIdentifier> others = null;
            NToken closeParen = default(NToken);
            NToken semicolon = default(NToken);

            if (__GENERATED_PEG__Memeoize_Pos__fork_trans_target__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__fork_trans_target__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__fork_trans_target__;
                return __GENERATED_PEG__Memeoize_End__fork_trans_target__;
            }

            int index = pos;
            // If the '(' is not followed by a successful s, parsing restarts at pos with no
            // open-paren token. The parenthesis is never a hard failure.
            if (pos < text.Length && text[pos] == '(')
            {
                int next = __GENERATED_PEG__RULE__s__(pos + 1, text);
                if (next >= 0)
                {
                    openParen = new NToken(pos, pos + 1);
                    index = next;
                }
            }

            int end = -1;
            // At least two names are needed. Any failure in this chain leaves end at -1.
            index = __GENERATED_PEG__RULE__fully_qualified__(index, text, ref first);
            if (index >= 0)
                index = __GENERATED_PEG__RULE__delimiter__(index, text);
            if (index >= 0)
                index = __GENERATED_PEG__RULE__s__(index, text);
            if (index >= 0)
                index = __GENERATED_PEG__RULE__fully_qualified__(index, text, ref second);
            if (index >= 0)
            {
                others = new List<NameIdentifier>();
                NameIdentifier name = null;
                while (true)
                {
                    // On a failed attempt the loop exits without advancing index. Separators
                    // consumed before a missing name are given back.
                    if (index < text.Length && text[index] == ';')
                        break;
                    int next = __GENERATED_PEG__RULE__delimiter__(index, text);
                    if (next >= 0)
                        next = __GENERATED_PEG__RULE__s__(next, text);
                    if (next >= 0)
                        next = __GENERATED_PEG__RULE__fully_qualified__(next, text, ref name);
                    if (next < 0)
                        break;
                    others.Add(name);
                    index = next;
                }

                // The ')' is checked on its own and not paired with the '('. An absent token
                // reaches the builder as default(NToken).
                if (index < text.Length && text[index] == ')')
                {
                    int next = __GENERATED_PEG__RULE__s__(index + 1, text);
                    if (next >= 0)
                    {
                        closeParen = new NToken(index, index + 1);
                        index = next;
                    }
                }

                // Only the ';' decides success, and end still depends on s after it.
                if (index < text.Length && text[index] == ';')
                {
                    semicolon = new NToken(index, index + 1);
                    end = __GENERATED_PEG__RULE__s__(index + 1, text);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__fork_trans_target__ = pos;
            __GENERATED_PEG__Memeoize_End__fork_trans_target__ = end;
            if (end >= 0)
            {
                // The semantic builder runs only on success, and its value is cached with the end
                // position.
                result = fork_trans_target(openParen, first, second, others, closeParen, semicolon);
                __GENERATED_PEG__Memeoize_Res__fork_trans_target__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___fork_trans_target__ < pos)
                __GENERATED_PEG__MaxRollback___fork_trans_target__ = pos;
            return end;
        }

        /// <summary>
        /// A comma matches as exactly one character, with no surrounding whitespace. Otherwise at
        /// least one space_def is required, so "  x" from 0 returns 2 and "x" returns -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__delimiter__(int pos, string text)
        {
            if (pos < text.Length && text[pos] == ',')
                return pos + 1;

            int count = 0;
            int index = pos;
            while (true)
            {
                int next = __GENERATED_PEG__RULE__space_def__(index, text);
                if (next < 0)
                    break;
                index = next;
                count++;
            }
            return count < 1 ? -1 : index;
        }

        private int __GENERATED_PEG__RULE__space_def__(int pos, string text)
        {
            int end = -1;
            if (pos < text.Length)
            {
                char c = text[pos];
                // "\r\n" is consumed as a single unit, so a Windows line break counts as one
                // space_def.
                if (c == '\r')
                    end = pos + 1 < text.Length && text[pos + 1] == '\n' ? pos + 2 : pos + 1;
                else if (c == '\t' || c == '\n' || c == '\v' || c == '\f' || c == ' ' || c == '\u0085' || c == '\u2028' || c == '\u2029')
                    end = pos + 1;
            }
            // Falling back to comment lets comments act as whitespace wherever delimiter or
            // space_def is used.
            return end >= 0 ? end : __GENERATED_PEG__RULE__comment__(pos, text);
        }

        private int __GENERATED_PEG__RULE__comment__(int pos, string text)
        {
            int end = __GENERATED_PEG__RULE__singleLineComment__(pos, text);
            if (end >= 0)
                return end;
            return __GENERATED_PEG__RULE__delimitedComment__(pos, text);
        }

        private int __GENERATED_PEG__RULE__delimitedComment__(int pos, string text)
        {
            if (!(pos + 1 < text.Length && text[pos] == '/' && text[pos + 1] == '*'))
                return -1;

            int index = pos + 2;
            while (index < text.Length && !(index + 1 < text.Length && text[index] == '*' && text[index + 1] == '/'))
                index++;

            if (index + 1 < text.Length && text[index] == '*' && text[index + 1] == '/')
                return index + 2;
            return -1;
        }

        private int __GENERATED_PEG__RULE__singleLineComment__(int pos, string text)
        {
            if (!(pos + 1 < text.Length && text[pos] == '/' && text[pos + 1] == '/'))
                return -1;

            int index = pos + 2;
            // A comment that runs to the end of the text with no line break still succeeds and
            // returns text.Length.
            while (index < text.Length && text[index] != '\n' && text[index] != '\r')
                index++;

            if (index < text.Length)
            {
                char c = text[index];
                // The line break is part of the comment, so "// x\r\ny" from 0 returns 6.
                if (c == '\r')
                    index = index + 1 < text.Length && text[index + 1] == '\n' ? index + 2 : index + 1;
                else if (c == '\n' || c == '\u0085' || c == '\u2028' || c == '\u2029')
                    index++;
            }
            return index;
        }
        #endregion

    }
}
