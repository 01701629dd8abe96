using Nemerle.Peg;
using CSharpParser.Ast;

namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches a backslash, 'x', one required hex digit and up to three more, taken greedily.
        /// For "\x41'" at pos 0 the tokens are (0,2), (2,3), (3,4), then two empty tokens at 4, and
        /// the rule returns 4. A "\x" followed by a non-digit returns -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(int pos, string text, ref Nemerle.Peg.VToken<string> result)
        {
          unchecked
          {
            // One NToken per grammar element. __pos_5 is the "\x" prefix and __pos_1 the last
            // optional digit, matching the argument order passed to hexadecimalEscapeSequence
            // below.
            char __tmp = default (char);
            Nemerle.Peg.NToken __pos_1 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_2 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_3 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_4 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_5 = default (Nemerle.Peg.NToken);

            // One-slot memo: a repeat call at the same start position replays the stored end
            // without rescanning the text. A stored failure (-1) returns at once, leaves result as
            // the caller passed it, and never reaches the MaxRollback update below.
            if (__GENERATED_PEG__Memeoize_Pos__hexadecimalEscapeSequence__ == pos)
            {
              // Only a successful memo restores the value, and it hands back the same object that
              // was returned on the first call, so repeated callers share one VToken.
              if (__GENERATED_PEG__Memeoize_End__hexadecimalEscapeSequence__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__hexadecimalEscapeSequence__;
              return __GENERATED_PEG__Memeoize_End__hexadecimalEscapeSequence__;
            }
            /*hexadecimalEscapeSequence <- "\\x" hexDigit hexDigit? hexDigit? hexDigit?*/
            int __GENERATED_PEG__Rule_End__hexadecimalEscapeSequence__;
            {
              // -1 means the prefix did not match. Each later step checks the previous end and
              // stays -1, so one failure carries through the whole sequence to the rule's end.
              int __pos_6 = -1;
              /*"\\x"*/
              {
                // Each index is bounds-checked before it is read, so a backslash as the last
                // character of text fails here instead of throwing.
                var __ok = pos < text.Length;
                if (__ok) {__tmp = text[pos]; __ok = __tmp == '\\';}
                if (__ok) __ok = pos + 1 < text.Length;
                if (__ok) {__tmp = text[pos + 1]; __ok = __tmp == 'x';}
                // A full prefix match is exactly two characters, so the first digit is checked at
                // pos + 2.
                if (__ok) __pos_6 = pos + 2;
              }
              // The prefix token is created only on a match. On failure __pos_5 stays default, but
              // it is never read then, because the value-building branch needs a non-negative end.
              if (__pos_6 >= 0)
                __pos_5 = new Nemerle.Peg.NToken(pos, __pos_6);
              int __pos_8 = __pos_6;

              int __pos_9;
              if (__pos_8 < 0) __pos_9 = -1;
              else
              {/*hexDigit*/
                // Required digit: __pos_10 starts at -1 and only moves forward on a match, so a
                // missing first digit fails the rule.
                int __pos_10 = -1;
                int __pos_11;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_8 < text.Length;
                  // 48–57, 65–70 and 97–102 are the ASCII codes of the three ranges. & binds
                  // tighter than |, so each pair forms one range test and the three tests are
                  // OR-ed.
                  if (__ok) {__tmp = text[__pos_8]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_11 = __ok ? __pos_8 + 1 : -1;
                }

                if (__pos_11 >= 0) __pos_10 = __pos_11;
                // __pos_4 stays default on failure, but by then the chain is already -1 and the
                // token is not used.
                if (__pos_10 >= 0)
                  __pos_4 = new Nemerle.Peg.NToken(__pos_8, __pos_10);
                __pos_9 = __pos_10;
              }

              int __pos_12;
              if (__pos_9 < 0) __pos_12 = -1;
              else
              {/*hexDigit?*/
                // Optional digit: __pos_13 starts at the current position, so a non-digit leaves
                // the end unchanged and the step succeeds with an empty token.
                int __pos_13 = __pos_9;
                int __pos_14;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_9 < text.Length;
                  if (__ok) {__tmp = text[__pos_9]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_14 = __ok ? __pos_9 + 1 : -1;
                }

                if (__pos_14 >= 0) __pos_13 = __pos_14;
                // Unlike the required digit, this token is always built, possibly empty (start
                // equals end).
                __pos_3 = new Nemerle.Peg.NToken(__pos_9, __pos_13);
                __pos_12 = __pos_13;
              }

              int __pos_15;
              if (__pos_12 < 0) __pos_15 = -1;
              else
              {/*hexDigit?*/
                int __pos_16 = __pos_12;
                int __pos_17;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_12 < text.Length;
                  if (__ok) {__tmp = text[__pos_12]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_17 = __ok ? __pos_12 + 1 : -1;
                }

                if (__pos_17 >= 0) __pos_16 = __pos_17;
                __pos_2 = new Nemerle.Peg.NToken(__pos_12, __pos_16);
                __pos_15 = __pos_16;
              }

              // At most six characters are consumed: for "\x12345" at pos 0 the rule ends at 6 and
              // the fifth digit is left for the caller.
              if (__pos_15 < 0)
                __GENERATED_PEG__Rule_End__hexadecimalEscapeSequence__ = -1;
              else
              {/*hexDigit?*/
                int __pos_18 = __pos_15;
                int __pos_19;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_15 < text.Length;
                  if (__ok) {__tmp = text[__pos_15]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_19 = __ok ? __pos_15 + 1 : -1;
                }

                if (__pos_19 >= 0) __pos_18 = __pos_19;
                // The last optional token always exists when the rule succeeds, which is why the
                // Location below can end at __pos_1.EndPos even when fewer than four digits were
                // present.
                __pos_1 = new Nemerle.Peg.NToken(__pos_15, __pos_18);
                __GENERATED_PEG__Rule_End__hexadecimalEscapeSequence__  = __pos_18;
              }
            }

            // The memo is written for failures too, so a second attempt at the same pos returns -1
            // immediately. A call at any other position overwrites this single slot.
            __GENERATED_PEG__Memeoize_Pos__hexadecimalEscapeSequence__ = pos;
            __GENERATED_PEG__Memeoize_End__hexadecimalEscapeSequence__ = __GENERATED_PEG__Rule_End__hexadecimalEscapeSequence__;

            if (__GENERATED_PEG__Rule_End__hexadecimalEscapeSequence__ >= 0)
            {/*0:hexadecimalEscapeSequence => hexadecimalEscapeSequence(pos_5, pos_4, pos_3, pos_2, pos_1)*/
              // The five tokens become the VToken<string> value, whose Location runs from the
              // backslash to the end of the last digit, equal to the returned end.
              result = hexadecimalEscapeSequence(__pos_5, __pos_4, __pos_3, __pos_2, __pos_1);
              result.Location = new Nemerle.Peg.Location(_parsingSource, __pos_5.StartPos, __pos_1.EndPos);
              __GENERATED_PEG__Memeoize_Res__hexadecimalEscapeSequence__ = result;
            }
            else
            {
              // MaxRollback only grows: it keeps the largest start position at which this rule
              // failed.
              if (__GENERATED_PEG__MaxRollback___hexadecimalEscapeSequence__ < pos)
                __GENERATED_PEG__MaxRollback___hexadecimalEscapeSequence__ = pos;
            }
            // Callers get the end position (one past the last consumed character) or -1. result is
            // written only on success, so callers must check the return value before reading it.
            return __GENERATED_PEG__Rule_End__hexadecimalEscapeSequence__;
          }
        }

        private int __GENERATED_PEG__RULE__unicodeEscapeSequence__(int pos, string text, ref Nemerle.Peg.VToken<string> result)
        {
          unchecked
          {
            Nemerle.Peg.VToken<string> __pos_1 = null;

            if (__GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__unicodeEscapeSequence__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence__;
              return __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence__;
            }
            /*unicodeEscapeSequence <- ((unicodeEscapeSequence_u / unicodeEscapeSequence_U))*/
            int __GENERATED_PEG__Rule_End__unicodeEscapeSequence__;
            {/*(unicodeEscapeSequence_u / unicodeEscapeSequence_U)*/
              int __pos_2 = 0;
              int __pos_3 = __GENERATED_PEG__RULE__unicodeEscapeSequence_u__(pos, text, ref __pos_1);
              if (__pos_3 >= 0)
                __pos_2 = __pos_3;
              else
              {/*unicodeEscapeSequence_U*/
                // Both alternatives write into the same __pos_1, so the value used below is
                // whichever one matched.
                __pos_2 = __GENERATED_PEG__RULE__unicodeEscapeSequence_U__(pos, text, ref __pos_1);
              }

              __GENERATED_PEG__Rule_End__unicodeEscapeSequence__ = __pos_2;
            }

            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence__ = pos;
            __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence__ = __GENERATED_PEG__Rule_End__unicodeEscapeSequence__;

            if (__GENERATED_PEG__Rule_End__unicodeEscapeSequence__ >= 0)
            {/*0:unicodeEscapeSequence => pos*/
              // The value is passed through as the same VToken object the alternative returned and
              // cached in its own memo. Its Location is then rebuilt from that token's own
              // StartPos and EndPos, read through the Located cast.
              result = __pos_1;
              result.Location = new Nemerle.Peg.Location(_parsingSource, ((Nemerle.Peg.Located) __pos_1).StartPos, ((Nemerle.Peg.Located) __pos_1).EndPos);
              __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___unicodeEscapeSequence__ < pos)
                __GENERATED_PEG__MaxRollback___unicodeEscapeSequence__ = pos;
            }
            return __GENERATED_PEG__Rule_End__unicodeEscapeSequence__;
          }
        }

        /// <summary>
        /// Matches a backslash, 'U' and exactly eight hex digits, all required. "\U0000ABCD" at pos
        /// 0 returns 10. With only seven digits the eighth check fails and the whole rule returns
        /// -1. A ninth hex digit is not consumed.
        /// </summary>
        private int __GENERATED_PEG__RULE__unicodeEscapeSequence_U__(int pos, string text, ref Nemerle.Peg.VToken<string> result)
        {
          unchecked
          {
            char __tmp = default (char);
            Nemerle.Peg.NToken __pos_1 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_2 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_3 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_4 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_5 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_6 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_7 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_8 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_9 = default (Nemerle.Peg.NToken);

            if (__GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_U__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_U__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_U__;
              return __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_U__;
            }
            /*unicodeEscapeSequence_U <- "\\U" hexDigit hexDigit hexDigit hexDigit hexDigit hexDigit hexDigit hexDigit*/
            int __GENERATED_PEG__Rule_End__unicodeEscapeSequence_U__;
            {
              // Same chain shape as the hex rule, but every digit step starts from -1, so any
              // missing digit stops the sequence. __pos_9 ends up as the prefix token and __pos_1
              // as the eighth digit.
              int __pos_10 = -1;
              /*"\\U"*/
              {
                var __ok = pos < text.Length;
                if (__ok) {__tmp = text[pos]; __ok = __tmp == '\\';}
                if (__ok) __ok = pos + 1 < text.Length;
                if (__ok) {__tmp = text[pos + 1]; __ok = __tmp == 'U';}
                if (__ok) __pos_10 = pos + 2;
              }
              if (__pos_10 >= 0)
                __pos_9 = new Nemerle.Peg.NToken(pos, __pos_10);
              int __pos_12 = __pos_10;

              int __pos_13;
              if (__pos_12 < 0) __pos_13 = -1;
              else
              {/*hexDigit*/
                int __pos_14 = -1;
                int __pos_15;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_12 < text.Length;
                  if (__ok) {__tmp = text[__pos_12]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_15 = __ok ? __pos_12 + 1 : -1;
                }

                if (__pos_15 >= 0) __pos_14 = __pos_15;
                if (__pos_14 >= 0)
                  __pos_8 = new Nemerle.Peg.NToken(__pos_12, __pos_14);
                __pos_13 = __pos_14;
              }

              int __pos_16;
              if (__pos_13 < 0) __pos_16 = -1;
              else
              {/*hexDigit*/
                int __pos_17 = -1;
                int __pos_18;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_13 < text.Length;
                  if (__ok) {__tmp = text[__pos_13]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_18 = __ok ? __pos_13 + 1 : -1;
                }

                if (__pos_18 >= 0) __pos_17 = __pos_18;
                if (__pos_17 >= 0)
                  __pos_7 = new Nemerle.Peg.NToken(__pos_13, __pos_17);
                __pos_16 = __pos_17;
              }

              int __pos_19;
              if (__pos_16 < 0) __pos_19 = -1;
              else
              {/*hexDigit*/
                int __pos_20 = -1;
                int __pos_21;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_16 < text.Length;
                  if (__ok) {__tmp = text[__pos_16]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_21 = __ok ? __pos_16 + 1 : -1;
                }

                if (__pos_21 >= 0) __pos_20 = __pos_21;
                if (__pos_20 >= 0)
                  __pos_6 = new Nemerle.Peg.NToken(__pos_16, __pos_20);
                __pos_19 = __pos_20;
              }

              int __pos_22;
              if (__pos_19 < 0) __pos_22 = -1;
              else
              {/*hexDigit*/
                int __pos_23 = -1;
                int __pos_24;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_19 < text.Length;
                  if (__ok) {__tmp = text[__pos_19]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_24 = __ok ? __pos_19 + 1 : -1;
                }

                if (__pos_24 >= 0) __pos_23 = __pos_24;
                if (__pos_23 >= 0)
                  __pos_5 = new Nemerle.Peg.NToken(__pos_19, __pos_23);
                __pos_22 = __pos_23;
              }

              int __pos_25;
              if (__pos_22 < 0) __pos_25 = -1;
              else
              {/*hexDigit*/
                int __pos_26 = -1;
                int __pos_27;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_22 < text.Length;
                  if (__ok) {__tmp = text[__pos_22]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_27 = __ok ? __pos_22 + 1 : -1;
                }

                if (__pos_27 >= 0) __pos_26 = __pos_27;
                if (__pos_26 >= 0)
                  __pos_4 = new Nemerle.Peg.NToken(__pos_22, __pos_26);
                __pos_25 = __pos_26;
              }

              int __pos_28;
              if (__pos_25 < 0) __pos_28 = -1;
              else
              {/*hexDigit*/
                int __pos_29 = -1;
                int __pos_30;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_25 < text.Length;
                  if (__ok) {__tmp = text[__pos_25]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_30 = __ok ? __pos_25 + 1 : -1;
                }

                if (__pos_30 >= 0) __pos_29 = __pos_30;
                if (__pos_29 >= 0)
                  __pos_3 = new Nemerle.Peg.NToken(__pos_25, __pos_29);
                __pos_28 = __pos_29;
              }

              int __pos_31;
              if (__pos_28 < 0) __pos_31 = -1;
              else
              {/*hexDigit*/
                int __pos_32 = -1;
                int __pos_33;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_28 < text.Length;
                  if (__ok) {__tmp = text[__pos_28]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_33 = __ok ? __pos_28 + 1 : -1;
                }

                if (__pos_33 >= 0) __pos_32 = __pos_33;
                if (__pos_32 >= 0)
                  __pos_2 = new Nemerle.Peg.NToken(__pos_28, __pos_32);
                __pos_31 = __pos_32;
              }

              // Only the eighth digit sets the rule's end; if any earlier digit was missing the
              // chain is already -1 here.
              if (__pos_31 < 0)
                __GENERATED_PEG__Rule_End__unicodeEscapeSequence_U__ = -1;
              else
              {/*hexDigit*/
                int __pos_35 = -1;
                int __pos_36;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_31 < text.Length;
                  if (__ok) {__tmp = text[__pos_31]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_36 = __ok ? __pos_31 + 1 : -1;
                }

                if (__pos_36 >= 0) __pos_35 = __pos_36;
                if (__pos_35 >= 0)
                  __pos_1 = new Nemerle.Peg.NToken(__pos_31, __pos_35);
                __GENERATED_PEG__Rule_End__unicodeEscapeSequence_U__  = __pos_35;
              }
            }

            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_U__ = pos;
            __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_U__ = __GENERATED_PEG__Rule_End__unicodeEscapeSequence_U__;

            if (__GENERATED_PEG__Rule_End__unicodeEscapeSequence_U__ >= 0)
            {/*0:unicodeEscapeSequence_U => unicodeEscapeSequence_U(pos_9, pos_8, pos_7, pos_6, pos_5, pos_4, pos_3, pos_2, pos_1)*/
              // Tokens go to unicodeEscapeSequence_U in source order: the prefix first, then the
              // eight digits.
              result = unicodeEscapeSequence_U(__pos_9, __pos_8, __pos_7, __pos_6, __pos_5, __pos_4, __pos_3, __pos_2, __pos_1);
              // The span runs from the backslash (__pos_9.StartPos) to the eighth digit's end,
              // which equals the returned end.
              result.Location = new Nemerle.Peg.Location(_parsingSource, __pos_9.StartPos, __pos_1.EndPos);
              __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_U__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___unicodeEscapeSequence_U__ < pos)
                __GENERATED_PEG__MaxRollback___unicodeEscapeSequence_U__ = pos;
            }
            return __GENERATED_PEG__Rule_End__unicodeEscapeSequence_U__;
          }
        }

        private int __GENERATED_PEG__RULE__unicodeEscapeSequence_u__(int pos, string text, ref Nemerle.Peg.VToken<string> result)
        {
          unchecked
          {
            char __tmp = default (char);
            Nemerle.Peg.NToken __pos_1 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_2 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_3 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_4 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.NToken __pos_5 = default (Nemerle.Peg.NToken);

            if (__GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_u__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_u__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_u__;
              return __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_u__;
            }
            /*unicodeEscapeSequence_u <- "\\u" hexDigit hexDigit hexDigit hexDigit*/
            int __GENERATED_PEG__Rule_End__unicodeEscapeSequence_u__;
            {
              int __pos_6 = -1;
              /*"\\u"*/
              {
                var __ok = pos < text.Length;
                if (__ok) {__tmp = text[pos]; __ok = __tmp == '\\';}
                if (__ok) __ok = pos + 1 < text.Length;
                if (__ok) {__tmp = text[pos + 1]; __ok = __tmp == 'u';}
                if (__ok) __pos_6 = pos + 2;
              }
              if (__pos_6 >= 0)
                __pos_5 = new Nemerle.Peg.NToken(pos, __pos_6);
              int __pos_8 = __pos_6;

              int __pos_9;
              if (__pos_8 < 0) __pos_9 = -1;
              else
              {/*hexDigit*/
                int __pos_10 = -1;
                int __pos_11;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_8 < text.Length;
                  if (__ok) {__tmp = text[__pos_8]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_11 = __ok ? __pos_8 + 1 : -1;
                }

                if (__pos_11 >= 0) __pos_10 = __pos_11;
                if (__pos_10 >= 0)
                  __pos_4 = new Nemerle.Peg.NToken(__pos_8, __pos_10);
                __pos_9 = __pos_10;
              }

              int __pos_12;
              if (__pos_9 < 0) __pos_12 = -1;
              else
              {/*hexDigit*/
                int __pos_13 = -1;
                int __pos_14;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_9 < text.Length;
                  if (__ok) {__tmp = text[__pos_9]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_14 = __ok ? __pos_9 + 1 : -1;
                }

                if (__pos_14 >= 0) __pos_13 = __pos_14;
                if (__pos_13 >= 0)
                  __pos_3 = new Nemerle.Peg.NToken(__pos_9, __pos_13);
                __pos_12 = __pos_13;
              }

              int __pos_15;
              if (__pos_12 < 0) __pos_15 = -1;
              else
              {/*hexDigit*/
                int __pos_16 = -1;
                int __pos_17;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_12 < text.Length;
                  if (__ok) {__tmp = text[__pos_12]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_17 = __ok ? __pos_12 + 1 : -1;
                }

                if (__pos_17 >= 0) __pos_16 = __pos_17;
                if (__pos_16 >= 0)
                  __pos_2 = new Nemerle.Peg.NToken(__pos_12, __pos_16);
                __pos_15 = __pos_16;
              }

              // Only the fourth digit decides the final end; any of the earlier three being absent
              // has already made the chain -1.
              if (__pos_15 < 0)
                __GENERATED_PEG__Rule_End__unicodeEscapeSequence_u__ = -1;
              else
              {/*hexDigit*/
                int __pos_18 = -1;
                int __pos_19;
                /*"0".."9" | "A".."F" | "a".."f"*/
                {
                  var __ok = __pos_15 < text.Length;
                  if (__ok) {__tmp = text[__pos_15]; __ok = __tmp >= 48 & __tmp <= 57 | __tmp >= 65 & __tmp <= 70 | __tmp >= 97 & __tmp <= 102;}
                  __pos_19 = __ok ? __pos_15 + 1 : -1;
                }

                if (__pos_19 >= 0) __pos_18 = __pos_19;
                if (__pos_18 >= 0)
                  __pos_1 = new Nemerle.Peg.NToken(__pos_15, __pos_18);
                __GENERATED_PEG__Rule_End__unicodeEscapeSequence_u__  = __pos_18;
              }
            }

            __GENERATED_PEG__Memeoize_Pos__unicodeEscapeSequence_u__ = pos;
            __GENERATED_PEG__Memeoize_End__unicodeEscapeSequence_u__ = __GENERATED_PEG__Rule_End__unicodeEscapeSequence_u__;

            if (__GENERATED_PEG__Rule_End__unicodeEscapeSequence_u__ >= 0)
            {/*0:unicodeEscapeSequence_u => unicodeEscapeSequence_u(pos_5, pos_4, pos_3, pos_2, pos_1)*/
              // The tokens go to unicodeEscapeSequence_u in source order: the prefix, then the
              // four digits.
              result = unicodeEscapeSequence_u(__pos_5, __pos_4, __pos_3, __pos_2, __pos_1);
              result.Location = new Nemerle.Peg.Location(_parsingSource, __pos_5.StartPos, __pos_1.EndPos);
              __GENERATED_PEG__Memeoize_Res__unicodeEscapeSequence_u__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___unicodeEscapeSequence_u__ < pos)
                __GENERATED_PEG__MaxRollback___unicodeEscapeSequence_u__ = pos;
            }
            return __GENERATED_PEG__Rule_End__unicodeEscapeSequence_u__;
          }
        }

        private int __GENERATED_PEG__RULE__simpleEscapeSequence__(int pos, string text, ref Nemerle.Peg.VToken<string> result)
        {
          unchecked
          {
            char __tmp = default (char);
            Nemerle.Peg.NToken __pos_1 = default (Nemerle.Peg.NToken);

            if (__GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__simpleEscapeSequence__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__simpleEscapeSequence__;
              return __GENERATED_PEG__Memeoize_End__simpleEscapeSequence__;
            }
            /*simpleEscapeSequence <- ("\\\'" / "\\\"" / "\\\\" / "\\0" / "\\a" / "\\b" / "\\f" / "\\n" / "\\r" / "\\t" / "\\v")*/
            int __GENERATED_PEG__Rule_End__simpleEscapeSequence__;
            {
              int __pos_2 = -1;
              {/*"\\" followed by one of ' " \ 0 a b f n r t v*/
                var __ok = pos < text.Length;
                if (__ok) {__tmp = text[pos]; __ok = __tmp == '\\';}
                if (__ok) __ok = pos + 1 < text.Length;
                if (__ok)
                {
                  __tmp = text[pos + 1];
                  // All eleven comparisons use non-short-circuit |. The result matches an ordered
                  // choice because every alternative has the same two-character length.
                  __ok = __tmp == '\'' | __tmp == '"' | __tmp == '\\' | __tmp == '0' | __tmp == 'a' | __tmp == 'b'
                       | __tmp == 'f' | __tmp == 'n' | __tmp == 'r' | __tmp == 't' | __tmp == 'v';
                }
                if (__ok) __pos_2 = pos + 2;
              }
              if (__pos_2 >= 0)
                __pos_1 = new Nemerle.Peg.NToken(pos, __pos_2);
              // A match always spans exactly two characters.
              __GENERATED_PEG__Rule_End__simpleEscapeSequence__  = __pos_2;
            }

            __GENERATED_PEG__Memeoize_Pos__simpleEscapeSequence__ = pos;
            __GENERATED_PEG__Memeoize_End__simpleEscapeSequence__ = __GENERATED_PEG__Rule_End__simpleEscapeSequence__;

            if (__GENERATED_PEG__Rule_End__simpleEscapeSequence__ >= 0)
            {/*0:simpleEscapeSequence => simpleEscapeSequence(pos_1)*/
              // simpleEscapeSequence receives one token covering both the backslash and the
              // escaped character.
              result = simpleEscapeSequence(__pos_1);
              result.Location = new Nemerle.Peg.Location(_parsingSource, __pos_1.StartPos, __pos_1.EndPos);
              __GENERATED_PEG__Memeoize_Res__simpleEscapeSequence__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___simpleEscapeSequence__ < pos)
                __GENERATED_PEG__MaxRollback___simpleEscapeSequence__ = pos;
            }
            return __GENERATED_PEG__Rule_End__simpleEscapeSequence__;
          }
        }

        /// <summary>
        /// Matches an opening quote, one character, a closing quote, then the s rule. For "'a'" at
        /// pos 0: the quote is (0,1), character ends at 2, the closing quote is (2,3), then s runs
        /// from 3. "''" fails because character rejects the quote, and "'ab'" fails at the
        /// closing-quote check.
        /// </summary>
        private int __GENERATED_PEG__RULE__characterLiteral__(int pos, string text, ref Literal result)
        {
          unchecked
          {
            char __tmp = default (char);
            Nemerle.Peg.NToken __pos_1 = default (Nemerle.Peg.NToken);
            Nemerle.Peg.VToken<string> __pos_2 = null;
            Nemerle.Peg.NToken __pos_3 = default (Nemerle.Peg.NToken);

            if (__GENERATED_PEG__Memeoize_Pos__characterLiteral__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__characterLiteral__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__characterLiteral__;
              return __GENERATED_PEG__Memeoize_End__characterLiteral__;
            }
            /*characterLiteral <- "\'" character "\'" s*/
            int __GENERATED_PEG__Rule_End__characterLiteral__;
            {
              // Text that does not start with a quote fails here, and every later step, including
              // the character call, is skipped.
              int __pos_4 = -1;
              int __pos;
              {/*"\'"*/
                var __ok = pos < text.Length;
                if (__ok) {__tmp = text[pos]; __ok = __tmp == '\'';}
                __pos = __ok ? pos + 1 : -1;
              }
              if (__pos >= 0)
                __pos_4 = __pos;

              if (__pos_4 >= 0)
                __pos_1 = new Nemerle.Peg.NToken(pos, __pos_4);
              int __pos_5 = __pos_4;

              int __pos_6;
              // character's value lands in __pos_2 and becomes the middle argument of
              // characterLiteral.
              if (__pos_5 < 0) __pos_6 = -1;
              else
                /*character*/
                __pos_6 = __GENERATED_PEG__RULE__character__(__pos_5, text, ref __pos_2);

              int __pos_7 = __pos_6;

              int __pos_8;
              if (__pos_7 < 0) __pos_8 = -1;
              else
              {/*"\'"*/
                int __pos_9 = -1;
                int __pos_10;
                /*"\'"*/
                {
                  var __ok = __pos_7 < text.Length;
                  if (__ok) {__tmp = text[__pos_7]; __ok = __tmp == '\'';}
                  __pos_10 = __ok ? __pos_7 + 1 : -1;
                }

                if (__pos_10 >= 0) __pos_9 = __pos_10;
                if (__pos_9 >= 0)
                  __pos_3 = new Nemerle.Peg.NToken(__pos_7, __pos_9);
                __pos_8 = __pos_9;
              }

              // The rule's end comes from s, so whatever s consumes after the closing quote is
              // part of the returned end but not of the Location.
              __GENERATED_PEG__Rule_End__characterLiteral__ = __pos_8 < 0 ? -1 : __GENERATED_PEG__RULE__s__(__pos_8, text);
            }

            __GENERATED_PEG__Memeoize_Pos__characterLiteral__ = pos;
            __GENERATED_PEG__Memeoize_End__characterLiteral__ = __GENERATED_PEG__Rule_End__characterLiteral__;

            if (__GENERATED_PEG__Rule_End__characterLiteral__ >= 0)
            {/*0:characterLiteral => characterLiteral(pos_1, pos_2, pos_3)*/
              // The Location ends at the closing quote (__pos_3.EndPos), not at the returned end.
              result = characterLiteral(__pos_1, __pos_2, __pos_3);
              result.Location = new Nemerle.Peg.Location(_parsingSource, __pos_1.StartPos, __pos_3.EndPos);
              __GENERATED_PEG__Memeoize_Res__characterLiteral__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___characterLiteral__ < pos)
                __GENERATED_PEG__MaxRollback___characterLiteral__ = pos;
            }
            return __GENERATED_PEG__Rule_End__characterLiteral__;
          }
        }

        /// <summary>
        /// Picks the first alternative that matches at pos, in the order shown. The three escape
        /// rules all require a leading backslash, and singleCharacter rejects one. So a backslash
        /// sequence matching none of them, such as "\q", makes character fail.
        /// </summary>
        private int __GENERATED_PEG__RULE__character__(int pos, string text, ref Nemerle.Peg.VToken<string> result)
        {
          unchecked
          {
            Nemerle.Peg.VToken<string> __pos_1 = null;

            if (__GENERATED_PEG__Memeoize_Pos__character__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__character__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__character__;
              return __GENERATED_PEG__Memeoize_End__character__;
            }
            /*character <- (simpleEscapeSequence / unicodeEscapeSequence / hexadecimalEscapeSequence / singleCharacter)*/
            int __GENERATED_PEG__Rule_End__character__;
            {/*(simpleEscapeSequence / unicodeEscapeSequence / hexadecimalEscapeSequence / singleCharacter)*/
              // Each alternative writes into __pos_1 only when it succeeds, so after a failed
              // attempt the next one overwrites it on its own success.
              int __pos_2 = 0;
              int __pos_3 = __GENERATED_PEG__RULE__simpleEscapeSequence__(pos, text, ref __pos_1);
              if (__pos_3 >= 0)
                __pos_2 = __pos_3;
              else
              {/*unicodeEscapeSequence*/
                // Reached when there is no backslash, or when the character after it is not one of
                // the simple-escape characters.
                __pos_3 = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, text, ref __pos_1);
                if (__pos_3 >= 0)
                  __pos_2 = __pos_3;
                else
                {/*hexadecimalEscapeSequence*/
                  // An 'x' never matches the Unicode forms, so trying them first does not change
                  // which rule wins for "\x...".
                  __pos_3 = __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(pos, text, ref __pos_1);
                  if (__pos_3 >= 0)
                    __pos_2 = __pos_3;
                  else
                  {/*singleCharacter*/
                    // Last resort. Its result, possibly -1, becomes character's end directly.
                    __pos_2 = __GENERATED_PEG__RULE__singleCharacter__(pos, text, ref __pos_1);
                  }
                }
              }

              __GENERATED_PEG__Rule_End__character__ = __pos_2;
            }

            __GENERATED_PEG__Memeoize_Pos__character__ = pos;
            __GENERATED_PEG__Memeoize_End__character__ = __GENERATED_PEG__Rule_End__character__;

            if (__GENERATED_PEG__Rule_End__character__ >= 0)
            {/*0:character => pos*/
              // As in unicodeEscapeSequence, the chosen alternative's own VToken is returned and
              // its Location is reassigned from its own span.
              result = __pos_1;
              result.Location = new Nemerle.Peg.Location(_parsingSource, ((Nemerle.Peg.Located) __pos_1).StartPos, ((Nemerle.Peg.Located) __pos_1).EndPos);
              __GENERATED_PEG__Memeoize_Res__character__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___character__ < pos)
                __GENERATED_PEG__MaxRollback___character__ = pos;
            }
            return __GENERATED_PEG__Rule_End__character__;
          }
        }

        /// <summary>
        /// Matches any one character except a quote, a backslash, CR, LF or the two Unicode line
        /// and paragraph separators, using a negative lookahead followed by any. "a" at pos 0
        /// returns 1, a quote returns -1, and pos at the end of text returns -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__singleCharacter__(int pos, string text, ref Nemerle.Peg.VToken<string> result)
        {
          unchecked
          {
            char __tmp = default (char);
            Nemerle.Peg.NToken __pos_1 = default (Nemerle.Peg.NToken);

            if (__GENERATED_PEG__Memeoize_Pos__singleCharacter__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__singleCharacter__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__singleCharacter__;
              return __GENERATED_PEG__Memeoize_End__singleCharacter__;
            }
            /*singleCharacter <- !['\'' '\\' '\n' '\r' '\u2028' '\u2029'] any*/
            int __GENERATED_PEG__Rule_End__singleCharacter__;
            {
              int __pos_2;
              {/*!['\'' '\\' '\n' '\r' '\u2028' '\u2029']*/
                // The lookahead inverts the test: an excluded character gives -1. Anything else,
                // including no character at all, leaves the position unchanged, because a
                // lookahead consumes nothing.
                var __ok = pos < text.Length;
                if (__ok) {__tmp = text[pos]; __ok = __tmp == '\'' | __tmp == '\\' | __tmp == '\n' | __tmp == '\r' | __tmp == '\u2028' | __tmp == '\u2029';}
                __pos_2 = __ok ? -1 : pos;
              }

              int __pos_3;
              // The end-of-text case is caught here: any needs one more character, so pos ==
              // text.Length fails.
              if (__pos_2 < 0) __pos_3 = -1;
              else
                /*any*/
                __pos_3 = __pos_2 < text.Length ? __pos_2 + 1 : -1;

              // On success the token always covers exactly one character.
              if (__pos_3 >= 0)
                __pos_1 = new Nemerle.Peg.NToken(pos, __pos_3);
              __GENERATED_PEG__Rule_End__singleCharacter__ = __pos_3;
            }

            __GENERATED_PEG__Memeoize_Pos__singleCharacter__ = pos;
            __GENERATED_PEG__Memeoize_End__singleCharacter__ = __GENERATED_PEG__Rule_End__singleCharacter__;

            if (__GENERATED_PEG__Rule_End__singleCharacter__ >= 0)
            {/*0:singleCharacter => singleCharacter(pos_1)*/
              result = singleCharacter(__pos_1);
              result.Location = new Nemerle.Peg.Location(_parsingSource, __pos_1.StartPos, __pos_1.EndPos);
              __GENERATED_PEG__Memeoize_Res__singleCharacter__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___singleCharacter__ < pos)
                __GENERATED_PEG__MaxRollback___singleCharacter__ = pos;
            }
            return __GENERATED_PEG__Rule_End__singleCharacter__;
          }
        }

        /// <summary>
        /// Matches a hexadecimal integer literal or, only if that fails at pos, a decimal one, then
        /// the s rule. Both alternatives write a Literal into the shared __pos_1, which becomes the
        /// result.
        /// </summary>
        private int __GENERATED_PEG__RULE__integerLiteral__(int pos, string text, ref Literal result)
        {
          unchecked
          {
            Literal __pos_1 = null;

            if (__GENERATED_PEG__Memeoize_Pos__integerLiteral__ == pos)
            {
              if (__GENERATED_PEG__Memeoize_End__integerLiteral__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__integerLiteral__;
              return __GENERATED_PEG__Memeoize_End__integerLiteral__;
            }
            /*integerLiteral <- (hexadecimalIntegerLiteral / decimalIntegerLiteral):result s*/
            int __GENERATED_PEG__Rule_End__integerLiteral__;
            {/*(hexadecimalIntegerLiteral / decimalIntegerLiteral)*/
              int __pos_2 = 0;
              // The hexadecimal alternative is tried first; decimalIntegerLiteral runs only when
              // it returns -1.
              int __pos_3 = __GENERATED_PEG__RULE__hexadecimalIntegerLiteral__(pos, text, ref __pos_1);
              if (__pos_3 >= 0)
                __pos_2 = __pos_3;
              else
              {/*decimalIntegerLiteral*/
                __pos_2 = __GENERATED_PEG__RULE__decimalIntegerLiteral__(pos, text, ref __pos_1);
              }

              int __pos_4;
              // If neither alternative matched, s is not run and the rule fails with -1.
              if (__pos_2 < 0) __pos_4 = -1;
              else
                /*s*/
                __pos_4 = __GENERATED_PEG__RULE__s__(__pos_2, text);
              // The returned end includes whatever s consumed after the literal.
              __GENERATED_PEG__Rule_End__integerLiteral__ = __pos_4;
            }

            __GENERATED_PEG__Memeoize_Pos__integerLiteral__ = pos;
            __GENERATED_PEG__Memeoize_End__integerLiteral__ = __GENERATED_PEG__Rule_End__integerLiteral__;

            if (__GENERATED_PEG__Rule_End__integerLiteral__ >= 0)
            {/*0:integerLiteral => result*/
              // Like character, this passes the alternative's Literal through unchanged. It resets
              // the Literal's Location from its own StartPos and EndPos rather than from the
              // returned end.
              result = __pos_1;
              result.Location = new Nemerle.Peg.Location(_parsingSource, ((Nemerle.Peg.Located) __pos_1).StartPos, ((Nemerle.Peg.Located) __pos_1).EndPos);
              __GENERATED_PEG__Memeoize_Res__integerLiteral__ = result;
            }
            else
            {
              if (__GENERATED_PEG__MaxRollback___integerLiteral__ < pos)
                __GENERATED_PEG__MaxRollback___integerLiteral__ = pos;
            }
            return __GENERATED_PEG__Rule_End__integerLiteral__;
          }
        }
    }
}
