/*
 * Recognises the preprocessor directives `line hidden`, `line` with a number and optional quoted
 * file name, `undef`, `define`, `endif` and `else`, with one rule method each plus helper rules
 * for the file name and the symbol. Every rule takes a start position in `text` and returns the
 * end position of its match, or -1 on failure, handing the built value back through `result`. Each
 * rule keeps a one-entry memo of the last position it was asked about, the end it returned and the
 * value it built, so a repeat call at that position skips the scan. On failure a rule raises its
 * own MaxRollback field to the greatest failing position. The directive rules match a keyword with
 * an ordinal comparison, walk the S, s, fileName, symbol and comment rules, and require that what
 * follows is a line-break character, a comment match or the end of text before calling the
 * matching handler and stamping a Location from `_parsingSource`.
 */
using Nemerle;
using Nemerle.Utility;
using Nemerle.Collections;
using Nemerle.Peg;

using SCG = System.Collections.Generic;

namespace CSharpParser
{
  public partial class PreParser
  {
    /// <summary>
    /// Matches `line`, then S, then `hidden`, then s, then a line end. For example, with "line
    /// hidden\n" at 0, lineEnd is 4; if S returns 5, hiddenEnd is 11, and if s returns 11 the '\n'
    /// there passes the test and 11 is returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__lineHiddenDirective__(int pos, string text, ref Directive result)
    {
      NToken lineToken = default(NToken);
      NToken hiddenToken = default(NToken);
      int __GENERATED_PEG__RESULT__;
      // Memo hit: the stored end is returned even when it is -1, but `result` is assigned only for
      // a stored success, so a cached failure leaves the caller's `result` untouched.
      if (__GENERATED_PEG__Memeoize_Pos__lineHiddenDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__lineHiddenDirective__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__lineHiddenDirective__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__lineHiddenDirective__;
      }
      else
      {
        int end = -1;
        // The length check makes a match require all four keyword characters to lie inside `text`.
        // The comparison is a prefix test, so what follows the keyword is left to the next rule.
        int lineEnd = pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "line", 0, 4) == 0 ? pos + 4 : -1;
        if (lineEnd >= 0)
        {
          lineToken = new NToken(pos, lineEnd);
          int hiddenStart = __GENERATED_PEG__RULE__S__(lineEnd, text);
          if (hiddenStart >= 0)
          {
            int hiddenEnd = hiddenStart + 6 <= text.Length && string.CompareOrdinal(text, hiddenStart, "hidden", 0, 6) == 0 ? hiddenStart + 6 : -1;
            if (hiddenEnd >= 0)
            {
              hiddenToken = new NToken(hiddenStart, hiddenEnd);
              int afterSpaces = __GENERATED_PEG__RULE__s__(hiddenEnd, text);
              if (afterSpaces >= 0)
              {
                // The line-break character or comment is only looked at, not consumed: `end` stays
                // at `afterSpaces`, so the caller still sees the break or comment that closes the
                // line.
                bool atLineEnd =
                  (afterSpaces < text.Length && (text[afterSpaces] == '\r' || text[afterSpaces] == '\n' || text[afterSpaces] == '\u2028' || text[afterSpaces] == '\u2029'))
                  || __GENERATED_PEG__RULE__comment__(afterSpaces, text) >= 0
                  || afterSpaces >= text.Length;
                if (atLineEnd)
                  end = afterSpaces;
              }
            }
          }
        }
        // The memo is written for success and failure alike and replaces the previous entry, so
        // only the most recent position per rule is cached.
        __GENERATED_PEG__Memeoize_Pos__lineHiddenDirective__ = pos;
        __GENERATED_PEG__Memeoize_End__lineHiddenDirective__ = end;
        if (end >= 0)
        {
          // The handler runs only on success, and its object is stored in the memo, so a later
          // call at the same position hands back that same instance. The Location ends at the end
          // of `hidden` and leaves out any trailing spaces counted in `end`.
          result = lineHiddenDirective(lineToken, hiddenToken);
          result.Location = new Location(_parsingSource, lineToken.StartPos, hiddenToken.EndPos);
          __GENERATED_PEG__Memeoize_Res__lineHiddenDirective__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___lineHiddenDirective__ < pos)
          __GENERATED_PEG__MaxRollback___lineHiddenDirective__ = pos;
        // `__GENERATED_PEG__RESULT__` carries the end for both branches, so the memo path and the
        // scanning path leave through one return.
        __GENERATED_PEG__RESULT__ = end;
      }
      return __GENERATED_PEG__RESULT__;
    }

    private int __GENERATED_PEG__RULE__lineNumberDirective__(int pos, string text, ref Directive result)
    {
      NToken lineToken = default(NToken);
      NToken numberToken = default(NToken);
      Nemerle.Core.option<string> fileNameOption = null;
      int __GENERATED_PEG__RESULT__;
      if (__GENERATED_PEG__Memeoize_Pos__lineNumberDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__lineNumberDirective__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__lineNumberDirective__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__lineNumberDirective__;
      }
      else
      {
        int end = -1;
        int lineEnd = pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "line", 0, 4) == 0 ? pos + 4 : -1;
        if (lineEnd >= 0)
        {
          lineToken = new NToken(pos, lineEnd);
          int numberStart = __GENERATED_PEG__RULE__S__(lineEnd, text);
          if (numberStart >= 0)
          {
            int numberEnd = numberStart;
            // Only ASCII '0' to '9' are accepted, and no sign or separator. The `numberEnd >
            // numberStart` test makes zero digits a failure.
            while (numberEnd < text.Length && text[numberEnd] >= '0' && text[numberEnd] <= '9')
              numberEnd++;
            if (numberEnd > numberStart)
            {
              numberToken = new NToken(numberStart, numberEnd);
              int fileNameStart = __GENERATED_PEG__RULE__s__(numberEnd, text);
              if (fileNameStart >= 0)
              {
                string name = null;
                // A failed file name does not fail the directive. It becomes None, and
                // `fileNameEnd` falls back to `fileNameStart`, so the second s call scans from
                // where the first one stopped.
                int fileNameEnd = __GENERATED_PEG__RULE__fileName__(fileNameStart, text, ref name);
                if (fileNameEnd >= 0)
                  fileNameOption = new Nemerle.Core.option<string>.Some(name);
                else
                {
                  fileNameOption = Nemerle.Core.option<string>.None._N_constant_object;
                  fileNameEnd = fileNameStart;
                }
                int afterSpaces = __GENERATED_PEG__RULE__s__(fileNameEnd, text);
                if (afterSpaces >= 0)
                {
                  bool atLineEnd =
                    (afterSpaces < text.Length && (text[afterSpaces] == '\r' || text[afterSpaces] == '\n' || text[afterSpaces] == '\u2028' || text[afterSpaces] == '\u2029'))
                    || __GENERATED_PEG__RULE__comment__(afterSpaces, text) >= 0
                    || afterSpaces >= text.Length;
                  if (atLineEnd)
                    end = afterSpaces;
                }
              }
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__lineNumberDirective__ = pos;
        __GENERATED_PEG__Memeoize_End__lineNumberDirective__ = end;
        if (end >= 0)
        {
          result = lineNumberDirective(lineToken, numberToken, fileNameOption);
          // The Location here runs to `end`, so it includes trailing spaces, unlike the hidden,
          // endif and else rules, which stop at their last token.
          result.Location = new Location(_parsingSource, lineToken.StartPos, end);
          __GENERATED_PEG__Memeoize_Res__lineNumberDirective__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___lineNumberDirective__ < pos)
          __GENERATED_PEG__MaxRollback___lineNumberDirective__ = pos;
        __GENERATED_PEG__RESULT__ = end;
      }
      return __GENERATED_PEG__RESULT__;
    }

    /// <summary>
    /// Matches a double-quoted file name and returns the position just past the closing quote. The
    /// body is `bodyToken`, and the handler turns the three tokens into the string.
    /// </summary>
    private int __GENERATED_PEG__RULE__fileName__(int pos, string text, ref string result)
    {
      NToken openQuoteToken = default(NToken);
      NToken bodyToken = default(NToken);
      NToken closeQuoteToken = default(NToken);
      int __GENERATED_PEG__RESULT__;
      if (__GENERATED_PEG__Memeoize_Pos__fileName__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__fileName__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__fileName__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__fileName__;
      }
      else
      {
        int end = -1;
        // An opening '"' is required at `pos`, and the body starts one character later.
        int bodyStart = pos < text.Length && text[pos] == '"' ? pos + 1 : -1;
        if (bodyStart >= 0)
        {
          openQuoteToken = new NToken(pos, bodyStart);
          int bodyEnd = bodyStart;
          // The body stops at the first '"' or line-break character. No escape is recognised, and
          // an empty body is allowed: for "\"\"" the body is (1,1) and the end is 2.
          while (bodyEnd < text.Length)
          {
            char ch = text[bodyEnd];
            if (ch == '\r' || ch == '\n' || ch == '"' || ch == '\u2028' || ch == '\u2029')
              break;
            bodyEnd++;
          }
          bodyToken = new NToken(bodyStart, bodyEnd);
          // A body ended by a line break or by the end of text fails the rule, even though
          // `bodyToken` has already been set. In "\"a.cs\"" at 0, bodyEnd is 5 and the rule
          // returns 6.
          if (bodyEnd < text.Length && text[bodyEnd] == '"')
          {
            end = bodyEnd + 1;
            closeQuoteToken = new NToken(bodyEnd, end);
          }
        }
        __GENERATED_PEG__Memeoize_Pos__fileName__ = pos;
        __GENERATED_PEG__Memeoize_End__fileName__ = end;
        if (end >= 0)
        {
          // Unlike the directive rules, no Location is set here. The value is only the string
          // built by the handler.
          result = fileName(openQuoteToken, bodyToken, closeQuoteToken);
          __GENERATED_PEG__Memeoize_Res__fileName__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___fileName__ < pos)
          __GENERATED_PEG__MaxRollback___fileName__ = pos;
        __GENERATED_PEG__RESULT__ = end;
      }
      return __GENERATED_PEG__RESULT__;
    }

    /// <summary>
    /// Matches `undef`, S, a symbol, then a line end. There is no s call before the line-end test,
    /// because the symbol rule already runs s after the identifier.
    /// </summary>
    private int __GENERATED_PEG__RULE__undefDirective__(int pos, string text, ref Directive result)
    {
      NToken undefToken = default(NToken);
      DirectiveExpression symbolExpr = null;
      int __GENERATED_PEG__RESULT__;
      if (__GENERATED_PEG__Memeoize_Pos__undefDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__undefDirective__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__undefDirective__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__undefDirective__;
      }
      else
      {
        int end = -1;
        int undefEnd = pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "undef", 0, 5) == 0 ? pos + 5 : -1;
        if (undefEnd >= 0)
        {
          undefToken = new NToken(pos, undefEnd);
          int symbolStart = __GENERATED_PEG__RULE__S__(undefEnd, text);
          if (symbolStart >= 0)
          {
            // `symbolEnd` already lies past any spaces the symbol rule consumed, so the line-end
            // test is applied right there.
            int symbolEnd = __GENERATED_PEG__RULE__symbol__(symbolStart, text, ref symbolExpr);
            if (symbolEnd >= 0)
            {
              bool atLineEnd =
                (symbolEnd < text.Length && (text[symbolEnd] == '\r' || text[symbolEnd] == '\n' || text[symbolEnd] == '\u2028' || text[symbolEnd] == '\u2029'))
                || __GENERATED_PEG__RULE__comment__(symbolEnd, text) >= 0
                || symbolEnd >= text.Length;
              if (atLineEnd)
                end = symbolEnd;
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__undefDirective__ = pos;
        __GENERATED_PEG__Memeoize_End__undefDirective__ = end;
        if (end >= 0)
        {
          result = undefDirective(undefToken, symbolExpr);
          // The Location runs from the keyword to `end`, which includes the symbol and whatever
          // the symbol rule's s consumed.
          result.Location = new Location(_parsingSource, undefToken.StartPos, end);
          __GENERATED_PEG__Memeoize_Res__undefDirective__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___undefDirective__ < pos)
          __GENERATED_PEG__MaxRollback___undefDirective__ = pos;
        __GENERATED_PEG__RESULT__ = end;
      }
      return __GENERATED_PEG__RESULT__;
    }

    /// <summary>
    /// Matches identifierBody followed by s and returns the end after s, so the trailing part
    /// becomes part of the symbol's span. Only the identifier span is passed to the handler.
    /// </summary>
    private int __GENERATED_PEG__RULE__symbol__(int pos, string text, ref DirectiveExpression result)
    {
      int __GENERATED_PEG__RESULT__;
      if (__GENERATED_PEG__Memeoize_Pos__symbol__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__symbol__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__symbol__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__symbol__;
      }
      else
      {
        NToken __GENERATED_PEG__temp__1 = default(NToken);
        int __GENERATED_PEG__temp__2, __GENERATED_PEG__temp__3, __GENERATED_PEG__temp__4;
        // If identifierBody fails, the token is set to an empty NToken only as a placeholder.
        // Since temp 4 then becomes -1, the handler is never called with it.
        __GENERATED_PEG__temp__2 = __GENERATED_PEG__RULE__identifierBody__(pos, text);
        if (__GENERATED_PEG__temp__2 >= 0)
          __GENERATED_PEG__temp__1 = new NToken(pos, __GENERATED_PEG__temp__2);
        else
          __GENERATED_PEG__temp__1 = new NToken();
        __GENERATED_PEG__temp__3 = __GENERATED_PEG__temp__2;
        // A failed identifier short-circuits to -1 without running s.
        if (__GENERATED_PEG__temp__3 < 0)
          __GENERATED_PEG__temp__4 = -1;
        else
          __GENERATED_PEG__temp__4 = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__temp__3, text);
        // Memo and rollback bookkeeping match the directive rules: the entry is overwritten for
        // success and failure, and MaxRollback only grows.
        __GENERATED_PEG__Memeoize_Pos__symbol__ = pos;
        __GENERATED_PEG__Memeoize_End__symbol__ = __GENERATED_PEG__temp__4;
        if (__GENERATED_PEG__temp__4 >= 0)
        {
          result = symbol(__GENERATED_PEG__temp__1);
          __GENERATED_PEG__Memeoize_Res__symbol__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___symbol__ < pos)
          __GENERATED_PEG__MaxRollback___symbol__ = pos;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__temp__4;
      }
      return __GENERATED_PEG__RESULT__;
    }

    /// <summary>
    /// Matches `define`, S, a symbol, then a line end, with the same structure as the undef rule
    /// apart from the keyword and handler.
    /// </summary>
    private int __GENERATED_PEG__RULE__defineDirective__(int pos, string text, ref Directive result)
    {
      NToken defineToken = default(NToken);
      DirectiveExpression symbolExpr = null;
      int __GENERATED_PEG__RESULT__;
      if (__GENERATED_PEG__Memeoize_Pos__defineDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__defineDirective__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__defineDirective__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__defineDirective__;
      }
      else
      {
        int end = -1;
        // Six characters must be present. The keyword is only a prefix test, so text after it is
        // checked by S.
        int defineEnd = pos + 6 <= text.Length && string.CompareOrdinal(text, pos, "define", 0, 6) == 0 ? pos + 6 : -1;
        if (defineEnd >= 0)
        {
          defineToken = new NToken(pos, defineEnd);
          int symbolStart = __GENERATED_PEG__RULE__S__(defineEnd, text);
          if (symbolStart >= 0)
          {
            int symbolEnd = __GENERATED_PEG__RULE__symbol__(symbolStart, text, ref symbolExpr);
            if (symbolEnd >= 0)
            {
              bool atLineEnd =
                (symbolEnd < text.Length && (text[symbolEnd] == '\r' || text[symbolEnd] == '\n' || text[symbolEnd] == '\u2028' || text[symbolEnd] == '\u2029'))
                || __GENERATED_PEG__RULE__comment__(symbolEnd, text) >= 0
                || symbolEnd >= text.Length;
              if (atLineEnd)
                end = symbolEnd;
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__defineDirective__ = pos;
        __GENERATED_PEG__Memeoize_End__defineDirective__ = end;
        if (end >= 0)
        {
          result = defineDirective(defineToken, symbolExpr);
          // The Location spans from the keyword to `end`, as in the undef rule.
          result.Location = new Location(_parsingSource, defineToken.StartPos, end);
          __GENERATED_PEG__Memeoize_Res__defineDirective__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___defineDirective__ < pos)
          __GENERATED_PEG__MaxRollback___defineDirective__ = pos;
        __GENERATED_PEG__RESULT__ = end;
      }
      return __GENERATED_PEG__RESULT__;
    }

    /// <summary>
    /// Matches `endif`, s, then a line end, and takes no argument.
    /// </summary>
    private int __GENERATED_PEG__RULE__endifDirective__(int pos, string text, ref Directive result)
    {
      NToken endifToken = default(NToken);
      int __GENERATED_PEG__RESULT__;
      if (__GENERATED_PEG__Memeoize_Pos__endifDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__endifDirective__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__endifDirective__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__endifDirective__;
      }
      else
      {
        int end = -1;
        // Both this rule and `else` are tried purely by prefix, so the caller's order of
        // alternatives decides between keywords that share a prefix.
        int endifEnd = pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "endif", 0, 5) == 0 ? pos + 5 : -1;
        if (endifEnd >= 0)
        {
          endifToken = new NToken(pos, endifEnd);
          int afterSpaces = __GENERATED_PEG__RULE__s__(endifEnd, text);
          if (afterSpaces >= 0)
          {
            bool atLineEnd =
              (afterSpaces < text.Length && (text[afterSpaces] == '\r' || text[afterSpaces] == '\n' || text[afterSpaces] == '\u2028' || text[afterSpaces] == '\u2029'))
              || __GENERATED_PEG__RULE__comment__(afterSpaces, text) >= 0
              || afterSpaces >= text.Length;
            if (atLineEnd)
              end = afterSpaces;
          }
        }
        __GENERATED_PEG__Memeoize_Pos__endifDirective__ = pos;
        __GENERATED_PEG__Memeoize_End__endifDirective__ = end;
        if (end >= 0)
        {
          result = endifDirective(endifToken);
          // The Location covers only the keyword, while the returned end also covers the spaces s
          // consumed.
          result.Location = new Location(_parsingSource, endifToken.StartPos, endifToken.EndPos);
          __GENERATED_PEG__Memeoize_Res__endifDirective__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___endifDirective__ < pos)
          __GENERATED_PEG__MaxRollback___endifDirective__ = pos;
        __GENERATED_PEG__RESULT__ = end;
      }
      return __GENERATED_PEG__RESULT__;
    }

    /// <summary>
    /// Matches `else`, s, then a line end, with the same shape as the endif rule.
    /// </summary>
    private int __GENERATED_PEG__RULE__elseDirective__(int pos, string text, ref Directive result)
    {
      NToken elseToken = default(NToken);
      int __GENERATED_PEG__RESULT__;
      if (__GENERATED_PEG__Memeoize_Pos__elseDirective__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__elseDirective__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__elseDirective__;
        __GENERATED_PEG__RESULT__ = __GENERATED_PEG__Memeoize_End__elseDirective__;
      }
      else
      {
        int end = -1;
        // Four characters must be present for the ordinal comparison to succeed, so "els" at the
        // end of text fails.
        int elseEnd = pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "else", 0, 4) == 0 ? pos + 4 : -1;
        if (elseEnd >= 0)
        {
          elseToken = new NToken(pos, elseEnd);
          int afterSpaces = __GENERATED_PEG__RULE__s__(elseEnd, text);
          if (afterSpaces >= 0)
          {
            bool atLineEnd =
              (afterSpaces < text.Length && (text[afterSpaces] == '\r' || text[afterSpaces] == '\n' || text[afterSpaces] == '\u2028' || text[afterSpaces] == '\u2029'))
              || __GENERATED_PEG__RULE__comment__(afterSpaces, text) >= 0
              || afterSpaces >= text.Length;
            if (atLineEnd)
              end = afterSpaces;
          }
        }
        __GENERATED_PEG__Memeoize_Pos__elseDirective__ = pos;
        __GENERATED_PEG__Memeoize_End__elseDirective__ = end;
        if (end >= 0)
        {
          result = elseDirective(elseToken);
          // As with endif, the Location stops at the keyword and the returned end includes the
          // trailing spaces.
          result.Location = new Location(_parsingSource, elseToken.StartPos, elseToken.EndPos);
          __GENERATED_PEG__Memeoize_Res__elseDirective__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___elseDirective__ < pos)
          __GENERATED_PEG__MaxRollback___elseDirective__ = pos;
        __GENERATED_PEG__RESULT__ = end;
      }
      return __GENERATED_PEG__RESULT__;
    }
  }
}
