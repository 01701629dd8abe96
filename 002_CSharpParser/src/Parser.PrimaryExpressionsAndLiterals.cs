/*
 * Recognizes C# primary expressions and literals. Each rule method takes a start index into the
 * source text and returns the index just past what it matched, or -1 if nothing matched. A
 * sequence feeds each result into the next call and stops at the first -1. An ordered choice runs
 * its alternatives from the same start index and keeps the first non-negative result. Optional
 * parts fall back to the index before them, and repetitions loop until their rule fails. The
 * methods read only their arguments, so backtracking after a failed alternative is just another
 * call with the old index.
 */
using Nemerle;
using Nemerle.Utility;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches the keyword "unchecked", then rule S, '(', rule s, an expression, ')' and rule s, in
    /// that order. It returns the index after the final s, or -1 as soon as any step fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__uncheckedExpression__(int pos, string text)
    {
      char c = '\0';
      // Holds the index just past the keyword once all nine letters have matched; it stays -1
      // otherwise.
      var __PEG_temp_162 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        // Each level compares one letter and also checks that another character exists before
        // reading it. Text that ends early, such as "unchecke", therefore leaves the result at -1
        // instead of reading past the end.
        if (c == 'u' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == 'n' && cur < text.Length) {
            c = text[cur];
            cur++;
            if (c == 'c' && cur < text.Length) {
              c = text[cur];
              cur++;
              if (c == 'h' && cur < text.Length) {
                c = text[cur];
                cur++;
                if (c == 'e' && cur < text.Length) {
                  c = text[cur];
                  cur++;
                  if (c == 'c' && cur < text.Length) {
                    c = text[cur];
                    cur++;
                    if (c == 'k' && cur < text.Length) {
                      c = text[cur];
                      cur++;
                      if (c == 'e' && cur < text.Length) {
                        c = text[cur];
                        cur++;
                        if (c == 'd')
                          __PEG_temp_162 = cur;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      int __PEG_temp_151 = __PEG_temp_162;
      int __PEG_temp_152;
      if(__PEG_temp_151 >= 0) { 
        // Rule S runs at the index right after the keyword; the '(' test below starts from
        // whatever index S returns.
        int __PEG_temp_153 = __GENERATED_PEG__RULE__S__(__PEG_temp_151, text);
        int __PEG_temp_154;
        if(__PEG_temp_153 >= 0) { 
          int __PEG_temp_161 = -1;
          int __PEG_temp_156 = __PEG_temp_153;
          // The '(' must sit exactly at the index S returned; any other character, or end of text,
          // fails the whole rule.
          if(__PEG_temp_156 < text.Length) {
            c = text[__PEG_temp_156];
            __PEG_temp_156++;
            if (c == '(')
              __PEG_temp_161 = __PEG_temp_156;
          }
          int __PEG_temp_155 = __PEG_temp_161;
          int __PEG_temp_157;
          if(__PEG_temp_155 >= 0) { 
            int __PEG_temp_158 = __GENERATED_PEG__RULE__s__(__PEG_temp_155, text);
            int __PEG_temp_159;
            if(__PEG_temp_158 >= 0)
              __PEG_temp_159 = __GENERATED_PEG__RULE__expression__(__PEG_temp_158, text);
            else
              __PEG_temp_159 = -1;
            int __PEG_temp_160;
            if(__PEG_temp_159 >= 0) { 
              int __PEG_temp_163 = -1;
              int __PEG_temp_24 = __PEG_temp_159;
              if(__PEG_temp_24 < text.Length) {
                c = text[__PEG_temp_24];
                __PEG_temp_24++;
                // The closing ')' must come directly at the index the expression returned, with no
                // s step before it.
                if (c == ')')
                  __PEG_temp_163 = __PEG_temp_24;
              }
              int __PEG_temp_22 = __PEG_temp_163;
              int __PEG_temp_23;
              if(__PEG_temp_22 >= 0)
                __PEG_temp_23 = __GENERATED_PEG__RULE__s__(__PEG_temp_22, text);
              else
                __PEG_temp_23 = -1;
              __PEG_temp_160 = __PEG_temp_23;
            }
            else
              __PEG_temp_160 = -1;
            __PEG_temp_157 = __PEG_temp_160;
          }
          else
            __PEG_temp_157 = -1;
          __PEG_temp_154 = __PEG_temp_157;
        }
        else
          __PEG_temp_154 = -1;
        __PEG_temp_152 = __PEG_temp_154;
      }
      else
        __PEG_temp_152 = -1;
      // On success this is the index after the s that follows ')'. For "unchecked(x)" with S and s
      // consuming nothing, the result is 12.
      return __PEG_temp_152;
    }

    /// <summary>
    /// Same chain as uncheckedExpression, but the keyword is "checked": the keyword, S, '(', s, an
    /// expression, ')' and s. It returns -1 at the first step that fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__checkedExpression__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_164 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == 'c' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == 'h' && cur < text.Length) {
            c = text[cur];
            cur++;
            if (c == 'e' && cur < text.Length) {
              c = text[cur];
              cur++;
              if (c == 'c' && cur < text.Length) {
                c = text[cur];
                cur++;
                if (c == 'k' && cur < text.Length) {
                  c = text[cur];
                  cur++;
                  if (c == 'e' && cur < text.Length) {
                    c = text[cur];
                    cur++;
                    // The last letter 'd' needs no bounds check because nothing is read after it.
                    if (c == 'd')
                      __PEG_temp_164 = cur;
                  }
                }
              }
            }
          }
        }
      }
      int __PEG_temp_165 = __PEG_temp_164;
      int __PEG_temp_166;
      if(__PEG_temp_165 >= 0) { 
        int __PEG_temp_167 = __GENERATED_PEG__RULE__S__(__PEG_temp_165, text);
        int __PEG_temp_168;
        if(__PEG_temp_167 >= 0) { 
          int __PEG_temp_175 = -1;
          int __PEG_temp_170 = __PEG_temp_167;
          if(__PEG_temp_170 < text.Length) {
            c = text[__PEG_temp_170];
            __PEG_temp_170++;
            if (c == '(')
              __PEG_temp_175 = __PEG_temp_170;
          }
          int __PEG_temp_169 = __PEG_temp_175;
          int __PEG_temp_171;
          if(__PEG_temp_169 >= 0) { 
            int __PEG_temp_172 = __GENERATED_PEG__RULE__s__(__PEG_temp_169, text);
            int __PEG_temp_173;
            if(__PEG_temp_172 >= 0)
              __PEG_temp_173 = __GENERATED_PEG__RULE__expression__(__PEG_temp_172, text);
            else
              __PEG_temp_173 = -1;
            int __PEG_temp_174;
            if(__PEG_temp_173 >= 0) { 
              int __PEG_temp_176 = -1;
              int __PEG_temp_32 = __PEG_temp_173;
              if(__PEG_temp_32 < text.Length) {
                c = text[__PEG_temp_32];
                __PEG_temp_32++;
                if (c == ')')
                  __PEG_temp_176 = __PEG_temp_32;
              }
              int __PEG_temp_30 = __PEG_temp_176;
              int __PEG_temp_31;
              if(__PEG_temp_30 >= 0)
                __PEG_temp_31 = __GENERATED_PEG__RULE__s__(__PEG_temp_30, text);
              else
                __PEG_temp_31 = -1;
              __PEG_temp_174 = __PEG_temp_31;
            }
            else
              __PEG_temp_174 = -1;
            __PEG_temp_171 = __PEG_temp_174;
          }
          else
            __PEG_temp_171 = -1;
          __PEG_temp_168 = __PEG_temp_171;
        }
        else
          __PEG_temp_168 = -1;
        __PEG_temp_166 = __PEG_temp_168;
      }
      else
        __PEG_temp_166 = -1;
      return __PEG_temp_166;
    }

    /// <summary>
    /// Has the same shape as the checked and unchecked rules, but the keyword is "typeof" and the
    /// parenthesized part is parsed by anyType instead of expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeofExpression__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_177 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == 't' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == 'y' && cur < text.Length) {
            c = text[cur];
            cur++;
            if (c == 'p' && cur < text.Length) {
              c = text[cur];
              cur++;
              if (c == 'e' && cur < text.Length) {
                c = text[cur];
                cur++;
                if (c == 'o' && cur < text.Length) {
                  c = text[cur];
                  cur++;
                  if (c == 'f')
                    __PEG_temp_177 = cur;
                }
              }
            }
          }
        }
      }
      int __PEG_temp_178 = __PEG_temp_177;
      int __PEG_temp_179;
      if(__PEG_temp_178 >= 0) { 
        int __PEG_temp_180 = __GENERATED_PEG__RULE__S__(__PEG_temp_178, text);
        int __PEG_temp_181;
        if(__PEG_temp_180 >= 0) { 
          int __PEG_temp_188 = -1;
          int __PEG_temp_183 = __PEG_temp_180;
          if(__PEG_temp_183 < text.Length) {
            c = text[__PEG_temp_183];
            __PEG_temp_183++;
            if (c == '(')
              __PEG_temp_188 = __PEG_temp_183;
          }
          int __PEG_temp_182 = __PEG_temp_188;
          int __PEG_temp_184;
          if(__PEG_temp_182 >= 0) { 
            int __PEG_temp_185 = __GENERATED_PEG__RULE__s__(__PEG_temp_182, text);
            int __PEG_temp_186;
            if(__PEG_temp_185 >= 0)
              __PEG_temp_186 = __GENERATED_PEG__RULE__anyType__(__PEG_temp_185, text);
            else
              __PEG_temp_186 = -1;
            int __PEG_temp_187;
            if(__PEG_temp_186 >= 0) { 
              int __PEG_temp_189 = -1;
              int __PEG_temp_46 = __PEG_temp_186;
              if(__PEG_temp_46 < text.Length) {
                c = text[__PEG_temp_46];
                __PEG_temp_46++;
                if (c == ')')
                  __PEG_temp_189 = __PEG_temp_46;
              }
              int __PEG_temp_44 = __PEG_temp_189;
              int __PEG_temp_45;
              if(__PEG_temp_44 >= 0)
                __PEG_temp_45 = __GENERATED_PEG__RULE__s__(__PEG_temp_44, text);
              else
                __PEG_temp_45 = -1;
              __PEG_temp_187 = __PEG_temp_45;
            }
            else
              __PEG_temp_187 = -1;
            __PEG_temp_184 = __PEG_temp_187;
          }
          else
            __PEG_temp_184 = -1;
          __PEG_temp_181 = __PEG_temp_184;
        }
        else
          __PEG_temp_181 = -1;
        __PEG_temp_179 = __PEG_temp_181;
      }
      else
        __PEG_temp_179 = -1;
      return __PEG_temp_179;
    }

    /// <summary>
    /// Matches "new", then rule S, then one of six creation forms tried in a fixed order from the
    /// same index. It returns the first form that succeeds, or -1 if the keyword, S or every form
    /// fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__newExpression__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_190 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == 'n' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == 'e' && cur < text.Length) {
            c = text[cur];
            cur++;
            // Only three letters are compared, so the match succeeds whenever the text at pos
            // starts with "new".
            if (c == 'w')
              __PEG_temp_190 = cur;
          }
        }
      }
      int __PEG_temp_191 = __PEG_temp_190;
      int __PEG_temp_192;
      if(__PEG_temp_191 >= 0) { 
        int __PEG_temp_193 = __GENERATED_PEG__RULE__S__(__PEG_temp_191, text);
        int __PEG_temp_194;
        if(__PEG_temp_193 >= 0) { 
          // Order of attempts: newObject_1, newArray_1, newArray_2, newObject_2, newArray_3,
          // newAnonymous. Every attempt restarts at the index S returned, so an earlier form that
          // consumed text and then failed leaves no trace. A later form runs only after every
          // earlier one has returned -1.
          int __PEG_temp_195 = __GENERATED_PEG__RULE__newObject_1__(__PEG_temp_193, text);
          int __PEG_temp_196;
          if(__PEG_temp_195 >= 0) 
            __PEG_temp_196 = __PEG_temp_195;
          else {
            int __PEG_temp_197 = __GENERATED_PEG__RULE__newArray_1__(__PEG_temp_193, text);
            int __PEG_temp_198;
            if(__PEG_temp_197 >= 0) 
              __PEG_temp_198 = __PEG_temp_197;
            else {
              int __PEG_temp_199 = __GENERATED_PEG__RULE__newArray_2__(__PEG_temp_193, text);
              int __PEG_temp_200;
              if(__PEG_temp_199 >= 0) 
                __PEG_temp_200 = __PEG_temp_199;
              else {
                int __PEG_temp_201 = __GENERATED_PEG__RULE__newObject_2__(__PEG_temp_193, text);
                int __PEG_temp_202;
                if(__PEG_temp_201 >= 0) 
                  __PEG_temp_202 = __PEG_temp_201;
                else {
                  int __PEG_temp_203 = __GENERATED_PEG__RULE__newArray_3__(__PEG_temp_193, text);
                  int __PEG_temp_204;
                  if(__PEG_temp_203 >= 0) 
                    __PEG_temp_204 = __PEG_temp_203;
                  else
                    __PEG_temp_204 = __GENERATED_PEG__RULE__newAnonymous__(__PEG_temp_193, text);
                  __PEG_temp_202 = __PEG_temp_204;
                }
                __PEG_temp_200 = __PEG_temp_202;
              }
              __PEG_temp_198 = __PEG_temp_200;
            }
            __PEG_temp_196 = __PEG_temp_198;
          }
          __PEG_temp_194 = __PEG_temp_196;
        }
        else
          __PEG_temp_194 = -1;
        __PEG_temp_192 = __PEG_temp_194;
      }
      else
        __PEG_temp_192 = -1;
      return __PEG_temp_192;
    }

    /// <summary>
    /// Accepts a bare initializer and delegates to complexInitializer at the same index.
    /// </summary>
    private int __GENERATED_PEG__RULE__newAnonymous__(int pos, string text)
    {
      char c = '\0';
      return __GENERATED_PEG__RULE__complexInitializer__(pos, text);
    }

    /// <summary>
    /// Requires exactly one rankSpecifier followed directly by a mandatory complexInitializer; if
    /// the rank part fails, the initializer is never tried.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_3__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_129 = __GENERATED_PEG__RULE__rankSpecifier__(pos, text);
      if (__PEG_temp_129 >= 0) { 
        return __GENERATED_PEG__RULE__complexInitializer__(__PEG_temp_129, text); }
      else
        return -1;
    }

    /// <summary>
    /// A non-array type followed by a mandatory complexInitializer. In newExpression it is tried
    /// only after newObject_1, newArray_1 and newArray_2 have all failed.
    /// </summary>
    private int __GENERATED_PEG__RULE__newObject_2__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_128 = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (__PEG_temp_128 >= 0) { 
        return __GENERATED_PEG__RULE__complexInitializer__(__PEG_temp_128, text); }
      else
        return -1;
    }

    /// <summary>
    /// A non-array type, then one or more rankSpecifiers, then a mandatory complexInitializer.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_2__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_127 = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (__PEG_temp_127 >= 0) { 
        int __PEG_temp_133;
        // Counts how many rankSpecifiers matched, while the next index tracks the end of the last
        // one.
        int __PEG_temp_130 = 0;
        int __PEG_temp_131 = __PEG_temp_127;
        while(true) {
          int __PEG_temp_132 = __GENERATED_PEG__RULE__rankSpecifier__(__PEG_temp_131, text);
          if (__PEG_temp_132 >= 0) { 
            int __PEG_temp_134 = __PEG_temp_130 + 1;
            __PEG_temp_131 = __PEG_temp_132;
            __PEG_temp_130 = __PEG_temp_134;
          }
          else
            break;
        }
        // With zero rank specifiers the repetition fails, so a bare type never reaches the
        // initializer here and is left for the later alternatives in newExpression.
        if(__PEG_temp_130 < 1)
          __PEG_temp_133 = -1;
        else
          __PEG_temp_133 = __PEG_temp_131;
        int __PEG_temp_17 = __PEG_temp_133;
        if(__PEG_temp_17 >= 0)
          return __GENERATED_PEG__RULE__complexInitializer__(__PEG_temp_17, text);
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// A non-array type, '[', s, an expression list, ']', s, any number of rankSpecifiers, and an
    /// optional complexInitializer. It returns the index after the initializer, or after the last
    /// rank if no initializer matched.
    /// </summary>
    private int __GENERATED_PEG__RULE__newArray_1__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_135 = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (__PEG_temp_135 >= 0) { 
        int __PEG_temp_145 = -1;
        int __PEG_temp_136 = __PEG_temp_135;
        if(__PEG_temp_136 < text.Length) {
          c = text[__PEG_temp_136];
          __PEG_temp_136++;
          // The '[' must sit exactly at the index anyNonArrayType returned.
          if (c == '[')
            __PEG_temp_145 = __PEG_temp_136;
        }
        int __PEG_temp_146;
        if(__PEG_temp_145 >= 0) { 
          int __PEG_temp_147 = __GENERATED_PEG__RULE__s__(__PEG_temp_145, text);
          int __PEG_temp_148;
          if(__PEG_temp_147 >= 0)
            __PEG_temp_148 = __GENERATED_PEG__RULE__expressionList__(__PEG_temp_147, text);
          else
            __PEG_temp_148 = -1;
          int __PEG_temp_149;
          if(__PEG_temp_148 >= 0) { 
            int __PEG_temp_150 = -1;
            int __PEG_temp_139 = __PEG_temp_148;
            if(__PEG_temp_139 < text.Length) {
              c = text[__PEG_temp_139];
              __PEG_temp_139++;
              // The ']' must come directly after the expression list; no s step runs in between.
              if (c == ']')
                __PEG_temp_150 = __PEG_temp_139;
            }
            int __PEG_temp_138 = __PEG_temp_150;
            int __PEG_temp_140;
            if(__PEG_temp_138 >= 0) { 
              int __PEG_temp_141 = __GENERATED_PEG__RULE__s__(__PEG_temp_138, text);
              int __PEG_temp_142;
              if(__PEG_temp_141 >= 0) { 
                int __PEG_temp_151 = __PEG_temp_141;
                // Zero or more rankSpecifiers: the loop stops at the first failure and keeps the
                // end index of the last success, so it never fails on its own.
                while(true) {
                  int __PEG_temp_144 = __GENERATED_PEG__RULE__rankSpecifier__(__PEG_temp_151, text);
                  if (__PEG_temp_144 >= 0)
                    __PEG_temp_151 = __PEG_temp_144;
                  else
                    break;
                }
                int __PEG_temp_9 = __PEG_temp_151;
                int __PEG_temp_152 = __GENERATED_PEG__RULE__complexInitializer__(__PEG_temp_9, text);
                // The initializer is optional: when it fails, the result falls back to the index
                // after the ranks instead of -1.
                if (__PEG_temp_152 >= 0)
                  __PEG_temp_142 = __PEG_temp_152;
                else
                  __PEG_temp_142 = __PEG_temp_9;
              }
              else
                __PEG_temp_142 = -1;
              __PEG_temp_140 = __PEG_temp_142;
            }
            else
              __PEG_temp_140 = -1;
            __PEG_temp_149 = __PEG_temp_140;
          }
          else
            __PEG_temp_149 = -1;
          __PEG_temp_146 = __PEG_temp_149;
        }
        else
          __PEG_temp_146 = -1;
        return __PEG_temp_146;
      }
      else
        return -1;
    }

    /// <summary>
    /// One expression followed by zero or more repetitions of ',', s and an expression. The first
    /// expression is required; each repetition must match completely or it is discarded.
    /// </summary>
    private int __GENERATED_PEG__RULE__expressionList__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_153 = __GENERATED_PEG__RULE__expression__(pos, text);
      if (__PEG_temp_153 >= 0) { 
        int __PEG_temp_160 = __PEG_temp_153;
        while(true) {
          int __PEG_temp_161 = -1;
          int __PEG_temp_155 = __PEG_temp_160;
          if(__PEG_temp_155 < text.Length) {
            c = text[__PEG_temp_155];
            __PEG_temp_155++;
            // The comma must be at the exact index the previous expression returned.
            if (c == ',')
              __PEG_temp_161 = __PEG_temp_155;
          }
          int __PEG_temp_154 = __PEG_temp_161;
          int __PEG_temp_156;
          if(__PEG_temp_154 >= 0) { 
            int __PEG_temp_157 = __GENERATED_PEG__RULE__s__(__PEG_temp_154, text);
            int __PEG_temp_158;
            if(__PEG_temp_157 >= 0)
              __PEG_temp_158 = __GENERATED_PEG__RULE__expression__(__PEG_temp_157, text);
            else
              __PEG_temp_158 = -1;
            __PEG_temp_156 = __PEG_temp_158;
          }
          else
            __PEG_temp_156 = -1;
          int __PEG_temp_159 = __PEG_temp_156;
          // A repetition that fails after its comma rolls back to before that comma. For "a, b,"
          // the loop ends after "b", and the trailing comma is left for the caller.
          if(__PEG_temp_159 >= 0)
            __PEG_temp_160 = __PEG_temp_159;
          else
            break;
        }
        return __PEG_temp_160;
      }
      else
        return -1;
    }

    /// <summary>
    /// A non-array type, '(', s, an optional argumentList, ')', s, and an optional
    /// complexInitializer. This is the first form newExpression tries.
    /// </summary>
    private int __GENERATED_PEG__RULE__newObject_1__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_162 = __GENERATED_PEG__RULE__anyNonArrayType__(pos, text);
      if (__PEG_temp_162 >= 0) { 
        int __PEG_temp_174 = -1;
        int __PEG_temp_163 = __PEG_temp_162;
        if(__PEG_temp_163 < text.Length) {
          c = text[__PEG_temp_163];
          __PEG_temp_163++;
          if (c == '(')
            __PEG_temp_174 = __PEG_temp_163;
        }
        int __PEG_temp_175;
        if(__PEG_temp_174 >= 0) { 
          int __PEG_temp_176 = __GENERATED_PEG__RULE__s__(__PEG_temp_174, text);
          if(__PEG_temp_176 >= 0) { 
            int __PEG_temp_177;
            // The argument list is optional; when it fails, the ')' test runs at the index after
            // s. This is how empty parentheses are accepted.
            int __PEG_temp_178 = __GENERATED_PEG__RULE__argumentList__(__PEG_temp_176, text);
            if (__PEG_temp_178 >= 0)
              __PEG_temp_177 = __PEG_temp_178;
            else
              __PEG_temp_177 = __PEG_temp_176;
            int __PEG_temp_179;
            if(__PEG_temp_177 >= 0) { 
              int __PEG_temp_182 = -1;
              int __PEG_temp_172 = __PEG_temp_177;
              if(__PEG_temp_172 < text.Length) {
                c = text[__PEG_temp_172];
                __PEG_temp_172++;
                if (c == ')')
                  __PEG_temp_182 = __PEG_temp_172;
              }
              int __PEG_temp_171;
              if(__PEG_temp_182 >= 0) { 
                int __PEG_temp_183 = __GENERATED_PEG__RULE__s__(__PEG_temp_182, text);
                int __PEG_temp_184;
                if(__PEG_temp_183 >= 0) { 
                  int __PEG_temp_185 = __GENERATED_PEG__RULE__complexInitializer__(__PEG_temp_183, text);
                  // The trailing initializer is optional, so the rule succeeds with the index
                  // after s when no initializer follows.
                  if (__PEG_temp_185 >= 0)
                    __PEG_temp_184 = __PEG_temp_185;
                  else
                    __PEG_temp_184 = __PEG_temp_183;
                }
                else
                  __PEG_temp_184 = -1;
                __PEG_temp_171 = __PEG_temp_184;
              }
              else
                __PEG_temp_171 = -1;
              __PEG_temp_179 = __PEG_temp_171;
            }
            else
              __PEG_temp_179 = -1;
            __PEG_temp_175 = __PEG_temp_179;
          }
          else
            __PEG_temp_175 = -1;
        }
        else
          __PEG_temp_175 = -1;
        return __PEG_temp_175;
      }
      else
        return -1;
    }

    /// <summary>
    /// Delegates entirely to predefinedType at the same index.
    /// </summary>
    private int __GENERATED_PEG__RULE__predefinedAccess__(int pos, string text)
    {
      char c = '\0';
      return __GENERATED_PEG__RULE__predefinedType__(pos, text);
    }

    /// <summary>
    /// Matches the four letters "base" and then rule S; the result is whatever S returns, or -1 if
    /// a letter differs or the text ends early.
    /// </summary>
    private int __GENERATED_PEG__RULE__baseAccess__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_192 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == 'b' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == 'a' && cur < text.Length) {
            c = text[cur];
            cur++;
            if (c == 's' && cur < text.Length) {
              c = text[cur];
              cur++;
              if (c == 'e')
                __PEG_temp_192 = cur;
            }
          }
        }
      }
      int __PEG_temp_193 = __PEG_temp_192;
      int __PEG_temp_194;
      if(__PEG_temp_193 >= 0)
        __PEG_temp_194 = __GENERATED_PEG__RULE__S__(__PEG_temp_193, text);
      else
        __PEG_temp_194 = -1;
      return __PEG_temp_194;
    }

    /// <summary>
    /// Matches the four letters "this" and then rule S, and returns S's result or -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__thisAccess__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_195 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == 't' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == 'h' && cur < text.Length) {
            c = text[cur];
            cur++;
            if (c == 'i' && cur < text.Length) {
              c = text[cur];
              cur++;
              if (c == 's')
                __PEG_temp_195 = cur;
            }
          }
        }
      }
      int __PEG_temp_196 = __PEG_temp_195;
      int __PEG_temp_197;
      if(__PEG_temp_196 >= 0)
        __PEG_temp_197 = __GENERATED_PEG__RULE__S__(__PEG_temp_196, text);
      else
        __PEG_temp_197 = -1;
      return __PEG_temp_197;
    }

    /// <summary>
    /// '(', s, an expression, ')' and s, each step starting where the previous one ended. The ')'
    /// must follow the expression directly.
    /// </summary>
    private int __GENERATED_PEG__RULE__parenthesizedExpression__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_198 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == '(')
          __PEG_temp_198 = cur;
      }
      int __PEG_temp_199 = __PEG_temp_198;
      int __PEG_temp_200;
      if(__PEG_temp_199 >= 0) { 
        int __PEG_temp_201 = __GENERATED_PEG__RULE__s__(__PEG_temp_199, text);
        int __PEG_temp_202;
        if(__PEG_temp_201 >= 0) { 
          int __PEG_temp_203 = __GENERATED_PEG__RULE__expression__(__PEG_temp_201, text);
          int __PEG_temp_204;
          if(__PEG_temp_203 >= 0) { 
            int __PEG_temp_205 = -1;
            int __PEG_temp_27 = __PEG_temp_203;
            if(__PEG_temp_27 < text.Length) {
              c = text[__PEG_temp_27];
              __PEG_temp_27++;
              if (c == ')')
                __PEG_temp_205 = __PEG_temp_27;
            }
            int __PEG_temp_26 = __PEG_temp_205;
            int __PEG_temp_25;
            if(__PEG_temp_26 >= 0)
              __PEG_temp_25 = __GENERATED_PEG__RULE__s__(__PEG_temp_26, text);
            else
              __PEG_temp_25 = -1;
            __PEG_temp_204 = __PEG_temp_25;
          }
          else
            __PEG_temp_204 = -1;
          __PEG_temp_202 = __PEG_temp_204;
        }
        else
          __PEG_temp_202 = -1;
        __PEG_temp_200 = __PEG_temp_202;
      }
      else
        __PEG_temp_200 = -1;
      return __PEG_temp_200;
    }

    /// <summary>
    /// Delegates to literal at the same index.
    /// </summary>
    private int __GENERATED_PEG__RULE__literalExpression__(int pos, string text)
    {
      char c = '\0';
      return __GENERATED_PEG__RULE__literal__(pos, text);
    }

    /// <summary>
    /// Ordered choice of literal forms: boolean, null, real, integer, character, then string. Each
    /// is tried at pos, and the first non-negative index is returned at once, so a later form runs
    /// only when every earlier one failed.
    /// </summary>
    private int __GENERATED_PEG__RULE__literal__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_206 = __GENERATED_PEG__RULE__booleanLiteral__(pos, text);
      if (__PEG_temp_206 >= 0) 
        return __PEG_temp_206;
      int __PEG_temp_207 = __GENERATED_PEG__RULE__nullLiteral__(pos, text);
      if (__PEG_temp_207 >= 0) 
        return __PEG_temp_207;
      int __PEG_temp_208 = __GENERATED_PEG__RULE__realLiteral__(pos, text);
      if (__PEG_temp_208 >= 0) 
        return __PEG_temp_208;
      int __PEG_temp_209 = __GENERATED_PEG__RULE__integerLiteral__(pos, text);
      if (__PEG_temp_209 >= 0) 
        return __PEG_temp_209;
      int __PEG_temp_210 = __GENERATED_PEG__RULE__characterLiteral__(pos, text);
      if (__PEG_temp_210 >= 0) 
        return __PEG_temp_210;
      else
        return __GENERATED_PEG__RULE__stringLiteral__(pos, text);
    }

    /// <summary>
    /// Tries a regular string first and a verbatim string second, both at pos, then runs rule s
    /// after whichever matched. A verbatim string starts with '@', which the regular rule rejects
    /// at its first character.
    /// </summary>
    private int __GENERATED_PEG__RULE__stringLiteral__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_211 = __GENERATED_PEG__RULE__regularStringLiteral__(pos, text);
      int __PEG_temp_212;
      if (__PEG_temp_211 >= 0) 
        __PEG_temp_212 = __PEG_temp_211;
      else
        __PEG_temp_212 = __GENERATED_PEG__RULE__verbatimStringLiteral__(pos, text);
      if (__PEG_temp_212 >= 0)
        return __GENERATED_PEG__RULE__s__(__PEG_temp_212, text);
      else
        return -1;
    }

    /// <summary>
    /// '@' followed by '"', then zero or more verbatim parts, then a closing '"'. It returns the
    /// index after the closing quote, or -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__verbatimStringLiteral__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_213 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == '@' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == '"')
            __PEG_temp_213 = cur;
        }
      }
      int __PEG_temp_214 = __PEG_temp_213;
      if(__PEG_temp_214 >= 0) { 
        int __PEG_temp_216 = __PEG_temp_214;
        while(true) {
          // Parts repeat until one fails. For @"a""b" the parts are "a" (ending at 3), the doubled
          // quote (ending at 5) and "b" (ending at 6). The part at 6 fails because it sees a lone
          // quote, and the closing quote then gives 7.
          int __PEG_temp_217 = __GENERATED_PEG__RULE__verbatimStringLiteralPart__(__PEG_temp_216, text);
          if (__PEG_temp_217 >= 0)
            __PEG_temp_216 = __PEG_temp_217;
          else
            break;
        }
        int __PEG_temp_221 = -1;
        int __PEG_temp_218 = __PEG_temp_216;
        if(__PEG_temp_218 < text.Length) {
          c = text[__PEG_temp_218];
          __PEG_temp_218++;
          // The closing quote is required; if the text ends inside the string, the result stays
          // -1.
          if (c == '"')
            __PEG_temp_221 = __PEG_temp_218;
        }
        return __PEG_temp_221;
      }
      else
        return -1;
    }

    /// <summary>
    /// A doubled quote is tried before plain characters, so "" inside a verbatim string counts as
    /// content, while a single '"' is left to end the string.
    /// </summary>
    private int __GENERATED_PEG__RULE__verbatimStringLiteralPart__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_224 = __GENERATED_PEG__RULE__quoteEscapeSequence__(pos, text);
      if (__PEG_temp_224 >= 0) 
        return __PEG_temp_224;
      else
        return __GENERATED_PEG__RULE__verbatimStringLiteralCharacterSequence__(pos, text);
    }

    /// <summary>
    /// Consumes characters up to, but not including, the next '"' or the end of text. Line breaks
    /// and backslashes are taken as ordinary characters here.
    /// </summary>
    private int __GENERATED_PEG__RULE__verbatimStringLiteralCharacterSequence__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_226 = -1;
      int cur = pos;
      while (cur < text.Length) {
        c = text[cur];
        if (c == '"')
          break;
        cur++;
        __PEG_temp_226 = cur;
      }
      // The result stays -1 when no character was consumed. Because of this, the part loop in
      // verbatimStringLiteral cannot repeat forever on an empty match.
      return __PEG_temp_226;
    }

    /// <summary>
    /// Matches exactly two consecutive '"' characters and returns pos + 2.
    /// </summary>
    private int __GENERATED_PEG__RULE__quoteEscapeSequence__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_233 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == '"' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == '"')
            __PEG_temp_233 = cur;
        }
      }
      return __PEG_temp_233;
    }

    /// <summary>
    /// A '"', then zero or more regular parts, then a closing '"'. It returns the index after the
    /// closing quote, or -1 if the opening or closing quote is missing.
    /// </summary>
    private int __GENERATED_PEG__RULE__regularStringLiteral__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_236 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == '"')
          __PEG_temp_236 = cur;
      }
      int __PEG_temp_237 = __PEG_temp_236;
      if(__PEG_temp_237 >= 0) { 
        int __PEG_temp_239 = __PEG_temp_237;
        while(true) {
          // Each part is an escape or a run of plain characters. The loop ends at the first
          // character no part accepts: a quote, a line break, or a backslash that starts no known
          // escape.
          int __PEG_temp_240 = __GENERATED_PEG__RULE__regularStringLiteralPart__(__PEG_temp_239, text);
          if (__PEG_temp_240 >= 0)
            __PEG_temp_239 = __PEG_temp_240;
          else
            break;
        }
        int __PEG_temp_244 = -1;
        int __PEG_temp_241 = __PEG_temp_239;
        if(__PEG_temp_241 < text.Length) {
          c = text[__PEG_temp_241];
          __PEG_temp_241++;
          // If the loop stopped on anything other than '"', for example a line break or an unknown
          // escape such as "\q", this check fails and the whole literal returns -1.
          if (c == '"')
            __PEG_temp_244 = __PEG_temp_241;
        }
        return __PEG_temp_244;
      }
      else
        return -1;
    }

    /// <summary>
    /// Tries the simple, unicode and hexadecimal escapes before plain characters. A backslash that
    /// no escape rule accepts is then also refused by the character sequence, so the part fails
    /// there.
    /// </summary>
    private int __GENERATED_PEG__RULE__regularStringLiteralPart__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_247 = __GENERATED_PEG__RULE__simpleEscapeSequence__(pos, text);
      if (__PEG_temp_247 >= 0) 
        return __PEG_temp_247;
      int __PEG_temp_248 = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, text);
      if (__PEG_temp_248 >= 0) 
        return __PEG_temp_248;
      int __PEG_temp_249 = __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(pos, text);
      if (__PEG_temp_249 >= 0)
        return __PEG_temp_249;
      else
        return __GENERATED_PEG__RULE__regularStringLiteralCharacterSequence__(pos, text);
    }

    /// <summary>
    /// One or more singleRegularStringLiteralCharacter matches; it returns the index after the last
    /// one.
    /// </summary>
    private int __GENERATED_PEG__RULE__regularStringLiteralCharacterSequence__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_250;
      int __PEG_temp_251 = 0;
      int __PEG_temp_252 = pos;
      while(true) {
        int __PEG_temp_253 = __GENERATED_PEG__RULE__singleRegularStringLiteralCharacter__(__PEG_temp_252, text);
        if (__PEG_temp_253 >= 0) { 
          int __PEG_temp_254 = __PEG_temp_251 + 1;
          __PEG_temp_252 = __PEG_temp_253;
          __PEG_temp_251 = __PEG_temp_254;
        }
        else
          break;
      }
      // Requiring at least one character keeps the part from matching empty text, which would
      // otherwise let the loop in regularStringLiteral spin at the same index.
      if(__PEG_temp_251 < 1)
        __PEG_temp_250 = -1;
      else
        __PEG_temp_250 = __PEG_temp_252;
      int __PEG_temp_10 = __PEG_temp_250;
      return __PEG_temp_10;
    }

    /// <summary>
    /// Consumes one character unless it is a line feed, a carriage return, '"', '\\', U+2028 or
    /// U+2029. The excluded set is checked first as a lookahead that consumes nothing.
    /// </summary>
    private int __GENERATED_PEG__RULE__singleRegularStringLiteralCharacter__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_255 = -1;
      int __PEG_temp_257 = pos;
      if (__PEG_temp_257 < text.Length) {
        c = text[__PEG_temp_257];
        __PEG_temp_257++;
        if (c == '\n' || c == '\r' || c == '"' || c == '\\' || c == '\u2028' || c == '\u2029')
          __PEG_temp_255 = __PEG_temp_257;
      }
      int __PEG_temp_256 = __PEG_temp_255;
      int __PEG_temp_11;
      // The lookahead result is inverted: a match on an excluded character gives -1, and no match
      // keeps the original pos for the real read.
      if(__PEG_temp_256 >= 0)
        __PEG_temp_11 = -1;
      else
        __PEG_temp_11 = pos;
      int __PEG_temp_12 = __PEG_temp_11;
      int __PEG_temp_258;
      if(__PEG_temp_12 >= 0) { 
        int __PEG_temp_260 = -1;
        int __PEG_temp_259 = __PEG_temp_12;
        // Any character is accepted here because the lookahead has already ruled out the excluded
        // ones. At end of text nothing can be read, so the result stays -1.
        if(__PEG_temp_259 < text.Length) {
          c = text[__PEG_temp_259];
          __PEG_temp_259++;
          __PEG_temp_260 = __PEG_temp_259;
        }
        __PEG_temp_258 = __PEG_temp_260;
      }
      else
        __PEG_temp_258 = -1;
      return __PEG_temp_258;
    }

    /// <summary>
    /// A backslash, 'x', then one to four hexadecimal digits in either case. It returns the index
    /// after the last digit, or -1 when no digit follows.
    /// </summary>
    private int __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_261 = -1;
      int cur = pos;
      if (cur < text.Length) {
        c = text[cur];
        cur++;
        if (c == '\\' && cur < text.Length) {
          c = text[cur];
          cur++;
          if (c == 'x') {
            int __PEG_temp_264 = 0;
            // Stops after four digits or at the first non-hex character. For "\x41g" the two
            // digits are consumed and the result is 4, leaving 'g' for the caller.
            while (__PEG_temp_264 < 4 && cur < text.Length) {
              c = text[cur];
              if (!(c >= '0' && c <= '9' || c >= 'A' && c <= 'F' || c >= 'a' && c <= 'f'))
                break;
              cur++;
              __PEG_temp_264++;
              __PEG_temp_261 = cur;
            }
          }
        }
      }
      return __PEG_temp_261;
    }

    /// <summary>
    /// A backslash followed by one of ", ', 0, \, a, b, f, n, r, t or v; on success it returns pos
    /// + 2. Other characters after the backslash fail, which leaves 'x', 'u' and similar cases to
    /// the other escape rules.
    /// </summary>
    private int __GENERATED_PEG__RULE__simpleEscapeSequence__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_269 = -1;
      int __PEG_temp_271 = pos;
      if (__PEG_temp_271 < text.Length) {
        c = text[__PEG_temp_271];
        __PEG_temp_271++;
        if (c == '\\' && __PEG_temp_271 < text.Length) {
          c = text[__PEG_temp_271];
          __PEG_temp_271++;
          if (c == '"' || c == '\'' || c == '0' || c == '\\' || c == 'a' || c == 'b' || c == 'f' || c == 'n' || c == 'r' || c == 't' || c == 'v')
            __PEG_temp_269 = __PEG_temp_271;
        }
      }
      return __PEG_temp_269;
    }

    /// <summary>
    /// A single quote, one character rule match, a closing single quote, then rule s. For 'a' with
    /// s consuming nothing, the result is pos + 3.
    /// </summary>
    private int __GENERATED_PEG__RULE__characterLiteral__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_273 = -1;
      int __PEG_temp_275 = pos;
      if (__PEG_temp_275 < text.Length) {
        c = text[__PEG_temp_275];
        __PEG_temp_275++;
        if (c == '\'')
          __PEG_temp_273 = __PEG_temp_275;
      }
      int __PEG_temp_274 = __PEG_temp_273;
      int __PEG_temp_276;
      if(__PEG_temp_274 >= 0) { 
        int __PEG_temp_277 = __GENERATED_PEG__RULE__character__(__PEG_temp_274, text);
        int __PEG_temp_278;
        if(__PEG_temp_277 >= 0) { 
          int __PEG_temp_279 = -1;
          int __PEG_temp_18 = __PEG_temp_277;
          if(__PEG_temp_18 < text.Length) {
            c = text[__PEG_temp_18];
            __PEG_temp_18++;
            if (c == '\'')
              __PEG_temp_279 = __PEG_temp_18;
          }
          int __PEG_temp_17 = __PEG_temp_279;
          int __PEG_temp_16;
          if(__PEG_temp_17 >= 0)
            __PEG_temp_16 = __GENERATED_PEG__RULE__s__(__PEG_temp_17, text);
          else
            __PEG_temp_16 = -1;
          __PEG_temp_278 = __PEG_temp_16;
        }
        else
          __PEG_temp_278 = -1;
        __PEG_temp_276 = __PEG_temp_278;
      }
      else
        __PEG_temp_276 = -1;
      return __PEG_temp_276;
    }

    /// <summary>
    /// Tries the three escape forms first and falls back to one plain character. The same order is
    /// used as for regular string parts.
    /// </summary>
    private int __GENERATED_PEG__RULE__character__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_280 = __GENERATED_PEG__RULE__simpleEscapeSequence__(pos, text);
      if (__PEG_temp_280 >= 0) 
        return __PEG_temp_280;
      int __PEG_temp_281 = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, text);
      if (__PEG_temp_281 >= 0) 
        return __PEG_temp_281;
      int __PEG_temp_282 = __GENERATED_PEG__RULE__hexadecimalEscapeSequence__(pos, text);
      if (__PEG_temp_282 >= 0)
        return __PEG_temp_282;
      else
        return __GENERATED_PEG__RULE__singleCharacter__(pos, text);
    }

    /// <summary>
    /// Same lookahead pattern as singleRegularStringLiteralCharacter, but the excluded set has '\''
    /// instead of '"'. A bare quote or backslash therefore cannot appear unescaped inside a
    /// character literal.
    /// </summary>
    private int __GENERATED_PEG__RULE__singleCharacter__(int pos, string text)
    {
      char c = '\0';
      var __PEG_temp_283 = -1;
      int __PEG_temp_285 = pos;
      if (__PEG_temp_285 < text.Length) {
        c = text[__PEG_temp_285];
        __PEG_temp_285++;
        if (c == '\n' || c == '\r' || c == '\'' || c == '\\' || c == '\u2028' || c == '\u2029')
          __PEG_temp_283 = __PEG_temp_285;
      }
      int __PEG_temp_284 = __PEG_temp_283;
      int __PEG_temp_19;
      if(__PEG_temp_284 >= 0)
        __PEG_temp_19 = -1;
      else
        __PEG_temp_19 = pos;
      int __PEG_temp_20 = __PEG_temp_19;
      int __PEG_temp_286;
      if(__PEG_temp_20 >= 0) { 
        int __PEG_temp_288 = -1;
        int __PEG_temp_287 = __PEG_temp_20;
        if(__PEG_temp_287 < text.Length) {
          c = text[__PEG_temp_287];
          __PEG_temp_287++;
          __PEG_temp_288 = __PEG_temp_287;
        }
        __PEG_temp_286 = __PEG_temp_288;
      }
      else
        __PEG_temp_286 = -1;
      return __PEG_temp_286;
    }

    /// <summary>
    /// Tries a hexadecimal integer first and a decimal one only if that fails, both at pos, then
    /// runs rule s after whichever matched. It returns -1 when neither form matches.
    /// </summary>
    private int __GENERATED_PEG__RULE__integerLiteral__(int pos, string text)
    {
      char c = '\0';
      int __PEG_temp_289 = __GENERATED_PEG__RULE__hexadecimalIntegerLiteral__(pos, text);
      int __PEG_temp_290;
      if (__PEG_temp_289 >= 0) 
        __PEG_temp_290 = __PEG_temp_289;
      else
        __PEG_temp_290 = __GENERATED_PEG__RULE__decimalIntegerLiteral__(pos, text);
      if (__PEG_temp_290 >= 0)
        return __GENERATED_PEG__RULE__s__(__PEG_temp_290, text);
      else
        return -1;
    }
  } // Parser
} // CSharpParser
