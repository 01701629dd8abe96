/*
 * Parses two statechart region constructs from a string, each rule taking a start index and
 * returning the index after its match, or -1 on failure. The whitespace rule
 * `__GENERATED_PEG__RULE__s__` runs after each opening token and after the closing one. The region
 * rule reads state declarations until one fails. Each rule keeps its own fields that cache the
 * outcome for the last position tried and record the furthest position where it failed. A
 * successful match is turned into a node by `and_sub_region` or `region_delim`.
 */
namespace Nemerle.Statechart
{
  using System.Collections.Generic;

  using Nemerle.Peg;

  public partial class FsmParser
  {
    #region Rule: and sub_region

    /// <summary>
    /// Matches "and", whitespace, "{", zero or more state declarations, "}" and trailing
    /// whitespace. For example, on "and {}" at 0: "and" ends at 3, whitespace reaches 4, "{" ends
    /// at 5, no declarations match, and "}" ends at 6, so the result is whatever `s` returns from
    /// 6.
    /// </summary>
    private int __GENERATED_PEG__RULE__and_sub_region__(int pos, string text, ref StateNode.State result)
    {
      // Only one position is cached, so a call at any other position overwrites it; a cached
      // failure returns -1 and leaves `result` unchanged.
      if (__GENERATED_PEG__Memeoize_Pos__and_sub_region__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__and_sub_region__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__and_sub_region__;
        return __GENERATED_PEG__Memeoize_End__and_sub_region__;
      }

      NToken andToken = default(NToken);
      NToken openToken = default(NToken);
      List<StateNode> states = null;
      NToken closeToken = default(NToken);
      int end = -1;

      // A literal three-character comparison; each index is bounds-checked before it is read.
      int andEnd =
        pos < text.Length && text[pos] == 'a'
        && pos + 1 < text.Length && text[pos + 1] == 'n'
        && pos + 2 < text.Length && text[pos + 2] == 'd'
          ? pos + 3
          : -1;

      if (andEnd >= 0)
      {
        andToken = new NToken(pos, andEnd);
        int afterAnd = __GENERATED_PEG__RULE__s__(andEnd, text);
        if (afterAnd >= 0)
        {
          int openEnd = afterAnd < text.Length && text[afterAnd] == '{' ? afterAnd + 1 : -1;
          if (openEnd >= 0)
          {
            openToken = new NToken(afterAnd, openEnd);
            int current = __GENERATED_PEG__RULE__s__(openEnd, text);
            if (current >= 0)
            {
              // Once "{" has matched, `states` is a list, empty if no declaration parses, rather
              // than null.
              states = new List<StateNode>();
              StateNode state = null;
              while (true)
              {
                // The loop ends at the first failing declaration, and `current` stays at the end
                // of the last one that succeeded.
                int next = __GENERATED_PEG__RULE__stateDecl__(current, text, ref state);
                if (next < 0)
                  break;
                states.Add(state);
                current = next;
              }

              // If "}" is not found right after the declarations, `end` stays -1 and the whole
              // rule fails.
              int closeEnd = current < text.Length && text[current] == '}' ? current + 1 : -1;
              if (closeEnd >= 0)
              {
                closeToken = new NToken(current, closeEnd);
                end = __GENERATED_PEG__RULE__s__(closeEnd, text);
              }
            }
          }
        }
      }

      // Failures are cached too, so a retry at the same position returns -1 without rescanning.
      __GENERATED_PEG__Memeoize_Pos__and_sub_region__ = pos;
      __GENERATED_PEG__Memeoize_End__and_sub_region__ = end;
      // On failure, the MaxRollback field keeps the largest start position at which this rule
      // failed.
      if (end >= 0)
      {
        result = and_sub_region(andToken, openToken, states, closeToken);
        __GENERATED_PEG__Memeoize_Res__and_sub_region__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___and_sub_region__ < pos)
        __GENERATED_PEG__MaxRollback___and_sub_region__ = pos;
      return end;
    }

    #endregion


    #region Rule: region_delim

    /// <summary>
    /// Matches "[", whitespace, three or more dashes, "]" and trailing whitespace. For example,
    /// "[----]" with no spaces gives "[" at 0..1, dashes at 1..4, one extra dash at 4..5, and "]"
    /// at 5..6.
    /// </summary>
    private int __GENERATED_PEG__RULE__region_delim__(int pos, string text, ref StateNode result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__region_delim__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__region_delim__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__region_delim__;
        return __GENERATED_PEG__Memeoize_End__region_delim__;
      }

      NToken openToken = default(NToken);
      NToken dashesToken = default(NToken);
      NToken restToken = default(NToken);
      NToken closeToken = default(NToken);
      int end = -1;

      int openEnd = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
      if (openEnd >= 0)
      {
        openToken = new NToken(pos, openEnd);
        int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (afterOpen >= 0)
        {
          int dashesEnd =
            afterOpen < text.Length && text[afterOpen] == '-'
            && afterOpen + 1 < text.Length && text[afterOpen + 1] == '-'
            && afterOpen + 2 < text.Length && text[afterOpen + 2] == '-'
              ? afterOpen + 3
              : -1;
          if (dashesEnd >= 0)
          {
            dashesToken = new NToken(afterOpen, dashesEnd);

            // Extra dashes are optional, so `restToken` may be empty, spanning from `dashesEnd` to
            // `dashesEnd`.
            int restEnd = dashesEnd;
            while (restEnd < text.Length && text[restEnd] == '-')
              restEnd++;
            restToken = new NToken(dashesEnd, restEnd);

            // No whitespace is skipped between the last dash and "]", so "[--- ]" fails.
            int closeEnd = restEnd < text.Length && text[restEnd] == ']' ? restEnd + 1 : -1;
            if (closeEnd >= 0)
            {
              closeToken = new NToken(restEnd, closeEnd);
              end = __GENERATED_PEG__RULE__s__(closeEnd, text);
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__region_delim__ = pos;
      __GENERATED_PEG__Memeoize_End__region_delim__ = end;
      if (end >= 0)
      {
        result = region_delim(openToken, dashesToken, restToken, closeToken);
        __GENERATED_PEG__Memeoize_Res__region_delim__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___region_delim__ < pos)
        __GENERATED_PEG__MaxRollback___region_delim__ = pos;
      return end;
    }

    #endregion
  }
}
