/*
 * Recognizes C# numeric, null and boolean literals, simple names with optional generic arguments,
 * and query-expression clauses by scanning a string. Each rule method takes a start index and the
 * text, and returns the index just past its match, or -1 on failure. Callers chain rules by
 * passing one result into the next rule and treat -1 as a failed alternative. Ordered choices try
 * each alternative at the same start index and keep the first that succeeds, and optional parts
 * fall back to the earlier index. The methods only read the text and share no state.
 */
using Nemerle;
using Nemerle.Peg;
using Nemerle.Utility;
using System.Linq;

namespace CSharpParser {
  public partial class Parser {
    /// <summary>
    /// Needs at least one digit and then takes an optional integer suffix, so "123L" ends at 4 and
    /// "123" ends at 3.
    /// </summary>
    private int __GENERATED_PEG__RULE__decimalIntegerLiteral__(int pos, string text) {
      int end = -1;
      int cur = pos;
      while (cur < text.Length && text[cur] >= '0' && text[cur] <= '9') {
        cur++;
        end = cur;
      }
      // With no digit, end is still -1 and the rule fails without trying the suffix.
      if (end < 0) return -1;
      int suffix = __GENERATED_PEG__RULE__integerTypeSuffix__(end, text);
      return suffix < 0 ? end : suffix;
    }

    private int __GENERATED_PEG__RULE__integerTypeSuffix__(int pos, string text) {
      return __GENERATED_PEG__RULE__integerTypeSuffixTerminal__(pos, text);
    }

    /// <summary>
    /// Accepts L, U, LU or UL in either case. The second letter is optional, so "ul" at index 0
    /// returns 2 and "u" returns 1.
    /// </summary>
    private int __GENERATED_PEG__RULE__integerTypeSuffixTerminal__(int pos, string text) {
      int end = -1;
      int cur = pos;
      if (cur < text.Length) {
        char ch = text[cur];
        // The first character is consumed before it is tested, but end stays -1 unless that
        // character is L or U, so any other character fails.
        cur++;
        if (ch == 'L' || ch == 'l') {
          end = cur;
          if (cur < text.Length && (text[cur] == 'U' || text[cur] == 'u'))
            end = cur + 1;
        }
        else if (ch == 'U' || ch == 'u') {
          end = cur;
          if (cur < text.Length && (text[cur] == 'L' || text[cur] == 'l'))
            end = cur + 1;
        }
      }
      return end;
    }

    private int __GENERATED_PEG__RULE__hexadecimalIntegerLiteral__(int pos, string text) {
      int end = -1;
      int cur = pos;
      // The "0x" prefix is checked with a bounds test first, so input shorter than two characters
      // fails instead of indexing out of range.
      if (cur + 1 < text.Length && text[cur] == '0' && (text[cur + 1] == 'X' || text[cur + 1] == 'x')) {
        cur += 2;
        while (cur < text.Length) {
          char ch = text[cur];
          if (!(ch >= '0' && ch <= '9' || ch >= 'a' && ch <= 'f' || ch >= 'A' && ch <= 'F')) break;
          cur++;
          end = cur;
        }
      }
      // A bare "0x" with no hex digit leaves end at -1 and fails. "0x1Fu" ends at 4 after the
      // digits and at 5 after the suffix.
      if (end < 0) return -1;
      int suffix = __GENERATED_PEG__RULE__integerTypeSuffix__(end, text);
      return suffix < 0 ? end : suffix;
    }

    /// <summary>
    /// The order of alternatives matters. "3.5" is taken by the dotted form, "1e5" fails that form
    /// and matches the exponent form, and "5f" matches only the last form.
    /// </summary>
    private int __GENERATED_PEG__RULE__realLiteral__(int pos, string text) {
      int result;
      int first = __GENERATED_PEG__RULE__realLiteral_1__(pos, text);
      if (first >= 0) result = first;
      else {
        int second = __GENERATED_PEG__RULE__realLiteral_2__(pos, text);
        if (second >= 0) result = second;
        else result = __GENERATED_PEG__RULE__realLiteral_3__(pos, text);
      }
      // The result of s becomes the rule's result, so a failure in s fails the whole literal.
      return result < 0 ? -1 : __GENERATED_PEG__RULE__s__(result, text);
    }

    /// <summary>
    /// Digits with a required real suffix: "5f" returns 2, while a plain "5" fails here because the
    /// suffix is mandatory.
    /// </summary>
    private int __GENERATED_PEG__RULE__realLiteral_3__(int pos, string text) {
      int end = -1;
      int cur = pos;
      while (cur < text.Length && text[cur] >= '0' && text[cur] <= '9') {
        cur++;
        end = cur;
      }
      return end < 0 ? -1 : __GENERATED_PEG__RULE__realTypeSuffix__(end, text);
    }

    /// <summary>
    /// Matches exactly one character out of D, F or M in either case.
    /// </summary>
    private int __GENERATED_PEG__RULE__realTypeSuffix__(int pos, string text) {
      int end = -1;
      if (pos < text.Length) {
        char ch = text[pos];
        if (ch == 'D' || ch == 'F' || ch == 'M' || ch == 'd' || ch == 'f' || ch == 'm')
          end = pos + 1;
      }
      return end;
    }

    /// <summary>
    /// Digits followed by a required exponent and an optional suffix. "1e10" returns 4, and "1e10m"
    /// returns 5.
    /// </summary>
    private int __GENERATED_PEG__RULE__realLiteral_2__(int pos, string text) {
      int end = -1;
      int cur = pos;
      while (cur < text.Length && text[cur] >= '0' && text[cur] <= '9') {
        cur++;
        end = cur;
      }
      if (end < 0) return -1;
      int exponent = __GENERATED_PEG__RULE__exponentPart__(end, text);
      if (exponent < 0) return -1;
      int suffix = __GENERATED_PEG__RULE__realTypeSuffix__(exponent, text);
      return suffix < 0 ? exponent : suffix;
    }

    /// <summary>
    /// The sign is optional, but at least one digit must follow it. "e+" and a bare "e" leave end
    /// at -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__exponentPart__(int pos, string text) {
      int end = -1;
      int cur = pos;
      if (cur < text.Length && (text[cur] == 'E' || text[cur] == 'e')) {
        cur++;
        if (cur < text.Length && (text[cur] == '+' || text[cur] == '-'))
          cur++;
        while (cur < text.Length && text[cur] >= '0' && text[cur] <= '9') {
          cur++;
          end = cur;
        }
      }
      return end;
    }

    /// <summary>
    /// Integer digits are optional, but end is only set inside the fraction loop. So ".5" matches,
    /// while "1." fails for want of a digit after the dot.
    /// </summary>
    private int __GENERATED_PEG__RULE__realLiteral_1__(int pos, string text) {
      int end = -1;
      int cur = pos;
      while (cur < text.Length && text[cur] >= '0' && text[cur] <= '9')
        cur++;
      if (cur < text.Length && text[cur] == '.') {
        cur++;
        while (cur < text.Length && text[cur] >= '0' && text[cur] <= '9') {
          cur++;
          end = cur;
        }
      }
      if (end < 0) return -1;
      // Trace of "3.14e-2f": the fraction ends at 4, the exponent runs from 'e' through '-2' to 7,
      // and the suffix 'f' gives 8.
      int exponent = __GENERATED_PEG__RULE__exponentPart__(end, text);
      int afterExponent = exponent < 0 ? end : exponent;
      int suffix = __GENERATED_PEG__RULE__realTypeSuffix__(afterExponent, text);
      return suffix < 0 ? afterExponent : suffix;
    }

    private int __GENERATED_PEG__RULE__nullLiteral__(int pos, string text) {
      // The length check comes before CompareOrdinal so that a short tail fails cleanly. The
      // result of S is returned as the rule's result.
      if (pos + 4 > text.Length || string.CompareOrdinal(text, pos, "null", 0, 4) != 0) return -1;
      return __GENERATED_PEG__RULE__S__(pos + 4, text);
    }

    private int __GENERATED_PEG__RULE__booleanLiteral__(int pos, string text) {
      int end = -1;
      // "false" is tried before "true". Both are matched ordinally and then passed to S.
      if (pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "false", 0, 5) == 0)
        end = pos + 5;
      else if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "true", 0, 4) == 0)
        end = pos + 4;
      return end < 0 ? -1 : __GENERATED_PEG__RULE__S__(end, text);
    }

    private int __GENERATED_PEG__RULE__simpleName__(int pos, string text) {
      int name = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (name < 0) return -1;
      int qualified = -1;
      // After the first identifier, "::" then s then a second identifier are optional.
      if (name + 2 <= text.Length && text[name] == ':' && text[name + 1] == ':') {
        int afterColons = __GENERATED_PEG__RULE__s__(name + 2, text);
        qualified = afterColons < 0 ? -1 : __GENERATED_PEG__RULE__identifier__(afterColons, text);
      }
      // If the part after "::" fails, the rule falls back to the end of the first identifier and
      // leaves "::" unconsumed.
      int end = qualified < 0 ? name : qualified;
      int generic = __GENERATED_PEG__RULE__mayBeGenericArgumentList__(end, text);
      return generic < 0 ? end : generic;
    }

    /// <summary>
    /// Matches '&lt;' typeArguments '&gt;' and then looks at the next character without consuming
    /// it. The match is kept only when that character can follow a generic name, so "F&lt;A&gt;(x)"
    /// matches and "a&lt;b&gt;c" fails here.
    /// </summary>
    private int __GENERATED_PEG__RULE__mayBeGenericArgumentList__(int pos, string text) {
      if (pos >= text.Length || text[pos] != '<') return -1;
      int afterOpen = __GENERATED_PEG__RULE__s__(pos + 1, text);
      if (afterOpen < 0) return -1;
      int afterArguments = __GENERATED_PEG__RULE__typeArguments__(afterOpen, text);
      if (afterArguments < 0) return -1;
      if (afterArguments >= text.Length || text[afterArguments] != '>') return -1;
      int afterClose = __GENERATED_PEG__RULE__s__(afterArguments + 1, text);
      if (afterClose < 0) return -1;
      // A '>' at the very end of the text, possibly followed by what s consumes, fails, because a
      // follow character is required.
      if (afterClose >= text.Length) return -1;
      char next = text[afterClose];
      bool followOk;
      // '!' or '=' count as a follow character only as part of "!=" or "==".
      if (next == '!' || next == '=')
        followOk = afterClose + 1 < text.Length && text[afterClose + 1] == '=';
      else
        followOk = next == '(' || next == ')' || next == ']' || next == '}' || next == ':'
          || next == ';' || next == ',' || next == '.' || next == '?';
      return followOk ? afterClose : -1;
    }

    private int __GENERATED_PEG__RULE__queryExpression__(int pos, string text) {
      int afterFrom = __GENERATED_PEG__RULE__fromClause__(pos, text);
      return afterFrom < 0 ? -1 : __GENERATED_PEG__RULE__queryBody__(afterFrom, text);
    }

    /// <summary>
    /// The body clauses are optional here because a -1 falls back to pos. The select or group
    /// clause is required, and a continuation may follow.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBody__(int pos, string text) {
      int clauses = __GENERATED_PEG__RULE__queryBodyClauses__(pos, text);
      int afterClauses = clauses < 0 ? pos : clauses;
      if (afterClauses < 0) return -1;
      int afterSelectOrGroup = __GENERATED_PEG__RULE__selectOrGroupClause__(afterClauses, text);
      if (afterSelectOrGroup < 0) return -1;
      int continuation = __GENERATED_PEG__RULE__queryContinuation__(afterSelectOrGroup, text);
      return continuation < 0 ? afterSelectOrGroup : continuation;
    }

    /// <summary>
    /// Recursion through queryBody lets several "into" continuations chain one after another.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryContinuation__(int pos, string text) {
      if (pos + 4 > text.Length || string.CompareOrdinal(text, pos, "into", 0, 4) != 0) return -1;
      int afterInto = __GENERATED_PEG__RULE__S__(pos + 4, text);
      if (afterInto < 0) return -1;
      int afterIdentifier = __GENERATED_PEG__RULE__identifier__(afterInto, text);
      return afterIdentifier < 0 ? -1 : __GENERATED_PEG__RULE__queryBody__(afterIdentifier, text);
    }

    /// <summary>
    /// select is tried before group at the same index.
    /// </summary>
    private int __GENERATED_PEG__RULE__selectOrGroupClause__(int pos, string text) {
      int select = __GENERATED_PEG__RULE__selectClause__(pos, text);
      return select >= 0 ? select : __GENERATED_PEG__RULE__groupClause__(pos, text);
    }

    private int __GENERATED_PEG__RULE__groupClause__(int pos, string text) {
      if (pos + 5 > text.Length || string.CompareOrdinal(text, pos, "group", 0, 5) != 0) return -1;
      int afterGroup = __GENERATED_PEG__RULE__S__(pos + 5, text);
      if (afterGroup < 0) return -1;
      int afterElement = __GENERATED_PEG__RULE__expression__(afterGroup, text);
      if (afterElement < 0) return -1;
      // "by" is compared at exactly the index the element expression returned, so the expression
      // rule must stop at the start of "by".
      if (afterElement + 2 > text.Length || string.CompareOrdinal(text, afterElement, "by", 0, 2) != 0) return -1;
      int afterBy = __GENERATED_PEG__RULE__S__(afterElement + 2, text);
      return afterBy < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterBy, text);
    }

    private int __GENERATED_PEG__RULE__selectClause__(int pos, string text) {
      if (pos + 6 > text.Length || string.CompareOrdinal(text, pos, "select", 0, 6) != 0) return -1;
      int afterSelect = __GENERATED_PEG__RULE__S__(pos + 6, text);
      return afterSelect < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterSelect, text);
    }

    /// <summary>
    /// Collects clauses until one fails and needs at least one, so zero clauses returns -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBodyClauses__(int pos, string text) {
      int count = 0;
      int cur = pos;
      while (true) {
        int next = __GENERATED_PEG__RULE__queryBodyClause__(cur, text);
        if (next < 0) break;
        cur = next;
        count++;
      }
      return count < 1 ? -1 : cur;
    }

    /// <summary>
    /// Ordered choice: the first clause kind that matches at pos wins, and orderby is tried last.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBodyClause__(int pos, string text) {
      int from = __GENERATED_PEG__RULE__fromClause__(pos, text);
      if (from >= 0) return from;
      int let = __GENERATED_PEG__RULE__letClause__(pos, text);
      if (let >= 0) return let;
      int where = __GENERATED_PEG__RULE__whereClause__(pos, text);
      if (where >= 0) return where;
      int join = __GENERATED_PEG__RULE__joinClause__(pos, text);
      if (join >= 0) return join;
      return __GENERATED_PEG__RULE__orderbyClause__(pos, text);
    }

    private int __GENERATED_PEG__RULE__orderbyClause__(int pos, string text) {
      if (pos + 7 > text.Length || string.CompareOrdinal(text, pos, "orderby", 0, 7) != 0) return -1;
      int afterOrderby = __GENERATED_PEG__RULE__S__(pos + 7, text);
      return afterOrderby < 0 ? -1 : __GENERATED_PEG__RULE__oderings__(afterOrderby, text);
    }

    /// <summary>
    /// A comma-separated list with at least one ordering. The comma is matched right at the
    /// previous end. If the ordering after it fails, end stays before the comma, so in "a, " the
    /// comma is left unconsumed.
    /// </summary>
    private int __GENERATED_PEG__RULE__oderings__(int pos, string text) {
      int end = __GENERATED_PEG__RULE__ordering__(pos, text);
      if (end < 0) return -1;
      while (true) {
        if (end >= text.Length || text[end] != ',') break;
        int afterComma = __GENERATED_PEG__RULE__s__(end + 1, text);
        if (afterComma < 0) break;
        int next = __GENERATED_PEG__RULE__ordering__(afterComma, text);
        if (next < 0) break;
        end = next;
      }
      return end;
    }

    /// <summary>
    /// The direction keyword is optional, so a bare expression is a complete ordering.
    /// </summary>
    private int __GENERATED_PEG__RULE__ordering__(int pos, string text) {
      int afterExpression = __GENERATED_PEG__RULE__expression__(pos, text);
      if (afterExpression < 0) return -1;
      int direction = __GENERATED_PEG__RULE__orderingDirection__(afterExpression, text);
      return direction < 0 ? afterExpression : direction;
    }

    private int __GENERATED_PEG__RULE__orderingDirection__(int pos, string text) {
      int end = -1;
      // "ascending" is checked before "descending", and each is followed by S.
      if (pos + 9 <= text.Length && string.CompareOrdinal(text, pos, "ascending", 0, 9) == 0)
        end = pos + 9;
      else if (pos + 10 <= text.Length && string.CompareOrdinal(text, pos, "descending", 0, 10) == 0)
        end = pos + 10;
      return end < 0 ? -1 : __GENERATED_PEG__RULE__S__(end, text);
    }

    private int __GENERATED_PEG__RULE__joinClause__(int pos, string text) {
      if (pos + 4 > text.Length || string.CompareOrdinal(text, pos, "join", 0, 4) != 0) return -1;
      int afterJoin = __GENERATED_PEG__RULE__S__(pos + 4, text);
      if (afterJoin < 0) return -1;
      // Both join forms are tried from the same index after "join" and S, and the first form takes
      // precedence.
      int first = __GENERATED_PEG__RULE__joinClause_1__(afterJoin, text);
      return first >= 0 ? first : __GENERATED_PEG__RULE__joinClause_2__(afterJoin, text);
    }
  }
}
