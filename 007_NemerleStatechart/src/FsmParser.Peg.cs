/*
 * Recognizes history markers in state machine text and turns each into a StateNode: "(H)" is the
 * shallow form and "(H*)" is the deep form. The combined rule tries the deep form first and, if
 * that fails, tries the shallow form at the same position. Each form matches its literal, skips
 * space through the s rule, takes an optional default transition and an optional semicolon, then
 * passes the tokens to history_shallow or history_deep to build the node. Every rule returns an
 * end position, or a negative value on failure. Each rule caches only its most recent call and
 * records the furthest position where it failed.
 */
#pragma warning disable 162, 219, 0162
using Nemerle.Core;
using Nemerle.Peg;
using Nemerle;

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    // history_short -> StateNode
    private int __GENERATED_PEG__RULE__history_short__(int pos, string text, ref StateNode result)
    {
      // This is a one-slot cache: a repeat call at the same position returns the stored end, and
      // result is overwritten only when that stored end marks a success.
      if (__GENERATED_PEG__Memeoize_Pos__history_short__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__history_short__ < 0))
        {
          result = __GENERATED_PEG__Memeoize_Res__history_short__;
        }
        return __GENERATED_PEG__Memeoize_End__history_short__;
      }
      StateNode history_node = null;
      var newPos = __GENERATED_PEG__RULE__history_deep__(pos, text, ref history_node);
      // The fallback starts from the same position, because a failed deep attempt consumes
      // nothing.
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__history_shallow__(pos, text, ref history_node);
      // Failures are cached too, so a second attempt at pos fails without parsing again.
      __GENERATED_PEG__Memeoize_Pos__history_short__ = pos;
      __GENERATED_PEG__Memeoize_End__history_short__ = newPos;
      if (!(newPos < 0))
      {
        result = history_node;
        __GENERATED_PEG__Memeoize_Res__history_short__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___history_short__ < pos)
      {
        // Keeps the highest start position at which this rule has failed.
        __GENERATED_PEG__MaxRollback___history_short__ = pos;
      }
      return newPos;
    }

    // history_shallow -> StateNode
    private int __GENERATED_PEG__RULE__history_shallow__(int pos, string text, ref StateNode result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__history_shallow__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__history_shallow__ < 0))
        {
          result = __GENERATED_PEG__Memeoize_Res__history_shallow__;
        }
        return __GENERATED_PEG__Memeoize_End__history_shallow__;
      }
      var key = default(Nemerle.Peg.NToken);
      Nemerle.Core.option<StateNode.Transition> tran = null;
      var semicolon = default(Nemerle.Peg.NToken);

      var keyEnd = pos;
      // Characters are matched one at a time, and any mismatch or running past the end of the text
      // fails the whole rule; for example, "(H*)" fails here at index 2 because '*' is not ')'.
      foreach (var c in "(H)")
      {
        if (keyEnd < text.Length && text[keyEnd] == c)
          keyEnd++;
        else
        {
          keyEnd = -1;
          break;
        }
      }

      var newPos = -1;
      if (!(keyEnd < 0))
      {
        key = new Nemerle.Peg.NToken(pos, keyEnd);
        var afterSpace = __GENERATED_PEG__RULE__s__(keyEnd, text);
        if (!(afterSpace < 0))
        {
          StateNode.Transition transition = null;
          // The default transition is optional: when it fails, tran becomes None and parsing
          // resumes from afterSpace, so the rule still succeeds.
          var afterTran = __GENERATED_PEG__RULE__default_transition__(afterSpace, text, ref transition);
          if (!(afterTran < 0))
          {
            tran = new Nemerle.Core.option<StateNode.Transition>.Some(transition);
          }
          else
          {
            tran = Nemerle.Core.option<StateNode.Transition>.None._N_constant_object;
            afterTran = afterSpace;
          }
          newPos = afterTran;
          // The semicolon is also optional: if ';' is absent, or s fails after it, newPos stays at
          // the end of the transition and semicolon keeps its default token.
          if (afterTran < text.Length && text[afterTran] == ';')
          {
            var afterSemicolon = __GENERATED_PEG__RULE__s__(afterTran + 1, text);
            if (!(afterSemicolon < 0))
            {
              // The token covers only the ';' character, one position wide.
              semicolon = new Nemerle.Peg.NToken(afterTran, afterTran + 1);
              newPos = afterSemicolon;
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__history_shallow__ = pos;
      __GENERATED_PEG__Memeoize_End__history_shallow__ = newPos;
      if (!(newPos < 0))
      {
        // The node is built only on success, and key spans the matched literal, for example 0 to 3
        // for "(H)" at pos 0.
        result = history_shallow(key, tran, semicolon);
        __GENERATED_PEG__Memeoize_Res__history_shallow__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___history_shallow__ < pos)
      {
        __GENERATED_PEG__MaxRollback___history_shallow__ = pos;
      }
      return newPos;
    }

    // history_deep -> StateNode
    private int __GENERATED_PEG__RULE__history_deep__(int pos, string text, ref StateNode result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__history_deep__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__history_deep__ < 0))
        {
          result = __GENERATED_PEG__Memeoize_Res__history_deep__;
        }
        return __GENERATED_PEG__Memeoize_End__history_deep__;
      }
      var key = default(Nemerle.Peg.NToken);
      Nemerle.Core.option<StateNode.Transition> tran = null;
      var semicolon = default(Nemerle.Peg.NToken);

      var keyEnd = pos;
      // This is the same literal check with the star added; "(H)" fails here at index 2 because
      // ')' is not '*'.
      foreach (var c in "(H*)")
      {
        if (keyEnd < text.Length && text[keyEnd] == c)
          keyEnd++;
        else
        {
          keyEnd = -1;
          break;
        }
      }

      var newPos = -1;
      if (!(keyEnd < 0))
      {
        key = new Nemerle.Peg.NToken(pos, keyEnd);
        var afterSpace = __GENERATED_PEG__RULE__s__(keyEnd, text);
        if (!(afterSpace < 0))
        {
          StateNode.Transition transition = null;
          // The optional transition and semicolon follow the same rules as in the shallow form.
          var afterTran = __GENERATED_PEG__RULE__default_transition__(afterSpace, text, ref transition);
          if (!(afterTran < 0))
          {
            tran = new Nemerle.Core.option<StateNode.Transition>.Some(transition);
          }
          else
          {
            tran = Nemerle.Core.option<StateNode.Transition>.None._N_constant_object;
            afterTran = afterSpace;
          }
          newPos = afterTran;
          if (afterTran < text.Length && text[afterTran] == ';')
          {
            var afterSemicolon = __GENERATED_PEG__RULE__s__(afterTran + 1, text);
            if (!(afterSemicolon < 0))
            {
              semicolon = new Nemerle.Peg.NToken(afterTran, afterTran + 1);
              newPos = afterSemicolon;
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__history_deep__ = pos;
      __GENERATED_PEG__Memeoize_End__history_deep__ = newPos;
      if (!(newPos < 0))
      {
        // history_deep receives the same kinds of tokens, but key spans four characters, for
        // example 0 to 4 for "(H*)" at pos 0.
        result = history_deep(key, tran, semicolon);
        __GENERATED_PEG__Memeoize_Res__history_deep__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___history_deep__ < pos)
      {
        __GENERATED_PEG__MaxRollback___history_deep__ = pos;
      }
      return newPos;
    }
  }
}
