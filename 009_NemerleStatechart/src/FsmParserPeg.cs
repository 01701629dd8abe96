/*
 * Parses part of a statechart grammar: a brace-delimited list of state declarations, and history
 * pseudostates written as (H) or (H*) with an optional default transition. Each rule takes a start
 * position and the input text. It returns the position just past what it matched, or -1 on
 * failure, and writes its value through the ref parameter only on success. Each rule first checks
 * a one-entry cache holding its last start position, end and result, so a repeated call at the
 * same position returns at once; a call at a new position overwrites that entry. On failure a rule
 * raises its MaxRollback field to the start position if that is larger.
 */
using System.Collections.Generic;
using Nemerle.Core;
using Nemerle.Peg;

namespace Nemerle.Statechart
{
    public partial class FsmParser
    {
        /// <summary>
        /// Matches open_brace, then zero or more stateDecl matches kept in order, then close_brace,
        /// so an empty body yields an empty list rather than null.
        /// </summary>
        private int __GENERATED_PEG__RULE__stateBody__(int pos, string text, ref List<StateNode> result)
        {
            // A cache hit returns the stored end even when it is -1, and result is then left
            // untouched, so callers must check the return value before reading result.
            if (__GENERATED_PEG__Memeoize_Pos__stateBody__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__stateBody__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__stateBody__;
                return __GENERATED_PEG__Memeoize_End__stateBody__;
            }

            List<StateNode> states = null;
            int end;
            int afterOpen = __GENERATED_PEG__RULE__open_brace__(pos, text);
            if (afterOpen >= 0)
            {
                // The list is created only once the opening brace has matched; on failure states
                // stays null and is never handed out.
                states = new List<StateNode>();
                StateNode state = null;
                int current = afterOpen;
                // The loop ends at the first position where stateDecl fails; that failure is not
                // an error, and the closing brace is then required at the last successful
                // position.
                while (true)
                {
                    // state is reused across iterations, and each successful stateDecl overwrites
                    // it before it is added.
                    int next = __GENERATED_PEG__RULE__stateDecl__(current, text, ref state);
                    if (next < 0)
                        break;
                    states.Add(state);
                    current = next;
                }
                // If close_brace fails, the whole rule fails and the collected states are dropped.
                end = current < 0 ? -1 : __GENERATED_PEG__RULE__close_brace__(current, text);
            }
            else
            {
                end = -1;
            }

            // The cache is written on success and on failure alike, so a failed attempt at this
            // position is not retried.
            __GENERATED_PEG__Memeoize_Pos__stateBody__ = pos;
            __GENERATED_PEG__Memeoize_End__stateBody__ = end;
            if (end >= 0)
            {
                result = states;
                // The cached list is the same instance given to the caller, so changing it also
                // changes what a later cache hit at this position returns.
                __GENERATED_PEG__Memeoize_Res__stateBody__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___stateBody__ < pos)
            {
                // MaxRollback only grows: a failure at a position before the stored one leaves it
                // unchanged.
                __GENERATED_PEG__MaxRollback___stateBody__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Tries history_long first and falls back to history_short at the same position, keeping
        /// whichever matches first.
        /// </summary>
        private int __GENERATED_PEG__RULE__history__(int pos, string text, ref StateNode result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__history__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__history__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__history__;
                return __GENERATED_PEG__Memeoize_End__history__;
            }

            StateNode node = null;
            int afterHistory = __GENERATED_PEG__RULE__history_long__(pos, text, ref node);
            if (afterHistory < 0)
                afterHistory = __GENERATED_PEG__RULE__history_short__(pos, text, ref node);

            int end;
            if (afterHistory >= 0)
            {
                // end_symb is optional: if the history ends at 10 and end_symb fails, end is 10;
                // if end_symb matches through 11, end is 11.
                int afterEnd = __GENERATED_PEG__RULE__end_symb__(afterHistory, text);
                end = afterEnd < 0 ? afterHistory : afterEnd;
            }
            else
            {
                end = -1;
            }

            __GENERATED_PEG__Memeoize_Pos__history__ = pos;
            __GENERATED_PEG__Memeoize_End__history__ = end;
            if (end >= 0)
            {
                result = node;
                __GENERATED_PEG__Memeoize_Res__history__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___history__ < pos)
            {
                __GENERATED_PEG__MaxRollback___history__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Tries the deep form before the shallow form; the two cannot both match at one position,
        /// because after (H the shallow form needs ) while the deep form needs *.
        /// </summary>
        private int __GENERATED_PEG__RULE__history_short__(int pos, string text, ref StateNode result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__history_short__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__history_short__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__history_short__;
                return __GENERATED_PEG__Memeoize_End__history_short__;
            }

            StateNode node = null;
            int end = __GENERATED_PEG__RULE__history_deep__(pos, text, ref node);
            if (end < 0)
                end = __GENERATED_PEG__RULE__history_shallow__(pos, text, ref node);

            __GENERATED_PEG__Memeoize_Pos__history_short__ = pos;
            __GENERATED_PEG__Memeoize_End__history_short__ = end;
            if (end >= 0)
            {
                result = node;
                __GENERATED_PEG__Memeoize_Res__history_short__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___history_short__ < pos)
            {
                __GENERATED_PEG__MaxRollback___history_short__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Matches the three literal characters (H), then the s rule, then an optional default
        /// transition, and builds the node with history_shallow from the keyword token and that
        /// option.
        /// </summary>
        private int __GENERATED_PEG__RULE__history_shallow__(int pos, string text, ref StateNode result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__history_shallow__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__history_shallow__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__history_shallow__;
                return __GENERATED_PEG__Memeoize_End__history_shallow__;
            }

            NToken historyKW = default(NToken);
            option<StateNode.Default> defaultTransition = null;

            // Each index is bounds-checked before it is read, so input that ends inside the
            // keyword gives -1 instead of throwing; for "(H)" at pos 0 the result is 3.
            int afterKeyword = pos < text.Length
                               && text[pos] == '('
                               && pos + 1 < text.Length && text[pos + 1] == 'H'
                               && pos + 2 < text.Length && text[pos + 2] == ')'
                ? pos + 3
                : -1;
            // The token spans only the keyword, so a match at pos 4 gives NToken(4, 7).
            if (afterKeyword >= 0)
                historyKW = new NToken(pos, afterKeyword);

            int end = -1;
            if (afterKeyword >= 0)
            {
                // If the s rule fails after the keyword, end stays -1 and the rule fails even
                // though the keyword matched.
                int afterSpace = __GENERATED_PEG__RULE__s__(afterKeyword, text);
                if (afterSpace >= 0)
                {
                    StateNode.Default transition = null;
                    // A failed default transition does not fail this rule; it only decides which
                    // branch sets the option and the end.
                    int afterDefault = __GENERATED_PEG__RULE__default_transition__(afterSpace, text, ref transition);
                    if (afterDefault >= 0)
                    {
                        defaultTransition = new option<StateNode.Default>.Some(transition);
                        end = afterDefault;
                    }
                    else
                    {
                        // A missing transition becomes the shared None object rather than null,
                        // and the end stays right after the s match.
                        defaultTransition = option<StateNode.Default>.None._N_constant_object;
                        end = afterSpace;
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__history_shallow__ = pos;
            __GENERATED_PEG__Memeoize_End__history_shallow__ = end;
            if (end >= 0)
            {
                // The node is built only on success, and the same node object is cached for later
                // hits at this position.
                result = history_shallow(historyKW, defaultTransition);
                __GENERATED_PEG__Memeoize_Res__history_shallow__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___history_shallow__ < pos)
            {
                __GENERATED_PEG__MaxRollback___history_shallow__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Parses the s rule, an optional trans_act_list, goto, transition_target, the s rule again
        /// and an optional end_symb; all parts except the action list and end_symb are required,
        /// and any required failure leaves end at -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__default_transition__(int pos, string text, ref StateNode.Default result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__default_transition__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__default_transition__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__default_transition__;
                return __GENERATED_PEG__Memeoize_End__default_transition__;
            }

            option<Actions> actions = null;
            TargetType target = null;

            int end = -1;
            int afterSpace = __GENERATED_PEG__RULE__s__(pos, text);
            if (afterSpace >= 0)
            {
                Actions actionList = null;
                // When no action list matches, parsing continues from the same position with
                // actions set to None, so goto may follow the first s match directly.
                int afterActions = __GENERATED_PEG__RULE__trans_act_list__(afterSpace, text, ref actionList);
                int current;
                if (afterActions >= 0)
                {
                    actions = new option<Actions>.Some(actionList);
                    current = afterActions;
                }
                else
                {
                    actions = option<Actions>.None._N_constant_object;
                    current = afterSpace;
                }

                if (current >= 0)
                {
                    int afterGoto = __GENERATED_PEG__RULE__goto__(current, text);
                    if (afterGoto >= 0)
                    {
                        int afterTarget = __GENERATED_PEG__RULE__transition_target__(afterGoto, text, ref target);
                        if (afterTarget >= 0)
                        {
                            int afterTrailingSpace = __GENERATED_PEG__RULE__s__(afterTarget, text);
                            if (afterTrailingSpace >= 0)
                            {
                                int afterEnd = __GENERATED_PEG__RULE__end_symb__(afterTrailingSpace, text);
                                // As in history, a missing end_symb leaves the end right after the
                                // trailing s match.
                                end = afterEnd < 0 ? afterTrailingSpace : afterEnd;
                            }
                        }
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__default_transition__ = pos;
            __GENERATED_PEG__Memeoize_End__default_transition__ = end;
            if (end >= 0)
            {
                // On success actions is always Some or None, because both branches above assign it
                // before goto is tried.
                result = default_transition(actions, target);
                __GENERATED_PEG__Memeoize_Res__default_transition__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___default_transition__ < pos)
            {
                __GENERATED_PEG__MaxRollback___default_transition__ = pos;
            }
            return end;
        }

        /// <summary>
        /// Works like history_shallow but matches the four characters (H*) and builds the node with
        /// history_deep.
        /// </summary>
        private int __GENERATED_PEG__RULE__history_deep__(int pos, string text, ref StateNode result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__history_deep__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__history_deep__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__history_deep__;
                return __GENERATED_PEG__Memeoize_End__history_deep__;
            }

            NToken historyKW = default(NToken);
            option<StateNode.Default> defaultTransition = null;

            // For "(H*)" starting at pos 2 the checks read indices 2 to 5 and yield 6; "(H)" fails
            // the third check because index pos+2 holds ) instead of *.
            int afterKeyword = pos < text.Length
                               && text[pos] == '('
                               && pos + 1 < text.Length && text[pos + 1] == 'H'
                               && pos + 2 < text.Length && text[pos + 2] == '*'
                               && pos + 3 < text.Length && text[pos + 3] == ')'
                ? pos + 4
                : -1;
            if (afterKeyword >= 0)
                historyKW = new NToken(pos, afterKeyword);

            int end = -1;
            if (afterKeyword >= 0)
            {
                int afterSpace = __GENERATED_PEG__RULE__s__(afterKeyword, text);
                if (afterSpace >= 0)
                {
                    StateNode.Default transition = null;
                    // The default transition keeps its own one-entry cache, so after a deep
                    // attempt it is matched again only if the start position differs from its last
                    // call.
                    int afterDefault = __GENERATED_PEG__RULE__default_transition__(afterSpace, text, ref transition);
                    if (afterDefault >= 0)
                    {
                        defaultTransition = new option<StateNode.Default>.Some(transition);
                        end = afterDefault;
                    }
                    else
                    {
                        defaultTransition = option<StateNode.Default>.None._N_constant_object;
                        end = afterSpace;
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__history_deep__ = pos;
            __GENERATED_PEG__Memeoize_End__history_deep__ = end;
            if (end >= 0)
            {
                // The node receives the keyword token and the option, so a deep history with no
                // default transition still gets a None value, not null.
                result = history_deep(historyKW, defaultTransition);
                __GENERATED_PEG__Memeoize_Res__history_deep__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___history_deep__ < pos)
            {
                __GENERATED_PEG__MaxRollback___history_deep__ = pos;
            }
            return end;
        }
    }
}
