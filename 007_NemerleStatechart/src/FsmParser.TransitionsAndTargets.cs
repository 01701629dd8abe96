/*
 * Parses the transition part of a state machine description from a string. Each rule method takes
 * a start position and the text, returns the end position on success or a negative value on
 * failure, and hands its value back through a ref parameter. transition tries relocate_tran first,
 * then the normal forms: internal, local and external. An external transition is events, an
 * optional guard, an action list and a target. A target is a choice, junction, fork or simple
 * target, and a simple target is either an exit point or a name in optional double quotes that
 * must end with ';'. Each rule keeps a one-entry cache in this class's fields (start position, end
 * position and, on success, its value), so asking the same rule again at the same position returns
 * the stored outcome without reparsing.
 */
namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    /// <summary>
    /// Last successful value of each rule. It is read back only when the rule is asked again at the
    /// position held in its Pos field and its End field is not negative.
    /// </summary>
    private Nemerle.Statechart.StateNode __GENERATED_PEG__Memeoize_Res__transition__;
    private Nemerle.Statechart.StateNode __GENERATED_PEG__Memeoize_Res___normal_transition__;
    private Nemerle.Statechart.StateNode.Transition __GENERATED_PEG__Memeoize_Res__normal_transition__;
    private Nemerle.Statechart.StateNode.Transition __GENERATED_PEG__Memeoize_Res__ext_transition__;
    private Nemerle.Statechart.StateNode.Transition __GENERATED_PEG__Memeoize_Res__ext_trans_body__;
    private Nemerle.Statechart.TargetType __GENERATED_PEG__Memeoize_Res__transition_target__;
    private Nemerle.Statechart.TargetType __GENERATED_PEG__Memeoize_Res__simple_target__;
    private Nemerle.Statechart.TargetType __GENERATED_PEG__Memeoize_Res__qualified_target__;
    private Nemerle.Statechart.TargetType __GENERATED_PEG__Memeoize_Res__exit_point_target__;
    /// <summary>
    /// For each rule, Pos is the start position of the last attempt and End is that attempt's
    /// outcome: an end position, or negative for failure. MaxRollback is the largest start position
    /// at which the rule has failed, and it only ever grows.
    /// </summary>
    private int __GENERATED_PEG__Memeoize_Pos__transition__;
    private int __GENERATED_PEG__Memeoize_End__transition__;
    private int __GENERATED_PEG__MaxRollback___transition__;
    private int __GENERATED_PEG__Memeoize_Pos___normal_transition__;
    private int __GENERATED_PEG__Memeoize_End___normal_transition__;
    private int __GENERATED_PEG__MaxRollback____normal_transition__;
    private int __GENERATED_PEG__Memeoize_Pos__normal_transition__;
    private int __GENERATED_PEG__Memeoize_End__normal_transition__;
    private int __GENERATED_PEG__MaxRollback___normal_transition__;
    private int __GENERATED_PEG__Memeoize_Pos__ext_transition__;
    private int __GENERATED_PEG__Memeoize_End__ext_transition__;
    private int __GENERATED_PEG__MaxRollback___ext_transition__;
    private int __GENERATED_PEG__Memeoize_Pos__ext_trans_body__;
    private int __GENERATED_PEG__Memeoize_End__ext_trans_body__;
    private int __GENERATED_PEG__MaxRollback___ext_trans_body__;
    private int __GENERATED_PEG__Memeoize_Pos__transition_target__;
    private int __GENERATED_PEG__Memeoize_End__transition_target__;
    private int __GENERATED_PEG__MaxRollback___transition_target__;
    private int __GENERATED_PEG__Memeoize_Pos__simple_target__;
    private int __GENERATED_PEG__Memeoize_End__simple_target__;
    private int __GENERATED_PEG__MaxRollback___simple_target__;
    private int __GENERATED_PEG__Memeoize_Pos__qualified_target__;
    private int __GENERATED_PEG__Memeoize_End__qualified_target__;
    private int __GENERATED_PEG__MaxRollback___qualified_target__;
    private int __GENERATED_PEG__Memeoize_Pos__exit_point_target__;
    private int __GENERATED_PEG__Memeoize_End__exit_point_target__;
    private int __GENERATED_PEG__MaxRollback___exit_point_target__;
    /// <summary>
    /// Ordered choice between relocate_tran and _normal_transition. The second is tried only when
    /// the first fails, so text that both could match is always read as a relocate transition.
    /// </summary>
    int __GENERATED_PEG__RULE__transition__(int pos, string text, ref Nemerle.Statechart.StateNode result)
    {
      var __res = default(Nemerle.Statechart.StateNode);
      // Cache hit: the stored end is returned as is. result is overwritten only when that end
      // marks a success, so after a cached failure the caller's value stays as it was.
      if (this.__GENERATED_PEG__Memeoize_Pos__transition__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__transition__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__transition__;
        return this.__GENERATED_PEG__Memeoize_End__transition__;
      }
      int __return_value;
      {
        int tmp;
        int pos__temp_1 = 0;
        {
          int __temp_1;
          int rule_res = __GENERATED_PEG__RULE__relocate_tran__(pos, text, ref __res);
          if (rule_res >= 0)
            __temp_1 = rule_res;
          else
          {
            // Both alternatives start at the same pos. Nothing consumed by a failed relocate_tran
            // carries over.
            int pos__temp_2 = __GENERATED_PEG__RULE___normal_transition__(pos, text, ref __res);
            __temp_1 = pos__temp_2;
          }
          pos__temp_1 = __temp_1;
        }
        // The cache is written on success and failure alike and replaces whatever position this
        // rule held before. Only one position per rule is remembered, so a call at a new position
        // pushes the old entry out.
        __GENERATED_PEG__Memeoize_Pos__transition__ = pos;
        __GENERATED_PEG__Memeoize_End__transition__ = pos__temp_1;
        if (pos__temp_1 >= 0)
        {
          result = __res;
          this.__GENERATED_PEG__Memeoize_Res__transition__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___transition__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___transition__ = pos;
        }
        tmp = pos__temp_1;
        __return_value = tmp;
      }
      return __return_value;
    }
    /// <summary>
    /// Wraps normal_transition and turns its Transition into a StateNode through
    /// _normal_transition. The cached value is therefore the converted node, not the raw
    /// transition.
    /// </summary>
    int __GENERATED_PEG__RULE___normal_transition__(int pos, string text, ref Nemerle.Statechart.StateNode result)
    {
      var __res = default(Nemerle.Statechart.StateNode.Transition);
      if (this.__GENERATED_PEG__Memeoize_Pos___normal_transition__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End___normal_transition__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res___normal_transition__;
        return this.__GENERATED_PEG__Memeoize_End___normal_transition__;
      }
      int __return_value;
      {
        int pos__temp_1 = __GENERATED_PEG__RULE__normal_transition__(pos, text, ref __res);
        __GENERATED_PEG__Memeoize_Pos___normal_transition__ = pos;
        __GENERATED_PEG__Memeoize_End___normal_transition__ = pos__temp_1;
        if (pos__temp_1 >= 0)
        {
          // The conversion runs only on success. Its output, not __res, is what later cache hits
          // hand back.
          result = _normal_transition(__res);
          this.__GENERATED_PEG__Memeoize_Res___normal_transition__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback____normal_transition__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback____normal_transition__ = pos;
        }
        __return_value = pos__temp_1;
      }
      return __return_value;
    }
    int __GENERATED_PEG__RULE__normal_transition__(int pos, string text, ref Nemerle.Statechart.StateNode.Transition result)
    {
      var __res = default(Nemerle.Statechart.StateNode.Transition);
      if (this.__GENERATED_PEG__Memeoize_Pos__normal_transition__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__normal_transition__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__normal_transition__;
        return this.__GENERATED_PEG__Memeoize_End__normal_transition__;
      }
      int __return_value;
      {
        int tmp;
        int pos__temp_1 = 0;
        {
          int __temp_1;
          // Three alternatives in fixed order: internal_trans, then local_trans, then
          // ext_transition. Each restarts at pos, and the first to return a non-negative end wins,
          // so ext_transition is reached only when both others fail.
          int rule_res = __GENERATED_PEG__RULE__internal_trans__(pos, text, ref __res);
          if (rule_res >= 0)
            __temp_1 = rule_res;
          else
          {
            int __temp_2_1;
            int rule_res_1 = __GENERATED_PEG__RULE__local_trans__(pos, text, ref __res);
            if (rule_res_1 >= 0)
              __temp_2_1 = rule_res_1;
            else
            {
              int pos__temp_2_2_1 = __GENERATED_PEG__RULE__ext_transition__(pos, text, ref __res);
              __temp_2_1 = pos__temp_2_2_1;
            }
            __temp_1 = __temp_2_1;
          }
          pos__temp_1 = __temp_1;
        }
        __GENERATED_PEG__Memeoize_Pos__normal_transition__ = pos;
        __GENERATED_PEG__Memeoize_End__normal_transition__ = pos__temp_1;
        if (pos__temp_1 >= 0)
        {
          result = __res;
          this.__GENERATED_PEG__Memeoize_Res__normal_transition__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___normal_transition__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___normal_transition__ = pos;
        }
        tmp = pos__temp_1;
        __return_value = tmp;
      }
      return __return_value;
    }
    /// <summary>
    /// Sequence of events, an optional guard and a body, combined by ext_transition into one
    /// transition. The rule fails if the events or the body fail.
    /// </summary>
    int __GENERATED_PEG__RULE__ext_transition__(int pos, string text, ref Nemerle.Statechart.StateNode.Transition result)
    {
      var ev = default(System.Collections.Generic.List<Nemerle.Statechart.TransitionEvent>);
      var gd = default(Nemerle.Core.option<Nemerle.Statechart.GuardNode>);
      var __res = default(Nemerle.Statechart.StateNode.Transition);
      if (this.__GENERATED_PEG__Memeoize_Pos__ext_transition__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__ext_transition__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__ext_transition__;
        return this.__GENERATED_PEG__Memeoize_End__ext_transition__;
      }
      int __return_value;
      {
        int tmp;
        // The event list is required. If events fails, neither the guard nor the body is tried and
        // the rule ends with -1.
        int pos__temp_1 = __GENERATED_PEG__RULE__events__(pos, text, ref ev);
        if (pos__temp_1 >= 0)
        {
          int pos__temp_2 = 0;
          {
            var gd_opt = default(Nemerle.Statechart.GuardNode);
            // The guard is optional. On a match, gd becomes Some and parsing moves past the guard;
            // otherwise gd is None and the body is read from where the events ended. Example: if
            // events ends at 10 and guard fails there, ext_trans_body starts at 10.
            int rule_res = __GENERATED_PEG__RULE__guard__(pos__temp_1, text, ref gd_opt);
            if (rule_res >= 0)
            {
              pos__temp_2 = rule_res;
              gd = new Nemerle.Core.option<Nemerle.Statechart.GuardNode>.Some(gd_opt);
            }
            else
            {
              pos__temp_2 = pos__temp_1;
              gd = Nemerle.Core.option<Nemerle.Statechart.GuardNode>.None._N_constant_object;
            }
          }
          tmp = pos__temp_2 < 0 ? -1 : __GENERATED_PEG__RULE__ext_trans_body__(pos__temp_2, text, ref __res);
        }
        else
          tmp = -1;
        __GENERATED_PEG__Memeoize_Pos__ext_transition__ = pos;
        __GENERATED_PEG__Memeoize_End__ext_transition__ = tmp;
        if (tmp >= 0)
        {
          // The result is built only after the whole sequence matched. ev and gd hold what the
          // events and guard steps produced for this attempt.
          result = ext_transition(ev, gd, __res);
          this.__GENERATED_PEG__Memeoize_Res__ext_transition__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___ext_transition__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___ext_transition__ = pos;
        }
        __return_value = tmp;
      }
      return __return_value;
    }
    /// <summary>
    /// Sequence of an action list followed by a target, joined by ext_trans_body into a transition.
    /// </summary>
    int __GENERATED_PEG__RULE__ext_trans_body__(int pos, string text, ref Nemerle.Statechart.StateNode.Transition result)
    {
      var act = default(Nemerle.Statechart.Actions);
      var target = default(Nemerle.Statechart.TargetType);
      if (this.__GENERATED_PEG__Memeoize_Pos__ext_trans_body__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__ext_trans_body__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__ext_trans_body__;
        return this.__GENERATED_PEG__Memeoize_End__ext_trans_body__;
      }
      int __return_value;
      {
        int tmp;
        // Actions are read first and the target directly after them. If the action list fails,
        // transition_target is not called and the rule returns -1.
        int pos__temp_1 = __GENERATED_PEG__RULE__ext_trans_act_list__(pos, text, ref act);
        tmp = pos__temp_1 < 0 ? -1 : __GENERATED_PEG__RULE__transition_target__(pos__temp_1, text, ref target);
        __GENERATED_PEG__Memeoize_Pos__ext_trans_body__ = pos;
        __GENERATED_PEG__Memeoize_End__ext_trans_body__ = tmp;
        if (tmp >= 0)
        {
          // The combining call runs only when both parts matched. act and target are whatever
          // those two rules wrote.
          result = ext_trans_body(act, target);
          this.__GENERATED_PEG__Memeoize_Res__ext_trans_body__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___ext_trans_body__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___ext_trans_body__ = pos;
        }
        __return_value = tmp;
      }
      return __return_value;
    }
    int __GENERATED_PEG__RULE__transition_target__(int pos, string text, ref Nemerle.Statechart.TargetType result)
    {
      var __res = default(Nemerle.Statechart.TargetType);
      if (this.__GENERATED_PEG__Memeoize_Pos__transition_target__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__transition_target__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__transition_target__;
        return this.__GENERATED_PEG__Memeoize_End__transition_target__;
      }
      int __return_value;
      {
        int tmp;
        int pos__temp_1 = 0;
        {
          int __temp_1;
          // Choice, junction and fork targets are tried before simple_target, which is the last
          // alternative. Moving simple_target earlier would let it take input meant for the other
          // kinds whenever it can also match.
          int rule_res = __GENERATED_PEG__RULE__choice_target__(pos, text, ref __res);
          if (rule_res >= 0)
            __temp_1 = rule_res;
          else
          {
            int __temp_2_1;
            int rule_res_1 = __GENERATED_PEG__RULE__junction_target__(pos, text, ref __res);
            if (rule_res_1 >= 0)
              __temp_2_1 = rule_res_1;
            else
            {
              int __temp_3_1;
              int rule_res_2 = __GENERATED_PEG__RULE__fork_target__(pos, text, ref __res);
              if (rule_res_2 >= 0)
                __temp_3_1 = rule_res_2;
              else
              {
                // If simple_target also fails, its negative result becomes this rule's result.
                int pos__temp_2_3_1 = __GENERATED_PEG__RULE__simple_target__(pos, text, ref __res);
                __temp_3_1 = pos__temp_2_3_1;
              }
              __temp_2_1 = __temp_3_1;
            }
            __temp_1 = __temp_2_1;
          }
          pos__temp_1 = __temp_1;
        }
        __GENERATED_PEG__Memeoize_Pos__transition_target__ = pos;
        __GENERATED_PEG__Memeoize_End__transition_target__ = pos__temp_1;
        if (pos__temp_1 >= 0)
        {
          result = __res;
          this.__GENERATED_PEG__Memeoize_Res__transition_target__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___transition_target__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___transition_target__ = pos;
        }
        tmp = pos__temp_1;
        __return_value = tmp;
      }
      return __return_value;
    }
    int __GENERATED_PEG__RULE__simple_target__(int pos, string text, ref Nemerle.Statechart.TargetType result)
    {
      var __res = default(Nemerle.Statechart.TargetType);
      if (this.__GENERATED_PEG__Memeoize_Pos__simple_target__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__simple_target__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__simple_target__;
        return this.__GENERATED_PEG__Memeoize_End__simple_target__;
      }
      int __return_value;
      {
        int tmp;
        int pos__temp_1 = 0;
        {
          int __temp_1;
          // An exit-point target is tried before a qualified name. Input matching both is read as
          // an exit point.
          int rule_res = __GENERATED_PEG__RULE__exit_point_target__(pos, text, ref __res);
          if (rule_res >= 0)
            __temp_1 = rule_res;
          else
          {
            // Reached only when exit_point_target fails, and it starts again at the original pos.
            int pos__temp_2 = __GENERATED_PEG__RULE__qualified_target__(pos, text, ref __res);
            __temp_1 = pos__temp_2;
          }
          pos__temp_1 = __temp_1;
        }
        __GENERATED_PEG__Memeoize_Pos__simple_target__ = pos;
        __GENERATED_PEG__Memeoize_End__simple_target__ = pos__temp_1;
        if (pos__temp_1 >= 0)
        {
          result = __res;
          this.__GENERATED_PEG__Memeoize_Res__simple_target__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___simple_target__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___simple_target__ = pos;
        }
        tmp = pos__temp_1;
        __return_value = tmp;
      }
      return __return_value;
    }
    /// <summary>
    /// Matches an optional opening double quote, a fully_qualified name, an optional closing double
    /// quote, a required ';' and then rule s. The four pieces are passed to qualified_target.
    /// </summary>
    int __GENERATED_PEG__RULE__qualified_target__(int pos, string text, ref Nemerle.Statechart.TargetType result)
    {
      var dq_st = default(Nemerle.Peg.NToken);
      var id = default(Nemerle.Statechart.NameIdentifier);
      var dq_end = default(Nemerle.Peg.NToken);
      var semicolon = default(Nemerle.Peg.NToken);
      if (this.__GENERATED_PEG__Memeoize_Pos__qualified_target__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__qualified_target__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__qualified_target__;
        return this.__GENERATED_PEG__Memeoize_End__qualified_target__;
      }
      int __return_value;
      {
        int tmp;
        // The opening quote is optional. Without it, pos__temp_1 stays at pos and dq_st covers no
        // characters, so a start of 5 gives a 5..5 token. With it, the token is 5..6 and the name
        // is read from 6.
        int pos__temp_1 = pos;
        if (pos < text.Length && text[pos] == '"')
          pos__temp_1 = pos + 1;
        if (pos__temp_1 >= 0)
          dq_st = new Nemerle.Peg.NToken(pos, pos__temp_1);
        if (pos__temp_1 >= 0)
        {
          // The name must match. If fully_qualified fails, the rule fails whether or not a quote
          // was consumed.
          int rule_res = __GENERATED_PEG__RULE__fully_qualified__(pos__temp_1, text, ref id);
          if (rule_res >= 0)
          {
            int pos__temp_3 = rule_res;
            // The closing quote works the same way and is checked independently of the opening
            // one. If the name ends at 12 and text[12] is '"', dq_end spans 12..13; otherwise it
            // spans 12..12 and the ';' is looked for at 12.
            if (rule_res < text.Length && text[rule_res] == '"')
              pos__temp_3 = rule_res + 1;
            if (pos__temp_3 >= 0)
              dq_end = new Nemerle.Peg.NToken(rule_res, pos__temp_3);
            if (pos__temp_3 >= 0)
            {
              // Unlike the quotes, the semicolon is required. pos__temp_5 starts at -1 and changes
              // only when the next character is ';', so a missing ';' or the end of text fails the
              // rule.
              int pos__temp_5 = -1;
              if (pos__temp_3 < text.Length && text[pos__temp_3] == ';')
                pos__temp_5 = pos__temp_3 + 1;
              if (pos__temp_5 >= 0)
                semicolon = new Nemerle.Peg.NToken(pos__temp_3, pos__temp_5);
              // The end position of s after the ';' becomes the end of the whole target.
              tmp = pos__temp_5 < 0 ? -1 : __GENERATED_PEG__RULE__s__(pos__temp_5, text);
            }
            else
              tmp = -1;
          }
          else
            tmp = -1;
        }
        else
          tmp = -1;
        __GENERATED_PEG__Memeoize_Pos__qualified_target__ = pos;
        __GENERATED_PEG__Memeoize_End__qualified_target__ = tmp;
        if (tmp >= 0)
        {
          // An absent quote reaches qualified_target as a zero-length token, not as a missing
          // value.
          result = qualified_target(dq_st, id, dq_end, semicolon);
          this.__GENERATED_PEG__Memeoize_Res__qualified_target__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___qualified_target__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___qualified_target__ = pos;
        }
        __return_value = tmp;
      }
      return __return_value;
    }
    /// <summary>
    /// Matches exit_point_decl followed by a required ';' and rule s, and builds the target from
    /// the declared identifier and the semicolon token.
    /// </summary>
    int __GENERATED_PEG__RULE__exit_point_target__(int pos, string text, ref Nemerle.Statechart.TargetType result)
    {
      var id = default(Nemerle.Statechart.NameIdentifier);
      var semicolon = default(Nemerle.Peg.NToken);
      if (this.__GENERATED_PEG__Memeoize_Pos__exit_point_target__ == pos)
      {
        if (this.__GENERATED_PEG__Memeoize_End__exit_point_target__ >= 0) result = this.__GENERATED_PEG__Memeoize_Res__exit_point_target__;
        return this.__GENERATED_PEG__Memeoize_End__exit_point_target__;
      }
      int __return_value;
      {
        int tmp;
        // If exit_point_decl fails, nothing further is read and -1 is returned.
        int pos__temp_1 = __GENERATED_PEG__RULE__exit_point_decl__(pos, text, ref id);
        if (pos__temp_1 >= 0)
        {
          // Example: if exit_point_decl ends at 20 and text[20] is ';', the semicolon token spans
          // 20..21 and s runs from 21. Any other character at 20, or text of length 20, leaves
          // pos__temp_2 at -1 and the rule fails.
          int pos__temp_2 = -1;
          if (pos__temp_1 < text.Length && text[pos__temp_1] == ';')
            pos__temp_2 = pos__temp_1 + 1;
          if (pos__temp_2 >= 0)
            semicolon = new Nemerle.Peg.NToken(pos__temp_1, pos__temp_2);
          tmp = pos__temp_2 < 0 ? -1 : __GENERATED_PEG__RULE__s__(pos__temp_2, text);
        }
        else
          tmp = -1;
        __GENERATED_PEG__Memeoize_Pos__exit_point_target__ = pos;
        __GENERATED_PEG__Memeoize_End__exit_point_target__ = tmp;
        if (tmp >= 0)
        {
          // Built only on full success, so an identifier from exit_point_decl is never used when
          // the ';' is missing.
          result = exit_point_target(id, semicolon);
          this.__GENERATED_PEG__Memeoize_Res__exit_point_target__ = result;
        }
        else if (this.__GENERATED_PEG__MaxRollback___exit_point_target__ < pos)
        {
          this.__GENERATED_PEG__MaxRollback___exit_point_target__ = pos;
        }
        __return_value = tmp;
      }
      return __return_value;
    }
  }
}
