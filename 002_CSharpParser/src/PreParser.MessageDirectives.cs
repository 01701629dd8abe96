using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser {
    public partial class PreParser {
        /// <summary>
        /// Matches free text starting at pos. A fresh match never fails from a non-negative pos,
        /// because the scan position never drops below pos, so the span may be empty. The span runs
        /// up to, but not including, the first line terminator, the first place where the comment
        /// rule matches, or the end of text. That span is converted by the message method and
        /// returned in result.
        /// </summary>
        int __GENERATED_PEG__RULE__message__(int pos, string text, ref string result) {
            NToken text2 = default(NToken);
            // One-slot memo: a call at the same position as the previous call returns the stored
            // end. It copies the stored string into result only when that end marks a success. The
            // slot is keyed on position alone, not on text.
            if (__GENERATED_PEG__Memeoize_Pos__message__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__message__ >= 0) {
                    result = __GENERATED_PEG__Memeoize_Res__message__;
                }
                return __GENERATED_PEG__Memeoize_End__message__;
            }
            // Scans forward one character at a time, testing each position first for a line
            // terminator and then for the comment rule.
            int __GENERATED_PEG__Pos__0 = pos;
            while (true) {
                // Stop stays -1 unless a terminator or a comment starts at the current position.
                int __GENERATED_PEG__Stop__0 = -1;
                if (__GENERATED_PEG__Pos__0 < text.Length) {
                    char ch = text[__GENERATED_PEG__Pos__0];
                    // A carriage return followed by a line feed counts as one terminator. Here
                    // only the sign of Stop matters, since the loop exits and the terminator
                    // itself is never part of the span.
                    if (ch == '\r')
                        __GENERATED_PEG__Stop__0 = __GENERATED_PEG__Pos__0 + 1 < text.Length && text[__GENERATED_PEG__Pos__0 + 1] == '\n' ? __GENERATED_PEG__Pos__0 + 2 : __GENERATED_PEG__Pos__0 + 1;
                    else if (ch == '\n' || ch == '\u2028' || ch == '\u2029')
                        __GENERATED_PEG__Stop__0 = __GENERATED_PEG__Pos__0 + 1;
                }
                // The comment rule is tried only where no terminator was found, so a comment
                // starting mid-line ends the message there and is left for other rules.
                if (__GENERATED_PEG__Stop__0 < 0) __GENERATED_PEG__Stop__0 = __GENERATED_PEG__RULE__comment__(__GENERATED_PEG__Pos__0, text);
                if (__GENERATED_PEG__Stop__0 >= 0) break;
                // At end of text the loop exits with the position equal to text.Length, so the
                // span reaches the end. Example: text "abc" from pos 0 steps through 0, 1, 2 and
                // stops at 3, unless a terminator or comment matched earlier.
                if (!(__GENERATED_PEG__Pos__0 < text.Length)) break;
                __GENERATED_PEG__Pos__0 = __GENERATED_PEG__Pos__0 + 1;
            }
            int __GENERATED_PEG__Match__0 = __GENERATED_PEG__Pos__0;
            int __GENERATED_PEG__Result__0 = __GENERATED_PEG__Match__0;
            if (__GENERATED_PEG__Match__0 >= 0) text2 = new NToken(pos, __GENERATED_PEG__Match__0);
            // The memo slot is overwritten on every uncached call, so only the most recent start
            // position is remembered.
            __GENERATED_PEG__Memeoize_Pos__message__ = pos;
            __GENERATED_PEG__Memeoize_End__message__ = __GENERATED_PEG__Result__0;
            if (__GENERATED_PEG__Memeoize_End__message__ >= 0) {
                // The builder runs only on success. Its string is both returned and cached, so a
                // repeat call at this position skips the scan.
                result = (message(text2));
                __GENERATED_PEG__Memeoize_Res__message__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___message__ < pos) __GENERATED_PEG__MaxRollback___message__ = pos;
            return __GENERATED_PEG__Memeoize_End__message__;
        }
        int __GENERATED_PEG__RULE__pragmaDirective__(int pos, string text, ref Directive result) {
            NToken text0 = default(NToken);
            // Receives the message string through ref, and is filled only when the S rule
            // succeeded.
            string text2 = null;
            // A cached call restores the Directive built earlier, including its Location, rather
            // than building it again.
            if (__GENERATED_PEG__Memeoize_Pos__pragmaDirective__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__pragmaDirective__ >= 0) {
                    result = __GENERATED_PEG__Memeoize_Res__pragmaDirective__;
                }
                return __GENERATED_PEG__Memeoize_End__pragmaDirective__;
            }
            int __GENERATED_PEG__Pos__0 = pos;
            int __GENERATED_PEG__Match__0 = (__GENERATED_PEG__Pos__0 < text.Length && (text[__GENERATED_PEG__Pos__0]=='p') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='r') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='a') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='g') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='m') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='a') ? __GENERATED_PEG__Pos__0 + 1 : -1);
            int __GENERATED_PEG__Result__0 = __GENERATED_PEG__Match__0;
            if (__GENERATED_PEG__Match__0 >= 0) text0 = new NToken(pos, __GENERATED_PEG__Match__0);
            // Each later step runs only if the previous one left a non-negative position, so a
            // failure anywhere carries through as -1.
            int __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__0 < 0 ? -1 : __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Result__0, text);
            // message never fails from a valid position, so after the S rule this step only
            // advances past the directive's text.
            if (__GENERATED_PEG__Result__1 >= 0) __GENERATED_PEG__Result__1 = __GENERATED_PEG__RULE__message__(__GENERATED_PEG__Result__1, text, ref text2);
            if (__GENERATED_PEG__Result__1 >= 0) {
                int __GENERATED_PEG__Pos__1 = __GENERATED_PEG__Result__1;
                int __GENERATED_PEG__Result__2 = -1;
                // This lookahead mirrors the terminator test in message, but uses the terminator's
                // end only for its sign.
                if (__GENERATED_PEG__Pos__1 < text.Length) {
                    char ch = text[__GENERATED_PEG__Pos__1];
                    if (ch == '\r')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__1 + 1 < text.Length && text[__GENERATED_PEG__Pos__1 + 1] == '\n' ? __GENERATED_PEG__Pos__1 + 2 : __GENERATED_PEG__Pos__1 + 1;
                    else if (ch == '\n' || ch == '\u2028' || ch == '\u2029')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__1 + 1;
                }
                // If no terminator is found here, the comment rule is tried at the same position.
                int __GENERATED_PEG__Result__3 = __GENERATED_PEG__Result__2 < 0 ? __GENERATED_PEG__RULE__comment__(__GENERATED_PEG__Pos__1, text) : __GENERATED_PEG__Result__2;
                // When there is neither a terminator nor a comment, the rule succeeds only at end
                // of text, with the current position as the success marker.
                if (__GENERATED_PEG__Result__3 < 0) __GENERATED_PEG__Result__3 = __GENERATED_PEG__Pos__1 < text.Length ? -1 : __GENERATED_PEG__Pos__1;
                // The rule ends at the position before the terminator or comment, not after it, so
                // the line break stays in the input for the caller.
                __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__3 < 0 ? -1 : __GENERATED_PEG__Pos__1;
            }
            __GENERATED_PEG__Memeoize_Pos__pragmaDirective__ = pos;
            __GENERATED_PEG__Memeoize_End__pragmaDirective__ = __GENERATED_PEG__Result__1;
            if (__GENERATED_PEG__Memeoize_End__pragmaDirective__ >= 0) {
                // The builder receives the keyword token and the message string. On failure, the
                // branch below raises MaxRollback to pos only when pos is greater, so it keeps the
                // farthest start position at which this rule failed.
                result = pragmaDirective(text0, text2);
                result.Location = new Location(_parsingSource, text0.StartPos, __GENERATED_PEG__Result__1);
                __GENERATED_PEG__Memeoize_Res__pragmaDirective__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___pragmaDirective__ < pos) __GENERATED_PEG__MaxRollback___pragmaDirective__ = pos;
            return __GENERATED_PEG__Memeoize_End__pragmaDirective__;
        }
        int __GENERATED_PEG__RULE__endregionDirective__(int pos, string text, ref Directive result) {
            NToken text0 = default(NToken);
            // Stays null until the optional part is tried, and is set to Some or None only when
            // the keyword matched.
            option<string> text2 = null;
            if (__GENERATED_PEG__Memeoize_Pos__endregionDirective__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__endregionDirective__ >= 0) {
                    result = __GENERATED_PEG__Memeoize_Res__endregionDirective__;
                }
                return __GENERATED_PEG__Memeoize_End__endregionDirective__;
            }
            int __GENERATED_PEG__Pos__0 = pos;
            // Nine characters are compared, so "endregion" at pos 0 ends at 9.
            int __GENERATED_PEG__Match__0 = (__GENERATED_PEG__Pos__0 < text.Length && (text[__GENERATED_PEG__Pos__0]=='e') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='n') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='d') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='r') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='e') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='g') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='i') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='o') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='n') ? __GENERATED_PEG__Pos__0 + 1 : -1);
            int __GENERATED_PEG__Result__0 = __GENERATED_PEG__Match__0;
            if (__GENERATED_PEG__Match__0 >= 0) text0 = new NToken(pos, __GENERATED_PEG__Match__0);
            string text1 = null;
            int __GENERATED_PEG__Result__1 = -1;
            // The optional part is tried only after a keyword match. Otherwise Result__1 stays -1,
            // which fails the whole rule.
            if (__GENERATED_PEG__Result__0 >= 0) {
                int __GENERATED_PEG__Pos__1 = __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Result__0, text);
                // If the S rule fails, message is skipped and the optional text counts as absent.
                int __GENERATED_PEG__Match__1 = __GENERATED_PEG__Pos__1 < 0 ? -1 : __GENERATED_PEG__RULE__message__(__GENERATED_PEG__Pos__1, text, ref text1);
                if (__GENERATED_PEG__Match__1 >= 0) {
                    // Some carries the message string, and the position moves past it.
                    text2 = new option<string>.Some(text1);
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Match__1;
                } else {
                    // Absent text rewinds to just after the keyword. Example: "endregion" followed
                    // directly by a line feed yields None and ends at 9.
                    text2 = option<string>.None._N_constant_object;
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__0;
                }
            }
            // Text after the keyword that is neither optional text nor a terminator, comment or
            // end of text makes the rule fail here.
            if (__GENERATED_PEG__Result__1 >= 0) {
                int __GENERATED_PEG__Pos__2 = __GENERATED_PEG__Result__1;
                int __GENERATED_PEG__Result__2 = -1;
                if (__GENERATED_PEG__Pos__2 < text.Length) {
                    char ch = text[__GENERATED_PEG__Pos__2];
                    if (ch == '\r')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1 < text.Length && text[__GENERATED_PEG__Pos__2 + 1] == '\n' ? __GENERATED_PEG__Pos__2 + 2 : __GENERATED_PEG__Pos__2 + 1;
                    else if (ch == '\n' || ch == '\u2028' || ch == '\u2029')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1;
                }
                int __GENERATED_PEG__Result__3 = __GENERATED_PEG__Result__2 < 0 ? __GENERATED_PEG__RULE__comment__(__GENERATED_PEG__Pos__2, text) : __GENERATED_PEG__Result__2;
                if (__GENERATED_PEG__Result__3 < 0) __GENERATED_PEG__Result__3 = __GENERATED_PEG__Pos__2 < text.Length ? -1 : __GENERATED_PEG__Pos__2;
                __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__3 < 0 ? -1 : __GENERATED_PEG__Pos__2;
            }
            __GENERATED_PEG__Memeoize_Pos__endregionDirective__ = pos;
            __GENERATED_PEG__Memeoize_End__endregionDirective__ = __GENERATED_PEG__Result__1;
            if (__GENERATED_PEG__Memeoize_End__endregionDirective__ >= 0) {
                // The builder receives the keyword token and the option. The Location below ends
                // before the line terminator, or at end of text.
                result = endregionDirective(text0, text2);
                result.Location = new Location(_parsingSource, text0.StartPos, __GENERATED_PEG__Result__1);
                __GENERATED_PEG__Memeoize_Res__endregionDirective__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___endregionDirective__ < pos) __GENERATED_PEG__MaxRollback___endregionDirective__ = pos;
            return __GENERATED_PEG__Memeoize_End__endregionDirective__;
        }
        /// <summary>
        /// Matches the literal region with optional text and the end-of-line lookahead, in the same
        /// shape as endregion.
        /// </summary>
        int __GENERATED_PEG__RULE__regionDirective__(int pos, string text, ref Directive result) {
            NToken text0 = default(NToken);
            option<string> text2 = null;
            if (__GENERATED_PEG__Memeoize_Pos__regionDirective__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__regionDirective__ >= 0) {
                    result = __GENERATED_PEG__Memeoize_Res__regionDirective__;
                }
                return __GENERATED_PEG__Memeoize_End__regionDirective__;
            }
            int __GENERATED_PEG__Pos__0 = pos;
            // Six characters are compared, so "region Foo" at 0 matches the keyword up to 6.
            int __GENERATED_PEG__Match__0 = (__GENERATED_PEG__Pos__0 < text.Length && (text[__GENERATED_PEG__Pos__0]=='r') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='e') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='g') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='i') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='o') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='n') ? __GENERATED_PEG__Pos__0 + 1 : -1);
            int __GENERATED_PEG__Result__0 = __GENERATED_PEG__Match__0;
            if (__GENERATED_PEG__Match__0 >= 0) text0 = new NToken(pos, __GENERATED_PEG__Match__0);
            string text1 = null;
            int __GENERATED_PEG__Result__1 = -1;
            if (__GENERATED_PEG__Result__0 >= 0) {
                int __GENERATED_PEG__Pos__1 = __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Result__0, text);
                int __GENERATED_PEG__Match__1 = __GENERATED_PEG__Pos__1 < 0 ? -1 : __GENERATED_PEG__RULE__message__(__GENERATED_PEG__Pos__1, text, ref text1);
                if (__GENERATED_PEG__Match__1 >= 0) {
                    text2 = new option<string>.Some(text1);
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Match__1;
                } else {
                    // When the S rule fails, the option is None and the position returns to the
                    // keyword end, so a bare keyword is accepted.
                    text2 = option<string>.None._N_constant_object;
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__0;
                }
            }
            if (__GENERATED_PEG__Result__1 >= 0) {
                int __GENERATED_PEG__Pos__2 = __GENERATED_PEG__Result__1;
                int __GENERATED_PEG__Result__2 = -1;
                if (__GENERATED_PEG__Pos__2 < text.Length) {
                    char ch = text[__GENERATED_PEG__Pos__2];
                    if (ch == '\r')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1 < text.Length && text[__GENERATED_PEG__Pos__2 + 1] == '\n' ? __GENERATED_PEG__Pos__2 + 2 : __GENERATED_PEG__Pos__2 + 1;
                    else if (ch == '\n' || ch == '\u2028' || ch == '\u2029')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1;
                }
                int __GENERATED_PEG__Result__3 = __GENERATED_PEG__Result__2 < 0 ? __GENERATED_PEG__RULE__comment__(__GENERATED_PEG__Pos__2, text) : __GENERATED_PEG__Result__2;
                if (__GENERATED_PEG__Result__3 < 0) __GENERATED_PEG__Result__3 = __GENERATED_PEG__Pos__2 < text.Length ? -1 : __GENERATED_PEG__Pos__2;
                __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__3 < 0 ? -1 : __GENERATED_PEG__Pos__2;
            }
            __GENERATED_PEG__Memeoize_Pos__regionDirective__ = pos;
            __GENERATED_PEG__Memeoize_End__regionDirective__ = __GENERATED_PEG__Result__1;
            if (__GENERATED_PEG__Memeoize_End__regionDirective__ >= 0) {
                // The Location starts at text0.StartPos, which equals pos because the keyword
                // token is built from pos.
                result = regionDirective(text0, text2);
                result.Location = new Location(_parsingSource, text0.StartPos, __GENERATED_PEG__Result__1);
                __GENERATED_PEG__Memeoize_Res__regionDirective__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___regionDirective__ < pos) __GENERATED_PEG__MaxRollback___regionDirective__ = pos;
            return __GENERATED_PEG__Memeoize_End__regionDirective__;
        }
        /// <summary>
        /// Matches the literal warning with optional text, following the same flow as region and
        /// differing only in the literal and the builder called.
        /// </summary>
        int __GENERATED_PEG__RULE__warningDirective__(int pos, string text, ref Directive result) {
            NToken text0 = default(NToken);
            option<string> text2 = null;
            if (__GENERATED_PEG__Memeoize_Pos__warningDirective__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__warningDirective__ >= 0) {
                    result = __GENERATED_PEG__Memeoize_Res__warningDirective__;
                }
                return __GENERATED_PEG__Memeoize_End__warningDirective__;
            }
            int __GENERATED_PEG__Pos__0 = pos;
            // Seven characters are compared, so "warning" at 0 ends at 7.
            int __GENERATED_PEG__Match__0 = (__GENERATED_PEG__Pos__0 < text.Length && (text[__GENERATED_PEG__Pos__0]=='w') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='a') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='r') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='n') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='i') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='n') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='g') ? __GENERATED_PEG__Pos__0 + 1 : -1);
            int __GENERATED_PEG__Result__0 = __GENERATED_PEG__Match__0;
            if (__GENERATED_PEG__Match__0 >= 0) text0 = new NToken(pos, __GENERATED_PEG__Match__0);
            string text1 = null;
            int __GENERATED_PEG__Result__1 = -1;
            if (__GENERATED_PEG__Result__0 >= 0) {
                int __GENERATED_PEG__Pos__1 = __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Result__0, text);
                int __GENERATED_PEG__Match__1 = __GENERATED_PEG__Pos__1 < 0 ? -1 : __GENERATED_PEG__RULE__message__(__GENERATED_PEG__Pos__1, text, ref text1);
                if (__GENERATED_PEG__Match__1 >= 0) {
                    text2 = new option<string>.Some(text1);
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Match__1;
                } else {
                    text2 = option<string>.None._N_constant_object;
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__0;
                }
            }
            // When the optional text was matched, this check always passes, since message stopped
            // at exactly such a point. It can fail only when the option is None and something else
            // follows the keyword.
            if (__GENERATED_PEG__Result__1 >= 0) {
                int __GENERATED_PEG__Pos__2 = __GENERATED_PEG__Result__1;
                int __GENERATED_PEG__Result__2 = -1;
                if (__GENERATED_PEG__Pos__2 < text.Length) {
                    char ch = text[__GENERATED_PEG__Pos__2];
                    if (ch == '\r')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1 < text.Length && text[__GENERATED_PEG__Pos__2 + 1] == '\n' ? __GENERATED_PEG__Pos__2 + 2 : __GENERATED_PEG__Pos__2 + 1;
                    else if (ch == '\n' || ch == '\u2028' || ch == '\u2029')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1;
                }
                int __GENERATED_PEG__Result__3 = __GENERATED_PEG__Result__2 < 0 ? __GENERATED_PEG__RULE__comment__(__GENERATED_PEG__Pos__2, text) : __GENERATED_PEG__Result__2;
                if (__GENERATED_PEG__Result__3 < 0) __GENERATED_PEG__Result__3 = __GENERATED_PEG__Pos__2 < text.Length ? -1 : __GENERATED_PEG__Pos__2;
                __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__3 < 0 ? -1 : __GENERATED_PEG__Pos__2;
            }
            __GENERATED_PEG__Memeoize_Pos__warningDirective__ = pos;
            __GENERATED_PEG__Memeoize_End__warningDirective__ = __GENERATED_PEG__Result__1;
            if (__GENERATED_PEG__Memeoize_End__warningDirective__ >= 0) {
                // The warning builder's Directive is cached together with its Location, so later
                // calls at this position return the same object.
                result = warningDirective(text0, text2);
                result.Location = new Location(_parsingSource, text0.StartPos, __GENERATED_PEG__Result__1);
                __GENERATED_PEG__Memeoize_Res__warningDirective__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___warningDirective__ < pos) __GENERATED_PEG__MaxRollback___warningDirective__ = pos;
            return __GENERATED_PEG__Memeoize_End__warningDirective__;
        }
        /// <summary>
        /// Matches the literal error with optional text, in the same shape as warning.
        /// </summary>
        int __GENERATED_PEG__RULE__errorDirective__(int pos, string text, ref Directive result) {
            NToken text0 = default(NToken);
            option<string> text2 = null;
            if (__GENERATED_PEG__Memeoize_Pos__errorDirective__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__errorDirective__ >= 0) {
                    result = __GENERATED_PEG__Memeoize_Res__errorDirective__;
                }
                return __GENERATED_PEG__Memeoize_End__errorDirective__;
            }
            int __GENERATED_PEG__Pos__0 = pos;
            // Five characters are compared, so "error" at 0 ends at 5, and text ending in "erro"
            // fails the bounds check.
            int __GENERATED_PEG__Match__0 = (__GENERATED_PEG__Pos__0 < text.Length && (text[__GENERATED_PEG__Pos__0]=='e') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='r') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='r') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='o') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='r') ? __GENERATED_PEG__Pos__0 + 1 : -1);
            int __GENERATED_PEG__Result__0 = __GENERATED_PEG__Match__0;
            if (__GENERATED_PEG__Match__0 >= 0) text0 = new NToken(pos, __GENERATED_PEG__Match__0);
            string text1 = null;
            int __GENERATED_PEG__Result__1 = -1;
            if (__GENERATED_PEG__Result__0 >= 0) {
                int __GENERATED_PEG__Pos__1 = __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Result__0, text);
                int __GENERATED_PEG__Match__1 = __GENERATED_PEG__Pos__1 < 0 ? -1 : __GENERATED_PEG__RULE__message__(__GENERATED_PEG__Pos__1, text, ref text1);
                if (__GENERATED_PEG__Match__1 >= 0) {
                    text2 = new option<string>.Some(text1);
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Match__1;
                } else {
                    // None is a shared constant object, not a new allocation for each match.
                    text2 = option<string>.None._N_constant_object;
                    __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__0;
                }
            }
            if (__GENERATED_PEG__Result__1 >= 0) {
                int __GENERATED_PEG__Pos__2 = __GENERATED_PEG__Result__1;
                int __GENERATED_PEG__Result__2 = -1;
                if (__GENERATED_PEG__Pos__2 < text.Length) {
                    char ch = text[__GENERATED_PEG__Pos__2];
                    if (ch == '\r')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1 < text.Length && text[__GENERATED_PEG__Pos__2 + 1] == '\n' ? __GENERATED_PEG__Pos__2 + 2 : __GENERATED_PEG__Pos__2 + 1;
                    else if (ch == '\n' || ch == '\u2028' || ch == '\u2029')
                        __GENERATED_PEG__Result__2 = __GENERATED_PEG__Pos__2 + 1;
                }
                int __GENERATED_PEG__Result__3 = __GENERATED_PEG__Result__2 < 0 ? __GENERATED_PEG__RULE__comment__(__GENERATED_PEG__Pos__2, text) : __GENERATED_PEG__Result__2;
                if (__GENERATED_PEG__Result__3 < 0) __GENERATED_PEG__Result__3 = __GENERATED_PEG__Pos__2 < text.Length ? -1 : __GENERATED_PEG__Pos__2;
                __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__3 < 0 ? -1 : __GENERATED_PEG__Pos__2;
            }
            __GENERATED_PEG__Memeoize_Pos__errorDirective__ = pos;
            __GENERATED_PEG__Memeoize_End__errorDirective__ = __GENERATED_PEG__Result__1;
            if (__GENERATED_PEG__Memeoize_End__errorDirective__ >= 0) {
                // The error builder receives the keyword token and the option. It runs only on
                // success, so the failure path leaves result untouched.
                result = errorDirective(text0, text2);
                result.Location = new Location(_parsingSource, text0.StartPos, __GENERATED_PEG__Result__1);
                __GENERATED_PEG__Memeoize_Res__errorDirective__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___errorDirective__ < pos) __GENERATED_PEG__MaxRollback___errorDirective__ = pos;
            return __GENERATED_PEG__Memeoize_End__errorDirective__;
        }
        /// <summary>
        /// Matches the literal line, the S rule, the literal default, the s rule, and then the
        /// end-of-line lookahead. No part is optional, and the builder gets the two literal tokens
        /// rather than any message text.
        /// </summary>
        int __GENERATED_PEG__RULE__lineDefaultDirective__(int pos, string text, ref Directive result) {
            NToken text0 = default(NToken);
            NToken text2 = default(NToken);
            if (__GENERATED_PEG__Memeoize_Pos__lineDefaultDirective__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__lineDefaultDirective__ >= 0) {
                    result = __GENERATED_PEG__Memeoize_Res__lineDefaultDirective__;
                }
                return __GENERATED_PEG__Memeoize_End__lineDefaultDirective__;
            }
            int __GENERATED_PEG__Pos__0 = pos;
            // Four characters are compared, so "line" at 0 ends at 4.
            int __GENERATED_PEG__Match__0 = (__GENERATED_PEG__Pos__0 < text.Length && (text[__GENERATED_PEG__Pos__0]=='l') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='i') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='n') && ++__GENERATED_PEG__Pos__0<text.Length && (text[__GENERATED_PEG__Pos__0]=='e') ? __GENERATED_PEG__Pos__0 + 1 : -1);
            int __GENERATED_PEG__Result__0 = __GENERATED_PEG__Match__0;
            if (__GENERATED_PEG__Match__0 >= 0) text0 = new NToken(pos, __GENERATED_PEG__Match__0);
            // The S rule is required between the two literals, and its failure makes the whole
            // rule fail.
            int __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__0 < 0 ? -1 : __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Result__0, text);
            if (__GENERATED_PEG__Result__1 >= 0) {
                int __GENERATED_PEG__Pos__1 = __GENERATED_PEG__Result__1;
                // The second literal is matched from where the S rule ended, using its own local
                // position so that Result__1 still marks the token start.
                int __GENERATED_PEG__Match__2 = (__GENERATED_PEG__Pos__1 < text.Length && (text[__GENERATED_PEG__Pos__1]=='d') && ++__GENERATED_PEG__Pos__1<text.Length && (text[__GENERATED_PEG__Pos__1]=='e') && ++__GENERATED_PEG__Pos__1<text.Length && (text[__GENERATED_PEG__Pos__1]=='f') && ++__GENERATED_PEG__Pos__1<text.Length && (text[__GENERATED_PEG__Pos__1]=='a') && ++__GENERATED_PEG__Pos__1<text.Length && (text[__GENERATED_PEG__Pos__1]=='u') && ++__GENERATED_PEG__Pos__1<text.Length && (text[__GENERATED_PEG__Pos__1]=='l') && ++__GENERATED_PEG__Pos__1<text.Length && (text[__GENERATED_PEG__Pos__1]=='t') ? __GENERATED_PEG__Pos__1 + 1 : -1);
                // The token for the second literal runs from the S rule's end to the literal's
                // end. Example: if the S rule ends at 5, the token is [5, 12).
                if (__GENERATED_PEG__Match__2 >= 0) text2 = new NToken(__GENERATED_PEG__Result__1, __GENERATED_PEG__Match__2);
                // The s rule runs after the second literal and is a different rule from S.
                int __GENERATED_PEG__Result__2 = __GENERATED_PEG__Match__2 < 0 ? -1 : __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Match__2, text);
                if (__GENERATED_PEG__Result__2 >= 0) {
                    // Here the lookahead can fail even after the s rule succeeds, because no
                    // message consumed the rest of the line. Trailing text other than a terminator
                    // or comment fails the directive.
                    int __GENERATED_PEG__Pos__3 = __GENERATED_PEG__Result__2;
                    int __GENERATED_PEG__Result__3 = -1;
                    if (__GENERATED_PEG__Pos__3 < text.Length) {
                        char ch = text[__GENERATED_PEG__Pos__3];
                        if (ch == '\r')
                            __GENERATED_PEG__Result__3 = __GENERATED_PEG__Pos__3 + 1 < text.Length && text[__GENERATED_PEG__Pos__3 + 1] == '\n' ? __GENERATED_PEG__Pos__3 + 2 : __GENERATED_PEG__Pos__3 + 1;
                        else if (ch == '\n' || ch == '\u2028' || ch == '\u2029')
                            __GENERATED_PEG__Result__3 = __GENERATED_PEG__Pos__3 + 1;
                    }
                    int __GENERATED_PEG__Result__4 = __GENERATED_PEG__Result__3 < 0 ? __GENERATED_PEG__RULE__comment__(__GENERATED_PEG__Pos__3, text) : __GENERATED_PEG__Result__3;
                    if (__GENERATED_PEG__Result__4 < 0) __GENERATED_PEG__Result__4 = __GENERATED_PEG__Pos__3 < text.Length ? -1 : __GENERATED_PEG__Pos__3;
                    __GENERATED_PEG__Result__2 = __GENERATED_PEG__Result__4 < 0 ? -1 : __GENERATED_PEG__Pos__3;
                }
                // This assignment keeps the lookahead's outcome: -1 on failure, otherwise the
                // position before the terminator.
                __GENERATED_PEG__Result__1 = __GENERATED_PEG__Result__2 < 0 ? -1 : __GENERATED_PEG__Result__2;
            }
            __GENERATED_PEG__Memeoize_Pos__lineDefaultDirective__ = pos;
            __GENERATED_PEG__Memeoize_End__lineDefaultDirective__ = __GENERATED_PEG__Result__1;
            if (__GENERATED_PEG__Memeoize_End__lineDefaultDirective__ >= 0) {
                result = lineDefaultDirective(text0, text2);
                // Unlike the other directives, the Location ends at the end of the second literal
                // rather than at the rule's end, so whatever the s rule matched is left out.
                // Example: with the token [5, 12) and a start at 0, the Location covers 0 to 12.
                result.Location = new Location(_parsingSource, text0.StartPos, text2.EndPos);
                __GENERATED_PEG__Memeoize_Res__lineDefaultDirective__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___lineDefaultDirective__ < pos) __GENERATED_PEG__MaxRollback___lineDefaultDirective__ = pos;
            return __GENERATED_PEG__Memeoize_End__lineDefaultDirective__;
        }
    }
}
