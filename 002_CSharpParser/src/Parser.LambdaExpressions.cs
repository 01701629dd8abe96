/*
 * Parses lambda expressions, their parameter signatures and bodies, plus a few type forms and
 * unary prefix operators, as PEG rule methods on the partial Parser class. Every method takes a
 * start position in text and returns the end of its match, or a negative value on failure, and
 * passes the built node back through its ref argument. Every method keeps a one-slot cache of its
 * last start position, end and result, so retrying it at that same position reuses the stored
 * outcome. Lambda parsing runs from lambdaExpression through the signature rules to the body
 * rules.
 */
using System;
using System.Collections.Generic;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches a predefined type or, failing that, a type name, and then requires a
    /// nullableSpecifier right after it. The node's location runs from the type's start to the
    /// specifier's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeWithSpecifier_2__(int pos, string text, ref Expr result)
    {
      Expr typeExpr = null;
      NToken specifierToken = default(NToken);

      // Cache hit: only the most recent start position is remembered, so a call at any other
      // position overwrites the slot below. A cached failure returns its negative end and leaves
      // result untouched.
      if (__GENERATED_PEG__Memeoize_Pos__anyTypeWithSpecifier_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyTypeWithSpecifier_2__;
        return __GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier_2__;
      }

      // The predefined type is tried first, and the type name only if it fails, so input accepted
      // by predefinedType never reaches typeName.
      int typeEnd = __GENERATED_PEG__RULE__predefinedType__(pos, text, ref typeExpr);
      if (typeEnd < 0)
        typeEnd = __GENERATED_PEG__RULE__typeName__(pos, text, ref typeExpr);

      int end = -1;
      if (typeEnd >= 0)
      {
        end = __GENERATED_PEG__RULE__nullableSpecifier__(typeEnd, text);
        if (end >= 0)
          specifierToken = new NToken(typeEnd, end);
      }

      // The outcome is cached whether it succeeded or failed, so a later call at the same position
      // returns it at once.
      __GENERATED_PEG__Memeoize_Pos__anyTypeWithSpecifier_2__ = pos;
      __GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier_2__ = end;
      if (end >= 0)
      {
        result = anyTypeWithSpecifier_2(typeExpr, specifierToken);
        result.Location = new Location(_parsingSource, typeExpr.StartPos, specifierToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__anyTypeWithSpecifier_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_2__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_2__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches a non-array type followed by one or more typeSpecifier matches, collected in order
    /// into a list.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeWithSpecifier_1__(int pos, string text, ref Expr result)
    {
      Expr nonArrayType = null;
      List<TypeSpecifier> specifiers = null;

      if (__GENERATED_PEG__Memeoize_Pos__anyTypeWithSpecifier_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyTypeWithSpecifier_1__;
        return __GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier_1__;
      }

      int end = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text, ref nonArrayType);
      if (end >= 0)
      {
        specifiers = new List<TypeSpecifier>();
        TypeSpecifier specifier = null;
        // Each specifier is parsed from where the previous one ended. The first failure stops the
        // loop, and end stays at the last successful match.
        while (true)
        {
          int next = __GENERATED_PEG__RULE__typeSpecifier__(end, text, ref specifier);
          if (next < 0)
            break;
          specifiers.Add(specifier);
          end = next;
        }
        // With no specifier after the type, the whole rule fails, so a bare non-array type is left
        // for another rule to take.
        if (specifiers.Count < 1)
          end = -1;
      }

      __GENERATED_PEG__Memeoize_Pos__anyTypeWithSpecifier_1__ = pos;
      __GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier_1__ = end;
      if (end >= 0)
      {
        result = anyTypeWithSpecifier_1(nonArrayType, specifiers);
        // The location ends at end, which is after the last specifier and includes anything that
        // specifier rule consumed.
        result.Location = new Location(_parsingSource, nonArrayType.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__anyTypeWithSpecifier_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_1__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_1__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches a predefined type immediately followed by ')' and then optional whitespace. This
    /// rule skips nothing between the type and the parenthesis.
    /// </summary>
    private int __GENERATED_PEG__RULE__castSuffix_1__(int pos, string text, ref Expr result)
    {
      Expr typeExpr = null;
      NToken closeToken = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__castSuffix_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__castSuffix_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__castSuffix_1__;
        return __GENERATED_PEG__Memeoize_End__castSuffix_1__;
      }

      int end = -1;
      int typeEnd = __GENERATED_PEG__RULE__predefinedType__(pos, text, ref typeExpr);
      // The bounds check comes first so that a type ending at the very end of text fails instead
      // of indexing past the string.
      if (typeEnd >= 0 && typeEnd < text.Length && text[typeEnd] == ')')
      {
        closeToken = new NToken(typeEnd, typeEnd + 1);
        // The trailing whitespace after ')' counts toward end but not toward the node's location,
        // which stops at the parenthesis.
        end = __GENERATED_PEG__RULE__s__(typeEnd + 1, text);
      }

      __GENERATED_PEG__Memeoize_Pos__castSuffix_1__ = pos;
      __GENERATED_PEG__Memeoize_End__castSuffix_1__ = end;
      if (end >= 0)
      {
        result = castSuffix_1(typeExpr, closeToken);
        result.Location = new Location(_parsingSource, typeExpr.StartPos, closeToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__castSuffix_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___castSuffix_1__ < pos)
      {
        __GENERATED_PEG__MaxRollback___castSuffix_1__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches one unary prefix operator and the whitespace after it. The location covers only the
    /// operator characters.
    /// </summary>
    private int __GENERATED_PEG__RULE__prefixOperator__(int pos, string text, ref Located result)
    {
      NToken operatorToken = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__prefixOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__prefixOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__prefixOperator__;
        return __GENERATED_PEG__Memeoize_End__prefixOperator__;
      }

      int operatorEnd = -1;
      if (pos < text.Length)
      {
        char ch = text[pos];
        // A '+' or '-' extends to two characters only when the next character is the same one. For
        // example, "--x" at position 0 gives operatorEnd 2, while "+-x" gives 1.
        if (ch == '+' || ch == '-')
        {
          operatorEnd = pos + 1;
          if (operatorEnd < text.Length && text[operatorEnd] == ch)
            operatorEnd++;
        }
        else if (ch == '!' || ch == '~')
        {
          operatorEnd = pos + 1;
        }
        else if (ch == '&')
        {
          // A single '&' is accepted only when it is not followed by another '&'. "&&" therefore
          // leaves operatorEnd at -1 and the rule fails.
          if (!(pos + 1 < text.Length && text[pos + 1] == '&'))
            operatorEnd = pos + 1;
        }
        else if (ch == '*')
        {
          operatorEnd = pos + 1;
        }
      }

      if (operatorEnd >= 0)
        operatorToken = new NToken(pos, operatorEnd);
      // If no operator matched, the whitespace rule is not called and end stays -1.
      int end = operatorEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(operatorEnd, text);

      __GENERATED_PEG__Memeoize_Pos__prefixOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__prefixOperator__ = end;
      if (end >= 0)
      {
        result = prefixOperator(operatorToken);
        result.Location = new Location(_parsingSource, operatorToken.StartPos, operatorToken.EndPos);
        __GENERATED_PEG__Memeoize_Res__prefixOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___prefixOperator__ < pos)
      {
        __GENERATED_PEG__MaxRollback___prefixOperator__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches a signature, then "=&gt;", optional whitespace and a body. The location runs from
    /// the rule's start position to the body's end.
    /// </summary>
    private int __GENERATED_PEG__RULE__lambdaExpression__(int pos, string text, ref Expr result)
    {
      list<FormalParameter> signature = null;
      NToken arrowToken = default(NToken);
      Statement body = null;

      if (__GENERATED_PEG__Memeoize_Pos__lambdaExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__lambdaExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__lambdaExpression__;
        return __GENERATED_PEG__Memeoize_End__lambdaExpression__;
      }

      int end = -1;
      int signatureEnd = __GENERATED_PEG__RULE__anonymousFunctionSignature__(pos, text, ref signature);
      // "=>" must begin exactly where the signature ended, so any whitespace before it has to be
      // consumed by the signature rules. The check signatureEnd + 1 < text.Length ensures that
      // both characters exist.
      if (signatureEnd >= 0
          && signatureEnd + 1 < text.Length
          && text[signatureEnd] == '='
          && text[signatureEnd + 1] == '>')
      {
        arrowToken = new NToken(signatureEnd, signatureEnd + 2);
        int bodyStart = __GENERATED_PEG__RULE__s__(signatureEnd + 2, text);
        // If whitespace after the arrow fails, end stays -1 and no body is attempted.
        if (bodyStart >= 0)
          end = __GENERATED_PEG__RULE__anonymousFunctionBody__(bodyStart, text, ref body);
      }

      __GENERATED_PEG__Memeoize_Pos__lambdaExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__lambdaExpression__ = end;
      if (end >= 0)
      {
        result = lambdaExpression(signature, arrowToken, body);
        result.Location = new Location(_parsingSource, pos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__lambdaExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___lambdaExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___lambdaExpression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Returns the body node itself, trying the expression form first and the block form only if
    /// the expression fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousFunctionBody__(int pos, string text, ref Statement result)
    {
      Statement body = null;

      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionBody__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionBody__;
      }

      // Order matters: input that the expression rule accepts is never parsed as a block.
      int end = __GENERATED_PEG__RULE__anonymousFunctionBody_expression__(pos, text, ref body);
      if (end < 0)
        end = __GENERATED_PEG__RULE__anonymousFunctionBody_block__(pos, text, ref body);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionBody__ = end;
      if (end >= 0)
      {
        result = body;
        // The location is set again from the body's own start and end, so it excludes nothing and
        // adds nothing to what the inner rule produced.
        result.Location = new Location(_parsingSource, body.StartPos, body.EndPos);
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionBody__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anonymousFunctionBody__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Wraps a block parse into a body statement whose location copies the block's span.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousFunctionBody_block__(int pos, string text, ref Statement result)
    {
      Statement block = null;

      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_block__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionBody_block__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_block__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_block__;
      }

      int end = __GENERATED_PEG__RULE__block__(pos, text, ref block);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_block__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_block__ = end;
      if (end >= 0)
      {
        result = anonymousFunctionBody_block(block);
        result.Location = new Location(_parsingSource, block.StartPos, block.EndPos);
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_block__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionBody_block__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anonymousFunctionBody_block__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Wraps an expression parse into a body statement whose location copies the expression's span.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousFunctionBody_expression__(int pos, string text, ref Statement result)
    {
      Expr expression = null;

      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_expression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionBody_expression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_expression__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_expression__;
      }

      int end = __GENERATED_PEG__RULE__expression__(pos, text, ref expression);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionBody_expression__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionBody_expression__ = end;
      if (end >= 0)
      {
        result = anonymousFunctionBody_expression(expression);
        result.Location = new Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionBody_expression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionBody_expression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anonymousFunctionBody_expression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Tries the explicit signature first, then the implicit one, and returns the parameter list
    /// unchanged. No location is set because the result is a list, not a located node.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousFunctionSignature__(int pos, string text, ref list<FormalParameter> result)
    {
      list<FormalParameter> signature = null;

      if (__GENERATED_PEG__Memeoize_Pos__anonymousFunctionSignature__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anonymousFunctionSignature__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anonymousFunctionSignature__;
        return __GENERATED_PEG__Memeoize_End__anonymousFunctionSignature__;
      }

      int end = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(pos, text, ref signature);
      if (end < 0)
        end = __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature__(pos, text, ref signature);

      __GENERATED_PEG__Memeoize_Pos__anonymousFunctionSignature__ = pos;
      __GENERATED_PEG__Memeoize_End__anonymousFunctionSignature__ = end;
      if (end >= 0)
      {
        result = signature;
        __GENERATED_PEG__Memeoize_Res__anonymousFunctionSignature__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anonymousFunctionSignature__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anonymousFunctionSignature__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Tries the single bare parameter form (_1) before the parenthesized form (_2), and returns
    /// whichever list matched first.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature__(int pos, string text, ref list<FormalParameter> result)
    {
      list<FormalParameter> signature = null;

      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature__;
      }

      int end = __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_1__(pos, text, ref signature);
      if (end < 0)
        end = __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_2__(pos, text, ref signature);

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature__ = end;
      if (end >= 0)
      {
        result = signature;
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature__ < pos)
      {
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches '(' and optional whitespace, an optional parameter list, then ')' and optional
    /// whitespace.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_2__(int pos, string text, ref list<FormalParameter> result)
    {
      NToken openToken = default(NToken);
      option<list<FormalParameter>> parameters = null;
      NToken closeToken = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_2__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_2__;
      }

      int end = -1;
      if (pos < text.Length && text[pos] == '(')
      {
        openToken = new NToken(pos, pos + 1);
        int listStart = __GENERATED_PEG__RULE__s__(pos + 1, text);
        if (listStart >= 0)
        {
          list<FormalParameter> parameterList = null;
          int listEnd = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameterList__(listStart, text, ref parameterList);
          // When no parameter list matches, parameters becomes None and the close parenthesis is
          // looked for at listStart. For "( )" at position 0, if whitespace ends at 2, ')' is
          // found at 2 and end is the whitespace end after 3.
          if (listEnd >= 0)
          {
            parameters = new option<list<FormalParameter>>.Some(parameterList);
          }
          else
          {
            parameters = option<list<FormalParameter>>.None._N_constant_object;
            listEnd = listStart;
          }

          // ')' must follow the list directly. A list that stops early, for example before a
          // trailing comma, leaves a non-')' character here, and the rule fails.
          if (listEnd < text.Length && text[listEnd] == ')')
          {
            closeToken = new NToken(listEnd, listEnd + 1);
            end = __GENERATED_PEG__RULE__s__(listEnd + 1, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_2__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_2__ = end;
      if (end >= 0)
      {
        result = implicitAnonymousFunctionSignature_2(openToken, parameters, closeToken);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_2__ < pos)
      {
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_2__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches one parameter, then any number of "comma, whitespace, parameter" repetitions,
    /// keeping each comma token paired with its parameter.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionParameterList__(int pos, string text, ref list<FormalParameter> result)
    {
      FormalParameter firstParameter = null;
      List<Nemerle.Builtins.Tuple<NToken, FormalParameter>> otherParameters = null;

      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameterList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameterList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameterList__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameterList__;
      }

      int end = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(pos, text, ref firstParameter);
      if (end >= 0)
      {
        otherParameters = new List<Nemerle.Builtins.Tuple<NToken, FormalParameter>>();
        FormalParameter parameter = null;
        while (true)
        {
          // The comma must sit exactly where the previous parameter ended, so whitespace before a
          // comma must have been consumed by the parameter rule.
          if (!(end < text.Length && text[end] == ','))
            break;
          NToken commaToken = new NToken(end, end + 1);
          int parameterStart = __GENERATED_PEG__RULE__s__(end + 1, text);
          // A comma with no valid parameter after it breaks the loop without advancing end. The
          // comma is left unconsumed, and its token is discarded.
          if (parameterStart < 0)
            break;
          int next = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(parameterStart, text, ref parameter);
          if (next < 0)
            break;
          // For "a, b", firstParameter is a, and otherParameters holds one pair: the comma token
          // and b.
          otherParameters.Add(new Nemerle.Builtins.Tuple<NToken, FormalParameter>(commaToken, parameter));
          end = next;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameterList__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameterList__ = end;
      if (end >= 0)
      {
        result = implicitAnonymousFunctionParameterList(firstParameter, otherParameters);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameterList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameterList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameterList__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches one identifier as an untyped parameter, whose location copies the identifier's span.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(int pos, string text, ref FormalParameter result)
    {
      Identifier identifier = null;

      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameter__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameter__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameter__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameter__;
      }

      int end = __GENERATED_PEG__RULE__identifier__(pos, text, ref identifier);

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionParameter__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionParameter__ = end;
      if (end >= 0)
      {
        result = implicitAnonymousFunctionParameter(identifier);
        result.Location = new Location(_parsingSource, identifier.StartPos, identifier.EndPos);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionParameter__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameter__ < pos)
      {
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameter__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches a single untyped parameter with no parentheses and turns it into a one-element
    /// signature list.
    /// </summary>
    private int __GENERATED_PEG__RULE__implicitAnonymousFunctionSignature_1__(int pos, string text, ref list<FormalParameter> result)
    {
      FormalParameter parameter = null;

      if (__GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_1__;
        return __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_1__;
      }

      int end = __GENERATED_PEG__RULE__implicitAnonymousFunctionParameter__(pos, text, ref parameter);

      __GENERATED_PEG__Memeoize_Pos__implicitAnonymousFunctionSignature_1__ = pos;
      __GENERATED_PEG__Memeoize_End__implicitAnonymousFunctionSignature_1__ = end;
      if (end >= 0)
      {
        result = implicitAnonymousFunctionSignature_1(parameter);
        __GENERATED_PEG__Memeoize_Res__implicitAnonymousFunctionSignature_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_1__ < pos)
      {
        __GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_1__ = pos;
      }
      return end;
    }
  }
}
