/*
 * Recognizes the jump statements `goto` label, `goto default`, `goto case`, `continue` and
 * `break`, plus iteration statements including the full `foreach` form, by matching one rule at a
 * time against a string from a given position. Each rule returns the position just past its match
 * or -1, and only on success writes the node built by the method named after the rule into its ref
 * parameter, with a Location from the first token's start. Each rule keeps a single cached entry
 * (position, end, result) in fields, so re-entering it at the same position returns the stored
 * outcome without re-parsing. That entry is keyed only on pos, not on text, so it holds only while
 * the same text is being parsed. On failure, the rule's MaxRollback field is raised to the
 * furthest start position at which it failed.
 */
namespace CSharpParser {
  using Nemerle.Peg;

  public partial class Parser {

    // goto identifier ;
    private int __GENERATED_PEG__RULE__gotoStatement_id__(int pos, string text, ref Statement result) {
      NToken gotoToken = default(NToken);
      Identifier identifier = null;
      NToken lastToken = default(NToken);

      // A cache hit returns the stored end even when it is -1, so failures are cached too; result
      // is copied only for a cached success, so on a cached failure the caller's value is left
      // untouched.
      if (__GENERATED_PEG__Memeoize_Pos__gotoStatement_id__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__gotoStatement_id__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__gotoStatement_id__;
        return __GENERATED_PEG__Memeoize_End__gotoStatement_id__;
      }

      int end = -1;
      // The length check comes first so the ordinal compare always sees all four keyword
      // characters; for text "got" at pos 0, 0+4 > 3 and end stays -1.
      if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "goto", 0, 4) == 0) {
        gotoToken = new NToken(pos, pos + 4);
        // Each following step runs only if the previous one succeeded, so end becomes -1 at the
        // first failing step; for "goto L;" the keyword covers 0..4, then spacing, the label and
        // the semicolon are consumed in that order.
        end = __GENERATED_PEG__RULE__S__(pos + 4, text);
        if (end >= 0)
          end = __GENERATED_PEG__RULE__identifier__(end, text, ref identifier);
        if (end >= 0)
          end = __GENERATED_PEG__RULE__semicolon__(end, text, ref lastToken);
      }

      // The outcome is recorded whether it is a match or a failure, replacing whatever entry the
      // rule held for an earlier position.
      __GENERATED_PEG__Memeoize_Pos__gotoStatement_id__ = pos;
      __GENERATED_PEG__Memeoize_End__gotoStatement_id__ = end;
      if (end >= 0) {
        result = gotoStatement_id(gotoToken, identifier, lastToken);
        // The node spans from the start of the goto keyword to the end of the semicolon token.
        result.Location = new Location(_parsingSource, gotoToken.StartPos, lastToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__gotoStatement_id__ = result;
      } else if (__GENERATED_PEG__MaxRollback___gotoStatement_id__ < pos) {
        // MaxRollback only ever increases, so it holds the largest start position at which this
        // rule failed.
        __GENERATED_PEG__MaxRollback___gotoStatement_id__ = pos;
      }
      return end;
    }

    // goto default ;
    private int __GENERATED_PEG__RULE__gotoStatement_default__(int pos, string text, ref Statement result) {
      NToken gotoToken = default(NToken);
      NToken defaultToken = default(NToken);
      NToken lastToken = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__gotoStatement_default__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__gotoStatement_default__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__gotoStatement_default__;
        return __GENERATED_PEG__Memeoize_End__gotoStatement_default__;
      }

      int end = -1;
      if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "goto", 0, 4) == 0) {
        gotoToken = new NToken(pos, pos + 4);
        // defaultPos can be -1 if the spacing rule fails, which the next condition checks before
        // using it as an index.
        int defaultPos = __GENERATED_PEG__RULE__S__(pos + 4, text);
        // For "goto default;" with one space consumed at 4, defaultPos is 5, 5+7=12 fits within
        // length 13, and the keyword token covers 5..12; if "default" is absent, end is never
        // assigned and stays -1.
        if (defaultPos >= 0 && defaultPos + 7 <= text.Length && string.CompareOrdinal(text, defaultPos, "default", 0, 7) == 0) {
          defaultToken = new NToken(defaultPos, defaultPos + 7);
          end = __GENERATED_PEG__RULE__S__(defaultPos + 7, text);
          if (end >= 0)
            end = __GENERATED_PEG__RULE__semicolon__(end, text, ref lastToken);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__gotoStatement_default__ = pos;
      __GENERATED_PEG__Memeoize_End__gotoStatement_default__ = end;
      if (end >= 0) {
        result = gotoStatement_default(gotoToken, defaultToken, lastToken);
        result.Location = new Location(_parsingSource, gotoToken.StartPos, lastToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__gotoStatement_default__ = result;
      } else if (__GENERATED_PEG__MaxRollback___gotoStatement_default__ < pos) {
        __GENERATED_PEG__MaxRollback___gotoStatement_default__ = pos;
      }
      return end;
    }

    // goto case constantExpression ;
    private int __GENERATED_PEG__RULE__gotoStatement_case__(int pos, string text, ref Statement result) {
      NToken gotoToken = default(NToken);
      NToken caseToken = default(NToken);
      Expr constantExpression = null;
      NToken lastToken = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__gotoStatement_case__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__gotoStatement_case__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__gotoStatement_case__;
        return __GENERATED_PEG__Memeoize_End__gotoStatement_case__;
      }

      int end = -1;
      if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "goto", 0, 4) == 0) {
        gotoToken = new NToken(pos, pos + 4);
        int casePos = __GENERATED_PEG__RULE__S__(pos + 4, text);
        // Same pattern as the default form: casePos is checked for -1 and for room for all four
        // characters before comparing.
        if (casePos >= 0 && casePos + 4 <= text.Length && string.CompareOrdinal(text, casePos, "case", 0, 4) == 0) {
          caseToken = new NToken(casePos, casePos + 4);
          end = __GENERATED_PEG__RULE__S__(casePos + 4, text);
          if (end >= 0)
            end = __GENERATED_PEG__RULE__constantExpression__(end, text, ref constantExpression);
          if (end >= 0)
            end = __GENERATED_PEG__RULE__semicolon__(end, text, ref lastToken);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__gotoStatement_case__ = pos;
      __GENERATED_PEG__Memeoize_End__gotoStatement_case__ = end;
      if (end >= 0) {
        result = gotoStatement_case(gotoToken, caseToken, constantExpression, lastToken);
        result.Location = new Location(_parsingSource, gotoToken.StartPos, lastToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__gotoStatement_case__ = result;
      } else if (__GENERATED_PEG__MaxRollback___gotoStatement_case__ < pos) {
        __GENERATED_PEG__MaxRollback___gotoStatement_case__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Accepts exactly what the expression rule accepts at pos and returns the same end.
    /// </summary>
    private int __GENERATED_PEG__RULE__constantExpression__(int pos, string text, ref Expr result) {
      Expr expression = null;

      if (__GENERATED_PEG__Memeoize_Pos__constantExpression__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__constantExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__constantExpression__;
        return __GENERATED_PEG__Memeoize_End__constantExpression__;
      }

      int end = __GENERATED_PEG__RULE__expression__(pos, text, ref expression);

      __GENERATED_PEG__Memeoize_Pos__constantExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__constantExpression__ = end;
      if (end >= 0) {
        result = expression;
        // result and expression are the same object, so this reassigns that expression node's
        // Location from its own StartPos and EndPos, and the cache stores the very node the
        // expression rule produced.
        result.Location = new Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__constantExpression__ = result;
      } else if (__GENERATED_PEG__MaxRollback___constantExpression__ < pos) {
        __GENERATED_PEG__MaxRollback___constantExpression__ = pos;
      }
      return end;
    }

    // continue ;
    private int __GENERATED_PEG__RULE__continueStatement__(int pos, string text, ref Statement result) {
      NToken continueToken = default(NToken);
      NToken lastToken = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__continueStatement__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__continueStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__continueStatement__;
        return __GENERATED_PEG__Memeoize_End__continueStatement__;
      }

      int end = -1;
      // "continue" is eight characters, hence the bound pos + 8 and the keyword token pos..pos+8.
      if (pos + 8 <= text.Length && string.CompareOrdinal(text, pos, "continue", 0, 8) == 0) {
        continueToken = new NToken(pos, pos + 8);
        end = __GENERATED_PEG__RULE__S__(pos + 8, text);
        if (end >= 0)
          end = __GENERATED_PEG__RULE__semicolon__(end, text, ref lastToken);
      }

      __GENERATED_PEG__Memeoize_Pos__continueStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__continueStatement__ = end;
      if (end >= 0) {
        result = continueStatement(continueToken, lastToken);
        result.Location = new Location(_parsingSource, continueToken.StartPos, lastToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__continueStatement__ = result;
      } else if (__GENERATED_PEG__MaxRollback___continueStatement__ < pos) {
        __GENERATED_PEG__MaxRollback___continueStatement__ = pos;
      }
      return end;
    }

    // break ;
    private int __GENERATED_PEG__RULE__breakStatement__(int pos, string text, ref Statement result) {
      NToken breakToken = default(NToken);
      NToken lastToken = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__breakStatement__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__breakStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__breakStatement__;
        return __GENERATED_PEG__Memeoize_End__breakStatement__;
      }

      int end = -1;
      // "break" is five characters; otherwise the steps match the continue rule.
      if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "break", 0, 5) == 0) {
        breakToken = new NToken(pos, pos + 5);
        end = __GENERATED_PEG__RULE__S__(pos + 5, text);
        if (end >= 0)
          end = __GENERATED_PEG__RULE__semicolon__(end, text, ref lastToken);
      }

      __GENERATED_PEG__Memeoize_Pos__breakStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__breakStatement__ = end;
      if (end >= 0) {
        result = breakStatement(breakToken, lastToken);
        result.Location = new Location(_parsingSource, breakToken.StartPos, lastToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__breakStatement__ = result;
      } else if (__GENERATED_PEG__MaxRollback___breakStatement__ < pos) {
        __GENERATED_PEG__MaxRollback___breakStatement__ = pos;
      }
      return end;
    }

    // while / do / for / foreach
    private int __GENERATED_PEG__RULE__iterationStatement__(int pos, string text, ref Statement result) {
      Statement statement = null;

      if (__GENERATED_PEG__Memeoize_Pos__iterationStatement__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__iterationStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__iterationStatement__;
        return __GENERATED_PEG__Memeoize_End__iterationStatement__;
      }

      // Ordered choice: while, do, for and foreach are tried at the same pos in that order, and
      // the first that returns end >= 0 wins, so later alternatives are not tried.
      int end = __GENERATED_PEG__RULE__whileStatement__(pos, text, ref statement);
      if (end < 0)
        end = __GENERATED_PEG__RULE__doStatement__(pos, text, ref statement);
      if (end < 0)
        end = __GENERATED_PEG__RULE__forStatement__(pos, text, ref statement);
      if (end < 0)
        end = __GENERATED_PEG__RULE__foreachStatement__(pos, text, ref statement);

      __GENERATED_PEG__Memeoize_Pos__iterationStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__iterationStatement__ = end;
      if (end >= 0) {
        result = statement;
        // The chosen node's Location is reassigned from its own start and end, covering the whole
        // loop statement.
        result.Location = new Location(_parsingSource, statement.StartPos, statement.EndPos);
        __GENERATED_PEG__Memeoize_Res__iterationStatement__ = result;
      } else if (__GENERATED_PEG__MaxRollback___iterationStatement__ < pos) {
        __GENERATED_PEG__MaxRollback___iterationStatement__ = pos;
      }
      return end;
    }

    // foreach ( type identifier in expression ) embeddedStatement
    private int __GENERATED_PEG__RULE__foreachStatement__(int pos, string text, ref Statement result) {
      NToken foreachToken = default(NToken);
      NToken openToken = default(NToken);
      // The variable type is held as a Nemerle option, so the localVariableType rule yields an
      // option value rather than a bare Expr.
      Nemerle.Core.option<Expr> localVariableType = null;
      Identifier identifier = null;
      NToken inToken = default(NToken);
      Expr expression = null;
      NToken closeToken = default(NToken);
      Statement embeddedStatement = null;

      if (__GENERATED_PEG__Memeoize_Pos__foreachStatement__ == pos) {
        if (__GENERATED_PEG__Memeoize_End__foreachStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__foreachStatement__;
        return __GENERATED_PEG__Memeoize_End__foreachStatement__;
      }

      int end = -1;
      if (pos + 7 <= text.Length && string.CompareOrdinal(text, pos, "foreach", 0, 7) == 0) {
        foreachToken = new NToken(pos, pos + 7);
        int openPos = __GENERATED_PEG__RULE__S__(pos + 7, text);
        // The opening parenthesis must sit exactly at the position the S rule returns; if it is
        // missing, end is never assigned and remains -1. After the parenthesis, the lowercase s
        // rule is used rather than S.
        if (openPos >= 0 && openPos < text.Length && text[openPos] == '(') {
          openToken = new NToken(openPos, openPos + 1);
          end = __GENERATED_PEG__RULE__s__(openPos + 1, text);
          if (end >= 0)
            end = __GENERATED_PEG__RULE__localVariableType__(end, text, ref localVariableType);
          if (end >= 0)
            end = __GENERATED_PEG__RULE__identifier__(end, text, ref identifier);
          // The "in" keyword is compared at the exact position the identifier rule returned, with
          // no separate spacing step before it.
          if (end >= 0 && end + 2 <= text.Length && string.CompareOrdinal(text, end, "in", 0, 2) == 0) {
            inToken = new NToken(end, end + 2);
            end = __GENERATED_PEG__RULE__s__(end + 2, text);
            if (end >= 0)
              end = __GENERATED_PEG__RULE__expression__(end, text, ref expression);
            // The closing parenthesis must come directly where the expression rule stopped.
            if (end >= 0 && end < text.Length && text[end] == ')') {
              closeToken = new NToken(end, end + 1);
              end = __GENERATED_PEG__RULE__s__(end + 1, text);
              if (end >= 0)
                end = __GENERATED_PEG__RULE__embeddedStatement__(end, text, ref embeddedStatement);
            } else {
              // Resetting end is required because it may still hold a positive value from the
              // expression step; without it a missing ')' would be reported as a match.
              end = -1;
            }
          } else {
            // Likewise, end may hold the identifier's end position here, so a missing "in" must
            // force -1 explicitly.
            end = -1;
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__foreachStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__foreachStatement__ = end;
      if (end >= 0) {
        result = foreachStatement(foreachToken, openToken, localVariableType, identifier, inToken, expression, closeToken, embeddedStatement);
        // The span ends at the embedded statement's end rather than at a token, since that
        // statement is the last element of the foreach.
        result.Location = new Location(_parsingSource, foreachToken.StartPos, embeddedStatement.EndPos);
        __GENERATED_PEG__Memeoize_Res__foreachStatement__ = result;
      } else if (__GENERATED_PEG__MaxRollback___foreachStatement__ < pos) {
        __GENERATED_PEG__MaxRollback___foreachStatement__ = pos;
      }
      return end;
    }
  }
}
