/*
 * Finds the highest value among a fixed series of integer fields on the parser and gathers the
 * integer ids paired with every field that holds that value. The one method walks the fields in a
 * fixed order, keeping a running maximum in a local and a list of ids that is emptied each time
 * the maximum rises, so at the end the list holds only the ids tied at the final maximum. An id is
 * recorded only when its field is above zero. The method only reads the fields and returns a new
 * tuple holding the position and a fresh list, so repeated calls give equal results while the
 * fields are unchanged.
 */
using System;
using System.Collections.Generic;
using Nemerle;
using Nemerle.Peg;
using Nemerle.Collections;

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    /// <summary>
    /// Gets its result in one pass of paired checks, one pair per field. The first check of a pair
    /// lifts the running maximum and clears the collected ids when the field beats it. The second
    /// check adds that field's id when the field is positive and equals the maximum. Because a
    /// maximum never falls, an id added here stays only if no later field is higher. The result is
    /// the tuple (highest value seen, ids of the fields at that value, in check order).
    /// </summary>
    public Nemerle.Builtins.Tuple<int, List<int>> GetMaxRollbackPosAndIds()
    {
      // Starts at -1 so that on the first comparison any field of 0 or more replaces it. A field
      // of exactly -1 does not, and neither does anything lower. If every field is -1 or below,
      // the method returns -1 with an empty list, because no check ever fires.
      int mrPos   = -1;
      // The 42 is only the list's starting capacity, not a limit: more tied ids simply grow the
      // list. Each pair runs once and adds its own constant, and no constant repeats across the
      // pairs, so the list can never hold the same id twice. The list is created fresh on every
      // call, so the caller owns the returned instance and can change it without affecting later
      // calls.
      var rollIds = new List<int>(42);
      // On this first pair the list is already empty, so the Clear only matters for later pairs.
      // With mrPos at -1, a stateMachine value of 0 still raises mrPos to 0. Its id is then held
      // back by the positive test on the next line, which leaves (0, empty) if nothing later is
      // higher.
      if (mrPos < __GENERATED_PEG__MaxRollback___stateMachine__) { mrPos = __GENERATED_PEG__MaxRollback___stateMachine__; rollIds.Clear(); }
      // The > 0 test means a field at zero never adds its id, even when it ties the maximum.
      // Example: if every field is 0, mrPos becomes 0 on the first pair, each later pair sees 0 <
      // 0 as false and 0 > 0 as false, and the call returns (0, empty). A negative maximum is
      // covered the same way.
      if (__GENERATED_PEG__MaxRollback___stateMachine__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___stateMachine__) rollIds.Add(136);
      // Worked trace: with stateMachine = 10, mrPos goes from -1 to 10 and 136 is added. If
      // statemachine_decl is 15, this line raises mrPos to 15 and clears the list, dropping 136,
      // and the next line adds 122. The earlier id is gone because only ids at the final maximum
      // are kept.
      if (mrPos < __GENERATED_PEG__MaxRollback___statemachine_decl__) { mrPos = __GENERATED_PEG__MaxRollback___statemachine_decl__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___statemachine_decl__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___statemachine_decl__) rollIds.Add(122);
      // Continuing the trace: if stateDecl is also 15, then 15 < 15 is false, so neither mrPos nor
      // the list changes here. The next line sees 15 > 0 and 15 == 15 and appends 123, giving
      // [122, 123]. Ties add to the list; only a strictly higher value clears it.
      if (mrPos < __GENERATED_PEG__MaxRollback___stateDecl__) { mrPos = __GENERATED_PEG__MaxRollback___stateDecl__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___stateDecl__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___stateDecl__) rollIds.Add(123);
      // A field lower than the current maximum leaves everything unchanged. With mrPos at 15 and
      // submachine at 9, 15 < 9 is false and 9 == 15 is false, so neither line of the pair acts.
      // Lower values are skipped without any extra branch.
      if (mrPos < __GENERATED_PEG__MaxRollback___submachine__) { mrPos = __GENERATED_PEG__MaxRollback___submachine__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___submachine__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___submachine__) rollIds.Add(121);
      if (mrPos < __GENERATED_PEG__MaxRollback___parent__) { mrPos = __GENERATED_PEG__MaxRollback___parent__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___parent__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___parent__) rollIds.Add(127);
      // The list keeps the order in which pairs run, not numeric order. If parent and
      // fully_qualified both hold the maximum, 127 is appended before 32. Code that needs sorted
      // ids has to sort the returned list itself.
      if (mrPos < __GENERATED_PEG__MaxRollback___fully_qualified__) { mrPos = __GENERATED_PEG__MaxRollback___fully_qualified__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___fully_qualified__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___fully_qualified__) rollIds.Add(32);
      if (mrPos < __GENERATED_PEG__MaxRollback___region_reference__) { mrPos = __GENERATED_PEG__MaxRollback___region_reference__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___region_reference__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___region_reference__) rollIds.Add(126);
      if (mrPos < __GENERATED_PEG__MaxRollback___attributes__) { mrPos = __GENERATED_PEG__MaxRollback___attributes__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___attributes__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___attributes__) rollIds.Add(34);
      if (mrPos < __GENERATED_PEG__MaxRollback___simple_attrs__) { mrPos = __GENERATED_PEG__MaxRollback___simple_attrs__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___simple_attrs__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___simple_attrs__) rollIds.Add(33);
      if (mrPos < __GENERATED_PEG__MaxRollback___state__) { mrPos = __GENERATED_PEG__MaxRollback___state__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___state__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___state__) rollIds.Add(128);
      if (mrPos < __GENERATED_PEG__MaxRollback___transition__) { mrPos = __GENERATED_PEG__MaxRollback___transition__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___transition__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___transition__) rollIds.Add(114);
      // `____normal_transition__`, with one more leading underscore, and `___normal_transition__`
      // on the next pair are two separate fields with their own ids, 113 and 112. If both hold the
      // maximum, both ids appear, 113 first, because this pair runs first.
      if (mrPos < __GENERATED_PEG__MaxRollback____normal_transition__) { mrPos = __GENERATED_PEG__MaxRollback____normal_transition__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback____normal_transition__ > 0 && mrPos == __GENERATED_PEG__MaxRollback____normal_transition__) rollIds.Add(113);
      if (mrPos < __GENERATED_PEG__MaxRollback___normal_transition__) { mrPos = __GENERATED_PEG__MaxRollback___normal_transition__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___normal_transition__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___normal_transition__) rollIds.Add(112);
      if (mrPos < __GENERATED_PEG__MaxRollback___ext_transition__) { mrPos = __GENERATED_PEG__MaxRollback___ext_transition__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___ext_transition__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___ext_transition__) rollIds.Add(110);
      // Any higher field wipes out every id gathered so far, however many there are. Example: five
      // fields tied at 20 have added five ids; if ext_trans_body is 21, this line sets mrPos to
      // 21, empties the list, and the next line leaves only 91.
      if (mrPos < __GENERATED_PEG__MaxRollback___ext_trans_body__) { mrPos = __GENERATED_PEG__MaxRollback___ext_trans_body__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___ext_trans_body__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___ext_trans_body__) rollIds.Add(91);
      if (mrPos < __GENERATED_PEG__MaxRollback___transition_target__) { mrPos = __GENERATED_PEG__MaxRollback___transition_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___transition_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___transition_target__) rollIds.Add(81);
      if (mrPos < __GENERATED_PEG__MaxRollback___simple_target__) { mrPos = __GENERATED_PEG__MaxRollback___simple_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___simple_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___simple_target__) rollIds.Add(77);
      if (mrPos < __GENERATED_PEG__MaxRollback___qualified_target__) { mrPos = __GENERATED_PEG__MaxRollback___qualified_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___qualified_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___qualified_target__) rollIds.Add(76);
      if (mrPos < __GENERATED_PEG__MaxRollback___exit_point_target__) { mrPos = __GENERATED_PEG__MaxRollback___exit_point_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___exit_point_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___exit_point_target__) rollIds.Add(75);
      if (mrPos < __GENERATED_PEG__MaxRollback___exit_point_decl__) { mrPos = __GENERATED_PEG__MaxRollback___exit_point_decl__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___exit_point_decl__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___exit_point_decl__) rollIds.Add(53);
      // fork_target runs before fork_trans_target and fork_alt_target. When all three tie at the
      // maximum, the list gets 80, 78, 79 in that order, even though the ids count up differently.
      if (mrPos < __GENERATED_PEG__MaxRollback___fork_target__) { mrPos = __GENERATED_PEG__MaxRollback___fork_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___fork_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___fork_target__) rollIds.Add(80);
      if (mrPos < __GENERATED_PEG__MaxRollback___fork_trans_target__) { mrPos = __GENERATED_PEG__MaxRollback___fork_trans_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___fork_trans_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___fork_trans_target__) rollIds.Add(78);
      if (mrPos < __GENERATED_PEG__MaxRollback___fork_alt_target__) { mrPos = __GENERATED_PEG__MaxRollback___fork_alt_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___fork_alt_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___fork_alt_target__) rollIds.Add(79);
      if (mrPos < __GENERATED_PEG__MaxRollback___junction_target__) { mrPos = __GENERATED_PEG__MaxRollback___junction_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___junction_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___junction_target__) rollIds.Add(64);
      if (mrPos < __GENERATED_PEG__MaxRollback___junction_body__) { mrPos = __GENERATED_PEG__MaxRollback___junction_body__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___junction_body__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___junction_body__) rollIds.Add(63);
      if (mrPos < __GENERATED_PEG__MaxRollback___junc_tran_body__) { mrPos = __GENERATED_PEG__MaxRollback___junc_tran_body__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___junc_tran_body__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___junc_tran_body__) rollIds.Add(62);
      // Inside each pair the order matters: the raise-and-clear line must come before the add
      // line. If they were swapped, a new maximum's id would fail the equality test against the
      // old mrPos, mrPos would then rise and the list would be cleared, and that field would be
      // missing from a result it should lead.
      if (mrPos < __GENERATED_PEG__MaxRollback___guard_type__) { mrPos = __GENERATED_PEG__MaxRollback___guard_type__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___guard_type__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___guard_type__) rollIds.Add(26);
      if (mrPos < __GENERATED_PEG__MaxRollback___expr_guard__) { mrPos = __GENERATED_PEG__MaxRollback___expr_guard__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___expr_guard__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___expr_guard__) rollIds.Add(31);
      if (mrPos < __GENERATED_PEG__MaxRollback___guard_expr__) { mrPos = __GENERATED_PEG__MaxRollback___guard_expr__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___guard_expr__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___guard_expr__) rollIds.Add(28);
      if (mrPos < __GENERATED_PEG__MaxRollback___long_guard_expr__) { mrPos = __GENERATED_PEG__MaxRollback___long_guard_expr__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___long_guard_expr__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___long_guard_expr__) rollIds.Add(29);
      if (mrPos < __GENERATED_PEG__MaxRollback___else_guard__) { mrPos = __GENERATED_PEG__MaxRollback___else_guard__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___else_guard__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___else_guard__) rollIds.Add(25);
      if (mrPos < __GENERATED_PEG__MaxRollback___choice_target__) { mrPos = __GENERATED_PEG__MaxRollback___choice_target__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___choice_target__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___choice_target__) rollIds.Add(66);
      if (mrPos < __GENERATED_PEG__MaxRollback___ext_trans_act_list__) { mrPos = __GENERATED_PEG__MaxRollback___ext_trans_act_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___ext_trans_act_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___ext_trans_act_list__) rollIds.Add(88);
      if (mrPos < __GENERATED_PEG__MaxRollback___expr_ext_tran_action__) { mrPos = __GENERATED_PEG__MaxRollback___expr_ext_tran_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___expr_ext_tran_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___expr_ext_tran_action__) rollIds.Add(84);
      if (mrPos < __GENERATED_PEG__MaxRollback___expr_tran_action__) { mrPos = __GENERATED_PEG__MaxRollback___expr_tran_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___expr_tran_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___expr_tran_action__) rollIds.Add(83);
      if (mrPos < __GENERATED_PEG__MaxRollback___expr_action__) { mrPos = __GENERATED_PEG__MaxRollback___expr_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___expr_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___expr_action__) rollIds.Add(82);
      if (mrPos < __GENERATED_PEG__MaxRollback___long_expr_action__) { mrPos = __GENERATED_PEG__MaxRollback___long_expr_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___long_expr_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___long_expr_action__) rollIds.Add(35);
      if (mrPos < __GENERATED_PEG__MaxRollback___ext_act_list__) { mrPos = __GENERATED_PEG__MaxRollback___ext_act_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___ext_act_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___ext_act_list__) rollIds.Add(96);
      if (mrPos < __GENERATED_PEG__MaxRollback___action__) { mrPos = __GENERATED_PEG__MaxRollback___action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___action__) rollIds.Add(44);
      if (mrPos < __GENERATED_PEG__MaxRollback___tran_action__) { mrPos = __GENERATED_PEG__MaxRollback___tran_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___tran_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___tran_action__) rollIds.Add(43);
      if (mrPos < __GENERATED_PEG__MaxRollback___empty_action__) { mrPos = __GENERATED_PEG__MaxRollback___empty_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___empty_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___empty_action__) rollIds.Add(42);
      if (mrPos < __GENERATED_PEG__MaxRollback___empty_ext_act_list__) { mrPos = __GENERATED_PEG__MaxRollback___empty_ext_act_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___empty_ext_act_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___empty_ext_act_list__) rollIds.Add(86);
      // The returned position does not depend on the order of the pairs, since taking a maximum
      // gives the same value in any order. Only the order of ids inside the list follows the
      // sequence of checks here.
      if (mrPos < __GENERATED_PEG__MaxRollback___guard__) { mrPos = __GENERATED_PEG__MaxRollback___guard__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___guard__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___guard__) rollIds.Add(30);
      if (mrPos < __GENERATED_PEG__MaxRollback___events__) { mrPos = __GENERATED_PEG__MaxRollback___events__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___events__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___events__) rollIds.Add(108);
      if (mrPos < __GENERATED_PEG__MaxRollback___tran_event__) { mrPos = __GENERATED_PEG__MaxRollback___tran_event__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___tran_event__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___tran_event__) rollIds.Add(107);
      if (mrPos < __GENERATED_PEG__MaxRollback___simple_event__) { mrPos = __GENERATED_PEG__MaxRollback___simple_event__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___simple_event__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___simple_event__) rollIds.Add(106);
      if (mrPos < __GENERATED_PEG__MaxRollback___event_with_parms__) { mrPos = __GENERATED_PEG__MaxRollback___event_with_parms__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___event_with_parms__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___event_with_parms__) rollIds.Add(105);
      if (mrPos < __GENERATED_PEG__MaxRollback___timed_after_event__) { mrPos = __GENERATED_PEG__MaxRollback___timed_after_event__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___timed_after_event__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___timed_after_event__) rollIds.Add(104);
      if (mrPos < __GENERATED_PEG__MaxRollback___time_expr__) { mrPos = __GENERATED_PEG__MaxRollback___time_expr__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___time_expr__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___time_expr__) rollIds.Add(102);
      if (mrPos < __GENERATED_PEG__MaxRollback___full_time_expr__) { mrPos = __GENERATED_PEG__MaxRollback___full_time_expr__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___full_time_expr__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___full_time_expr__) rollIds.Add(101);
      if (mrPos < __GENERATED_PEG__MaxRollback___simple_time_expr__) { mrPos = __GENERATED_PEG__MaxRollback___simple_time_expr__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___simple_time_expr__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___simple_time_expr__) rollIds.Add(99);
      // floating_number carries the smallest id, 14, but it is checked near the middle, so in a
      // tie it is listed after any tied ids from earlier pairs.
      if (mrPos < __GENERATED_PEG__MaxRollback___floating_number__) { mrPos = __GENERATED_PEG__MaxRollback___floating_number__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___floating_number__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___floating_number__) rollIds.Add(14);
      if (mrPos < __GENERATED_PEG__MaxRollback___local_trans__) { mrPos = __GENERATED_PEG__MaxRollback___local_trans__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___local_trans__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___local_trans__) rollIds.Add(111);
      if (mrPos < __GENERATED_PEG__MaxRollback___loc_trans_act_list__) { mrPos = __GENERATED_PEG__MaxRollback___loc_trans_act_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___loc_trans_act_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___loc_trans_act_list__) rollIds.Add(89);
      if (mrPos < __GENERATED_PEG__MaxRollback___expr_loc_tran_action__) { mrPos = __GENERATED_PEG__MaxRollback___expr_loc_tran_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___expr_loc_tran_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___expr_loc_tran_action__) rollIds.Add(85);
      if (mrPos < __GENERATED_PEG__MaxRollback___loc_act_list__) { mrPos = __GENERATED_PEG__MaxRollback___loc_act_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___loc_act_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___loc_act_list__) rollIds.Add(97);
      if (mrPos < __GENERATED_PEG__MaxRollback___empty_loc_act_list__) { mrPos = __GENERATED_PEG__MaxRollback___empty_loc_act_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___empty_loc_act_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___empty_loc_act_list__) rollIds.Add(87);
      if (mrPos < __GENERATED_PEG__MaxRollback___internal_trans__) { mrPos = __GENERATED_PEG__MaxRollback___internal_trans__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___internal_trans__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___internal_trans__) rollIds.Add(92);
      if (mrPos < __GENERATED_PEG__MaxRollback___action_list__) { mrPos = __GENERATED_PEG__MaxRollback___action_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___action_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___action_list__) rollIds.Add(41);
      if (mrPos < __GENERATED_PEG__MaxRollback___expr_act_action__) { mrPos = __GENERATED_PEG__MaxRollback___expr_act_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___expr_act_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___expr_act_action__) rollIds.Add(38);
      // `____expr_act_action__` and `___expr_act_action__` two lines above differ only by one
      // underscore and are different fields, with ids 36 and 38. If they tie at the maximum, 38
      // comes first because its pair runs earlier.
      if (mrPos < __GENERATED_PEG__MaxRollback____expr_act_action__) { mrPos = __GENERATED_PEG__MaxRollback____expr_act_action__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback____expr_act_action__ > 0 && mrPos == __GENERATED_PEG__MaxRollback____expr_act_action__) rollIds.Add(36);
      if (mrPos < __GENERATED_PEG__MaxRollback___expr_act_action2__) { mrPos = __GENERATED_PEG__MaxRollback___expr_act_action2__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___expr_act_action2__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___expr_act_action2__) rollIds.Add(37);
      if (mrPos < __GENERATED_PEG__MaxRollback___delim_action_list__) { mrPos = __GENERATED_PEG__MaxRollback___delim_action_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___delim_action_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___delim_action_list__) rollIds.Add(39);
      if (mrPos < __GENERATED_PEG__MaxRollback___empty_act_list__) { mrPos = __GENERATED_PEG__MaxRollback___empty_act_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___empty_act_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___empty_act_list__) rollIds.Add(40);
      if (mrPos < __GENERATED_PEG__MaxRollback___relocate_tran__) { mrPos = __GENERATED_PEG__MaxRollback___relocate_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___relocate_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___relocate_tran__) rollIds.Add(74);
      if (mrPos < __GENERATED_PEG__MaxRollback___relocate_pseudo_tran__) { mrPos = __GENERATED_PEG__MaxRollback___relocate_pseudo_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___relocate_pseudo_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___relocate_pseudo_tran__) rollIds.Add(68);
      if (mrPos < __GENERATED_PEG__MaxRollback___default_transition__) { mrPos = __GENERATED_PEG__MaxRollback___default_transition__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___default_transition__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___default_transition__) rollIds.Add(90);
      if (mrPos < __GENERATED_PEG__MaxRollback___relocate_st_tran__) { mrPos = __GENERATED_PEG__MaxRollback___relocate_st_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___relocate_st_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___relocate_st_tran__) rollIds.Add(69);
      if (mrPos < __GENERATED_PEG__MaxRollback___join_rel_tran__) { mrPos = __GENERATED_PEG__MaxRollback___join_rel_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___join_rel_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___join_rel_tran__) rollIds.Add(72);
      if (mrPos < __GENERATED_PEG__MaxRollback___join_alt_tran__) { mrPos = __GENERATED_PEG__MaxRollback___join_alt_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___join_alt_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___join_alt_tran__) rollIds.Add(70);
      if (mrPos < __GENERATED_PEG__MaxRollback___join_relocate_tran__) { mrPos = __GENERATED_PEG__MaxRollback___join_relocate_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___join_relocate_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___join_relocate_tran__) rollIds.Add(71);
      if (mrPos < __GENERATED_PEG__MaxRollback___combined_rel_tran__) { mrPos = __GENERATED_PEG__MaxRollback___combined_rel_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___combined_rel_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___combined_rel_tran__) rollIds.Add(73);
      // None of these lines writes to a field; each assignment targets the local mrPos or the
      // local list. Calling the method again before the fields change gives the same position and
      // an equal but separate list.
      if (mrPos < __GENERATED_PEG__MaxRollback___defer__) { mrPos = __GENERATED_PEG__MaxRollback___defer__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___defer__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___defer__) rollIds.Add(95);
      if (mrPos < __GENERATED_PEG__MaxRollback___deferrable_evts__) { mrPos = __GENERATED_PEG__MaxRollback___deferrable_evts__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___deferrable_evts__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___deferrable_evts__) rollIds.Add(93);
      if (mrPos < __GENERATED_PEG__MaxRollback___deferred_evts__) { mrPos = __GENERATED_PEG__MaxRollback___deferred_evts__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___deferred_evts__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___deferred_evts__) rollIds.Add(94);
      if (mrPos < __GENERATED_PEG__MaxRollback___do_activity__) { mrPos = __GENERATED_PEG__MaxRollback___do_activity__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___do_activity__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___do_activity__) rollIds.Add(47);
      if (mrPos < __GENERATED_PEG__MaxRollback___exit__) { mrPos = __GENERATED_PEG__MaxRollback___exit__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___exit__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___exit__) rollIds.Add(46);
      if (mrPos < __GENERATED_PEG__MaxRollback___entry__) { mrPos = __GENERATED_PEG__MaxRollback___entry__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___entry__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___entry__) rollIds.Add(45);
      if (mrPos < __GENERATED_PEG__MaxRollback___pseudo_state__) { mrPos = __GENERATED_PEG__MaxRollback___pseudo_state__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___pseudo_state__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___pseudo_state__) rollIds.Add(59);
      if (mrPos < __GENERATED_PEG__MaxRollback___merge__) { mrPos = __GENERATED_PEG__MaxRollback___merge__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___merge__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___merge__) rollIds.Add(67);
      if (mrPos < __GENERATED_PEG__MaxRollback___choice__) { mrPos = __GENERATED_PEG__MaxRollback___choice__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___choice__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___choice__) rollIds.Add(65);
      if (mrPos < __GENERATED_PEG__MaxRollback___junction__) { mrPos = __GENERATED_PEG__MaxRollback___junction__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___junction__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___junction__) rollIds.Add(61);
      if (mrPos < __GENERATED_PEG__MaxRollback___join__) { mrPos = __GENERATED_PEG__MaxRollback___join__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___join__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___join__) rollIds.Add(60);
      if (mrPos < __GENERATED_PEG__MaxRollback___terminate_node__) { mrPos = __GENERATED_PEG__MaxRollback___terminate_node__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___terminate_node__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___terminate_node__) rollIds.Add(55);
      if (mrPos < __GENERATED_PEG__MaxRollback___exit_point__) { mrPos = __GENERATED_PEG__MaxRollback___exit_point__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___exit_point__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___exit_point__) rollIds.Add(52);
      if (mrPos < __GENERATED_PEG__MaxRollback___entry_point__) { mrPos = __GENERATED_PEG__MaxRollback___entry_point__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___entry_point__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___entry_point__) rollIds.Add(48);
      // The entry_point variants are checked in the order v2, v3, v1, so a three-way tie gives ids
      // 50, 51, 49, in that order.
      if (mrPos < __GENERATED_PEG__MaxRollback___entry_point_v2__) { mrPos = __GENERATED_PEG__MaxRollback___entry_point_v2__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___entry_point_v2__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___entry_point_v2__) rollIds.Add(50);
      if (mrPos < __GENERATED_PEG__MaxRollback___entry_point_v3__) { mrPos = __GENERATED_PEG__MaxRollback___entry_point_v3__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___entry_point_v3__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___entry_point_v3__) rollIds.Add(51);
      if (mrPos < __GENERATED_PEG__MaxRollback___entry_point_v1__) { mrPos = __GENERATED_PEG__MaxRollback___entry_point_v1__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___entry_point_v1__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___entry_point_v1__) rollIds.Add(49);
      if (mrPos < __GENERATED_PEG__MaxRollback___history__) { mrPos = __GENERATED_PEG__MaxRollback___history__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___history__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___history__) rollIds.Add(119);
      if (mrPos < __GENERATED_PEG__MaxRollback___history_short__) { mrPos = __GENERATED_PEG__MaxRollback___history_short__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___history_short__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___history_short__) rollIds.Add(117);
      if (mrPos < __GENERATED_PEG__MaxRollback___history_shallow__) { mrPos = __GENERATED_PEG__MaxRollback___history_shallow__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___history_shallow__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___history_shallow__) rollIds.Add(116);
      // history_deep runs after history_shallow and before history_long, so tied ids come out 116,
      // 115, 118, following the order of the checks.
      if (mrPos < __GENERATED_PEG__MaxRollback___history_deep__) { mrPos = __GENERATED_PEG__MaxRollback___history_deep__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___history_deep__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___history_deep__) rollIds.Add(115);
      if (mrPos < __GENERATED_PEG__MaxRollback___history_long__) { mrPos = __GENERATED_PEG__MaxRollback___history_long__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___history_long__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___history_long__) rollIds.Add(118);
      if (mrPos < __GENERATED_PEG__MaxRollback___initial__) { mrPos = __GENERATED_PEG__MaxRollback___initial__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___initial__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___initial__) rollIds.Add(58);
      if (mrPos < __GENERATED_PEG__MaxRollback___simple_init_tran__) { mrPos = __GENERATED_PEG__MaxRollback___simple_init_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___simple_init_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___simple_init_tran__) rollIds.Add(56);
      if (mrPos < __GENERATED_PEG__MaxRollback___initial_tran__) { mrPos = __GENERATED_PEG__MaxRollback___initial_tran__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___initial_tran__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___initial_tran__) rollIds.Add(57);
      if (mrPos < __GENERATED_PEG__MaxRollback___regions__) { mrPos = __GENERATED_PEG__MaxRollback___regions__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___regions__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___regions__) rollIds.Add(129);
      if (mrPos < __GENERATED_PEG__MaxRollback___empty_region__) { mrPos = __GENERATED_PEG__MaxRollback___empty_region__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___empty_region__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___empty_region__) rollIds.Add(132);
      if (mrPos < __GENERATED_PEG__MaxRollback___region__) { mrPos = __GENERATED_PEG__MaxRollback___region__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___region__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___region__) rollIds.Add(133);
      if (mrPos < __GENERATED_PEG__MaxRollback___and_sub_region__) { mrPos = __GENERATED_PEG__MaxRollback___and_sub_region__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___and_sub_region__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___and_sub_region__) rollIds.Add(131);
      if (mrPos < __GENERATED_PEG__MaxRollback___region_delim__) { mrPos = __GENERATED_PEG__MaxRollback___region_delim__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___region_delim__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___region_delim__) rollIds.Add(130);
      if (mrPos < __GENERATED_PEG__MaxRollback___event_decl__) { mrPos = __GENERATED_PEG__MaxRollback___event_decl__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___event_decl__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___event_decl__) rollIds.Add(103);
      if (mrPos < __GENERATED_PEG__MaxRollback___event_class__) { mrPos = __GENERATED_PEG__MaxRollback___event_class__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___event_class__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___event_class__) rollIds.Add(125);
      if (mrPos < __GENERATED_PEG__MaxRollback___evt_class_list__) { mrPos = __GENERATED_PEG__MaxRollback___evt_class_list__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___evt_class_list__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___evt_class_list__) rollIds.Add(124);
      if (mrPos < __GENERATED_PEG__MaxRollback___using_mach__) { mrPos = __GENERATED_PEG__MaxRollback___using_mach__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___using_mach__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___using_mach__) rollIds.Add(120);
      // Position ties only add ids. If name equals the current positive maximum, 135 is appended
      // after every id already in the list.
      if (mrPos < __GENERATED_PEG__MaxRollback___name__) { mrPos = __GENERATED_PEG__MaxRollback___name__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___name__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___name__) rollIds.Add(135);
      if (mrPos < __GENERATED_PEG__MaxRollback___comma_identifier__) { mrPos = __GENERATED_PEG__MaxRollback___comma_identifier__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___comma_identifier__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___comma_identifier__) rollIds.Add(24);
      if (mrPos < __GENERATED_PEG__MaxRollback___identifier_string__) { mrPos = __GENERATED_PEG__MaxRollback___identifier_string__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___identifier_string__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___identifier_string__) rollIds.Add(23);
      // flags is the last pair, so its id 134 can only come last in a tie. If flags alone is
      // highest, this line clears every earlier id and the final result holds 134 alone.
      if (mrPos < __GENERATED_PEG__MaxRollback___flags__) { mrPos = __GENERATED_PEG__MaxRollback___flags__; rollIds.Clear(); }
      if (__GENERATED_PEG__MaxRollback___flags__ > 0 && mrPos == __GENERATED_PEG__MaxRollback___flags__) rollIds.Add(134);
      // There are three possible results: (-1, empty) when every field is below 0; (0, empty) when
      // the highest field is 0; otherwise a positive position with at least one id. That holds
      // because whichever field raises mrPos above zero adds its own id on the very next line, and
      // each later clear is likewise followed by an add.
      return new Nemerle.Builtins.Tuple<int, List<int>>(mrPos, rollIds);
    }
  }
}
