/*
 * Recognises two pieces of transition syntax: a choice target, which is a '$' followed by a
 * junction body, and the "=>" goto arrow. Each rule takes a start position and returns the end
 * position it reached, or -1 on failure. The choice target rule remembers its last start position,
 * end and result, so a second parse at the same position reuses them.
 */
namespace Nemerle.Statechart
{
  using System.Collections.Generic;
  using Nemerle.Peg;

  public partial class FsmParser
  {
    private int __GENERATED_PEG__RULE__choice_target__(int pos, string text, ref TargetType result)
    {
      NToken dollarRes = default(NToken);
      List<TransitionNode.JunctionNode> junctionBodyRes = null;
      int endPos;
      // On a repeat call, result is set only if the cached end marks a success.
      if (__GENERATED_PEG__Memeoize_Pos__choice_target__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__choice_target__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__choice_target__;
        }
        endPos = __GENERATED_PEG__Memeoize_End__choice_target__;
      }
      else
      {
        int dollarPos = __GENERATED_PEG__RULE__dollar__(pos, text);
        if (dollarPos >= 0)
        {
          dollarRes = new NToken(pos, dollarPos);
        }
        // The junction body is parsed only after the '$' matched, starting where the dollar rule
        // stopped.
        int bodyPos = dollarPos < 0 ? -1 : __GENERATED_PEG__RULE__junction_body__(dollarPos, text, ref junctionBodyRes);
        __GENERATED_PEG__Memeoize_Pos__choice_target__ = pos;
        __GENERATED_PEG__Memeoize_End__choice_target__ = bodyPos;
        if (bodyPos >= 0)
        {
          result = choice_target(dollarRes, junctionBodyRes);
          __GENERATED_PEG__Memeoize_Res__choice_target__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___choice_target__ < pos)
        {
          // Keeps the furthest start position at which this rule failed.
          __GENERATED_PEG__MaxRollback___choice_target__ = pos;
        }
        endPos = bodyPos;
      }
      return endPos;
    }

    private int __GENERATED_PEG__RULE__dollar__(int pos, string text)
    {
      int __dollar_result = -1;
      if (pos < text.Length && text[pos] == '$')
      {
        __dollar_result = pos + 1;
      }
      // After the '$', the s rule runs, and its return value becomes this rule's end.
      return __dollar_result < 0 ? -1 : __GENERATED_PEG__RULE__s__(__dollar_result, text);
    }

    private int __GENERATED_PEG__RULE__goto__(int pos, string text)
    {
      int __dollar_result = -1;
      if (pos < text.Length && text[pos] == '=')
      {
        // Both characters must match, so "=" alone returns -1.
        if (pos + 1 < text.Length && text[pos + 1] == '>')
        {
          __dollar_result = pos + 2;
        }
      }
      return __dollar_result < 0 ? -1 : __GENERATED_PEG__RULE__s__(__dollar_result, text);
    }
  }
}
