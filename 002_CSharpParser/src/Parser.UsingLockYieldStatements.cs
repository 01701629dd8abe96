/*
 * Recognises the C# `unsafe`, `yield return`, `yield break`, `using`, `lock` and `unchecked`
 * statements as packrat-style PEG rules, each taking a start position in the source text and
 * returning the end position of its match, or -1 if it fails. Every rule follows the same path: it
 * checks a one-slot memo, matches literal keywords and punctuation character by character, and
 * hands sub-parts to other rules such as S, s, block, expression and embeddedStatement. On success
 * it builds a node through a same-named builder method and, for statements, sets a Location. It
 * then caches the outcome, and on failure it raises a per-rule high-water mark of failed
 * positions. Ordered choices (`yieldStatement`, `resourceAcquisition`) try their first alternative
 * and fall back to the second only if it returns -1.
 */
namespace CSharpParser
{
  public partial class Parser
  {
    #region __GENERATED_PEG__Embedded_Grammar__
    /// <summary>
    /// Matches the keyword `unsafe`, then S, then a block. Returns the position after the block or
    /// -1. The node's Location runs from the keyword's start to the block's EndPos.
    /// </summary>
    private int __GENERATED_PEG__RULE__unsafeStatement__(int pos, string text, ref Statement result)
    {
      Nemerle.Peg.NToken _index_keyword = default(Nemerle.Peg.NToken);
      Statement block = null;
      // One-slot memo: a repeat call at the position last tried returns the cached end without
      // reparsing. The cached node is copied into result only for a cached success, so a cached
      // failure leaves the caller's result untouched. Only the position is compared, not the text.
      if (__GENERATED_PEG__Memeoize_Pos__unsafeStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__unsafeStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__unsafeStatement__;
        return __GENERATED_PEG__Memeoize_End__unsafeStatement__;
      }
      // The bounds test pos + 5 < text.Length makes sure all six characters exist before any is
      // read. For example, with pos = 10 it reads text[10] through text[15] and yields 16, the
      // index just past the keyword.
      int __keyword_res =
        pos + 5 < text.Length
        && text[pos] == 'u'
        && text[pos + 1] == 'n'
        && text[pos + 2] == 's'
        && text[pos + 3] == 'a'
        && text[pos + 4] == 'f'
        && text[pos + 5] == 'e'
          ? pos + 6 : -1;
      // The keyword token is recorded as soon as the literal matches. It is only consumed on
      // overall success, so a later failure just discards it.
      if (__keyword_res >= 0)
        _index_keyword = new Nemerle.Peg.NToken(pos, __keyword_res);
      int index_keyword = -1;
      if (__keyword_res >= 0)
      {
        int index_s = __GENERATED_PEG__RULE__S__(__keyword_res, text);
        // S must succeed right after the keyword before a block is tried. A negative result from
        // either step leaves index_keyword at -1.
        index_keyword = index_s < 0 ? -1 : __GENERATED_PEG__RULE__block__(index_s, text, ref block);
      }
      // The memo is written for both success and failure, so a failed attempt at this position is
      // also not repeated.
      __GENERATED_PEG__Memeoize_Pos__unsafeStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__unsafeStatement__ = index_keyword;
      if (index_keyword >= 0)
      {
        result = unsafeStatement(_index_keyword, block);
        result.Location = new Nemerle.Peg.Location(_parsingSource, _index_keyword.StartPos, block.EndPos);
        // The cached node is the same instance that was returned, so a memo hit hands back that
        // same object.
        __GENERATED_PEG__Memeoize_Res__unsafeStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___unsafeStatement__ < pos)
        __GENERATED_PEG__MaxRollback___unsafeStatement__ = pos;
      return index_keyword;
    }
    
    /// <summary>
    /// Ordered choice between `yield return` and `yield break`, returning whichever matches first.
    /// The return form is tried first. Because both alternatives start with `yield`, the break rule
    /// rescans that keyword itself when the return form fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement__(int pos, string text, ref Statement result)
    {
      Statement statement = null;
      if (__GENERATED_PEG__Memeoize_Pos__yieldStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__yieldStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__yieldStatement__;
        return __GENERATED_PEG__Memeoize_End__yieldStatement__;
      }
      int index_choice;
      // Both alternatives write into the same local statement. Only the alternative whose result
      // is kept matters, because the break rule is called only after the return rule has returned
      // -1.
      int index_yieldStatement_return = __GENERATED_PEG__RULE__yieldStatement_return__(pos, text, ref statement);
      if (index_yieldStatement_return >= 0)
        index_choice = index_yieldStatement_return;
      else
        index_choice = __GENERATED_PEG__RULE__yieldStatement_break__(pos, text, ref statement);
      __GENERATED_PEG__Memeoize_Pos__yieldStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__yieldStatement__ = index_choice;
      if (index_choice >= 0)
      {
        result = statement;
        // The Location is rebuilt from the chosen statement's own StartPos and EndPos, so it spans
        // exactly what the alternative matched.
        result.Location = new Nemerle.Peg.Location(_parsingSource, statement.StartPos, statement.EndPos);
        __GENERATED_PEG__Memeoize_Res__yieldStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___yieldStatement__ < pos)
        __GENERATED_PEG__MaxRollback___yieldStatement__ = pos;
      return index_choice;
    }
    
    /// <summary>
    /// Matches `yield` S `break` S semicolon. On success it returns the position after the
    /// semicolon, and the node's Location runs from the start of `yield` to the end of the
    /// semicolon.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement_break__(int pos, string text, ref Statement result)
    {
      Nemerle.Peg.NToken _index_keyword = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken _index_break = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken semicolon = default(Nemerle.Peg.NToken);
      if (__GENERATED_PEG__Memeoize_Pos__yieldStatement_break__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__yieldStatement_break__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__yieldStatement_break__;
        return __GENERATED_PEG__Memeoize_End__yieldStatement_break__;
      }
      // Five-character literal check: pos + 4 < text.Length guarantees text[pos] through text[pos
      // + 4] exist. A match returns pos + 5.
      int __keyword_res =
        pos + 4 < text.Length
        && text[pos] == 'y'
        && text[pos + 1] == 'i'
        && text[pos + 2] == 'e'
        && text[pos + 3] == 'l'
        && text[pos + 4] == 'd'
          ? pos + 5 : -1;
      if (__keyword_res >= 0)
        _index_keyword = new Nemerle.Peg.NToken(pos, __keyword_res);
      int index_keyword = -1;
      if (__keyword_res >= 0)
      {
        int index_s = __GENERATED_PEG__RULE__S__(__keyword_res, text);
        if (index_s >= 0)
        {
          // `break` is matched at the position S returned, not directly after `yield`, so the
          // separator between the two words is whatever S accepts.
          int __break_res =
            index_s + 4 < text.Length
            && text[index_s] == 'b'
            && text[index_s + 1] == 'r'
            && text[index_s + 2] == 'e'
            && text[index_s + 3] == 'a'
            && text[index_s + 4] == 'k'
              ? index_s + 5 : -1;
          if (__break_res >= 0)
          {
            _index_break = new Nemerle.Peg.NToken(index_s, __break_res);
            int index_s2 = __GENERATED_PEG__RULE__S__(__break_res, text);
            // The semicolon rule starts where the second S ends and stores its token in semicolon,
            // whose EndPos later closes the Location.
            index_keyword = index_s2 < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(index_s2, text, ref semicolon);
          }
        }
      }
      __GENERATED_PEG__Memeoize_Pos__yieldStatement_break__ = pos;
      __GENERATED_PEG__Memeoize_End__yieldStatement_break__ = index_keyword;
      if (index_keyword >= 0)
      {
        result = yieldStatement_break(_index_keyword, _index_break, semicolon);
        result.Location = new Nemerle.Peg.Location(_parsingSource, _index_keyword.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__yieldStatement_break__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___yieldStatement_break__ < pos)
        __GENERATED_PEG__MaxRollback___yieldStatement_break__ = pos;
      return index_keyword;
    }
    
    /// <summary>
    /// Matches `yield` S `return` S expression semicolon. On success it returns the position after
    /// the semicolon.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement_return__(int pos, string text, ref Statement result)
    {
      Nemerle.Peg.NToken _index_keyword = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken _index_return = default(Nemerle.Peg.NToken);
      Expr expression = null;
      Nemerle.Peg.NToken semicolon = default(Nemerle.Peg.NToken);
      if (__GENERATED_PEG__Memeoize_Pos__yieldStatement_return__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__yieldStatement_return__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__yieldStatement_return__;
        return __GENERATED_PEG__Memeoize_End__yieldStatement_return__;
      }
      int __keyword_res =
        pos + 4 < text.Length
        && text[pos] == 'y'
        && text[pos + 1] == 'i'
        && text[pos + 2] == 'e'
        && text[pos + 3] == 'l'
        && text[pos + 4] == 'd'
          ? pos + 5 : -1;
      if (__keyword_res >= 0)
        _index_keyword = new Nemerle.Peg.NToken(pos, __keyword_res);
      int index_keyword = -1;
      if (__keyword_res >= 0)
      {
        int index_s = __GENERATED_PEG__RULE__S__(__keyword_res, text);
        if (index_s >= 0)
        {
          // Six-character check for `return`, anchored at index_s. For example, with index_s = 6
          // it reads text[6] through text[11] and yields 12.
          int __return_res =
            index_s + 5 < text.Length
            && text[index_s] == 'r'
            && text[index_s + 1] == 'e'
            && text[index_s + 2] == 't'
            && text[index_s + 3] == 'u'
            && text[index_s + 4] == 'r'
            && text[index_s + 5] == 'n'
              ? index_s + 6 : -1;
          if (__return_res >= 0)
          {
            _index_return = new Nemerle.Peg.NToken(index_s, __return_res);
            int index_s2 = __GENERATED_PEG__RULE__S__(__return_res, text);
            if (index_s2 >= 0)
            {
              int index_expression = __GENERATED_PEG__RULE__expression__(index_s2, text, ref expression);
              // The semicolon is looked for exactly where expression stopped. No separator rule is
              // called between them.
              index_keyword = index_expression < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(index_expression, text, ref semicolon);
            }
          }
        }
      }
      __GENERATED_PEG__Memeoize_Pos__yieldStatement_return__ = pos;
      __GENERATED_PEG__Memeoize_End__yieldStatement_return__ = index_keyword;
      if (index_keyword >= 0)
      {
        // The builder receives both keyword tokens, the parsed expression and the semicolon token.
        // The Location spans from `yield` to the semicolon's end.
        result = yieldStatement_return(_index_keyword, _index_return, expression, semicolon);
        result.Location = new Nemerle.Peg.Location(_parsingSource, _index_keyword.StartPos, semicolon.EndPos);
        __GENERATED_PEG__Memeoize_Res__yieldStatement_return__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___yieldStatement_return__ < pos)
        __GENERATED_PEG__MaxRollback___yieldStatement_return__ = pos;
      return index_keyword;
    }
    
    /// <summary>
    /// Matches `using` S `(` s resourceAcquisition `)` s embeddedStatement. Returns the end of the
    /// embedded statement or -1. Each step runs only if every earlier step succeeded, and the final
    /// index is that of the embedded statement.
    /// </summary>
    private int __GENERATED_PEG__RULE__usingStatement__(int pos, string text, ref Statement result)
    {
      Nemerle.Peg.NToken _index_keyword = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken _index_bracket_open = default(Nemerle.Peg.NToken);
      object resourceAcquisition = null;
      Nemerle.Peg.NToken _index_bracket_close = default(Nemerle.Peg.NToken);
      Statement embeddedStatement = null;
      if (__GENERATED_PEG__Memeoize_Pos__usingStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__usingStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__usingStatement__;
        return __GENERATED_PEG__Memeoize_End__usingStatement__;
      }
      int __keyword_res =
        pos + 4 < text.Length
        && text[pos] == 'u'
        && text[pos + 1] == 's'
        && text[pos + 2] == 'i'
        && text[pos + 3] == 'n'
        && text[pos + 4] == 'g'
          ? pos + 5 : -1;
      if (__keyword_res >= 0)
        _index_keyword = new Nemerle.Peg.NToken(pos, __keyword_res);
      int index_keyword = -1;
      if (__keyword_res >= 0)
      {
        int index_S = __GENERATED_PEG__RULE__S__(__keyword_res, text);
        if (index_S >= 0)
        {
          // Single-character test for the opening parenthesis. The index_S < text.Length guard
          // means end of input fails instead of throwing.
          int __open_res = index_S < text.Length && text[index_S] == '(' ? index_S + 1 : -1;
          if (__open_res >= 0)
          {
            _index_bracket_open = new Nemerle.Peg.NToken(index_S, __open_res);
            int index_s = __GENERATED_PEG__RULE__s__(__open_res, text);
            if (index_s >= 0)
            {
              // resourceAcquisition yields an untyped object, either a declaration-based or an
              // expression-based node, and it is passed on unchanged to the builder.
              int index_resourceAcquisition = __GENERATED_PEG__RULE__resourceAcquisition__(index_s, text, ref resourceAcquisition);
              if (index_resourceAcquisition >= 0)
              {
                // The closing parenthesis must sit exactly at resourceAcquisition's end. The var
                // alternative stops just before `)` without consuming it, which is what lets this
                // check succeed.
                int __close_res = index_resourceAcquisition < text.Length && text[index_resourceAcquisition] == ')' ? index_resourceAcquisition + 1 : -1;
                if (__close_res >= 0)
                {
                  _index_bracket_close = new Nemerle.Peg.NToken(index_resourceAcquisition, __close_res);
                  int index_s2 = __GENERATED_PEG__RULE__s__(__close_res, text);
                  index_keyword = index_s2 < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(index_s2, text, ref embeddedStatement);
                }
              }
            }
          }
        }
      }
      __GENERATED_PEG__Memeoize_Pos__usingStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__usingStatement__ = index_keyword;
      if (index_keyword >= 0)
      {
        result = usingStatement(_index_keyword, _index_bracket_open, resourceAcquisition, _index_bracket_close, embeddedStatement);
        // embeddedStatement is non-null here because index_keyword can only be non-negative after
        // embeddedStatement succeeded.
        result.Location = new Nemerle.Peg.Location(_parsingSource, _index_keyword.StartPos, embeddedStatement.EndPos);
        __GENERATED_PEG__Memeoize_Res__usingStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___usingStatement__ < pos)
        __GENERATED_PEG__MaxRollback___usingStatement__ = pos;
      return index_keyword;
    }
    
    /// <summary>
    /// Ordered choice for what goes inside `using (...)`: a local variable declaration first,
    /// otherwise a plain expression. It returns the end of whichever matched. Unlike the statement
    /// rules it sets no Location, because its result is typed as object.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition__(int pos, string text, ref object result)
    {
      object acquisition = null;
      if (__GENERATED_PEG__Memeoize_Pos__resourceAcquisition__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__resourceAcquisition__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__resourceAcquisition__;
        return __GENERATED_PEG__Memeoize_End__resourceAcquisition__;
      }
      int index_choice;
      // The declaration alternative is tried first. It only succeeds when `)` follows immediately,
      // so input such as `using (x = y)` that could read as a declaration but is not closed there
      // falls through to the expression alternative.
      int index_resourceAcquisition_var = __GENERATED_PEG__RULE__resourceAcquisition_var__(pos, text, ref acquisition);
      if (index_resourceAcquisition_var >= 0)
        index_choice = index_resourceAcquisition_var;
      else
        index_choice = __GENERATED_PEG__RULE__resourceAcquisition_expr__(pos, text, ref acquisition);
      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition__ = pos;
      __GENERATED_PEG__Memeoize_End__resourceAcquisition__ = index_choice;
      if (index_choice >= 0)
      {
        result = acquisition;
        __GENERATED_PEG__Memeoize_Res__resourceAcquisition__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___resourceAcquisition__ < pos)
        __GENERATED_PEG__MaxRollback___resourceAcquisition__ = pos;
      return index_choice;
    }
    
    /// <summary>
    /// Parses a single expression and wraps it through resourceAcquisition_expr. Its end position
    /// is passed through unchanged, so `)` is left for usingStatement to match.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition_expr__(int pos, string text, ref object result)
    {
      Expr expression = null;
      if (__GENERATED_PEG__Memeoize_Pos__resourceAcquisition_expr__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__resourceAcquisition_expr__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__resourceAcquisition_expr__;
        return __GENERATED_PEG__Memeoize_End__resourceAcquisition_expr__;
      }
      int index_expression = __GENERATED_PEG__RULE__expression__(pos, text, ref expression);
      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition_expr__ = pos;
      __GENERATED_PEG__Memeoize_End__resourceAcquisition_expr__ = index_expression;
      if (index_expression >= 0)
      {
        result = resourceAcquisition_expr(expression);
        __GENERATED_PEG__Memeoize_Res__resourceAcquisition_expr__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___resourceAcquisition_expr__ < pos)
        __GENERATED_PEG__MaxRollback___resourceAcquisition_expr__ = pos;
      return index_expression;
    }
    
    /// <summary>
    /// Parses a local variable declaration and accepts it only when the next character is `)`. That
    /// character is checked but not consumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition_var__(int pos, string text, ref object result)
    {
      Statement localVariableDeclaration = null;
      if (__GENERATED_PEG__Memeoize_Pos__resourceAcquisition_var__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__resourceAcquisition_var__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__resourceAcquisition_var__;
        return __GENERATED_PEG__Memeoize_End__resourceAcquisition_var__;
      }
      int index_localVariableDeclaration = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text, ref localVariableDeclaration);
      if (index_localVariableDeclaration >= 0)
      {
        // Lookahead without consuming: for `var r = f())` where the declaration ends at index 12,
        // it succeeds only if text[12] is `)`, and it still returns 12. The bounds test turns end
        // of input into a failure.
        bool closeFollows = index_localVariableDeclaration < text.Length && text[index_localVariableDeclaration] == ')';
        if (!closeFollows)
          index_localVariableDeclaration = -1;
      }
      __GENERATED_PEG__Memeoize_Pos__resourceAcquisition_var__ = pos;
      __GENERATED_PEG__Memeoize_End__resourceAcquisition_var__ = index_localVariableDeclaration;
      if (index_localVariableDeclaration >= 0)
      {
        result = resourceAcquisition_var(localVariableDeclaration);
        __GENERATED_PEG__Memeoize_Res__resourceAcquisition_var__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___resourceAcquisition_var__ < pos)
        __GENERATED_PEG__MaxRollback___resourceAcquisition_var__ = pos;
      return index_localVariableDeclaration;
    }
    
    /// <summary>
    /// Matches `lock` S `(` s expression `)` s embeddedStatement. This is the same shape as
    /// usingStatement, but the parenthesised part is a plain expression rather than a resource
    /// acquisition.
    /// </summary>
    private int __GENERATED_PEG__RULE__lockStatement__(int pos, string text, ref Statement result)
    {
      Nemerle.Peg.NToken _index_keyword = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken _index_bracket_open = default(Nemerle.Peg.NToken);
      Expr expression = null;
      Nemerle.Peg.NToken _index_bracket_close = default(Nemerle.Peg.NToken);
      Statement embeddedStatement = null;
      if (__GENERATED_PEG__Memeoize_Pos__lockStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__lockStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__lockStatement__;
        return __GENERATED_PEG__Memeoize_End__lockStatement__;
      }
      // Four-character keyword check: pos + 3 < text.Length covers text[pos] through text[pos +
      // 3], and a match yields pos + 4.
      int __keyword_res =
        pos + 3 < text.Length
        && text[pos] == 'l'
        && text[pos + 1] == 'o'
        && text[pos + 2] == 'c'
        && text[pos + 3] == 'k'
          ? pos + 4 : -1;
      if (__keyword_res >= 0)
        _index_keyword = new Nemerle.Peg.NToken(pos, __keyword_res);
      int index_keyword = -1;
      if (__keyword_res >= 0)
      {
        int index_S = __GENERATED_PEG__RULE__S__(__keyword_res, text);
        if (index_S >= 0)
        {
          int __open_res = index_S < text.Length && text[index_S] == '(' ? index_S + 1 : -1;
          if (__open_res >= 0)
          {
            _index_bracket_open = new Nemerle.Peg.NToken(index_S, __open_res);
            int index_s = __GENERATED_PEG__RULE__s__(__open_res, text);
            if (index_s >= 0)
            {
              int index_expression = __GENERATED_PEG__RULE__expression__(index_s, text, ref expression);
              if (index_expression >= 0)
              {
                // The closing parenthesis is expected right at the expression's end. No whitespace
                // rule runs between the expression and `)`.
                int __close_res = index_expression < text.Length && text[index_expression] == ')' ? index_expression + 1 : -1;
                if (__close_res >= 0)
                {
                  _index_bracket_close = new Nemerle.Peg.NToken(index_expression, __close_res);
                  int index_s2 = __GENERATED_PEG__RULE__s__(__close_res, text);
                  index_keyword = index_s2 < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(index_s2, text, ref embeddedStatement);
                }
              }
            }
          }
        }
      }
      __GENERATED_PEG__Memeoize_Pos__lockStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__lockStatement__ = index_keyword;
      if (index_keyword >= 0)
      {
        result = lockStatement(_index_keyword, _index_bracket_open, expression, _index_bracket_close, embeddedStatement);
        // The Location spans from `lock` to the end of the embedded statement, so it covers the
        // whole locked body.
        result.Location = new Nemerle.Peg.Location(_parsingSource, _index_keyword.StartPos, embeddedStatement.EndPos);
        __GENERATED_PEG__Memeoize_Res__lockStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___lockStatement__ < pos)
        __GENERATED_PEG__MaxRollback___lockStatement__ = pos;
      return index_keyword;
    }
    
    /// <summary>
    /// Matches the keyword `unchecked`, then S, then a block. This mirrors unsafeStatement with a
    /// nine-character keyword.
    /// </summary>
    private int __GENERATED_PEG__RULE__uncheckedStatement__(int pos, string text, ref Statement result)
    {
      Nemerle.Peg.NToken _index_keyword = default(Nemerle.Peg.NToken);
      Statement block = null;
      if (__GENERATED_PEG__Memeoize_Pos__uncheckedStatement__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__uncheckedStatement__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__uncheckedStatement__;
        return __GENERATED_PEG__Memeoize_End__uncheckedStatement__;
      }
      // The bounds test pos + 8 < text.Length covers all nine characters. For example, with pos =
      // 0 it reads text[0] through text[8] and yields 9.
      int __keyword_res =
        pos + 8 < text.Length
        && text[pos] == 'u'
        && text[pos + 1] == 'n'
        && text[pos + 2] == 'c'
        && text[pos + 3] == 'h'
        && text[pos + 4] == 'e'
        && text[pos + 5] == 'c'
        && text[pos + 6] == 'k'
        && text[pos + 7] == 'e'
        && text[pos + 8] == 'd'
          ? pos + 9 : -1;
      if (__keyword_res >= 0)
        _index_keyword = new Nemerle.Peg.NToken(pos, __keyword_res);
      int index_keyword = -1;
      if (__keyword_res >= 0)
      {
        int index_s = __GENERATED_PEG__RULE__S__(__keyword_res, text);
        index_keyword = index_s < 0 ? -1 : __GENERATED_PEG__RULE__block__(index_s, text, ref block);
      }
      __GENERATED_PEG__Memeoize_Pos__uncheckedStatement__ = pos;
      __GENERATED_PEG__Memeoize_End__uncheckedStatement__ = index_keyword;
      if (index_keyword >= 0)
      {
        result = uncheckedStatement(_index_keyword, block);
        // The Location runs from the keyword's start to the block's EndPos. block is set only
        // after the block rule succeeds.
        result.Location = new Nemerle.Peg.Location(_parsingSource, _index_keyword.StartPos, block.EndPos);
        __GENERATED_PEG__Memeoize_Res__uncheckedStatement__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___uncheckedStatement__ < pos)
        __GENERATED_PEG__MaxRollback___uncheckedStatement__ = pos;
      return index_keyword;
    }
    #endregion
  }
}
