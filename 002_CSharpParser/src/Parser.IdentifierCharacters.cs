/*
 * Recognizes single characters that may appear in C# identifiers and dispatches Unicode escape
 * sequences, as methods of the partial Parser class. Each rule takes the source text and a start
 * index, and returns the index just past what it matched. The two character rules consume exactly
 * one UTF-16 code unit. They return -1 when input has ended or the code unit is outside their
 * range table. The escape rule is an ordered choice: it tries the lower-case u alternative first
 * and falls back to the upper-case U one at the same position. None of these methods reads or
 * writes fields, so each result depends only on the arguments and calls may come in any order.
 */
namespace CSharpParser
{
  public partial class Parser
  {
    // identifierPartCharacters:
    //     letterCharacter
    //   | decimalDigitCharacter
    //   | connectingCharacter
    //   | combiningCharacter
    //   | formattingCharacter
    private int __GENERATED_PEG__RULE__identifierPartCharacters__(int pos, string text)
    {
      // Placeholder only. The character is read from the text after the bounds check below, before
      // any comparison uses it, so this zero is never tested against the ranges. When input has
      // ended, this variable is simply never used.
      var character = (char)0;
      // -1 is the failure signal and survives to the return unless the range test succeeds. A
      // successful result is always pos + 1, which is at least 1 whenever pos is non-negative, so
      // success and failure can never be confused. Callers can therefore test the result with >=
      // 0.
      var result = -1;
      // Working copy of the start index. The int argument is passed by value, so advancing this
      // copy never moves the caller's position. A failed match therefore needs no explicit
      // backtracking: the caller can simply try another rule from the same pos.
      var currentPos = pos;
      // End-of-input guard. When pos equals or exceeds text.Length, the rule fails with -1 without
      // reading, for example pos 4 in "abcd". The check does not cover a negative pos: it passes
      // this test and makes the indexing below throw IndexOutOfRangeException, so callers must
      // keep 0 <= pos. A null text throws NullReferenceException at the Length access.
      if (currentPos < text.Length)
      {
        // Only one UTF-16 code unit is examined. A character outside the Basic Multilingual Plane
        // is stored as two surrogate code units. No range in the table below reaches the surrogate
        // values, since the table jumps from 55203 to 63744. Such a character therefore never
        // matches this rule, whichever of its two halves is at pos.
        character = text[currentPos];
        // The increment happens before the test. On success, currentPos already holds the index
        // just past the matched character and can be returned directly. On failure the advanced
        // value is simply discarded, because result stays -1 and the caller never sees currentPos.
        currentPos++;
        // Membership test against a table of inclusive ranges and single values joined by ||.
        // Because && binds tighter than ||, each "x >= a && x <= b" pair forms one range without
        // parentheses. Evaluation stops at the first range that holds, so ASCII digits, letters
        // and '_' are decided within the first few comparisons. Unlike the start-character table
        // below, this one accepts '0'..'9'. Example: pos 0 in "9x" reads '9', matches the first
        // range, and the rule returns 1.
        if (
          character >= '0' && character <= '9' || character >= 'A' && character <= 'Z' || character == '_' || 
          character >= 'a' && character <= 'z' || character == (char)170 || character == (char)181 || 
          character == (char)186 || character >= (char)192 && character <= (char)214 || 
          character >= (char)216 && character <= (char)246 || character >= (char)248 && character <= (char)705 || 
          character >= (char)710 && character <= (char)721 || character >= (char)736 && character <= (char)740 || 
          character == (char)748 || character == (char)750 || 
          character >= (char)768 && character <= (char)884 || character >= (char)886 && character <= (char)887 || 
          character >= (char)890 && character <= (char)893 || character == (char)902 || 
          character >= (char)904 && character <= (char)906 || character == (char)908 || 
          character >= (char)910 && character <= (char)929 || character >= (char)931 && character <= (char)1013 || 
          character >= (char)1015 && character <= (char)1153 || character >= (char)1155 && character <= (char)1159 || 
          character >= (char)1162 && character <= (char)1315 || character >= (char)1329 && character <= (char)1366 || 
          character == (char)1369 || character >= (char)1377 && character <= (char)1415 || 
          character >= (char)1425 && character <= (char)1469 || character == (char)1471 || 
          character >= (char)1473 && character <= (char)1474 || character >= (char)1476 && character <= (char)1477 || 
          character == (char)1479 || character >= (char)1488 && character <= (char)1514 || 
          character >= (char)1520 && character <= (char)1522 || character >= (char)1536 && character <= (char)1539 || 
          character >= (char)1552 && character <= (char)1562 || character >= (char)1569 && character <= (char)1630 || 
          character >= (char)1632 && character <= (char)1641 || character >= (char)1646 && character <= (char)1747 || 
          character >= (char)1749 && character <= (char)1757 || character >= (char)1759 && character <= (char)1768 || 
          character >= (char)1770 && character <= (char)1788 || character == (char)1791 || 
          character >= (char)1807 && character <= (char)1866 || character >= (char)1869 && character <= (char)1969 || 
          character >= (char)1984 && character <= (char)2037 || character == (char)2042 || 
          character >= (char)2305 && character <= (char)2361 || character >= (char)2364 && character <= (char)2381 || 
          character >= (char)2384 && character <= (char)2388 || character >= (char)2392 && character <= (char)2403 || 
          character >= (char)2406 && character <= (char)2415 || character >= (char)2417 && character <= (char)2418 || 
          character >= (char)2427 && character <= (char)2431 || character >= (char)2433 && character <= (char)2435 || 
          character >= (char)2437 && character <= (char)2444 || character >= (char)2447 && character <= (char)2448 || 
          character >= (char)2451 && character <= (char)2472 || character >= (char)2474 && character <= (char)2480 || 
          character == (char)2482 || character >= (char)2486 && character <= (char)2489 || 
          character >= (char)2492 && character <= (char)2500 || character >= (char)2503 && character <= (char)2504 || 
          character >= (char)2507 && character <= (char)2510 || character == (char)2519 || 
          character >= (char)2524 && character <= (char)2525 || character >= (char)2527 && character <= (char)2531 || 
          character >= (char)2534 && character <= (char)2545 || character >= (char)2561 && character <= (char)2563 || 
          character >= (char)2565 && character <= (char)2570 || character >= (char)2575 && character <= (char)2576 || 
          character >= (char)2579 && character <= (char)2600 || character >= (char)2602 && character <= (char)2608 || 
          character >= (char)2610 && character <= (char)2611 || character >= (char)2613 && character <= (char)2614 || 
          character >= (char)2616 && character <= (char)2617 || character == (char)2620 || 
          character >= (char)2622 && character <= (char)2626 || character >= (char)2631 && character <= (char)2632 || 
          character >= (char)2635 && character <= (char)2637 || character == (char)2641 || 
          character >= (char)2649 && character <= (char)2652 || character == (char)2654 || 
          character >= (char)2662 && character <= (char)2677 || character >= (char)2689 && character <= (char)2691 || 
          character >= (char)2693 && character <= (char)2701 || character >= (char)2703 && character <= (char)2705 || 
          character >= (char)2707 && character <= (char)2728 || character >= (char)2730 && character <= (char)2736 || 
          character >= (char)2738 && character <= (char)2739 || character >= (char)2741 && character <= (char)2745 || 
          character >= (char)2748 && character <= (char)2757 || character >= (char)2759 && character <= (char)2761 || 
          character >= (char)2763 && character <= (char)2765 || character == (char)2768 || 
          character >= (char)2784 && character <= (char)2787 || character >= (char)2790 && character <= (char)2799 || 
          character >= (char)2817 && character <= (char)2819 || character >= (char)2821 && character <= (char)2828 || 
          character >= (char)2831 && character <= (char)2832 || character >= (char)2835 && character <= (char)2856 || 
          character >= (char)2858 && character <= (char)2864 || character >= (char)2866 && character <= (char)2867 || 
          character >= (char)2869 && character <= (char)2873 || character >= (char)2876 && character <= (char)2884 || 
          character >= (char)2887 && character <= (char)2888 || character >= (char)2891 && character <= (char)2893 || 
          character >= (char)2902 && character <= (char)2903 || character >= (char)2908 && character <= (char)2909 || 
          character >= (char)2911 && character <= (char)2915 || character >= (char)2918 && character <= (char)2927 || 
          character == (char)2929 || character >= (char)2946 && character <= (char)2947 || 
          character >= (char)2949 && character <= (char)2954 || character >= (char)2958 && character <= (char)2960 || 
          character >= (char)2962 && character <= (char)2965 || character >= (char)2969 && character <= (char)2970 || 
          character == (char)2972 || character >= (char)2974 && character <= (char)2975 || 
          character >= (char)2979 && character <= (char)2980 || character >= (char)2984 && character <= (char)2986 || 
          character >= (char)2990 && character <= (char)3001 || character >= (char)3006 && character <= (char)3010 || 
          character >= (char)3014 && character <= (char)3016 || character >= (char)3018 && character <= (char)3021 || 
          character == (char)3024 || character == (char)3031 || 
          character >= (char)3046 && character <= (char)3055 || character >= (char)3073 && character <= (char)3075 || 
          character >= (char)3077 && character <= (char)3084 || character >= (char)3086 && character <= (char)3088 || 
          character >= (char)3090 && character <= (char)3112 || character >= (char)3114 && character <= (char)3123 || 
          character >= (char)3125 && character <= (char)3129 || character >= (char)3133 && character <= (char)3140 || 
          character >= (char)3142 && character <= (char)3144 || character >= (char)3146 && character <= (char)3149 || 
          character >= (char)3157 && character <= (char)3158 || character >= (char)3160 && character <= (char)3161 || 
          character >= (char)3168 && character <= (char)3171 || character >= (char)3174 && character <= (char)3183 || 
          character >= (char)3202 && character <= (char)3203 || character >= (char)3205 && character <= (char)3212 || 
          character >= (char)3214 && character <= (char)3216 || character >= (char)3218 && character <= (char)3240 || 
          character >= (char)3242 && character <= (char)3251 || character >= (char)3253 && character <= (char)3257 || 
          character >= (char)3260 && character <= (char)3268 || character >= (char)3270 && character <= (char)3272 || 
          character >= (char)3274 && character <= (char)3277 || character >= (char)3285 && character <= (char)3286 || 
          character == (char)3294 || character >= (char)3296 && character <= (char)3299 || 
          character >= (char)3302 && character <= (char)3311 || character >= (char)3330 && character <= (char)3331 || 
          character >= (char)3333 && character <= (char)3340 || character >= (char)3342 && character <= (char)3344 || 
          character >= (char)3346 && character <= (char)3368 || character >= (char)3370 && character <= (char)3385 || 
          character >= (char)3389 && character <= (char)3396 || character >= (char)3398 && character <= (char)3400 || 
          character >= (char)3402 && character <= (char)3405 || character == (char)3415 || 
          character >= (char)3424 && character <= (char)3427 || character >= (char)3430 && character <= (char)3439 || 
          character >= (char)3450 && character <= (char)3455 || character >= (char)3458 && character <= (char)3459 || 
          character >= (char)3461 && character <= (char)3478 || character >= (char)3482 && character <= (char)3505 || 
          character >= (char)3507 && character <= (char)3515 || character == (char)3517 || 
          character >= (char)3520 && character <= (char)3526 || character == (char)3530 || 
          character >= (char)3535 && character <= (char)3540 || character == (char)3542 || 
          character >= (char)3544 && character <= (char)3551 || character >= (char)3570 && character <= (char)3571 || 
          character >= (char)3585 && character <= (char)3642 || character >= (char)3648 && character <= (char)3662 || 
          character >= (char)3664 && character <= (char)3673 || character >= (char)3713 && character <= (char)3714 || 
          character == (char)3716 || character >= (char)3719 && character <= (char)3720 || 
          character == (char)3722 || character == (char)3725 || 
          character >= (char)3732 && character <= (char)3735 || character >= (char)3737 && character <= (char)3743 || 
          character >= (char)3745 && character <= (char)3747 || character == (char)3749 || 
          character == (char)3751 || character >= (char)3754 && character <= (char)3755 || 
          character >= (char)3757 && character <= (char)3769 || character >= (char)3771 && character <= (char)3773 || 
          character >= (char)3776 && character <= (char)3780 || character == (char)3782 || 
          character >= (char)3784 && character <= (char)3789 || character >= (char)3792 && character <= (char)3801 || 
          character >= (char)3804 && character <= (char)3805 || character == (char)3840 || 
          character >= (char)3864 && character <= (char)3865 || character >= (char)3872 && character <= (char)3881 || 
          character == (char)3893 || character == (char)3895 || character == (char)3897 || 
          character >= (char)3902 && character <= (char)3911 || character >= (char)3913 && character <= (char)3948 || 
          character >= (char)3953 && character <= (char)3972 || character >= (char)3974 && character <= (char)3979 || 
          character >= (char)3984 && character <= (char)3991 || character >= (char)3993 && character <= (char)4028 || 
          character == (char)4038 || character >= (char)4096 && character <= (char)4169 || 
          character >= (char)4176 && character <= (char)4249 || character >= (char)4256 && character <= (char)4293 || 
          character >= (char)4304 && character <= (char)4346 || character == (char)4348 || 
          character >= (char)4352 && character <= (char)4441 || character >= (char)4447 && character <= (char)4514 || 
          character >= (char)4520 && character <= (char)4601 || character >= (char)4608 && character <= (char)4680 || 
          character >= (char)4682 && character <= (char)4685 || character >= (char)4688 && character <= (char)4694 || 
          character == (char)4696 || character >= (char)4698 && character <= (char)4701 || 
          character >= (char)4704 && character <= (char)4744 || character >= (char)4746 && character <= (char)4749 || 
          character >= (char)4752 && character <= (char)4784 || character >= (char)4786 && character <= (char)4789 || 
          character >= (char)4792 && character <= (char)4798 || character == (char)4800 || 
          character >= (char)4802 && character <= (char)4805 || character >= (char)4808 && character <= (char)4822 || 
          character >= (char)4824 && character <= (char)4880 || character >= (char)4882 && character <= (char)4885 || 
          character >= (char)4888 && character <= (char)4954 || character == (char)4959 || 
          character >= (char)4992 && character <= (char)5007 || character >= (char)5024 && character <= (char)5108 || 
          character >= (char)5121 && character <= (char)5740 || character >= (char)5743 && character <= (char)5750 || 
          character >= (char)5761 && character <= (char)5786 || character >= (char)5792 && character <= (char)5866 || 
          character >= (char)5870 && character <= (char)5872 || character >= (char)5888 && character <= (char)5900 || 
          character >= (char)5902 && character <= (char)5908 || character >= (char)5920 && character <= (char)5940 || 
          character >= (char)5952 && character <= (char)5971 || character >= (char)5984 && character <= (char)5996 || 
          character >= (char)5998 && character <= (char)6000 || character >= (char)6002 && character <= (char)6003 || 
          character >= (char)6016 && character <= (char)6099 || character == (char)6103 || 
          character >= (char)6108 && character <= (char)6109 || character >= (char)6112 && character <= (char)6121 || 
          character >= (char)6155 && character <= (char)6157 || character >= (char)6160 && character <= (char)6169 || 
          character >= (char)6176 && character <= (char)6263 || character >= (char)6272 && character <= (char)6314 || 
          character >= (char)6400 && character <= (char)6428 || character >= (char)6432 && character <= (char)6443 || 
          character >= (char)6448 && character <= (char)6459 || character >= (char)6470 && character <= (char)6509 || 
          character >= (char)6512 && character <= (char)6516 || character >= (char)6528 && character <= (char)6569 || 
          character >= (char)6576 && character <= (char)6601 || character >= (char)6608 && character <= (char)6617 || 
          character >= (char)6656 && character <= (char)6683 || character >= (char)6912 && character <= (char)6987 || 
          character >= (char)6992 && character <= (char)7001 || character >= (char)7019 && character <= (char)7027 || 
          character >= (char)7040 && character <= (char)7082 || character >= (char)7086 && character <= (char)7097 || 
          character >= (char)7168 && character <= (char)7223 || character >= (char)7232 && character <= (char)7241 || 
          character >= (char)7245 && character <= (char)7293 || character >= (char)7424 && character <= (char)7654 || 
          character >= (char)7678 && character <= (char)7957 || character >= (char)7960 && character <= (char)7965 || 
          character >= (char)7968 && character <= (char)8005 || character >= (char)8008 && character <= (char)8013 || 
          character >= (char)8016 && character <= (char)8023 || character == (char)8025 || 
          character == (char)8027 || character == (char)8029 || 
          character >= (char)8031 && character <= (char)8061 || character >= (char)8064 && character <= (char)8116 || 
          character >= (char)8118 && character <= (char)8124 || character == (char)8126 || 
          character >= (char)8130 && character <= (char)8132 || character >= (char)8134 && character <= (char)8140 || 
          character >= (char)8144 && character <= (char)8147 || character >= (char)8150 && character <= (char)8155 || 
          character >= (char)8160 && character <= (char)8172 || character >= (char)8178 && character <= (char)8180 || 
          character >= (char)8182 && character <= (char)8188 || character >= (char)8203 && character <= (char)8207 || 
          character >= (char)8234 && character <= (char)8238 || character >= (char)8255 && character <= (char)8256 || 
          character == (char)8276 || character >= (char)8288 && character <= (char)8292 || 
          character >= (char)8298 && character <= (char)8303 || character == (char)8305 || 
          character == (char)8319 || character >= (char)8336 && character <= (char)8340 || 
          character >= (char)8400 && character <= (char)8412 || character == (char)8417 || 
          character >= (char)8421 && character <= (char)8432 || character == (char)8450 || 
          character == (char)8455 || character >= (char)8458 && character <= (char)8467 || 
          character == (char)8469 || character >= (char)8473 && character <= (char)8477 || 
          character == (char)8484 || character == (char)8486 || character == (char)8488 || 
          character >= (char)8490 && character <= (char)8493 || character >= (char)8495 && character <= (char)8505 || 
          character >= (char)8508 && character <= (char)8511 || character >= (char)8517 && character <= (char)8521 || 
          character == (char)8526 || character >= (char)8544 && character <= (char)8584 || 
          character >= (char)11264 && character <= (char)11310 || character >= (char)11312 && character <= (char)11358 || 
          character >= (char)11360 && character <= (char)11375 || character >= (char)11377 && character <= (char)11389 || 
          character >= (char)11392 && character <= (char)11492 || character >= (char)11520 && character <= (char)11557 || 
          character >= (char)11568 && character <= (char)11621 || character == (char)11631 || 
          character >= (char)11648 && character <= (char)11670 || character >= (char)11680 && character <= (char)11686 || 
          character >= (char)11688 && character <= (char)11694 || character >= (char)11696 && character <= (char)11702 || 
          character >= (char)11704 && character <= (char)11710 || character >= (char)11712 && character <= (char)11718 || 
          character >= (char)11720 && character <= (char)11726 || character >= (char)11728 && character <= (char)11734 || 
          character >= (char)11736 && character <= (char)11742 || character >= (char)11744 && character <= (char)11775 || 
          character == (char)11823 || character >= (char)12293 && character <= (char)12295 || 
          character >= (char)12321 && character <= (char)12335 || character >= (char)12337 && character <= (char)12341 || 
          character >= (char)12344 && character <= (char)12348 || character >= (char)12353 && character <= (char)12438 || 
          character >= (char)12441 && character <= (char)12442 || character >= (char)12445 && character <= (char)12447 || 
          character >= (char)12449 && character <= (char)12538 || character >= (char)12540 && character <= (char)12543 || 
          character >= (char)12549 && character <= (char)12589 || character >= (char)12593 && character <= (char)12686 || 
          character >= (char)12704 && character <= (char)12727 || character >= (char)12784 && character <= (char)12799 || 
          character >= (char)13312 && character <= (char)19893 || character >= (char)19968 && character <= (char)40899 || 
          character >= (char)40960 && character <= (char)42124 || character >= (char)42240 && character <= (char)42508 || 
          character >= (char)42512 && character <= (char)42539 || character >= (char)42560 && character <= (char)42591 || 
          character >= (char)42594 && character <= (char)42607 || character >= (char)42620 && character <= (char)42621 || 
          character >= (char)42623 && character <= (char)42647 || character >= (char)42775 && character <= (char)42783 || 
          character >= (char)42786 && character <= (char)42888 || character >= (char)42891 && character <= (char)42892 || 
          character >= (char)43003 && character <= (char)43047 || character >= (char)43072 && character <= (char)43123 || 
          character >= (char)43136 && character <= (char)43204 || character >= (char)43216 && character <= (char)43225 || 
          character >= (char)43264 && character <= (char)43309 || character >= (char)43312 && character <= (char)43347 || 
          character >= (char)43520 && character <= (char)43574 || character >= (char)43584 && character <= (char)43597 || 
          character >= (char)43600 && character <= (char)43609 || character >= (char)44032 && character <= (char)55203 || 
          character >= (char)63744 && character <= (char)64045 || character >= (char)64048 && character <= (char)64106 || 
          character >= (char)64112 && character <= (char)64217 || character >= (char)64256 && character <= (char)64262 || 
          character >= (char)64275 && character <= (char)64279 || character >= (char)64285 && character <= (char)64296 || 
          character >= (char)64298 && character <= (char)64310 || character >= (char)64312 && character <= (char)64316 || 
          character == (char)64318 || character >= (char)64320 && character <= (char)64321 || 
          character >= (char)64323 && character <= (char)64324 || character >= (char)64326 && character <= (char)64433 || 
          character >= (char)64467 && character <= (char)64829 || character >= (char)64848 && character <= (char)64911 || 
          character >= (char)64914 && character <= (char)64967 || character >= (char)65008 && character <= (char)65019 || 
          character >= (char)65024 && character <= (char)65039 || character >= (char)65056 && character <= (char)65062 || 
          character >= (char)65075 && character <= (char)65076 || character >= (char)65101 && character <= (char)65103 || 
          character >= (char)65136 && character <= (char)65140 || character >= (char)65142 && character <= (char)65276 || 
          character == (char)65279 || character >= (char)65296 && character <= (char)65305 || 
          character >= (char)65313 && character <= (char)65338 || character == (char)65343 || 
          character >= (char)65345 && character <= (char)65370 || character >= (char)65382 && character <= (char)65470 || 
          character >= (char)65474 && character <= (char)65479 || character >= (char)65482 && character <= (char)65487 || 
          character >= (char)65490 && character <= (char)65495 || character >= (char)65498 && character <= (char)65500 || 
          character >= (char)65529 && character <= (char)65531
        )
        {
          // Success stores the index after the single consumed character. Example: pos 2 in "ab_c"
          // reads '_', which matches, so 3 is stored. Calling again from 3 reads 'c' and gives 4.
          // A call from 4 fails at the guard, because 4 equals text.Length.
          result = currentPos;
        }
      }
      // Only two values are possible: -1 for end of text or a code unit outside the table, or
      // exactly pos + 1. Callers can use a plain >= 0 test for success, the same test the escape
      // rule applies to its own alternatives.
      return result;
    }

    // escapedIdentifierStartCharacter:
    //     letterCharacter
    //   | '_'
    private int __GENERATED_PEG__RULE__escapedIdentifierStartCharacter__(int pos, string text)
    {
      // Placeholder as in the part-character rule. It is overwritten from the text before any
      // range comparison reads it, and is never used when the guard fails.
      var character = (char)0;
      // -1 marks failure and is kept unless the range test succeeds. The possible results are
      // again -1 or pos + 1, so a match here is never reported as 0 for a non-negative pos.
      var result = -1;
      // Local copy of pos that is advanced here. The caller's index is untouched when this rule
      // fails, so the caller can try another rule from the same place.
      var currentPos = pos;
      // Guard against reading past the end: pos at or beyond text.Length fails with -1 without
      // indexing. As in the part-character rule, a negative pos passes this check and makes the
      // indexing throw IndexOutOfRangeException. A null text throws at the Length access.
      if (currentPos < text.Length)
      {
        // Reads one UTF-16 code unit. As with the part table, no range below reaches the surrogate
        // values, so a character stored as a surrogate pair cannot be matched here by its first
        // half.
        character = text[currentPos];
        // Advances before the test so that currentPos is already the value to return when the test
        // passes. When the test fails, the increment has no effect on the outcome.
        currentPos++;
        // Start-character table, tested with the same || of inclusive ranges. It begins at 'A'
        // rather than '0', so a digit is rejected: "9x" at pos 0 yields -1 while "x9" yields 1.
        // '_' is listed explicitly, matching the '_' alternative in the grammar comment above.
        // Several ranges are narrower than in the part table, for example 880..884 here against
        // 768..884 there. Some code units may therefore continue an identifier but cannot start
        // one.
        if (
          character >= 'A' && character <= 'Z' || character == '_' || character >= 'a' && character <= 'z' || 
          character == (char)170 || character == (char)181 || character == (char)186 || 
          character >= (char)192 && character <= (char)214 || character >= (char)216 && character <= (char)246 || 
          character >= (char)248 && character <= (char)705 || character >= (char)710 && character <= (char)721 || 
          character >= (char)736 && character <= (char)740 || character == (char)748 || character == (char)750 || 
          character >= (char)880 && character <= (char)884 || character >= (char)886 && character <= (char)887 || 
          character >= (char)890 && character <= (char)893 || character == (char)902 || 
          character >= (char)904 && character <= (char)906 || character == (char)908 || 
          character >= (char)910 && character <= (char)929 || character >= (char)931 && character <= (char)1013 || 
          character >= (char)1015 && character <= (char)1153 || character >= (char)1162 && character <= (char)1315 || 
          character >= (char)1329 && character <= (char)1366 || character == (char)1369 || 
          character >= (char)1377 && character <= (char)1415 || character >= (char)1488 && character <= (char)1514 || 
          character >= (char)1520 && character <= (char)1522 || character >= (char)1569 && character <= (char)1610 || 
          character >= (char)1646 && character <= (char)1647 || character >= (char)1649 && character <= (char)1747 || 
          character == (char)1749 || character >= (char)1765 && character <= (char)1766 || 
          character >= (char)1774 && character <= (char)1775 || character >= (char)1786 && character <= (char)1788 || 
          character == (char)1791 || character == (char)1808 || 
          character >= (char)1810 && character <= (char)1839 || character >= (char)1869 && character <= (char)1957 || 
          character == (char)1969 || character >= (char)1994 && character <= (char)2026 || 
          character >= (char)2036 && character <= (char)2037 || character == (char)2042 || 
          character >= (char)2308 && character <= (char)2361 || character == (char)2365 || character == (char)2384 || 
          character >= (char)2392 && character <= (char)2401 || character >= (char)2417 && character <= (char)2418 || 
          character >= (char)2427 && character <= (char)2431 || character >= (char)2437 && character <= (char)2444 || 
          character >= (char)2447 && character <= (char)2448 || character >= (char)2451 && character <= (char)2472 || 
          character >= (char)2474 && character <= (char)2480 || character == (char)2482 || 
          character >= (char)2486 && character <= (char)2489 || character == (char)2493 || character == (char)2510 || 
          character >= (char)2524 && character <= (char)2525 || character >= (char)2527 && character <= (char)2529 || 
          character >= (char)2544 && character <= (char)2545 || character >= (char)2565 && character <= (char)2570 || 
          character >= (char)2575 && character <= (char)2576 || character >= (char)2579 && character <= (char)2600 || 
          character >= (char)2602 && character <= (char)2608 || character >= (char)2610 && character <= (char)2611 || 
          character >= (char)2613 && character <= (char)2614 || character >= (char)2616 && character <= (char)2617 || 
          character >= (char)2649 && character <= (char)2652 || character == (char)2654 || 
          character >= (char)2674 && character <= (char)2676 || character >= (char)2693 && character <= (char)2701 || 
          character >= (char)2703 && character <= (char)2705 || character >= (char)2707 && character <= (char)2728 || 
          character >= (char)2730 && character <= (char)2736 || character >= (char)2738 && character <= (char)2739 || 
          character >= (char)2741 && character <= (char)2745 || character == (char)2749 || character == (char)2768 || 
          character >= (char)2784 && character <= (char)2785 || character >= (char)2821 && character <= (char)2828 || 
          character >= (char)2831 && character <= (char)2832 || character >= (char)2835 && character <= (char)2856 || 
          character >= (char)2858 && character <= (char)2864 || character >= (char)2866 && character <= (char)2867 || 
          character >= (char)2869 && character <= (char)2873 || character == (char)2877 || 
          character >= (char)2908 && character <= (char)2909 || character >= (char)2911 && character <= (char)2913 || 
          character == (char)2929 || character == (char)2947 || 
          character >= (char)2949 && character <= (char)2954 || character >= (char)2958 && character <= (char)2960 || 
          character >= (char)2962 && character <= (char)2965 || character >= (char)2969 && character <= (char)2970 || 
          character == (char)2972 || character >= (char)2974 && character <= (char)2975 || 
          character >= (char)2979 && character <= (char)2980 || character >= (char)2984 && character <= (char)2986 || 
          character >= (char)2990 && character <= (char)3001 || character == (char)3024 || 
          character >= (char)3077 && character <= (char)3084 || character >= (char)3086 && character <= (char)3088 || 
          character >= (char)3090 && character <= (char)3112 || character >= (char)3114 && character <= (char)3123 || 
          character >= (char)3125 && character <= (char)3129 || character == (char)3133 || 
          character >= (char)3160 && character <= (char)3161 || character >= (char)3168 && character <= (char)3169 || 
          character >= (char)3205 && character <= (char)3212 || character >= (char)3214 && character <= (char)3216 || 
          character >= (char)3218 && character <= (char)3240 || character >= (char)3242 && character <= (char)3251 || 
          character >= (char)3253 && character <= (char)3257 || character == (char)3261 || character == (char)3294 || 
          character >= (char)3296 && character <= (char)3297 || character >= (char)3333 && character <= (char)3340 || 
          character >= (char)3342 && character <= (char)3344 || character >= (char)3346 && character <= (char)3368 || 
          character >= (char)3370 && character <= (char)3385 || character == (char)3389 || 
          character >= (char)3424 && character <= (char)3425 || character >= (char)3450 && character <= (char)3455 || 
          character >= (char)3461 && character <= (char)3478 || character >= (char)3482 && character <= (char)3505 || 
          character >= (char)3507 && character <= (char)3515 || character == (char)3517 || 
          character >= (char)3520 && character <= (char)3526 || character >= (char)3585 && character <= (char)3632 || 
          character >= (char)3634 && character <= (char)3635 || character >= (char)3648 && character <= (char)3654 || 
          character >= (char)3713 && character <= (char)3714 || character == (char)3716 || 
          character >= (char)3719 && character <= (char)3720 || character == (char)3722 || character == (char)3725 || 
          character >= (char)3732 && character <= (char)3735 || character >= (char)3737 && character <= (char)3743 || 
          character >= (char)3745 && character <= (char)3747 || character == (char)3749 || character == (char)3751 || 
          character >= (char)3754 && character <= (char)3755 || character >= (char)3757 && character <= (char)3760 || 
          character >= (char)3762 && character <= (char)3763 || character == (char)3773 || 
          character >= (char)3776 && character <= (char)3780 || character == (char)3782 || 
          character >= (char)3804 && character <= (char)3805 || character == (char)3840 || 
          character >= (char)3904 && character <= (char)3911 || character >= (char)3913 && character <= (char)3948 || 
          character >= (char)3976 && character <= (char)3979 || character >= (char)4096 && character <= (char)4138 || 
          character == (char)4159 || character >= (char)4176 && character <= (char)4181 || 
          character >= (char)4186 && character <= (char)4189 || character == (char)4193 || 
          character >= (char)4197 && character <= (char)4198 || character >= (char)4206 && character <= (char)4208 || 
          character >= (char)4213 && character <= (char)4225 || character == (char)4238 || 
          character >= (char)4256 && character <= (char)4293 || character >= (char)4304 && character <= (char)4346 || 
          character == (char)4348 || character >= (char)4352 && character <= (char)4441 || 
          character >= (char)4447 && character <= (char)4514 || character >= (char)4520 && character <= (char)4601 || 
          character >= (char)4608 && character <= (char)4680 || character >= (char)4682 && character <= (char)4685 || 
          character >= (char)4688 && character <= (char)4694 || character == (char)4696 || 
          character >= (char)4698 && character <= (char)4701 || character >= (char)4704 && character <= (char)4744 || 
          character >= (char)4746 && character <= (char)4749 || character >= (char)4752 && character <= (char)4784 || 
          character >= (char)4786 && character <= (char)4789 || character >= (char)4792 && character <= (char)4798 || 
          character == (char)4800 || character >= (char)4802 && character <= (char)4805 || 
          character >= (char)4808 && character <= (char)4822 || character >= (char)4824 && character <= (char)4880 || 
          character >= (char)4882 && character <= (char)4885 || character >= (char)4888 && character <= (char)4954 || 
          character >= (char)4992 && character <= (char)5007 || character >= (char)5024 && character <= (char)5108 || 
          character >= (char)5121 && character <= (char)5740 || character >= (char)5743 && character <= (char)5750 || 
          character >= (char)5761 && character <= (char)5786 || character >= (char)5792 && character <= (char)5866 || 
          character >= (char)5870 && character <= (char)5872 || character >= (char)5888 && character <= (char)5900 || 
          character >= (char)5902 && character <= (char)5905 || character >= (char)5920 && character <= (char)5937 || 
          character >= (char)5952 && character <= (char)5969 || character >= (char)5984 && character <= (char)5996 || 
          character >= (char)5998 && character <= (char)6000 || character >= (char)6016 && character <= (char)6067 || 
          character == (char)6103 || character == (char)6108 || 
          character >= (char)6176 && character <= (char)6263 || character >= (char)6272 && character <= (char)6312 || 
          character == (char)6314 || character >= (char)6400 && character <= (char)6428 || 
          character >= (char)6480 && character <= (char)6509 || character >= (char)6512 && character <= (char)6516 || 
          character >= (char)6528 && character <= (char)6569 || character >= (char)6593 && character <= (char)6599 || 
          character >= (char)6656 && character <= (char)6678 || character >= (char)6917 && character <= (char)6963 || 
          character >= (char)6981 && character <= (char)6987 || character >= (char)7043 && character <= (char)7072 || 
          character >= (char)7086 && character <= (char)7087 || character >= (char)7168 && character <= (char)7203 || 
          character >= (char)7245 && character <= (char)7247 || character >= (char)7258 && character <= (char)7293 || 
          character >= (char)7424 && character <= (char)7615 || character >= (char)7680 && character <= (char)7957 || 
          character >= (char)7960 && character <= (char)7965 || character >= (char)7968 && character <= (char)8005 || 
          character >= (char)8008 && character <= (char)8013 || character >= (char)8016 && character <= (char)8023 || 
          character == (char)8025 || character == (char)8027 || character == (char)8029 || 
          character >= (char)8031 && character <= (char)8061 || character >= (char)8064 && character <= (char)8116 || 
          character >= (char)8118 && character <= (char)8124 || character == (char)8126 || 
          character >= (char)8130 && character <= (char)8132 || character >= (char)8134 && character <= (char)8140 || 
          character >= (char)8144 && character <= (char)8147 || character >= (char)8150 && character <= (char)8155 || 
          character >= (char)8160 && character <= (char)8172 || character >= (char)8178 && character <= (char)8180 || 
          character >= (char)8182 && character <= (char)8188 || character == (char)8305 || character == (char)8319 || 
          character >= (char)8336 && character <= (char)8340 || character == (char)8450 || character == (char)8455 || 
          character >= (char)8458 && character <= (char)8467 || character == (char)8469 || 
          character >= (char)8473 && character <= (char)8477 || character == (char)8484 || 
          character == (char)8486 || character == (char)8488 || 
          character >= (char)8490 && character <= (char)8493 || character >= (char)8495 && character <= (char)8505 || 
          character >= (char)8508 && character <= (char)8511 || character >= (char)8517 && character <= (char)8521 || 
          character == (char)8526 || character >= (char)8544 && character <= (char)8584 || 
          character >= (char)11264 && character <= (char)11310 || character >= (char)11312 && character <= (char)11358 || 
          character >= (char)11360 && character <= (char)11375 || character >= (char)11377 && character <= (char)11389 || 
          character >= (char)11392 && character <= (char)11492 || character >= (char)11520 && character <= (char)11557 || 
          character >= (char)11568 && character <= (char)11621 || character == (char)11631 || 
          character >= (char)11648 && character <= (char)11670 || character >= (char)11680 && character <= (char)11686 || 
          character >= (char)11688 && character <= (char)11694 || character >= (char)11696 && character <= (char)11702 || 
          character >= (char)11704 && character <= (char)11710 || character >= (char)11712 && character <= (char)11718 || 
          character >= (char)11720 && character <= (char)11726 || character >= (char)11728 && character <= (char)11734 || 
          character >= (char)11736 && character <= (char)11742 || character == (char)11823 || 
          character >= (char)12293 && character <= (char)12295 || character >= (char)12321 && character <= (char)12329 || 
          character >= (char)12337 && character <= (char)12341 || character >= (char)12344 && character <= (char)12348 || 
          character >= (char)12353 && character <= (char)12438 || character >= (char)12445 && character <= (char)12447 || 
          character >= (char)12449 && character <= (char)12538 || character >= (char)12540 && character <= (char)12543 || 
          character >= (char)12549 && character <= (char)12589 || character >= (char)12593 && character <= (char)12686 || 
          character >= (char)12704 && character <= (char)12727 || character >= (char)12784 && character <= (char)12799 || 
          character >= (char)13312 && character <= (char)19893 || character >= (char)19968 && character <= (char)40899 || 
          character >= (char)40960 && character <= (char)42124 || character >= (char)42240 && character <= (char)42508 || 
          character >= (char)42512 && character <= (char)42527 || character >= (char)42538 && character <= (char)42539 || 
          character >= (char)42560 && character <= (char)42591 || character >= (char)42594 && character <= (char)42606 || 
          character >= (char)42623 && character <= (char)42647 || character >= (char)42775 && character <= (char)42783 || 
          character >= (char)42786 && character <= (char)42888 || character >= (char)42891 && character <= (char)42892 || 
          character >= (char)43003 && character <= (char)43009 || character >= (char)43011 && character <= (char)43013 || 
          character >= (char)43015 && character <= (char)43018 || character >= (char)43020 && character <= (char)43042 || 
          character >= (char)43072 && character <= (char)43123 || character >= (char)43138 && character <= (char)43187 || 
          character >= (char)43274 && character <= (char)43301 || character >= (char)43312 && character <= (char)43334 || 
          character >= (char)43520 && character <= (char)43560 || character >= (char)43584 && character <= (char)43586 || 
          character >= (char)43588 && character <= (char)43595 || character >= (char)44032 && character <= (char)55203 || 
          character >= (char)63744 && character <= (char)64045 || character >= (char)64048 && character <= (char)64106 || 
          character >= (char)64112 && character <= (char)64217 || character >= (char)64256 && character <= (char)64262 || 
          character >= (char)64275 && character <= (char)64279 || character == (char)64285 || 
          character >= (char)64287 && character <= (char)64296 || character >= (char)64298 && character <= (char)64310 || 
          character >= (char)64312 && character <= (char)64316 || character == (char)64318 || 
          character >= (char)64320 && character <= (char)64321 || character >= (char)64323 && character <= (char)64324 || 
          character >= (char)64326 && character <= (char)64433 || character >= (char)64467 && character <= (char)64829 || 
          character >= (char)64848 && character <= (char)64911 || character >= (char)64914 && character <= (char)64967 || 
          character >= (char)65008 && character <= (char)65019 || character >= (char)65136 && character <= (char)65140 || 
          character >= (char)65142 && character <= (char)65276 || character >= (char)65313 && character <= (char)65338 || 
          character >= (char)65345 && character <= (char)65370 || character >= (char)65382 && character <= (char)65470 || 
          character >= (char)65474 && character <= (char)65479 || character >= (char)65482 && character <= (char)65487 || 
          character >= (char)65490 && character <= (char)65495 || character >= (char)65498 && character <= (char)65500
        )
        {
          // Match: store the index just past the start character. Example: pos 0 in "_id" reads
          // '_', passes the explicit '_' comparison, and 1 is stored. Any characters that follow
          // would be examined from index 1.
          result = currentPos;
        }
      }
      // Returns -1 or pos + 1. Because the start and part tables differ, one rule cannot stand in
      // for the other. For example, "1a" fails here at pos 0 but succeeds in the part-character
      // rule, which accepts the digit.
      return result;
    }

    // unicodeEscapeSequence:
    //     unicodeEscapeSequence_u
    //   | unicodeEscapeSequence_U
    private int __GENERATED_PEG__RULE__unicodeEscapeSequence__(int pos, string text)
    {
      var result = 0;
      // First alternative of the ordered choice: the lower-case u form is tried at pos. Both
      // alternatives receive the same pos and text, and the int is passed by value. The second
      // alternative therefore starts from the original position, however far the first one read
      // before failing.
      var mresult = __GENERATED_PEG__RULE__unicodeEscapeSequence_u__(pos, text);
      // Any non-negative value, including 0, counts as success. This matches the -1 failure
      // convention used by the character rules in this class. A negative value sends control to
      // the U alternative.
      if (mresult >= 0)
      {
        // Success of the first alternative ends the choice, and the U form is never tried. When
        // both forms could match at the same pos, the u result wins, as in a PEG ordered choice.
        result = mresult;
      }
      else
      {
        // Reached only when the u form returned a negative value. The U form is attempted from the
        // same pos, since nothing was consumed as far as this method is concerned.
        mresult = __GENERATED_PEG__RULE__unicodeEscapeSequence_U__(pos, text);
        // The second alternative's value is passed through unchanged, whether it signals success
        // or failure. If both alternatives fail, this method returns whatever negative value the U
        // rule produced rather than a fixed -1.
        result = mresult;
      }
      // The returned value is the end index from whichever alternative matched first, or the U
      // rule's failure value. Callers can use the same >= 0 test to decide whether an escape
      // sequence starts at pos.
      return result;
    }
  }
}
