/*
 * Matches one part of the C# grammar: primary expressions (with sizeof and anonymous delegate
 * forms), blocks, statement lists, statements with error recovery, fixed statements and local
 * variable declarations. Each rule method takes a start position and the full text, returns the
 * end position or -1, and assigns its syntax node through the ref parameter only on success. Each
 * rule caches its most recent call in its own Memeoize_Pos, Memeoize_End and Memeoize_Res fields,
 * so only one position per rule is remembered and a call at another position overwrites it. On
 * failure a rule raises its MaxRollback field to the failing position if that position is larger.
 * The statement rule skips unparsable input, so statementList and block can carry on past it.
 */
using System;
using System.Collections.Generic;
using Nemerle;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    #region Grammar rules

    /// <summary>
    /// Ordered choice over primary expression forms: alternatives are tried in the order written,
    /// the first one returning a non-negative end wins, and later ones are not tried, so moving a
    /// line changes which form a given text parses as.
    /// </summary>
    private int __GENERATED_PEG__RULE__otherExpression__(int pos, string text, ref Expr result)
    {
      // Cache hit for the same start position returns the stored end, which may be -1, without
      // re-running any alternative.
      if (__GENERATED_PEG__Memeoize_Pos__otherExpression__ == pos)
      {
        // A cached failure leaves result as the caller passed it; only a cached success overwrites
        // it.
        if (__GENERATED_PEG__Memeoize_End__otherExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__otherExpression__;
        return __GENERATED_PEG__Memeoize_End__otherExpression__;
      }

      Expr expr = null;
      int end = __GENERATED_PEG__RULE__queryExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__simpleName__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__literalExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__parenthesizedExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__thisAccess__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__baseAccess__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__predefinedAccess__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__newExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__typeofExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__checkedExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__uncheckedExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__defaultValueExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__anonymousMethodExpression__(pos, text, ref expr);
      if (end < 0) end = __GENERATED_PEG__RULE__sizeofExpression__(pos, text, ref expr);

      // Failures are cached too, so a second attempt at a position that already failed returns -1
      // at once.
      __GENERATED_PEG__Memeoize_Pos__otherExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__otherExpression__ = end;
      if (end >= 0)
      {
        result = expr;
        // The location is rebuilt from the chosen node's own StartPos and EndPos, tagged with
        // _parsingSource.
        result.Location = new Location(_parsingSource, expr.StartPos, expr.EndPos);
        __GENERATED_PEG__Memeoize_Res__otherExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___otherExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___otherExpression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches "sizeof", then S, "(", s, anyType, ")" and s, in that order; any step failing makes
    /// the whole rule return -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__sizeofExpression__(int pos, string text, ref Expr result)
    {
      NToken sizeofToken = default(NToken);
      NToken openParen = default(NToken);
      Expr type = null;
      NToken closeParen = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__sizeofExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__sizeofExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__sizeofExpression__;
        return __GENERATED_PEG__Memeoize_End__sizeofExpression__;
      }

      int keywordEnd = -1;
      // The ordinal, case-sensitive comparison is guarded by the length check, so a position
      // within five characters of the end fails without comparing.
      if (pos + 6 <= text.Length && string.CompareOrdinal(text, pos, "sizeof", 0, 6) == 0)
        keywordEnd = pos + 6;
      if (keywordEnd >= 0)
        sizeofToken = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterKeyword >= 0)
        {
          // The parenthesis must start exactly where S stopped; a missing "(" makes the rule fail.
          int openEnd = afterKeyword < text.Length && text[afterKeyword] == '(' ? afterKeyword + 1 : -1;
          if (openEnd >= 0)
          {
            openParen = new NToken(afterKeyword, openEnd);
            int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
            if (afterOpen >= 0)
            {
              int typeEnd = __GENERATED_PEG__RULE__anyType__(afterOpen, text, ref type);
              if (typeEnd >= 0)
              {
                int closeEnd = typeEnd < text.Length && text[typeEnd] == ')' ? typeEnd + 1 : -1;
                if (closeEnd >= 0)
                {
                  closeParen = new NToken(typeEnd, closeEnd);
                  // The returned end includes the whitespace after ")", whereas the location set
                  // below stops at the closing parenthesis.
                  end = __GENERATED_PEG__RULE__s__(closeEnd, text);
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__sizeofExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__sizeofExpression__ = end;
      if (end >= 0)
      {
        result = sizeofExpression(sizeofToken, openParen, type, closeParen);
        result.Location = new Location(_parsingSource, sizeofToken.StartPos, closeParen.EndPos);
        __GENERATED_PEG__Memeoize_Res__sizeofExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___sizeofExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___sizeofExpression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches "delegate", S, an optional explicit parameter signature, and a block body.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousMethodExpression__(int pos, string text, ref Expr result)
    {
      NToken delegateToken = default(NToken);
      Nemerle.Core.option<Nemerle.Core.list<FormalParameter>> signature = null;
      Statement body = null;

      if (__GENERATED_PEG__Memeoize_Pos__anonymousMethodExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousMethodExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousMethodExpression__;
        return __GENERATED_PEG__Memeoize_End__anonymousMethodExpression__;
      }

      int keywordEnd = -1;
      if (pos + 8 <= text.Length && string.CompareOrdinal(text, pos, "delegate", 0, 8) == 0)
        keywordEnd = pos + 8;
      if (keywordEnd >= 0)
        delegateToken = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterKeyword >= 0)
        {
          Nemerle.Core.list<FormalParameter> parameters = null;
          // If the signature does not match, the rule still succeeds with None and looks for the
          // block right where S stopped, so "delegate { }" and "delegate (int x) { }" are both
          // accepted.
          int signatureEnd = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(afterKeyword, text, ref parameters);
          if (signatureEnd >= 0)
          {
            signature = new Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.Some(parameters);
          }
          else
          {
            signature = Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.None._N_constant_object;
            signatureEnd = afterKeyword;
          }
          // The block's end, including its trailing whitespace, is the end of the whole
          // expression; its location ends at the body's EndPos.
          end = __GENERATED_PEG__RULE__block__(signatureEnd, text, ref body);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__anonymousMethodExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousMethodExpression__ = end;
      if (end >= 0)
      {
        result = anonymousMethodExpression(delegateToken, signature, body);
        result.Location = new Location(_parsingSource, delegateToken.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__anonymousMethodExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousMethodExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anonymousMethodExpression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches "{", s, an optional statement list, "}" and s, and builds the node from both brace
    /// tokens and the optional list.
    /// </summary>
    private int __GENERATED_PEG__RULE__block__(int pos, string text, ref Statement result)
    {
      NToken openBrace = default(NToken);
      Nemerle.Core.option<Nemerle.Core.list<Statement>> statements = null;
      NToken closeBrace = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__block__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__block__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__block__;
        return __GENERATED_PEG__Memeoize_End__block__;
      }

      int openEnd = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
      if (openEnd >= 0)
        openBrace = new NToken(pos, openEnd);

      int end = -1;
      if (openEnd >= 0)
      {
        int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (afterOpen >= 0)
        {
          Nemerle.Core.list<Statement> list = null;
          // Zero statements makes statementList return -1; the block then records None and looks
          // for "}" right after the opening whitespace, so "{}" is a valid empty block.
          int listEnd = __GENERATED_PEG__RULE__statementList__(afterOpen, text, ref list);
          if (listEnd >= 0)
          {
            statements = new Nemerle.Core.option<Nemerle.Core.list<Statement>>.Some(list);
          }
          else
          {
            statements = Nemerle.Core.option<Nemerle.Core.list<Statement>>.None._N_constant_object;
            listEnd = afterOpen;
          }

          // If the character at listEnd is not "}", or the text ends there, the block fails.
          int closeEnd = listEnd < text.Length && text[listEnd] == '}' ? listEnd + 1 : -1;
          if (closeEnd >= 0)
          {
            closeBrace = new NToken(listEnd, closeEnd);
            end = __GENERATED_PEG__RULE__s__(closeEnd, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__block__ = pos;
      __GENERATED_PEG__Memeoize_End__block__ = end;
      if (end >= 0)
      {
        result = block(openBrace, statements, closeBrace);
        result.Location = new Location(_parsingSource, openBrace.StartPos, closeBrace.EndPos);
        __GENERATED_PEG__Memeoize_Res__block__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___block__ < pos)
      {
        __GENERATED_PEG__MaxRollback___block__ = pos;
      }
      return end;
    }

    /// <summary>
    /// One or more statements in a row: statement is called repeatedly from where the previous one
    /// ended until it fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__statementList__(int pos, string text, ref Nemerle.Core.list<Statement> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__statementList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__statementList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__statementList__;
        return __GENERATED_PEG__Memeoize_End__statementList__;
      }

      // The statement variable is reused across iterations; each Add stores the node assigned by
      // that iteration's successful call.
      List<Statement> statements = new List<Statement>();
      Statement statement = null;
      int count = 0;
      int current = pos;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__statement__(current, text, ref statement);
        if (next < 0)
          break;
        statements.Add(statement);
        current = next;
        count++;
      }
      // With three statements count is 3 and end is the position after the third; with none, end
      // is -1 so the caller treats the list as absent.
      int end = count < 1 ? -1 : current;

      __GENERATED_PEG__Memeoize_Pos__statementList__ = pos;
      __GENERATED_PEG__Memeoize_End__statementList__ = end;
      if (end >= 0)
      {
        result = statementList(statements);
        __GENERATED_PEG__Memeoize_Res__statementList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___statementList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___statementList__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Tries labeled, declaration and embedded statements in that order; when all fail, it falls
    /// through to recovery instead of failing at once.
    /// </summary>
    private int __GENERATED_PEG__RULE__statement__(int pos, string text, ref Statement result)
    {
      int end;
      // Unlike the other rules, a cache hit does not return here: a cached failure still goes on
      // to the recovery loop below, which is not cached.
      if (__GENERATED_PEG__Memeoize_Pos__statement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__statement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__statement__;
        end = __GENERATED_PEG__Memeoize_End__statement__;
      }
      else
      {
        Statement statement = null;
        end = __GENERATED_PEG__RULE__labeledStatement__(pos, text, ref statement);
        if (end < 0) end = __GENERATED_PEG__RULE__declarationStatement__(pos, text, ref statement);
        if (end < 0) end = __GENERATED_PEG__RULE__embeddedStatement__(pos, text, ref statement);

        __GENERATED_PEG__Memeoize_Pos__statement__ = pos;
        __GENERATED_PEG__Memeoize_End__statement__ = end;
        if (end >= 0)
        {
          result = statement;
          result.Location = new Location(_parsingSource, statement.StartPos, statement.EndPos);
          __GENERATED_PEG__Memeoize_Res__statement__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___statement__ < pos)
        {
          __GENERATED_PEG__MaxRollback___statement__ = pos;
        }
      }

      // Recovery runs only when every statement form failed at pos.
      if (end >= 0)
        return end;

      // statementRecovery: skip input until a closing brace, a statement or a switch section
      int current = pos;
      while (true)
      {
        int stop;
        // Skipping stops, without consuming it, at a "}" or where a statement or switchSection
        // matches, so the enclosing block or switch can pick up from there.
        if (current < text.Length)
          stop = text[current] != '}' ? -1 : current + 1;
        else
          stop = -1;
        if (stop < 0) stop = __GENERATED_PEG__RULE__statement__(current, text);
        if (stop < 0) stop = __GENERATED_PEG__RULE__switchSection__(current, text);
        if (stop >= 0)
          break;

        // First try to skip a whole run of space matches in one step.
        int spaceCount = 0;
        int spaceEnd = current;
        while (true)
        {
          int next = __GENERATED_PEG__RULE__space__(spaceEnd, text);
          if (next < 0)
            break;
          spaceEnd = next;
          spaceCount++;
        }
        int skipped = spaceCount < 1 ? -1 : spaceEnd;

        if (skipped < 0)
        {
          // Next skip a run of string literals as a unit, so a brace inside a literal does not
          // stop the scan.
          int literalCount = 0;
          int literalEnd = current;
          while (true)
          {
            int next = __GENERATED_PEG__RULE__stringLiteral__(literalEnd, text);
            if (next < 0)
              break;
            literalEnd = next;
            literalCount++;
          }
          skipped = literalCount < 1 ? -1 : literalEnd;
        }
        if (skipped < 0)
          skipped = __GENERATED_PEG__RULE__block__(current, text);
        if (skipped < 0)
          skipped = current >= text.Length ? -1 : current + 1;

        if (skipped < 0)
          break;
        current = skipped;
      }

      // For example, if the input at pos is "$ }" and no statement starts at "$", the loop skips
      // "$", then the space, stops before "}", and returns a recovery node covering those two
      // characters.
      if (current > pos)
      {
        // The recovery node records the skipped range from pos to current.
        result = statementRecovery(pos, current, 241);
        ResetMaxRollbackPos();
        return current;
      }
      // Nothing was skipped, as at a "}" or the end of text; returning -1 lets statementList stop
      // so block can match its closing brace.
      return -1;
    }

    /// <summary>
    /// Ordered choice over embedded statement forms; block is tried first so a leading "{" is
    /// parsed as a block.
    /// </summary>
    private int __GENERATED_PEG__RULE__embeddedStatement__(int pos, string text, ref Statement result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__embeddedStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__embeddedStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__embeddedStatement__;
        return __GENERATED_PEG__Memeoize_End__embeddedStatement__;
      }

      Statement statement = null;
      int end = __GENERATED_PEG__RULE__block__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__emptyStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__expressionStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__selectionStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__iterationStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__jumpStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__tryStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__checkedStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__uncheckedStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__lockStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__usingStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__yieldStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__unsafeStatement__(pos, text, ref statement);
      if (end < 0) end = __GENERATED_PEG__RULE__fixedStatement__(pos, text, ref statement);

      __GENERATED_PEG__Memeoize_Pos__embeddedStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__embeddedStatement__ = end;
      if (end >= 0)
      {
        result = statement;
        result.Location = new Location(_parsingSource, statement.StartPos, statement.EndPos);
        __GENERATED_PEG__Memeoize_Res__embeddedStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___embeddedStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___embeddedStatement__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches "fixed", S, "(", s, a local variable declaration, ")", s and an embedded statement
    /// body.
    /// </summary>
    private int __GENERATED_PEG__RULE__fixedStatement__(int pos, string text, ref Statement result)
    {
      NToken fixedToken = default(NToken);
      NToken openParen = default(NToken);
      Statement declaration = null;
      NToken closeParen = default(NToken);
      Statement body = null;

      if (__GENERATED_PEG__Memeoize_Pos__fixedStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__fixedStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__fixedStatement__;
        return __GENERATED_PEG__Memeoize_End__fixedStatement__;
      }

      int keywordEnd = -1;
      if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "fixed", 0, 5) == 0)
        keywordEnd = pos + 5;
      if (keywordEnd >= 0)
        fixedToken = new NToken(pos, keywordEnd);

      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterKeyword >= 0)
        {
          int openEnd = afterKeyword < text.Length && text[afterKeyword] == '(' ? afterKeyword + 1 : -1;
          if (openEnd >= 0)
          {
            openParen = new NToken(afterKeyword, openEnd);
            int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
            if (afterOpen >= 0)
            {
              int declarationEnd = __GENERATED_PEG__RULE__localVariableDeclaration__(afterOpen, text, ref declaration);
              if (declarationEnd >= 0)
              {
                int closeEnd = declarationEnd < text.Length && text[declarationEnd] == ')' ? declarationEnd + 1 : -1;
                if (closeEnd >= 0)
                {
                  closeParen = new NToken(declarationEnd, closeEnd);
                  int afterClose = __GENERATED_PEG__RULE__s__(closeEnd, text);
                  // If the whitespace after ")" fails, the body is not tried and the rule fails.
                  end = afterClose < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(afterClose, text, ref body);
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__fixedStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__fixedStatement__ = end;
      if (end >= 0)
      {
        result = fixedStatement(fixedToken, openParen, declaration, closeParen, body);
        // The location runs from the keyword to the body's EndPos.
        result.Location = new Location(_parsingSource, fixedToken.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__fixedStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___fixedStatement__ < pos)
      {
        __GENERATED_PEG__MaxRollback___fixedStatement__ = pos;
      }
      return end;
    }

    /// <summary>
    /// A local variable type followed by variable declarators; the declarators are parsed only if
    /// the type matched.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableDeclaration__(int pos, string text, ref Statement result)
    {
      Nemerle.Core.option<Expr> localVariableType = null;
      Nemerle.Core.list<VToken<Nemerle.Builtins.Tuple<Identifier, VariableInitializer>>> variableDeclarators = null;

      if (__GENERATED_PEG__Memeoize_Pos__localVariableDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localVariableDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localVariableDeclaration__;
        return __GENERATED_PEG__Memeoize_End__localVariableDeclaration__;
      }

      int typeEnd = __GENERATED_PEG__RULE__localVariableType__(pos, text, ref localVariableType);
      int end = typeEnd < 0 ? -1 : __GENERATED_PEG__RULE__variableDeclarators__(typeEnd, text, ref variableDeclarators);

      __GENERATED_PEG__Memeoize_Pos__localVariableDeclaration__ = pos;
      __GENERATED_PEG__Memeoize_End__localVariableDeclaration__ = end;
      if (end >= 0)
      {
        result = localVariableDeclaration(localVariableType, variableDeclarators);
        // Unlike the other rules here, the location spans the whole consumed range from pos to end
        // rather than positions taken from tokens or child nodes.
        result.Location = new Location(_parsingSource, pos, end);
        __GENERATED_PEG__Memeoize_Res__localVariableDeclaration__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localVariableDeclaration__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localVariableDeclaration__ = pos;
      }
      return end;
    }

    #endregion
  }
}
