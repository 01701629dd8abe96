/*
 * Parses C# `for`, `do` and `while` loops and picks between if and switch statements by recursive
 * descent over the raw source string. Each rule takes a start position and returns its end
 * position, or -1 on failure. Each rule first checks a one-entry memo keyed by start position,
 * then matches its pieces in order, then records the end (and the node on success) in that memo
 * and, on failure, raises its furthest-failure mark. forStatement calls forInitializer,
 * forCondition and forIterator, and these reach statementExpressionList, statementExpression and
 * booleanExpression; doStatement and whileStatement reuse booleanExpression. On success each rule
 * builds its node through the builder method of the same name, and most rules also attach a
 * Location spanning the matched text.
 */
using Nemerle;

using Nemerle.Collections;
using Nemerle.Core;
using Nemerle.Peg;
namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches `for`, S, `(`, s, an optional initializer, a required semicolon, an optional
    /// condition, a required semicolon, an optional iterator, `)`, s and an embedded statement, and
    /// returns the body's end position or -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__forStatement__(int pos, string text, ref Statement result)
    {
      // The memo holds one entry: a repeat call at the cached position returns the cached end
      // without reparsing and copies the cached node only when that end is a success. A call at
      // any other position falls through, and its outcome later replaces the memo.
      if (__GENERATED_PEG__Memeoize_Pos__forStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forStatement__;
        return __GENERATED_PEG__Memeoize_End__forStatement__;
      }
      var forKeyword = new NToken();
      var openParen = new NToken();
      option<object> initializer = null;
      var firstSemicolon = new NToken();
      option<Expr> condition = null;
      var secondSemicolon = new NToken();
      option<list<Expr>> iterator = null;
      var closeParen = new NToken();
      Statement body = null;
      // end stays -1 unless every nested check passes, so any early mismatch falls straight
      // through to the memo update below as a failure.
      var end = -1;
      // The length check keeps CompareOrdinal inside the string; only the three keyword letters
      // are compared here, and whatever follows them is left to S.
      if (pos + 3 <= text.Length && string.CompareOrdinal(text, pos, "for", 0, 3) == 0)
      {
        forKeyword = new NToken(pos, pos + 3);
        var afterKeyword = __GENERATED_PEG__RULE__S__(pos + 3, text);
        if (afterKeyword >= 0 && afterKeyword < text.Length && text[afterKeyword] == '(')
        {
          openParen = new NToken(afterKeyword, afterKeyword + 1);
          var initializerPos = __GENERATED_PEG__RULE__s__(afterKeyword + 1, text);
          if (initializerPos >= 0)
          {
            object initializerValue = null;
            var afterInitializer = __GENERATED_PEG__RULE__forInitializer__(initializerPos, text, ref initializerValue);
            // A failed initializer does not fail the statement. It becomes None and the position
            // is reset to initializerPos, so if initializerPos is 5 and no initializer parses, the
            // first semicolon is looked for at 5.
            if (afterInitializer >= 0)
              initializer = new option<object>.Some(initializerValue);
            else
            {
              initializer = option<object>.None._N_constant_object;
              afterInitializer = initializerPos;
            }
            // Unlike the three optional parts, both semicolons are required; a negative result
            // here leaves end at -1.
            var conditionPos = __GENERATED_PEG__RULE__semicolon__(afterInitializer, text, ref firstSemicolon);
            if (conditionPos >= 0)
            {
              Expr conditionValue = null;
              var afterCondition = __GENERATED_PEG__RULE__forCondition__(conditionPos, text, ref conditionValue);
              // Same optional pattern as the initializer: a missing condition yields None, and the
              // second semicolon is sought at conditionPos.
              if (afterCondition >= 0)
                condition = new option<Expr>.Some(conditionValue);
              else
              {
                condition = option<Expr>.None._N_constant_object;
                afterCondition = conditionPos;
              }
              var iteratorPos = __GENERATED_PEG__RULE__semicolon__(afterCondition, text, ref secondSemicolon);
              if (iteratorPos >= 0)
              {
                list<Expr> iteratorValue = null;
                var afterIterator = __GENERATED_PEG__RULE__forIterator__(iteratorPos, text, ref iteratorValue);
                // Same optional pattern again: a missing iterator yields None, and afterIterator
                // falls back to iteratorPos.
                if (afterIterator >= 0)
                  iterator = new option<list<Expr>>.Some(iteratorValue);
                else
                {
                  iterator = option<list<Expr>>.None._N_constant_object;
                  afterIterator = iteratorPos;
                }
                // afterIterator is never negative here, because it is either the iterator's end or
                // iteratorPos. The `)` must sit exactly at that position; no whitespace rule runs
                // before it.
                if (afterIterator < text.Length && text[afterIterator] == ')')
                {
                  closeParen = new NToken(afterIterator, afterIterator + 1);
                  var bodyPos = __GENERATED_PEG__RULE__s__(afterIterator + 1, text);
                  // The body's end becomes the whole statement's end, so a failure of either s or
                  // embeddedStatement leaves end at -1.
                  end = bodyPos < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(bodyPos, text, ref body);
                }
              }
            }
          }
        }
      }
      // The memo is written on failure as well as success, so a failed attempt at pos is also
      // answered from the memo on a repeat call.
      __GENERATED_PEG__Memeoize_Pos__forStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__forStatement__ = end;
      if (end >= 0)
      {
        result = forStatement(forKeyword, openParen, initializer, firstSemicolon, condition, secondSemicolon, iterator, closeParen, body);
        // The span runs from the `for` keyword to the end of the body; body is always set when end
        // >= 0, because end comes from embeddedStatement.
        result.Location = new Nemerle.Peg.Location(_parsingSource, forKeyword.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__forStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forStatement__ < pos)
        __GENERATED_PEG__MaxRollback___forStatement__ = pos;
      return end;
    }
    /// <summary>
    /// Wraps a statementExpressionList in the forIterator builder. It shares
    /// statementExpressionList, and that rule's one-entry memo, with forInitializer_expr.
    /// </summary>
    private int __GENERATED_PEG__RULE__forIterator__(int pos, string text, ref Nemerle.Core.list<Expr> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__forIterator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forIterator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forIterator__;
        return __GENERATED_PEG__Memeoize_End__forIterator__;
      }
      Nemerle.Core.list<Expr> expressions = null;
      var end = __GENERATED_PEG__RULE__statementExpressionList__(pos, text, ref expressions);
      __GENERATED_PEG__Memeoize_Pos__forIterator__ = pos;
      __GENERATED_PEG__Memeoize_End__forIterator__ = end;
      if (end >= 0)
      {
        result = forIterator(expressions);
        __GENERATED_PEG__Memeoize_Res__forIterator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forIterator__ < pos)
        __GENERATED_PEG__MaxRollback___forIterator__ = pos;
      return end;
    }
    /// <summary>
    /// Parses one statement expression followed by zero or more comma-separated ones. It pairs each
    /// comma token with its expression in rest, then passes first and rest to the
    /// statementExpressionList builder.
    /// </summary>
    private int __GENERATED_PEG__RULE__statementExpressionList__(int pos, string text, ref Nemerle.Core.list<Expr> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__statementExpressionList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__statementExpressionList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__statementExpressionList__;
        return __GENERATED_PEG__Memeoize_End__statementExpressionList__;
      }
      Expr first = null;
      System.Collections.Generic.List<Nemerle.Builtins.Tuple<NToken, Expr>> rest = null;
      var end = __GENERATED_PEG__RULE__statementExpression__(pos, text, ref first);
      if (end >= 0)
      {
        // rest is created only after the first expression succeeds. When the first expression
        // fails, rest stays null, but end is negative, so the builder is never called with it.
        rest = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<NToken, Expr>>();
        var comma = new NToken();
        // next is reused across iterations; each tuple takes the value next holds at the moment it
        // is added.
        Expr next = null;
        // The comma must sit exactly at end, because no whitespace rule runs before it here;
        // whitespace after the comma is handled by s.
        while (end < text.Length && text[end] == ',')
        {
          comma = new NToken(end, end + 1);
          var nextPos = __GENERATED_PEG__RULE__s__(end + 1, text);
          var afterNext = nextPos < 0 ? -1 : __GENERATED_PEG__RULE__statementExpression__(nextPos, text, ref next);
          // A comma with no parsable expression after it ends the loop without consuming the
          // comma. end keeps the previous expression's end: for `a,` with `a` ending at 1, the
          // list ends at 1 with rest empty, and the comma is left for the caller.
          if (afterNext < 0)
            break;
          rest.Add(new Nemerle.Builtins.Tuple<NToken, Expr>(comma, next));
          end = afterNext;
        }
      }
      __GENERATED_PEG__Memeoize_Pos__statementExpressionList__ = pos;
      __GENERATED_PEG__Memeoize_End__statementExpressionList__ = end;
      if (end >= 0)
      {
        result = statementExpressionList(first, rest);
        __GENERATED_PEG__Memeoize_Res__statementExpressionList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___statementExpressionList__ < pos)
        __GENERATED_PEG__MaxRollback___statementExpressionList__ = pos;
      return end;
    }
    /// <summary>
    /// Accepts whatever expression accepts and returns that same node object, after replacing its
    /// Location with one built from the node's own StartPos and EndPos.
    /// </summary>
    private int __GENERATED_PEG__RULE__statementExpression__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__statementExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__statementExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__statementExpression__;
        return __GENERATED_PEG__Memeoize_End__statementExpression__;
      }
      Expr expression = null;
      var end = __GENERATED_PEG__RULE__expression__(pos, text, ref expression);
      __GENERATED_PEG__Memeoize_Pos__statementExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__statementExpression__ = end;
      if (end >= 0)
      {
        result = expression;
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__statementExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___statementExpression__ < pos)
        __GENERATED_PEG__MaxRollback___statementExpression__ = pos;
      return end;
    }
    /// <summary>
    /// Parses a booleanExpression and wraps it with the forCondition builder; the wrapper gets the
    /// inner expression's span as its Location.
    /// </summary>
    private int __GENERATED_PEG__RULE__forCondition__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__forCondition__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forCondition__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forCondition__;
        return __GENERATED_PEG__Memeoize_End__forCondition__;
      }
      Expr expression = null;
      var end = __GENERATED_PEG__RULE__booleanExpression__(pos, text, ref expression);
      __GENERATED_PEG__Memeoize_Pos__forCondition__ = pos;
      __GENERATED_PEG__Memeoize_End__forCondition__ = end;
      if (end >= 0)
      {
        result = forCondition(expression);
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__forCondition__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forCondition__ < pos)
        __GENERATED_PEG__MaxRollback___forCondition__ = pos;
      return end;
    }
    /// <summary>
    /// Adds no check of its own beyond expression. The result is the parsed expression node itself,
    /// with its Location rebuilt from its own positions.
    /// </summary>
    private int __GENERATED_PEG__RULE__booleanExpression__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__booleanExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__booleanExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__booleanExpression__;
        return __GENERATED_PEG__Memeoize_End__booleanExpression__;
      }
      Expr expression = null;
      var end = __GENERATED_PEG__RULE__expression__(pos, text, ref expression);
      __GENERATED_PEG__Memeoize_Pos__booleanExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__booleanExpression__ = end;
      if (end >= 0)
      {
        result = expression;
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__booleanExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___booleanExpression__ < pos)
        __GENERATED_PEG__MaxRollback___booleanExpression__ = pos;
      return end;
    }
    /// <summary>
    /// Ordered choice: a local variable declaration is tried first, and the statement expression
    /// list is tried only if that fails at the same position. The first success wins, with no
    /// comparison of lengths. The result is typed object because the two alternatives come from
    /// different builders.
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer__(int pos, string text, ref object result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer__;
        return __GENERATED_PEG__Memeoize_End__forInitializer__;
      }
      object initializer = null;
      var end = __GENERATED_PEG__RULE__forInitializer_var__(pos, text, ref initializer);
      // Both alternatives start at the same pos, and the first one wrote no result on failure, so
      // initializer is only filled by whichever alternative succeeds.
      if (end < 0)
        end = __GENERATED_PEG__RULE__forInitializer_expr__(pos, text, ref initializer);
      __GENERATED_PEG__Memeoize_Pos__forInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer__ = end;
      if (end >= 0)
      {
        result = initializer;
        __GENERATED_PEG__Memeoize_Res__forInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer__ = pos;
      return end;
    }
    /// <summary>
    /// Wraps a statement expression list in the forInitializer_expr builder. Unlike the expression
    /// rules, it sets no Location here.
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer_expr__(int pos, string text, ref object result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer_expr__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer_expr__;
        return __GENERATED_PEG__Memeoize_End__forInitializer_expr__;
      }
      list<Expr> expressions = null;
      var end = __GENERATED_PEG__RULE__statementExpressionList__(pos, text, ref expressions);
      __GENERATED_PEG__Memeoize_Pos__forInitializer_expr__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer_expr__ = end;
      if (end >= 0)
      {
        result = forInitializer_expr(expressions);
        __GENERATED_PEG__Memeoize_Res__forInitializer_expr__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer_expr__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer_expr__ = pos;
      return end;
    }
    /// <summary>
    /// Wraps a localVariableDeclaration statement in the forInitializer_var builder. A failure here
    /// sends forInitializer on to the expression alternative at the same pos.
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer_var__(int pos, string text, ref object result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__forInitializer_var__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__forInitializer_var__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__forInitializer_var__;
        return __GENERATED_PEG__Memeoize_End__forInitializer_var__;
      }
      Statement declaration = null;
      var end = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text, ref declaration);
      __GENERATED_PEG__Memeoize_Pos__forInitializer_var__ = pos;
      __GENERATED_PEG__Memeoize_End__forInitializer_var__ = end;
      if (end >= 0)
      {
        result = forInitializer_var(declaration);
        __GENERATED_PEG__Memeoize_Res__forInitializer_var__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___forInitializer_var__ < pos)
        __GENERATED_PEG__MaxRollback___forInitializer_var__ = pos;
      return end;
    }
    /// <summary>
    /// Matches `do`, S, an embedded statement, `while`, S, `(`, s, a boolean expression, `)`, s and
    /// a semicolon, and returns the semicolon rule's end or -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__doStatement__(int pos, string text, ref Statement result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__doStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__doStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__doStatement__;
        return __GENERATED_PEG__Memeoize_End__doStatement__;
      }
      var doKeyword = new NToken();
      Statement body = null;
      var whileKeyword = new NToken();
      var openParen = new NToken();
      Expr condition = null;
      var closeParen = new NToken();
      var semicolon = new NToken();
      var end = -1;
      // Only the two letters are compared; the length check keeps CompareOrdinal from reading past
      // the end of text.
      if (pos + 2 <= text.Length && string.CompareOrdinal(text, pos, "do", 0, 2) == 0)
      {
        doKeyword = new NToken(pos, pos + 2);
        var bodyPos = __GENERATED_PEG__RULE__S__(pos + 2, text);
        if (bodyPos >= 0)
        {
          var afterBody = __GENERATED_PEG__RULE__embeddedStatement__(bodyPos, text, ref body);
          // `while` must start exactly where the body ended, since no whitespace rule runs between
          // them here.
          if (afterBody >= 0 && afterBody + 5 <= text.Length && string.CompareOrdinal(text, afterBody, "while", 0, 5) == 0)
          {
            whileKeyword = new NToken(afterBody, afterBody + 5);
            var afterWhile = __GENERATED_PEG__RULE__S__(afterBody + 5, text);
            if (afterWhile >= 0 && afterWhile < text.Length && text[afterWhile] == '(')
            {
              openParen = new NToken(afterWhile, afterWhile + 1);
              var conditionPos = __GENERATED_PEG__RULE__s__(afterWhile + 1, text);
              if (conditionPos >= 0)
              {
                var afterCondition = __GENERATED_PEG__RULE__booleanExpression__(conditionPos, text, ref condition);
                // The `)` must follow the condition directly with no whitespace skipped first, the
                // same as in whileStatement.
                if (afterCondition >= 0 && afterCondition < text.Length && text[afterCondition] == ')')
                {
                  closeParen = new NToken(afterCondition, afterCondition + 1);
                  var semicolonPos = __GENERATED_PEG__RULE__s__(afterCondition + 1, text);
                  // Unlike for and while, the last piece is a semicolon, so its end is the
                  // statement's end, and the Location below ends at semicolon.EndPos instead of
                  // the body's end.
                  end = semicolonPos < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(semicolonPos, text, ref semicolon);
                }
              }
            }
          }
        }
      }
      __GENERATED_PEG__Memeoize_Pos__doStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__doStatement__ = end;
      if (end >= 0)
      {
        result = doStatement(doKeyword, body, whileKeyword, openParen, condition, closeParen, semicolon);
        result.Location = new Nemerle.Peg.Location(_parsingSource, doKeyword.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__doStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___doStatement__ < pos)
        __GENERATED_PEG__MaxRollback___doStatement__ = pos;
      return end;
    }
    /// <summary>
    /// Matches `while`, S, `(`, s, a boolean expression, `)`, s and an embedded body, and returns
    /// the body's end. Its Location runs from the keyword to body.EndPos.
    /// </summary>
    private int __GENERATED_PEG__RULE__whileStatement__(int pos, string text, ref Statement result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__whileStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__whileStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__whileStatement__;
        return __GENERATED_PEG__Memeoize_End__whileStatement__;
      }
      var whileKeyword = new NToken();
      var openParen = new NToken();
      Expr condition = null;
      var closeParen = new NToken();
      Statement body = null;
      var end = -1;
      if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "while", 0, 5) == 0)
      {
        whileKeyword = new NToken(pos, pos + 5);
        var afterKeyword = __GENERATED_PEG__RULE__S__(pos + 5, text);
        if (afterKeyword >= 0 && afterKeyword < text.Length && text[afterKeyword] == '(')
        {
          openParen = new NToken(afterKeyword, afterKeyword + 1);
          var conditionPos = __GENERATED_PEG__RULE__s__(afterKeyword + 1, text);
          if (conditionPos >= 0)
          {
            var afterCondition = __GENERATED_PEG__RULE__booleanExpression__(conditionPos, text, ref condition);
            if (afterCondition >= 0 && afterCondition < text.Length && text[afterCondition] == ')')
            {
              closeParen = new NToken(afterCondition, afterCondition + 1);
              var bodyPos = __GENERATED_PEG__RULE__s__(afterCondition + 1, text);
              // As in forStatement, the embedded statement's end is the statement's end, so a
              // failing body fails the whole loop and gets memoized as -1 at pos.
              end = bodyPos < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(bodyPos, text, ref body);
            }
          }
        }
      }
      __GENERATED_PEG__Memeoize_Pos__whileStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__whileStatement__ = end;
      if (end >= 0)
      {
        result = whileStatement(whileKeyword, openParen, condition, closeParen, body);
        result.Location = new Nemerle.Peg.Location(_parsingSource, whileKeyword.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__whileStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___whileStatement__ < pos)
        __GENERATED_PEG__MaxRollback___whileStatement__ = pos;
      return end;
    }
    /// <summary>
    /// Ordered choice between ifStatement and switchStatement at the same position; switch is tried
    /// only when if fails. The chosen node is passed through unchanged, apart from a Location
    /// rebuilt from its own StartPos and EndPos.
    /// </summary>
    private int __GENERATED_PEG__RULE__selectionStatement__(int pos, string text, ref Statement result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__selectionStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__selectionStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__selectionStatement__;
        return __GENERATED_PEG__Memeoize_End__selectionStatement__;
      }
      Statement statement = null;
      var end = __GENERATED_PEG__RULE__ifStatement__(pos, text, ref statement);
      if (end < 0)
        end = __GENERATED_PEG__RULE__switchStatement__(pos, text, ref statement);
      __GENERATED_PEG__Memeoize_Pos__selectionStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__selectionStatement__ = end;
      if (end >= 0)
      {
        result = statement;
        result.Location = new Nemerle.Peg.Location(_parsingSource, statement.StartPos, statement.EndPos);
        __GENERATED_PEG__Memeoize_Res__selectionStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___selectionStatement__ < pos)
        __GENERATED_PEG__MaxRollback___selectionStatement__ = pos;
      return end;
    }
  }
}
