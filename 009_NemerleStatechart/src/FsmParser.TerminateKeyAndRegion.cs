/*
 * Matches two grammar rules against a string from a start index, returning the end index of the
 * match or -1. The terminate keyword accepts the full word or a single x, then passes its end
 * position to the s rule. The region rule needs an attr_begin match, a run of at least three
 * dashes and an attr_end match, and builds a StateNode through region from the dash tokens. Region
 * also keeps its latest attempt in shared fields keyed by start position. Warning 162 (unreachable
 * code) is off for the whole file.
 */
#pragma warning disable 162

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    private int __GENERATED_PEG__RULE__terminate_key__(int pos, string text)
      {
        char       __GENERATED_PEG__tmp_ch_  = '\0';
        int        __last_tmp_ = -1;
        int        __GENERATED_PEG__pos = pos;
        const string __terminate_rest_ = "erminate";
        int        __matched_ = 0;

        if (__GENERATED_PEG__pos < text.Length)
            {
              __GENERATED_PEG__tmp_ch_ = text[__GENERATED_PEG__pos];
              __GENERATED_PEG__pos ++;
              switch (__GENERATED_PEG__tmp_ch_)
                {
                  // 't' succeeds only if all eight letters of "erminate" follow: for "terminate a"
                  // at 0 the cursor ends at 9, while "termin" leaves __last_tmp_ at -1 and the
                  // rule fails.
                  case 't':
                    while (__matched_ < __terminate_rest_.Length
                           && __GENERATED_PEG__pos < text.Length
                           && text[__GENERATED_PEG__pos] == __terminate_rest_[__matched_])
                      {
                        __GENERATED_PEG__pos ++;
                        __matched_ ++;
                      }
                    if (__matched_ == __terminate_rest_.Length)
                      __last_tmp_ = __GENERATED_PEG__pos;
                    break;
                  case 'X':
                  // A lone x in either case counts as the keyword, with no check on the character
                  // after it.
                  case 'x':
                    __last_tmp_ = __GENERATED_PEG__pos;
                    break;
                }
            }

        return __last_tmp_ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__last_tmp_, text);
      }

    private int __GENERATED_PEG__RULE__region__(
                                                  int pos,
                                                  string text,
                                                  ref Nemerle.Statechart.StateNode result)
    {
      int __tmp_Cond__1_;
      // Single-slot cache: a repeat call at the same pos returns the stored end, and result is
      // assigned only when that stored end is a success.
      if (__GENERATED_PEG__Memeoize_Pos__region__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__region__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__region__;
        __tmp_Cond__1_ = __GENERATED_PEG__Memeoize_End__region__;
      }
      else
      {
        Nemerle.Peg.NToken __GENERATED_PEG__region_start__ = new Nemerle.Peg.NToken();
        Nemerle.Peg.NToken __GENERATED_PEG__region_stop__ = new Nemerle.Peg.NToken();
        int __GENERATED_PEG__start__region__ = -1;

        var __GENERATED_PEG__start__region_1_ = __GENERATED_PEG__RULE__attr_begin__(pos, text);
        if (__GENERATED_PEG__start__region_1_ >= 0)
        {
          var _save_pos_1_ = __GENERATED_PEG__start__region_1_;
          var __dash_count_ = 0;
          // Takes at most three dashes here, and fewer than three makes the rule fail.
          while (__dash_count_ < 3 && _save_pos_1_ < text.Length && text[_save_pos_1_] == '-')
          {
            ++_save_pos_1_;
            ++__dash_count_;
          }

          if (__dash_count_ == 3)
          {
            __GENERATED_PEG__region_start__ = new Nemerle.Peg.NToken(__GENERATED_PEG__start__region_1_, _save_pos_1_);

            var __GENERATED_PEG__start__region_2_ = _save_pos_1_;
            var _save_pos_2_ = __GENERATED_PEG__start__region_2_;
            // Dashes past the first three go into the stop token, so "-----" gives a three-dash
            // start token and a two-dash stop token, and exactly three dashes gives an empty stop
            // token.
            while (_save_pos_2_ < text.Length && text[_save_pos_2_] == '-')
              ++_save_pos_2_;

            __GENERATED_PEG__region_stop__ = new Nemerle.Peg.NToken(__GENERATED_PEG__start__region_2_, _save_pos_2_);
            __GENERATED_PEG__start__region__ = __GENERATED_PEG__RULE__attr_end__(_save_pos_2_, text);
          }
        }

        // Failures are cached too, with end -1, so a retry at this pos fails without rescanning.
        __GENERATED_PEG__Memeoize_Pos__region__ = pos;
        __GENERATED_PEG__Memeoize_End__region__ = __GENERATED_PEG__start__region__;
        // On failure, MaxRollback is raised to the furthest pos at which this rule failed.
        if (__GENERATED_PEG__start__region__ >= 0)
        {
          result = region(__GENERATED_PEG__region_start__, __GENERATED_PEG__region_stop__);
          __GENERATED_PEG__Memeoize_Res__region__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___region__ < pos)
            __GENERATED_PEG__MaxRollback___region__ = pos;
        __tmp_Cond__1_ = __GENERATED_PEG__start__region__;
      }
      return __tmp_Cond__1_;
    }
  }
}
