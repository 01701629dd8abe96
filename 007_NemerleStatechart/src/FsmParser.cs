/*
 * Two memoized parsing rules return the text position after a match, or a negative value on
 * failure. region_reference matches a qualified name, then a bracketed run of digits, with the s
 * rule applied after the name's bracket and after each token. attributes wraps simple_attrs and
 * converts its token list. Each rule keeps only its last start position, end and result in
 * per-rule fields, and records the furthest start at which it failed.
 */
namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    #region Cached Rules
    /// <summary>rule region_reference: fully_qualified "[" s digits s "]" s;</summary>
    private int __GENERATED_PEG__RULE__region_reference__(int pos, string text, ref NameIdentifier result)
    {
      char chr;
      NameIdentifier result__ = null;
      Nemerle.Peg.NToken atoken_1 = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken atoken_2 = default(Nemerle.Peg.NToken);
      Nemerle.Peg.NToken atoken_3 = default(Nemerle.Peg.NToken);
      // The cache holds a single entry: it is reused only when the same start position is asked
      // for again, and on a cached failure result is left untouched.
      if (__GENERATED_PEG__Memeoize_Pos__region_reference__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__region_reference__ >= 0) result = __GENERATED_PEG__Memeoize_Res__region_reference__;
        return __GENERATED_PEG__Memeoize_End__region_reference__;
      }

      int newPos = -1;
      // result__ receives the parsed name, and a negative return ends the whole rule as a failure.
      int namePos = __GENERATED_PEG__RULE__fully_qualified__(pos, text, ref result__);
      if (namePos >= 0)
      {
        int tmp = -1;
        if (namePos < text.Length)
        {
          chr = text[namePos];
          // tmp stays -1 at end of text or on any other character, which fails the match.
          if (chr == '[') tmp = namePos + 1;
        }
        if (tmp >= 0)
        {
          atoken_1 = new Nemerle.Peg.NToken(namePos, tmp);
          int digitsPos = __GENERATED_PEG__RULE__s__(tmp, text);
          if (digitsPos >= 0)
          {
            int tmp2 = -1;
            int cur = digitsPos;
            while (cur < text.Length)
            {
              chr = text[cur];
              // ASCII 0 to 9 plus the listed non-ASCII character ranges count as digits; the first
              // character outside them ends the run.
              if (!(chr >= '0' && chr <= '9' || chr >= 1632 && chr <= 1641 || chr >= 1776 && chr <= 1785 || chr >= 1984 && chr <= 1993 || chr >= 2406 && chr <= 2415 || chr >= 2534 && chr <= 2543 || chr >= 2662 && chr <= 2671 || chr >= 2790 && chr <= 2799 || chr >= 2918 && chr <= 2927 || chr >= 3046 && chr <= 3055 || chr >= 3174 && chr <= 3183 || chr >= 3302 && chr <= 3311 || chr >= 3430 && chr <= 3439 || chr >= 3664 && chr <= 3673 || chr >= 3792 && chr <= 3801 || chr >= 3872 && chr <= 3881 || chr >= 4160 && chr <= 4169 || chr >= 4240 && chr <= 4249 || chr >= 5870 && chr <= 5872 || chr >= 6112 && chr <= 6121 || chr >= 6160 && chr <= 6169 || chr >= 6470 && chr <= 6479 || chr >= 6608 && chr <= 6617 || chr >= 6992 && chr <= 7001 || chr >= 7088 && chr <= 7097 || chr >= 7232 && chr <= 7241 || chr >= 7248 && chr <= 7257 || chr >= 8544 && chr <= 8578 || chr >= 8581 && chr <= 8584 || chr >= 12295 && chr <= 12295 || chr >= 12321 && chr <= 12329 || chr >= 12344 && chr <= 12346 || chr >= 42528 && chr <= 42537 || chr >= 43216 && chr <= 43225 || chr >= 43264 && chr <= 43273 || chr >= 43600 && chr <= 43609 || chr >= 65296 && chr <= 65305)) break;
              cur++;
              // tmp2 is set only after a digit is consumed, so an empty digit run leaves it at -1
              // and fails. For "[12]" with digits starting at 1, tmp2 ends at 3.
              tmp2 = cur;
            }
            if (tmp2 >= 0)
            {
              // The digit token spans from digitsPos to tmp2, excluding whatever s consumes after
              // it.
              atoken_2 = new Nemerle.Peg.NToken(digitsPos, tmp2);
              int closePos = __GENERATED_PEG__RULE__s__(tmp2, text);
              if (closePos >= 0)
              {
                int tmp3 = -1;
                if (closePos < text.Length)
                {
                  chr = text[closePos];
                  if (chr == ']') tmp3 = closePos + 1;
                }
                if (tmp3 >= 0)
                {
                  atoken_3 = new Nemerle.Peg.NToken(closePos, tmp3);
                  // A match ends after the s rule that follows ']', so newPos can lie past the
                  // bracket.
                  newPos = __GENERATED_PEG__RULE__s__(tmp3, text);
                }
              }
            }
          }
        }
      }

      // A failure is cached as well, so a retry at the same position returns -1 without reparsing.
      __GENERATED_PEG__Memeoize_Pos__region_reference__ = pos;
      __GENERATED_PEG__Memeoize_End__region_reference__ = newPos;
      if (newPos >= 0)
      {
        // The three tokens cover '[', the digits and ']'. They are handed to region_reference
        // together with the name only on success.
        result = region_reference(result__, atoken_1, atoken_2, atoken_3);
        __GENERATED_PEG__Memeoize_Res__region_reference__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___region_reference__ < pos)
      {
        __GENERATED_PEG__MaxRollback___region_reference__ = pos;
      }
      return newPos;
    }

    /// <summary>rule attributes: simple_attrs;</summary>
    private int __GENERATED_PEG__RULE__attributes__(int pos, string text, ref System.Collections.Generic.List<StateAttribute> result)
    {
      System.Collections.Generic.List<Nemerle.Peg.NToken> result__ = null;
      if (__GENERATED_PEG__Memeoize_Pos__attributes__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributes__ >= 0) result = __GENERATED_PEG__Memeoize_Res__attributes__;
        return __GENERATED_PEG__Memeoize_End__attributes__;
      }

      // The rule adds nothing beyond simple_attrs except caching and converting its token list
      // through attributes().
      int newPos = __GENERATED_PEG__RULE__simple_attrs__(pos, text, ref result__);
      __GENERATED_PEG__Memeoize_Pos__attributes__ = pos;
      __GENERATED_PEG__Memeoize_End__attributes__ = newPos;
      if (newPos >= 0)
      {
        result = attributes(result__);
        __GENERATED_PEG__Memeoize_Res__attributes__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___attributes__ < pos)
      {
        __GENERATED_PEG__MaxRollback___attributes__ = pos;
      }
      return newPos;
    }
    #endregion
  }
}
