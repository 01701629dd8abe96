/*
 * Recognises three statechart grammar rules (terminate nodes, exit points and entry points) as PEG
 * parse functions over a string. Each function returns the end position of its match, or a
 * negative value on failure. Each rule keeps a one-slot memo of start position, end position and
 * result, so a repeated call at the same start returns the cached outcome without reparsing. On
 * success the captured tokens go to the semantic methods terminate_node and exit_point, while
 * entry_point takes its node from the first of three alternative rules that succeeds.
 */
using N = Nemerle.Peg;
using SCG = System.Collections.Generic;
using Nemerle;
using Nemerle.Collections;
using Nemerle.Text;
using Nemerle.Core;
using Nemerle.Peg;
using Nemerle.Statechart;
namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    # region memoization variables
    // terminate_node
    private StateNode __GENERATED_PEG__Memeoize_Res__terminate_node__;
    /// <summary>
    /// Pos holds the start of the last attempt and End its end position, negative when that attempt
    /// failed; Res is meaningful only when End is non-negative.
    /// </summary>
    private int __GENERATED_PEG__Memeoize_Pos__terminate_node__;
    private int __GENERATED_PEG__Memeoize_End__terminate_node__;
    /// <summary>
    /// Holds the largest start position at which this rule has failed; it is only raised in this
    /// code, never lowered.
    /// </summary>
    private int __GENERATED_PEG__MaxRollback___terminate_node__;
    // exit_point
    private StateNode __GENERATED_PEG__Memeoize_Res__exit_point__;
    private int __GENERATED_PEG__Memeoize_Pos__exit_point__;
    private int __GENERATED_PEG__Memeoize_End__exit_point__;
    private int __GENERATED_PEG__MaxRollback___exit_point__;
    // entry_point
    private StateNode __GENERATED_PEG__Memeoize_Res__entry_point__;
    private int __GENERATED_PEG__Memeoize_Pos__entry_point__;
    private int __GENERATED_PEG__Memeoize_End__entry_point__;
    private int __GENERATED_PEG__MaxRollback___entry_point__;
    #endregion
    
    // terminate_node
    private int __GENERATED_PEG__RULE__terminate_node__(int pos, string text, ref StateNode result)
    {
      char __chr__ = '\0';
      
      NToken name = default(NToken);
      
      NToken after = default(NToken);
      // On a cache hit, result is overwritten only if the cached attempt succeeded, so a cached
      // failure leaves the caller's ref value untouched.
      if (__GENERATED_PEG__Memeoize_Pos__terminate_node__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__terminate_node__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__terminate_node__;
        }
        return __GENERATED_PEG__Memeoize_End__terminate_node__;
      }
      else
      {
        int pos__;
        {
          pos__ = -1;
          int pos_0 = pos;
          // The keyword is either the full word "terminate" or a single 'X' or 'x'. For example,
          // "terminate;" at pos 0 gives pos__ = 9, "x;" gives 1, and "term" gives -1.
          if (pos_0 < text.Length)
          {
            __chr__ = text[pos_0];
            pos_0++;
            if (__chr__ == 't')
            {
              const string rest = "erminate";
              int matched = 0;
              // The loop also stops at the end of the text, which leaves matched short of
              // rest.Length, so a truncated keyword fails.
              while (matched < rest.Length && pos_0 < text.Length)
              {
                __chr__ = text[pos_0];
                if (__chr__ != rest[matched])
                {
                  break;
                }
                pos_0++;
                matched++;
              }
              if (matched == rest.Length)
              {
                pos__ = pos_0;
              }
            }
            else if ((__chr__ == 'X') || (__chr__ == 'x'))
            {
              pos__ = pos_0;
            }
          }
        }
        int pos_;
        {
          pos_ = pos__;
          if (pos_ >= 0)
          {
            // The name token spans exactly the keyword, from pos up to its end.
            name = new NToken(pos, pos__);
          }
        }
        int pos_3;
        {
          int pos_1 = pos_;
          if (pos_1 >= 0)
          {
            // Optional whitespace via s, a mandatory ';', then trailing whitespace. Unlike
            // exit_point, a terminate node without a semicolon fails outright.
            int pos_2 = __GENERATED_PEG__RULE__s__(pos_1, text);
            if (pos_2 >= 0)
            {
              int pos__2 = -1;
              if (pos_2 < text.Length)
              {
                __chr__ = text[pos_2];
                if (__chr__ == ';')
                {
                  pos__2 = pos_2 + 1;
                }
              }
              if (pos__2 >= 0)
              {
                // The after token covers only the semicolon character, not the whitespace around
                // it.
                after = new NToken(pos_2, pos__2);
              }
              int pos_4 = pos__2;
              if (pos_4 < 0)
              {
                pos_3 = -1;
              }
              else
              {
                pos_3 = __GENERATED_PEG__RULE__s__(pos_4, text);
              }
            }
            else
            {
              pos_3 = -1;
            }
          }
          else
          {
            pos_3 = -1;
          }
        }
        var _tmp = pos_3;
        // Both success and failure overwrite the single memo entry, discarding whatever start
        // position was cached before.
        __GENERATED_PEG__Memeoize_Pos__terminate_node__ = pos;
        __GENERATED_PEG__Memeoize_End__terminate_node__ = _tmp;
        if (_tmp >= 0)
        {
          {
            // terminate_node runs only after the whole sequence matched, so name and after are
            // both set.
            result = terminate_node(name, after);
          }
          __GENERATED_PEG__Memeoize_Res__terminate_node__ = result;
        }
        else
        {
          if (__GENERATED_PEG__MaxRollback___terminate_node__ < pos)
          {
            __GENERATED_PEG__MaxRollback___terminate_node__ = pos;
          }
        }
        return _tmp;
      }
    }
    // exit_point
    private int __GENERATED_PEG__RULE__exit_point__(int pos, string text, ref StateNode result)
    {
      char __chr__ = '\0';
      
      NameIdentifier conn = null;
      
      Nemerle.Core.option<StateNode.Transition> ext = null;
      
      NToken after = default(NToken);
      if (__GENERATED_PEG__Memeoize_Pos__exit_point__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__exit_point__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__exit_point__;
        }
        return __GENERATED_PEG__Memeoize_End__exit_point__;
      }
      else
      {
        int pos_;
        int pos_10;
        {
          // exit_point_decl must match first and fills conn; if it fails, the whole rule fails
          // without trying the body.
          pos_ = __GENERATED_PEG__RULE__exit_point_decl__(pos, text, ref conn);
          if (pos_ >= 0)
          {
            StateNode.Transition node = null;
            // ExtTransitionBody
            int pos_1;
            {
              // The transition body is optional. On success, ext becomes Some(node) and pos_
              // advances past it. On failure, ext becomes None and pos_ stays after the
              // declaration.
              pos_1 = __GENERATED_PEG__RULE__ext_trans_body__(pos_, text, ref node);
              if (pos_1 >= 0)
              {
                ext = new Nemerle.Core.option<StateNode.Transition>.Some(node);
                pos_ = pos_1;
              }
              else
              {
                ext = Nemerle.Core.option<StateNode.Transition>.None._N_constant_object;
              }
            }
            int pos_3;
            int pos_6;
            {
              pos_3 = pos_;
              if (pos_3 >= 0)
              {
                // The trailing ';' plus whitespace is optional as a unit. If either part fails,
                // pos_6 falls back to pos_3, so the match ends right after the declaration or
                // body.
                NToken semicolon = default(NToken);
                int pos__4 = -1;
                if (pos_3 < text.Length)
                {
                  __chr__ = text[pos_3];
                  if (__chr__ == ';')
                  {
                    pos__4 = pos_3 + 1;
                  }
                }
                int pos_8;
                int pos_9;
                {
                  pos_8 = pos__4;
                  if (pos_8 >= 0)
                  {
                    semicolon = new NToken(pos_3, pos__4);
                  }
                }
                // s
                if (pos_8 < 0)
                {
                  pos_9 = -1;
                }
                else
                {
                  pos_9 = __GENERATED_PEG__RULE__s__(pos_8, text);
                }
                if (pos_9 >= 0)
                {
                  // after is assigned only when both the semicolon and the following whitespace
                  // matched, otherwise it stays default(NToken).
                  after = semicolon;
                  pos_6 = pos_9;
                }
                else
                {
                  pos_6 = pos_3;
                }
              }
              else
              {
                pos_6 = -1;
              }
            }
            pos_10 = pos_6;
          }
          else
          {
            pos_10 = -1;
          }
        }
        var _tmp = pos_10;
        __GENERATED_PEG__Memeoize_Pos__exit_point__ = pos;
        __GENERATED_PEG__Memeoize_End__exit_point__ = _tmp;
        if (_tmp >= 0)
        {
          {
            // exit_point receives conn, the Some/None body and after, which may be default when no
            // semicolon was present.
            result = exit_point(conn, ext, after);
          }
          __GENERATED_PEG__Memeoize_Res__exit_point__ = result;
        }
        else
        {
          if (__GENERATED_PEG__MaxRollback___exit_point__ < pos)
          {
            __GENERATED_PEG__MaxRollback___exit_point__ = pos;
          }
        }
        return _tmp;
      }
    }
    // entry_point
    private int __GENERATED_PEG__RULE__entry_point__(int pos, string text, ref StateNode result)
    {
      StateNode ep = null;
      if (__GENERATED_PEG__Memeoize_Pos__entry_point__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__entry_point__ >= 0)
        {
          result = __GENERATED_PEG__Memeoize_Res__entry_point__;
        }
        return __GENERATED_PEG__Memeoize_End__entry_point__;
      }
      else
      {
        int pos_;
        // This is an ordered choice in the order v1, v3, v2. The first alternative that succeeds
        // wins and later ones are not tried, so reordering can change which node is produced for
        // input that several alternatives accept.
        int pos_1 = __GENERATED_PEG__RULE__entry_point_v1__(pos, text, ref ep);
        if (pos_1 >= 0)
        {
          pos_ = pos_1;
        }
        else
        {
          int pos_2 = __GENERATED_PEG__RULE__entry_point_v3__(pos, text, ref ep);
          if (pos_2 >= 0)
          {
            pos_ = pos_2;
          }
          else
          {
            pos_ = __GENERATED_PEG__RULE__entry_point_v2__(pos, text, ref ep);
          }
        }
        var _tmp = pos_;
        __GENERATED_PEG__Memeoize_Pos__entry_point__ = pos;
        __GENERATED_PEG__Memeoize_End__entry_point__ = _tmp;
        if (_tmp >= 0)
        {
          // result is assigned from ep only on success, so a total failure leaves the caller's
          // value unchanged.
          result = ep;
          __GENERATED_PEG__Memeoize_Res__entry_point__ = result;
        }
        else
        {
          if (__GENERATED_PEG__MaxRollback___entry_point__ < pos)
          {
            __GENERATED_PEG__MaxRollback___entry_point__ = pos;
          }
        }
        return _tmp;
      }
    }
  }
}
