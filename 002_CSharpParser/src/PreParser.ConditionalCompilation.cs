/*
 * Recognizers for conditional-compilation directives (define, endif, else and elif) and for the
 * boolean expressions they use. Each method takes a start position in a text string and returns
 * the position just past what it matched, or -1 when it does not match. Methods are chained by
 * passing one method's result to the next call and giving up on any negative value, so the text is
 * their only shared input. Expressions go down a precedence chain: expression, orExpression,
 * andExpression, equalityExpression, unaryExpression, primaryExpression. braceExpression calls
 * expression again for parenthesised parts. Nothing is evaluated; only positions are reported.
 */
using Nemerle;
using Nemerle.Collections;
using Nemerle.Peg;

namespace CSharpParser
{
    public partial class PreParser
    {           
#pragma warning disable 162
        /// <summary>
        /// Returns the position after an identifier starting at pos, or -1. The first character
        /// must pass the range test below. After that, identifierPartCharacters is called
        /// repeatedly, and each non-negative result becomes the start of the next call. For "ab1"
        /// at pos 0, if identifierPartCharacters returns 2, then 3, then -1, the method returns 3.
        /// </summary>
        private int identifierBody(int pos, string text)
        {
            // Stays -1 when pos is at or past the end of text, so an empty string gives -1 without
            // any indexing.
            int idChars = -1;
            if (pos < text.Length)
            {
                char c = text[pos];
                // Accepts ASCII letters, underscore and a fixed list of single values and
                // inclusive ranges, compared as numbers because a char promotes to int here. Only
                // the one UTF-16 code unit at pos is tested. No listed range covers the surrogate
                // values 55296 to 57343, so a character stored as a surrogate pair is never
                // accepted as a first character.
                if (
                        ('A' <= c && c <= 'Z') ||
                        ('a' <= c  && c <= 'z') ||
                        (c == '_') ||
                        (170 == c) ||
                        (181 == c) ||
                        (186 == c) ||
                        (192 <= c && c <= 214) ||
                        (216 <= c && c <= 246) ||
                        (248 <= c && c <= 705) ||
                        (710 <= c && c <= 721) ||
                        (736 <= c && c <= 740) ||
                        (748 == c) ||
                        (750 == c) ||
                        (880 <= c && c <= 884) ||
                        (886 <= c && c <= 887) ||
                        (890 <= c && c <= 893) ||
                        (902 == c) ||
                        (904 <= c && c <= 906) ||
                        (908 == c) ||
                        (910 <= c && c <= 929) ||
                        (931 <= c && c <= 1013) ||
                        (1015 <= c && c <= 1153) ||
                        (1162 <= c && c <= 1315) ||
                        (1329 <= c && c <= 1366) ||
                        (1369 == c) ||
                        (1377 <= c && c <= 1415) ||
                        (1488 <= c && c <= 1514) ||
                        (1520 <= c && c <= 1522) ||
                        (1569 <= c && c <= 1610) ||
                        (1646 <= c && c <= 1647) ||
                        (1649 <= c && c <= 1747) ||
                        (1749 == c) ||
                        (1765 <= c && c <= 1766) ||
                        (1774 <= c && c <= 1775) ||
                        (1786 <= c && c <= 1788) ||
                        (1791 == c) ||
                        (1808 == c) ||
                        (1810 <= c && c <= 1839) ||
                        (1869 <= c && c <= 1957) ||
                        (1969 == c) ||
                        (1994 <= c && c <= 2026) ||
                        (2036 <= c && c <= 2037) ||
                        (2042 == c) ||
                        (2308 <= c && c <= 2361) ||
                        (2365 == c) ||
                        (2384 == c) ||
                        (2392 <= c && c <= 2401) ||
                        (2417 <= c && c <= 2418) ||
                        (2427 <= c && c <= 2431) ||
                        (2437 <= c && c <= 2444) ||
                        (2447 <= c && c <= 2448) ||
                        (2451 <= c && c <= 2472) ||
                        (2474 <= c && c <= 2480) ||
                        (2482 == c) ||
                        (2486 <= c && c <= 2489) ||
                        (2493 == c) ||
                        (2510 == c) ||
                        (2524 <= c && c <= 2525) ||
                        (2527 <= c && c <= 2529) ||
                        (2544 <= c && c <= 2545) ||
                        (2565 <= c && c <= 2570) ||
                        (2575 <= c && c <= 2576) ||
                        (2579 <= c && c <= 2600) ||
                        (2602 <= c && c <= 2608) ||
                        (2610 <= c && c <= 2611) ||
                        (2613 <= c && c <= 2614) ||
                        (2616 <= c && c <= 2617) ||
                        (2649 <= c && c <= 2652) ||
                        (2654 == c) ||
                        (2674 <= c && c <= 2676) ||
                        (2693 <= c && c <= 2701) ||
                        (2703 <= c && c <= 2705) ||
                        (2707 <= c && c <= 2728) ||
                        (2730 <= c && c <= 2736) ||
                        (2738 <= c && c <= 2739) ||
                        (2741 <= c && c <= 2745) ||
                        (2749 == c) ||
                        (2768 == c) ||
                        (2784 <= c && c <= 2785) ||
                        (2821 <= c && c <= 2828) ||
                        (2831 <= c && c <= 2832) ||
                        (2835 <= c && c <= 2856) ||
                        (2858 <= c && c <= 2864) ||
                        (2866 <= c && c <= 2867) ||
                        (2869 <= c && c <= 2873) ||
                        (2877 == c) ||
                        (2908 <= c && c <= 2909) ||
                        (2911 <= c && c <= 2913) ||
                        (2929 == c) ||
                        (2947 == c) ||
                        (2949 <= c && c <= 2954) ||
                        (2958 <= c && c <= 2960) ||
                        (2962 <= c && c <= 2965) ||
                        (2969 <= c && c <= 2970) ||
                        (2972 == c) ||
                        (2974 <= c && c <= 2975) ||
                        (2979 <= c && c <= 2980) ||
                        (2984 <= c && c <= 2986) ||
                        (2990 <= c && c <= 3001) ||
                        (3024 == c) ||
                        (3077 <= c && c <= 3084) ||
                        (3086 <= c && c <= 3088) ||
                        (3090 <= c && c <= 3112) ||
                        (3114 <= c && c <= 3123) ||
                        (3125 <= c && c <= 3129) ||
                        (3133 == c) ||
                        (3160 <= c && c <= 3161) ||
                        (3168 <= c && c <= 3169) ||
                        (3205 <= c && c <= 3212) ||
                        (3214 <= c && c <= 3216) ||
                        (3218 <= c && c <= 3240) ||
                        (3242 <= c && c <= 3251) ||
                        (3253 <= c && c <= 3257) ||
                        (3261 == c) ||
                        (3294 == c) ||
                        (3296 <= c && c <= 3297) ||
                        (3333 <= c && c <= 3340) ||
                        (3342 <= c && c <= 3344) ||
                        (3346 <= c && c <= 3368) ||
                        (3370 <= c && c <= 3385) ||
                        (3389 == c) ||
                        (3424 <= c && c <= 3425) ||
                        (3450 <= c && c <= 3455) ||
                        (3461 <= c && c <= 3478) ||
                        (3482 <= c && c <= 3505) ||
                        (3507 <= c && c <= 3515) ||
                        (3517 == c) ||
                        (3520 <= c && c <= 3526) ||
                        (3585 <= c && c <= 3632) ||
                        (3634 <= c && c <= 3635) ||
                        (3648 <= c && c <= 3654) ||
                        (3713 <= c && c <= 3714) ||
                        (3716 == c) ||
                        (3719 <= c && c <= 3720) ||
                        (3722 == c) ||
                        (3725 == c) ||
                        (3732 <= c && c <= 3735) ||
                        (3737 <= c && c <= 3743) ||
                        (3745 <= c && c <= 3747) ||
                        (3749 == c) ||
                        (3751 == c) ||
                        (3754 <= c && c <= 3755) ||
                        (3757 <= c && c <= 3760) ||
                        (3762 <= c && c <= 3763) ||
                        (3773 == c) ||
                        (3776 <= c && c <= 3780) ||
                        (3782 == c) ||
                        (3804 <= c && c <= 3805) ||
                        (3840 == c) ||
                        (3904 <= c && c <= 3911) ||
                        (3913 <= c && c <= 3948) ||
                        (3976 <= c && c <= 3979) ||
                        (4096 <= c && c <= 4138) ||
                        (4159 == c) ||
                        (4176 <= c && c <= 4181) ||
                        (4186 <= c && c <= 4189) ||
                        (4193 == c) ||
                        (4197 <= c && c <= 4198) ||
                        (4206 <= c && c <= 4208) ||
                        (4213 <= c && c <= 4225) ||
                        (4238 == c) ||
                        (4256 <= c && c <= 4293) ||
                        (4304 <= c && c <= 4346) ||
                        (4348 == c) ||
                        (4352 <= c && c <= 4441) ||
                        (4447 <= c && c <= 4514) ||
                        (4520 <= c && c <= 4601) ||
                        (4608 <= c && c <= 4680) ||
                        (4682 <= c && c <= 4685) ||
                        (4688 <= c && c <= 4694) ||
                        (4696 == c) ||
                        (4698 <= c && c <= 4701) ||
                        (4704 <= c && c <= 4744) ||
                        (4746 <= c && c <= 4749) ||
                        (4752 <= c && c <= 4784) ||
                        (4786 <= c && c <= 4789) ||
                        (4792 <= c && c <= 4798) ||
                        (4800 == c) ||
                        (4802 <= c && c <= 4805) ||
                        (4808 <= c && c <= 4822) ||
                        (4824 <= c && c <= 4880) ||
                        (4882 <= c && c <= 4885) ||
                        (4888 <= c && c <= 4954) ||
                        (4992 <= c && c <= 5007) ||
                        (5024 <= c && c <= 5108) ||
                        (5121 <= c && c <= 5740) ||
                        (5743 <= c && c <= 5750) ||
                        (5761 <= c && c <= 5786) ||
                        (5792 <= c && c <= 5866) ||
                        (5870 <= c && c <= 5872) ||
                        (5888 <= c && c <= 5900) ||
                        (5902 <= c && c <= 5905) ||
                        (5920 <= c && c <= 5937) ||
                        (5952 <= c && c <= 5969) ||
                        (5984 <= c && c <= 5996) ||
                        (5998 <= c && c <= 6000) ||
                        (6016 <= c && c <= 6067) ||
                        (6103 == c) ||
                        (6108 == c) ||
                        (6176 <= c && c <= 6263) ||
                        (6272 <= c && c <= 6312) ||
                        (6314 == c) ||
                        (6400 <= c && c <= 6428) ||
                        (6480 <= c && c <= 6509) ||
                        (6512 <= c && c <= 6516) ||
                        (6528 <= c && c <= 6569) ||
                        (6593 <= c && c <= 6599) ||
                        (6656 <= c && c <= 6678) ||
                        (6917 <= c && c <= 6963) ||
                        (6981 <= c && c <= 6987) ||
                        (7043 <= c && c <= 7072) ||
                        (7086 <= c && c <= 7087) ||
                        (7168 <= c && c <= 7203) ||
                        (7245 <= c && c <= 7247) ||
                        (7258 <= c && c <= 7293) ||
                        (7424 <= c && c <= 7615) ||
                        (7680 <= c && c <= 7957) ||
                        (7960 <= c && c <= 7965) ||
                        (7968 <= c && c <= 8005) ||
                        (8008 <= c && c <= 8013) ||
                        (8016 <= c && c <= 8023) ||
                        (8025 == c) ||
                        (8027 == c) ||
                        (8029 == c) ||
                        (8031 <= c && c <= 8061) ||
                        (8064 <= c && c <= 8116) ||
                        (8118 <= c && c <= 8124) ||
                        (8126 == c) ||
                        (8130 <= c && c <= 8132) ||
                        (8134 <= c && c <= 8140) ||
                        (8144 <= c && c <= 8147) ||
                        (8150 <= c && c <= 8155) ||
                        (8160 <= c && c <= 8172) ||
                        (8178 <= c && c <= 8180) ||
                        (8182 <= c && c <= 8188) ||
                        (8305 == c) ||
                        (8319 == c) ||
                        (8336 <= c && c <= 8340) ||
                        (8450 == c) ||
                        (8455 == c) ||
                        (8458 <= c && c <= 8467) ||
                        (8469 == c) ||
                        (8473 <= c && c <= 8477) ||
                        (8484 == c) ||
                        (8486 == c) ||
                        (8488 == c) ||
                        (8490 <= c && c <= 8493) ||
                        (8495 <= c && c <= 8505) ||
                        (8508 <= c && c <= 8511) ||
                        (8517 <= c && c <= 8521) ||
                        (8526 == c) ||
                        (8544 <= c && c <= 8584) ||
                        (11264 <= c && c <= 11310) ||
                        (11312 <= c && c <= 11358) ||
                        (11360 <= c && c <= 11375) ||
                        (11377 <= c && c <= 11389) ||
                        (11392 <= c && c <= 11492) ||
                        (11520 <= c && c <= 11557) ||
                        (11568 <= c && c <= 11621) ||
                        (11631 == c) ||
                        (11648 <= c && c <= 11670) ||
                        (11680 <= c && c <= 11686) ||
                        (11688 <= c && c <= 11694) ||
                        (11696 <= c && c <= 11702) ||
                        (11704 <= c && c <= 11710) ||
                        (11712 <= c && c <= 11718) ||
                        (11720 <= c && c <= 11726) ||
                        (11728 <= c && c <= 11734) ||
                        (11736 <= c && c <= 11742) ||
                        (11823 == c) ||
                        (12293 <= c && c <= 12295) ||
                        (12321 <= c && c <= 12329) ||
                        (12337 <= c && c <= 12341) ||
                        (12344 <= c && c <= 12348) ||
                        (12353 <= c && c <= 12438) ||
                        (12445 <= c && c <= 12447) ||
                        (12449 <= c && c <= 12538) ||
                        (12540 <= c && c <= 12543) ||
                        (12549 <= c && c <= 12589) ||
                        (12593 <= c && c <= 12686) ||
                        (12704 <= c && c <= 12727) ||
                        (12784 <= c && c <= 12799) ||
                        (13312 <= c && c <= 19893) ||
                        (19968 <= c && c <= 40899) ||
                        (40960 <= c && c <= 42124) ||
                        (42240 <= c && c <= 42508) ||
                        (42512 <= c && c <= 42527) ||
                        (42538 <= c && c <= 42539) ||
                        (42560 <= c && c <= 42591) ||
                        (42594 <= c && c <= 42606) ||
                        (42623 <= c && c <= 42647) ||
                        (42775 <= c && c <= 42783) ||
                        (42786 <= c && c <= 42888) ||
                        (42891 <= c && c <= 42892) ||
                        (43003 <= c && c <= 43009) ||
                        (43011 <= c && c <= 43013) ||
                        (43015 <= c && c <= 43018) ||
                        (43020 <= c && c <= 43042) ||
                        (43072 <= c && c <= 43123) ||
                        (43138 <= c && c <= 43187) ||
                        (43274 <= c && c <= 43301) ||
                        (43312 <= c && c <= 43334) ||
                        (43520 <= c && c <= 43560) ||
                        (43584 <= c && c <= 43586) ||
                        (43588 <= c && c <= 43595) ||
                        (44032 <= c && c <= 55203) ||
                        (63744 <= c && c <= 64045) ||
                        (64048 <= c && c <= 64106) ||
                        (64112 <= c && c <= 64217) ||
                        (64256 <= c && c <= 64262) ||
                        (64275 <= c && c <= 64279) ||
                        (64285 == c) ||
                        (64287 <= c && c <= 64296) ||
                        (64298 <= c && c <= 64310) ||
                        (64312 <= c && c <= 64316) ||
                        (64318 == c) ||
                        (64320 <= c && c <= 64321) ||
                        (64323 <= c && c <= 64324) ||
                        (64326 <= c && c <= 64433) ||
                        (64467 <= c && c <= 64829) ||
                        (64848 <= c && c <= 64911) ||
                        (64914 <= c && c <= 64967) ||
                        (65008 <= c && c <= 65019) ||
                        (65136 <= c && c <= 65140) ||
                        (65142 <= c && c <= 65276) ||
                        (65313 <= c && c <= 65338) ||
                        (65345 <= c && c <= 65370) ||
                        (65382 <= c && c <= 65470) ||
                        (65474 <= c && c <= 65479) ||
                        (65482 <= c && c <= 65487) ||
                        (65490 <= c && c <= 65495) ||
                        (65498 <= c && c <= 65500) )
                {
                    // Only one character is consumed here; everything after it is left to the loop
                    // below.
                    idChars = pos + 1;
                }
            }

            // A rejected or missing first character fails the whole identifier, and
            // identifierPartCharacters is never called.
            if (idChars < 0)
                return -1;

            // identifiers holds the end of the longest run recognized so far, starting just past
            // the first character.
            int identifiers = idChars;
            // Ends only when identifierPartCharacters returns a negative value. For a
            // one-character identifier the first call fails and pos + 1 is returned.
            while (true)
            {
                int idPartChars = identifierPartCharacters(identifiers, text);
                if (idPartChars < 0)
                    break;
                identifiers = idPartChars;
            }

            return identifiers;
        }
#pragma warning restore 162

        #region Main Syntax
        /// <summary>
        /// Recognizes the word define at pos, then S, then symbol. It then requires a line ending,
        /// a comment or the end of text right after the symbol. The value returned is the position
        /// just after the symbol, not after the line ending or comment, so the terminator is
        /// checked but not consumed.
        /// </summary>
        private int defineDirective(int pos, string text)
        {
            // The bound pos + 5 < text.Length guarantees that all six indexed characters exist.
            // For text "define" at pos 0 it holds because 5 < 6, and directivePos becomes 6.
            int directivePos =
                (pos + 5 < text.Length
                    && text[pos] == 'd'
                    && text[pos + 1] == 'e'
                    && text[pos + 2] == 'f'
                    && text[pos + 3] == 'i'
                    && text[pos + 4] == 'n'
                    && text[pos + 5] == 'e')
                ? pos + 6
                : -1;

            if (directivePos < 0)
                return -1;

            // A negative result from S rejects the directive; otherwise symbol is tried where S
            // stopped.
            int leftSpacePos = S(directivePos, text);
            if (leftSpacePos < 0)
                return -1;

            // Without a symbol, the directive fails before any terminator is looked at.
            int smybolPos = symbol(leftSpacePos, text);
            if (smybolPos < 0)
                return -1;

            // Stays -1 unless a line-ending character sits exactly at smybolPos.
            int newLinePos = -1;
            if (smybolPos < text.Length)
            {
                switch (text[smybolPos])
                {
                    // A carriage return counts as a line ending alone or with a following line
                    // feed. For carriage return plus line feed at smybolPos 8, xpos is 9 and
                    // newLinePos becomes 10; a lone carriage return gives 9.
                    case '\u000D':
                        {
                            int xpos = smybolPos + 1;
                            newLinePos = (xpos < text.Length && text[xpos] == '\u000A') ? xpos + 1 : xpos;
                        }
                        break;
                    // A line feed and the two Unicode line and paragraph separators each end the
                    // line after one character.
                    case '\u000A':
                    case '\u2028':
                    case '\u2029':
                        newLinePos = smybolPos + 1;
                        break;
                }
            }

            // endPos is used only as a pass-or-fail flag; its value never reaches the caller.
            int endPos;
            if (newLinePos >= 0)
                endPos = newLinePos;
            else
            {
                // Without a line ending, the comment recognizer is tried at the same position.
                int commentPos = comment(smybolPos, text);
                // If neither a line ending nor a comment matches, the directive still succeeds
                // when smybolPos equals text.Length. A define on the last line with no trailing
                // newline is therefore accepted, while any other following character makes it
                // fail.
                if (commentPos >= 0)
                    endPos = commentPos;
                else
                    endPos = smybolPos < text.Length ? -1 : smybolPos;
            }

            // On success returns the position after the symbol, as described above.
            return endPos < 0 ? -1 : smybolPos;
        }

        /// <summary>
        /// Same shape as defineDirective, using the five-letter keyword endif and no operand. After
        /// the keyword, s runs instead of S. The terminator test is applied where s stopped, and
        /// that position is also what is returned.
        /// </summary>
        private int endifDirective(int pos, string text)
        {
            // pos + 4 < text.Length requires five characters; for "endif" at pos 0, directivePos
            // becomes 5.
            int directivePos =
                (pos + 4 < text.Length
                    && text[pos] == 'e'
                    && text[pos + 1] == 'n'
                    && text[pos + 2] == 'd'
                    && text[pos + 3] == 'i'
                    && text[pos + 4] == 'f')
                ? pos + 5
                : -1;

            if (directivePos < 0)
                return -1;

            // Lowercase s is used here while define and elif use S; a negative result still
            // rejects the directive.
            int leftSpacePos = s(directivePos, text);
            if (leftSpacePos < 0)
                return -1;

            // This terminator check repeats the one in defineDirective. All four directive methods
            // carry a copy, so keep them in step when changing which line endings are accepted.
            int newLinePos = -1;
            if (leftSpacePos < text.Length)
            {
                switch (text[leftSpacePos])
                {
                    case '\u000D':
                        {
                            int xpos = leftSpacePos + 1;
                            newLinePos = (xpos < text.Length && text[xpos] == '\u000A') ? xpos + 1 : xpos;
                        }
                        break;
                    case '\u000A':
                    case '\u2028':
                    case '\u2029':
                        newLinePos = leftSpacePos + 1;
                        break;
                }
            }

            int endPos;
            if (newLinePos >= 0)
                endPos = newLinePos;
            else
            {
                // As in defineDirective, a comment or the end of text can stand in for the line
                // ending.
                int commentPos = comment(leftSpacePos, text);
                if (commentPos >= 0)
                    endPos = commentPos;
                else
                    endPos = leftSpacePos < text.Length ? -1 : leftSpacePos;
            }

            // Returns where s stopped, not the position past the terminator.
            return endPos < 0 ? -1 : leftSpacePos;
        }

        /// <summary>
        /// Recognizes else with the same steps as endifDirective. Because elif also starts with el,
        /// the third character decides which of the two keyword checks can match.
        /// </summary>
        private int elseDirective(int pos, string text)
        {
            // pos + 3 < text.Length needs four characters; at pos 0 of "else" directivePos becomes
            // 4.
            int directivePos =
                (pos + 3 < text.Length
                    && text[pos] == 'e'
                    && text[pos + 1] == 'l'
                    && text[pos + 2] == 's'
                    && text[pos + 3] == 'e')
                ? pos + 4
                : -1;

            if (directivePos < 0)
                return -1;

            // A negative result from s rejects the directive, as in endifDirective.
            int leftSpacePos = s(directivePos, text);
            if (leftSpacePos < 0)
                return -1;

            int newLinePos = -1;
            if (leftSpacePos < text.Length)
            {
                switch (text[leftSpacePos])
                {
                    case '\u000D':
                        {
                            int xpos = leftSpacePos + 1;
                            newLinePos = (xpos < text.Length && text[xpos] == '\u000A') ? xpos + 1 : xpos;
                        }
                        break;
                    case '\u000A':
                    case '\u2028':
                    case '\u2029':
                        newLinePos = leftSpacePos + 1;
                        break;
                }
            }

            int endPos;
            if (newLinePos >= 0)
                endPos = newLinePos;
            else
            {
                int commentPos = comment(leftSpacePos, text);
                if (commentPos >= 0)
                    endPos = commentPos;
                else
                    endPos = leftSpacePos < text.Length ? -1 : leftSpacePos;
            }

            // Returns the position where s stopped; the terminator itself is left for the caller.
            return endPos < 0 ? -1 : leftSpacePos;
        }

        /// <summary>
        /// Recognizes elif, then S, then a full conditional expression, and applies the same
        /// terminator test after the expression. The expression is only recognized, not evaluated;
        /// the result is the position after it.
        /// </summary>
        private int elifDirective(int pos, string text)
        {
            int directivePos =
                (pos + 3 < text.Length
                    && text[pos] == 'e'
                    && text[pos + 1] == 'l'
                    && text[pos + 2] == 'i'
                    && text[pos + 3] == 'f')
                ? pos + 4
                : -1;

            if (directivePos < 0)
                return -1;

            // S must succeed between the keyword and the expression.
            int leftSpacePos = S(directivePos, text);
            if (leftSpacePos < 0)
                return -1;

            // elseDirectivePos holds the end of the expression. Since expression already ends by
            // running s, the terminator test starts after that.
            int elseDirectivePos = expression(leftSpacePos, text);
            if (elseDirectivePos < 0)
                return -1;

            int newLinePos = -1;
            if (elseDirectivePos < text.Length)
            {
                switch (text[elseDirectivePos])
                {
                    case '\u000D':
                        {
                            int xpos = elseDirectivePos + 1;
                            newLinePos = (xpos < text.Length && text[xpos] == '\u000A') ? xpos + 1 : xpos;
                        }
                        break;
                    case '\u000A':
                    case '\u2028':
                    case '\u2029':
                        newLinePos = elseDirectivePos + 1;
                        break;
                }
            }

            // The pass-or-fail rule matches the other directives: line ending, then comment, then
            // end of text.
            int endPos;
            if (newLinePos >= 0)
                endPos = newLinePos;
            else
            {
                int commentPos = comment(elseDirectivePos, text);
                if (commentPos >= 0)
                    endPos = commentPos;
                else
                    endPos = elseDirectivePos < text.Length ? -1 : elseDirectivePos;
            }

            // Returns the end of the expression, not the position past the line ending.
            return endPos < 0 ? -1 : elseDirectivePos;
        }

        /// <summary>
        /// Top of the precedence chain: an orExpression followed by s. Callers such as
        /// elifDirective and braceExpression test the character at the position returned here.
        /// </summary>
        private int expression(int pos, string text)
        {
            int good = orExpression(pos, text);
            // s runs only after a successful orExpression; a failure stays -1.
            return good < 0 ? -1 : s(good, text);
        }

        /// <summary>
        /// Recognizes one andExpression followed by zero or more groups, each made of ||, s and
        /// another andExpression. Because each operand is an andExpression, &amp;&amp; groups
        /// tighter than ||: in a || b &amp;&amp; c, the second operand covers b &amp;&amp; c.
        /// </summary>
        private int orExpression(int pos, string text)
        {
            // The leading operand is required; without it the whole orExpression fails.
            int good = andExpression(pos, text);
            if (good < 0)
                return -1;

            int rest = good;
            while (true)
            {
                // The two characters of || must be adjacent, and rest + 1 < text.Length makes sure
                // both exist.
                int orPos = (rest + 1 < text.Length && text[rest] == '|' && text[rest + 1] == '|') ? rest + 2 : -1;

                // Each step runs only if the one before succeeded; a -1 anywhere carries through
                // to rightandExpressionPos.
                int good_orPos = orPos < 0 ? -1 : s(orPos, text);
                int rightandExpressionPos = good_orPos < 0 ? -1 : andExpression(good_orPos, text);
                // A failed group is dropped instead of failing the whole expression. When || has
                // no valid right operand, rest stays at the end of the last complete operand and
                // the || is left for the caller.
                if (rightandExpressionPos < 0)
                    break;
                rest = rightandExpressionPos;
            }

            // Never negative here, because rest starts at a successful operand end and is only
            // replaced by later successful ones.
            return rest;
        }

        /// <summary>
        /// Same loop as orExpression one level down: equalityExpression operands joined by
        /// &amp;&amp;. A trailing &amp;&amp; with no right operand is likewise left unconsumed.
        /// </summary>
        private int andExpression(int pos, string text)
        {   
            int good = equalityExpression(pos, text);
            if (good < 0)
                return -1;

            int rest = good;
            while (true)
            {
                // The bound check keeps both indexed characters in range before && is compared.
                int andPos = (rest + 1 < text.Length && text[rest] == '&' && text[rest + 1] == '&') ? rest + 2 : -1;

                int good_andPos = andPos < 0 ? -1 : s(andPos, text);
                int rightEqualityExpressionPos = good_andPos < 0 ? -1 : equalityExpression(good_andPos, text);
                if (rightEqualityExpressionPos < 0)
                    break;
                rest = rightEqualityExpressionPos;
            }

            return rest;
        }

        /// <summary>
        /// Joins unaryExpression operands with == or !=, left to right with no limit on count, so a
        /// == b != c is accepted as one chain.
        /// </summary>
        private int equalityExpression(int pos, string text)
        {
            int good = unaryExpression(pos, text);
            if (good < 0)
                return -1;

            int rest = good;
            while (true)
            {
                // The first character may be ! or = and the second must be =. A single = or a lone
                // ! after an operand does not match, so either one ends the loop.
                int equalPos =
                    (rest + 1 < text.Length
                        && (text[rest] == '!' || text[rest] == '=')
                        && text[rest + 1] == '=')
                    ? rest + 2
                    : -1;

                int good_equalPos = equalPos < 0 ? -1 : s(equalPos, text);
                int rightUnaryExpressionPos = good_equalPos < 0 ? -1 : unaryExpression(good_equalPos, text);
                // A failed operator or right operand ends the chain at the last complete operand,
                // as in the loops above.
                if (rightUnaryExpressionPos < 0)
                    break;
                rest = rightUnaryExpressionPos;
            }

            return rest;
        }

        /// <summary>
        /// Consumes any number of leading ! characters, running s after each one, then requires a
        /// primaryExpression. For !!x, if s succeeds each time, the loop moves past both !
        /// characters before primaryExpression sees x.
        /// </summary>
        private int unaryExpression(int pos, string text)
        {
            int goodPos = pos;
            while (true)
            {
                int notPos = (goodPos < text.Length && text[goodPos] == '!') ? goodPos + 1 : -1;
                int good_notPos = notPos < 0 ? -1 : s(notPos, text);
                // Stops at the first position that is not a ! or where s fails after the !.
                if (good_notPos < 0)
                    break;
                goodPos = good_notPos;
            }

            // With no leading !, primaryExpression is tried at pos itself.
            return goodPos < 0 ? -1 : primaryExpression(goodPos, text);
        }

        /// <summary>
        /// Tries three alternatives in order and returns the first that matches: a bool literal,
        /// then symbol, then a parenthesised expression. When both boolLiteral and symbol would
        /// match at pos, the literal wins because it is tried first.
        /// </summary>
        private int primaryExpression(int pos, string text)
        {
            int primaryBoolPos = boolLiteral(pos, text);
            if (primaryBoolPos >= 0)
                return primaryBoolPos;

            int identPos = symbol(pos, text);
            if (identPos >= 0)
                return identPos;

            // A -1 from braceExpression is the overall failure result.
            return braceExpression(pos, text);
        }

        /// <summary>
        /// Recognizes an opening parenthesis, s, a full expression, a closing parenthesis and a
        /// final s. Calling expression here lets parentheses nest to any depth, with each level
        /// recursing through the whole precedence chain.
        /// </summary>
        private int braceExpression(int pos, string text)
        {
            int braceExpressPos = (pos < text.Length && text[pos] == '(') ? pos + 1 : -1;
            if (braceExpressPos < 0)
                return -1;

            int leftSpacePos = s(braceExpressPos, text);
            if (leftSpacePos < 0)
                return -1;

            // Any failure inside the parentheses fails this alternative and, through
            // primaryExpression, the enclosing operand.
            int expressPos = expression(leftSpacePos, text);
            if (expressPos < 0)
                return -1;

            // The closing parenthesis must sit exactly where expression stopped; because
            // expression ends with s, spacing before it is handled there.
            int closePos = (expressPos < text.Length && text[expressPos] == ')') ? expressPos + 1 : -1;
            return closePos < 0 ? -1 : s(closePos, text);
        }

        /// <summary>
        /// Matches the exact lowercase word false or true at pos, then S. The result is wherever S
        /// stops, or -1 if either part fails.
        /// </summary>
        private int boolLiteral(int pos, string text)
        {
            int boolPos = -1;
            if (pos < text.Length)
            {
                // Switching on the first character picks the single keyword to compare; any other
                // first character leaves boolPos at -1.
                switch (text[pos])
                {
                    case 'f':
                        // pos + 4 < text.Length ensures the five characters of false exist; for
                        // "false" at pos 0, boolPos becomes 5.
                        if (pos + 4 < text.Length && text[pos + 1] == 'a' && text[pos + 2] == 'l' && text[pos + 3] == 's' && text[pos + 4] == 'e')
                            boolPos = pos + 5;
                        break;
                    case 't':
                        // For true, pos + 3 < text.Length covers four characters and boolPos
                        // becomes pos + 4.
                        if (pos + 3 < text.Length && text[pos + 1] == 'r' && text[pos + 2] == 'u' && text[pos + 3] == 'e')
                            boolPos = pos + 4;
                        break;
                }
            }

            // Uses S after the literal, where braceExpression uses s; the method fails whenever S
            // fails, even if the word matched.
            return boolPos < 0 ? -1 : S(boolPos, text);
        }

        #endregion
    }
}
