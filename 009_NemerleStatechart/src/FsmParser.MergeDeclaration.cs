/*
 * Recognises a merge declaration: the keyword merge, a separator, an identifier, another
 * separator, an optional guard, an optional action list, a goto and a transition target. On a full
 * match it turns the pieces into a StateNode through merge. The rule method walks these pieces in
 * order: each sub-rule takes the previous end position and returns its own end, or -1 on failure,
 * so any failing required piece makes the whole rule return -1. IsIdentifierChar decides which
 * characters the identifier may contain. Four instance fields keep a one-entry cache of the last
 * start position, its end and its result, and the furthest start position at which the rule
 * failed.
 */
using Nemerle;
using Nemerle.Collections;
using Nemerle.Core;
using Nemerle.Text;
using Nemerle.Utility;
using Nemerle.Peg;


namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    /// <summary>
    /// Cached StateNode from the last successful match; it is paired with the cached position and
    /// end below.
    /// </summary>
    StateNode __GENERATED_PEG__Memeoize_Res__merge__;
    /// <summary>
    /// Start position of the single cached attempt; each new attempt at a different position
    /// overwrites it.
    /// </summary>
    int __GENERATED_PEG__Memeoize_Pos__merge__;
    /// <summary>
    /// End position of the cached attempt, or -1 when that attempt failed.
    /// </summary>
    int __GENERATED_PEG__Memeoize_End__merge__;
    /// <summary>
    /// Largest start position at which this rule has failed; it is only ever raised, never lowered.
    /// </summary>
    int __GENERATED_PEG__MaxRollback___merge__;

    /// <summary>
    /// Returns true when the character falls inside one of a fixed list of inclusive code-unit
    /// ranges, and false for every other character.
    /// </summary>
    static bool IsIdentifierChar(char c)
    {
      // Each pair tests one inclusive range, so a range written as c >= n && c <= n admits exactly
      // the single value n; the ranges are listed in ascending order.
      return c >= 36 && c <= 36 || c >= 42 && c <= 42 || c >= 45 && c <= 45 || c >= 48 && c <= 57 || c >= 64 && c <= 90 || c >= 95 && c <= 95
        || c >= 97 && c <= 122 || c >= 170 && c <= 170 || c >= 181 && c <= 181 || c >= 186 && c <= 186 || c >= 192 && c <= 214 || c >= 216 && c <= 246
        || c >= 248 && c <= 705 || c >= 710 && c <= 721 || c >= 736 && c <= 740 || c >= 748 && c <= 748 || c >= 750 && c <= 750 || c >= 880 && c <= 884
        || c >= 886 && c <= 887 || c >= 890 && c <= 893 || c >= 902 && c <= 902 || c >= 904 && c <= 906 || c >= 908 && c <= 908 || c >= 910 && c <= 929
        || c >= 931 && c <= 1013 || c >= 1015 && c <= 1153 || c >= 1162 && c <= 1315 || c >= 1329 && c <= 1366 || c >= 1369 && c <= 1369 || c >= 1377 && c <= 1415
        || c >= 1488 && c <= 1514 || c >= 1520 && c <= 1522 || c >= 1569 && c <= 1610 || c >= 1632 && c <= 1641 || c >= 1646 && c <= 1647 || c >= 1649 && c <= 1747
        || c >= 1749 && c <= 1749 || c >= 1765 && c <= 1766 || c >= 1774 && c <= 1788 || c >= 1791 && c <= 1791 || c >= 1808 && c <= 1808 || c >= 1810 && c <= 1839
        || c >= 1869 && c <= 1957 || c >= 1969 && c <= 1969 || c >= 1984 && c <= 2026 || c >= 2036 && c <= 2037 || c >= 2042 && c <= 2042 || c >= 2308 && c <= 2361
        || c >= 2365 && c <= 2365 || c >= 2384 && c <= 2384 || c >= 2392 && c <= 2401 || c >= 2406 && c <= 2415 || c >= 2417 && c <= 2418 || c >= 2427 && c <= 2431
        || c >= 2437 && c <= 2444 || c >= 2447 && c <= 2448 || c >= 2451 && c <= 2472 || c >= 2474 && c <= 2480 || c >= 2482 && c <= 2482 || c >= 2486 && c <= 2489
        || c >= 2493 && c <= 2493 || c >= 2510 && c <= 2510 || c >= 2524 && c <= 2525 || c >= 2527 && c <= 2529 || c >= 2534 && c <= 2545 || c >= 2565 && c <= 2570
        || c >= 2575 && c <= 2576 || c >= 2579 && c <= 2600 || c >= 2602 && c <= 2608 || c >= 2610 && c <= 2611 || c >= 2613 && c <= 2614 || c >= 2616 && c <= 2617
        || c >= 2649 && c <= 2652 || c >= 2654 && c <= 2654 || c >= 2662 && c <= 2671 || c >= 2674 && c <= 2676 || c >= 2693 && c <= 2701 || c >= 2703 && c <= 2705
        || c >= 2707 && c <= 2728 || c >= 2730 && c <= 2736 || c >= 2738 && c <= 2739 || c >= 2741 && c <= 2745 || c >= 2749 && c <= 2749 || c >= 2768 && c <= 2768
        || c >= 2784 && c <= 2785 || c >= 2790 && c <= 2799 || c >= 2821 && c <= 2828 || c >= 2831 && c <= 2832 || c >= 2835 && c <= 2856 || c >= 2858 && c <= 2864
        || c >= 2866 && c <= 2867 || c >= 2869 && c <= 2873 || c >= 2877 && c <= 2877 || c >= 2908 && c <= 2909 || c >= 2911 && c <= 2913 || c >= 2918 && c <= 2927
        || c >= 2929 && c <= 2929 || c >= 2947 && c <= 2947 || c >= 2949 && c <= 2954 || c >= 2958 && c <= 2960 || c >= 2962 && c <= 2965 || c >= 2969 && c <= 2970
        || c >= 2972 && c <= 2972 || c >= 2974 && c <= 2975 || c >= 2979 && c <= 2980 || c >= 2984 && c <= 2986 || c >= 2990 && c <= 3001 || c >= 3024 && c <= 3024
        || c >= 3046 && c <= 3055 || c >= 3077 && c <= 3084 || c >= 3086 && c <= 3088 || c >= 3090 && c <= 3112 || c >= 3114 && c <= 3123 || c >= 3125 && c <= 3129
        || c >= 3133 && c <= 3133 || c >= 3160 && c <= 3161 || c >= 3168 && c <= 3169 || c >= 3174 && c <= 3183 || c >= 3205 && c <= 3212 || c >= 3214 && c <= 3216
        || c >= 3218 && c <= 3240 || c >= 3242 && c <= 3251 || c >= 3253 && c <= 3257 || c >= 3261 && c <= 3261 || c >= 3294 && c <= 3294 || c >= 3296 && c <= 3297
        || c >= 3302 && c <= 3311 || c >= 3333 && c <= 3340 || c >= 3342 && c <= 3344 || c >= 3346 && c <= 3368 || c >= 3370 && c <= 3385 || c >= 3389 && c <= 3389
        || c >= 3424 && c <= 3425 || c >= 3430 && c <= 3439 || c >= 3450 && c <= 3455 || c >= 3461 && c <= 3478 || c >= 3482 && c <= 3505 || c >= 3507 && c <= 3515
        || c >= 3517 && c <= 3517 || c >= 3520 && c <= 3526 || c >= 3585 && c <= 3632 || c >= 3634 && c <= 3635 || c >= 3648 && c <= 3654 || c >= 3664 && c <= 3673
        || c >= 3713 && c <= 3714 || c >= 3716 && c <= 3716 || c >= 3719 && c <= 3720 || c >= 3722 && c <= 3722 || c >= 3725 && c <= 3725 || c >= 3732 && c <= 3735
        || c >= 3737 && c <= 3743 || c >= 3745 && c <= 3747 || c >= 3749 && c <= 3749 || c >= 3751 && c <= 3751 || c >= 3754 && c <= 3755 || c >= 3757 && c <= 3760
        || c >= 3762 && c <= 3763 || c >= 3773 && c <= 3773 || c >= 3776 && c <= 3780 || c >= 3782 && c <= 3782 || c >= 3792 && c <= 3801 || c >= 3804 && c <= 3805
        || c >= 3840 && c <= 3840 || c >= 3872 && c <= 3881 || c >= 3904 && c <= 3911 || c >= 3913 && c <= 3948 || c >= 3976 && c <= 3979 || c >= 4096 && c <= 4138
        || c >= 4159 && c <= 4169 || c >= 4176 && c <= 4181 || c >= 4186 && c <= 4189 || c >= 4193 && c <= 4193 || c >= 4197 && c <= 4198 || c >= 4206 && c <= 4208
        || c >= 4213 && c <= 4225 || c >= 4238 && c <= 4238 || c >= 4240 && c <= 4249 || c >= 4256 && c <= 4293 || c >= 4304 && c <= 4346 || c >= 4348 && c <= 4348
        || c >= 4352 && c <= 4441 || c >= 4447 && c <= 4514 || c >= 4520 && c <= 4601 || c >= 4608 && c <= 4680 || c >= 4682 && c <= 4685 || c >= 4688 && c <= 4694
        || c >= 4696 && c <= 4696 || c >= 4698 && c <= 4701 || c >= 4704 && c <= 4744 || c >= 4746 && c <= 4749 || c >= 4752 && c <= 4784 || c >= 4786 && c <= 4789
        || c >= 4792 && c <= 4798 || c >= 4800 && c <= 4800 || c >= 4802 && c <= 4805 || c >= 4808 && c <= 4822 || c >= 4824 && c <= 4880 || c >= 4882 && c <= 4885
        || c >= 4888 && c <= 4954 || c >= 4992 && c <= 5007 || c >= 5024 && c <= 5108 || c >= 5121 && c <= 5740 || c >= 5743 && c <= 5750 || c >= 5761 && c <= 5786
        || c >= 5792 && c <= 5866 || c >= 5870 && c <= 5872 || c >= 5888 && c <= 5900 || c >= 5902 && c <= 5905 || c >= 5920 && c <= 5937 || c >= 5952 && c <= 5969
        || c >= 5984 && c <= 5996 || c >= 5998 && c <= 6000 || c >= 6016 && c <= 6067 || c >= 6103 && c <= 6103 || c >= 6108 && c <= 6108 || c >= 6112 && c <= 6121
        || c >= 6160 && c <= 6169 || c >= 6176 && c <= 6263 || c >= 6272 && c <= 6312 || c >= 6314 && c <= 6314 || c >= 6400 && c <= 6428 || c >= 6470 && c <= 6509
        || c >= 6512 && c <= 6516 || c >= 6528 && c <= 6569 || c >= 6593 && c <= 6599 || c >= 6608 && c <= 6617 || c >= 6656 && c <= 6678 || c >= 6917 && c <= 6963
        || c >= 6981 && c <= 6987 || c >= 6992 && c <= 7001 || c >= 7043 && c <= 7072 || c >= 7086 && c <= 7097 || c >= 7168 && c <= 7203 || c >= 7232 && c <= 7241
        || c >= 7245 && c <= 7293 || c >= 7424 && c <= 7615 || c >= 7680 && c <= 7957 || c >= 7960 && c <= 7965 || c >= 7968 && c <= 8005 || c >= 8008 && c <= 8013
        || c >= 8016 && c <= 8023 || c >= 8025 && c <= 8025 || c >= 8027 && c <= 8027 || c >= 8029 && c <= 8029 || c >= 8031 && c <= 8061 || c >= 8064 && c <= 8116
        || c >= 8118 && c <= 8124 || c >= 8126 && c <= 8126 || c >= 8130 && c <= 8132 || c >= 8134 && c <= 8140 || c >= 8144 && c <= 8147 || c >= 8150 && c <= 8155
        || c >= 8160 && c <= 8172 || c >= 8178 && c <= 8180 || c >= 8182 && c <= 8188 || c >= 8305 && c <= 8305 || c >= 8319 && c <= 8319 || c >= 8336 && c <= 8340
        || c >= 8450 && c <= 8450 || c >= 8455 && c <= 8455 || c >= 8458 && c <= 8467 || c >= 8469 && c <= 8469 || c >= 8473 && c <= 8477 || c >= 8484 && c <= 8484
        || c >= 8486 && c <= 8486 || c >= 8488 && c <= 8488 || c >= 8490 && c <= 8493 || c >= 8495 && c <= 8505 || c >= 8508 && c <= 8511 || c >= 8517 && c <= 8521
        || c >= 8526 && c <= 8526 || c >= 8544 && c <= 8584 || c >= 11264 && c <= 11310 || c >= 11312 && c <= 11358 || c >= 11360 && c <= 11375 || c >= 11377 && c <= 11389
        || c >= 11392 && c <= 11492 || c >= 11520 && c <= 11557 || c >= 11568 && c <= 11621 || c >= 11631 && c <= 11631 || c >= 11648 && c <= 11670 || c >= 11680 && c <= 11686
        || c >= 11688 && c <= 11694 || c >= 11696 && c <= 11702 || c >= 11704 && c <= 11710 || c >= 11712 && c <= 11718 || c >= 11720 && c <= 11726 || c >= 11728 && c <= 11734
        || c >= 11736 && c <= 11742 || c >= 11823 && c <= 11823 || c >= 12293 && c <= 12295 || c >= 12321 && c <= 12329 || c >= 12337 && c <= 12341 || c >= 12344 && c <= 12348
        || c >= 12353 && c <= 12438 || c >= 12445 && c <= 12447 || c >= 12449 && c <= 12538 || c >= 12540 && c <= 12543 || c >= 12549 && c <= 12589 || c >= 12593 && c <= 12686
        || c >= 12704 && c <= 12727 || c >= 12784 && c <= 12799 || c >= 13312 && c <= 19893 || c >= 19968 && c <= 40899 || c >= 40960 && c <= 42124 || c >= 42240 && c <= 42508
        || c >= 42512 && c <= 42539 || c >= 42560 && c <= 42591 || c >= 42594 && c <= 42606 || c >= 42623 && c <= 42647 || c >= 42775 && c <= 42783 || c >= 42786 && c <= 42888
        || c >= 42891 && c <= 42892 || c >= 43003 && c <= 43009 || c >= 43011 && c <= 43013 || c >= 43015 && c <= 43018 || c >= 43020 && c <= 43042 || c >= 43072 && c <= 43123
        || c >= 43138 && c <= 43187 || c >= 43216 && c <= 43225 || c >= 43264 && c <= 43301 || c >= 43312 && c <= 43334 || c >= 43520 && c <= 43560 || c >= 43584 && c <= 43586
        || c >= 43588 && c <= 43595 || c >= 43600 && c <= 43609 || c >= 44032 && c <= 55203 || c >= 63744 && c <= 64045 || c >= 64048 && c <= 64106 || c >= 64112 && c <= 64217
        || c >= 64256 && c <= 64262 || c >= 64275 && c <= 64279 || c >= 64285 && c <= 64285 || c >= 64287 && c <= 64296 || c >= 64298 && c <= 64310 || c >= 64312 && c <= 64316
        || c >= 64318 && c <= 64318 || c >= 64320 && c <= 64321 || c >= 64323 && c <= 64324 || c >= 64326 && c <= 64433 || c >= 64467 && c <= 64829 || c >= 64848 && c <= 64911
        || c >= 64914 && c <= 64967 || c >= 65008 && c <= 65019 || c >= 65136 && c <= 65140 || c >= 65142 && c <= 65276 || c >= 65296 && c <= 65305 || c >= 65313 && c <= 65338
        || c >= 65345 && c <= 65370 || c >= 65382 && c <= 65470 || c >= 65474 && c <= 65479 || c >= 65482 && c <= 65487 || c >= 65490 && c <= 65495 || c >= 65498 && c <= 65500;
    }

    /// <summary>
    /// Tries to match a merge declaration starting at pos and returns the end position of the
    /// match, or -1 if it fails. The ref result is written only on success, or on a cache hit whose
    /// cached end is non-negative.
    /// </summary>
    int __GENERATED_PEG__RULE__merge__(int pos, string text, ref StateNode result)
    {
      // The tokens, options and target collected below are only turned into a node after the whole
      // sequence succeeds; target_0015 stays null unless transition_target matches.
      NToken __GENERATED_PEG__LY_0 = new NToken();
      NToken __GENERATED_PEG__LY_1 = new NToken();
      option<GuardNode> __GENERATED_PEG__Option_temp_1 = null;
      option<Actions> __GENERATED_PEG__Option_temp_2 = null;
      TargetType target_0015 = null;
      // A repeated attempt at the cached position reuses the stored end instead of parsing again.
      if (__GENERATED_PEG__Memeoize_Pos__merge__ == pos)
      {
        // A cached failure has end -1, so result is left untouched and -1 is returned.
        if (__GENERATED_PEG__Memeoize_End__merge__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__merge__;
        return __GENERATED_PEG__Memeoize_End__merge__;
      }

      // Matches the keyword character by character; lit_0001 ends as the index just past the
      // keyword, or -1 on any mismatch.
      int lit_0001 = pos; // "merge"
      foreach (char ch in "merge")
      {
        // The length check comes before indexing, so input that ends early fails instead of
        // reading past the end: for "merg" at pos 0, index 4 equals the length 4 and the match
        // gives -1.
        if (lit_0001 >= text.Length || text[lit_0001] != ch)
        {
          lit_0001 = -1;
          break;
        }
        ++lit_0001;
      }
      // For "merge x" at pos 0, lit_0001 is 5 and the keyword token covers positions 0 to 5.
      if (lit_0001 >= 0)
      {
        __GENERATED_PEG__LY_0 = new NToken(pos, lit_0001);
      }

      // Receives the end of the whole sequence; every branch that fails a required piece sets it
      // to -1.
      int loc_0013; // goto_ sequence
      if (lit_0001 >= 0)
      {
        int s_0002 = __GENERATED_PEG__RULE__s__(lit_0001, text); // s
        if (s_0002 >= 0)
        {
          // Scans greedily for as long as IsIdentifierChar accepts, stopping at the end of the
          // text.
          int loc_0003 = s_0002; // identifier
          while (loc_0003 < text.Length && IsIdentifierChar(text[loc_0003]))
            ++loc_0003;
          // An identifier needs at least one character. If the separator ends at 6 and only "x"
          // follows, loc_0003 becomes 7 and loc_0007 is 7; if no character qualifies, loc_0003
          // equals s_0002 and the rule fails.
          int loc_0007 = (loc_0003 > s_0002) ? loc_0003 : -1;
          if (loc_0007 >= 0)
          {
            // Records the identifier's span, which is passed to merge as the second token.
            __GENERATED_PEG__LY_1 = new NToken(s_0002, loc_0007);
            int s_0008 = __GENERATED_PEG__RULE__s__(loc_0007, text); // s
            if (s_0008 >= 0)
            {
              GuardNode guard_0009 = null; // guard
              int loc_0010;
              // The guard is optional, so its failure does not fail the rule.
              int guard_pos = __GENERATED_PEG__RULE__guard__(s_0008, text, ref guard_0009);
              if (guard_pos >= 0)
              {
                __GENERATED_PEG__Option_temp_1 = new option<GuardNode>.Some(guard_0009);
                loc_0010 = guard_pos;
              }
              else
              {
                // With no guard, parsing continues from s_0008 and no input is consumed for it.
                __GENERATED_PEG__Option_temp_1 = option<GuardNode>.None._N_constant_object;
                loc_0010 = s_0008;
              }

              Actions trans_act_list_0011 = null; // trans_act_list
              int loc_0012;
              // The action list starts after the guard when one matched, otherwise right after the
              // separator.
              int act_pos = __GENERATED_PEG__RULE__trans_act_list__(loc_0010, text, ref trans_act_list_0011);
              if (act_pos >= 0)
              {
                __GENERATED_PEG__Option_temp_2 = new option<Actions>.Some(trans_act_list_0011);
                loc_0012 = act_pos;
              }
              else
              {
                // With no action list, the position stays at loc_0010 and None is passed to merge.
                __GENERATED_PEG__Option_temp_2 = option<Actions>.None._N_constant_object;
                loc_0012 = loc_0010;
              }

              // The goto part and the transition target are both required; transition_target is
              // skipped when goto fails, so target_0015 is only filled after goto succeeds.
              int loc_0014 = __GENERATED_PEG__RULE__goto__(loc_0012, text); // default sequence
              loc_0013 = (loc_0014 < 0) ? -1 : __GENERATED_PEG__RULE__transition_target__(loc_0014, text, ref target_0015);
            }
            else
              loc_0013 = -1;
          }
          else
            loc_0013 = -1;
        }
        else
          loc_0013 = -1;
      }
      else
        loc_0013 = -1;
      // The outcome, success or failure, replaces the single cache entry, so an earlier position's
      // entry is lost.
      __GENERATED_PEG__Memeoize_Pos__merge__ = pos;
      __GENERATED_PEG__Memeoize_End__merge__ = loc_0013;
      if (loc_0013 >= 0)
      {
        // The node is built only after every required piece has matched; the cached result is kept
        // in step with the end stored above.
        result = merge(__GENERATED_PEG__LY_0, __GENERATED_PEG__LY_1, __GENERATED_PEG__Option_temp_1, __GENERATED_PEG__Option_temp_2, target_0015);
        __GENERATED_PEG__Memeoize_Res__merge__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___merge__ < pos)
      {
        __GENERATED_PEG__MaxRollback___merge__ = pos;
      }
      // Returns the index just past the transition target, or -1.
      return loc_0013;
    }
  }
}
