#pragma warning disable 162
using Nemerle;
using Nemerle.Assertions;
using Nemerle.Peg;
using Nemerle.Collections;
using System.Collections.Generic;
using Nemerle.Statechart;
using SCG = System.Collections.Generic;
using SR = System.Reflection;
using PEG=Nemerle.Peg;
using P=Nemerle.Statechart.PseudoStateNode;
using S=Nemerle.Statechart.StateNode;

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    /// <summary>
    /// Matches '/', the s rule, a free-form body, the s rule, ';' and the s rule again. fullBegin_1
    /// holds the slash, fullDir the body span and fullAct the semicolon, and all three go to
    /// _expr_act_action only when the whole sequence matches.
    /// </summary>
    private int __GENERATED_PEG__RULE___expr_act_action__(
        int pos,
        string text,
        ref Actions result
    )
    {
      // Each capture stays default until its piece matches; they are read only on full success,
      // and by then every one has been set.
      var fullBegin_1 = default(NToken);
      var fullDir = default(NToken);
      var fullAct = default(NToken);
      int next;
      // On a memo hit the stored end is returned as is, including -1 for a remembered failure, and
      // result is overwritten only when that stored outcome was a success.
      if (__GENERATED_PEG__Memeoize_Pos___expr_act_action__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End___expr_act_action__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res___expr_act_action__;
        next = __GENERATED_PEG__Memeoize_End___expr_act_action__;
      }
      else
      {
        // Each single-character test yields the index just past the character or -1; the bounds
        // check keeps a start at the end of text from indexing past its length.
        var slash = pos < text.Length && text[pos] == '/' ? pos + 1 : -1;
        if (slash >= 0)
          fullBegin_1 = new NToken(pos, slash);
        int end;
        if (slash >= 0)
        {
          var bodyStart = __GENERATED_PEG__RULE__s__(slash, text);
          if (bodyStart >= 0)
          {
            var cur = bodyStart;
            // Scans one character at a time for the end of the body. It stops at the first
            // position holding ';', at a position where any_goto matches, or at the end of text,
            // and cur is left on that position, so the stopper is not part of the body. For
            // example, with bodyStart 1 in '/ab;' and any_goto failing at 1 and 2, cur stops at 3
            // and fullDir spans 1 to 3, which is 'ab'.
            while (true)
            {
              var stop = cur < text.Length && text[cur] == ';' ? cur + 1 : -1;
              if (stop < 0)
                stop = __GENERATED_PEG__RULE__any_goto__(cur, text);
              if (stop >= 0 || cur >= text.Length) break;
              cur++;
            }
            fullDir = new NToken(bodyStart, cur);
            // A ';' is still required after the s rule here, so a body that stopped on an any_goto
            // match or at the end of text fails the rule unless a semicolon follows.
            var semiStart = __GENERATED_PEG__RULE__s__(cur, text);
            if (semiStart >= 0)
            {
              var semi = semiStart < text.Length && text[semiStart] == ';' ? semiStart + 1 : -1;
              if (semi >= 0)
                fullAct = new NToken(semiStart, semi);
              end = semi < 0 ? -1 : __GENERATED_PEG__RULE__s__(semi, text);
            }
            else
              end = -1;
          }
          else
            end = -1;
        }
        else
          end = -1;
        // The memo slot is overwritten by every attempt, successful or not, so only the latest
        // start position is remembered for this rule.
        __GENERATED_PEG__Memeoize_Pos___expr_act_action__ = pos;
        __GENERATED_PEG__Memeoize_End___expr_act_action__ = end;
        if (end >= 0)
        {
          // The handler runs only on a fresh successful parse, and its return value is cached so a
          // later memo hit hands back the same reference.
          result = _expr_act_action(fullBegin_1, fullDir, fullAct);
          __GENERATED_PEG__Memeoize_Res___expr_act_action__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback____expr_act_action__ < pos)
          __GENERATED_PEG__MaxRollback____expr_act_action__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Same shape as expr_act_action, but the body sits between braces: '/', s, '{', s, body, '}',
    /// s. fullArg captures the opening brace, fullAct the body and fullEnd_2 the closing brace.
    /// </summary>
    private int __GENERATED_PEG__RULE__expr_act_action2__(
        int pos,
        string text,
        ref Actions result
    )
    {
      var fullBegin_2 = default(NToken);
      var fullArg = default(NToken);
      var fullAct = default(NToken);
      var fullEnd_2 = default(NToken);
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__expr_act_action2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expr_act_action2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__expr_act_action2__;
        next = __GENERATED_PEG__Memeoize_End__expr_act_action2__;
      }
      else
      {
        var slash = pos < text.Length && text[pos] == '/' ? pos + 1 : -1;
        if (slash >= 0)
          fullBegin_2 = new NToken(pos, slash);
        int end;
        if (slash >= 0)
        {
          var braceStart = __GENERATED_PEG__RULE__s__(slash, text);
          if (braceStart >= 0)
          {
            var brace = braceStart < text.Length && text[braceStart] == '{' ? braceStart + 1 : -1;
            if (brace >= 0)
              fullArg = new NToken(braceStart, brace);
            if (brace >= 0)
            {
              var bodyStart = __GENERATED_PEG__RULE__s__(brace, text);
              if (bodyStart >= 0)
              {
                var cur = bodyStart;
                // Scans for the first '}' or any_goto match. Unlike the ';' form, the closing
                // brace must sit exactly at cur with no s rule before it, so stopping on an
                // any_goto match or at the end of text fails the rule. For '/{x}' with braceStart
                // 1 and bodyStart 2, and no any_goto match, cur stops at 3, fullAct spans 2 to 3
                // and close is 4.
                while (true)
                {
                  var stop = cur < text.Length && text[cur] == '}' ? cur + 1 : -1;
                  if (stop < 0)
                    stop = __GENERATED_PEG__RULE__any_goto__(cur, text);
                  if (stop >= 0 || cur >= text.Length) break;
                  cur++;
                }
                fullAct = new NToken(bodyStart, cur);
                var close = cur < text.Length && text[cur] == '}' ? cur + 1 : -1;
                if (close >= 0)
                  fullEnd_2 = new NToken(cur, close);
                end = close < 0 ? -1 : __GENERATED_PEG__RULE__s__(close, text);
              }
              else
                end = -1;
            }
            else
              end = -1;
          }
          else
            end = -1;
        }
        else
          end = -1;
        __GENERATED_PEG__Memeoize_Pos__expr_act_action2__ = pos;
        __GENERATED_PEG__Memeoize_End__expr_act_action2__ = end;
        if (end >= 0)
        {
          result = expr_act_action2(fullBegin_2, fullArg, fullAct, fullEnd_2);
          __GENERATED_PEG__Memeoize_Res__expr_act_action2__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___expr_act_action2__ < pos)
          __GENERATED_PEG__MaxRollback___expr_act_action2__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Matches '/', s, then one or more actions, each optionally followed by a delimiter, then s,
    /// ';' and s. The collected actions go to delim_action_list together with the slash and
    /// semicolon tokens.
    /// </summary>
    private int __GENERATED_PEG__RULE__delim_action_list__(
        int pos,
        string text,
        ref Actions result
    )
    {
      var fullBegin = default(NToken);
      List<FsmAction> l = null;
      var fullEnd = default(NToken);
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__delim_action_list__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__delim_action_list__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__delim_action_list__;
        next = __GENERATED_PEG__Memeoize_End__delim_action_list__;
      }
      else
      {
        var slash = pos < text.Length && text[pos] == '/' ? pos + 1 : -1;
        if (slash >= 0)
          fullBegin = new NToken(pos, slash);
        int end;
        if (slash >= 0)
        {
          var listStart = __GENERATED_PEG__RULE__s__(slash, text);
          if (listStart >= 0)
          {
            // The list is created once the s rule after the slash succeeds, and every path that
            // reaches the handler passes through here, so the handler never receives null.
            l = new List<FsmAction>();
            // acts is shared across iterations and added after each successful action, so each
            // entry is whatever the action rule last wrote into it.
            FsmAction acts = null;
            var count = 0;
            var cur = listStart;
            while (true)
            {
              // A ';' at cur ends the list without being consumed, which leaves the semicolon for
              // the closing match below. A failed action ends the loop in the same way.
              var semi = cur < text.Length && text[cur] == ';' ? cur + 1 : -1;
              int after;
              if (semi < 0)
              {
                var actEnd = __GENERATED_PEG__RULE__action__(cur, text, ref acts);
                if (actEnd >= 0)
                {
                  var delimEnd = __GENERATED_PEG__RULE__delimiter__(actEnd, text);
                  // The delimiter is optional: when it does not match, the next item starts right
                  // after the action.
                  after = delimEnd < 0 ? actEnd : delimEnd;
                }
                else
                  after = -1;
              }
              else
                after = -1;
              if (after < 0) break;
              l.Add(acts);
              count = count + 1;
              cur = after;
            }
            // At least one action is required, so with count 0 the rule fails even if a ';'
            // follows. If two actions match before a ';', count is 2 and the list ends at that
            // semicolon's position.
            var listEnd = count < 1 ? -1 : cur;
            if (listEnd >= 0)
            {
              var semiStart = __GENERATED_PEG__RULE__s__(listEnd, text);
              if (semiStart >= 0)
              {
                var semiEnd = semiStart < text.Length && text[semiStart] == ';' ? semiStart + 1 : -1;
                if (semiEnd >= 0)
                  fullEnd = new NToken(semiStart, semiEnd);
                end = semiEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(semiEnd, text);
              }
              else
                end = -1;
            }
            else
              end = -1;
          }
          else
            end = -1;
        }
        else
          end = -1;
        __GENERATED_PEG__Memeoize_Pos__delim_action_list__ = pos;
        __GENERATED_PEG__Memeoize_End__delim_action_list__ = end;
        if (end >= 0)
        {
          result = delim_action_list(fullBegin, l, fullEnd);
          __GENERATED_PEG__Memeoize_Res__delim_action_list__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___delim_action_list__ < pos)
          __GENERATED_PEG__MaxRollback___delim_action_list__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Matches a lone ';' followed by the s rule and passes only the semicolon token to
    /// empty_act_list.
    /// </summary>
    private int __GENERATED_PEG__RULE__empty_act_list__(
        int pos,
        string text,
        ref Actions result
    )
    {
      var fullBegin_3 = default(NToken);
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__empty_act_list__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__empty_act_list__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__empty_act_list__;
        next = __GENERATED_PEG__Memeoize_End__empty_act_list__;
      }
      else
      {
        var semi = pos < text.Length && text[pos] == ';' ? pos + 1 : -1;
        if (semi >= 0)
          fullBegin_3 = new NToken(pos, semi);
        var end = semi < 0 ? -1 : __GENERATED_PEG__RULE__s__(semi, text);
        __GENERATED_PEG__Memeoize_Pos__empty_act_list__ = pos;
        __GENERATED_PEG__Memeoize_End__empty_act_list__ = end;
        if (end >= 0)
        {
          result = empty_act_list(fullBegin_3);
          __GENERATED_PEG__Memeoize_Res__empty_act_list__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___empty_act_list__ < pos)
          __GENERATED_PEG__MaxRollback___empty_act_list__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Ordered choice over four relocation forms: the first alternative that matches wins and the
    /// later ones are not tried. The node left in t is returned directly, with no handler call.
    /// </summary>
    private int __GENERATED_PEG__RULE__relocate_tran__(
        int pos,
        string text,
        ref StateNode result
    )
    {
      S t = null;
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__relocate_tran__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__relocate_tran__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__relocate_tran__;
        next = __GENERATED_PEG__Memeoize_End__relocate_tran__;
      }
      else
      {
        int end;
        // The combined and join forms are tried before the '@' forms. Both '@' forms begin with
        // the same '@' name ':' prefix, so when both could match, the state form wins.
        var combined = __GENERATED_PEG__RULE__combined_rel_tran__(pos, text, ref t);
        if (combined >= 0)
          end = combined;
        else
        {
          var join = __GENERATED_PEG__RULE__join_rel_tran__(pos, text, ref t);
          if (join >= 0)
            end = join;
          else
          {
            var state = __GENERATED_PEG__RULE__relocate_st_tran__(pos, text, ref t);
            if (state >= 0)
              end = state;
            else
              end = __GENERATED_PEG__RULE__relocate_pseudo_tran__(pos, text, ref t);
          }
        }
        __GENERATED_PEG__Memeoize_Pos__relocate_tran__ = pos;
        __GENERATED_PEG__Memeoize_End__relocate_tran__ = end;
        if (end >= 0)
        {
          result = t;
          __GENERATED_PEG__Memeoize_Res__relocate_tran__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___relocate_tran__ < pos)
          __GENERATED_PEG__MaxRollback___relocate_tran__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Matches '@', s, a fully qualified name, ':', s, then a default_transition. The '@' token,
    /// the name, the colon token and the transition go to relocate_pseudo_tran.
    /// </summary>
    private int __GENERATED_PEG__RULE__relocate_pseudo_tran__(
        int pos,
        string text,
        ref S result
    )
    {
      var a = default(NToken);
      NameIdentifier trg = null;
      var doubleDot = default(NToken);
      StateNode.Transition t = null;
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__relocate_pseudo_tran__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__relocate_pseudo_tran__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__relocate_pseudo_tran__;
        next = __GENERATED_PEG__Memeoize_End__relocate_pseudo_tran__;
      }
      else
      {
        var at = pos < text.Length && text[pos] == '@' ? pos + 1 : -1;
        if (at >= 0)
          a = new NToken(pos, at);
        int end;
        if (at >= 0)
        {
          var nameStart = __GENERATED_PEG__RULE__s__(at, text);
          if (nameStart >= 0)
          {
            var nameEnd = __GENERATED_PEG__RULE__fully_qualified__(nameStart, text, ref trg);
            if (nameEnd >= 0)
            {
              // The colon must follow the name directly; the s rule runs only after it.
              var colon = nameEnd < text.Length && text[nameEnd] == ':' ? nameEnd + 1 : -1;
              if (colon >= 0)
                doubleDot = new NToken(nameEnd, colon);
              if (colon >= 0)
              {
                var tranStart = __GENERATED_PEG__RULE__s__(colon, text);
                end = tranStart < 0 ? -1 : __GENERATED_PEG__RULE__default_transition__(tranStart, text, ref t);
              }
              else
                end = -1;
            }
            else
              end = -1;
          }
          else
            end = -1;
        }
        else
          end = -1;
        __GENERATED_PEG__Memeoize_Pos__relocate_pseudo_tran__ = pos;
        __GENERATED_PEG__Memeoize_End__relocate_pseudo_tran__ = end;
        if (end >= 0)
        {
          result = relocate_pseudo_tran(a, trg, doubleDot, t);
          __GENERATED_PEG__Memeoize_Res__relocate_pseudo_tran__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___relocate_pseudo_tran__ < pos)
          __GENERATED_PEG__MaxRollback___relocate_pseudo_tran__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Matches ext_trans_act_list and then transition_target, with no s rule between them, and
    /// combines the action list and target through default_transition.
    /// </summary>
    private int __GENERATED_PEG__RULE__default_transition__(
        int pos,
        string text,
        ref StateNode.Transition result
    )
    {
      Actions a = null;
      TargetType trg = null;
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__default_transition__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__default_transition__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__default_transition__;
        next = __GENERATED_PEG__Memeoize_End__default_transition__;
      }
      else
      {
        var actsEnd = __GENERATED_PEG__RULE__ext_trans_act_list__(pos, text, ref a);
        // The target is parsed only when the action list matched; failure of either part leaves
        // end at -1.
        var end = actsEnd < 0 ? -1 : __GENERATED_PEG__RULE__transition_target__(actsEnd, text, ref trg);
        __GENERATED_PEG__Memeoize_Pos__default_transition__ = pos;
        __GENERATED_PEG__Memeoize_End__default_transition__ = end;
        if (end >= 0)
        {
          result = default_transition(a, trg);
          __GENERATED_PEG__Memeoize_Res__default_transition__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___default_transition__ < pos)
          __GENERATED_PEG__MaxRollback___default_transition__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Built like relocate_pseudo_tran, except that a normal_transition follows the colon and the
    /// pieces go to relocate_st_tran. Each rule keeps its own memo slot, so when this form fails,
    /// relocate_pseudo_tran scans the shared prefix again from pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__relocate_st_tran__(
        int pos,
        string text,
        ref S result
    )
    {
      var a = default(NToken);
      NameIdentifier trg = null;
      var doubleDot = default(NToken);
      StateNode.Transition t = null;
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__relocate_st_tran__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__relocate_st_tran__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__relocate_st_tran__;
        next = __GENERATED_PEG__Memeoize_End__relocate_st_tran__;
      }
      else
      {
        var at = pos < text.Length && text[pos] == '@' ? pos + 1 : -1;
        if (at >= 0)
          a = new NToken(pos, at);
        int end;
        if (at >= 0)
        {
          var nameStart = __GENERATED_PEG__RULE__s__(at, text);
          if (nameStart >= 0)
          {
            var nameEnd = __GENERATED_PEG__RULE__fully_qualified__(nameStart, text, ref trg);
            if (nameEnd >= 0)
            {
              var colon = nameEnd < text.Length && text[nameEnd] == ':' ? nameEnd + 1 : -1;
              if (colon >= 0)
                doubleDot = new NToken(nameEnd, colon);
              if (colon >= 0)
              {
                var tranStart = __GENERATED_PEG__RULE__s__(colon, text);
                end = tranStart < 0 ? -1 : __GENERATED_PEG__RULE__normal_transition__(tranStart, text, ref t);
              }
              else
                end = -1;
            }
            else
              end = -1;
          }
          else
            end = -1;
        }
        else
          end = -1;
        __GENERATED_PEG__Memeoize_Pos__relocate_st_tran__ = pos;
        __GENERATED_PEG__Memeoize_End__relocate_st_tran__ = end;
        if (end >= 0)
        {
          result = relocate_st_tran(a, trg, doubleDot, t);
          __GENERATED_PEG__Memeoize_Res__relocate_st_tran__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___relocate_st_tran__ < pos)
          __GENERATED_PEG__MaxRollback___relocate_st_tran__ = pos;
        next = end;
      }
      return next;
    }

    /// <summary>
    /// Ordered choice between join_relocate_tran and join_alt_tran that returns the node j left by
    /// whichever one matched first.
    /// </summary>
    private int __GENERATED_PEG__RULE__join_rel_tran__(
        int pos,
        string text,
        ref S result
    )
    {
      S j = null;
      int next;
      if (__GENERATED_PEG__Memeoize_Pos__join_rel_tran__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__join_rel_tran__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__join_rel_tran__;
        next = __GENERATED_PEG__Memeoize_End__join_rel_tran__;
      }
      else
      {
        int end;
        var relocate = __GENERATED_PEG__RULE__join_relocate_tran__(pos, text, ref j);
        if (relocate >= 0)
          end = relocate;
        else
          end = __GENERATED_PEG__RULE__join_alt_tran__(pos, text, ref j);
        __GENERATED_PEG__Memeoize_Pos__join_rel_tran__ = pos;
        __GENERATED_PEG__Memeoize_End__join_rel_tran__ = end;
        if (end >= 0)
        {
          result = j;
          __GENERATED_PEG__Memeoize_Res__join_rel_tran__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___join_rel_tran__ < pos)
          __GENERATED_PEG__MaxRollback___join_rel_tran__ = pos;
        next = end;
      }
      return next;
    }
  }
}
