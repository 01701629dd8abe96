/*
 * Recognizes the transition part of a state-machine text: a brace-delimited body holding a run of
 * transitions, each made of events, an optional guard, optional actions, a goto and a target that
 * is a choice, a junction or a list of dotted names. Each rule method takes a start position and
 * the text and returns the position just past what it matched, or -1 on failure, passing any built
 * node back through a ref parameter. The rules that build nodes keep a one-entry cache in fields
 * of their own (last position tried, its end, its result) and raise a high-water mark of the
 * positions where they failed. Nodes are built by same-named methods only once the whole rule has
 * matched.
 */
using System.Collections.Generic;
using Nemerle.Core;
using Nemerle.Peg;
using Nemerle.Statechart;
#pragma warning disable 162

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    #region Grammar Rules
    #region Rule: machine_body
    /// <summary>
    /// Matches '{', then transitions, then '}' with trailing s; on success result receives the
    /// transition list, and on failure result is left exactly as the caller passed it.
    /// </summary>
    private int __GENERATED_PEG__RULE__machine_body__(int pos, string text, ref List<StateNode.Transition> result)
    {
      // Stays null unless transitions runs, and is copied to result only when the closing brace
      // also matches.
      List<StateNode.Transition> transitions = null;
      int end;
      // Cache hit: the rule was last tried at this exact position, so the stored end is reused
      // without reading the text again. The cache holds only the most recent position, so an
      // attempt at any other position replaces it.
      if (__GENERATED_PEG__Memeoize_Pos__machine_body__ == pos)
      {
        // A cached failure (end -1) leaves result untouched, just as a fresh failed attempt does.
        if (__GENERATED_PEG__Memeoize_End__machine_body__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__machine_body__;
        end = __GENERATED_PEG__Memeoize_End__machine_body__;
      }
      else
      {
        // Each step starts at the previous step's end, and any -1 skips the remaining steps. A
        // body with no transitions between the braces still succeeds because transitions accepts
        // zero items.
        int afterOpen = __GENERATED_PEG__RULE__open_brace__(pos, text);
        if (afterOpen >= 0)
        {
          int afterTransitions = __GENERATED_PEG__RULE__transitions__(afterOpen, text, ref transitions);
          end = afterTransitions < 0 ? -1 : __GENERATED_PEG__RULE__close_brace__(afterTransitions, text);
        }
        else
          end = -1;

        // Failures are cached as well (end -1), so a retry at the same position fails at once.
        __GENERATED_PEG__Memeoize_Pos__machine_body__ = pos;
        __GENERATED_PEG__Memeoize_End__machine_body__ = end;
        if (end >= 0)
        {
          result = transitions;
          __GENERATED_PEG__Memeoize_Res__machine_body__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___machine_body__ < pos)
        {
          __GENERATED_PEG__MaxRollback___machine_body__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: close_brace
    /// <summary>
    /// The bounds check comes first, so a '}' expected at the end of the text yields -1 instead of
    /// indexing past the string. After the brace, s runs, so the returned position is past whatever
    /// s accepts.
    /// </summary>
    private int __GENERATED_PEG__RULE__close_brace__(int pos, string text)
    {
      int afterBrace = pos < text.Length && text[pos] == '}' ? pos + 1 : -1;
      return afterBrace < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterBrace, text);
    }
    #endregion

    #region Rule: transitions
    /// <summary>
    /// Zero-or-more repetition of simple_transition that collects each matched transition in order.
    /// </summary>
    private int __GENERATED_PEG__RULE__transitions__(int pos, string text, ref List<StateNode.Transition> result)
    {
      List<StateNode.Transition> transitions = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__transitions__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__transitions__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__transitions__;
        end = __GENERATED_PEG__Memeoize_End__transitions__;
      }
      else
      {
        // A new list is made for each uncached attempt. A cache hit hands back the list object
        // stored earlier, not a new one.
        transitions = new List<StateNode.Transition>();
        StateNode.Transition transition = null;
        int current = pos;
        while (true)
        {
          // transition is reused across iterations, and each successful call overwrites it before
          // it is added.
          int next = __GENERATED_PEG__RULE__simple_transition__(current, text, ref transition);
          // The first position where simple_transition fails ends the loop, and nothing of that
          // failed item is consumed. For example, transitions spanning 0..7 and 7..15 followed by
          // '}' give end 15 and a list of two.
          if (next < 0)
            break;
          transitions.Add(transition);
          current = next;
        }
        // current starts at pos, so for a non-negative pos end is never below pos here, and the
        // rule succeeds with an empty list when no transition matches.
        end = current;

        __GENERATED_PEG__Memeoize_Pos__transitions__ = pos;
        __GENERATED_PEG__Memeoize_End__transitions__ = end;
        if (end >= 0)
        {
          result = transitions;
          __GENERATED_PEG__Memeoize_Res__transitions__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___transitions__ < pos)
        {
          __GENERATED_PEG__MaxRollback___transitions__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: simple_transition
    /// <summary>
    /// Sequence of events then transition_mark. Both must match, and only then does
    /// simple_transition(evt, mark) combine the event list and the mark into one transition node.
    /// </summary>
    private int __GENERATED_PEG__RULE__simple_transition__(int pos, string text, ref StateNode.Transition result)
    {
      List<TransitionNode.Event> evt = null;
      StateNode.Transition mark = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__simple_transition__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__simple_transition__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__simple_transition__;
        end = __GENERATED_PEG__Memeoize_End__simple_transition__;
      }
      else
      {
        int afterEvents = __GENERATED_PEG__RULE__events__(pos, text, ref evt);
        end = afterEvents < 0 ? -1 : __GENERATED_PEG__RULE__transition_mark__(afterEvents, text, ref mark);

        __GENERATED_PEG__Memeoize_Pos__simple_transition__ = pos;
        __GENERATED_PEG__Memeoize_End__simple_transition__ = end;
        if (end >= 0)
        {
          // The node is built once per new position; later calls at the same position receive this
          // same object from the cache.
          result = simple_transition(evt, mark);
          __GENERATED_PEG__Memeoize_Res__simple_transition__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___simple_transition__ < pos)
        {
          __GENERATED_PEG__MaxRollback___simple_transition__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: transition_mark
    /// <summary>
    /// Matches s, an optional guard, an optional action list, goto, and then a target. Guard and
    /// actions are wrapped as Some or None so that transition_mark can tell which of them were
    /// present.
    /// </summary>
    private int __GENERATED_PEG__RULE__transition_mark__(int pos, string text, ref StateNode.Transition result)
    {
      option<GuardNode> guard = null;
      option<Actions> act = null;
      TargetType target = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__transition_mark__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__transition_mark__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__transition_mark__;
        end = __GENERATED_PEG__Memeoize_End__transition_mark__;
      }
      else
      {
        // The leading s must succeed; if it returns -1, the whole mark fails without trying the
        // guard.
        int afterSpace = __GENERATED_PEG__RULE__s__(pos, text);
        if (afterSpace >= 0)
        {
          GuardNode guardNode = null;
          int guardEnd = __GENERATED_PEG__RULE__guard__(afterSpace, text, ref guardNode);
          int afterGuard;
          // Optional element: on failure the position stays at afterSpace, so a missing guard
          // consumes nothing. For example, if s ends at 4 and no guard matches there, the action
          // list is tried at 4.
          if (guardEnd >= 0)
          {
            guard = new option<GuardNode>.Some(guardNode);
            afterGuard = guardEnd;
          }
          else
          {
            // None is the shared constant instance rather than a new object.
            guard = option<GuardNode>.None._N_constant_object;
            afterGuard = afterSpace;
          }

          Actions actions = null;
          int actEnd = __GENERATED_PEG__RULE__trans_act_list__(afterGuard, text, ref actions);
          int afterAct;
          // Same optional pattern as the guard: a missing action list leaves the position at
          // afterGuard.
          if (actEnd >= 0)
          {
            act = new option<Actions>.Some(actions);
            afterAct = actEnd;
          }
          else
          {
            act = option<Actions>.None._N_constant_object;
            afterAct = afterGuard;
          }

          // goto and the target are mandatory. If either one fails, end is -1 even though the
          // guard and actions matched, and this rule's cache records that failure.
          int afterGoto = __GENERATED_PEG__RULE__goto__(afterAct, text);
          end = afterGoto < 0 ? -1 : __GENERATED_PEG__RULE__transition_target__(afterGoto, text, ref target);
        }
        else
          end = -1;

        __GENERATED_PEG__Memeoize_Pos__transition_mark__ = pos;
        __GENERATED_PEG__Memeoize_End__transition_mark__ = end;
        if (end >= 0)
        {
          result = transition_mark(guard, act, target);
          __GENERATED_PEG__Memeoize_Res__transition_mark__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___transition_mark__ < pos)
        {
          __GENERATED_PEG__MaxRollback___transition_mark__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: transition_target
    /// <summary>
    /// Ordered choice: choice_target, then junction_target, then trans_target, each tried from the
    /// same pos. The first one that matches wins and the later ones are not tried, so input that
    /// more than one alternative could accept is read by the earliest.
    /// </summary>
    private int __GENERATED_PEG__RULE__transition_target__(int pos, string text, ref TargetType result)
    {
      TargetType target = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__transition_target__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__transition_target__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__transition_target__;
        end = __GENERATED_PEG__Memeoize_End__transition_target__;
      }
      else
      {
        // All alternatives share the target variable, which is copied to result only after one of
        // them reports success.
        end = __GENERATED_PEG__RULE__choice_target__(pos, text, ref target);
        if (end < 0)
        {
          end = __GENERATED_PEG__RULE__junction_target__(pos, text, ref target);
          if (end < 0)
            end = __GENERATED_PEG__RULE__trans_target__(pos, text, ref target);
        }

        __GENERATED_PEG__Memeoize_Pos__transition_target__ = pos;
        __GENERATED_PEG__Memeoize_End__transition_target__ = end;
        if (end >= 0)
        {
          result = target;
          __GENERATED_PEG__Memeoize_Res__transition_target__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___transition_target__ < pos)
        {
          __GENERATED_PEG__MaxRollback___transition_target__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: trans_target
    /// <summary>
    /// Matches a first dotted name and s, then further names that must each be followed by s and a
    /// delimiter, and finally ';'. The first name is passed to trans_target separately from the
    /// names list.
    /// </summary>
    private int __GENERATED_PEG__RULE__trans_target__(int pos, string text, ref TargetType result)
    {
      TargetType first = null;
      List<TargetType> names = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__trans_target__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__trans_target__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__trans_target__;
        end = __GENERATED_PEG__Memeoize_End__trans_target__;
      }
      else
      {
        // Starts as failure, so if the first name or the s after it fails, -1 is cached and no
        // node is built.
        end = -1;
        int afterFirst = __GENERATED_PEG__RULE__simple_target__(pos, text, ref first);
        if (afterFirst >= 0)
        {
          int afterSpace = __GENERATED_PEG__RULE__s__(afterFirst, text);
          if (afterSpace >= 0)
          {
            // names holds only the names matched inside the loop and never the first one, so a
            // single-name target yields an empty list.
            names = new List<TargetType>();
            TargetType name = null;
            int current = afterSpace;
            while (true)
            {
              int itemEnd = -1;
              // A ';' at the current position ends the list before another name is tried. This
              // lookahead's result is discarded, and end_symb is matched again after the loop to
              // consume it.
              if (__GENERATED_PEG__RULE__end_symb__(current, text) < 0)
              {
                // A further name counts only when s and a delimiter follow it; if any part fails,
                // itemEnd stays -1 and the name is not added.
                int afterName = __GENERATED_PEG__RULE__simple_target__(current, text, ref name);
                if (afterName >= 0)
                {
                  int afterNameSpace = __GENERATED_PEG__RULE__s__(afterName, text);
                  itemEnd = afterNameSpace < 0 ? -1 : __GENERATED_PEG__RULE__delimiter__(afterNameSpace, text);
                }
              }
              // On a failed item, current stays at that item's start, so whatever was partly read
              // is given back. For example, with first name and s ending at 3, a name spanning
              // 3..5 whose s and delimiter end at 7 is added and the loop resumes at 7. If no
              // delimiter follows it, the loop stops at 3 and ';' must match at 3.
              if (itemEnd < 0)
                break;
              names.Add(name);
              current = itemEnd;
            }
            // The list must end with ';' and its trailing s; otherwise the whole target fails with
            // -1.
            end = __GENERATED_PEG__RULE__end_symb__(current, text);
          }
        }

        __GENERATED_PEG__Memeoize_Pos__trans_target__ = pos;
        __GENERATED_PEG__Memeoize_End__trans_target__ = end;
        if (end >= 0)
        {
          result = trans_target(first, names);
          __GENERATED_PEG__Memeoize_Res__trans_target__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___trans_target__ < pos)
        {
          __GENERATED_PEG__MaxRollback___trans_target__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: delimiter
    /// <summary>
    /// Either a single ',' with no space consumed here or, failing that, spaces_def at the same
    /// position. The comma is tried first, so it wins when both could match.
    /// </summary>
    private int __GENERATED_PEG__RULE__delimiter__(int pos, string text)
    {
      int afterComma = pos < text.Length && text[pos] == ',' ? pos + 1 : -1;
      if (afterComma >= 0)
        return afterComma;
      return __GENERATED_PEG__RULE__spaces_def__(pos, text);
    }
    #endregion

    #region Rule: end_symb
    /// <summary>
    /// ';' followed by s. It serves both as the lookahead that stops the name loop and as the final
    /// terminator of the name list.
    /// </summary>
    private int __GENERATED_PEG__RULE__end_symb__(int pos, string text)
    {
      int afterSemicolon = pos < text.Length && text[pos] == ';' ? pos + 1 : -1;
      return afterSemicolon < 0 ? -1 : __GENERATED_PEG__RULE__s__(afterSemicolon, text);
    }
    #endregion

    #region Rule: simple_target
    /// <summary>
    /// Wraps one dotted name: fully_qualified reads it, and simple_target turns the resulting
    /// NameIdentifier into a target node.
    /// </summary>
    private int __GENERATED_PEG__RULE__simple_target__(int pos, string text, ref TargetType result)
    {
      NameIdentifier name = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__simple_target__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__simple_target__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__simple_target__;
        end = __GENERATED_PEG__Memeoize_End__simple_target__;
      }
      else
      {
        end = __GENERATED_PEG__RULE__fully_qualified__(pos, text, ref name);

        __GENERATED_PEG__Memeoize_Pos__simple_target__ = pos;
        __GENERATED_PEG__Memeoize_End__simple_target__ = end;
        if (end >= 0)
        {
          result = simple_target(name);
          __GENERATED_PEG__Memeoize_Res__simple_target__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___simple_target__ < pos)
        {
          __GENERATED_PEG__MaxRollback___simple_target__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: fully_qualified
    /// <summary>
    /// Reads an identifier followed by zero or more identifiers each prefixed by '.', records each
    /// one as an NToken span of the text, and then consumes s after the last one.
    /// </summary>
    private int __GENERATED_PEG__RULE__fully_qualified__(int pos, string text, ref NameIdentifier result)
    {
      NToken head = default(NToken);
      List<NToken> tail = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__fully_qualified__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__fully_qualified__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__fully_qualified__;
        end = __GENERATED_PEG__Memeoize_End__fully_qualified__;
      }
      else
      {
        // head spans only the identifier characters, from pos up to but not including afterHead.
        int afterHead = __GENERATED_PEG__RULE__target_id__(pos, text);
        if (afterHead >= 0)
          head = new NToken(pos, afterHead);

        if (afterHead >= 0)
        {
          tail = new List<NToken>();
          NToken part = default(NToken);
          int current = afterHead;
          while (true)
          {
            int partEnd;
            // A '.' counts only when an identifier follows it. For a trailing dot with nothing
            // valid after it, the loop breaks with current still before the dot, so the dot is
            // left for the following rule.
            int afterPoint = __GENERATED_PEG__RULE__point__(current, text);
            if (afterPoint >= 0)
            {
              partEnd = __GENERATED_PEG__RULE__target_id__(afterPoint, text);
              // Tail tokens start after the dot, so they exclude the separator. For example,
              // 'ab.cd' at 0 gives head 0..2 and one tail token 3..5, and s is then tried at 5.
              if (partEnd >= 0)
                part = new NToken(afterPoint, partEnd);
            }
            else
              partEnd = -1;
            if (partEnd < 0)
              break;
            tail.Add(part);
            current = partEnd;
          }
          end = __GENERATED_PEG__RULE__s__(current, text);
        }
        else
          end = -1;

        __GENERATED_PEG__Memeoize_Pos__fully_qualified__ = pos;
        __GENERATED_PEG__Memeoize_End__fully_qualified__ = end;
        if (end >= 0)
        {
          result = fully_qualified(head, tail);
          __GENERATED_PEG__Memeoize_Res__fully_qualified__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___fully_qualified__ < pos)
        {
          __GENERATED_PEG__MaxRollback___fully_qualified__ = pos;
        }
      }
      return end;
    }
    #endregion

    #region Rule: point
    /// <summary>
    /// A single '.', with no surrounding space consumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__point__(int pos, string text)
    {
      return pos < text.Length && text[pos] == '.' ? pos + 1 : -1;
    }
    #endregion

    #region Rule: target_id
    /// <summary>
    /// Greedy run of one or more target_letter characters; count &lt; 1 rejects an empty
    /// identifier. For example, 'ab;' at 0 reads 2 letters, stops at ';' and returns 2.
    /// </summary>
    private int __GENERATED_PEG__RULE__target_id__(int pos, string text)
    {
      int count = 0;
      int current = pos;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__target_letter__(current, text);
        if (next < 0)
          break;
        current = next;
        count++;
      }
      return count < 1 ? -1 : current;
    }
    #endregion

    #region Rule: target_letter
    /// <summary>
    /// Accepts one character from a fixed set and returns pos + 1. The ASCII part of the set is
    /// '$', '(' to '*', '-', digits, '@' to '[' (which includes 'A' to 'Z'), ']', '_' and 'a' to
    /// 'z'; the rest is a list of numeric ranges above 127. Since '.', ',', ';', '{' and '}' are
    /// not in the set, an identifier never swallows the separators the other rules look for, while
    /// '-' and parentheses can appear inside a name.
    /// </summary>
    private int __GENERATED_PEG__RULE__target_letter__(int pos, string text)
    {
      // At or past the end of the text there is no character to test, so the rule fails.
      if (pos >= text.Length)
        return -1;
      char ch = text[pos];
      bool isLetter =
        ch == '$' || ch >= '(' && ch <= '*' || ch == '-' || ch >= '0' && ch <= '9' || ch >= '@' && ch <= '[' || ch == ']' || ch == '_' || ch >= 'a' && ch <= 'z' ||
        ch == 170 || ch == 181 || ch == 186 || ch >= 192 && ch <= 214 || ch >= 216 && ch <= 246 || ch >= 248 && ch <= 705 || ch >= 710 && ch <= 721 ||
        ch >= 736 && ch <= 740 || ch == 748 || ch == 750 || ch >= 880 && ch <= 884 || ch >= 886 && ch <= 887 || ch >= 890 && ch <= 893 || ch == 902 ||
        ch >= 904 && ch <= 906 || ch == 908 || ch >= 910 && ch <= 929 || ch >= 931 && ch <= 1013 || ch >= 1015 && ch <= 1153 || ch >= 1162 && ch <= 1315 ||
        ch >= 1329 && ch <= 1366 || ch == 1369 || ch >= 1377 && ch <= 1415 || ch >= 1488 && ch <= 1514 || ch >= 1520 && ch <= 1522 || ch >= 1569 && ch <= 1610 ||
        ch >= 1632 && ch <= 1641 || ch >= 1646 && ch <= 1647 || ch >= 1649 && ch <= 1747 || ch == 1749 || ch >= 1765 && ch <= 1766 || ch >= 1774 && ch <= 1788 ||
        ch == 1791 || ch == 1808 || ch >= 1810 && ch <= 1839 || ch >= 1869 && ch <= 1957 || ch == 1969 ||
        ch >= 1984 && ch <= 2026 || ch >= 2036 && ch <= 2037 || ch == 2042 || ch >= 2308 && ch <= 2361 || ch == 2365 || ch == 2384 ||
        ch >= 2392 && ch <= 2401 || ch >= 2406 && ch <= 2415 || ch >= 2417 && ch <= 2418 || ch >= 2427 && ch <= 2431 || ch >= 2437 && ch <= 2444 ||
        ch >= 2447 && ch <= 2448 || ch >= 2451 && ch <= 2472 || ch >= 2474 && ch <= 2480 || ch == 2482 || ch >= 2486 && ch <= 2489 || ch == 2493 || ch == 2510 ||
        ch >= 2524 && ch <= 2525 || ch >= 2527 && ch <= 2529 || ch >= 2534 && ch <= 2545 || ch >= 2565 && ch <= 2570 ||
        ch >= 2575 && ch <= 2576 || ch >= 2579 && ch <= 2600 || ch >= 2602 && ch <= 2608 || ch >= 2610 && ch <= 2611 || ch >= 2613 && ch <= 2614 ||
        ch >= 2616 && ch <= 2617 || ch >= 2649 && ch <= 2652 || ch == 2654 || ch >= 2662 && ch <= 2671 || ch >= 2674 && ch <= 2676 || ch >= 2693 && ch <= 2701 ||
        ch >= 2703 && ch <= 2705 || ch >= 2707 && ch <= 2728 || ch >= 2730 && ch <= 2736 || ch >= 2738 && ch <= 2739 || ch >= 2741 && ch <= 2745 || ch == 2749 ||
        ch == 2768 || ch >= 2784 && ch <= 2785 || ch >= 2790 && ch <= 2799 || ch >= 2821 && ch <= 2828 || ch >= 2831 && ch <= 2832 ||
        ch >= 2835 && ch <= 2856 || ch >= 2858 && ch <= 2864 || ch >= 2866 && ch <= 2867 || ch >= 2869 && ch <= 2873 || ch == 2877 || ch >= 2908 && ch <= 2909 ||
        ch >= 2911 && ch <= 2913 || ch >= 2918 && ch <= 2927 || ch == 2929 || ch == 2947 || ch >= 2949 && ch <= 2954 || ch >= 2958 && ch <= 2960 ||
        ch >= 2962 && ch <= 2965 || ch >= 2969 && ch <= 2970 || ch == 2972 || ch >= 2974 && ch <= 2975 || ch >= 2979 && ch <= 2980 || ch >= 2984 && ch <= 2986 ||
        ch >= 2990 && ch <= 3001 || ch == 3024 || ch >= 3046 && ch <= 3055 || ch >= 3077 && ch <= 3084 || ch >= 3086 && ch <= 3088 ||
        ch >= 3090 && ch <= 3112 || ch >= 3114 && ch <= 3123 || ch >= 3125 && ch <= 3129 || ch == 3133 || ch >= 3160 && ch <= 3161 || ch >= 3168 && ch <= 3169 ||
        ch >= 3174 && ch <= 3183 || ch >= 3205 && ch <= 3212 || ch >= 3214 && ch <= 3216 || ch >= 3218 && ch <= 3240 || ch >= 3242 && ch <= 3251 ||
        ch >= 3253 && ch <= 3257 || ch == 3261 || ch == 3294 || ch >= 3296 && ch <= 3297 || ch >= 3302 && ch <= 3311 || ch >= 3333 && ch <= 3340 ||
        ch >= 3342 && ch <= 3344 || ch >= 3346 && ch <= 3368 || ch >= 3370 && ch <= 3385 || ch == 3389 || ch >= 3424 && ch <= 3425 ||
        ch >= 3430 && ch <= 3439 || ch >= 3450 && ch <= 3455 || ch >= 3461 && ch <= 3478 || ch >= 3482 && ch <= 3505 || ch >= 3507 && ch <= 3515 || ch == 3517 ||
        ch >= 3520 && ch <= 3526 || ch >= 3585 && ch <= 3632 || ch >= 3634 && ch <= 3635 || ch >= 3648 && ch <= 3654 || ch >= 3664 && ch <= 3673 ||
        ch >= 3713 && ch <= 3714 || ch == 3716 || ch >= 3719 && ch <= 3720 || ch == 3722 || ch == 3725 || ch >= 3732 && ch <= 3735 || ch >= 3737 && ch <= 3743 ||
        ch >= 3745 && ch <= 3747 || ch == 3749 || ch == 3751 || ch >= 3754 && ch <= 3755 ||
        ch >= 3757 && ch <= 3760 || ch >= 3762 && ch <= 3763 || ch == 3773 || ch >= 3776 && ch <= 3780 || ch == 3782 || ch >= 3792 && ch <= 3801 ||
        ch >= 3804 && ch <= 3805 || ch == 3840 || ch >= 3872 && ch <= 3881 || ch >= 3904 && ch <= 3911 || ch >= 3913 && ch <= 3948 || ch >= 3976 && ch <= 3979 ||
        ch >= 4096 && ch <= 4138 || ch >= 4159 && ch <= 4169 || ch >= 4176 && ch <= 4181 || ch >= 4186 && ch <= 4189 || ch == 4193 || ch >= 4197 && ch <= 4198 ||
        ch >= 4206 && ch <= 4208 || ch >= 4213 && ch <= 4225 || ch == 4238 || ch >= 4240 && ch <= 4249 ||
        ch >= 4256 && ch <= 4293 || ch >= 4304 && ch <= 4346 || ch == 4348 || ch >= 4352 && ch <= 4441 || ch >= 4447 && ch <= 4514 || ch >= 4520 && ch <= 4601 ||
        ch >= 4608 && ch <= 4680 || ch >= 4682 && ch <= 4685 || ch >= 4688 && ch <= 4694 || ch == 4696 || ch >= 4698 && ch <= 4701 || ch >= 4704 && ch <= 4744 ||
        ch >= 4746 && ch <= 4749 || ch >= 4752 && ch <= 4784 || ch >= 4786 && ch <= 4789 || ch >= 4792 && ch <= 4798 || ch == 4800 || ch >= 4802 && ch <= 4805 ||
        ch >= 4808 && ch <= 4822 || ch >= 4824 && ch <= 4880 || ch >= 4882 && ch <= 4885 || ch >= 4888 && ch <= 4954 || ch >= 4992 && ch <= 5007 ||
        ch >= 5024 && ch <= 5108 || ch >= 5121 && ch <= 5740 || ch >= 5743 && ch <= 5750 || ch >= 5761 && ch <= 5786 || ch >= 5792 && ch <= 5866 ||
        ch >= 5870 && ch <= 5872 || ch >= 5888 && ch <= 5900 || ch >= 5902 && ch <= 5905 || ch >= 5920 && ch <= 5937 || ch >= 5952 && ch <= 5969 ||
        ch >= 5984 && ch <= 5996 || ch >= 5998 && ch <= 6000 || ch >= 6016 && ch <= 6067 || ch == 6103 || ch == 6108 || ch >= 6112 && ch <= 6121 ||
        ch >= 6160 && ch <= 6169 || ch >= 6176 && ch <= 6263 || ch >= 6272 && ch <= 6312 || ch == 6314 || ch >= 6400 && ch <= 6428 || ch >= 6470 && ch <= 6509 ||
        ch >= 6512 && ch <= 6516 || ch >= 6528 && ch <= 6569 || ch >= 6593 && ch <= 6599 || ch >= 6608 && ch <= 6617 || ch >= 6656 && ch <= 6678 ||
        ch >= 6917 && ch <= 6963 || ch >= 6981 && ch <= 6987 || ch >= 6992 && ch <= 7001 || ch >= 7043 && ch <= 7072 || ch >= 7086 && ch <= 7097 ||
        ch >= 7168 && ch <= 7203 || ch >= 7232 && ch <= 7241 || ch >= 7245 && ch <= 7293 || ch >= 7424 && ch <= 7615 || ch >= 7680 && ch <= 7957 ||
        ch >= 7960 && ch <= 7965 || ch >= 7968 && ch <= 8005 || ch >= 8008 && ch <= 8013 || ch >= 8016 && ch <= 8023 || ch == 8025 || ch == 8027 || ch == 8029 ||
        ch >= 8031 && ch <= 8061 || ch >= 8064 && ch <= 8116 || ch >= 8118 && ch <= 8124 || ch == 8126 || ch >= 8130 && ch <= 8132 || ch >= 8134 && ch <= 8140 ||
        ch >= 8144 && ch <= 8147 || ch >= 8150 && ch <= 8155 || ch >= 8160 && ch <= 8172 || ch >= 8178 && ch <= 8180 || ch >= 8182 && ch <= 8188 ||
        ch == 8305 || ch == 8319 || ch >= 8336 && ch <= 8340 || ch == 8450 || ch == 8455 || ch >= 8458 && ch <= 8467 || ch == 8469 || ch >= 8473 && ch <= 8477 ||
        ch == 8484 || ch == 8486 || ch == 8488 ||
        ch >= 8490 && ch <= 8493 || ch >= 8495 && ch <= 8505 || ch >= 8508 && ch <= 8511 || ch >= 8517 && ch <= 8521 || ch == 8526 || ch >= 8544 && ch <= 8584 ||
        ch >= 11264 && ch <= 11310 || ch >= 11312 && ch <= 11358 || ch >= 11360 && ch <= 11375 || ch >= 11377 && ch <= 11389 || ch >= 11392 && ch <= 11492 ||
        ch >= 11520 && ch <= 11557 || ch >= 11568 && ch <= 11621 || ch == 11631 || ch >= 11648 && ch <= 11670 || ch >= 11680 && ch <= 11686 ||
        ch >= 11688 && ch <= 11694 || ch >= 11696 && ch <= 11702 || ch >= 11704 && ch <= 11710 || ch >= 11712 && ch <= 11718 || ch >= 11720 && ch <= 11726 ||
        ch >= 11728 && ch <= 11734 ||
        ch >= 11736 && ch <= 11742 || ch == 11823 || ch >= 12293 && ch <= 12295 || ch >= 12321 && ch <= 12329 || ch >= 12337 && ch <= 12341 ||
        ch >= 12344 && ch <= 12348 || ch >= 12353 && ch <= 12438 || ch >= 12445 && ch <= 12447 || ch >= 12449 && ch <= 12538 || ch >= 12540 && ch <= 12543 ||
        ch >= 12549 && ch <= 12589 || ch >= 12593 && ch <= 12686 || ch >= 12704 && ch <= 12727 || ch >= 12784 && ch <= 12799 || ch >= 13312 && ch <= 19893 ||
        ch >= 19968 && ch <= 40899 || ch >= 40960 && ch <= 42124 || ch >= 42240 && ch <= 42508 || ch >= 42512 && ch <= 42539 || ch >= 42560 && ch <= 42591 ||
        ch >= 42594 && ch <= 42606 || ch >= 42623 && ch <= 42647 ||
        ch >= 42775 && ch <= 42783 || ch >= 42786 && ch <= 42888 || ch >= 42891 && ch <= 42892 || ch >= 43003 && ch <= 43009 || ch >= 43011 && ch <= 43013 ||
        ch >= 43015 && ch <= 43018 || ch >= 43020 && ch <= 43042 || ch >= 43072 && ch <= 43123 || ch >= 43138 && ch <= 43187 || ch >= 43216 && ch <= 43225 ||
        ch >= 43264 && ch <= 43301 || ch >= 43312 && ch <= 43334 || ch >= 43520 && ch <= 43560 || ch >= 43584 && ch <= 43586 || ch >= 43588 && ch <= 43595 ||
        ch >= 43600 && ch <= 43609 || ch >= 44032 && ch <= 55203 || ch >= 63744 && ch <= 64045 || ch >= 64048 && ch <= 64106 || ch >= 64112 && ch <= 64217 ||
        ch >= 64256 && ch <= 64262 || ch >= 64275 && ch <= 64279 ||
        ch == 64285 || ch >= 64287 && ch <= 64296 || ch >= 64298 && ch <= 64310 || ch >= 64312 && ch <= 64316 || ch == 64318 || ch >= 64320 && ch <= 64321 ||
        ch >= 64323 && ch <= 64324 || ch >= 64326 && ch <= 64433 || ch >= 64467 && ch <= 64829 || ch >= 64848 && ch <= 64911 || ch >= 64914 && ch <= 64967 ||
        ch >= 65008 && ch <= 65019 || ch >= 65136 && ch <= 65140 || ch >= 65142 && ch <= 65276 || ch >= 65296 && ch <= 65305 || ch >= 65313 && ch <= 65338 ||
        ch >= 65345 && ch <= 65370 || ch >= 65382 && ch <= 65470 || ch >= 65474 && ch <= 65479 || ch >= 65482 && ch <= 65487 || ch >= 65490 && ch <= 65495 ||
        ch >= 65498 && ch <= 65500;
      return isLetter ? pos + 1 : -1;
    }
    #endregion

    #region Rule: junction_target
    /// <summary>
    /// junction_body reads the junction nodes and junction_target builds the target from them. This
    /// is the second alternative tried by transition_target, after choice_target.
    /// </summary>
    private int __GENERATED_PEG__RULE__junction_target__(int pos, string text, ref TargetType result)
    {
      List<TransitionNode.JunctionNode> nodes = null;
      int end;
      if (__GENERATED_PEG__Memeoize_Pos__junction_target__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__junction_target__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__junction_target__;
        end = __GENERATED_PEG__Memeoize_End__junction_target__;
      }
      else
      {
        end = __GENERATED_PEG__RULE__junction_body__(pos, text, ref nodes);

        __GENERATED_PEG__Memeoize_Pos__junction_target__ = pos;
        __GENERATED_PEG__Memeoize_End__junction_target__ = end;
        if (end >= 0)
        {
          result = junction_target(nodes);
          __GENERATED_PEG__Memeoize_Res__junction_target__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___junction_target__ < pos)
        {
          __GENERATED_PEG__MaxRollback___junction_target__ = pos;
        }
      }
      return end;
    }
    #endregion
    #endregion
  }
}
