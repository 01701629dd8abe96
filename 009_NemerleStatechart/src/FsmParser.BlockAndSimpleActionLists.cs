/*
 * Parses two kinds of action list by walking character positions in the input string: a braced
 * block of items, and a slash followed by a delimited list. Both methods return the position just
 * past what they matched, or -1 on failure, and write the parsed Actions through the ref parameter
 * only when the match succeeds. Each method keeps a one-entry cache on the parser holding the last
 * start position it tried, the end it reached and the result it built, so a second attempt at the
 * same position skips the parse. On a fresh failure each method also raises its own MaxRollback
 * field to the start position if that position is further on.
 */
#pragma warning disable 162, 219, 642

using System.Collections.Generic;
using SCG = System.Collections.Generic;

using Nemerle;
using Nemerle.Collections;
using Nemerle.Text;
using Nemerle.Utility;
using Nemerle.Extensions;

using Nemerle.Peg;

using Nemerle.Statechart;

using StateUidManager = Nemerle.Statechart.AstUtils;

namespace Nemerle.Statechart
{
    public partial class FsmParser
    {
        /// <summary>
        /// Matches open_brace, then repeats "item, s, delimiter" until that sequence fails or
        /// close_brace matches, then requires close_brace. Example trace, with hypothetical
        /// positions: open_brace ends at 1, an item spans 1 to 3, s ends at 3 and delimiter ends at
        /// 4. NToken(1,3) is added and the loop resumes at 4. If close_brace matches at 4 and ends
        /// at 5, the method returns 5.
        /// </summary>
        private int __GENERATED_PEG__RULE__block_action_list__(int pos, string text, ref Actions result)
        {
            char c = '\0';
            // Stays null when open_brace fails; it is only handed to block_action_list after a
            // successful match, and by then it has been created.
            List<NToken> opt__res__g_1 = null;
            int res__g_15;
            // Cache hit for this start position. The cached end may be negative, which records an
            // earlier failure; in that case result is left as the caller passed it.
            if (__GENERATED_PEG__Memeoize_Pos__block_action_list__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__block_action_list__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__block_action_list__;
                res__g_15 = __GENERATED_PEG__Memeoize_End__block_action_list__;
            }
            else
            {
                // A failed open_brace skips the whole loop, but the -1 is still cached below.
                var pos__g_2 = __GENERATED_PEG__RULE__open_brace__(pos, text);
                if (pos__g_2 >= 0)
                {
                    opt__res__g_1 = new List<NToken>();
                    // Reused by every iteration. It is only appended once the item, s and
                    // delimiter have all matched, so a partly matched item never reaches the list.
                    var t__g_6 = default(NToken);
                    // Start of the next item. It only moves forward after a full item has matched,
                    // so when an iteration fails it still points at the start of that item.
                    var pos__g_7 = pos__g_2;
                    while (true)
                    {
                        // Lookahead for the end of the block: the end position close_brace returns
                        // here is thrown away. A match sets pos__g_8 to -1, which stops the loop
                        // without consuming anything.
                        var pos__g_4 = __GENERATED_PEG__RULE__close_brace__(pos__g_7, text);
                        var pos__g_8 = pos__g_4 >= 0 ? -1 : pos__g_7;
                        int stepResult__g_3;
                        if (pos__g_8 >= 0)
                        {
                            // Stays -1 unless at least one character is accepted, so an empty item
                            // fails the iteration.
                            var pos__g_9 = -1;
                            var pos__g_11 = pos__g_8;
                            // Greedy scan: it takes the longest run of accepted characters and
                            // never tries a shorter one. It stops at the first rejected character
                            // or at the end of the text.
                            while (pos__g_11 < text.Length)
                            {
                                c = text[pos__g_11];
                                // Accepts '$', '*', '-', the digits, '@' through 'Z', '_', 'a'
                                // through 'z', and the further single code points and ranges
                                // listed. Any other character ends the item.
                                if (!(c == '$' || c == '*' || c == '-' || (c >= '0' && c <= '9') || (c >= '@' && c <= 'Z') || c == '_' || (c >= 'a' && c <= 'z') || c == 170 || c == 181 || c == 186 || (c >= 192 && c <= 214) || (c >= 216 && c <= 246) || (c >= 248 && c <= 705) || (c >= 710 && c <= 721) || (c >= 736 && c <= 740) || c == 748 || c == 750 || (c >= 880 && c <= 884) || (c >= 886 && c <= 887) || (c >= 890 && c <= 893) || c == 902 || (c >= 904 && c <= 906) || c == 908 || (c >= 910 && c <= 929) || (c >= 931 && c <= 1013) || (c >= 1015 && c <= 1153) || (c >= 1162 && c <= 1315) || (c >= 1329 && c <= 1366) || c == 1369 || (c >= 1377 && c <= 1415) || (c >= 1488 && c <= 1514) || (c >= 1520 && c <= 1522) || (c >= 1569 && c <= 1610) || (c >= 1632 && c <= 1641) || (c >= 1646 && c <= 1647) || (c >= 1649 && c <= 1747) || c == 1749 || (c >= 1765 && c <= 1766) || (c >= 1774 && c <= 1788) || c == 1791 || c == 1808 || (c >= 1810 && c <= 1839) || (c >= 1869 && c <= 1957) || c == 1969 || (c >= 1984 && c <= 2026) || (c >= 2036 && c <= 2037) || c == 2042 || (c >= 2308 && c <= 2361) || c == 2365 || c == 2384 || (c >= 2392 && c <= 2401) || (c >= 2406 && c <= 2415) || (c >= 2417 && c <= 2418) || (c >= 2427 && c <= 2431) || (c >= 2437 && c <= 2444) || (c >= 2447 && c <= 2448) || (c >= 2451 && c <= 2472) || (c >= 2474 && c <= 2480) || c == 2482 || (c >= 2486 && c <= 2489) || c == 2493 || c == 2510 || (c >= 2524 && c <= 2525) || (c >= 2527 && c <= 2529) || (c >= 2534 && c <= 2545) || (c >= 2565 && c <= 2570) || (c >= 2575 && c <= 2576) || (c >= 2579 && c <= 2600) || (c >= 2602 && c <= 2608) || (c >= 2610 && c <= 2611) || (c >= 2613 && c <= 2614) || (c >= 2616 && c <= 2617) || (c >= 2649 && c <= 2652) || c == 2654 || (c >= 2662 && c <= 2671) || (c >= 2674 && c <= 2676) || (c >= 2693 && c <= 2701) || (c >= 2703 && c <= 2705) || (c >= 2707 && c <= 2728) || (c >= 2730 && c <= 2736) || (c >= 2738 && c <= 2739) || (c >= 2741 && c <= 2745) || c == 2749 || c == 2768 || (c >= 2784 && c <= 2785) || (c >= 2790 && c <= 2799) || (c >= 2821 && c <= 2828) || (c >= 2831 && c <= 2832) || (c >= 2835 && c <= 2856) || (c >= 2858 && c <= 2864) || (c >= 2866 && c <= 2867) || (c >= 2869 && c <= 2873) || c == 2877 || (c >= 2908 && c <= 2909) || (c >= 2911 && c <= 2913) || (c >= 2918 && c <= 2927) || c == 2929 || c == 2947 || (c >= 2949 && c <= 2954) || (c >= 2958 && c <= 2960) || (c >= 2962 && c <= 2965) || (c >= 2969 && c <= 2970) || c == 2972 || (c >= 2974 && c <= 2975) || (c >= 2979 && c <= 2980) || (c >= 2984 && c <= 2986) || (c >= 2990 && c <= 3001) || c == 3024 || (c >= 3046 && c <= 3055) || (c >= 3077 && c <= 3084) || (c >= 3086 && c <= 3088) || (c >= 3090 && c <= 3112) || (c >= 3114 && c <= 3123) || (c >= 3125 && c <= 3129) || c == 3133 || (c >= 3160 && c <= 3161) || (c >= 3168 && c <= 3169) || (c >= 3174 && c <= 3183) || (c >= 3205 && c <= 3212) || (c >= 3214 && c <= 3216) || (c >= 3218 && c <= 3240) || (c >= 3242 && c <= 3251) || (c >= 3253 && c <= 3257) || c == 3261 || c == 3294 || (c >= 3296 && c <= 3297) || (c >= 3302 && c <= 3311) || (c >= 3333 && c <= 3340) || (c >= 3342 && c <= 3344) || (c >= 3346 && c <= 3368) || (c >= 3370 && c <= 3385) || c == 3389 || (c >= 3424 && c <= 3425) || (c >= 3430 && c <= 3439) || (c >= 3450 && c <= 3455) || (c >= 3461 && c <= 3478) || (c >= 3482 && c <= 3505) || (c >= 3507 && c <= 3515) || c == 3517 || (c >= 3520 && c <= 3526) || (c >= 3585 && c <= 3632) || (c >= 3634 && c <= 3635) || (c >= 3648 && c <= 3654) || (c >= 3664 && c <= 3673) || (c >= 3713 && c <= 3714) || c == 3716 || (c >= 3719 && c <= 3720) || c == 3722 || c == 3725 || (c >= 3732 && c <= 3735) || (c >= 3737 && c <= 3743) || (c >= 3745 && c <= 3747) || c == 3749 || c == 3751 || (c >= 3754 && c <= 3755) || (c >= 3757 && c <= 3760) || (c >= 3762 && c <= 3763) || c == 3773 || (c >= 3776 && c <= 3780) || c == 3782 || (c >= 3792 && c <= 3801) || (c >= 3804 && c <= 3805) || c == 3840 || (c >= 3872 && c <= 3881) || (c >= 3904 && c <= 3911) || (c >= 3913 && c <= 3948) || (c >= 3976 && c <= 3979) || (c >= 4096 && c <= 4138) || (c >= 4159 && c <= 4169) || (c >= 4176 && c <= 4181) || (c >= 4186 && c <= 4189) || c == 4193 || (c >= 4197 && c <= 4198) || (c >= 4206 && c <= 4208) || (c >= 4213 && c <= 4225) || c == 4238 || (c >= 4240 && c <= 4249) || (c >= 4256 && c <= 4293) || (c >= 4304 && c <= 4346) || c == 4348 || (c >= 4352 && c <= 4441) || (c >= 4447 && c <= 4514) || (c >= 4520 && c <= 4601) || (c >= 4608 && c <= 4680) || (c >= 4682 && c <= 4685) || (c >= 4688 && c <= 4694) || c == 4696 || (c >= 4698 && c <= 4701) || (c >= 4704 && c <= 4744) || (c >= 4746 && c <= 4749) || (c >= 4752 && c <= 4784) || (c >= 4786 && c <= 4789) || (c >= 4792 && c <= 4798) || c == 4800 || (c >= 4802 && c <= 4805) || (c >= 4808 && c <= 4822) || (c >= 4824 && c <= 4880) || (c >= 4882 && c <= 4885) || (c >= 4888 && c <= 4954) || (c >= 4992 && c <= 5007) || (c >= 5024 && c <= 5108) || (c >= 5121 && c <= 5740) || (c >= 5743 && c <= 5750) || (c >= 5761 && c <= 5786) || (c >= 5792 && c <= 5866) || (c >= 5870 && c <= 5872) || (c >= 5888 && c <= 5900) || (c >= 5902 && c <= 5905) || (c >= 5920 && c <= 5937) || (c >= 5952 && c <= 5969) || (c >= 5984 && c <= 5996) || (c >= 5998 && c <= 6000) || (c >= 6016 && c <= 6067) || c == 6103 || c == 6108 || (c >= 6112 && c <= 6121) || (c >= 6160 && c <= 6169) || (c >= 6176 && c <= 6263) || (c >= 6272 && c <= 6312) || c == 6314 || (c >= 6400 && c <= 6428) || (c >= 6470 && c <= 6509) || (c >= 6512 && c <= 6516) || (c >= 6528 && c <= 6569) || (c >= 6593 && c <= 6599) || (c >= 6608 && c <= 6617) || (c >= 6656 && c <= 6678) || (c >= 6917 && c <= 6963) || (c >= 6981 && c <= 6987) || (c >= 6992 && c <= 7001) || (c >= 7043 && c <= 7072) || (c >= 7086 && c <= 7097) || (c >= 7168 && c <= 7203) || (c >= 7232 && c <= 7241) || (c >= 7245 && c <= 7293) || (c >= 7424 && c <= 7615) || (c >= 7680 && c <= 7957) || (c >= 7960 && c <= 7965) || (c >= 7968 && c <= 8005) || (c >= 8008 && c <= 8013) || (c >= 8016 && c <= 8023) || c == 8025 || c == 8027 || c == 8029 || (c >= 8031 && c <= 8061) || (c >= 8064 && c <= 8116) || (c >= 8118 && c <= 8124) || c == 8126 || (c >= 8130 && c <= 8132) || (c >= 8134 && c <= 8140) || (c >= 8144 && c <= 8147) || (c >= 8150 && c <= 8155) || (c >= 8160 && c <= 8172) || (c >= 8178 && c <= 8180) || (c >= 8182 && c <= 8188) || c == 8305 || c == 8319 || (c >= 8336 && c <= 8340) || c == 8450 || c == 8455 || (c >= 8458 && c <= 8467) || c == 8469 || (c >= 8473 && c <= 8477) || c == 8484 || c == 8486 || c == 8488 || (c >= 8490 && c <= 8493) || (c >= 8495 && c <= 8505) || (c >= 8508 && c <= 8511) || (c >= 8517 && c <= 8521) || c == 8526 || (c >= 8544 && c <= 8584) || (c >= 11264 && c <= 11310) || (c >= 11312 && c <= 11358) || (c >= 11360 && c <= 11375) || (c >= 11377 && c <= 11389) || (c >= 11392 && c <= 11492) || (c >= 11520 && c <= 11557) || (c >= 11568 && c <= 11621) || c == 11631 || (c >= 11648 && c <= 11670) || (c >= 11680 && c <= 11686) || (c >= 11688 && c <= 11694) || (c >= 11696 && c <= 11702) || (c >= 11704 && c <= 11710) || (c >= 11712 && c <= 11718) || (c >= 11720 && c <= 11726) || (c >= 11728 && c <= 11734) || (c >= 11736 && c <= 11742) || c == 11823 || (c >= 12293 && c <= 12295) || (c >= 12321 && c <= 12329) || (c >= 12337 && c <= 12341) || (c >= 12344 && c <= 12348) || (c >= 12353 && c <= 12438) || (c >= 12445 && c <= 12447) || (c >= 12449 && c <= 12538) || (c >= 12540 && c <= 12543) || (c >= 12549 && c <= 12589) || (c >= 12593 && c <= 12686) || (c >= 12704 && c <= 12727) || (c >= 12784 && c <= 12799) || (c >= 13312 && c <= 19893) || (c >= 19968 && c <= 40899) || (c >= 40960 && c <= 42124) || (c >= 42240 && c <= 42508) || (c >= 42512 && c <= 42539) || (c >= 42560 && c <= 42591) || (c >= 42594 && c <= 42606) || (c >= 42623 && c <= 42647) || (c >= 42775 && c <= 42783) || (c >= 42786 && c <= 42888) || (c >= 42891 && c <= 42892) || (c >= 43003 && c <= 43009) || (c >= 43011 && c <= 43013) || (c >= 43015 && c <= 43018) || (c >= 43020 && c <= 43042) || (c >= 43072 && c <= 43123) || (c >= 43138 && c <= 43187) || (c >= 43216 && c <= 43225) || (c >= 43264 && c <= 43301) || (c >= 43312 && c <= 43334) || (c >= 43520 && c <= 43560) || (c >= 43584 && c <= 43586) || (c >= 43588 && c <= 43595) || (c >= 43600 && c <= 43609) || (c >= 44032 && c <= 55203) || (c >= 63744 && c <= 64045) || (c >= 64048 && c <= 64106) || (c >= 64112 && c <= 64217) || (c >= 64256 && c <= 64262) || (c >= 64275 && c <= 64279) || c == 64285 || (c >= 64287 && c <= 64296) || (c >= 64298 && c <= 64310) || (c >= 64312 && c <= 64316) || c == 64318 || (c >= 64320 && c <= 64321) || (c >= 64323 && c <= 64324) || (c >= 64326 && c <= 64433) || (c >= 64467 && c <= 64829) || (c >= 64848 && c <= 64911) || (c >= 64914 && c <= 64967) || (c >= 65008 && c <= 65019) || (c >= 65136 && c <= 65140) || (c >= 65142 && c <= 65276) || (c >= 65296 && c <= 65305) || (c >= 65313 && c <= 65338) || (c >= 65345 && c <= 65370) || (c >= 65382 && c <= 65470) || (c >= 65474 && c <= 65479) || (c >= 65482 && c <= 65487) || (c >= 65490 && c <= 65495) || (c >= 65498 && c <= 65500)))
                                    break;
                                pos__g_11++;
                                // Puts the end of the item just past the last accepted character.
                                // After k accepted characters it equals pos__g_8 + k.
                                pos__g_9 = pos__g_11;
                            }
                            // The token covers the item from its first character up to, but not
                            // including, the first rejected position.
                            if (pos__g_9 >= 0)
                                t__g_6 = new NToken(pos__g_8, pos__g_9);
                            var pos__g_10 = pos__g_9;
                            if (pos__g_10 >= 0)
                            {
                                // After the item, s and then delimiter must both match, and
                                // delimiter's end becomes the step result. Every item, the last
                                // one included, therefore needs a delimiter before the closing
                                // brace.
                                var pos__g_13 = __GENERATED_PEG__RULE__s__(pos__g_10, text);
                                stepResult__g_3 = pos__g_13 < 0 ? -1 : __GENERATED_PEG__RULE__delimiter__(pos__g_13, text);
                            }
                            else
                                stepResult__g_3 = -1;
                        }
                        else
                            stepResult__g_3 = -1;
                        // A failed step ends the loop but not the rule. Whether the rule succeeds
                        // then depends only on close_brace at pos__g_7.
                        if (stepResult__g_3 < 0)
                            break;
                        opt__res__g_1.Add(t__g_6);
                        // Continues the next iteration just past this item's delimiter.
                        pos__g_7 = stepResult__g_3;
                    }
                    var pos__g_14 = pos__g_7;
                    // The closing brace is required where the last complete item ended. If the
                    // final item lacks a delimiter, pos__g_7 is still at that item's start, so
                    // close_brace is tried there.
                    res__g_15 = pos__g_14 < 0 ? -1 : __GENERATED_PEG__RULE__close_brace__(pos__g_14, text);
                }
                else
                    res__g_15 = -1;
                // Both success and failure are cached under this start position; a failure is
                // stored as a negative end.
                __GENERATED_PEG__Memeoize_Pos__block_action_list__ = pos;
                __GENERATED_PEG__Memeoize_End__block_action_list__ = res__g_15;
                // Only on success are the tokens turned into Actions and cached. On failure the
                // stored result is kept, and MaxRollback is raised to pos only if pos is greater,
                // so it tracks the furthest start at which this rule failed. An empty block such
                // as "{}" gives block_action_list an empty list.
                if (res__g_15 >= 0)
                {
                    result = block_action_list(opt__res__g_1);
                    __GENERATED_PEG__Memeoize_Res__block_action_list__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___block_action_list__ < pos)
                    __GENERATED_PEG__MaxRollback___block_action_list__ = pos;
            }
            // The caller compares this value with zero; any negative value means no match, and the
            // text is not consumed.
            return res__g_15;
        }

        /// <summary>
        /// Matches slash and then delim_action_list. It returns the end position of
        /// delim_action_list and passes on the Actions it built.
        /// </summary>
        private int __GENERATED_PEG__RULE__simple_action_list__(int pos, string text, ref Actions result)
        {
            // A local buffer, so the caller's result is only overwritten after the whole rule has
            // matched.
            Actions actions__g_2 = null;
            int res__g_1;
            // Cache hit, with the same meaning as in block_action_list: a negative cached end
            // leaves result untouched.
            if (__GENERATED_PEG__Memeoize_Pos__simple_action_list__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__simple_action_list__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__simple_action_list__;
                res__g_1 = __GENERATED_PEG__Memeoize_End__simple_action_list__;
            }
            else
            {
                var pos__g_3 = __GENERATED_PEG__RULE__slash__(pos, text);
                // delim_action_list is only tried when slash matched; otherwise the rule fails
                // with -1 at once.
                res__g_1 = pos__g_3 < 0 ? -1 : __GENERATED_PEG__RULE__delim_action_list__(pos__g_3, text, ref actions__g_2);
                // Records the outcome for this start position whether it succeeded or failed.
                __GENERATED_PEG__Memeoize_Pos__simple_action_list__ = pos;
                __GENERATED_PEG__Memeoize_End__simple_action_list__ = res__g_1;
                if (res__g_1 >= 0)
                {
                    // Copies the parsed list out and caches it alongside the end position.
                    result = actions__g_2;
                    __GENERATED_PEG__Memeoize_Res__simple_action_list__ = result;
                }
                else if (__GENERATED_PEG__MaxRollback___simple_action_list__ < pos)
                    __GENERATED_PEG__MaxRollback___simple_action_list__ = pos;
            }
            return res__g_1;
        }
    }
} /* end of namespace Nemerle.Statechart */
