/*
 * Recognizes directive lines that start with `if` or `elif` and parses their boolean conditions by
 * recursive descent over one string. Each rule takes a start index and returns the index just past
 * its match, or -1 on failure. Conditions nest from loosest to tightest binding: expression, `||`,
 * `&&`, `==`/`!=`, prefix `!`, then a literal, symbol or parenthesised expression, which calls
 * back into expression. Every rule keeps a one-slot cache of its last start position, end and
 * result, and records the furthest position where it failed. Syntax nodes are built by the
 * same-named methods, which receive the matched tokens and sub-results.
 */
#pragma warning disable 1591, 0162, 1185
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Peg;

namespace CSharpParser
{
public partial class PreParser
{
  /// <summary>
  /// Matches `elif`, then S, then a condition. It succeeds only if the condition is followed by a
  /// line break, a comment or the end of the text. That follower is checked but not consumed.
  /// </summary>
  private int __GENERATED_PEG__RULE__elifDirective__(int pos, string text, ref Directive result)
  {
    // The cache holds only the most recent call. A repeat call at the same start returns the
    // stored end, including a stored -1 for failure, and copies the stored result only when the
    // end marks a success.
    if (__GENERATED_PEG__Memeoize_Pos__elifDirective__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__elifDirective__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__elifDirective__;
      return __GENERATED_PEG__Memeoize_End__elifDirective__;
    }

    // These locals stay at their defaults when matching stops early. They are handed to the node
    // builder only when `end` is set.
    NToken objname = default(NToken);
    DirectiveExpression condition = null;
    int end = -1;
    // Ordinal comparison matches exactly the four characters `elif`, case-sensitive, and the
    // length guard keeps the comparison inside the text.
    if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "elif", 0, 4) == 0)
    {
      int keywordEnd = pos + 4;
      objname = new NToken(pos, keywordEnd);
      int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
      if (afterSpace >= 0)
      {
        int afterCondition = __GENERATED_PEG__RULE__expression__(afterSpace, text, ref condition);
        if (afterCondition >= 0)
        {
          char c;
          // Checks for a carriage return, line feed, U+2028 or U+2029 at the stop position, a
          // comment starting there, or the end of the text. Text such as `elif A B` fails here,
          // because the condition stops before `B`.
          bool lineEnds =
               (afterCondition < text.Length
                 && ((c = text[afterCondition]) == '\r' || c == '\n' || c == '\u2028' || c == '\u2029'))
            || __GENERATED_PEG__RULE__comment__(afterCondition, text) >= 0
            || afterCondition >= text.Length;
          // `end` is the condition's end, so the line break or comment is left for the caller, and
          // the node's span excludes it.
          if (lineEnds) end = afterCondition;
        }
      }
    }

    // Both outcomes are cached. A failure stores -1, so a retry at this position is rejected at
    // once.
    __GENERATED_PEG__Memeoize_Pos__elifDirective__ = pos;
    __GENERATED_PEG__Memeoize_End__elifDirective__ = end;
    if (end >= 0)
    {
      result = elifDirective(objname, condition);
      // The span runs from the first letter of the keyword to the end of the condition.
      result.Location = new Location(_parsingSource, objname.StartPos, end);
      __GENERATED_PEG__Memeoize_Res__elifDirective__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___elifDirective__ < pos)
      __GENERATED_PEG__MaxRollback___elifDirective__ = pos;
    return end;
  }

  /// <summary>
  /// Parses an or-level condition and then runs rule s after it. The final end is s's result, so a
  /// failure of s fails the whole expression.
  /// </summary>
  private int __GENERATED_PEG__RULE__expression__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__expression__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__expression__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__expression__;
      return __GENERATED_PEG__Memeoize_End__expression__;
    }

    DirectiveExpression expr = null;
    int end = __GENERATED_PEG__RULE__orExpression__(pos, text, ref expr);
    if (end >= 0) end = __GENERATED_PEG__RULE__s__(end, text);

    __GENERATED_PEG__Memeoize_Pos__expression__ = pos;
    __GENERATED_PEG__Memeoize_End__expression__ = end;
    if (end >= 0)
    {
      result = expression(expr);
      __GENERATED_PEG__Memeoize_Res__expression__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___expression__ < pos)
      __GENERATED_PEG__MaxRollback___expression__ = pos;
    return end;
  }

  /// <summary>
  /// Parses one and-level operand, then any number of `||` operand pairs. For `a||b||c`, `a` goes
  /// to `expr` and the list holds two pairs, one for `b` and one for `c`. Each pair keeps the `||`
  /// token and its operand.
  /// </summary>
  private int __GENERATED_PEG__RULE__orExpression__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__orExpression__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__orExpression__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__orExpression__;
      return __GENERATED_PEG__Memeoize_End__orExpression__;
    }

    DirectiveExpression expr = null;
    // The list stays null only when the first operand fails. In that case no node is built.
    List<Tuple<NToken, DirectiveExpression>> orExpr = null;
    int end = __GENERATED_PEG__RULE__andExpression__(pos, text, ref expr);
    if (end >= 0)
    {
      orExpr = new List<Tuple<NToken, DirectiveExpression>>();
      NToken oror = default(NToken);
      DirectiveExpression h = null;
      while (true)
      {
        // Needs two more characters that are both `|`. A single `|` or the end of the text ends
        // the loop.
        if (end + 2 > text.Length || text[end] != '|' || text[end + 1] != '|') break;
        oror = new NToken(end, end + 2);
        int next = __GENERATED_PEG__RULE__s__(end + 2, text);
        if (next >= 0) next = __GENERATED_PEG__RULE__andExpression__(next, text, ref h);
        // If the right operand after `||` fails, `end` keeps its last good value. A dangling `||`
        // is left unconsumed, and a directive rule's line-end check then rejects it.
        if (next < 0) break;
        orExpr.Add(new Tuple<NToken, DirectiveExpression>(oror, h));
        end = next;
      }
    }

    __GENERATED_PEG__Memeoize_Pos__orExpression__ = pos;
    __GENERATED_PEG__Memeoize_End__orExpression__ = end;
    if (end >= 0)
    {
      result = orExpression(expr, orExpr);
      __GENERATED_PEG__Memeoize_Res__orExpression__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___orExpression__ < pos)
      __GENERATED_PEG__MaxRollback___orExpression__ = pos;
    return end;
  }

  /// <summary>
  /// Works the same way as the or rule one level down. Operands are equality expressions joined by
  /// `&amp;&amp;`, so `&amp;&amp;` binds tighter than `||`.
  /// </summary>
  private int __GENERATED_PEG__RULE__andExpression__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__andExpression__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__andExpression__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__andExpression__;
      return __GENERATED_PEG__Memeoize_End__andExpression__;
    }

    DirectiveExpression expr = null;
    List<Tuple<NToken, DirectiveExpression>> andExpr = null;
    int end = __GENERATED_PEG__RULE__equalityExpression__(pos, text, ref expr);
    if (end >= 0)
    {
      andExpr = new List<Tuple<NToken, DirectiveExpression>>();
      NToken andand = default(NToken);
      DirectiveExpression h = null;
      while (true)
      {
        if (end + 2 > text.Length || text[end] != '&' || text[end + 1] != '&') break;
        andand = new NToken(end, end + 2);
        int next = __GENERATED_PEG__RULE__s__(end + 2, text);
        if (next >= 0) next = __GENERATED_PEG__RULE__equalityExpression__(next, text, ref h);
        if (next < 0) break;
        andExpr.Add(new Tuple<NToken, DirectiveExpression>(andand, h));
        end = next;
      }
    }

    __GENERATED_PEG__Memeoize_Pos__andExpression__ = pos;
    __GENERATED_PEG__Memeoize_End__andExpression__ = end;
    if (end >= 0)
    {
      result = andExpression(expr, andExpr);
      __GENERATED_PEG__Memeoize_Res__andExpression__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___andExpression__ < pos)
      __GENERATED_PEG__MaxRollback___andExpression__ = pos;
    return end;
  }

  /// <summary>
  /// Joins unary operands with `==` or `!=`. The operator token spans both characters, so the node
  /// builder can tell which one matched.
  /// </summary>
  private int __GENERATED_PEG__RULE__equalityExpression__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__equalityExpression__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__equalityExpression__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__equalityExpression__;
      return __GENERATED_PEG__Memeoize_End__equalityExpression__;
    }

    DirectiveExpression expr = null;
    List<Tuple<NToken, DirectiveExpression>> equalityExpr = null;
    int end = __GENERATED_PEG__RULE__unaryExpression__(pos, text, ref expr);
    if (end >= 0)
    {
      equalityExpr = new List<Tuple<NToken, DirectiveExpression>>();
      NToken ord = default(NToken);
      DirectiveExpression h = null;
      while (true)
      {
        // Breaks unless the first character is `!` or `=` and the second is `=`. A lone `=` or `!`
        // ends the chain.
        if (end + 2 > text.Length || (text[end] != '!' && text[end] != '=') || text[end + 1] != '=') break;
        ord = new NToken(end, end + 2);
        int next = __GENERATED_PEG__RULE__s__(end + 2, text);
        if (next >= 0) next = __GENERATED_PEG__RULE__unaryExpression__(next, text, ref h);
        if (next < 0) break;
        equalityExpr.Add(new Tuple<NToken, DirectiveExpression>(ord, h));
        end = next;
      }
    }

    __GENERATED_PEG__Memeoize_Pos__equalityExpression__ = pos;
    __GENERATED_PEG__Memeoize_End__equalityExpression__ = end;
    if (end >= 0)
    {
      result = equalityExpression(expr, equalityExpr);
      __GENERATED_PEG__Memeoize_Res__equalityExpression__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___equalityExpression__ < pos)
      __GENERATED_PEG__MaxRollback___equalityExpression__ = pos;
    return end;
  }

  /// <summary>
  /// Collects zero or more prefix `!` tokens, each followed by rule s, and then requires one
  /// primary expression. For `!!x`, the list holds two tokens.
  /// </summary>
  private int __GENERATED_PEG__RULE__unaryExpression__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__unaryExpression__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__unaryExpression__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__unaryExpression__;
      return __GENERATED_PEG__Memeoize_End__unaryExpression__;
    }

    // The list is created up front, so the builder gets an empty list rather than null when there
    // is no prefix `!`.
    List<NToken> notExpr = new List<NToken>();
    DirectiveExpression expr = null;
    NToken oro = default(NToken);
    int current = pos;
    while (true)
    {
      if (current >= text.Length || text[current] != '!') break;
      oro = new NToken(current, current + 1);
      int next = __GENERATED_PEG__RULE__s__(current + 1, text);
      // When s fails after a `!`, that `!` is not taken. The primary rule then starts on it.
      if (next < 0) break;
      notExpr.Add(oro);
      current = next;
    }
    int end = current < 0 ? -1 : __GENERATED_PEG__RULE__primaryExpression__(current, text, ref expr);

    __GENERATED_PEG__Memeoize_Pos__unaryExpression__ = pos;
    __GENERATED_PEG__Memeoize_End__unaryExpression__ = end;
    if (end >= 0)
    {
      result = unaryExpression(notExpr, expr);
      __GENERATED_PEG__Memeoize_Res__unaryExpression__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___unaryExpression__ < pos)
      __GENERATED_PEG__MaxRollback___unaryExpression__ = pos;
    return end;
  }

  /// <summary>
  /// Tries the alternatives in order: literal, then symbol, then parentheses. The first success
  /// wins, and its node is returned unwrapped.
  /// </summary>
  private int __GENERATED_PEG__RULE__primaryExpression__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__primaryExpression__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__primaryExpression__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__primaryExpression__;
      return __GENERATED_PEG__Memeoize_End__primaryExpression__;
    }

    DirectiveExpression expr = null;
    int end = __GENERATED_PEG__RULE__boolLiteral__(pos, text, ref expr);
    // A word such as `true` is retried as a symbol at the same position when the literal rule
    // fails, for example when S fails after it.
    if (end < 0) end = __GENERATED_PEG__RULE__symbol__(pos, text, ref expr);
    if (end < 0) end = __GENERATED_PEG__RULE__braceExpression__(pos, text, ref expr);

    __GENERATED_PEG__Memeoize_Pos__primaryExpression__ = pos;
    __GENERATED_PEG__Memeoize_End__primaryExpression__ = end;
    if (end >= 0)
    {
      result = expr;
      __GENERATED_PEG__Memeoize_Res__primaryExpression__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___primaryExpression__ < pos)
      __GENERATED_PEG__MaxRollback___primaryExpression__ = pos;
    return end;
  }

  /// <summary>
  /// Matches `(`, runs rule s, parses a full nested expression, then requires `)`. Rule s after the
  /// `)` gives the end.
  /// </summary>
  private int __GENERATED_PEG__RULE__braceExpression__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__braceExpression__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__braceExpression__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__braceExpression__;
      return __GENERATED_PEG__Memeoize_End__braceExpression__;
    }

    NToken lb = default(NToken);
    DirectiveExpression expr = null;
    NToken rb = default(NToken);
    int end = -1;
    if (pos < text.Length && text[pos] == '(')
    {
      lb = new NToken(pos, pos + 1);
      int afterSpace = __GENERATED_PEG__RULE__s__(pos + 1, text);
      if (afterSpace >= 0)
      {
        int afterExpr = __GENERATED_PEG__RULE__expression__(afterSpace, text, ref expr);
        // The `)` must come right where the inner expression stopped. That expression already ran
        // s over the spaces before it.
        if (afterExpr >= 0 && afterExpr < text.Length && text[afterExpr] == ')')
        {
          rb = new NToken(afterExpr, afterExpr + 1);
          // The span includes whatever s accepts after the closing parenthesis.
          end = __GENERATED_PEG__RULE__s__(afterExpr + 1, text);
        }
      }
    }

    __GENERATED_PEG__Memeoize_Pos__braceExpression__ = pos;
    __GENERATED_PEG__Memeoize_End__braceExpression__ = end;
    if (end >= 0)
    {
      result = braceExpression(lb, expr, rb);
      __GENERATED_PEG__Memeoize_Res__braceExpression__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___braceExpression__ < pos)
      __GENERATED_PEG__MaxRollback___braceExpression__ = pos;
    return end;
  }

  /// <summary>
  /// Matches `true` or `false` and then requires S. The end is S's result, not the end of the word.
  /// </summary>
  private int __GENERATED_PEG__RULE__boolLiteral__(int pos, string text, ref DirectiveExpression result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__boolLiteral__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__boolLiteral__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__boolLiteral__;
      return __GENERATED_PEG__Memeoize_End__boolLiteral__;
    }

    NToken lit = default(NToken);
    int literalEnd = -1;
    // `true` is tested first. The two words share no prefix, so the order does not change which
    // one matches.
    if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "true", 0, 4) == 0)
      literalEnd = pos + 4;
    else if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "false", 0, 5) == 0)
      literalEnd = pos + 5;
    if (literalEnd >= 0) lit = new NToken(pos, literalEnd);
    // Without a keyword, the rule fails without calling S.
    int end = literalEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(literalEnd, text);

    __GENERATED_PEG__Memeoize_Pos__boolLiteral__ = pos;
    __GENERATED_PEG__Memeoize_End__boolLiteral__ = end;
    if (end >= 0)
    {
      result = boolLiteral(lit);
      __GENERATED_PEG__Memeoize_Res__boolLiteral__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___boolLiteral__ < pos)
      __GENERATED_PEG__MaxRollback___boolLiteral__ = pos;
    return end;
  }

  /// <summary>
  /// Matches `if` with the same steps and line-end rule as the `elif` rule. It only compares two
  /// characters, so S must succeed right after them for a line such as `ifx` to fail.
  /// </summary>
  private int __GENERATED_PEG__RULE__ifDirective__(int pos, string text, ref Directive result)
  {
    if (__GENERATED_PEG__Memeoize_Pos__ifDirective__ == pos)
    {
      if (__GENERATED_PEG__Memeoize_End__ifDirective__ >= 0)
        result = __GENERATED_PEG__Memeoize_Res__ifDirective__;
      return __GENERATED_PEG__Memeoize_End__ifDirective__;
    }

    NToken objname = default(NToken);
    DirectiveExpression condition = null;
    int end = -1;
    // Both characters are compared one by one after the length guard, so a text ending in `i` is
    // rejected.
    if (pos + 2 <= text.Length && text[pos] == 'i' && text[pos + 1] == 'f')
    {
      int keywordEnd = pos + 2;
      objname = new NToken(pos, keywordEnd);
      int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
      if (afterSpace >= 0)
      {
        int afterCondition = __GENERATED_PEG__RULE__expression__(afterSpace, text, ref condition);
        if (afterCondition >= 0)
        {
          char c;
          bool lineEnds =
               (afterCondition < text.Length
                 && ((c = text[afterCondition]) == '\r' || c == '\n' || c == '\u2028' || c == '\u2029'))
            || __GENERATED_PEG__RULE__comment__(afterCondition, text) >= 0
            || afterCondition >= text.Length;
          if (lineEnds) end = afterCondition;
        }
      }
    }

    __GENERATED_PEG__Memeoize_Pos__ifDirective__ = pos;
    __GENERATED_PEG__Memeoize_End__ifDirective__ = end;
    if (end >= 0)
    {
      // The node starts at the `i` of the keyword and ends where the condition ended.
      result = ifDirective(objname, condition);
      result.Location = new Location(_parsingSource, objname.StartPos, end);
      __GENERATED_PEG__Memeoize_Res__ifDirective__ = result;
    }
    else if (__GENERATED_PEG__MaxRollback___ifDirective__ < pos)
      __GENERATED_PEG__MaxRollback___ifDirective__ = pos;
    return end;
  }
}
}
