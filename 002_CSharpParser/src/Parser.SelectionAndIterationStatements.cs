/*
 * Recognizes C# statement forms (do, while, if, switch, declarations and labels) plus explicit
 * anonymous-function signatures and default(T) expressions, as recursive-descent matchers over a
 * string. Each method takes a start index and returns the index just past what it matched, or -1
 * on failure; none of these methods builds a tree. A sequence threads one position through its
 * steps, and once the position is -1 every later step passes -1 along. Alternatives are ordered:
 * the first one that succeeds wins, and an optional part that fails leaves the position where it
 * was before that part.
 */
using Nemerle;
using Nemerle.Collections;
using Nemerle.Utility;
using PEG = Nemerle.Peg;
namespace CSharpParser
{
  public partial class Parser
  {
#pragma warning disable 162

    /// <summary>
    /// Reuses the local variable declaration rule unchanged, with no trailing semicolon, so the
    /// caller decides what follows.
    /// </summary>
    private int __GENERATED_PEG__RULE__forInitializer_var__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text);
    }

    private int __GENERATED_PEG__RULE__doStatement__(int pos, string text)
    {
      int p = pos;
      // Matches the keyword one character at a time. The p >= 0 test keeps a miss at -1 for the
      // rest of the loop, and the length test stops an index past the end of the text.
      foreach (char ch in "do")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(p, text);
      // The while keyword is tested right where embeddedStatement stopped, with no s rule in
      // between.
      foreach (char ch in "while")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p >= 0 && p < text.Length && text[p] == '(' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__booleanExpression__(p, text);
      p = p >= 0 && p < text.Length && text[p] == ')' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      return p < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(p, text);
    }

    private int __GENERATED_PEG__RULE__whileStatement__(int pos, string text)
    {
      int p = pos;
      foreach (char ch in "while")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p >= 0 && p < text.Length && text[p] == '(' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__booleanExpression__(p, text);
      p = p >= 0 && p < text.Length && text[p] == ')' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      return p < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(p, text);
    }

    private int __GENERATED_PEG__RULE__selectionStatement__(int pos, string text)
    {
      // This is an ordered choice in which both branches start at the same pos, and switch is
      // tried only when if fails.
      int chars = __GENERATED_PEG__RULE__ifStatement__(pos, text);
      if (chars < 0)
        chars = __GENERATED_PEG__RULE__switchStatement__(pos, text);
      return chars;
    }

    private int __GENERATED_PEG__RULE__switchStatement__(int pos, string text)
    {
      int p = pos;
      foreach (char ch in "switch")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p >= 0 && p < text.Length && text[p] == '(' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__expression__(p, text);
      p = p >= 0 && p < text.Length && text[p] == ')' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      p = p >= 0 && p < text.Length && text[p] == '{' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      // This early return is needed because the optional sections step below would otherwise turn
      // a -1 back into a usable position.
      if (p < 0)
        return -1;
      int sections = __GENERATED_PEG__RULE__switchSections__(p, text);
      // Sections are optional, so "switch (x) { }" is accepted: a failure keeps p just past the
      // '{' and its trailing s.
      p = sections < 0 ? p : sections;
      p = p >= 0 && p < text.Length && text[p] == '}' ? p + 1 : -1;
      return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
    }

    private int __GENERATED_PEG__RULE__switchSections__(int pos, string text)
    {
      // Counts matches so that zero sections returns -1. The loop ends because every successful
      // section begins with a case or default label, and the label consumes at least its keyword.
      int counter = 0;
      int curr = pos;
      while (true)
      {
        int chars = __GENERATED_PEG__RULE__switchSection__(curr, text);
        if (chars < 0)
          break;
        curr = chars;
        counter++;
      }
      return counter < 1 ? -1 : curr;
    }

    private int __GENERATED_PEG__RULE__switchSection__(int pos, string text)
    {
      // The case label is tried before the default label, at the same position.
      int chars = __GENERATED_PEG__RULE__switchLabel_case__(pos, text);
      if (chars < 0)
        chars = __GENERATED_PEG__RULE__switchLabel_default__(pos, text);
      if (chars < 0)
        return -1;
      int chars1 = __GENERATED_PEG__RULE__statementList__(chars, text);
      // The statement list is optional, so a bare label such as "case 1:" ends the section right
      // after the label and its trailing s.
      return chars1 < 0 ? chars : chars1;
    }

    private int __GENERATED_PEG__RULE__switchLabel_default__(int pos, string text)
    {
      int p = pos;
      foreach (char ch in "default")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p >= 0 && p < text.Length && text[p] == ':' ? p + 1 : -1;
      return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
    }

    private int __GENERATED_PEG__RULE__switchLabel_case__(int pos, string text)
    {
      int p = pos;
      foreach (char ch in "case")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__constantExpression__(p, text);
      p = p >= 0 && p < text.Length && text[p] == ':' ? p + 1 : -1;
      return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
    }

    private int __GENERATED_PEG__RULE__ifStatement__(int pos, string text)
    {
      int p = pos;
      foreach (char ch in "if")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p >= 0 && p < text.Length && text[p] == '(' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__booleanExpression__(p, text);
      p = p >= 0 && p < text.Length && text[p] == ')' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(p, text);
      if (p < 0)
        return -1;
      // The else branch is tried from a separate cursor so that a failure anywhere in it leaves p,
      // the end of the then-branch, as the result.
      int elsePart = p;
      foreach (char ch in "else")
        elsePart = elsePart >= 0 && elsePart < text.Length && text[elsePart] == ch ? elsePart + 1 : -1;
      elsePart = elsePart < 0 ? -1 : __GENERATED_PEG__RULE__S__(elsePart, text);
      elsePart = elsePart < 0 ? -1 : __GENERATED_PEG__RULE__embeddedStatement__(elsePart, text);
      // For "if (a) x; y", the else match fails at 'y' and the method returns the position before
      // 'y'.
      return elsePart < 0 ? p : elsePart;
    }

    private int __GENERATED_PEG__RULE__expressionStatement__(int pos, string text)
    {
      int tmp2 = __GENERATED_PEG__RULE__statementExpression__(pos, text);
      return tmp2 < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(tmp2, text);
    }

    private int __GENERATED_PEG__RULE__emptyStatement__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__semicolon__(pos, text);
    }

    private int __GENERATED_PEG__RULE__declarationStatement__(int pos, string text)
    {
      // A constant declaration is tried first because it begins with the const keyword. Only when
      // it fails is a variable declaration tried, and both must then be followed by a semicolon.
      int chars = __GENERATED_PEG__RULE__localConstantDeclaration__(pos, text);
      if (chars < 0)
        chars = __GENERATED_PEG__RULE__localVariableDeclaration__(pos, text);
      return chars < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(chars, text);
    }

    private int __GENERATED_PEG__RULE__localConstantDeclaration__(int pos, string text)
    {
      int p = pos;
      foreach (char ch in "const")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__anyType__(p, text);
      return p < 0 ? -1 : __GENERATED_PEG__RULE__constantDeclarators__(p, text);
    }

    private int __GENERATED_PEG__RULE__constantDeclarators__(int pos, string text)
    {
      int chars = __GENERATED_PEG__RULE__constantDeclarator__(pos, text);
      if (chars < 0)
        return -1;
      while (true)
      {
        // The comma must appear immediately at chars, with no whitespace rule before it. chars is
        // never negative here because of the check above.
        int next = chars < text.Length && text[chars] == ',' ? chars + 1 : -1;
        next = next < 0 ? -1 : __GENERATED_PEG__RULE__s__(next, text);
        next = next < 0 ? -1 : __GENERATED_PEG__RULE__constantDeclarator__(next, text);
        // A failed repetition is dropped entirely. For "a = 1, b;" the result is the position just
        // after "1", so ", b" is left for the caller.
        if (next < 0)
          break;
        chars = next;
      }
      return chars;
    }

    private int __GENERATED_PEG__RULE__constantDeclarator__(int pos, string text)
    {
      int p = __GENERATED_PEG__RULE__identifier__(pos, text);
      // The '=' must come right after the identifier, with no whitespace rule between them.
      p = p >= 0 && p < text.Length && text[p] == '=' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      return p < 0 ? -1 : __GENERATED_PEG__RULE__constantExpression__(p, text);
    }

    private int __GENERATED_PEG__RULE__labeledStatement__(int pos, string text)
    {
      int p = __GENERATED_PEG__RULE__identifier__(pos, text);
      p = p >= 0 && p < text.Length && text[p] == ':' ? p + 1 : -1;
      if (p < 0)
        return -1;
      // A second colon rejects the match. This keeps an alias-qualified name such as global::X
      // from being read as a label named global.
      if (p < text.Length && text[p] == ':')
        return -1;
      // p is non-negative here, so the s rule can be called without the usual -1 guard.
      p = __GENERATED_PEG__RULE__s__(p, text);
      return p < 0 ? -1 : __GENERATED_PEG__RULE__statement__(p, text);
    }

    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(int pos, string text)
    {
      int p = pos >= 0 && pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      // Must return before the optional parameter list, because the fallback on the next lines
      // would otherwise treat -1 as a valid position.
      if (p < 0)
        return -1;
      int parameters = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(p, text);
      // The parameter list is optional, so "()" is a valid signature: p stays just past '(' and
      // its trailing s.
      p = parameters < 0 ? p : parameters;
      p = p >= 0 && p < text.Length && text[p] == ')' ? p + 1 : -1;
      return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
    }

    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(int pos, string text)
    {
      int chars = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(pos, text);
      if (chars < 0)
        return -1;
      while (true)
      {
        // Uses the same comma loop as constantDeclarators: no whitespace rule before the comma,
        // and a trailing ", x" that fails to parse is left unconsumed.
        int next = chars < text.Length && text[chars] == ',' ? chars + 1 : -1;
        next = next < 0 ? -1 : __GENERATED_PEG__RULE__s__(next, text);
        next = next < 0 ? -1 : __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(next, text);
        if (next < 0)
          break;
        chars = next;
      }
      return chars;
    }

    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(int pos, string text)
    {
      int modifier = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(pos, text);
      // The modifier is optional. If it fails, matching of the type restarts from the original
      // pos.
      int p = modifier < 0 ? pos : modifier;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__anyType__(p, text);
      return p < 0 ? -1 : __GENERATED_PEG__RULE__identifier__(p, text);
    }

    private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(int pos, string text)
    {
      int p = pos;
      foreach (char ch in "out")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      if (p < 0)
      {
        // Resets to pos because the failed "out" attempt left p at -1. The "ref" attempt must
        // start from the same place as "out" did.
        p = pos;
        foreach (char ch in "ref")
          p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      }
      // Either keyword must be followed by a successful S match, or the whole modifier fails.
      return p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
    }

    private int __GENERATED_PEG__RULE__defaultValueExpression__(int pos, string text)
    {
      // This expression form has the same prefix as switchLabel_default: the "default" keyword
      // followed by S. It then requires '(' anyType ')' where the label requires ':'.
      int p = pos;
      foreach (char ch in "default")
        p = p >= 0 && p < text.Length && text[p] == ch ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__S__(p, text);
      p = p >= 0 && p < text.Length && text[p] == '(' ? p + 1 : -1;
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
      p = p < 0 ? -1 : __GENERATED_PEG__RULE__anyType__(p, text);
      p = p >= 0 && p < text.Length && text[p] == ')' ? p + 1 : -1;
      return p < 0 ? -1 : __GENERATED_PEG__RULE__s__(p, text);
    }
#pragma warning restore 162
  }
}
