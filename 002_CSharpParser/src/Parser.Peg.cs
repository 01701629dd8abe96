/*
 * Recognises C# expression syntax by ordered-choice, backtracking matching over a source string.
 * Every rule takes a start position and the text, and returns either the position just past what
 * it consumed or -1 on failure. Callers chain rules by feeding each result into the next and stop
 * at the first -1. No state is kept between calls, so a failed attempt needs no undo: the caller
 * just keeps its earlier position. Expression rules nest from prefix operators through postfix and
 * member access, then call and indexer suffixes, down to the primary alternatives, and the block
 * rules let anonymous methods reach statements.
 */
namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Tried in array order by MatchAnyLiteral, which stops at the first literal that matches, so a
    /// name that is a prefix of a later one in the list would hide it.
    /// </summary>
    private static readonly string[] PredefinedTypeNames =
    {
      "bool", "byte", "char", "decimal", "double", "dynamic", "float", "int", "long",
      "object", "sbyte", "short", "string", "uint", "ulong", "ushort", "void"
    };

    /// <summary>
    /// Returns the index after the character, or -1 at the end of the text or on a mismatch; a pos
    /// equal to text.Length fails instead of throwing.
    /// </summary>
    private static int MatchChar(int pos, string text, char expected)
    {
      if (pos < text.Length && text[pos] == expected)
        return pos + 1;
      return -1;
    }

    private static int MatchLiteral(int pos, string text, string literal)
    {
      // Checking the length first keeps the loop from indexing past the end of text; an empty
      // literal matches anywhere and returns pos unchanged.
      if (pos + literal.Length > text.Length)
        return -1;
      for (int i = 0; i < literal.Length; i++)
      {
        if (text[pos + i] != literal[i])
          return -1;
      }
      return pos + literal.Length;
    }

    /// <summary>
    /// Ordered choice over literals, with the first success winning: at "-&gt;x" with "-&gt;"
    /// listed before ".", the result is pos + 2.
    /// </summary>
    private static int MatchAnyLiteral(int pos, string text, params string[] literals)
    {
      foreach (string literal in literals)
      {
        int result = MatchLiteral(pos, text, literal);
        if (result >= 0)
          return result;
      }
      return -1;
    }

    /// <summary>
    /// Matches one keyword from the list and then requires the S rule to succeed at the position
    /// after it.
    /// </summary>
    private int __GENERATED_PEG__RULE__predefinedType__(int pos, string text)
    {
      int __res__ = MatchAnyLiteral(pos, text, PredefinedTypeNames);
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__S__(__res__, text);
    }

    private int __GENERATED_PEG__RULE__typeTestingOperator__(int pos, string text)
    {
      int __res__ = MatchAnyLiteral(pos, text, "as", "is");
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__S__(__res__, text);
    }

    /// <summary>
    /// Looks at no more than two characters and decides by the first. A single &amp;, &lt;, &gt;, |
    /// or arithmetic sign stands alone, while the doubled or '=' forms take two characters. '!' and
    /// '=' succeed only as != and ==, and '?' only as ??. Example: at "&lt;=b" the following
    /// character is '=', so the result is pos + 2 before the s rule runs.
    /// </summary>
    private int __GENERATED_PEG__RULE__binaryOperator__(int pos, string text)
    {
      int __res__ = -1;
      if (pos < text.Length)
      {
        char __peg__char__ = text[pos];
        int next = pos + 1;
        // The '\0' is only a filler; every use of following is guarded by hasFollowing, so a real
        // NUL in the text is not mistaken for the end of the text.
        char following = next < text.Length ? text[next] : '\0';
        bool hasFollowing = next < text.Length;
        switch (__peg__char__)
        {
          case '&':
            __res__ = hasFollowing && following == '&' ? next + 1 : next;
            break;
          case '<':
            __res__ = hasFollowing && (following == '<' || following == '=') ? next + 1 : next;
            break;
          case '>':
            __res__ = hasFollowing && (following == '=' || following == '>') ? next + 1 : next;
            break;
          case '|':
            __res__ = hasFollowing && following == '|' ? next + 1 : next;
            break;
          case '!':
          case '=':
            __res__ = hasFollowing && following == '=' ? next + 1 : -1;
            break;
          case '?':
            __res__ = hasFollowing && following == '?' ? next + 1 : -1;
            break;
          case '%':
          case '*':
          case '+':
          case '-':
          case '/':
          case '^':
            __res__ = next;
            break;
        }
      }
      // Any character without a case leaves __res__ at -1, so the s rule is not reached.
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__res__, text);
    }

    /// <summary>
    /// Takes zero or more prefix or cast operators, trying prefixOperator before castOperator at
    /// each step. It then requires one postfix expression at the final position.
    /// </summary>
    private int __GENERATED_PEG__RULE__prefixExpression__(int pos, string text)
    {
      int __pos__ = pos;
      while (true)
      {
        int __res__ = __GENERATED_PEG__RULE__prefixOperator__(__pos__, text);
        if (__res__ < 0)
          __res__ = __GENERATED_PEG__RULE__castOperator__(__pos__, text);
        if (__res__ < 0)
          break;
        __pos__ = __res__;
      }
      return __pos__ < 0 ? -1 : __GENERATED_PEG__RULE__postfixExpression__(__pos__, text);
    }

    /// <summary>
    /// A member expression followed by any number of "++" or "--", each matched from where the
    /// previous one ended.
    /// </summary>
    private int __GENERATED_PEG__RULE__postfixExpression__(int pos, string text)
    {
      int __res__ = __GENERATED_PEG__RULE__memberExpression__(pos, text);
      if (__res__ < 0)
        return -1;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__postfixOperator__(__res__, text);
        if (next < 0)
          break;
        __res__ = next;
      }
      return __res__;
    }

    private int __GENERATED_PEG__RULE__postfixOperator__(int pos, string text)
    {
      int __res__ = MatchAnyLiteral(pos, text, "++", "--");
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__res__, text);
    }

    /// <summary>
    /// Each loop step needs both a member operator and a following call or indexer expression. If
    /// the second part fails, next becomes -1 and the loop stops with __res__ still before the
    /// operator, so for "a." the match ends after "a".
    /// </summary>
    private int __GENERATED_PEG__RULE__memberExpression__(int pos, string text)
    {
      int __res__ = __GENERATED_PEG__RULE__callOrIndexerExpression__(pos, text);
      if (__res__ < 0)
        return -1;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__memberOperator__(__res__, text);
        if (next >= 0)
          next = __GENERATED_PEG__RULE__callOrIndexerExpression__(next, text);
        if (next < 0)
          break;
        __res__ = next;
      }
      return __res__;
    }

    private int __GENERATED_PEG__RULE__memberOperator__(int pos, string text)
    {
      int __res__ = MatchAnyLiteral(pos, text, "->", ".");
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__s__(__res__, text);
    }

    /// <summary>
    /// At each suffix step, indexer arguments are tried before call arguments, which allows chains
    /// such as x[0](1)[2].
    /// </summary>
    private int __GENERATED_PEG__RULE__callOrIndexerExpression__(int pos, string text)
    {
      int __res__ = __GENERATED_PEG__RULE__otherExpression__(pos, text);
      if (__res__ < 0)
        return -1;
      while (true)
      {
        // Choice
        int next = __GENERATED_PEG__RULE__indexerArguments__(__res__, text);
        if (next < 0)
          next = __GENERATED_PEG__RULE__callArguments__(__res__, text);
        if (next < 0)
          break;
        __res__ = next;
      }
      return __res__;
    }

    /// <summary>
    /// The argument list is optional, so "()" matches. If the list fails, the position stays just
    /// after '(' and s, and the ')' must appear there.
    /// </summary>
    private int __GENERATED_PEG__RULE__callArguments__(int pos, string text)
    {
      int __res__ = MatchChar(pos, text, '(');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      if (__res__ >= 0)
      {
        int list = __GENERATED_PEG__RULE__argumentList__(__res__, text);
        if (list >= 0)
          __res__ = list;
      }
      if (__res__ >= 0)
        __res__ = MatchChar(__res__, text, ')');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      return __res__;
    }

    /// <summary>
    /// One or more arguments separated by commas, with s after each comma. A comma that is not
    /// followed by an argument is left unconsumed: for "a, )" the loop breaks with the position
    /// before the comma.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentList__(int pos, string text)
    {
      int __res__ = __GENERATED_PEG__RULE__argument__(pos, text);
      if (__res__ < 0)
        return -1;
      while (true)
      {
        int next = MatchChar(__res__, text, ',');
        if (next >= 0)
          next = __GENERATED_PEG__RULE__s__(next, text);
        if (next >= 0)
          next = __GENERATED_PEG__RULE__argument__(next, text);
        if (next < 0)
          break;
        __res__ = next;
      }
      return __res__;
    }

    /// <summary>
    /// The argument name and the out/ref modifier are both optional; falling back to pos lets the
    /// modifier and the expression start at the original position.
    /// </summary>
    private int __GENERATED_PEG__RULE__argument__(int pos, string text)
    {
      // Option
      int __res__ = __GENERATED_PEG__RULE__argumentName__(pos, text);
      if (__res__ < 0)
        __res__ = pos;
      if (__res__ < 0)
        return -1;
      // Option
      int modifier = __GENERATED_PEG__RULE__argumentModfier__(__res__, text);
      if (modifier >= 0)
        __res__ = modifier;
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__expression__(__res__, text);
    }

    private int __GENERATED_PEG__RULE__argumentModfier__(int pos, string text)
    {
      int __res__ = MatchAnyLiteral(pos, text, "out", "ref");
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__S__(__res__, text);
    }

    /// <summary>
    /// Rejecting a second ':' keeps text such as "x::y" from being read as an argument named x.
    /// </summary>
    private int __GENERATED_PEG__RULE__argumentName__(int pos, string text)
    {
      int __res__ = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (__res__ >= 0)
        __res__ = MatchChar(__res__, text, ':');
      if (__res__ < 0)
        return -1;
      // Not followed by a second ':'
      if (MatchChar(__res__, text, ':') >= 0)
        return -1;
      return __GENERATED_PEG__RULE__s__(__res__, text);
    }

    private int __GENERATED_PEG__RULE__indexerArguments__(int pos, string text)
    {
      int __res__ = MatchChar(pos, text, '[');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      if (__res__ >= 0)
      {
        int list = __GENERATED_PEG__RULE__argumentList__(__res__, text);
        if (list >= 0)
          __res__ = list;
      }
      if (__res__ >= 0)
        __res__ = MatchChar(__res__, text, ']');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      return __res__;
    }

    /// <summary>
    /// Alternatives are tried from the same pos in this order, and the first success wins. An
    /// earlier alternative that matches therefore hides any later one, so reordering changes what
    /// is parsed.
    /// </summary>
    private int __GENERATED_PEG__RULE__otherExpression__(int pos, string text)
    {
      // Choice
      int __res__ = __GENERATED_PEG__RULE__queryExpression__(pos, text);
      if (__res__ < 0)
      {
        __res__ = __GENERATED_PEG__RULE__simpleName__(pos, text);
        if (__res__ < 0)
        {
          __res__ = __GENERATED_PEG__RULE__literalExpression__(pos, text);
          if (__res__ < 0)
          {
            __res__ = __GENERATED_PEG__RULE__parenthesizedExpression__(pos, text);
            if (__res__ < 0)
            {
              __res__ = __GENERATED_PEG__RULE__thisAccess__(pos, text);
              if (__res__ < 0)
              {
                __res__ = __GENERATED_PEG__RULE__baseAccess__(pos, text);
                if (__res__ < 0)
                {
                  __res__ = __GENERATED_PEG__RULE__predefinedAccess__(pos, text);
                  if (__res__ < 0)
                  {
                    __res__ = __GENERATED_PEG__RULE__newExpression__(pos, text);
                    if (__res__ < 0)
                    {
                      __res__ = __GENERATED_PEG__RULE__typeofExpression__(pos, text);
                      if (__res__ < 0)
                      {
                        __res__ = __GENERATED_PEG__RULE__checkedExpression__(pos, text);
                        if (__res__ < 0)
                        {
                          __res__ = __GENERATED_PEG__RULE__uncheckedExpression__(pos, text);
                          if (__res__ < 0)
                          {
                            __res__ = __GENERATED_PEG__RULE__defaultValueExpression__(pos, text);
                            if (__res__ < 0)
                            {
                              __res__ = __GENERATED_PEG__RULE__anonymousMethodExpression__(pos, text);
                              if (__res__ < 0)
                              {
                                __res__ = __GENERATED_PEG__RULE__sizeofExpression__(pos, text);
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      return __res__;
    }

    /// <summary>
    /// The sequence is "sizeof", S, '(', s, a type, ')', s; a failure at any step gives -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__sizeofExpression__(int pos, string text)
    {
      int __res__ = MatchLiteral(pos, text, "sizeof");
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__S__(__res__, text);
      if (__res__ >= 0)
        __res__ = MatchChar(__res__, text, '(');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__anyType__(__res__, text);
      if (__res__ >= 0)
        __res__ = MatchChar(__res__, text, ')');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      return __res__;
    }

    /// <summary>
    /// "delegate" and S are required and the explicit signature is optional, after which a block
    /// must follow.
    /// </summary>
    private int __GENERATED_PEG__RULE__anonymousMethodExpression__(int pos, string text)
    {
      int __res__ = MatchLiteral(pos, text, "delegate");
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__S__(__res__, text);
      if (__res__ < 0)
        return -1;
      // Option
      int signature = __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(__res__, text);
      if (signature >= 0)
        __res__ = signature;
      return __res__ < 0 ? -1 : __GENERATED_PEG__RULE__block__(__res__, text);
    }

    /// <summary>
    /// An empty "{}" succeeds because a failing statement list leaves the position right after '{'
    /// and s.
    /// </summary>
    private int __GENERATED_PEG__RULE__block__(int pos, string text)
    {
      int __res__ = MatchChar(pos, text, '{');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      if (__res__ >= 0)
      {
        int statements = __GENERATED_PEG__RULE__statementList__(__res__, text);
        if (statements >= 0)
          __res__ = statements;
      }
      if (__res__ >= 0)
        __res__ = MatchChar(__res__, text, '}');
      if (__res__ >= 0)
        __res__ = __GENERATED_PEG__RULE__s__(__res__, text);
      return __res__;
    }

    /// <summary>
    /// Repeats the statement rule until it fails. It returns -1 when no statement matched, so
    /// callers such as block can treat the list as optional.
    /// </summary>
    private int __GENERATED_PEG__RULE__statementList__(int pos, string text)
    {
      int __pos__ = pos;
      int __cnt__ = 0;
      while (true)
      {
        int __res__ = __GENERATED_PEG__RULE__statement__(__pos__, text);
        if (__res__ < 0)
          break;
        __cnt__ += 1;
        __pos__ = __res__;
      }
      return __cnt__ < 1 ? -1 : __pos__;
    }

    /// <summary>
    /// Tries a labeled statement, then a declaration statement, then an embedded statement, all
    /// from the same pos, and the first success wins.
    /// </summary>
    private int __GENERATED_PEG__RULE__statement__(int pos, string text)
    {
      // Choice
      int __res__ = __GENERATED_PEG__RULE__labeledStatement__(pos, text);
      if (__res__ < 0)
      {
        __res__ = __GENERATED_PEG__RULE__declarationStatement__(pos, text);
        if (__res__ < 0)
        {
          __res__ = __GENERATED_PEG__RULE__embeddedStatement__(pos, text);
        }
      }
      return __res__;
    }
  }
}
