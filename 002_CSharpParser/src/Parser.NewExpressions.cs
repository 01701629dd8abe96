/*
 * Parses the checked, typeof and new expression forms of C# source text, working directly on a
 * string. Each rule takes a start position and returns the end position it consumed, or -1 on
 * failure. newExpression matches the keyword and then tries six alternatives in a fixed order,
 * built from the shared rules anyNonArrayType, rankSpecifier and complexInitializer. Every rule
 * keeps a one-entry cache of its last start position, end and result, and records in a per-rule
 * field the largest start position at which it failed. The ref result is written only on success,
 * so a failed attempt leaves the caller's variable as it was.
 */
namespace CSharpParser
{
  using System.Collections.Generic;

  using Nemerle.Core;
  using Nemerle.Peg;

  public partial class Parser
  {
    #region checkedExpression
    /// <summary>
    /// Matches "checked", the S rule, '(', the s rule, an expression, ')' and the s rule in
    /// sequence; any step returning -1 stops the chain and leaves end at -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__checkedExpression__(int pos, string text, ref Expr result)
    {
      NToken keyword = default(NToken);
      NToken lparen = default(NToken);
      Expr operand = null;
      NToken rparen = default(NToken);

      // Cache hit for the same start position: the stored end is returned, and result is copied
      // only when that end marks success, so a cached failure leaves result untouched.
      if (__GENERATED_PEG__Memeoize_Pos__checkedExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__checkedExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__checkedExpression__;
        return __GENERATED_PEG__Memeoize_End__checkedExpression__;
      }

      int keywordEnd = -1;
      // The length check comes first so that text[pos + 6] never indexes past the string; input
      // with fewer than seven characters left simply fails the keyword.
      if (pos + 7 <= text.Length
          && text[pos] == 'c'
          && text[pos + 1] == 'h'
          && text[pos + 2] == 'e'
          && text[pos + 3] == 'c'
          && text[pos + 4] == 'k'
          && text[pos + 5] == 'e'
          && text[pos + 6] == 'd')
        keywordEnd = pos + 7;

      int end = -1;
      if (keywordEnd >= 0)
      {
        keyword = new NToken(pos, keywordEnd);
        int spaceEnd = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (spaceEnd >= 0)
        {
          // The '(' must sit exactly at spaceEnd, and the bounds test guards the index at the end
          // of input.
          int lparenEnd = spaceEnd < text.Length && text[spaceEnd] == '(' ? spaceEnd + 1 : -1;
          if (lparenEnd >= 0)
          {
            lparen = new NToken(spaceEnd, lparenEnd);
            int operandPos = __GENERATED_PEG__RULE__s__(lparenEnd, text);
            if (operandPos >= 0)
            {
              // operand is filled only if the expression rule succeeds, which is the only path
              // that reaches the success branch below.
              int operandEnd = __GENERATED_PEG__RULE__expression__(operandPos, text, ref operand);
              if (operandEnd >= 0)
              {
                int rparenEnd = operandEnd < text.Length && text[operandEnd] == ')' ? operandEnd + 1 : -1;
                if (rparenEnd >= 0)
                {
                  rparen = new NToken(operandEnd, rparenEnd);
                  // end includes whatever the trailing s rule consumes, but the Location below
                  // stops at rparen.EndPos. For "checked(x)" at 0, if S returns 7 and the
                  // expression ends at 9, then ')' spans 9..10 and the Location is 0..10.
                  end = __GENERATED_PEG__RULE__s__(rparenEnd, text);
                }
              }
            }
          }
        }
      }

      // The cache is written for failures too, so a second call at the same pos returns -1 without
      // rescanning the text.
      __GENERATED_PEG__Memeoize_Pos__checkedExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__checkedExpression__ = end;
      if (end >= 0)
      {
        // The node is built from the captured tokens and operand, and its Location is set
        // afterwards, from keyword start to rparen end.
        result = checkedExpression(keyword, lparen, operand, rparen);
        result.Location = new Location(_parsingSource, keyword.StartPos, rparen.EndPos);
        __GENERATED_PEG__Memeoize_Res__checkedExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___checkedExpression__ < pos)
        __GENERATED_PEG__MaxRollback___checkedExpression__ = pos;
      return end;
    }
    #endregion

    #region typeofExpression
    /// <summary>
    /// Same sequence as checkedExpression, but the parenthesised part is parsed by anyType, so the
    /// operand is a type rather than an expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeofExpression__(int pos, string text, ref Expr result)
    {
      NToken keyword = default(NToken);
      NToken lparen = default(NToken);
      Expr typeExpression = null;
      NToken rparen = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__typeofExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeofExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeofExpression__;
        return __GENERATED_PEG__Memeoize_End__typeofExpression__;
      }

      int keywordEnd = -1;
      if (pos + 6 <= text.Length
          && text[pos] == 't'
          && text[pos + 1] == 'y'
          && text[pos + 2] == 'p'
          && text[pos + 3] == 'e'
          && text[pos + 4] == 'o'
          && text[pos + 5] == 'f')
        keywordEnd = pos + 6;

      int end = -1;
      if (keywordEnd >= 0)
      {
        keyword = new NToken(pos, keywordEnd);
        int spaceEnd = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (spaceEnd >= 0)
        {
          int lparenEnd = spaceEnd < text.Length && text[spaceEnd] == '(' ? spaceEnd + 1 : -1;
          if (lparenEnd >= 0)
          {
            lparen = new NToken(spaceEnd, lparenEnd);
            int typePos = __GENERATED_PEG__RULE__s__(lparenEnd, text);
            if (typePos >= 0)
            {
              int typeEnd = __GENERATED_PEG__RULE__anyType__(typePos, text, ref typeExpression);
              if (typeEnd >= 0)
              {
                int rparenEnd = typeEnd < text.Length && text[typeEnd] == ')' ? typeEnd + 1 : -1;
                if (rparenEnd >= 0)
                {
                  rparen = new NToken(typeEnd, rparenEnd);
                  // As in checkedExpression, end may run past the ')' while the Location ends at
                  // rparen.EndPos.
                  end = __GENERATED_PEG__RULE__s__(rparenEnd, text);
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__typeofExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__typeofExpression__ = end;
      if (end >= 0)
      {
        result = typeofExpression(keyword, lparen, typeExpression, rparen);
        result.Location = new Location(_parsingSource, keyword.StartPos, rparen.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeofExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeofExpression__ < pos)
        __GENERATED_PEG__MaxRollback___typeofExpression__ = pos;
      return end;
    }
    #endregion

    #region newExpression
    /// <summary>
    /// Matches "new" and the S rule, then the first alternative that succeeds at spaceEnd supplies
    /// the initializer node.
    /// </summary>
    private int __GENERATED_PEG__RULE__newExpression__(int pos, string text, ref Expr result)
    {
      NToken keyword = default(NToken);
      Expr initializer = null;

      if (__GENERATED_PEG__Memeoize_Pos__newExpression__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newExpression__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__newExpression__;
        return __GENERATED_PEG__Memeoize_End__newExpression__;
      }

      int keywordEnd = -1;
      if (pos + 3 <= text.Length
          && text[pos] == 'n'
          && text[pos + 1] == 'e'
          && text[pos + 2] == 'w')
        keywordEnd = pos + 3;

      int end = -1;
      if (keywordEnd >= 0)
      {
        keyword = new NToken(pos, keywordEnd);
        int spaceEnd = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (spaceEnd >= 0)
        {
          // Alternatives are tried in this order and the first success wins, even if a later one
          // would consume more text. The first four all begin with anyNonArrayType at spaceEnd, so
          // later attempts reuse that rule's cached result as long as no call at another position
          // has replaced it.
          int alternativeEnd = __GENERATED_PEG__RULE__newObject_1__(spaceEnd, text, ref initializer);
          if (alternativeEnd < 0)
          {
            alternativeEnd = __GENERATED_PEG__RULE__newArray_1__(spaceEnd, text, ref initializer);
            if (alternativeEnd < 0)
            {
              // newArray_2 requires at least one rank specifier after the type, so "T[] {…}" is
              // taken here before newObject_2, which expects the initializer straight after the
              // type.
              alternativeEnd = __GENERATED_PEG__RULE__newArray_2__(spaceEnd, text, ref initializer);
              if (alternativeEnd < 0)
              {
                alternativeEnd = __GENERATED_PEG__RULE__newObject_2__(spaceEnd, text, ref initializer);
                if (alternativeEnd < 0)
                {
                  // The last two alternatives start without a type: newArray_3 with a rank
                  // specifier, newAnonymous with the initializer alone.
                  alternativeEnd = __GENERATED_PEG__RULE__newArray_3__(spaceEnd, text, ref initializer);
                  if (alternativeEnd < 0)
                    alternativeEnd = __GENERATED_PEG__RULE__newAnonymous__(spaceEnd, text, ref initializer);
                }
              }
            }
          }
          // alternativeEnd is -1 here only when all six alternatives failed.
          end = alternativeEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__newExpression__ = pos;
      __GENERATED_PEG__Memeoize_End__newExpression__ = end;
      if (end >= 0)
      {
        result = newExpression(keyword, initializer);
        // Failed alternatives never write initializer, so on success it holds the winning node,
        // whose EndPos closes the Location.
        result.Location = new Location(_parsingSource, keyword.StartPos, initializer.EndPos);
        __GENERATED_PEG__Memeoize_Res__newExpression__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newExpression__ < pos)
        __GENERATED_PEG__MaxRollback___newExpression__ = pos;
      return end;
    }
    #endregion

    #region newAnonymous
    /// <summary>
    /// Succeeds exactly when complexInitializer does, wrapping the initializer as the expression,
    /// with a Location spanning it.
    /// </summary>
    private int __GENERATED_PEG__RULE__newAnonymous__(int pos, string text, ref Expr result)
    {
      VariableInitializer init = null;

      if (__GENERATED_PEG__Memeoize_Pos__newAnonymous__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newAnonymous__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__newAnonymous__;
        return __GENERATED_PEG__Memeoize_End__newAnonymous__;
      }

      int end = __GENERATED_PEG__RULE__complexInitializer__(pos, text, ref init);

      __GENERATED_PEG__Memeoize_Pos__newAnonymous__ = pos;
      __GENERATED_PEG__Memeoize_End__newAnonymous__ = end;
      if (end >= 0)
      {
        result = newAnonymous(init);
        result.Location = new Location(_parsingSource, init.StartPos, init.EndPos);
        __GENERATED_PEG__Memeoize_Res__newAnonymous__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newAnonymous__ < pos)
        __GENERATED_PEG__MaxRollback___newAnonymous__ = pos;
      return end;
    }
    #endregion

    #region newArray_3
    /// <summary>
    /// Requires a rank specifier immediately followed by a complex initializer, with no element
    /// type; both must succeed.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_3__(int pos, string text, ref Expr result)
    {
      TypeSpecifier rank = null;
      VariableInitializer init = null;

      if (__GENERATED_PEG__Memeoize_Pos__newArray_3__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newArray_3__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__newArray_3__;
        return __GENERATED_PEG__Memeoize_End__newArray_3__;
      }

      int rankEnd = __GENERATED_PEG__RULE__rankSpecifier__(pos, text, ref rank);
      // The initializer is attempted only when the rank specifier matched; otherwise end stays -1.
      int end = rankEnd < 0 ? -1 : __GENERATED_PEG__RULE__complexInitializer__(rankEnd, text, ref init);

      __GENERATED_PEG__Memeoize_Pos__newArray_3__ = pos;
      __GENERATED_PEG__Memeoize_End__newArray_3__ = end;
      if (end >= 0)
      {
        result = newArray_3(rank, init);
        // rank and init are both set on this path, so their positions give the Location span.
        result.Location = new Location(_parsingSource, rank.StartPos, init.EndPos);
        __GENERATED_PEG__Memeoize_Res__newArray_3__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newArray_3__ < pos)
        __GENERATED_PEG__MaxRollback___newArray_3__ = pos;
      return end;
    }
    #endregion

    #region newObject_2
    /// <summary>
    /// Requires a non-array type immediately followed by a complex initializer, with no argument
    /// parentheses.
    /// </summary>
    private int __GENERATED_PEG__RULE__newObject_2__(int pos, string text, ref Expr result)
    {
      Expr objectType = null;
      VariableInitializer init = null;

      if (__GENERATED_PEG__Memeoize_Pos__newObject_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newObject_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__newObject_2__;
        return __GENERATED_PEG__Memeoize_End__newObject_2__;
      }

      int typeEnd = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text, ref objectType);
      // Failure of either part gives -1, and result stays unchanged.
      int end = typeEnd < 0 ? -1 : __GENERATED_PEG__RULE__complexInitializer__(typeEnd, text, ref init);

      __GENERATED_PEG__Memeoize_Pos__newObject_2__ = pos;
      __GENERATED_PEG__Memeoize_End__newObject_2__ = end;
      if (end >= 0)
      {
        result = newObject_2(objectType, init);
        result.Location = new Location(_parsingSource, objectType.StartPos, init.EndPos);
        __GENERATED_PEG__Memeoize_Res__newObject_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newObject_2__ < pos)
        __GENERATED_PEG__MaxRollback___newObject_2__ = pos;
      return end;
    }
    #endregion

    #region anyNonArrayType
    /// <summary>
    /// Parses a predefined type or a type name, followed by an optional nullable specifier.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyNonArrayType__(int pos, string text, ref Expr result)
    {
      Expr baseType = null;
      NToken nullableSpecifier = default(NToken);

      if (__GENERATED_PEG__Memeoize_Pos__anyNonArrayType__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__anyNonArrayType__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__anyNonArrayType__;
        return __GENERATED_PEG__Memeoize_End__anyNonArrayType__;
      }

      // predefinedType is tried first and typeName only if it fails, so text that both accept is
      // taken as a predefined type.
      int typeEnd = __GENERATED_PEG__RULE__predefinedType__(pos, text, ref baseType);
      if (typeEnd < 0)
        typeEnd = __GENERATED_PEG__RULE__typeName__(pos, text, ref baseType);

      int end = -1;
      if (typeEnd >= 0)
      {
        // The specifier is optional: on failure end falls back to typeEnd, giving an empty token.
        // For "int?" at 0, if predefinedType returns 3 and the specifier returns 4, the token is
        // 3..4; for plain "int" it is 3..3.
        int specifierEnd = __GENERATED_PEG__RULE__nullableSpecifier__(typeEnd, text);
        end = specifierEnd < 0 ? typeEnd : specifierEnd;
        nullableSpecifier = new NToken(typeEnd, end);
      }

      __GENERATED_PEG__Memeoize_Pos__anyNonArrayType__ = pos;
      __GENERATED_PEG__Memeoize_End__anyNonArrayType__ = end;
      if (end >= 0)
      {
        result = anyNonArrayType(baseType, nullableSpecifier);
        // Because the specifier token always exists on success, its EndPos gives the type's end
        // either way.
        result.Location = new Location(_parsingSource, baseType.StartPos, nullableSpecifier.EndPos);
        __GENERATED_PEG__Memeoize_Res__anyNonArrayType__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyNonArrayType__ < pos)
        __GENERATED_PEG__MaxRollback___anyNonArrayType__ = pos;
      return end;
    }
    #endregion

    #region newArray_2
    /// <summary>
    /// Requires a non-array type, one or more rank specifiers and then a complex initializer.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_2__(int pos, string text, ref Expr result)
    {
      Expr elementType = null;
      List<TypeSpecifier> ranks = null;
      VariableInitializer init = null;

      if (__GENERATED_PEG__Memeoize_Pos__newArray_2__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newArray_2__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__newArray_2__;
        return __GENERATED_PEG__Memeoize_End__newArray_2__;
      }

      int typeEnd = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text, ref elementType);
      int end = -1;
      if (typeEnd >= 0)
      {
        // A new list is made for each parse attempt. The rank variable is reused, and each loop
        // pass adds the value the rank rule just wrote.
        ranks = new List<TypeSpecifier>();
        TypeSpecifier rank = null;
        int count = 0;
        int ranksEnd = typeEnd;
        while (true)
        {
          // The loop ends at the first position where rankSpecifier fails; ranksEnd then marks the
          // end of the last rank that matched.
          int next = __GENERATED_PEG__RULE__rankSpecifier__(ranksEnd, text, ref rank);
          if (next < 0)
            break;
          ranks.Add(rank);
          ranksEnd = next;
          count++;
        }
        // With no rank specifiers, count stays 0 and the rule fails before trying the initializer,
        // leaving a type followed by an initializer to newObject_2.
        int initPos = count < 1 ? -1 : ranksEnd;
        end = initPos < 0 ? -1 : __GENERATED_PEG__RULE__complexInitializer__(initPos, text, ref init);
      }

      __GENERATED_PEG__Memeoize_Pos__newArray_2__ = pos;
      __GENERATED_PEG__Memeoize_End__newArray_2__ = end;
      if (end >= 0)
      {
        result = newArray_2(elementType, ranks, init);
        result.Location = new Location(_parsingSource, elementType.StartPos, init.EndPos);
        __GENERATED_PEG__Memeoize_Res__newArray_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newArray_2__ < pos)
        __GENERATED_PEG__MaxRollback___newArray_2__ = pos;
      return end;
    }
    #endregion

    #region newArray_1
    /// <summary>
    /// Requires a non-array type, '[' right after it, the s rule, a size expression list and ']'.
    /// Then come the s rule, zero or more rank specifiers and an optional complex initializer.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_1__(int pos, string text, ref Expr result)
    {
      Expr elementType = null;
      NToken lbracket = default(NToken);
      list<Expr> sizes = null;
      NToken rbracket = default(NToken);
      List<TypeSpecifier> ranks = null;
      option<VariableInitializer> initializer = null;

      if (__GENERATED_PEG__Memeoize_Pos__newArray_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newArray_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__newArray_1__;
        return __GENERATED_PEG__Memeoize_End__newArray_1__;
      }

      int typeEnd = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text, ref elementType);
      int end = -1;
      if (typeEnd >= 0)
      {
        // No skipping happens between the type and '[', so the bracket must start exactly at
        // typeEnd.
        int lbracketEnd = typeEnd < text.Length && text[typeEnd] == '[' ? typeEnd + 1 : -1;
        if (lbracketEnd >= 0)
        {
          lbracket = new NToken(typeEnd, lbracketEnd);
          int sizesPos = __GENERATED_PEG__RULE__s__(lbracketEnd, text);
          if (sizesPos >= 0)
          {
            int sizesEnd = __GENERATED_PEG__RULE__expressionList__(sizesPos, text, ref sizes);
            if (sizesEnd >= 0)
            {
              int rbracketEnd = sizesEnd < text.Length && text[sizesEnd] == ']' ? sizesEnd + 1 : -1;
              if (rbracketEnd >= 0)
              {
                rbracket = new NToken(sizesEnd, rbracketEnd);
                int ranksPos = __GENERATED_PEG__RULE__s__(rbracketEnd, text);
                if (ranksPos >= 0)
                {
                  // Unlike newArray_2, no minimum count applies here: an empty list is valid after
                  // the sized brackets.
                  ranks = new List<TypeSpecifier>();
                  TypeSpecifier rank = null;
                  int ranksEnd = ranksPos;
                  while (true)
                  {
                    int next = __GENERATED_PEG__RULE__rankSpecifier__(ranksEnd, text, ref rank);
                    if (next < 0)
                      break;
                    ranks.Add(rank);
                    ranksEnd = next;
                  }

                  VariableInitializer init = null;
                  // The initializer is optional. When it is absent, initializer is None and end
                  // falls back to ranksEnd, so the rule still succeeds.
                  int initEnd = __GENERATED_PEG__RULE__complexInitializer__(ranksEnd, text, ref init);
                  if (initEnd >= 0)
                  {
                    initializer = new option<VariableInitializer>.Some(init);
                    end = initEnd;
                  }
                  else
                  {
                    initializer = option<VariableInitializer>.None._N_constant_object;
                    end = ranksEnd;
                  }
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__newArray_1__ = pos;
      __GENERATED_PEG__Memeoize_End__newArray_1__ = end;
      if (end >= 0)
      {
        result = newArray_1(elementType, lbracket, sizes, rbracket, ranks, initializer);
        // The Location ends at end itself, which covers the trailing ranks and the initializer
        // when present.
        result.Location = new Location(_parsingSource, elementType.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__newArray_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newArray_1__ < pos)
        __GENERATED_PEG__MaxRollback___newArray_1__ = pos;
      return end;
    }
    #endregion

    #region expressionList
    /// <summary>
    /// Parses one expression followed by any number of commas, each followed by the s rule and
    /// another expression. The result is a list with no Location.
    /// </summary>
    private int __GENERATED_PEG__RULE__expressionList__(int pos, string text, ref list<Expr> result)
    {
      Expr firstItem = null;
      List<Nemerle.Builtins.Tuple<NToken, Expr>> tail = null;

      if (__GENERATED_PEG__Memeoize_Pos__expressionList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expressionList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__expressionList__;
        return __GENERATED_PEG__Memeoize_End__expressionList__;
      }

      int firstEnd = __GENERATED_PEG__RULE__expression__(pos, text, ref firstItem);
      int end = -1;
      if (firstEnd >= 0)
      {
        // tail collects (comma, expression) pairs after the first item; an empty tail means a
        // single expression.
        tail = new List<Nemerle.Builtins.Tuple<NToken, Expr>>();
        NToken comma = default(NToken);
        Expr item = null;
        int last = firstEnd;
        while (true)
        {
          // The comma must sit exactly at the end of the previous item, and the bounds test stops
          // the loop at the end of input.
          int commaEnd = last < text.Length && text[last] == ',' ? last + 1 : -1;
          int itemEnd = -1;
          if (commaEnd >= 0)
          {
            comma = new NToken(last, commaEnd);
            int itemPos = __GENERATED_PEG__RULE__s__(commaEnd, text);
            itemEnd = itemPos < 0 ? -1 : __GENERATED_PEG__RULE__expression__(itemPos, text, ref item);
          }
          // If a comma matches but no expression follows, the loop stops with last before that
          // comma, leaving it unconsumed. For "a, )" the list ends after "a" and the caller sees
          // ',' next.
          if (itemEnd < 0)
            break;
          // comma and item are reused across passes; each tuple captures their values from this
          // pass.
          tail.Add(new Nemerle.Builtins.Tuple<NToken, Expr>(comma, item));
          last = itemEnd;
        }
        end = last;
      }

      __GENERATED_PEG__Memeoize_Pos__expressionList__ = pos;
      __GENERATED_PEG__Memeoize_End__expressionList__ = end;
      if (end >= 0)
      {
        result = expressionList(firstItem, tail);
        __GENERATED_PEG__Memeoize_Res__expressionList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___expressionList__ < pos)
        __GENERATED_PEG__MaxRollback___expressionList__ = pos;
      return end;
    }
    #endregion

    #region newObject_1
    /// <summary>
    /// Requires a non-array type, '(' right after it, the s rule, an optional argument list, ')',
    /// the s rule and an optional complex initializer.
    /// </summary>
    private int __GENERATED_PEG__RULE__newObject_1__(int pos, string text, ref Expr result)
    {
      Expr objectType = null;
      NToken lparen = default(NToken);
      option<list<FunctionArgument>> arguments = null;
      NToken rparen = default(NToken);
      option<VariableInitializer> initializer = null;

      if (__GENERATED_PEG__Memeoize_Pos__newObject_1__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__newObject_1__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__newObject_1__;
        return __GENERATED_PEG__Memeoize_End__newObject_1__;
      }

      int typeEnd = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text, ref objectType);
      int end = -1;
      if (typeEnd >= 0)
      {
        int lparenEnd = typeEnd < text.Length && text[typeEnd] == '(' ? typeEnd + 1 : -1;
        if (lparenEnd >= 0)
        {
          lparen = new NToken(typeEnd, lparenEnd);
          int argumentsPos = __GENERATED_PEG__RULE__s__(lparenEnd, text);
          if (argumentsPos >= 0)
          {
            list<FunctionArgument> argumentList = null;
            // Arguments are optional: on failure the rule records None and resets argumentsEnd to
            // argumentsPos, so ')' is checked right after "(" and "T()" parses.
            int argumentsEnd = __GENERATED_PEG__RULE__argumentList__(argumentsPos, text, ref argumentList);
            if (argumentsEnd >= 0)
            {
              arguments = new option<list<FunctionArgument>>.Some(argumentList);
            }
            else
            {
              arguments = option<list<FunctionArgument>>.None._N_constant_object;
              argumentsEnd = argumentsPos;
            }

            int rparenEnd = argumentsEnd < text.Length && text[argumentsEnd] == ')' ? argumentsEnd + 1 : -1;
            if (rparenEnd >= 0)
            {
              rparen = new NToken(argumentsEnd, rparenEnd);
              int initPos = __GENERATED_PEG__RULE__s__(rparenEnd, text);
              if (initPos >= 0)
              {
                VariableInitializer init = null;
                // The initializer is optional as well. Without it, end is initPos, which includes
                // what the s rule consumed after ')', unlike newArray_1, which stops at its last
                // rank.
                int initEnd = __GENERATED_PEG__RULE__complexInitializer__(initPos, text, ref init);
                if (initEnd >= 0)
                {
                  initializer = new option<VariableInitializer>.Some(init);
                  end = initEnd;
                }
                else
                {
                  initializer = option<VariableInitializer>.None._N_constant_object;
                  end = initPos;
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__newObject_1__ = pos;
      __GENERATED_PEG__Memeoize_End__newObject_1__ = end;
      if (end >= 0)
      {
        result = newObject_1(objectType, lparen, arguments, rparen, initializer);
        // The Location ends at end, so when there is no initializer it also covers the text
        // consumed after ')'.
        result.Location = new Location(_parsingSource, objectType.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__newObject_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___newObject_1__ < pos)
        __GENERATED_PEG__MaxRollback___newObject_1__ = pos;
      return end;
    }
    #endregion
  }
}
