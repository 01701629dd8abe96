/*
 * Recognizes two kinds of source constructs as hand-expanded PEG rules: clauses of the form [type]
 * identifier in expression, and a cast prefix made of an opening parenthesis followed by one of
 * three alternative bodies. Each rule method takes a start position and the source text. It
 * returns the position after its match, or -1 on failure, and hands the built node back through a
 * ref parameter. castOperator consumes the opening parenthesis and then tries castSuffix_1,
 * castSuffix_2 and castSuffix_3 in order, all from the same position; castSuffix_2 relies on
 * anyTypeWithSpecifier, and castSuffix_3 keeps its match only if CastSuffix3Follows accepts the
 * text after the closing parenthesis. Every rule keeps a one-entry memo of its last attempt and
 * stamps each built node with a location in _parsingSource.
 */
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    
    #region Memoize
    /// <summary>
    /// Last successful node of each memoized rule. It is read back only when the rule is called
    /// again at the remembered position and that remembered attempt succeeded.
    /// </summary>
    private QueryExpr __GENERATED_PEG__Memeoize_Res__fromClause_2__;
    private QueryExpr __GENERATED_PEG__Memeoize_Res__fromClause_1__;
    private Located __GENERATED_PEG__Memeoize_Res__castOperator__;
    private Expr __GENERATED_PEG__Memeoize_Res__castSuffix_3__;
    private Expr __GENERATED_PEG__Memeoize_Res__castSuffix_2__;
    private Expr __GENERATED_PEG__Memeoize_Res__anyTypeWithSpecifier__;
    
    #endregion
    
    /// <summary>
    /// Every Location built in these rules pairs this snapshot with a start and end offset into
    /// text.
    /// </summary>
    private SourceSnapshot _parsingSource;
    
    #region Memoize
    /// <summary>
    /// Memo state for fromClause_2: the start position of the most recent attempt, its end position
    /// (negative when it failed), and the largest start position at which the rule has failed.
    /// </summary>
    private int __GENERATED_PEG__Memeoize_Pos__fromClause_2__;
    private int __GENERATED_PEG__Memeoize_End__fromClause_2__;
    private int __GENERATED_PEG__MaxRollback___fromClause_2__;
    
    private int __GENERATED_PEG__RULE__fromClause_2__(int pos, string text, ref QueryExpr result)
    {
      // One-entry memo: a repeat call at the same position replays the stored outcome, including a
      // stored failure, without reparsing. result is overwritten only when that outcome was a
      // success, so after a cached failure the caller's variable keeps whatever it held.
      if (__GENERATED_PEG__Memeoize_Pos__fromClause_2__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__fromClause_2__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__fromClause_2__;
        return __GENERATED_PEG__Memeoize_End__fromClause_2__;
      }

      Expr fromExpr = null;
      Identifier fromIdExpr = null;
      NToken inToken = default(NToken);
      Expr selectExpr = null;

      // Sequence anyType, identifier, the characters 'in', the S rule, then expression. Each step
      // runs only while newPos is non-negative, so the first failure carries -1 through to the
      // end.
      int newPos = __GENERATED_PEG__RULE__anyType__(pos, text, ref fromExpr);
      if (newPos >= 0)
        newPos = __GENERATED_PEG__RULE__identifier__(newPos, text, ref fromIdExpr);
      if (newPos >= 0)
      {
        int tokenStart = newPos;
        // Matches exactly the two characters i and n. The bounds test comes first, so text that
        // ends right after an i fails instead of indexing past the end. The S rule must also
        // succeed after them, so whether a longer word starting with in is rejected depends on S.
        newPos = tokenStart + 1 < text.Length && text[tokenStart] == 'i' && text[tokenStart + 1] == 'n' ? tokenStart + 2 : -1;
        if (newPos >= 0)
        {
          inToken = new NToken(tokenStart, newPos);
          newPos = __GENERATED_PEG__RULE__S__(newPos, text);
        }
      }
      if (newPos >= 0)
        newPos = __GENERATED_PEG__RULE__expression__(newPos, text, ref selectExpr);

      // The outcome is memoized whether it succeeded or failed and replaces any earlier entry, so
      // only the latest start position is remembered.
      __GENERATED_PEG__Memeoize_Pos__fromClause_2__ = pos;
      __GENERATED_PEG__Memeoize_End__fromClause_2__ = newPos;
      // On failure the rollback mark only ever grows: failures at 12 and then at 7 leave it at 12.
      if (newPos >= 0)
      {
        result = fromClause_2(fromExpr, fromIdExpr, inToken, selectExpr);
        // The span runs from the start of the type to the end of the expression, so it covers the
        // identifier and the in token between them.
        result.Location = new Nemerle.Peg.Location(_parsingSource, fromExpr.StartPos, selectExpr.EndPos);
        __GENERATED_PEG__Memeoize_Res__fromClause_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___fromClause_2__ < pos)
        __GENERATED_PEG__MaxRollback___fromClause_2__ = pos;
      return newPos;
    }
    
    #endregion
    #region Memoize
    private int __GENERATED_PEG__Memeoize_Pos__fromClause_1__;
    private int __GENERATED_PEG__Memeoize_End__fromClause_1__;
    private int __GENERATED_PEG__MaxRollback___fromClause_1__;
    
    /// <summary>
    /// Same shape as fromClause_2 without the leading type. It has its own memo fields, so the two
    /// rules never share cached outcomes.
    /// </summary>
    private int __GENERATED_PEG__RULE__fromClause_1__(int pos, string text, ref QueryExpr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__fromClause_1__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__fromClause_1__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__fromClause_1__;
        return __GENERATED_PEG__Memeoize_End__fromClause_1__;
      }

      Identifier fromIdExpr = null;
      NToken inToken = default(NToken);
      Expr selectExpr = null;

      // Sequence identifier, 'in', S, expression. The two-character check below follows the same
      // bounds-first order as in fromClause_2.
      int newPos = __GENERATED_PEG__RULE__identifier__(pos, text, ref fromIdExpr);
      if (newPos >= 0)
      {
        int tokenStart = newPos;
        newPos = tokenStart + 1 < text.Length && text[tokenStart] == 'i' && text[tokenStart + 1] == 'n' ? tokenStart + 2 : -1;
        if (newPos >= 0)
        {
          inToken = new NToken(tokenStart, newPos);
          newPos = __GENERATED_PEG__RULE__S__(newPos, text);
        }
      }
      if (newPos >= 0)
        newPos = __GENERATED_PEG__RULE__expression__(newPos, text, ref selectExpr);

      __GENERATED_PEG__Memeoize_Pos__fromClause_1__ = pos;
      __GENERATED_PEG__Memeoize_End__fromClause_1__ = newPos;
      if (newPos >= 0)
      {
        result = fromClause_1(fromIdExpr, inToken, selectExpr);
        // Here the span starts at the identifier, because no type precedes it.
        result.Location = new Nemerle.Peg.Location(_parsingSource, fromIdExpr.StartPos, selectExpr.EndPos);
        __GENERATED_PEG__Memeoize_Res__fromClause_1__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___fromClause_1__ < pos)
        __GENERATED_PEG__MaxRollback___fromClause_1__ = pos;
      return newPos;
    }
    
    #endregion
    #region Memoize
    private int __GENERATED_PEG__Memeoize_Pos__castOperator__;
    private int __GENERATED_PEG__Memeoize_End__castOperator__;
    private int __GENERATED_PEG__MaxRollback___castOperator__;
    
    /// <summary>
    /// Memo replay works exactly as in the from-clause rules.
    /// </summary>
    private int __GENERATED_PEG__RULE__castOperator__(int pos, string text, ref Located result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__castOperator__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__castOperator__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__castOperator__;
        return __GENERATED_PEG__Memeoize_End__castOperator__;
      }

      NToken openingParenthesis = default(NToken);
      Expr typeExpr = null;

      // A single '(' is required at pos, and the s rule then runs after it.
      int newPos = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
      if (newPos >= 0)
      {
        openingParenthesis = new NToken(pos, newPos);
        newPos = __GENERATED_PEG__RULE__s__(newPos, text);
      }
      if (newPos >= 0)
      {
        // All three alternatives start at suffixPos, the position after the parenthesis and s. The
        // first one to return a non-negative end wins, so castSuffix_1 has priority and
        // castSuffix_3 is tried only when both others fail.
        int suffixPos = newPos;
        newPos = __GENERATED_PEG__RULE__castSuffix_1__(suffixPos, text, ref typeExpr);
        if (newPos < 0)
        {
          newPos = __GENERATED_PEG__RULE__castSuffix_2__(suffixPos, text, ref typeExpr);
          if (newPos < 0)
            newPos = __GENERATED_PEG__RULE__castSuffix_3__(suffixPos, text, ref typeExpr);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__castOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__castOperator__ = newPos;
      if (newPos >= 0)
      {
        result = castOperator(openingParenthesis, typeExpr);
        // The span starts at the '(' and ends at typeExpr.EndPos. The castSuffix_2 and
        // castSuffix_3 nodes end at their closing parenthesis, so for them the span covers the
        // whole parenthesized type.
        result.Location = new Nemerle.Peg.Location(_parsingSource, openingParenthesis.StartPos, typeExpr.EndPos);
        __GENERATED_PEG__Memeoize_Res__castOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___castOperator__ < pos)
        __GENERATED_PEG__MaxRollback___castOperator__ = pos;
      return newPos;
    }
    
    #endregion
    #region Memoize
    private int __GENERATED_PEG__Memeoize_Pos__castSuffix_3__;
    private int __GENERATED_PEG__Memeoize_End__castSuffix_3__;
    private int __GENERATED_PEG__MaxRollback___castSuffix_3__;
    
    private int __GENERATED_PEG__RULE__castSuffix_3__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__castSuffix_3__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__castSuffix_3__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__castSuffix_3__;
        return __GENERATED_PEG__Memeoize_End__castSuffix_3__;
      }

      Expr operand = null;
      NToken closingParenthesis = default(NToken);

      // Sequence anyType, ')', then s. The operand and the closing-parenthesis token both feed the
      // node built below.
      int newPos = __GENERATED_PEG__RULE__anyType__(pos, text, ref operand);
      if (newPos >= 0)
      {
        int tokenStart = newPos;
        newPos = tokenStart < text.Length && text[tokenStart] == ')' ? tokenStart + 1 : -1;
        if (newPos >= 0)
        {
          closingParenthesis = new NToken(tokenStart, newPos);
          newPos = __GENERATED_PEG__RULE__s__(newPos, text);
        }
      }
      // CastSuffix3Follows only inspects text at newPos and consumes nothing, so a successful
      // match still ends right after the trailing s. When it rejects, the whole rule fails and
      // that failure is memoized for pos.
      if (newPos >= 0 && !CastSuffix3Follows(newPos, text))
        newPos = -1;

      __GENERATED_PEG__Memeoize_Pos__castSuffix_3__ = pos;
      __GENERATED_PEG__Memeoize_End__castSuffix_3__ = newPos;
      if (newPos >= 0)
      {
        result = castSuffix_3(operand, closingParenthesis);
        result.Location = new Nemerle.Peg.Location(_parsingSource, operand.StartPos, closingParenthesis.EndPos);
        __GENERATED_PEG__Memeoize_Res__castSuffix_3__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___castSuffix_3__ < pos)
        __GENERATED_PEG__MaxRollback___castSuffix_3__ = pos;
      return newPos;
    }

    // Lookahead after a parenthesized plain type: decides whether the text that follows can be a cast operand.
    private bool CastSuffix3Follows(int pos, string text)
    {
      // The checks run in order and the first one that holds returns true. Every index is
      // bounds-checked, so a pos at or past the end skips straight to the literal test.
      int length = text.Length;

      if (pos < length && text[pos] == '~')
        return true;
      // '!' counts only when it is not followed by '=', and '&' only when it is not followed by a
      // second '&'. So after (a) the inputs != b and && b are not accepted by these two tests.
      if (pos < length && text[pos] == '!' && !(pos + 1 < length && text[pos + 1] == '='))
        return true;
      if (pos < length && text[pos] == '&' && !(pos + 1 < length && text[pos + 1] == '&'))
        return true;
      if (pos < length && text[pos] == '(')
        return true;

      // as or is followed by a successful S rule counts as a keyword. This only suppresses the
      // identifier-start test below, so (x) as T cannot pass through that test, though the later
      // '@' and literal tests still run.
      bool isKeyword =
        (pos + 1 < length && text[pos] == 'a' && text[pos + 1] == 's' && __GENERATED_PEG__RULE__S__(pos + 2, text) >= 0)
        || (pos + 1 < length && text[pos] == 'i' && text[pos + 1] == 's' && __GENERATED_PEG__RULE__S__(pos + 2, text) >= 0);
      if (!isKeyword && pos < length && IsCastIdentifierStartChar(text[pos]))
        return true;

      // '@' is accepted on its own, without looking at the character after it.
      if (pos < length && text[pos] == '@')
        return true;

      // Last test: a literal at pos, or a literal after whatever prefixOperator matches there. If
      // prefixOperator fails, the literal is tried at pos itself.
      int literalPos = __GENERATED_PEG__RULE__prefixOperator__(pos, text);
      if (literalPos < 0)
        literalPos = pos;
      return __GENERATED_PEG__RULE__literal__(literalPos, text) >= 0;
    }

    // Inclusive character ranges (start, end) that may begin an identifier.
    private static readonly int[] _castIdentifierStartRanges =
    {
      65, 90, 95, 95, 97, 122, 170, 170, 181, 181, 186, 186, 192, 214, 216, 246,
      248, 705, 710, 721, 736, 740, 748, 748, 750, 750, 880, 884, 886, 887, 890, 893,
      902, 902, 904, 906, 908, 908, 910, 929, 931, 1013,
      1015, 1153, 1162, 1315, 1329, 1366, 1369, 1369, 1377, 1415, 1488, 1514, 1520, 1522,
      1569, 1610, 1646, 1647, 1649, 1747, 1749, 1749,
      1765, 1766, 1774, 1775, 1786, 1788, 1791, 1791, 1808, 1808, 1810, 1839, 1869, 1957,
      1969, 1969, 1994, 2026, 2036, 2037,
      2042, 2042, 2308, 2361, 2365, 2365, 2384, 2384, 2392, 2401, 2417, 2418, 2427, 2431,
      2437, 2444, 2447, 2448, 2451, 2472, 2474, 2480, 2482, 2482, 2486, 2489, 2493, 2493,
      2510, 2510, 2524, 2525, 2527, 2529, 2544, 2545, 2565, 2570, 2575, 2576, 2579, 2600,
      2602, 2608, 2610, 2611, 2613, 2614, 2616, 2617, 2649, 2652, 2654, 2654, 2674, 2676,
      2693, 2701, 2703, 2705, 2707, 2728, 2730, 2736, 2738, 2739, 2741, 2745, 2749, 2749,
      2768, 2768, 2784, 2785, 2821, 2828, 2831, 2832, 2835, 2856, 2858, 2864,
      2866, 2867, 2869, 2873, 2877, 2877, 2908, 2909, 2911, 2913, 2929, 2929, 2947, 2947,
      2949, 2954, 2958, 2960, 2962, 2965, 2969, 2970, 2972, 2972, 2974, 2975, 2979, 2980,
      2984, 2986, 2990, 3001, 3024, 3024, 3077, 3084, 3086, 3088, 3090, 3112, 3114, 3123,
      3125, 3129, 3133, 3133, 3160, 3161, 3168, 3169, 3205, 3212, 3214, 3216, 3218, 3240,
      3242, 3251, 3253, 3257, 3261, 3261, 3294, 3294, 3296, 3297, 3333, 3340, 3342, 3344,
      3346, 3368, 3370, 3385, 3389, 3389, 3424, 3425, 3450, 3455, 3461, 3478, 3482, 3505,
      3507, 3515, 3517, 3517, 3520, 3526, 3585, 3632, 3634, 3635, 3648, 3654, 3713, 3714,
      3716, 3716, 3719, 3720, 3722, 3722, 3725, 3725, 3732, 3735, 3737, 3743, 3745, 3747,
      3749, 3749, 3751, 3751, 3754, 3755, 3757, 3760, 3762, 3763, 3773, 3773, 3776, 3780,
      3782, 3782, 3804, 3805, 3840, 3840, 3904, 3911, 3913, 3948, 3976, 3979, 4096, 4138,
      4159, 4159, 4176, 4181, 4186, 4189, 4193, 4193, 4197, 4198, 4206, 4208, 4213, 4225,
      4238, 4238, 4256, 4293, 4304, 4346, 4348, 4348, 4352, 4441, 4447, 4514,
      4520, 4601, 4608, 4680, 4682, 4685, 4688, 4694, 4696, 4696, 4698, 4701, 4704, 4744,
      4746, 4749, 4752, 4784, 4786, 4789, 4792, 4798, 4800, 4800, 4802, 4805, 4808, 4822,
      4824, 4880, 4882, 4885, 4888, 4954, 4992, 5007, 5024, 5108, 5121, 5740, 5743, 5750,
      5761, 5786, 5792, 5866, 5870, 5872, 5888, 5900, 5902, 5905, 5920, 5937, 5952, 5969,
      5984, 5996, 5998, 6000, 6016, 6067, 6103, 6103, 6108, 6108, 6176, 6263, 6272, 6312,
      6314, 6314, 6400, 6428, 6480, 6509, 6512, 6516, 6528, 6569, 6593, 6599, 6656, 6678,
      6917, 6963, 6981, 6987, 7043, 7072, 7086, 7087, 7168, 7203, 7245, 7247, 7258, 7293,
      7424, 7615, 7680, 7957, 7960, 7965, 7968, 8005, 8008, 8013, 8016, 8023, 8025, 8025,
      8027, 8027, 8029, 8029, 8031, 8061, 8064, 8116, 8118, 8124, 8126, 8126, 8130, 8132,
      8134, 8140, 8144, 8147, 8150, 8155, 8160, 8172, 8178, 8180, 8182, 8188, 8305, 8305,
      8319, 8319, 8336, 8340, 8450, 8450, 8455, 8455, 8458, 8467, 8469, 8469, 8473, 8477,
      8484, 8484, 8486, 8486, 8488, 8488, 8490, 8493, 8495, 8505, 8508, 8511,
      8517, 8521, 8526, 8526, 8544, 8584, 11264, 11310, 11312, 11358, 11360, 11375,
      11377, 11389, 11392, 11492, 11520, 11557, 11568, 11621, 11631, 11631, 11648, 11670,
      11680, 11686, 11688, 11694, 11696, 11702, 11704, 11710, 11712, 11718, 11720, 11726,
      11728, 11734, 11736, 11742, 11823, 11823,
      12293, 12295, 12321, 12329, 12337, 12341, 12344, 12348, 12353, 12438, 12445, 12447,
      12449, 12538, 12540, 12543, 12549, 12589, 12593, 12686, 12704, 12727, 12784, 12799,
      13312, 19893, 19968, 40899, 40960, 42124, 42240, 42508, 42512, 42527, 42538, 42539,
      42560, 42591, 42594, 42606, 42623, 42647,
      42775, 42783, 42786, 42888, 42891, 42892, 43003, 43009, 43011, 43013, 43015, 43018,
      43020, 43042, 43072, 43123, 43138, 43187, 43274, 43301, 43312, 43334, 43520, 43560,
      43584, 43586, 43588, 43595, 44032, 55203, 63744, 64045, 64048, 64106, 64112, 64217,
      64256, 64262, 64275, 64279, 64285, 64285,
      64287, 64296, 64298, 64310, 64312, 64316, 64318, 64318, 64320, 64321, 64323, 64324,
      64326, 64433, 64467, 64829, 64848, 64911, 64914, 64967, 65008, 65019, 65136, 65140,
      65142, 65276, 65313, 65338, 65345, 65370, 65382, 65470, 65474, 65479, 65482, 65487,
      65490, 65495, 65498, 65500
    };

    /// <summary>
    /// char is compared with the int bounds by its UTF-16 code unit value, so exactly one code unit
    /// is tested and a surrogate pair is never checked as a whole.
    /// </summary>
    private static bool IsCastIdentifierStartChar(char ch)
    {
      // Binary search over pairs: index mid selects the bounds at 2*mid and 2*mid+1, and high
      // starts at the last pair index. A character below the pair's start moves the search left,
      // one above its end moves it right, and anything else lies inside the pair. This is correct
      // only while the pairs stay sorted ascending and do not overlap, so new ranges must be
      // inserted in order.
      int low = 0;
      int high = _castIdentifierStartRanges.Length / 2 - 1;
      while (low <= high)
      {
        int mid = (low + high) / 2;
        if (ch < _castIdentifierStartRanges[2 * mid])
          high = mid - 1;
        else if (ch > _castIdentifierStartRanges[2 * mid + 1])
          low = mid + 1;
        else
          return true;
      }
      // Reached once low passes high: ch falls in a gap between ranges, below the first one or
      // above the last.
      return false;
    }
    
    #endregion
    #region Memoize
    private int __GENERATED_PEG__Memeoize_Pos__castSuffix_2__;
    private int __GENERATED_PEG__Memeoize_End__castSuffix_2__;
    private int __GENERATED_PEG__MaxRollback___castSuffix_2__;
    
    /// <summary>
    /// Like castSuffix_3, but the type comes from anyTypeWithSpecifier and there is no lookahead,
    /// so any text may follow the ')' and s.
    /// </summary>
    private int __GENERATED_PEG__RULE__castSuffix_2__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__castSuffix_2__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__castSuffix_2__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__castSuffix_2__;
        return __GENERATED_PEG__Memeoize_End__castSuffix_2__;
      }

      Expr operand = null;
      NToken closingParenthesis = default(NToken);

      // A failure in anyTypeWithSpecifier leaves newPos at -1, which skips the parenthesis check.
      int newPos = __GENERATED_PEG__RULE__anyTypeWithSpecifier__(pos, text, ref operand);
      if (newPos >= 0)
      {
        int tokenStart = newPos;
        newPos = tokenStart < text.Length && text[tokenStart] == ')' ? tokenStart + 1 : -1;
        if (newPos >= 0)
        {
          closingParenthesis = new NToken(tokenStart, newPos);
          newPos = __GENERATED_PEG__RULE__s__(newPos, text);
        }
      }

      __GENERATED_PEG__Memeoize_Pos__castSuffix_2__ = pos;
      __GENERATED_PEG__Memeoize_End__castSuffix_2__ = newPos;
      if (newPos >= 0)
      {
        result = castSuffix_2(operand, closingParenthesis);
        // The span runs from the start of the operand to just past the ')'; the trailing s is
        // consumed but not included.
        result.Location = new Nemerle.Peg.Location(_parsingSource, operand.StartPos, closingParenthesis.EndPos);
        __GENERATED_PEG__Memeoize_Res__castSuffix_2__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___castSuffix_2__ < pos)
        __GENERATED_PEG__MaxRollback___castSuffix_2__ = pos;
      return newPos;
    }
    
    #endregion
    #region Memoize
    private int __GENERATED_PEG__Memeoize_Pos__anyTypeWithSpecifier__;
    private int __GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier__;
    private int __GENERATED_PEG__MaxRollback___anyTypeWithSpecifier__;
    
    /// <summary>
    /// The memo makes repeated attempts at the same pos cheap, for example when castOperator's
    /// ordered choice tries castSuffix_2 several times from one position.
    /// </summary>
    private int __GENERATED_PEG__RULE__anyTypeWithSpecifier__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__anyTypeWithSpecifier__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__anyTypeWithSpecifier__;
        return __GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier__;
      }

      Expr type = null;
      // Ordered choice: anyTypeWithSpecifier_2 is tried from the same pos only when
      // anyTypeWithSpecifier_1 fails, and whichever succeeds fills type.
      int newPos = __GENERATED_PEG__RULE__anyTypeWithSpecifier_1__(pos, text, ref type);
      if (newPos < 0)
        newPos = __GENERATED_PEG__RULE__anyTypeWithSpecifier_2__(pos, text, ref type);

      __GENERATED_PEG__Memeoize_Pos__anyTypeWithSpecifier__ = pos;
      __GENERATED_PEG__Memeoize_End__anyTypeWithSpecifier__ = newPos;
      if (newPos >= 0)
      {
        // The wrapper node gets exactly the inner type's span, so its location neither adds nor
        // drops any text.
        result = anyTypeWithSpecifier(type);
        result.Location = new Nemerle.Peg.Location(_parsingSource, type.StartPos, type.EndPos);
        __GENERATED_PEG__Memeoize_Res__anyTypeWithSpecifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___anyTypeWithSpecifier__ < pos)
        __GENERATED_PEG__MaxRollback___anyTypeWithSpecifier__ = pos;
      return newPos;
    }
    
    #endregion
  }
}
