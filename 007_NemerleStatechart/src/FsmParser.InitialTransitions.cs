/*
 * Parses the initial-transition part of a statechart description and picks among the region forms,
 * using rules that each take a start position and return the end of their match, or -1 on failure.
 * The initial rule matches the marker '0' or the word initial, runs the s rule, then tries the =>
 * junction form before falling back to the guarded simple form. Each rule keeps a one-entry cache
 * of the last position it was asked about, with its end and result, so a repeated call at that
 * position returns at once. Failing calls record the furthest failing start position in a per-rule
 * rollback field.
 */
namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    private int __GENERATED_PEG__RULE__initial__(int pos, string text, ref StateNode result)
    {
      Nemerle.Peg.NToken __GENERATED_PEG__STACK__t = default(Nemerle.Peg.NToken);
      Nemerle.Core.list<StateNode.Transition> __GENERATED_PEG__STACK__tran = null;
      // A repeated call at the same position reuses the cached end; on a cached failure (-1)
      // result is left untouched, just as a fresh failure leaves it.
      if (__GENERATED_PEG__Memeoize_Pos__initial__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__initial__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__initial__;
        return __GENERATED_PEG__Memeoize_End__initial__;
      }
      else
      {
        int __GENERATED_PEG__EndT__ = -1;
        if (pos < text.Length)
        {
          // '0' is tested first, and since "initial" starts with 'i' the two alternatives never
          // both match. The length check keeps CompareOrdinal inside the text: at pos 5 of a
          // 10-character text, 5 + 7 > 10, so the word is not tried.
          if (text[pos] == '0')
            __GENERATED_PEG__EndT__ = pos + 1;
          else if (pos + 7 <= text.Length && string.CompareOrdinal(text, pos, "initial", 0, 7) == 0)
            __GENERATED_PEG__EndT__ = pos + 7;
        }
        // The token spans only the marker; matching "initial" at pos 3 gives NToken(3, 10).
        if (__GENERATED_PEG__EndT__ >= 0)
          __GENERATED_PEG__STACK__t = new Nemerle.Peg.NToken(pos, __GENERATED_PEG__EndT__);
        int __GENERATED_PEG__LOC__initial__;
        if (__GENERATED_PEG__EndT__ < 0)
          __GENERATED_PEG__LOC__initial__ = -1;
        else
        {
          int __GENERATED_PEG__EndS__ = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__EndT__, text);
          if (__GENERATED_PEG__EndS__ < 0)
            __GENERATED_PEG__LOC__initial__ = -1;
          else
          {
            // The junction form is tried before the simple form from the same position; both write
            // into the same tran list, and only the end of the one that matched is kept.
            int __GENERATED_PEG__EndE__ = __GENERATED_PEG__RULE__initial_tran__(__GENERATED_PEG__EndS__, text, ref __GENERATED_PEG__STACK__tran);
            if (__GENERATED_PEG__EndE__ >= 0)
              __GENERATED_PEG__LOC__initial__ = __GENERATED_PEG__EndE__;
            else
              __GENERATED_PEG__LOC__initial__ = __GENERATED_PEG__RULE__simple_init_tran__(__GENERATED_PEG__EndS__, text, ref __GENERATED_PEG__STACK__tran);
          }
        }
        // The cache is written on failure too, storing -1, so a retry at this position fails
        // without rescanning.
        __GENERATED_PEG__Memeoize_Pos__initial__ = pos;
        __GENERATED_PEG__Memeoize_End__initial__ = __GENERATED_PEG__LOC__initial__;
        // On failure the rollback field only grows: it keeps the largest start position at which
        // this rule failed.
        if (__GENERATED_PEG__LOC__initial__ >= 0)
        {
          // initial is called only after the whole sequence matched, with the marker token and the
          // transition list.
          result = initial(__GENERATED_PEG__STACK__t, __GENERATED_PEG__STACK__tran);
          __GENERATED_PEG__Memeoize_Res__initial__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___initial__ < pos)
          __GENERATED_PEG__MaxRollback___initial__ = pos;
        return __GENERATED_PEG__LOC__initial__;
      }
    }

    private int __GENERATED_PEG__RULE__simple_init_tran__(int pos, string text, ref Nemerle.Core.list<StateNode.Transition> result)
    {
      Nemerle.Core.option<GuardNode> __GENERATED_PEG__STACK__guard = null;
      Actions __GENERATED_PEG__STACK__act = null;
      TargetType __GENERATED_PEG__STACK__target = null;
      if (__GENERATED_PEG__Memeoize_Pos__simple_init_tran__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__simple_init_tran__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__simple_init_tran__;
        return __GENERATED_PEG__Memeoize_End__simple_init_tran__;
      }
      else
      {
        GuardNode __GENERATED_PEG__Guard__ = null;
        // The guard is optional: when guard fails, the value becomes None and parsing continues
        // from the unchanged position, so a missing guard never makes this rule fail.
        int __GENERATED_PEG__EndGuard__ = __GENERATED_PEG__RULE__guard__(pos, text, ref __GENERATED_PEG__Guard__);
        int __GENERATED_PEG__EndG__;
        if (__GENERATED_PEG__EndGuard__ >= 0)
        {
          __GENERATED_PEG__STACK__guard = new Nemerle.Core.option<GuardNode>.Some(__GENERATED_PEG__Guard__);
          __GENERATED_PEG__EndG__ = __GENERATED_PEG__EndGuard__;
        }
        else
        {
          __GENERATED_PEG__STACK__guard = Nemerle.Core.option<GuardNode>.None._N_constant_object;
          __GENERATED_PEG__EndG__ = pos;
        }
        int __GENERATED_PEG__LOC__simple_init_tran__;
        if (__GENERATED_PEG__EndG__ < 0)
          __GENERATED_PEG__LOC__simple_init_tran__ = -1;
        else
        {
          // The action list and then the target must match in sequence; if either fails, the whole
          // rule fails with -1 and nothing is built.
          int __GENERATED_PEG__EndE__ = __GENERATED_PEG__RULE__ext_trans_act_list__(__GENERATED_PEG__EndG__, text, ref __GENERATED_PEG__STACK__act);
          __GENERATED_PEG__LOC__simple_init_tran__ = __GENERATED_PEG__EndE__ < 0 ? -1 : __GENERATED_PEG__RULE__simple_target__(__GENERATED_PEG__EndE__, text, ref __GENERATED_PEG__STACK__target);
        }
        __GENERATED_PEG__Memeoize_Pos__simple_init_tran__ = pos;
        __GENERATED_PEG__Memeoize_End__simple_init_tran__ = __GENERATED_PEG__LOC__simple_init_tran__;
        if (__GENERATED_PEG__LOC__simple_init_tran__ >= 0)
        {
          // simple_init_tran receives the optional guard, the actions and the target, and its list
          // becomes both the result and the cached value.
          result = simple_init_tran(__GENERATED_PEG__STACK__guard, __GENERATED_PEG__STACK__act, __GENERATED_PEG__STACK__target);
          __GENERATED_PEG__Memeoize_Res__simple_init_tran__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___simple_init_tran__ < pos)
          __GENERATED_PEG__MaxRollback___simple_init_tran__ = pos;
        return __GENERATED_PEG__LOC__simple_init_tran__;
      }
    }

    private int __GENERATED_PEG__RULE__initial_tran__(int pos, string text, ref Nemerle.Core.list<StateNode.Transition> result)
    {
      Nemerle.Peg.NToken __GENERATED_PEG__STACK__t = default(Nemerle.Peg.NToken);
      System.Collections.Generic.List<JunctionNode> __GENERATED_PEG__STACK__junction = null;
      if (__GENERATED_PEG__Memeoize_Pos__initial_tran__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__initial_tran__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__initial_tran__;
        return __GENERATED_PEG__Memeoize_End__initial_tran__;
      }
      else
      {
        int __GENERATED_PEG__EndT__ = -1;
        // Both arrow characters must exist, so pos + 1 < text.Length is required; for "=> a" at
        // pos 0 the token covers positions 0 to 2.
        if (pos + 1 < text.Length && text[pos] == '=' && text[pos + 1] == '>')
          __GENERATED_PEG__EndT__ = pos + 2;
        if (__GENERATED_PEG__EndT__ >= 0)
          __GENERATED_PEG__STACK__t = new Nemerle.Peg.NToken(pos, __GENERATED_PEG__EndT__);
        int __GENERATED_PEG__LOC__initial_tran__;
        if (__GENERATED_PEG__EndT__ < 0)
          __GENERATED_PEG__LOC__initial_tran__ = -1;
        else
        {
          int __GENERATED_PEG__EndE__ = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__EndT__, text);
          // After the arrow and the s rule, junction_body supplies the junction nodes that
          // initial_tran turns into the transition list; if either step fails the rule returns -1.
          __GENERATED_PEG__LOC__initial_tran__ = __GENERATED_PEG__EndE__ < 0 ? -1 : __GENERATED_PEG__RULE__junction_body__(__GENERATED_PEG__EndE__, text, ref __GENERATED_PEG__STACK__junction);
        }
        __GENERATED_PEG__Memeoize_Pos__initial_tran__ = pos;
        __GENERATED_PEG__Memeoize_End__initial_tran__ = __GENERATED_PEG__LOC__initial_tran__;
        if (__GENERATED_PEG__LOC__initial_tran__ >= 0)
        {
          result = initial_tran(__GENERATED_PEG__STACK__t, __GENERATED_PEG__STACK__junction);
          __GENERATED_PEG__Memeoize_Res__initial_tran__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___initial_tran__ < pos)
          __GENERATED_PEG__MaxRollback___initial_tran__ = pos;
        return __GENERATED_PEG__LOC__initial_tran__;
      }
    }

    private int __GENERATED_PEG__RULE__regions__(int pos, string text, ref StateNode result)
    {
      StateNode __GENERATED_PEG__STACK__rest = null;
      if (__GENERATED_PEG__Memeoize_Pos__regions__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__regions__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__regions__;
        return __GENERATED_PEG__Memeoize_End__regions__;
      }
      else
      {
        int __GENERATED_PEG__LOC__regions__;
        // Ordered choice: region_delim, then region, then empty_region, each tried from the same
        // start position; the first that matches decides the end, and the later ones are not
        // tried.
        int __GENERATED_PEG__EndE__ = __GENERATED_PEG__RULE__region_delim__(pos, text, ref __GENERATED_PEG__STACK__rest);
        if (__GENERATED_PEG__EndE__ >= 0)
          __GENERATED_PEG__LOC__regions__ = __GENERATED_PEG__EndE__;
        else
        {
          int __GENERATED_PEG__EndR__ = __GENERATED_PEG__RULE__region__(pos, text, ref __GENERATED_PEG__STACK__rest);
          if (__GENERATED_PEG__EndR__ >= 0)
            __GENERATED_PEG__LOC__regions__ = __GENERATED_PEG__EndR__;
          else
            __GENERATED_PEG__LOC__regions__ = __GENERATED_PEG__RULE__empty_region__(pos, text, ref __GENERATED_PEG__STACK__rest);
        }
        __GENERATED_PEG__Memeoize_Pos__regions__ = pos;
        __GENERATED_PEG__Memeoize_End__regions__ = __GENERATED_PEG__LOC__regions__;
        if (__GENERATED_PEG__LOC__regions__ >= 0)
        {
          // No conversion is applied: the result is the StateNode that the matching alternative
          // wrote into rest.
          result = __GENERATED_PEG__STACK__rest;
          __GENERATED_PEG__Memeoize_Res__regions__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___regions__ < pos)
          __GENERATED_PEG__MaxRollback___regions__ = pos;
        return __GENERATED_PEG__LOC__regions__;
      }
    }
  }
}
