/*
 * Parses the timed `after ( time )` event of a state chart with hand-written PEG rules.
 * timed_after_event matches the keyword and the parentheses and hands the inner text to time_expr,
 * which tries simple_time_expr and then full_time_expr; full_time_expr accepts the span found by
 * the time_tokens state machine. Each rule returns the end offset of its match or -1, and writes
 * its value through the ref parameter only on success. Rules keep a one-slot memo of their last
 * start position, end and result, and a failed position raises that rule's MaxRollback field when
 * it is further along.
 */
#pragma warning disable 162
using Nemerle.Peg;

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    #region Rules

    #region timed_after_event


    private int __GENERATED_PEG__RULE__timed_after_event__(int pos, string text,  ref TransitionEvent result)
    {
      // A memo hit returns the stored end even when it is -1, but copies the stored result only
      // for a past success, so a cached failure leaves the caller's result untouched.
      if (__GENERATED_PEG__Memeoize_Pos__timed_after_event__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__timed_after_event__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__timed_after_event__;
        return __GENERATED_PEG__Memeoize_End__timed_after_event__;
      }

      NToken afterToken = default(NToken);
      NToken openToken = default(NToken);
      TimedExpr timeExpr = null;
      NToken closeToken = default(NToken);

      // ("after" s '(' s time_expr ')' s)
      const string keyword = "after";
      // The length check comes first so CompareOrdinal never reads past the end of text; the match
      // is ordinal and therefore case-sensitive.
      int keywordEnd = pos + keyword.Length <= text.Length && string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0
        ? pos + keyword.Length
        : -1;

      int end = -1;
      // Each later step runs only if the one before it matched, so any failure leaves end at -1.
      if (keywordEnd >= 0)
      {
        afterToken = new NToken(pos, keywordEnd);

        // s
        int openPos = __GENERATED_PEG__RULE__s__(keywordEnd, text);

        // '('
        if (openPos >= 0 && openPos < text.Length && text[openPos] == '(')
        {
          openToken = new NToken(openPos, openPos + 1);

          // s
          int exprPos = __GENERATED_PEG__RULE__s__(openPos + 1, text);
          if (exprPos >= 0)
          {
            // time_expr
            int closePos = __GENERATED_PEG__RULE__time_expr__(exprPos, text, ref timeExpr);

            // ')'
            if (closePos >= 0 && closePos < text.Length && text[closePos] == ')')
            {
              closeToken = new NToken(closePos, closePos + 1);

              // s
              end = __GENERATED_PEG__RULE__s__(closePos + 1, text);
            }
          }
        }
      }

      // The memo is overwritten on success and on failure alike, so a later call at a different
      // position evicts this entry.
      __GENERATED_PEG__Memeoize_Pos__timed_after_event__ = pos;
      __GENERATED_PEG__Memeoize_End__timed_after_event__ = end;
      if (end >= 0)
      {
        // The semantic action runs only after every part has matched, so timeExpr here is whatever
        // time_expr produced.
        result = timed_after_event(afterToken, openToken, timeExpr, closeToken);
        __GENERATED_PEG__Memeoize_Res__timed_after_event__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___timed_after_event__ < pos)
        __GENERATED_PEG__MaxRollback___timed_after_event__ = pos;
      return end;
    }

    #endregion

    #region time_expr


    private int __GENERATED_PEG__RULE__time_expr__(int pos, string text,  ref TimedExpr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__time_expr__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__time_expr__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__time_expr__;
        return __GENERATED_PEG__Memeoize_End__time_expr__;
      }

      TimedExpr t = null;

      // (simple_time_expr / full_time_expr)
      int end = __GENERATED_PEG__RULE__simple_time_expr__(pos, text, ref t);
      // This is an ordered choice: full_time_expr is tried only when simple_time_expr fails, even
      // if it would match a longer span.
      if (end < 0)
        end = __GENERATED_PEG__RULE__full_time_expr__(pos, text, ref t);

      __GENERATED_PEG__Memeoize_Pos__time_expr__ = pos;
      __GENERATED_PEG__Memeoize_End__time_expr__ = end;
      if (end >= 0)
      {
        result = t;
        __GENERATED_PEG__Memeoize_Res__time_expr__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___time_expr__ < pos)
        __GENERATED_PEG__MaxRollback___time_expr__ = pos;
      return end;
    }

    #endregion

    #region full_time_expr


    private int __GENERATED_PEG__RULE__full_time_expr__(int pos, string text,  ref TimedExpr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__full_time_expr__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__full_time_expr__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__full_time_expr__;
        return __GENERATED_PEG__Memeoize_End__full_time_expr__;
      }

      NToken tokens = default(NToken);

      // (time_tokens s)
      int tokensEnd = __GENERATED_PEG__RULE__time_tokens__(pos, text);
      if (tokensEnd >= 0)
        tokens = new NToken(pos, tokensEnd);

      // s
      int end = tokensEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(tokensEnd, text);

      __GENERATED_PEG__Memeoize_Pos__full_time_expr__ = pos;
      __GENERATED_PEG__Memeoize_End__full_time_expr__ = end;
      if (end >= 0)
      {
        result = full_time_expr(tokens);
        __GENERATED_PEG__Memeoize_Res__full_time_expr__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___full_time_expr__ < pos)
        __GENERATED_PEG__MaxRollback___full_time_expr__ = pos;
      return end;
    }

    #endregion

    #region time_tokens


    /// <summary>
    /// The entries are pairs of inclusive lower and upper bounds, so the array length must stay
    /// even for IsTimeDigit's i + 1 read.
    /// </summary>
    private static readonly char[] TimeDigitRanges =
    {
      '0', '9',
      '\u0660', '\u0669',
      '\u06F0', '\u06F9',
      '\u07C0', '\u07C9',
      '\u0966', '\u096F',
      '\u09E6', '\u09EF',
      '\u0A66', '\u0A6F',
      '\u0AE6', '\u0AEF',
      '\u0B66', '\u0B6F',
      '\u0BE6', '\u0BEF',
      '\u0C66', '\u0C6F',
      '\u0CE6', '\u0CEF',
      '\u0D66', '\u0D6F',
      '\u0E50', '\u0E59',
      '\u0ED0', '\u0ED9',
      '\u0F20', '\u0F29',
      '\u1040', '\u1049',
      '\u1090', '\u1099',
      '\u16EE', '\u16F0',
      '\u17E0', '\u17E9',
      '\u1810', '\u1819',
      '\u1946', '\u194F',
      '\u19D0', '\u19D9',
      '\u1B50', '\u1B59',
      '\u1BB0', '\u1BB9',
      '\u1C40', '\u1C49',
      '\u1C50', '\u1C59',
      '\u2160', '\u2182',
      '\u2185', '\u2188',
      '\u3007', '\u3007',
      '\u3021', '\u3029',
      '\u3038', '\u303A',
      '\uA620', '\uA629',
      '\uA8D0', '\uA8D9',
      '\uA900', '\uA909',
      '\uAA50', '\uAA59',
      '\uFF10', '\uFF19'
    };

    private static bool IsTimeDigit(char ch)
    {
      // This is a linear scan over the pairs and returns on the first range that contains ch.
      for (int i = 0; i < TimeDigitRanges.Length; i += 2)
        if (ch >= TimeDigitRanges[i] && ch <= TimeDigitRanges[i + 1])
          return true;
      return false;
    }

    // digits, hh:mm, hh:mm:ss, d:hh:mm:ss or d.hh:mm:ss, the last two with an optional ',' or '.' fraction
    private int __GENERATED_PEG__RULE__time_tokens__(int pos, string text)
    {
      // end stays -1 until an accepting state is reached, and it then always holds the offset just
      // past the last character accepted.
      int end = -1;
      int offset = pos;
      int state = 0;

      while (offset < text.Length)
      {
        char ch = text[offset];
        // offset is advanced before the transition, so setting end = offset includes ch in the
        // match.
        ++offset;
        bool digit = IsTimeDigit(ch);
        int next = -1;

        switch (state)
        {
          case 0: // start
            if (digit) next = 1;
            break;
          case 1: // leading digits
            if (ch == '.') next = 2;
            else if (ch == ':') next = 8;
            else if (digit) next = 1;
            break;
          case 2: // after days '.'
            if (digit) next = 3;
            break;
          case 3: // hours after days
            if (ch == ':') next = 4;
            else if (digit) next = 3;
            break;
          case 4: // after hours ':'
            if (digit) next = 5;
            break;
          case 5: // minutes
            if (ch == ':') next = 6;
            else if (digit) next = 5;
            break;
          case 6: // after minutes ':'
            if (digit) next = 7;
            break;
          case 7: // seconds
            if (ch == ',' || ch == '.') next = 9;
            else if (digit) next = 7;
            break;
          case 8: // after first ':'
            if (digit) next = 11;
            break;
          case 9: // after fraction separator
            if (digit) next = 10;
            break;
          case 10: // fraction
            if (digit) next = 10;
            break;
          case 11: // second group
            if (ch == ':') next = 12;
            else if (digit) next = 11;
            break;
          case 12: // after second ':'
            if (digit) next = 13;
            break;
          case 13: // third group
            if (ch == ':') next = 6;
            else if (digit) next = 13;
            break;
        }

        // The first character with no transition stops the scan. Input after the last accepting
        // state is left unconsumed, and so is the text when no such state was ever reached.
        if (next < 0)
          break;

        state = next;
        // States 1, 7, 10, 11 and 13 are the accepting ones. With "1:30x" at pos 0: '1' goes to
        // state 1 and end is 1; ':' goes to state 8; '3' and '0' go to state 11 and end is 4; 'x'
        // stops the scan, so the result is 4. With "5." the dot moves to the non-accepting state
        // 2, so the result is 1.
        if (state == 1 || state == 7 || state == 10 || state == 11 || state == 13)
          end = offset;
      }

      // The result is an absolute offset in text, because offset started at pos.
      return end;
    }

    #endregion

    #endregion
  }
}

#pragma warning restore 162
