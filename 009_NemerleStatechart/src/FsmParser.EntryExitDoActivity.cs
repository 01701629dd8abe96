/*
 * Parses the clause grammars of a state machine text by recursive descent over a string: entry and
 * exit clauses, do activities, initial transitions, simple transitions and pseudo-states. Each
 * rule method takes a start position and the text and returns the position just past its match, or
 * -1 on failure. The built StateNode comes back through a ref parameter. Rules call one another
 * and helper rules such as s, end_symb and action_list, then give the matched pieces to builder
 * methods (entry, exit, do_activity, initial_trans, simp_transition). Each rule keeps a one-slot
 * cache of its last start position, end and node in instance fields, so one parser instance
 * carries state between calls.
 */
using System;
using System.Collections.Generic;
using Nemerle.Core;
using Nemerle.Text;
using Nemerle.Utility;
using Nemerle;
using Nemerle.Statechart;
using Nemerle.Imperative;
using Nemerle.Peg;

using Console = System.Console;
namespace Nemerle.Statechart
{
    public partial class FsmParser
    {
        /// <summary>
        /// Node last built by each rule. Read only when the matching Memeoize_Pos equals the
        /// requested position and the matching Memeoize_End is non-negative.
        /// </summary>
        private StateNode __GENERATED_PEG__Memeoize_Res__simp_transition__;
        private StateNode __GENERATED_PEG__Memeoize_Res__initial_trans__;
        private StateNode __GENERATED_PEG__Memeoize_Res__do_activity__;
        private StateNode __GENERATED_PEG__Memeoize_Res__exit__;
        private StateNode __GENERATED_PEG__Memeoize_Res__entry__;
        private StateNode __GENERATED_PEG__Memeoize_Res__pseudo_state__;
        /// <summary>
        /// Per-rule cache slot: Memeoize_Pos is the last start position tried and Memeoize_End is
        /// the end it produced, negative when that attempt failed. MaxRollback keeps the furthest
        /// start position at which the rule failed.
        /// </summary>
        private int __GENERATED_PEG__Memeoize_Pos__simp_transition__;
        private int __GENERATED_PEG__Memeoize_End__simp_transition__;
        private int __GENERATED_PEG__MaxRollback___simp_transition__;
        private int __GENERATED_PEG__Memeoize_Pos__initial_trans__;
        private int __GENERATED_PEG__Memeoize_End__initial_trans__;
        private int __GENERATED_PEG__MaxRollback___initial_trans__;
        private int __GENERATED_PEG__Memeoize_Pos__do_activity__;
        private int __GENERATED_PEG__Memeoize_End__do_activity__;
        private int __GENERATED_PEG__MaxRollback___do_activity__;
        private int __GENERATED_PEG__Memeoize_Pos__exit__;
        private int __GENERATED_PEG__Memeoize_End__exit__;
        private int __GENERATED_PEG__MaxRollback___exit__;
        private int __GENERATED_PEG__Memeoize_Pos__entry__;
        private int __GENERATED_PEG__Memeoize_End__entry__;
        private int __GENERATED_PEG__MaxRollback___entry__;
        private int __GENERATED_PEG__Memeoize_Pos__pseudo_state__;
        private int __GENERATED_PEG__Memeoize_End__pseudo_state__;
        private int __GENERATED_PEG__MaxRollback___pseudo_state__;
        /// <summary>
        /// Matches simple_transition and passes the resulting Transition through simp_transition,
        /// so callers get a StateNode rather than the raw transition.
        /// </summary>
        private int __GENERATED_PEG__RULE__simp_transition__(int pos, string text, ref StateNode result)
        {
            // A repeat call at the cached position returns the stored end at once. A cached
            // failure returns the negative end and leaves result untouched.
            if (this.__GENERATED_PEG__Memeoize_Pos__simp_transition__ == pos)
            {
                if (this.__GENERATED_PEG__Memeoize_End__simp_transition__ >= 0)
                    result = this.__GENERATED_PEG__Memeoize_Res__simp_transition__;
                return this.__GENERATED_PEG__Memeoize_End__simp_transition__;
            }
            else
            {
                // The inner rule fills s only on success, so s stays null on the failure path and
                // is never handed to simp_transition.
                StateNode.Transition s = null;
                int __GENERATED_PEG__pos_simple_transition_237 = this.__GENERATED_PEG__RULE__simple_transition__(pos, text, ref s);
                if (__GENERATED_PEG__pos_simple_transition_237 >= 0)
                {
                    // Position and end are stored before the builder runs, so the cache describes
                    // this attempt even though the node is saved afterwards.
                    this.__GENERATED_PEG__Memeoize_Pos__simp_transition__ = pos;
                    this.__GENERATED_PEG__Memeoize_End__simp_transition__ = __GENERATED_PEG__pos_simple_transition_237;
                    result = simp_transition(s);
                    this.__GENERATED_PEG__Memeoize_Res__simp_transition__ = result;
                    return __GENERATED_PEG__pos_simple_transition_237;
                }
                else
                {
                    // Failures are cached as well, so a retry at the same position is not
                    // reparsed. MaxRollback only grows: failing at 12 and then at 5 leaves it at
                    // 12.
                    if (this.__GENERATED_PEG__MaxRollback___simp_transition__ < pos)
                        this.__GENERATED_PEG__MaxRollback___simp_transition__ = pos;
                    this.__GENERATED_PEG__Memeoize_Pos__simp_transition__ = pos;
                    this.__GENERATED_PEG__Memeoize_End__simp_transition__ = __GENERATED_PEG__pos_simple_transition_237;
                    return __GENERATED_PEG__pos_simple_transition_237;
                }
            }
        }
        /// <summary>
        /// Matches an initial key followed by a transition mark and builds the node from the key
        /// token and the transition the mark rule produced.
        /// </summary>
        private int __GENERATED_PEG__RULE__initial_trans__(int pos, string text, ref StateNode result)
        {
            if (this.__GENERATED_PEG__Memeoize_Pos__initial_trans__ == pos)
            {
                if (this.__GENERATED_PEG__Memeoize_End__initial_trans__ >= 0)
                    result = this.__GENERATED_PEG__Memeoize_Res__initial_trans__;
                return this.__GENERATED_PEG__Memeoize_End__initial_trans__;
            }
            else
            {
                NToken init = default(NToken);
                StateNode.Transition trans = null;
                // initial_key already consumes trailing space through s, so the token spans the
                // key plus that space. For "initial -> A" at 0 the token starts at 0 and ends
                // wherever s stops after 7.
                int __GENERATED_PEG__pos_initial_key_238 = this.__GENERATED_PEG__RULE__initial_key__(pos, text);
                if (__GENERATED_PEG__pos_initial_key_238 >= 0)
                    init = new NToken(pos, __GENERATED_PEG__pos_initial_key_238);
                int __GENERATED_PEG__pos_62 = __GENERATED_PEG__pos_initial_key_238;
                // A failed key makes the position -1, so the transition mark is skipped and the
                // whole rule fails without reading trans.
                int __GENERATED_PEG__pos_transition_mark_239 = __GENERATED_PEG__pos_62 < 0 ? -1 : this.__GENERATED_PEG__RULE__transition_mark__(__GENERATED_PEG__pos_62, text, ref trans);
                if (__GENERATED_PEG__pos_transition_mark_239 >= 0)
                {
                    this.__GENERATED_PEG__Memeoize_Pos__initial_trans__ = pos;
                    this.__GENERATED_PEG__Memeoize_End__initial_trans__ = __GENERATED_PEG__pos_transition_mark_239;
                    result = initial_trans(init, trans);
                    this.__GENERATED_PEG__Memeoize_Res__initial_trans__ = result;
                    return __GENERATED_PEG__pos_transition_mark_239;
                }
                else
                {
                    if (this.__GENERATED_PEG__MaxRollback___initial_trans__ < pos)
                        this.__GENERATED_PEG__MaxRollback___initial_trans__ = pos;
                    this.__GENERATED_PEG__Memeoize_Pos__initial_trans__ = pos;
                    this.__GENERATED_PEG__Memeoize_End__initial_trans__ = __GENERATED_PEG__pos_transition_mark_239;
                    return __GENERATED_PEG__pos_transition_mark_239;
                }
            }
        }
        /// <summary>
        /// Accepts either the single character '0' or the exact, case-sensitive word "initial",
        /// then requires s to succeed after it. Returns -1 when neither form matches.
        /// </summary>
        private int __GENERATED_PEG__RULE__initial_key__(int pos, string text)
        {
            int keyEnd = -1;
            // The '0' form is tried first. Text starting with "0" never reaches the word
            // comparison.
            if (pos < text.Length && text[pos] == '0')
                keyEnd = pos + 1;
            else if (pos + 7 <= text.Length && string.CompareOrdinal(text, pos, "initial", 0, 7) == 0)
                keyEnd = pos + 7;
            // The result is the end of the whitespace, not the end of the key, and a failing s
            // makes the whole key fail.
            return keyEnd < 0 ? -1 : this.__GENERATED_PEG__RULE__s__(keyEnd, text);
        }
        /// <summary>
        /// Matches optional attributes, the literal "do", whitespace, a required non-empty action
        /// list and an optional end symbol, then builds the node with do_activity.
        /// </summary>
        private int __GENERATED_PEG__RULE__do_activity__(int pos, string text, ref StateNode result)
        {
            if (this.__GENERATED_PEG__Memeoize_Pos__do_activity__ == pos)
            {
                if (this.__GENERATED_PEG__Memeoize_End__do_activity__ >= 0)
                    result = this.__GENERATED_PEG__Memeoize_Res__do_activity__;
                return this.__GENERATED_PEG__Memeoize_End__do_activity__;
            }
            else
            {
                option<List<NToken>> attrs = null;
                List<NToken> attrList = null;
                // Attributes are optional: on failure attrs becomes None and matching resumes at
                // the original pos instead of failing the rule.
                int __GENERATED_PEG__pos_simple_attrs_240 = this.__GENERATED_PEG__RULE__simple_attrs__(pos, text, ref attrList);
                if (__GENERATED_PEG__pos_simple_attrs_240 >= 0)
                    attrs = new option<List<NToken>>.Some(attrList);
                else
                    attrs = option<List<NToken>>.None._N_constant_object;
                // Matching continues after the attributes when they matched, otherwise at pos. For
                // attributes ending at 10 the keyword is sought at 10.
                int __GENERATED_PEG__pos_90 = __GENERATED_PEG__pos_simple_attrs_240 < 0 ? pos : __GENERATED_PEG__pos_simple_attrs_240;
                NToken init = default(NToken);
                Actions actions = null;
                int newPos = -1;
                if (__GENERATED_PEG__pos_90 >= 0)
                {
                    int keyEnd = -1;
                    // Unlike the entry and exit keys, "do" is compared here directly, so the token
                    // built next covers only the two letters and not the following space.
                    if (__GENERATED_PEG__pos_90 + 2 <= text.Length && string.CompareOrdinal(text, __GENERATED_PEG__pos_90, "do", 0, 2) == 0)
                        keyEnd = __GENERATED_PEG__pos_90 + 2;
                    if (keyEnd >= 0)
                    {
                        init = new NToken(__GENERATED_PEG__pos_90, keyEnd);
                        int spaceEnd = this.__GENERATED_PEG__RULE__s__(keyEnd, text);
                        // Whitespace after "do" is required. If s fails, newPos stays -1 and the
                        // rule fails.
                        if (spaceEnd >= 0)
                        {
                            // The action list is required here, in contrast to entry and exit,
                            // where a missing list still succeeds with None.
                            int listEnd = this.__GENERATED_PEG__RULE__not_empty_list__(spaceEnd, text, ref actions);
                            if (listEnd >= 0)
                            {
                                // The end symbol is optional: its failure leaves the end at the
                                // list's end instead of failing the rule.
                                int endSymbEnd = this.__GENERATED_PEG__RULE__end_symb__(listEnd, text);
                                newPos = endSymbEnd < 0 ? listEnd : endSymbEnd;
                            }
                        }
                    }
                }
                // The cache is written on both outcomes before the builder runs, so a failure is
                // remembered with end -1.
                this.__GENERATED_PEG__Memeoize_Pos__do_activity__ = pos;
                this.__GENERATED_PEG__Memeoize_End__do_activity__ = newPos;
                if (newPos >= 0)
                {
                    result = do_activity(attrs, init, actions);
                    this.__GENERATED_PEG__Memeoize_Res__do_activity__ = result;
                }
                else if (this.__GENERATED_PEG__MaxRollback___do_activity__ < pos)
                    this.__GENERATED_PEG__MaxRollback___do_activity__ = pos;
                return newPos;
            }
        }
        /// <summary>
        /// Matches optional attributes, an exit key, an optional action list and an optional end
        /// symbol. Only the key is required, so the clause can be just the keyword.
        /// </summary>
        private int __GENERATED_PEG__RULE__exit__(int pos, string text, ref StateNode result)
        {
            if (this.__GENERATED_PEG__Memeoize_Pos__exit__ == pos)
            {
                if (this.__GENERATED_PEG__Memeoize_End__exit__ >= 0)
                    result = this.__GENERATED_PEG__Memeoize_Res__exit__;
                return this.__GENERATED_PEG__Memeoize_End__exit__;
            }
            else
            {
                option<List<NToken>> attrs = null;
                List<NToken> attrList = null;
                int __GENERATED_PEG__pos_simple_attrs_244 = this.__GENERATED_PEG__RULE__simple_attrs__(pos, text, ref attrList);
                if (__GENERATED_PEG__pos_simple_attrs_244 >= 0)
                    attrs = new option<List<NToken>>.Some(attrList);
                else
                    attrs = option<List<NToken>>.None._N_constant_object;
                int __GENERATED_PEG__pos_250 = __GENERATED_PEG__pos_simple_attrs_244 < 0 ? pos : __GENERATED_PEG__pos_simple_attrs_244;
                NToken init = default(NToken);
                option<Actions> actions = null;
                int newPos = -1;
                // The position here is pos or an attribute end, both non-negative for a
                // non-negative pos, so this check does not reject anything then.
                if (__GENERATED_PEG__pos_250 >= 0)
                {
                    int keyEnd = this.__GENERATED_PEG__RULE__exit_key__(__GENERATED_PEG__pos_250, text);
                    if (keyEnd >= 0)
                    {
                        // exit_key includes trailing whitespace through s, so the token runs from
                        // the key start to the end of that whitespace.
                        init = new NToken(__GENERATED_PEG__pos_250, keyEnd);
                        Actions actionList = null;
                        // A missing action list gives None for actions and lets the end symbol be
                        // sought right after the key rather than failing the rule.
                        int listEnd = this.__GENERATED_PEG__RULE__action_list__(keyEnd, text, ref actionList);
                        int afterList;
                        if (listEnd >= 0)
                        {
                            actions = new option<Actions>.Some(actionList);
                            afterList = listEnd;
                        }
                        else
                        {
                            actions = option<Actions>.None._N_constant_object;
                            afterList = keyEnd;
                        }
                        // The end symbol is optional. For "exit a;" the end is past the symbol
                        // when end_symb matches there, otherwise it is the list's end.
                        int endSymbEnd = this.__GENERATED_PEG__RULE__end_symb__(afterList, text);
                        newPos = endSymbEnd < 0 ? afterList : endSymbEnd;
                    }
                }
                this.__GENERATED_PEG__Memeoize_Pos__exit__ = pos;
                this.__GENERATED_PEG__Memeoize_End__exit__ = newPos;
                if (newPos >= 0)
                {
                    result = exit(attrs, init, actions);
                    this.__GENERATED_PEG__Memeoize_Res__exit__ = result;
                }
                else if (this.__GENERATED_PEG__MaxRollback___exit__ < pos)
                    this.__GENERATED_PEG__MaxRollback___exit__ = pos;
                return newPos;
            }
        }
        /// <summary>
        /// Accepts the two-character form "$&lt;" or the exact word "exit", then requires s after
        /// it. Returns -1 if neither matches or s fails.
        /// </summary>
        private int __GENERATED_PEG__RULE__exit_key__(int pos, string text)
        {
            int keyEnd = -1;
            // Both characters are checked after the length test, so a lone '$' at the end of the
            // text is rejected without reading past it.
            if (pos + 2 <= text.Length && text[pos] == '$' && text[pos + 1] == '<')
                keyEnd = pos + 2;
            else if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "exit", 0, 4) == 0)
                keyEnd = pos + 4;
            return keyEnd < 0 ? -1 : this.__GENERATED_PEG__RULE__s__(keyEnd, text);
        }
        /// <summary>
        /// Same shape as the exit rule but with the entry key; the three parts are attributes, key
        /// and optional actions, passed to entry.
        /// </summary>
        private int __GENERATED_PEG__RULE__entry__(int pos, string text, ref StateNode result)
        {
            if (this.__GENERATED_PEG__Memeoize_Pos__entry__ == pos)
            {
                if (this.__GENERATED_PEG__Memeoize_End__entry__ >= 0)
                    result = this.__GENERATED_PEG__Memeoize_Res__entry__;
                return this.__GENERATED_PEG__Memeoize_End__entry__;
            }
            else
            {
                option<List<NToken>> attrs = null;
                List<NToken> attrList = null;
                int __GENERATED_PEG__pos_simple_attrs_265 = this.__GENERATED_PEG__RULE__simple_attrs__(pos, text, ref attrList);
                if (__GENERATED_PEG__pos_simple_attrs_265 >= 0)
                    attrs = new option<List<NToken>>.Some(attrList);
                else
                    attrs = option<List<NToken>>.None._N_constant_object;
                int __GENERATED_PEG__pos_271 = __GENERATED_PEG__pos_simple_attrs_265 < 0 ? pos : __GENERATED_PEG__pos_simple_attrs_265;
                NToken init = default(NToken);
                option<Actions> actions = null;
                int newPos = -1;
                if (__GENERATED_PEG__pos_271 >= 0)
                {
                    // entry_key consumes the key and its trailing whitespace. A failure here
                    // leaves newPos at -1, which the cache records.
                    int keyEnd = this.__GENERATED_PEG__RULE__entry_key__(__GENERATED_PEG__pos_271, text);
                    if (keyEnd >= 0)
                    {
                        init = new NToken(__GENERATED_PEG__pos_271, keyEnd);
                        Actions actionList = null;
                        // A missing action list still succeeds: actions becomes None and the end
                        // symbol is tried at the key's end.
                        int listEnd = this.__GENERATED_PEG__RULE__action_list__(keyEnd, text, ref actionList);
                        int afterList;
                        if (listEnd >= 0)
                        {
                            actions = new option<Actions>.Some(actionList);
                            afterList = listEnd;
                        }
                        else
                        {
                            actions = option<Actions>.None._N_constant_object;
                            afterList = keyEnd;
                        }
                        // The end symbol may be absent, in which case the clause ends after the
                        // actions or after the key.
                        int endSymbEnd = this.__GENERATED_PEG__RULE__end_symb__(afterList, text);
                        newPos = endSymbEnd < 0 ? afterList : endSymbEnd;
                    }
                }
                this.__GENERATED_PEG__Memeoize_Pos__entry__ = pos;
                this.__GENERATED_PEG__Memeoize_End__entry__ = newPos;
                if (newPos >= 0)
                {
                    result = entry(attrs, init, actions);
                    this.__GENERATED_PEG__Memeoize_Res__entry__ = result;
                }
                else if (this.__GENERATED_PEG__MaxRollback___entry__ < pos)
                    this.__GENERATED_PEG__MaxRollback___entry__ = pos;
                return newPos;
            }
        }
        /// <summary>
        /// Accepts "$&gt;" or the exact word "entry", then requires s. It mirrors exit_key with
        /// '&gt;' in place of '&lt;'.
        /// </summary>
        private int __GENERATED_PEG__RULE__entry_key__(int pos, string text)
        {
            int keyEnd = -1;
            if (pos + 2 <= text.Length && text[pos] == '$' && text[pos + 1] == '>')
                keyEnd = pos + 2;
            else if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "entry", 0, 5) == 0)
                keyEnd = pos + 5;
            return keyEnd < 0 ? -1 : this.__GENERATED_PEG__RULE__s__(keyEnd, text);
        }
        /// <summary>
        /// Tries terminate_node, join, junction, choice and merge in that fixed order at the same
        /// position and keeps the first that succeeds. The node comes straight from that
        /// alternative, with no builder call.
        /// </summary>
        private int __GENERATED_PEG__RULE__pseudo_state__(int pos, string text, ref StateNode result)
        {
            if (this.__GENERATED_PEG__Memeoize_Pos__pseudo_state__ == pos)
            {
                if (this.__GENERATED_PEG__Memeoize_End__pseudo_state__ >= 0)
                    result = this.__GENERATED_PEG__Memeoize_Res__pseudo_state__;
                return this.__GENERATED_PEG__Memeoize_End__pseudo_state__;
            }
            else
            {
                StateNode init = null;
                // Order decides the outcome: once an earlier alternative matches, later ones are
                // not tried even if they would match more text. Reordering these calls changes
                // which node text like this produces.
                int newPos = this.__GENERATED_PEG__RULE__terminate_node__(pos, text, ref init);
                if (newPos < 0)
                    newPos = this.__GENERATED_PEG__RULE__join__(pos, text, ref init);
                if (newPos < 0)
                    newPos = this.__GENERATED_PEG__RULE__junction__(pos, text, ref init);
                if (newPos < 0)
                    newPos = this.__GENERATED_PEG__RULE__choice__(pos, text, ref init);
                if (newPos < 0)
                    newPos = this.__GENERATED_PEG__RULE__merge__(pos, text, ref init);
                // The cache records the end of the winning alternative, or the negative result
                // when all five fail.
                this.__GENERATED_PEG__Memeoize_Pos__pseudo_state__ = pos;
                this.__GENERATED_PEG__Memeoize_End__pseudo_state__ = newPos;
                if (newPos >= 0)
                {
                    // The shared init variable is copied out only on success, so a failed attempt
                    // leaves the caller's result as it was.
                    result = init;
                    this.__GENERATED_PEG__Memeoize_Res__pseudo_state__ = result;
                }
                else if (this.__GENERATED_PEG__MaxRollback___pseudo_state__ < pos)
                    this.__GENERATED_PEG__MaxRollback___pseudo_state__ = pos;
                return newPos;
            }
        }
    }
}
