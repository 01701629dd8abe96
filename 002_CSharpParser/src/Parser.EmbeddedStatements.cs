/*
 * Recognizes C# embedded statements, along with the local-variable declarations and initializers
 * they contain, by running ordered-choice rules directly over a string. Every rule takes a start
 * index and the whole text and returns the index just past what it matched, or -1 on failure. The
 * rules build no tree and use only locals, so a sequence is formed by feeding each rule's result
 * in as the next rule's start. A choice tries its alternatives from the same start and keeps the
 * first non-negative result; later alternatives are never consulted. The fixed, using and lock
 * forms call back into the embedded-statement rule for their body, so nested statements are
 * handled by recursion.
 */
namespace CSharpParser {
  public partial class Parser {

    /// <summary>
    /// Ordered choice over fourteen statement forms, each tried from the same pos in the order
    /// written, with nothing cached between attempts. When every form fails, res takes
    /// fixedStatement's -1, so the initial 0 is never returned.
    /// </summary>
    private int __GENERATED_PEG__RULE__embeddedStatement__(int pos, string text) {
      int res = 0;
      int block = __GENERATED_PEG__RULE__block__(pos, text);
      if (block >= 0) { res = block; }
      else {
        int emptyStatement = __GENERATED_PEG__RULE__emptyStatement__(pos, text);
        if (emptyStatement >= 0) { res = emptyStatement; }
        else {
          int expressionStatement = __GENERATED_PEG__RULE__expressionStatement__(pos, text);
          if (expressionStatement >= 0) { res = expressionStatement; }
          else {
            int selectionStatement = __GENERATED_PEG__RULE__selectionStatement__(pos, text);
            if (selectionStatement >= 0) { res = selectionStatement; }
            else {
              int iterationStatement = __GENERATED_PEG__RULE__iterationStatement__(pos, text);
              if (iterationStatement >= 0) { res = iterationStatement; }
              else {
                int jumpStatement = __GENERATED_PEG__RULE__jumpStatement__(pos, text);
                if (jumpStatement >= 0) { res = jumpStatement; }
                else {
                  int tryStatement = __GENERATED_PEG__RULE__tryStatement__(pos, text);
                  if (tryStatement >= 0) { res = tryStatement; }
                  else {
                    int checkedStatement = __GENERATED_PEG__RULE__checkedStatement__(pos, text);
                    if (checkedStatement >= 0) { res = checkedStatement; }
                    else {
                      int uncheckedStatement = __GENERATED_PEG__RULE__uncheckedStatement__(pos, text);
                      if (uncheckedStatement >= 0) { res = uncheckedStatement; }
                      else {
                        int lockStatement = __GENERATED_PEG__RULE__lockStatement__(pos, text);
                        if (lockStatement >= 0) { res = lockStatement; }
                        else {
                          int usingStatement = __GENERATED_PEG__RULE__usingStatement__(pos, text);
                          if (usingStatement >= 0) { res = usingStatement; }
                          else {
                            int yieldStatement = __GENERATED_PEG__RULE__yieldStatement__(pos, text);
                            if (yieldStatement >= 0) { res = yieldStatement; }
                            else {
                              int unsafeStatement = __GENERATED_PEG__RULE__unsafeStatement__(pos, text);
                              if (unsafeStatement >= 0) { res = unsafeStatement; }
                              else {
                                // The last alternative's result is passed through unchanged,
                                // whether it is an end index or -1.
                                res = __GENERATED_PEG__RULE__fixedStatement__(pos, text);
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
      return res;
    }

    /// <summary>
    /// Matches the keyword, S, '(', s, a local variable declaration, ')', s and then a full
    /// embedded statement as the body. The returned index is therefore the end of the body, not of
    /// the parenthesized part.
    /// </summary>
    private int __GENERATED_PEG__RULE__fixedStatement__(int pos, string text) {
      int res = -1;
      int cur = pos;
      // Each character is bounds-checked before indexing, and && short-circuits, so text that ends
      // partway through the keyword fails instead of throwing. cur still advances past a
      // mismatching character, but that value is discarded because res stays -1.
      if (cur < text.Length && text[cur++] == 'f'
          && cur < text.Length && text[cur++] == 'i'
          && cur < text.Length && text[cur++] == 'x'
          && cur < text.Length && text[cur++] == 'e'
          && cur < text.Length && text[cur++] == 'd') {
        res = cur;
      }
      if (res < 0) return -1;
      int afterKeyword = __GENERATED_PEG__RULE__S__(res, text);
      if (afterKeyword < 0) return -1;
      // Punctuation is tested at exactly the index returned by the previous rule, with nothing
      // skipped first. Anything between the keyword and '(' must therefore already have been
      // consumed by S.
      int openParen = (afterKeyword < text.Length && text[afterKeyword] == '(') ? afterKeyword + 1 : -1;
      if (openParen < 0) return -1;
      int afterOpen = __GENERATED_PEG__RULE__s__(openParen, text);
      if (afterOpen < 0) return -1;
      int localVariableDeclaration = __GENERATED_PEG__RULE__localVariableDeclaration__(afterOpen, text);
      if (localVariableDeclaration < 0) return -1;
      int closeParen = (localVariableDeclaration < text.Length && text[localVariableDeclaration] == ')') ? localVariableDeclaration + 1 : -1;
      if (closeParen < 0) return -1;
      int afterClose = __GENERATED_PEG__RULE__s__(closeParen, text);
      // The recursive call lets bodies nest, for example a fixed statement whose body is another
      // fixed statement.
      return afterClose < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(afterClose, text);
    }

    /// <summary>
    /// A type followed by declarators, where the declarators start exactly where the type ended. A
    /// failed type fails the whole declaration.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableDeclaration__(int pos, string text) {
      int localVariableType = __GENERATED_PEG__RULE__localVariableType__(pos, text);
      return localVariableType < 0 ? -1 : __GENERATED_PEG__RULE__variableDeclarators__(localVariableType, text);
    }

    /// <summary>
    /// One mandatory declarator followed by any number of comma-and-declarator pairs. For "a,b,;",
    /// if identifier accepts a and b, the loop takes both. The third declarator then fails at ';',
    /// so the result is the index just past b and the last comma is left for the caller.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableDeclarators__(int pos, string text) {
      int first = __GENERATED_PEG__RULE__variableDeclarator__(pos, text);
      if (first < 0) return -1;
      int cur = first;
      while (true) {
        // The comma must sit directly at cur. No s is applied before it, only after it.
        int comma = (cur < text.Length && text[cur] == ',') ? cur + 1 : -1;
        int next;
        if (comma >= 0) {
          int afterComma = __GENERATED_PEG__RULE__s__(comma, text);
          next = afterComma < 0 ? -1 : __GENERATED_PEG__RULE__variableDeclarator__(afterComma, text);
        } else {
          next = -1;
        }
        // A failed pair ends the loop without failing the rule. cur still holds the end of the
        // last complete declarator.
        if (next < 0) break;
        cur = next;
      }
      return cur;
    }

    /// <summary>
    /// An identifier, optionally followed by '=', s and an initializer.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableDeclarator__(int pos, string text) {
      int identifier = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (identifier < 0) return -1;
      int equals = (identifier < text.Length && text[identifier] == '=') ? identifier + 1 : -1;
      int initializer;
      if (equals >= 0) {
        int afterEquals = __GENERATED_PEG__RULE__s__(equals, text);
        if (afterEquals >= 0) {
          // The initializer is tried as stackalloc, then expression, then brace form. The first
          // one that succeeds is used.
          int value = __GENERATED_PEG__RULE__stackallocInitializer__(afterEquals, text);
          if (value < 0) {
            value = __GENERATED_PEG__RULE__expressionInitializer__(afterEquals, text);
            if (value < 0) {
              value = __GENERATED_PEG__RULE__complexInitializer__(afterEquals, text);
            }
          }
          initializer = value;
        } else {
          initializer = -1;
        }
      } else {
        initializer = -1;
      }
      // If '=' is present but s or every initializer fails, the rule still succeeds at the end of
      // the identifier. The '=' is then left unconsumed for the enclosing rule to deal with.
      return initializer < 0 ? identifier : initializer;
    }

    /// <summary>
    /// Matches '{', s, an optional initializer list with an optional trailing comma, '}' and s.
    /// </summary>
    private int __GENERATED_PEG__RULE__complexInitializer__(int pos, string text) {
      int openBrace = (pos < text.Length && text[pos] == '{') ? pos + 1 : -1;
      if (openBrace < 0) return -1;
      int afterOpen = __GENERATED_PEG__RULE__s__(openBrace, text);
      if (afterOpen < 0) return -1;
      int list = __GENERATED_PEG__RULE__variableInitializerList__(afterOpen, text);
      int afterList;
      if (list >= 0) {
        int comma = (list < text.Length && text[list] == ',') ? list + 1 : -1;
        int afterComma = comma < 0 ? -1 : __GENERATED_PEG__RULE__s__(comma, text);
        // The trailing comma counts only when the s after it succeeds. Otherwise afterList falls
        // back to the end of the list, and the '}' test below then sees the comma and fails.
        afterList = afterComma < 0 ? list : afterComma;
      } else {
        afterList = -1;
      }
      // When the list fails, the closing brace is looked for right after the s that follows '{'.
      // An empty brace pair is therefore accepted, as long as s succeeds there.
      int beforeClose = afterList < 0 ? afterOpen : afterList;
      int closeBrace = (beforeClose < text.Length && text[beforeClose] == '}') ? beforeClose + 1 : -1;
      // The trailing s is part of this rule's result. Callers continue after it, not directly
      // after '}'.
      return closeBrace < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeBrace, text);
    }

    /// <summary>
    /// Same loop shape as variableDeclarators. A trailing comma is left unconsumed here so that
    /// complexInitializer can take it before '}'.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializerList__(int pos, string text) {
      int first = __GENERATED_PEG__RULE__variableInitializer__(pos, text);
      if (first < 0) return -1;
      int cur = first;
      while (true) {
        int comma = (cur < text.Length && text[cur] == ',') ? cur + 1 : -1;
        int next;
        if (comma >= 0) {
          int afterComma = __GENERATED_PEG__RULE__s__(comma, text);
          next = afterComma < 0 ? -1 : __GENERATED_PEG__RULE__variableInitializer__(afterComma, text);
        } else {
          next = -1;
        }
        if (next < 0) break;
        cur = next;
      }
      return cur;
    }

    /// <summary>
    /// The order decides which reading wins when several could match. Text of the form identifier
    /// '=' value is taken by propertyInitializer whenever that succeeds, and expressionInitializer
    /// is reached only after the other three have failed.
    /// </summary>
    private int __GENERATED_PEG__RULE__variableInitializer__(int pos, string text) {
      int res = 0;
      int complexInitializer = __GENERATED_PEG__RULE__complexInitializer__(pos, text);
      if (complexInitializer >= 0) { res = complexInitializer; }
      else {
        int stackallocInitializer = __GENERATED_PEG__RULE__stackallocInitializer__(pos, text);
        if (stackallocInitializer >= 0) { res = stackallocInitializer; }
        else {
          int propertyInitializer = __GENERATED_PEG__RULE__propertyInitializer__(pos, text);
          if (propertyInitializer >= 0) { res = propertyInitializer; }
          else {
            res = __GENERATED_PEG__RULE__expressionInitializer__(pos, text);
          }
        }
      }
      return res;
    }

    /// <summary>
    /// Requires identifier, '=' and s. The value is tried as a brace initializer first, so a value
    /// starting with '{' is read as a nested initializer before the expression rule sees it.
    /// </summary>
    private int __GENERATED_PEG__RULE__propertyInitializer__(int pos, string text) {
      int identifier = __GENERATED_PEG__RULE__identifier__(pos, text);
      if (identifier < 0) return -1;
      int equals = (identifier < text.Length && text[identifier] == '=') ? identifier + 1 : -1;
      if (equals < 0) return -1;
      int afterEquals = __GENERATED_PEG__RULE__s__(equals, text);
      if (afterEquals < 0) return -1;
      int complexInitializer = __GENERATED_PEG__RULE__complexInitializer__(afterEquals, text);
      if (complexInitializer >= 0) return complexInitializer;
      return __GENERATED_PEG__RULE__expressionInitializer__(afterEquals, text);
    }

    /// <summary>
    /// A named wrapper around expression, so it can appear as its own alternative in the choices
    /// above.
    /// </summary>
    private int __GENERATED_PEG__RULE__expressionInitializer__(int pos, string text) {
      return __GENERATED_PEG__RULE__expression__(pos, text);
    }

    /// <summary>
    /// Matches the keyword, S, a type, '[', s, an expression, ']' and s. The brackets must contain
    /// an expression; an empty pair fails at the expression step.
    /// </summary>
    private int __GENERATED_PEG__RULE__stackallocInitializer__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 's'
          && cur < text.Length && text[cur++] == 't'
          && cur < text.Length && text[cur++] == 'a'
          && cur < text.Length && text[cur++] == 'c'
          && cur < text.Length && text[cur++] == 'k'
          && cur < text.Length && text[cur++] == 'a'
          && cur < text.Length && text[cur++] == 'l'
          && cur < text.Length && text[cur++] == 'l'
          && cur < text.Length && text[cur++] == 'o'
          && cur < text.Length && text[cur++] == 'c') {
        res = cur;
      }
      if (res < 0) return -1;
      int afterKeyword = __GENERATED_PEG__RULE__S__(res, text);
      if (afterKeyword < 0) return -1;
      int anyType = __GENERATED_PEG__RULE__anyType__(afterKeyword, text);
      if (anyType < 0) return -1;
      int openBracket = (anyType < text.Length && text[anyType] == '[') ? anyType + 1 : -1;
      if (openBracket < 0) return -1;
      int afterOpen = __GENERATED_PEG__RULE__s__(openBracket, text);
      if (afterOpen < 0) return -1;
      int expression = __GENERATED_PEG__RULE__expression__(afterOpen, text);
      if (expression < 0) return -1;
      int closeBracket = (expression < text.Length && text[expression] == ']') ? expression + 1 : -1;
      return closeBracket < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeBracket, text);
    }

    /// <summary>
    /// The var form is tried first. If it fails, anyType is tried from the same pos, so nothing the
    /// var attempt consumed is kept.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType__(int pos, string text) {
      int res = 0;
      int localVariableType_var = __GENERATED_PEG__RULE__localVariableType_var__(pos, text);
      if (localVariableType_var >= 0) { res = localVariableType_var; }
      else {
        res = __GENERATED_PEG__RULE__localVariableType_any__(pos, text);
      }
      return res;
    }

    private int __GENERATED_PEG__RULE__localVariableType_any__(int pos, string text) {
      return __GENERATED_PEG__RULE__anyType__(pos, text);
    }

    /// <summary>
    /// The three letters must be followed by a successful S. Otherwise this returns -1 and
    /// localVariableType falls back to anyType.
    /// </summary>
    private int __GENERATED_PEG__RULE__localVariableType_var__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 'v'
          && cur < text.Length && text[cur++] == 'a'
          && cur < text.Length && text[cur++] == 'r') {
        res = cur;
      }
      return res < 0 ? -1 : __GENERATED_PEG__RULE__S__(res, text);
    }

    /// <summary>
    /// Matches the keyword, S and a block. Unlike fixed, using and lock, the body must be a block
    /// rather than any embedded statement.
    /// </summary>
    private int __GENERATED_PEG__RULE__unsafeStatement__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 'u'
          && cur < text.Length && text[cur++] == 'n'
          && cur < text.Length && text[cur++] == 's'
          && cur < text.Length && text[cur++] == 'a'
          && cur < text.Length && text[cur++] == 'f'
          && cur < text.Length && text[cur++] == 'e') {
        res = cur;
      }
      if (res < 0) return -1;
      int afterKeyword = __GENERATED_PEG__RULE__S__(res, text);
      return afterKeyword < 0 ? -1 : __GENERATED_PEG__RULE__block__(afterKeyword, text);
    }

    /// <summary>
    /// The return form is tried before the break form. Each alternative re-matches "yield" from pos
    /// on its own, because no partial result is shared between them.
    /// </summary>
    private int __GENERATED_PEG__RULE__yieldStatement__(int pos, string text) {
      int res = 0;
      int yieldStatement_return = __GENERATED_PEG__RULE__yieldStatement_return__(pos, text);
      if (yieldStatement_return >= 0) { res = yieldStatement_return; }
      else {
        res = __GENERATED_PEG__RULE__yieldStatement_break__(pos, text);
      }
      return res;
    }

    private int __GENERATED_PEG__RULE__yieldStatement_break__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 'y'
          && cur < text.Length && text[cur++] == 'i'
          && cur < text.Length && text[cur++] == 'e'
          && cur < text.Length && text[cur++] == 'l'
          && cur < text.Length && text[cur++] == 'd') {
        res = cur;
      }
      if (res < 0) return -1;
      // As with every keyword here, S after "yield" is required. Its failure fails this
      // alternative.
      int afterYield = __GENERATED_PEG__RULE__S__(res, text);
      if (afterYield < 0) return -1;
      int breakEnd = -1;
      int next = afterYield;
      if (next < text.Length && text[next++] == 'b'
          && next < text.Length && text[next++] == 'r'
          && next < text.Length && text[next++] == 'e'
          && next < text.Length && text[next++] == 'a'
          && next < text.Length && text[next++] == 'k') {
        breakEnd = next;
      }
      if (breakEnd < 0) return -1;
      // S is required after "break" as well, before the semicolon is tested.
      int afterBreak = __GENERATED_PEG__RULE__S__(breakEnd, text);
      return afterBreak < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(afterBreak, text);
    }

    /// <summary>
    /// Matches ';' and then s. Both yield forms end here, so their result includes whatever s
    /// consumed after the semicolon.
    /// </summary>
    private int __GENERATED_PEG__RULE__semicolon__(int pos, string text) {
      int res = (pos < text.Length && text[pos] == ';') ? pos + 1 : -1;
      return res < 0 ? -1 : __GENERATED_PEG__RULE__s__(res, text);
    }

    private int __GENERATED_PEG__RULE__yieldStatement_return__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 'y'
          && cur < text.Length && text[cur++] == 'i'
          && cur < text.Length && text[cur++] == 'e'
          && cur < text.Length && text[cur++] == 'l'
          && cur < text.Length && text[cur++] == 'd') {
        res = cur;
      }
      if (res < 0) return -1;
      int afterYield = __GENERATED_PEG__RULE__S__(res, text);
      if (afterYield < 0) return -1;
      int returnEnd = -1;
      int next = afterYield;
      if (next < text.Length && text[next++] == 'r'
          && next < text.Length && text[next++] == 'e'
          && next < text.Length && text[next++] == 't'
          && next < text.Length && text[next++] == 'u'
          && next < text.Length && text[next++] == 'r'
          && next < text.Length && text[next++] == 'n') {
        returnEnd = next;
      }
      if (returnEnd < 0) return -1;
      int afterReturn = __GENERATED_PEG__RULE__S__(returnEnd, text);
      if (afterReturn < 0) return -1;
      // An expression is required. Text like "yield return;" fails here, and the break alternative
      // then fails too, so yieldStatement returns -1.
      int expression = __GENERATED_PEG__RULE__expression__(afterReturn, text);
      return expression < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(expression, text);
    }

    /// <summary>
    /// Matches the keyword, S, '(', s, a resource acquisition, ')', s and an embedded statement as
    /// the body. The parenthesized part follows the same pattern as lock and fixed.
    /// </summary>
    private int __GENERATED_PEG__RULE__usingStatement__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 'u'
          && cur < text.Length && text[cur++] == 's'
          && cur < text.Length && text[cur++] == 'i'
          && cur < text.Length && text[cur++] == 'n'
          && cur < text.Length && text[cur++] == 'g') {
        res = cur;
      }
      if (res < 0) return -1;
      int afterKeyword = __GENERATED_PEG__RULE__S__(res, text);
      if (afterKeyword < 0) return -1;
      int openParen = (afterKeyword < text.Length && text[afterKeyword] == '(') ? afterKeyword + 1 : -1;
      if (openParen < 0) return -1;
      int afterOpen = __GENERATED_PEG__RULE__s__(openParen, text);
      if (afterOpen < 0) return -1;
      int resourceAcquisition = __GENERATED_PEG__RULE__resourceAcquisition__(afterOpen, text);
      if (resourceAcquisition < 0) return -1;
      int closeParen = (resourceAcquisition < text.Length && text[resourceAcquisition] == ')') ? resourceAcquisition + 1 : -1;
      if (closeParen < 0) return -1;
      int afterClose = __GENERATED_PEG__RULE__s__(closeParen, text);
      return afterClose < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(afterClose, text);
    }

    /// <summary>
    /// The declaration form is tried before a plain expression. It succeeds only when the
    /// declaration is immediately followed by ')'.
    /// </summary>
    private int __GENERATED_PEG__RULE__resourceAcquisition__(int pos, string text) {
      int res = 0;
      int resourceAcquisition_var = __GENERATED_PEG__RULE__resourceAcquisition_var__(pos, text);
      if (resourceAcquisition_var >= 0) { res = resourceAcquisition_var; }
      else {
        res = __GENERATED_PEG__RULE__resourceAcquisition_expr__(pos, text);
      }
      return res;
    }

    private int __GENERATED_PEG__RULE__resourceAcquisition_expr__(int pos, string text) {
      return __GENERATED_PEG__RULE__expression__(pos, text);
    }

    private int __GENERATED_PEG__RULE__resourceAcquisition_var__(int pos, string text) {
      int localVariableDeclaration = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text);
      if (localVariableDeclaration < 0) return -1;
      int closeParen = (localVariableDeclaration < text.Length && text[localVariableDeclaration] == ')') ? localVariableDeclaration + 1 : -1;
      // The ')' check is a lookahead: it requires ')' right after the declaration but returns the
      // index before it, so usingStatement's own ')' test consumes it. Without the lookahead, a
      // declaration matching only a prefix of the resource would win the choice. usingStatement
      // would then fail at ')' without the expression form ever being tried.
      return closeParen < 0 ? -1 : localVariableDeclaration;
    }

    /// <summary>
    /// Matches the keyword, S, '(', s, an expression, ')', s and an embedded statement as the body.
    /// The body is reached through the same recursion as fixed and using.
    /// </summary>
    private int __GENERATED_PEG__RULE__lockStatement__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 'l'
          && cur < text.Length && text[cur++] == 'o'
          && cur < text.Length && text[cur++] == 'c'
          && cur < text.Length && text[cur++] == 'k') {
        res = cur;
      }
      if (res < 0) return -1;
      int afterKeyword = __GENERATED_PEG__RULE__S__(res, text);
      if (afterKeyword < 0) return -1;
      int openParen = (afterKeyword < text.Length && text[afterKeyword] == '(') ? afterKeyword + 1 : -1;
      if (openParen < 0) return -1;
      int afterOpen = __GENERATED_PEG__RULE__s__(openParen, text);
      if (afterOpen < 0) return -1;
      int expression = __GENERATED_PEG__RULE__expression__(afterOpen, text);
      if (expression < 0) return -1;
      int closeParen = (expression < text.Length && text[expression] == ')') ? expression + 1 : -1;
      if (closeParen < 0) return -1;
      int afterClose = __GENERATED_PEG__RULE__s__(closeParen, text);
      return afterClose < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(afterClose, text);
    }

    /// <summary>
    /// Matches the keyword, S and a block. This is tried after checkedStatement in the statement
    /// choice, and the two keywords begin with different letters, so neither can match a prefix of
    /// the other.
    /// </summary>
    private int __GENERATED_PEG__RULE__uncheckedStatement__(int pos, string text) {
      int res = -1;
      int cur = pos;
      if (cur < text.Length && text[cur++] == 'u'
          && cur < text.Length && text[cur++] == 'n'
          && cur < text.Length && text[cur++] == 'c'
          && cur < text.Length && text[cur++] == 'h'
          && cur < text.Length && text[cur++] == 'e'
          && cur < text.Length && text[cur++] == 'c'
          && cur < text.Length && text[cur++] == 'k'
          && cur < text.Length && text[cur++] == 'e'
          && cur < text.Length && text[cur++] == 'd') {
        res = cur;
      }
      if (res < 0) return -1;
      int afterKeyword = __GENERATED_PEG__RULE__S__(res, text);
      return afterKeyword < 0 ? -1 : __GENERATED_PEG__RULE__block__(afterKeyword, text);
    }
  }
}
