/*
 * Recognizes the bodies of some C# preprocessor directives in a string: warning, error, three
 * forms of line, and undef. Each rule takes a start index and returns the index just past its
 * match, or -1 on failure. Rules chain by feeding one result into the next, treating -1 as failure
 * or, for optional parts, falling back to the earlier index. Each directive rule ends with the
 * same check: a line terminator (CR, LF, CRLF, U+2028 or U+2029), the comment rule, or the end of
 * the text must follow. That check does not move the returned index, so callers see the directive
 * end just before the terminator or comment.
 */
namespace CSharpParser
{
  public partial class PreParser
  {
    /// <summary>
    /// Matches "warning" with an optional message; if either the S rule or the message rule fails,
    /// end falls back to the index right after the keyword, so a bare "warning" followed by a
    /// newline still succeeds.
    /// </summary>
    private int __GENERATED_PEG__RULE__warningDirective__(int pos, string text)
    {
      int cursor = -1;
      // Testing the length first keeps the character comparisons from indexing past the end of the
      // text.
      if (pos + 7 <= text.Length
          && text[pos] == 'w'
          && text[pos + 1] == 'a'
          && text[pos + 2] == 'r'
          && text[pos + 3] == 'n'
          && text[pos + 4] == 'i'
          && text[pos + 5] == 'n'
          && text[pos + 6] == 'g')
        cursor = pos + 7;

      if (cursor < 0)
        return -1;

      int afterSpace = __GENERATED_PEG__RULE__S__(cursor, text);
      int afterMessage = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__message__(afterSpace, text);
      // When the S rule succeeds but the message rule fails, end is the index after the keyword,
      // not afterSpace, so the line-end check below runs on whatever the S rule had matched.
      int end = afterMessage < 0 ? cursor : afterMessage;

      // The terminator test is a lookahead: lineEnd only decides success or failure, and the
      // method returns end, leaving the terminator unconsumed for the caller.
      int lineEnd = -1;
      int next = end;
      if (next < text.Length)
      {
        char c = text[next];
        next++;
        // A lone CR and a CRLF pair both count; the LF only pushes lineEnd one further, which the
        // return value ignores.
        if (c == '\r')
        {
          lineEnd = next;
          if (next < text.Length && text[next] == '\n')
            lineEnd = next + 1;
        }
        else if (c == '\n' || c == '\u2028' || c == '\u2029')
          lineEnd = next;
      }
      if (lineEnd < 0)
      {
        // Without a terminator, a comment starting at end also closes the line; failing that, the
        // directive is accepted only when end is exactly the text length.
        lineEnd = __GENERATED_PEG__RULE__comment__(end, text);
        if (lineEnd < 0)
          lineEnd = end < text.Length ? -1 : end;
      }
      return lineEnd < 0 ? -1 : end;
    }

    /// <summary>
    /// Same shape as the warning rule with the keyword "error", including the optional message and
    /// the fallback to the index after the keyword.
    /// </summary>
    private int __GENERATED_PEG__RULE__errorDirective__(int pos, string text)
    {
      int cursor = -1;
      if (pos + 5 <= text.Length
          && text[pos] == 'e'
          && text[pos + 1] == 'r'
          && text[pos + 2] == 'r'
          && text[pos + 3] == 'o'
          && text[pos + 4] == 'r')
        cursor = pos + 5;

      if (cursor < 0)
        return -1;

      int afterSpace = __GENERATED_PEG__RULE__S__(cursor, text);
      int afterMessage = afterSpace < 0 ? -1 : __GENERATED_PEG__RULE__message__(afterSpace, text);
      int end = afterMessage < 0 ? cursor : afterMessage;

      int lineEnd = -1;
      int next = end;
      if (next < text.Length)
      {
        char c = text[next];
        next++;
        if (c == '\r')
        {
          lineEnd = next;
          if (next < text.Length && text[next] == '\n')
            lineEnd = next + 1;
        }
        else if (c == '\n' || c == '\u2028' || c == '\u2029')
          lineEnd = next;
      }
      if (lineEnd < 0)
      {
        lineEnd = __GENERATED_PEG__RULE__comment__(end, text);
        if (lineEnd < 0)
          lineEnd = end < text.Length ? -1 : end;
      }
      return lineEnd < 0 ? -1 : end;
    }

    /// <summary>
    /// Matches "line", the S rule, "default", then the s rule, every step required; the line-hidden
    /// and line-number rules recheck the same "line" prefix from pos, so a caller can try them in
    /// turn at one index.
    /// </summary>
    private int __GENERATED_PEG__RULE__lineDefaultDirective__(int pos, string text)
    {
      int cursor = -1;
      if (pos + 4 <= text.Length
          && text[pos] == 'l'
          && text[pos + 1] == 'i'
          && text[pos + 2] == 'n'
          && text[pos + 3] == 'e')
        cursor = pos + 4;

      if (cursor < 0)
        return -1;

      int afterSpace = __GENERATED_PEG__RULE__S__(cursor, text);
      if (afterSpace < 0)
        return -1;

      int afterKeyword = -1;
      if (afterSpace + 7 <= text.Length
          && text[afterSpace] == 'd'
          && text[afterSpace + 1] == 'e'
          && text[afterSpace + 2] == 'f'
          && text[afterSpace + 3] == 'a'
          && text[afterSpace + 4] == 'u'
          && text[afterSpace + 5] == 'l'
          && text[afterSpace + 6] == 't')
        afterKeyword = afterSpace + 7;

      if (afterKeyword < 0)
        return -1;

      // The s rule's result becomes the directive's end, so the line-end check starts after it.
      int end = __GENERATED_PEG__RULE__s__(afterKeyword, text);
      if (end < 0)
        return -1;

      int lineEnd = -1;
      int next = end;
      if (next < text.Length)
      {
        char c = text[next];
        next++;
        if (c == '\r')
        {
          lineEnd = next;
          if (next < text.Length && text[next] == '\n')
            lineEnd = next + 1;
        }
        else if (c == '\n' || c == '\u2028' || c == '\u2029')
          lineEnd = next;
      }
      if (lineEnd < 0)
      {
        lineEnd = __GENERATED_PEG__RULE__comment__(end, text);
        if (lineEnd < 0)
          lineEnd = end < text.Length ? -1 : end;
      }
      return lineEnd < 0 ? -1 : end;
    }

    /// <summary>
    /// Same as the line-default rule with "hidden" in place of "default"; the keyword length check
    /// is 6 instead of 7.
    /// </summary>
    private int __GENERATED_PEG__RULE__lineHiddenDirective__(int pos, string text)
    {
      int cursor = -1;
      if (pos + 4 <= text.Length
          && text[pos] == 'l'
          && text[pos + 1] == 'i'
          && text[pos + 2] == 'n'
          && text[pos + 3] == 'e')
        cursor = pos + 4;

      if (cursor < 0)
        return -1;

      int afterSpace = __GENERATED_PEG__RULE__S__(cursor, text);
      if (afterSpace < 0)
        return -1;

      int afterKeyword = -1;
      if (afterSpace + 6 <= text.Length
          && text[afterSpace] == 'h'
          && text[afterSpace + 1] == 'i'
          && text[afterSpace + 2] == 'd'
          && text[afterSpace + 3] == 'd'
          && text[afterSpace + 4] == 'e'
          && text[afterSpace + 5] == 'n')
        afterKeyword = afterSpace + 6;

      if (afterKeyword < 0)
        return -1;

      int end = __GENERATED_PEG__RULE__s__(afterKeyword, text);
      if (end < 0)
        return -1;

      int lineEnd = -1;
      int next = end;
      if (next < text.Length)
      {
        char c = text[next];
        next++;
        if (c == '\r')
        {
          lineEnd = next;
          if (next < text.Length && text[next] == '\n')
            lineEnd = next + 1;
        }
        else if (c == '\n' || c == '\u2028' || c == '\u2029')
          lineEnd = next;
      }
      if (lineEnd < 0)
      {
        lineEnd = __GENERATED_PEG__RULE__comment__(end, text);
        if (lineEnd < 0)
          lineEnd = end < text.Length ? -1 : end;
      }
      return lineEnd < 0 ? -1 : end;
    }

    /// <summary>
    /// Matches "line", the S rule, one or more decimal digits, the s rule, an optional quoted file
    /// name, the s rule again, then the line-end lookahead.
    /// </summary>
    private int __GENERATED_PEG__RULE__lineNumberDirective__(int pos, string text)
    {
      int cursor = -1;
      if (pos + 4 <= text.Length
          && text[pos] == 'l'
          && text[pos + 1] == 'i'
          && text[pos + 2] == 'n'
          && text[pos + 3] == 'e')
        cursor = pos + 4;

      if (cursor < 0)
        return -1;

      int afterSpace = __GENERATED_PEG__RULE__S__(cursor, text);
      if (afterSpace < 0)
        return -1;

      int afterDigits = -1;
      int digit = afterSpace;
      // The first digit is required; the loop then takes the rest greedily, so for "42 x" starting
      // at '4', afterDigits becomes the index of the space.
      if (digit < text.Length && text[digit] >= '0' && text[digit] <= '9')
      {
        digit++;
        afterDigits = digit;
        while (digit < text.Length && text[digit] >= '0' && text[digit] <= '9')
        {
          digit++;
          afterDigits = digit;
        }
      }

      if (afterDigits < 0)
        return -1;

      int beforeFileName = __GENERATED_PEG__RULE__s__(afterDigits, text);
      if (beforeFileName < 0)
        return -1;

      int afterFileName = __GENERATED_PEG__RULE__fileName__(beforeFileName, text);
      if (afterFileName < 0)
        afterFileName = beforeFileName;

      int end = __GENERATED_PEG__RULE__s__(afterFileName, text);
      if (end < 0)
        return -1;

      int lineEnd = -1;
      int next = end;
      if (next < text.Length)
      {
        char c = text[next];
        next++;
        if (c == '\r')
        {
          lineEnd = next;
          if (next < text.Length && text[next] == '\n')
            lineEnd = next + 1;
        }
        else if (c == '\n' || c == '\u2028' || c == '\u2029')
          lineEnd = next;
      }
      if (lineEnd < 0)
      {
        lineEnd = __GENERATED_PEG__RULE__comment__(end, text);
        if (lineEnd < 0)
          lineEnd = end < text.Length ? -1 : end;
      }
      return lineEnd < 0 ? -1 : end;
    }

    /// <summary>
    /// Matches a double-quoted name that cannot span lines: after the opening quote it scans until
    /// CR, LF, a quote, U+2028, U+2029 or end of text, and succeeds only if that stop is a closing
    /// quote; the returned index is past that quote, and a backslash gets no special treatment.
    /// </summary>
    private int __GENERATED_PEG__RULE__fileName__(int pos, string text)
    {
      if (!(pos < text.Length && text[pos] == '"'))
        return -1;

      int cursor = pos + 1;
      while (true)
      {
        bool stop = false;
        if (cursor < text.Length)
        {
          char c = text[cursor];
          stop = c == '\r' || c == '\n' || c == '"' || c == '\u2028' || c == '\u2029';
        }
        if (stop || cursor >= text.Length)
          break;
        cursor++;
      }

      // An unterminated name, such as a quote followed by text up to a newline or the end of
      // input, fails the whole rule instead of matching a prefix.
      if (cursor < text.Length && text[cursor] == '"')
        return cursor + 1;
      return -1;
    }

    /// <summary>
    /// Matches "undef", the S rule, and a symbol, each required, then the shared line-end lookahead
    /// at the index the symbol rule returns.
    /// </summary>
    private int __GENERATED_PEG__RULE__undefDirective__(int pos, string text)
    {
      int cursor = -1;
      if (pos + 5 <= text.Length
          && text[pos] == 'u'
          && text[pos + 1] == 'n'
          && text[pos + 2] == 'd'
          && text[pos + 3] == 'e'
          && text[pos + 4] == 'f')
        cursor = pos + 5;

      if (cursor < 0)
        return -1;

      int afterSpace = __GENERATED_PEG__RULE__S__(cursor, text);
      if (afterSpace < 0)
        return -1;

      int end = __GENERATED_PEG__RULE__symbol__(afterSpace, text);
      if (end < 0)
        return -1;

      int lineEnd = -1;
      int next = end;
      if (next < text.Length)
      {
        char c = text[next];
        next++;
        if (c == '\r')
        {
          lineEnd = next;
          if (next < text.Length && text[next] == '\n')
            lineEnd = next + 1;
        }
        else if (c == '\n' || c == '\u2028' || c == '\u2029')
          lineEnd = next;
      }
      if (lineEnd < 0)
      {
        lineEnd = __GENERATED_PEG__RULE__comment__(end, text);
        if (lineEnd < 0)
          lineEnd = end < text.Length ? -1 : end;
      }
      return lineEnd < 0 ? -1 : end;
    }

    /// <summary>
    /// A symbol is an identifierBody match followed by the s rule, so the index it returns already
    /// includes whatever the s rule consumed after the name.
    /// </summary>
    private int __GENERATED_PEG__RULE__symbol__(int pos, string text)
    {
      int pos1 = __GENERATED_PEG__RULE__identifierBody__(pos, text);
      return pos1 < 0 ? -1 : __GENERATED_PEG__RULE__s__(pos1, text);
    }
  }
}
