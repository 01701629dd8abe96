/*
 * Parses formal parameter lists, a `new()` constraint and the expression chain from lambda or
 * assignment down through conditional and binary-operator expressions to type specifiers. Each
 * rule takes a start position in the text and returns the position just past its match, or -1 on
 * failure, handing the built node back through its ref argument. Every rule first checks a
 * one-slot cache holding the last start position tried, its end and, on success, its node, so a
 * repeat attempt at that position returns at once. On success the parts go to a same-named builder
 * method and the result gets a Location over _parsingSource; on failure the rule's MaxRollback
 * field is raised to the start position if that is larger.
 */
using CSharpParser;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches the letters n, e, w, then S, an opening parenthesis, s, a closing parenthesis and s,
    /// in that order. The tokens for the keyword and both parentheses start as default and are set
    /// only as each part matches. They are read only after the whole sequence has succeeded.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeParameterConstraint_ctor__(int pos, string text, ref TypeParameterConstraint result)
    {
      Nemerle.Peg.NToken newKeyword = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken openParen = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken closeParen = default(Nemerle.Peg.NToken);
      // On a cache hit the stored end is returned as is. The stored node is copied into result
      // only when that end marks a success, so a cached failure returns -1 and leaves result
      // untouched.
      if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_ctor__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint_ctor__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_ctor__;
        return __GENERATED_PEG__Memeoize_End__typeParameterConstraint_ctor__;
      }
      int keywordEnd = -1;
      // Each character is bounds-checked before it is read, so text ending within three characters
      // of pos fails instead of throwing. When all three letters match, the keyword token covers
      // pos to pos + 3.
      if (pos < text.Length && text[pos] == 'n'
          && pos + 1 < text.Length && text[pos + 1] == 'e'
          && pos + 2 < text.Length && text[pos + 2] == 'w')
        keywordEnd = pos + 3;
      if (keywordEnd >= 0)
        newKeyword = new Nemerle.Peg.NToken(pos, keywordEnd);
      // end stays -1 unless every later step succeeds; the first failing step skips all the steps
      // after it.
      int end = -1;
      if (keywordEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (afterSpace >= 0)
        {
          // The opening parenthesis must sit exactly at the position S returned; nothing else is
          // consumed before it.
          int openEnd = afterSpace < text.Length && text[afterSpace] == '(' ? afterSpace + 1 : -1;
          if (openEnd >= 0)
          {
            openParen = new Nemerle.Peg.NToken(afterSpace, openEnd);
            int beforeClose = __GENERATED_PEG__RULE__s__(openEnd, text);
            if (beforeClose >= 0)
            {
              int closeEnd = beforeClose < text.Length && text[beforeClose] == ')' ? beforeClose + 1 : -1;
              if (closeEnd >= 0)
              {
                closeParen = new Nemerle.Peg.NToken(beforeClose, closeEnd);
                // The rule's end is whatever the final s returns after the closing parenthesis,
                // not the parenthesis itself.
                end = __GENERATED_PEG__RULE__s__(closeEnd, text);
              }
            }
          }
        }
      }
      // The cache is written after every attempt, success or failure, and holds only one position,
      // so a call at a different position replaces the entry.
      __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_ctor__ = pos;
      __GENERATED_PEG__Memeoize_End__typeParameterConstraint_ctor__ = end;
      if (end >= 0)
      {
        result = typeParameterConstraint_ctor(newKeyword, openParen, closeParen);
        // The Location runs from the start of the keyword to just past the closing parenthesis, so
        // anything the trailing s consumed counts in the returned end but not in the Location.
        result.Location = new Nemerle.Peg.Location(_parsingSource, newKeyword.StartPos, closeParen.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_ctor__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeParameterConstraint_ctor__ < pos)
      {
        // MaxRollback only grows: it keeps the largest start position at which this rule has
        // failed.
        __GENERATED_PEG__MaxRollback___typeParameterConstraint_ctor__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Parses one formalParameter followed by zero or more runs of comma, s and formalParameter,
    /// storing each later parameter with its comma token in tail. For "int a,int b" the head is the
    /// first parameter and tail gets one entry. The list fails only when the first parameter fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__formalParameterList__(int pos, string text, ref Nemerle.Core.list<FormalParameter> result)
    {
      FormalParameter head = null;
      System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, FormalParameter>> tail = null;
      if (__GENERATED_PEG__Memeoize_Pos__formalParameterList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__formalParameterList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__formalParameterList__;
        return __GENERATED_PEG__Memeoize_End__formalParameterList__;
      }
      int headEnd = __GENERATED_PEG__RULE__formalParameter__(pos, text, ref head);
      int end;
      if (headEnd >= 0)
      {
        tail = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, FormalParameter>>();
        Nemerle.Peg.NToken comma = default(Nemerle.Peg.NToken);
        FormalParameter parameter = null;
        int current = headEnd;
        while (true)
        {
          // The comma must sit exactly at current, so it is found only when the previous
          // parameter's match ends right at it.
          int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
          if (commaEnd >= 0)
            comma = new Nemerle.Peg.NToken(current, commaEnd);
          int next;
          if (commaEnd >= 0)
          {
            int afterSpace = __GENERATED_PEG__RULE__s__(commaEnd, text);
            next = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__formalParameter__(afterSpace, text, ref parameter);
          }
          else
            next = -1;
          // If the comma, s or the next parameter fails, the loop stops at current. A trailing
          // comma with no parameter after it is then left unconsumed, and the list ends just past
          // the last complete parameter.
          if (next < 0)
            break;
          // comma and parameter are reused across iterations; each tuple receives their values as
          // they stand when it is added.
          tail.Add(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, FormalParameter>(comma, parameter));
          current = next;
        }
        end = current;
      }
      else
        end = -1;
      __GENERATED_PEG__Memeoize_Pos__formalParameterList__ = pos;
      __GENERATED_PEG__Memeoize_End__formalParameterList__ = end;
      if (end >= 0)
      {
        // The list result gets no Location, unlike the node-building rules in this file.
        result = formalParameterList(head, tail);
        __GENERATED_PEG__Memeoize_Res__formalParameterList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___formalParameterList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___formalParameterList__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Parses, in order, optional attributes, an optional parameterModifier, an anyType, an
    /// identifier and an optional defaultArgument. Each optional part becomes Some when it matches
    /// and None when it does not. A missing type or identifier makes the whole parameter fail.
    /// </summary>
    private int __GENERATED_PEG__RULE__formalParameter__(int pos, string text, ref FormalParameter result)
    {
      Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributes = null;
      Nemerle.Core.option<FormalParameterModifier> modifier = null;
      Expr type = null;
      Identifier name = null;
      Nemerle.Core.option<Expr> defaultValue = null;
      if (__GENERATED_PEG__Memeoize_Pos__formalParameter__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__formalParameter__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__formalParameter__;
        return __GENERATED_PEG__Memeoize_End__formalParameter__;
      }
      Nemerle.Core.list<CustomAttribute> attributeList = null;
      int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
      int afterAttributes;
      if (attributesEnd >= 0)
      {
        attributes = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributeList);
        afterAttributes = attributesEnd;
      }
      else
      {
        // A failed optional part does not pass -1 on. Parsing resumes from the position before
        // that part, so here it falls back to pos.
        attributes = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
        afterAttributes = pos;
      }
      int end;
      if (afterAttributes >= 0)
      {
        FormalParameterModifier modifierValue = null;
        int modifierEnd = __GENERATED_PEG__RULE__parameterModifier__(afterAttributes, text, ref modifierValue);
        int afterModifier;
        if (modifierEnd >= 0)
        {
          modifier = new Nemerle.Core.option<FormalParameterModifier>.Some(modifierValue);
          afterModifier = modifierEnd;
        }
        else
        {
          // As with attributes, a missing modifier leaves the position where the attributes ended.
          modifier = Nemerle.Core.option<FormalParameterModifier>.None._N_constant_object;
          afterModifier = afterAttributes;
        }
        if (afterModifier >= 0)
        {
          int typeEnd = __GENERATED_PEG__RULE__anyType__(afterModifier, text, ref type);
          if (typeEnd >= 0)
          {
            int nameEnd = __GENERATED_PEG__RULE__identifier__(typeEnd, text, ref name);
            if (nameEnd >= 0)
            {
              Expr defaultExpr = null;
              // A missing default is not an error; the parameter then ends right after the
              // identifier.
              int defaultEnd = __GENERATED_PEG__RULE__defaultArgument__(nameEnd, text, ref defaultExpr);
              if (defaultEnd >= 0)
              {
                defaultValue = new Nemerle.Core.option<Expr>.Some(defaultExpr);
                end = defaultEnd;
              }
              else
              {
                defaultValue = Nemerle.Core.option<Expr>.None._N_constant_object;
                end = nameEnd;
              }
            }
            else
              end = -1;
          }
          else
            end = -1;
        }
        else
          end = -1;
      }
      else
        end = -1;
      __GENERATED_PEG__Memeoize_Pos__formalParameter__ = pos;
      __GENERATED_PEG__Memeoize_End__formalParameter__ = end;
      if (end >= 0)
      {
        result = formalParameter(attributes, modifier, type, name, defaultValue);
        // The Location spans from pos to end, covering the attributes and whatever the last
        // sub-rule consumed.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, end);
        __GENERATED_PEG__Memeoize_Res__formalParameter__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___formalParameter__ < pos)
      {
        __GENERATED_PEG__MaxRollback___formalParameter__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches '=' exactly at pos, then s, then a full expression. The node from defaultArgument is
    /// located from the equals sign to the expression's EndPos.
    /// </summary>
    private int __GENERATED_PEG__RULE__defaultArgument__(int pos, string text, ref Expr result)
    {
      Nemerle.Peg.NToken equalsSign = default(Nemerle.Peg.NToken);
      Expr expression = null;
      if (__GENERATED_PEG__Memeoize_Pos__defaultArgument__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__defaultArgument__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__defaultArgument__;
        return __GENERATED_PEG__Memeoize_End__defaultArgument__;
      }
      int equalsEnd = pos < text.Length && text[pos] == '=' ? pos + 1 : -1;
      if (equalsEnd >= 0)
        equalsSign = new Nemerle.Peg.NToken(pos, equalsEnd);
      int end;
      if (equalsEnd >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__s__(equalsEnd, text);
        // expression is called only when s succeeds; a failed s yields -1 directly.
        end = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterSpace, text, ref expression);
      }
      else
        end = -1;
      __GENERATED_PEG__Memeoize_Pos__defaultArgument__ = pos;
      __GENERATED_PEG__Memeoize_End__defaultArgument__ = end;
      if (end >= 0)
      {
        result = defaultArgument(equalsSign, expression);
        result.Location = new Nemerle.Peg.Location(_parsingSource, equalsSign.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__defaultArgument__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___defaultArgument__ < pos)
      {
        __GENERATED_PEG__MaxRollback___defaultArgument__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Ordered choice: lambdaExpression is tried first, and assignmentExpression is tried at the
    /// same pos only when the lambda fails. Input that matches as a lambda is therefore never
    /// parsed as an assignment.
    /// </summary>
    private int __GENERATED_PEG__RULE__expression__(int pos, string text, ref Expr result)
    {
      Expr expression = null;
      if (__GENERATED_PEG__Memeoize_Pos__expression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__expression__;
        return __GENERATED_PEG__Memeoize_End__expression__;
      }
      int end;
      int lambdaEnd = __GENERATED_PEG__RULE__lambdaExpression__(pos, text, ref expression);
      if (lambdaEnd >= 0)
        end = lambdaEnd;
      else
        end = __GENERATED_PEG__RULE__assignmentExpression__(pos, text, ref expression);
      __GENERATED_PEG__Memeoize_Pos__expression__ = pos;
      __GENERATED_PEG__Memeoize_End__expression__ = end;
      if (end >= 0)
      {
        // The chosen node is passed through without a builder call; only its Location is reset to
        // its own StartPos and EndPos.
        result = expression;
        result.Location = new Nemerle.Peg.Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__expression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___expression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___expression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Parses a conditionalExpression and then, optionally, an assignmentOperator followed by a
    /// full expression. Because the right side re-enters expression, "a = b = c" nests to the
    /// right: the outer node's tail holds the operator and the node for "b = c".
    /// </summary>
    private int __GENERATED_PEG__RULE__assignmentExpression__(int pos, string text, ref Expr result)
    {
      Expr target = null;
      Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, Expr>> assignment = null;
      if (__GENERATED_PEG__Memeoize_Pos__assignmentExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__assignmentExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__assignmentExpression__;
        return __GENERATED_PEG__Memeoize_End__assignmentExpression__;
      }
      int targetEnd = __GENERATED_PEG__RULE__conditionalExpression__(pos, text, ref target);
      int end;
      if (targetEnd >= 0)
      {
        Identifier op = null;
        Expr value = null;
        int opEnd = __GENERATED_PEG__RULE__assignmentOperator__(targetEnd, text, ref op);
        // When the operator matches but no expression follows, the whole optional tail is dropped
        // and the result ends at targetEnd, leaving the operator unconsumed.
        int valueEnd = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__expression__(opEnd, text, ref value);
        if (valueEnd >= 0)
        {
          assignment = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, Expr>>.Some(new Nemerle.Builtins.Tuple<Identifier, Expr>(op, value));
          end = valueEnd;
        }
        else
        {
          assignment = Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, Expr>>.None._N_constant_object;
          end = targetEnd;
        }
      }
      else
        end = -1;
      __GENERATED_PEG__Memeoize_Pos__assignmentExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__assignmentExpression__ = end;
      if (end >= 0)
      {
        result = assignmentExpression(target, assignment);
        // The Location runs from the target's start to end, so it takes in the operator and
        // right-hand side when they are present.
        result.Location = new Nemerle.Peg.Location(_parsingSource, target.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__assignmentExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___assignmentExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___assignmentExpression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Recognises a lone '='; one of % &amp; * + - / ^ | followed by '='; or a doubled &lt; or &gt;
    /// followed by '='. Traces: "+=" ends at pos + 2 and "&lt;&lt;=" at pos + 3, while "&lt;="
    /// fails because the second character is not another '&lt;'.
    /// </summary>
    private int __GENERATED_PEG__RULE__assignmentOperator__(int pos, string text, ref Identifier result)
    {
      Nemerle.Peg.NToken op = default(Nemerle.Peg.NToken);
      if (__GENERATED_PEG__Memeoize_Pos__assignmentOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__assignmentOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__assignmentOperator__;
        return __GENERATED_PEG__Memeoize_End__assignmentOperator__;
      }
      int opEnd = -1;
      int current = pos;
      if (current < text.Length)
      {
        char first = text[current];
        current++;
        // A lone '=' ends the match at once, without looking at the character after it.
        if (first == '=')
          opEnd = current;
        else
        {
          bool prefixMatched = false;
          if (first == '<' || first == '>')
          {
            // For '<' or '>' the same character must follow before '=' is checked; anything else
            // leaves prefixMatched false and the rule fails.
            if (current < text.Length && text[current] == first)
            {
              current++;
              prefixMatched = true;
            }
          }
          else
            prefixMatched = first == '%' || first == '&' || first == '*' || first == '+'
              || first == '-' || first == '/' || first == '^' || first == '|';
          if (prefixMatched && current < text.Length && text[current] == '=')
            opEnd = current + 1;
        }
      }
      if (opEnd >= 0)
        op = new Nemerle.Peg.NToken(pos, opEnd);
      // s runs after the operator and its result is the rule's end.
      int end = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(opEnd, text);
      __GENERATED_PEG__Memeoize_Pos__assignmentOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__assignmentOperator__ = end;
      if (end >= 0)
      {
        result = assignmentOperator(op);
        // The Location covers only the operator characters.
        result.Location = new Nemerle.Peg.Location(_parsingSource, op.StartPos, op.EndPos);
        __GENERATED_PEG__Memeoize_Res__assignmentOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___assignmentOperator__ < pos)
      {
        __GENERATED_PEG__MaxRollback___assignmentOperator__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Parses a binaryOperatorExpression and an optional tail of '?', s, expression, ':', s,
    /// expression. The '?' must directly follow the condition, and the ':' must directly follow the
    /// then-branch. Both branches re-enter expression, so they may hold assignments or nested
    /// conditionals.
    /// </summary>
    private int __GENERATED_PEG__RULE__conditionalExpression__(int pos, string text, ref Expr result)
    {
      Expr condition = null;
      Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Expr, Nemerle.Peg.NToken, Expr>> tail = null;
      if (__GENERATED_PEG__Memeoize_Pos__conditionalExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__conditionalExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__conditionalExpression__;
        return __GENERATED_PEG__Memeoize_End__conditionalExpression__;
      }
      int conditionEnd = __GENERATED_PEG__RULE__binaryOperatorExpression__(pos, text, ref condition);
      int end;
      if (conditionEnd >= 0)
      {
        Nemerle.Peg.NToken question = default(Nemerle.Peg.NToken);
        Expr thenExpr = null;
        Nemerle.Peg.NToken colon = default(Nemerle.Peg.NToken);
        Expr elseExpr = null;
        int tailEnd = -1;
        int questionEnd = conditionEnd < text.Length && text[conditionEnd] == '?' ? conditionEnd + 1 : -1;
        if (questionEnd >= 0)
        {
          question = new Nemerle.Peg.NToken(conditionEnd, questionEnd);
          int afterQuestion = __GENERATED_PEG__RULE__s__(questionEnd, text);
          if (afterQuestion >= 0)
          {
            int thenEnd = __GENERATED_PEG__RULE__expression__(afterQuestion, text, ref thenExpr);
            if (thenEnd >= 0)
            {
              int colonEnd = thenEnd < text.Length && text[thenEnd] == ':' ? thenEnd + 1 : -1;
              if (colonEnd >= 0)
              {
                colon = new Nemerle.Peg.NToken(thenEnd, colonEnd);
                int afterColon = __GENERATED_PEG__RULE__s__(colonEnd, text);
                tailEnd = afterColon < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterColon, text, ref elseExpr);
              }
            }
          }
        }
        // If any part of the tail fails, tail becomes None and the node ends at conditionEnd. A
        // '?' with no complete tail is then left for the caller.
        if (tailEnd >= 0)
        {
          tail = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Expr, Nemerle.Peg.NToken, Expr>>.Some(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Expr, Nemerle.Peg.NToken, Expr>(question, thenExpr, colon, elseExpr));
          end = tailEnd;
        }
        else
        {
          tail = Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Expr, Nemerle.Peg.NToken, Expr>>.None._N_constant_object;
          end = conditionEnd;
        }
      }
      else
        end = -1;
      __GENERATED_PEG__Memeoize_Pos__conditionalExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__conditionalExpression__ = end;
      if (end >= 0)
      {
        result = conditionalExpression(condition, tail);
        result.Location = new Nemerle.Peg.Location(_parsingSource, condition.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__conditionalExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___conditionalExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___conditionalExpression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Parses a prefixExpression and then a run of operator/operand pairs, collected as a flat
    /// list. Each pair is either binaryOperator plus prefixExpression, or, when that fails,
    /// typeTestingOperator plus anyTypeNullableHackAccess. For "a + b" tail gets one entry; head
    /// and tail together go to binaryOperatorExpression.
    /// </summary>
    private int __GENERATED_PEG__RULE__binaryOperatorExpression__(int pos, string text, ref Expr result)
    {
      Expr head = null;
      System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Builtins.Tuple<Identifier, int, int>, Expr>> tail = null;
      if (__GENERATED_PEG__Memeoize_Pos__binaryOperatorExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__binaryOperatorExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__binaryOperatorExpression__;
        return __GENERATED_PEG__Memeoize_End__binaryOperatorExpression__;
      }
      int headEnd = __GENERATED_PEG__RULE__prefixExpression__(pos, text, ref head);
      int end;
      if (headEnd >= 0)
      {
        tail = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Builtins.Tuple<Identifier, int, int>, Expr>>();
        Nemerle.Builtins.Tuple<Identifier, int, int> op = default(Nemerle.Builtins.Tuple<Identifier, int, int>);
        Expr operand = null;
        int current = headEnd;
        while (true)
        {
          int next;
          int opEnd = __GENERATED_PEG__RULE__binaryOperator__(current, text, ref op);
          // When binaryOperator fails, the operand attempt is skipped and this alternative yields
          // -1.
          int operandEnd = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__prefixExpression__(opEnd, text, ref operand);
          if (operandEnd >= 0)
            next = operandEnd;
          else
          {
            // The type-testing branch restarts at current, not at opEnd, so a partial
            // binaryOperator match is discarded. Its right side is parsed as a type rather than as
            // an expression.
            int testEnd = __GENERATED_PEG__RULE__typeTestingOperator__(current, text, ref op);
            next = testEnd < 0 ? -1 : __GENERATED_PEG__RULE__anyTypeNullableHackAccess__(testEnd, text, ref operand);
          }
          // The loop stops at the first position where neither alternative matches, and the
          // expression ends there.
          if (next < 0)
            break;
          tail.Add(new Nemerle.Builtins.Tuple<Nemerle.Builtins.Tuple<Identifier, int, int>, Expr>(op, operand));
          current = next;
        }
        end = current;
      }
      else
        end = -1;
      __GENERATED_PEG__Memeoize_Pos__binaryOperatorExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__binaryOperatorExpression__ = end;
      if (end >= 0)
      {
        result = binaryOperatorExpression(head, tail);
        result.Location = new Nemerle.Peg.Location(_parsingSource, head.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__binaryOperatorExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___binaryOperatorExpression__ < pos)
      {
        __GENERATED_PEG__MaxRollback___binaryOperatorExpression__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Wraps a single anyTypeNullableHack match in the node from anyTypeNullableHackAccess with the
    /// same span; it fails exactly when that rule fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeNullableHackAccess__(int pos, string text, ref Expr result)
    {
      Expr hack = null;
      if (__GENERATED_PEG__Memeoize_Pos__anyTypeNullableHackAccess__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyTypeNullableHackAccess__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyTypeNullableHackAccess__;
        return __GENERATED_PEG__Memeoize_End__anyTypeNullableHackAccess__;
      }
      int end = __GENERATED_PEG__RULE__anyTypeNullableHack__(pos, text, ref hack);
      __GENERATED_PEG__Memeoize_Pos__anyTypeNullableHackAccess__ = pos;
      __GENERATED_PEG__Memeoize_End__anyTypeNullableHackAccess__ = end;
      if (end >= 0)
      {
        result = anyTypeNullableHackAccess(hack);
        result.Location = new Nemerle.Peg.Location(_parsingSource, hack.StartPos, hack.EndPos);
        __GENERATED_PEG__Memeoize_Res__anyTypeNullableHackAccess__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyTypeNullableHackAccess__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anyTypeNullableHackAccess__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Parses anyNonArrayTypeNullableHack followed by zero or more typeSpecifier matches. Zero
    /// specifiers still succeed, with an empty list, ending right after the non-array part.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeNullableHack__(int pos, string text, ref Expr result)
    {
      Expr nonArray = null;
      System.Collections.Generic.List<TypeSpecifier> specs = null;
      if (__GENERATED_PEG__Memeoize_Pos__anyTypeNullableHack__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyTypeNullableHack__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyTypeNullableHack__;
        return __GENERATED_PEG__Memeoize_End__anyTypeNullableHack__;
      }
      int nonArrayEnd = __GENERATED_PEG__RULE__anyNonArrayTypeNullableHack__(pos, text, ref nonArray);
      int end;
      if (nonArrayEnd >= 0)
      {
        specs = new System.Collections.Generic.List<TypeSpecifier>();
        TypeSpecifier spec = null;
        int current = nonArrayEnd;
        while (true)
        {
          // The loop ends at the first position where typeSpecifier fails; spec is reused, and
          // each successful value is added as it stands.
          int next = __GENERATED_PEG__RULE__typeSpecifier__(current, text, ref spec);
          if (next < 0)
            break;
          specs.Add(spec);
          current = next;
        }
        end = current;
      }
      else
        end = -1;
      __GENERATED_PEG__Memeoize_Pos__anyTypeNullableHack__ = pos;
      __GENERATED_PEG__Memeoize_End__anyTypeNullableHack__ = end;
      if (end >= 0)
      {
        result = anyTypeNullableHack(nonArray, specs);
        result.Location = new Nemerle.Peg.Location(_parsingSource, nonArray.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__anyTypeNullableHack__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyTypeNullableHack__ < pos)
      {
        __GENERATED_PEG__MaxRollback___anyTypeNullableHack__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Ordered choice between rankSpecifier and pointerSpecifier at the same pos. The chosen node
    /// is passed through with its Location reset to its own span.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeSpecifier__(int pos, string text, ref TypeSpecifier result)
    {
      TypeSpecifier spec = null;
      if (__GENERATED_PEG__Memeoize_Pos__typeSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeSpecifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeSpecifier__;
        return __GENERATED_PEG__Memeoize_End__typeSpecifier__;
      }
      int end;
      int rankEnd = __GENERATED_PEG__RULE__rankSpecifier__(pos, text, ref spec);
      if (rankEnd >= 0)
        end = rankEnd;
      else
        end = __GENERATED_PEG__RULE__pointerSpecifier__(pos, text, ref spec);
      __GENERATED_PEG__Memeoize_Pos__typeSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__typeSpecifier__ = end;
      if (end >= 0)
      {
        result = spec;
        result.Location = new Nemerle.Peg.Location(_parsingSource, spec.StartPos, spec.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeSpecifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___typeSpecifier__ = pos;
      }
      return end;
    }

    /// <summary>
    /// Matches '*' exactly at pos followed by s; the Location covers only the star, while the
    /// returned end also includes what s consumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__pointerSpecifier__(int pos, string text, ref TypeSpecifier result)
    {
      Nemerle.Peg.NToken star = default(Nemerle.Peg.NToken);
      if (__GENERATED_PEG__Memeoize_Pos__pointerSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__pointerSpecifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__pointerSpecifier__;
        return __GENERATED_PEG__Memeoize_End__pointerSpecifier__;
      }
      int starEnd = pos < text.Length && text[pos] == '*' ? pos + 1 : -1;
      if (starEnd >= 0)
        star = new Nemerle.Peg.NToken(pos, starEnd);
      int end = starEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(starEnd, text);
      __GENERATED_PEG__Memeoize_Pos__pointerSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__pointerSpecifier__ = end;
      if (end >= 0)
      {
        result = pointerSpecifier(star);
        result.Location = new Nemerle.Peg.Location(_parsingSource, star.StartPos, star.EndPos);
        __GENERATED_PEG__Memeoize_Res__pointerSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___pointerSpecifier__ < pos)
      {
        __GENERATED_PEG__MaxRollback___pointerSpecifier__ = pos;
      }
      return end;
    }
  }
}
