/*
 * Parses one state declaration out of a string, starting at a given index, and returns the index
 * just past it, or -1 if there is no match. The state rule first tries the optional attributes
 * rule, then state_key (the literal word "state" followed by the s rule), then a name whose
 * characters all fall in a fixed set of code ranges, then the s rule again and finally stateBody.
 * It then passes the attributes, the name span and the substates to state, which builds the
 * StateNode. Every called rule is treated as having failed when it returns a negative index, and
 * parsed values come back through ref parameters. The state rule keeps a one-entry cache in three
 * Memeoize fields, and it records the furthest start index at which it failed in a MaxRollback
 * field.
 */
using System.Collections.Generic;

using Nemerle.Core;
using Nemerle.Peg;

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    /// <summary>
    /// Returns the index just past the matched state declaration, or a negative value if there is
    /// none. On success it writes the StateNode to result. On failure it leaves result as the
    /// caller passed it in, both for a fresh parse and for a cached one.
    /// </summary>
    private int __GENERATED_PEG__RULE__state__(int pos, string text, ref StateNode result)
    {
      // Holds the character under test during the name scan. The zero start value is always
      // overwritten before it is read.
      char chr = '\0';
      // Gets Some or None after the attributes attempt, so state always receives a value even when
      // no attributes were present.
      option<List<StateAttribute>> attributes = null;
      // Stays at its default value unless a name is matched. It is only read when the parse
      // succeeds, and by then it has been set.
      NToken substate_name = default(NToken);
      // Filled through ref by stateBody. It may hold nothing useful if stateBody fails, but it is
      // read only on success.
      List<StateNode> substates = null;
      int res;
      // The cache holds a single start index for this rule. Asking again at the same index reuses
      // the stored outcome and re-parses nothing, while asking at any other index parses again and
      // replaces the cache.
      if (__GENERATED_PEG__Memeoize_Pos__state__ == pos)
      {
        // A cached negative end means the earlier try failed, so result is left alone and only the
        // failure index is returned.
        if (__GENERATED_PEG__Memeoize_End__state__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__state__;
        // Returns the cached end, whether that is a success index or a failure marker.
        res = __GENERATED_PEG__Memeoize_End__state__;
      }
      else
      {
        // The attributes rule puts the parsed list into this variable. Its value counts only if
        // the rule returns a non-negative end.
        List<StateAttribute> attributeList = null;
        // Attributes are optional. A failure here does not fail the state rule; parsing just goes
        // on from the original index.
        int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
        int afterAttributes;
        if (attributesEnd >= 0)
        {
          // Wraps the parsed list and moves parsing on to the index just past the attributes.
          attributes = new option<List<StateAttribute>>.Some(attributeList);
          afterAttributes = attributesEnd;
        }
        else
        {
          // With no attributes, the shared None constant is used and the keyword search starts
          // back at pos. For example, with pos = 10 and a failing attributes rule, state_key is
          // tried at 10.
          attributes = option<List<StateAttribute>>.None._N_constant_object;
          afterAttributes = pos;
        }

        int bodyEnd;
        // The index checked here is either a successful attributes end or pos itself, so this
        // branch holds whenever the caller passed a non-negative start.
        if (afterAttributes >= 0)
        {
          // Needs the word "state" and a successful s match. keyEnd is the index just past both,
          // and that is where the name must begin.
          int keyEnd = __GENERATED_PEG__RULE__state_key__(afterAttributes, text);
          if (keyEnd >= 0)
          {
            // Stays -1 unless at least one name character is accepted. The check after the scan
            // relies on this to decide whether a name was found.
            int nameEnd = -1;
            int cur = keyEnd;
            // Running out of text right after the keyword leaves nameEnd at -1, so the declaration
            // fails rather than producing an empty name.
            if (cur < text.Length)
            {
              chr = text[cur];
              cur++;
              // The first name character must fall in one of these code ranges. cur has already
              // moved past it, so when it is accepted, nameEnd points just after it.
              if (chr == 36 || chr == 42 || chr == 45 || chr >= 48 && chr <= 57 ||
                  chr >= 64 && chr <= 90 || chr == 95 || chr >= 97 && chr <= 122 || chr == 170 ||
                  chr == 181 || chr == 186 || chr >= 192 && chr <= 214 || chr >= 216 && chr <= 246 ||
                  chr >= 248 && chr <= 705 || chr >= 710 && chr <= 721 || chr >= 736 && chr <= 740 || chr == 748 ||
                  chr == 750 || chr >= 880 && chr <= 884 || chr >= 886 && chr <= 887 || chr >= 890 && chr <= 893 ||
                  chr == 902 || chr >= 904 && chr <= 906 || chr == 908 ||
                  chr >= 910 && chr <= 929 || chr >= 931 && chr <= 1013 || chr >= 1015 && chr <= 1153 || chr >= 1162 && chr <= 1315 ||
                  chr >= 1329 && chr <= 1366 || chr == 1369 || chr >= 1377 && chr <= 1415 || chr >= 1488 && chr <= 1514 ||
                  chr >= 1520 && chr <= 1522 || chr >= 1569 && chr <= 1610 || chr >= 1632 && chr <= 1641 || chr >= 1646 && chr <= 1647 ||
                  chr >= 1649 && chr <= 1747 || chr == 1749 || chr >= 1765 && chr <= 1766 || chr >= 1774 && chr <= 1788 ||
                  chr == 1791 || chr == 1808 || chr >= 1810 && chr <= 1839 || chr >= 1869 && chr <= 1957 ||
                  chr == 1969 || chr >= 1984 && chr <= 2026 ||
                  chr >= 2036 && chr <= 2037 || chr == 2042 || chr >= 2308 && chr <= 2361 || chr == 2365 ||
                  chr == 2384 || chr >= 2392 && chr <= 2401 || chr >= 2406 && chr <= 2415 || chr >= 2417 && chr <= 2418 ||
                  chr >= 2427 && chr <= 2431 || chr >= 2437 && chr <= 2444 || chr >= 2447 && chr <= 2448 || chr >= 2451 && chr <= 2472 ||
                  chr >= 2474 && chr <= 2480 || chr == 2482 || chr >= 2486 && chr <= 2489 || chr == 2493 ||
                  chr == 2510 || chr >= 2524 && chr <= 2525 || chr >= 2527 && chr <= 2529 || chr >= 2534 && chr <= 2545 ||
                  chr >= 2565 && chr <= 2570 || chr >= 2575 && chr <= 2576 ||
                  chr >= 2579 && chr <= 2600 || chr >= 2602 && chr <= 2608 || chr >= 2610 && chr <= 2611 || chr >= 2613 && chr <= 2614 ||
                  chr >= 2616 && chr <= 2617 || chr >= 2649 && chr <= 2652 || chr == 2654 || chr >= 2662 && chr <= 2671 ||
                  chr >= 2674 && chr <= 2676 || chr >= 2693 && chr <= 2701 || chr >= 2703 && chr <= 2705 || chr >= 2707 && chr <= 2728 ||
                  chr >= 2730 && chr <= 2736 || chr >= 2738 && chr <= 2739 || chr >= 2741 && chr <= 2745 || chr == 2749 ||
                  chr == 2768 || chr >= 2784 && chr <= 2785 || chr >= 2790 && chr <= 2799 || chr >= 2821 && chr <= 2828 ||
                  chr >= 2831 && chr <= 2832 || chr >= 2835 && chr <= 2856 ||
                  chr >= 2858 && chr <= 2864 || chr >= 2866 && chr <= 2867 || chr >= 2869 && chr <= 2873 || chr == 2877 ||
                  chr >= 2908 && chr <= 2909 || chr >= 2911 && chr <= 2913 || chr >= 2918 && chr <= 2927 || chr == 2929 ||
                  chr == 2947 || chr >= 2949 && chr <= 2954 || chr >= 2958 && chr <= 2960 || chr >= 2962 && chr <= 2965 ||
                  chr >= 2969 && chr <= 2970 || chr == 2972 || chr >= 2974 && chr <= 2975 || chr >= 2979 && chr <= 2980 ||
                  chr >= 2984 && chr <= 2986 || chr >= 2990 && chr <= 3001 || chr == 3024 || chr >= 3046 && chr <= 3055 ||
                  chr >= 3077 && chr <= 3084 || chr >= 3086 && chr <= 3088 ||
                  chr >= 3090 && chr <= 3112 || chr >= 3114 && chr <= 3123 || chr >= 3125 && chr <= 3129 || chr == 3133 ||
                  chr >= 3160 && chr <= 3161 || chr >= 3168 && chr <= 3169 || chr >= 3174 && chr <= 3183 || chr >= 3205 && chr <= 3212 ||
                  chr >= 3214 && chr <= 3216 || chr >= 3218 && chr <= 3240 || chr >= 3242 && chr <= 3251 || chr >= 3253 && chr <= 3257 ||
                  chr == 3261 || chr == 3294 || chr >= 3296 && chr <= 3297 || chr >= 3302 && chr <= 3311 ||
                  chr >= 3333 && chr <= 3340 || chr >= 3342 && chr <= 3344 || chr >= 3346 && chr <= 3368 || chr >= 3370 && chr <= 3385 ||
                  chr == 3389 || chr >= 3424 && chr <= 3425 ||
                  chr >= 3430 && chr <= 3439 || chr >= 3450 && chr <= 3455 || chr >= 3461 && chr <= 3478 || chr >= 3482 && chr <= 3505 ||
                  chr >= 3507 && chr <= 3515 || chr == 3517 || chr >= 3520 && chr <= 3526 || chr >= 3585 && chr <= 3632 ||
                  chr >= 3634 && chr <= 3635 || chr >= 3648 && chr <= 3654 || chr >= 3664 && chr <= 3673 || chr >= 3713 && chr <= 3714 ||
                  chr == 3716 || chr >= 3719 && chr <= 3720 || chr == 3722 || chr == 3725 ||
                  chr >= 3732 && chr <= 3735 || chr >= 3737 && chr <= 3743 || chr >= 3745 && chr <= 3747 || chr == 3749 ||
                  chr == 3751 || chr >= 3754 && chr <= 3755 ||
                  chr >= 3757 && chr <= 3760 || chr >= 3762 && chr <= 3763 || chr == 3773 || chr >= 3776 && chr <= 3780 ||
                  chr == 3782 || chr >= 3792 && chr <= 3801 || chr >= 3804 && chr <= 3805 || chr == 3840 ||
                  chr >= 3872 && chr <= 3881 || chr >= 3904 && chr <= 3911 || chr >= 3913 && chr <= 3948 || chr >= 3976 && chr <= 3979 ||
                  chr >= 4096 && chr <= 4138 || chr >= 4159 && chr <= 4169 || chr >= 4176 && chr <= 4181 || chr >= 4186 && chr <= 4189 ||
                  chr == 4193 || chr >= 4197 && chr <= 4198 || chr >= 4206 && chr <= 4208 || chr >= 4213 && chr <= 4225 ||
                  chr == 4238 || chr >= 4240 && chr <= 4249 ||
                  chr >= 4256 && chr <= 4293 || chr >= 4304 && chr <= 4346 || chr == 4348 || chr >= 4352 && chr <= 4441 ||
                  chr >= 4447 && chr <= 4514 || chr >= 4520 && chr <= 4601 || chr >= 4608 && chr <= 4680 || chr >= 4682 && chr <= 4685 ||
                  chr >= 4688 && chr <= 4694 || chr == 4696 || chr >= 4698 && chr <= 4701 || chr >= 4704 && chr <= 4744 ||
                  chr >= 4746 && chr <= 4749 || chr >= 4752 && chr <= 4784 || chr >= 4786 && chr <= 4789 || chr >= 4792 && chr <= 4798 ||
                  chr == 4800 || chr >= 4802 && chr <= 4805 || chr >= 4808 && chr <= 4822 || chr >= 4824 && chr <= 4880 ||
                  chr >= 4882 && chr <= 4885 || chr >= 4888 && chr <= 4954 || chr >= 4992 && chr <= 5007 ||
                  chr >= 5024 && chr <= 5108 || chr >= 5121 && chr <= 5740 || chr >= 5743 && chr <= 5750 || chr >= 5761 && chr <= 5786 ||
                  chr >= 5792 && chr <= 5866 || chr >= 5870 && chr <= 5872 || chr >= 5888 && chr <= 5900 || chr >= 5902 && chr <= 5905 ||
                  chr >= 5920 && chr <= 5937 || chr >= 5952 && chr <= 5969 || chr >= 5984 && chr <= 5996 || chr >= 5998 && chr <= 6000 ||
                  chr >= 6016 && chr <= 6067 || chr == 6103 || chr == 6108 || chr >= 6112 && chr <= 6121 ||
                  chr >= 6160 && chr <= 6169 || chr >= 6176 && chr <= 6263 || chr >= 6272 && chr <= 6312 || chr == 6314 ||
                  chr >= 6400 && chr <= 6428 || chr >= 6470 && chr <= 6509 ||
                  chr >= 6512 && chr <= 6516 || chr >= 6528 && chr <= 6569 || chr >= 6593 && chr <= 6599 || chr >= 6608 && chr <= 6617 ||
                  chr >= 6656 && chr <= 6678 || chr >= 6917 && chr <= 6963 || chr >= 6981 && chr <= 6987 || chr >= 6992 && chr <= 7001 ||
                  chr >= 7043 && chr <= 7072 || chr >= 7086 && chr <= 7097 || chr >= 7168 && chr <= 7203 || chr >= 7232 && chr <= 7241 ||
                  chr >= 7245 && chr <= 7293 || chr >= 7424 && chr <= 7615 || chr >= 7680 && chr <= 7957 || chr >= 7960 && chr <= 7965 ||
                  chr >= 7968 && chr <= 8005 || chr >= 8008 && chr <= 8013 || chr >= 8016 && chr <= 8023 || chr == 8025 ||
                  chr == 8027 || chr == 8029 ||
                  chr >= 8031 && chr <= 8061 || chr >= 8064 && chr <= 8116 || chr >= 8118 && chr <= 8124 || chr == 8126 ||
                  chr >= 8130 && chr <= 8132 || chr >= 8134 && chr <= 8140 || chr >= 8144 && chr <= 8147 || chr >= 8150 && chr <= 8155 ||
                  chr >= 8160 && chr <= 8172 || chr >= 8178 && chr <= 8180 || chr >= 8182 && chr <= 8188 || chr == 8305 ||
                  chr == 8319 || chr >= 8336 && chr <= 8340 || chr == 8450 || chr == 8455 ||
                  chr >= 8458 && chr <= 8467 || chr == 8469 || chr >= 8473 && chr <= 8477 || chr == 8484 ||
                  chr == 8486 || chr == 8488 ||
                  chr >= 8490 && chr <= 8493 || chr >= 8495 && chr <= 8505 || chr >= 8508 && chr <= 8511 || chr >= 8517 && chr <= 8521 ||
                  chr == 8526 || chr >= 8544 && chr <= 8584 || chr >= 11264 && chr <= 11310 || chr >= 11312 && chr <= 11358 ||
                  chr >= 11360 && chr <= 11375 || chr >= 11377 && chr <= 11389 || chr >= 11392 && chr <= 11492 || chr >= 11520 && chr <= 11557 ||
                  chr >= 11568 && chr <= 11621 || chr == 11631 || chr >= 11648 && chr <= 11670 || chr >= 11680 && chr <= 11686 ||
                  chr >= 11688 && chr <= 11694 || chr >= 11696 && chr <= 11702 || chr >= 11704 && chr <= 11710 || chr >= 11712 && chr <= 11718 ||
                  chr >= 11720 && chr <= 11726 || chr >= 11728 && chr <= 11734 ||
                  chr >= 11736 && chr <= 11742 || chr == 11823 || chr >= 12293 && chr <= 12295 || chr >= 12321 && chr <= 12329 ||
                  chr >= 12337 && chr <= 12341 || chr >= 12344 && chr <= 12348 || chr >= 12353 && chr <= 12438 || chr >= 12445 && chr <= 12447 ||
                  chr >= 12449 && chr <= 12538 || chr >= 12540 && chr <= 12543 || chr >= 12549 && chr <= 12589 || chr >= 12593 && chr <= 12686 ||
                  chr >= 12704 && chr <= 12727 || chr >= 12784 && chr <= 12799 || chr >= 13312 && chr <= 19893 || chr >= 19968 && chr <= 40899 ||
                  chr >= 40960 && chr <= 42124 || chr >= 42240 && chr <= 42508 || chr >= 42512 && chr <= 42539 || chr >= 42560 && chr <= 42591 ||
                  chr >= 42594 && chr <= 42606 || chr >= 42623 && chr <= 42647 ||
                  chr >= 42775 && chr <= 42783 || chr >= 42786 && chr <= 42888 || chr >= 42891 && chr <= 42892 || chr >= 43003 && chr <= 43009 ||
                  chr >= 43011 && chr <= 43013 || chr >= 43015 && chr <= 43018 || chr >= 43020 && chr <= 43042 || chr >= 43072 && chr <= 43123 ||
                  chr >= 43138 && chr <= 43187 || chr >= 43216 && chr <= 43225 || chr >= 43264 && chr <= 43301 || chr >= 43312 && chr <= 43334 ||
                  chr >= 43520 && chr <= 43560 || chr >= 43584 && chr <= 43586 || chr >= 43588 && chr <= 43595 || chr >= 43600 && chr <= 43609 ||
                  chr >= 44032 && chr <= 55203 || chr >= 63744 && chr <= 64045 || chr >= 64048 && chr <= 64106 || chr >= 64112 && chr <= 64217 ||
                  chr >= 64256 && chr <= 64262 || chr >= 64275 && chr <= 64279 ||
                  chr == 64285 || chr >= 64287 && chr <= 64296 || chr >= 64298 && chr <= 64310 || chr >= 64312 && chr <= 64316 ||
                  chr == 64318 || chr >= 64320 && chr <= 64321 || chr >= 64323 && chr <= 64324 || chr >= 64326 && chr <= 64433 ||
                  chr >= 64467 && chr <= 64829 || chr >= 64848 && chr <= 64911 || chr >= 64914 && chr <= 64967 || chr >= 65008 && chr <= 65019 ||
                  chr >= 65136 && chr <= 65140 || chr >= 65142 && chr <= 65276 || chr >= 65296 && chr <= 65305 || chr >= 65313 && chr <= 65338 ||
                  chr >= 65345 && chr <= 65370 || chr >= 65382 && chr <= 65470 || chr >= 65474 && chr <= 65479 || chr >= 65482 && chr <= 65487 ||
                  chr >= 65490 && chr <= 65495 || chr >= 65498 && chr <= 65500)
              {
                // Records a one-character name. The loop below extends it one accepted character
                // at a time.
                nameEnd = cur;
                // Scans forward greedily while characters keep matching. End of text simply ends
                // the name.
                while (cur < text.Length)
                {
                  chr = text[cur];
                  cur++;
                  // Applies the same range list as the first-character test, so the first and
                  // later characters of a name come from one set. A change to that set has to be
                  // made in both places.
                  if (!(chr == 36 || chr == 42 || chr == 45 || chr >= 48 && chr <= 57 ||
                      chr >= 64 && chr <= 90 || chr == 95 || chr >= 97 && chr <= 122 || chr == 170 ||
                      chr == 181 || chr == 186 || chr >= 192 && chr <= 214 || chr >= 216 && chr <= 246 ||
                      chr >= 248 && chr <= 705 || chr >= 710 && chr <= 721 || chr >= 736 && chr <= 740 || chr == 748 ||
                      chr == 750 || chr >= 880 && chr <= 884 || chr >= 886 && chr <= 887 || chr >= 890 && chr <= 893 ||
                      chr == 902 || chr >= 904 && chr <= 906 || chr == 908 ||
                      chr >= 910 && chr <= 929 || chr >= 931 && chr <= 1013 || chr >= 1015 && chr <= 1153 || chr >= 1162 && chr <= 1315 ||
                      chr >= 1329 && chr <= 1366 || chr == 1369 || chr >= 1377 && chr <= 1415 || chr >= 1488 && chr <= 1514 ||
                      chr >= 1520 && chr <= 1522 || chr >= 1569 && chr <= 1610 || chr >= 1632 && chr <= 1641 || chr >= 1646 && chr <= 1647 ||
                      chr >= 1649 && chr <= 1747 || chr == 1749 || chr >= 1765 && chr <= 1766 || chr >= 1774 && chr <= 1788 ||
                      chr == 1791 || chr == 1808 || chr >= 1810 && chr <= 1839 || chr >= 1869 && chr <= 1957 ||
                      chr == 1969 || chr >= 1984 && chr <= 2026 ||
                      chr >= 2036 && chr <= 2037 || chr == 2042 || chr >= 2308 && chr <= 2361 || chr == 2365 ||
                      chr == 2384 || chr >= 2392 && chr <= 2401 || chr >= 2406 && chr <= 2415 || chr >= 2417 && chr <= 2418 ||
                      chr >= 2427 && chr <= 2431 || chr >= 2437 && chr <= 2444 || chr >= 2447 && chr <= 2448 || chr >= 2451 && chr <= 2472 ||
                      chr >= 2474 && chr <= 2480 || chr == 2482 || chr >= 2486 && chr <= 2489 || chr == 2493 ||
                      chr == 2510 || chr >= 2524 && chr <= 2525 || chr >= 2527 && chr <= 2529 || chr >= 2534 && chr <= 2545 ||
                      chr >= 2565 && chr <= 2570 || chr >= 2575 && chr <= 2576 ||
                      chr >= 2579 && chr <= 2600 || chr >= 2602 && chr <= 2608 || chr >= 2610 && chr <= 2611 || chr >= 2613 && chr <= 2614 ||
                      chr >= 2616 && chr <= 2617 || chr >= 2649 && chr <= 2652 || chr == 2654 || chr >= 2662 && chr <= 2671 ||
                      chr >= 2674 && chr <= 2676 || chr >= 2693 && chr <= 2701 || chr >= 2703 && chr <= 2705 || chr >= 2707 && chr <= 2728 ||
                      chr >= 2730 && chr <= 2736 || chr >= 2738 && chr <= 2739 || chr >= 2741 && chr <= 2745 || chr == 2749 ||
                      chr == 2768 || chr >= 2784 && chr <= 2785 || chr >= 2790 && chr <= 2799 || chr >= 2821 && chr <= 2828 ||
                      chr >= 2831 && chr <= 2832 || chr >= 2835 && chr <= 2856 ||
                      chr >= 2858 && chr <= 2864 || chr >= 2866 && chr <= 2867 || chr >= 2869 && chr <= 2873 || chr == 2877 ||
                      chr >= 2908 && chr <= 2909 || chr >= 2911 && chr <= 2913 || chr >= 2918 && chr <= 2927 || chr == 2929 ||
                      chr == 2947 || chr >= 2949 && chr <= 2954 || chr >= 2958 && chr <= 2960 || chr >= 2962 && chr <= 2965 ||
                      chr >= 2969 && chr <= 2970 || chr == 2972 || chr >= 2974 && chr <= 2975 || chr >= 2979 && chr <= 2980 ||
                      chr >= 2984 && chr <= 2986 || chr >= 2990 && chr <= 3001 || chr == 3024 || chr >= 3046 && chr <= 3055 ||
                      chr >= 3077 && chr <= 3084 || chr >= 3086 && chr <= 3088 ||
                      chr >= 3090 && chr <= 3112 || chr >= 3114 && chr <= 3123 || chr >= 3125 && chr <= 3129 || chr == 3133 ||
                      chr >= 3160 && chr <= 3161 || chr >= 3168 && chr <= 3169 || chr >= 3174 && chr <= 3183 || chr >= 3205 && chr <= 3212 ||
                      chr >= 3214 && chr <= 3216 || chr >= 3218 && chr <= 3240 || chr >= 3242 && chr <= 3251 || chr >= 3253 && chr <= 3257 ||
                      chr == 3261 || chr == 3294 || chr >= 3296 && chr <= 3297 || chr >= 3302 && chr <= 3311 ||
                      chr >= 3333 && chr <= 3340 || chr >= 3342 && chr <= 3344 || chr >= 3346 && chr <= 3368 || chr >= 3370 && chr <= 3385 ||
                      chr == 3389 || chr >= 3424 && chr <= 3425 ||
                      chr >= 3430 && chr <= 3439 || chr >= 3450 && chr <= 3455 || chr >= 3461 && chr <= 3478 || chr >= 3482 && chr <= 3505 ||
                      chr >= 3507 && chr <= 3515 || chr == 3517 || chr >= 3520 && chr <= 3526 || chr >= 3585 && chr <= 3632 ||
                      chr >= 3634 && chr <= 3635 || chr >= 3648 && chr <= 3654 || chr >= 3664 && chr <= 3673 || chr >= 3713 && chr <= 3714 ||
                      chr == 3716 || chr >= 3719 && chr <= 3720 || chr == 3722 || chr == 3725 ||
                      chr >= 3732 && chr <= 3735 || chr >= 3737 && chr <= 3743 || chr >= 3745 && chr <= 3747 || chr == 3749 ||
                      chr == 3751 || chr >= 3754 && chr <= 3755 ||
                      chr >= 3757 && chr <= 3760 || chr >= 3762 && chr <= 3763 || chr == 3773 || chr >= 3776 && chr <= 3780 ||
                      chr == 3782 || chr >= 3792 && chr <= 3801 || chr >= 3804 && chr <= 3805 || chr == 3840 ||
                      chr >= 3872 && chr <= 3881 || chr >= 3904 && chr <= 3911 || chr >= 3913 && chr <= 3948 || chr >= 3976 && chr <= 3979 ||
                      chr >= 4096 && chr <= 4138 || chr >= 4159 && chr <= 4169 || chr >= 4176 && chr <= 4181 || chr >= 4186 && chr <= 4189 ||
                      chr == 4193 || chr >= 4197 && chr <= 4198 || chr >= 4206 && chr <= 4208 || chr >= 4213 && chr <= 4225 ||
                      chr == 4238 || chr >= 4240 && chr <= 4249 ||
                      chr >= 4256 && chr <= 4293 || chr >= 4304 && chr <= 4346 || chr == 4348 || chr >= 4352 && chr <= 4441 ||
                      chr >= 4447 && chr <= 4514 || chr >= 4520 && chr <= 4601 || chr >= 4608 && chr <= 4680 || chr >= 4682 && chr <= 4685 ||
                      chr >= 4688 && chr <= 4694 || chr == 4696 || chr >= 4698 && chr <= 4701 || chr >= 4704 && chr <= 4744 ||
                      chr >= 4746 && chr <= 4749 || chr >= 4752 && chr <= 4784 || chr >= 4786 && chr <= 4789 || chr >= 4792 && chr <= 4798 ||
                      chr == 4800 || chr >= 4802 && chr <= 4805 || chr >= 4808 && chr <= 4822 || chr >= 4824 && chr <= 4880 ||
                      chr >= 4882 && chr <= 4885 || chr >= 4888 && chr <= 4954 || chr >= 4992 && chr <= 5007 ||
                      chr >= 5024 && chr <= 5108 || chr >= 5121 && chr <= 5740 || chr >= 5743 && chr <= 5750 || chr >= 5761 && chr <= 5786 ||
                      chr >= 5792 && chr <= 5866 || chr >= 5870 && chr <= 5872 || chr >= 5888 && chr <= 5900 || chr >= 5902 && chr <= 5905 ||
                      chr >= 5920 && chr <= 5937 || chr >= 5952 && chr <= 5969 || chr >= 5984 && chr <= 5996 || chr >= 5998 && chr <= 6000 ||
                      chr >= 6016 && chr <= 6067 || chr == 6103 || chr == 6108 || chr >= 6112 && chr <= 6121 ||
                      chr >= 6160 && chr <= 6169 || chr >= 6176 && chr <= 6263 || chr >= 6272 && chr <= 6312 || chr == 6314 ||
                      chr >= 6400 && chr <= 6428 || chr >= 6470 && chr <= 6509 ||
                      chr >= 6512 && chr <= 6516 || chr >= 6528 && chr <= 6569 || chr >= 6593 && chr <= 6599 || chr >= 6608 && chr <= 6617 ||
                      chr >= 6656 && chr <= 6678 || chr >= 6917 && chr <= 6963 || chr >= 6981 && chr <= 6987 || chr >= 6992 && chr <= 7001 ||
                      chr >= 7043 && chr <= 7072 || chr >= 7086 && chr <= 7097 || chr >= 7168 && chr <= 7203 || chr >= 7232 && chr <= 7241 ||
                      chr >= 7245 && chr <= 7293 || chr >= 7424 && chr <= 7615 || chr >= 7680 && chr <= 7957 || chr >= 7960 && chr <= 7965 ||
                      chr >= 7968 && chr <= 8005 || chr >= 8008 && chr <= 8013 || chr >= 8016 && chr <= 8023 || chr == 8025 ||
                      chr == 8027 || chr == 8029 ||
                      chr >= 8031 && chr <= 8061 || chr >= 8064 && chr <= 8116 || chr >= 8118 && chr <= 8124 || chr == 8126 ||
                      chr >= 8130 && chr <= 8132 || chr >= 8134 && chr <= 8140 || chr >= 8144 && chr <= 8147 || chr >= 8150 && chr <= 8155 ||
                      chr >= 8160 && chr <= 8172 || chr >= 8178 && chr <= 8180 || chr >= 8182 && chr <= 8188 || chr == 8305 ||
                      chr == 8319 || chr >= 8336 && chr <= 8340 || chr == 8450 || chr == 8455 ||
                      chr >= 8458 && chr <= 8467 || chr == 8469 || chr >= 8473 && chr <= 8477 || chr == 8484 ||
                      chr == 8486 || chr == 8488 ||
                      chr >= 8490 && chr <= 8493 || chr >= 8495 && chr <= 8505 || chr >= 8508 && chr <= 8511 || chr >= 8517 && chr <= 8521 ||
                      chr == 8526 || chr >= 8544 && chr <= 8584 || chr >= 11264 && chr <= 11310 || chr >= 11312 && chr <= 11358 ||
                      chr >= 11360 && chr <= 11375 || chr >= 11377 && chr <= 11389 || chr >= 11392 && chr <= 11492 || chr >= 11520 && chr <= 11557 ||
                      chr >= 11568 && chr <= 11621 || chr == 11631 || chr >= 11648 && chr <= 11670 || chr >= 11680 && chr <= 11686 ||
                      chr >= 11688 && chr <= 11694 || chr >= 11696 && chr <= 11702 || chr >= 11704 && chr <= 11710 || chr >= 11712 && chr <= 11718 ||
                      chr >= 11720 && chr <= 11726 || chr >= 11728 && chr <= 11734 ||
                      chr >= 11736 && chr <= 11742 || chr == 11823 || chr >= 12293 && chr <= 12295 || chr >= 12321 && chr <= 12329 ||
                      chr >= 12337 && chr <= 12341 || chr >= 12344 && chr <= 12348 || chr >= 12353 && chr <= 12438 || chr >= 12445 && chr <= 12447 ||
                      chr >= 12449 && chr <= 12538 || chr >= 12540 && chr <= 12543 || chr >= 12549 && chr <= 12589 || chr >= 12593 && chr <= 12686 ||
                      chr >= 12704 && chr <= 12727 || chr >= 12784 && chr <= 12799 || chr >= 13312 && chr <= 19893 || chr >= 19968 && chr <= 40899 ||
                      chr >= 40960 && chr <= 42124 || chr >= 42240 && chr <= 42508 || chr >= 42512 && chr <= 42539 || chr >= 42560 && chr <= 42591 ||
                      chr >= 42594 && chr <= 42606 || chr >= 42623 && chr <= 42647 ||
                      chr >= 42775 && chr <= 42783 || chr >= 42786 && chr <= 42888 || chr >= 42891 && chr <= 42892 || chr >= 43003 && chr <= 43009 ||
                      chr >= 43011 && chr <= 43013 || chr >= 43015 && chr <= 43018 || chr >= 43020 && chr <= 43042 || chr >= 43072 && chr <= 43123 ||
                      chr >= 43138 && chr <= 43187 || chr >= 43216 && chr <= 43225 || chr >= 43264 && chr <= 43301 || chr >= 43312 && chr <= 43334 ||
                      chr >= 43520 && chr <= 43560 || chr >= 43584 && chr <= 43586 || chr >= 43588 && chr <= 43595 || chr >= 43600 && chr <= 43609 ||
                      chr >= 44032 && chr <= 55203 || chr >= 63744 && chr <= 64045 || chr >= 64048 && chr <= 64106 || chr >= 64112 && chr <= 64217 ||
                      chr >= 64256 && chr <= 64262 || chr >= 64275 && chr <= 64279 ||
                      chr == 64285 || chr >= 64287 && chr <= 64296 || chr >= 64298 && chr <= 64310 || chr >= 64312 && chr <= 64316 ||
                      chr == 64318 || chr >= 64320 && chr <= 64321 || chr >= 64323 && chr <= 64324 || chr >= 64326 && chr <= 64433 ||
                      chr >= 64467 && chr <= 64829 || chr >= 64848 && chr <= 64911 || chr >= 64914 && chr <= 64967 || chr >= 65008 && chr <= 65019 ||
                      chr >= 65136 && chr <= 65140 || chr >= 65142 && chr <= 65276 || chr >= 65296 && chr <= 65305 || chr >= 65313 && chr <= 65338 ||
                      chr >= 65345 && chr <= 65370 || chr >= 65382 && chr <= 65470 || chr >= 65474 && chr <= 65479 || chr >= 65482 && chr <= 65487 ||
                      chr >= 65490 && chr <= 65495 || chr >= 65498 && chr <= 65500))
                    break;
                  // nameEnd only moves after an accepted character. cur has already moved past a
                  // rejected one, so nameEnd, not cur, marks where the name stops. For example,
                  // with keyEnd = 6, accepted characters at 6 and 7, and a rejected one at 8,
                  // nameEnd ends at 8 and the name covers 6 to 8.
                  nameEnd = cur;
                }
              }
            }

            // Goes on only if at least one character was accepted as a name.
            if (nameEnd >= 0)
            {
              // The name is kept as an index span into text, from keyEnd to nameEnd, not as a
              // copied string.
              substate_name = new NToken(keyEnd, nameEnd);
              // The s rule must match after the name. A failure here fails the whole declaration
              // before stateBody is tried.
              int spaceEnd = __GENERATED_PEG__RULE__s__(nameEnd, text);
              // stateBody starts where s ended and fills substates through ref. Its end index
              // becomes the end of the whole rule, or -1 on any failure.
              bodyEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__stateBody__(spaceEnd, text, ref substates);
            }
            else
              bodyEnd = -1;
          }
          else
            bodyEnd = -1;
        }
        else
          bodyEnd = -1;

        // The cache is written on both success and failure, so a later call at the same index
        // takes the early-return path no matter how this try came out.
        __GENERATED_PEG__Memeoize_Pos__state__ = pos;
        // Stores the end index. A negative value here tells a later cache hit not to touch result.
        __GENERATED_PEG__Memeoize_End__state__ = bodyEnd;
        // The node is built only on success, so state never sees a partly parsed declaration.
        if (bodyEnd >= 0)
        {
          // Combines the attributes option, the name span and the substates list into the
          // StateNode.
          result = state(attributes, substate_name, substates);
          // Stores the node so a cache hit at the same index can hand back this same object
          // without building a new one.
          __GENERATED_PEG__Memeoize_Res__state__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___state__ < pos)
          __GENERATED_PEG__MaxRollback___state__ = pos;
        // Returns the same value just stored in the cache, so a fresh parse and a cached one give
        // the caller the same end index.
        res = bodyEnd;
      }
      // Returns the end index, or a negative value if any required part failed to match.
      return res;
    }

    /// <summary>
    /// Matches the literal word "state" followed by the s rule. It returns the index just past s,
    /// or -1. It produces no value, only an end index.
    /// </summary>
    private int __GENERATED_PEG__RULE__state_key__(int pos, string text)
    {
      // Stays -1 unless all five characters match, and that turns any partial match into a
      // failure.
      int cut_pos = -1;
      // A working cursor, so pos stays unchanged if the match fails partway.
      int __pos__ = pos;
      // Each step checks the bounds before reading, so short input fails instead of going out of
      // range. For example, "stat" at index 0 fails on the fifth check and cut_pos stays -1, while
      // "state" at index 0 sets cut_pos to 5.
      if (__pos__ < text.Length && text[__pos__++] == 's'
          && __pos__ < text.Length && text[__pos__++] == 't'
          && __pos__ < text.Length && text[__pos__++] == 'a'
          && __pos__ < text.Length && text[__pos__++] == 't'
          && __pos__ < text.Length && text[__pos__++] == 'e')
        cut_pos = __pos__;
      // Replaces the cursor with the recorded end. If the cursor moved past a mismatched
      // character, that index is not used.
      __pos__ = cut_pos;
      // On a keyword match, the s rule runs from just after "state", and its result decides
      // whether the keyword counts. A negative result from s is passed straight back to the state
      // rule.
      return __pos__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__pos__, text);
    }
  }
}
