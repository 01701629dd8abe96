/*
 * Defines five compiler macros as sealed IMacro classes, each tied to a keyword-led syntax whose
 * parsed expressions pass through unchanged. Every class follows the same pattern: a static
 * constructor caches its MacroUsageAttribute and keyword list, getters report fixed names and a
 * namespace, CallTransform wraps incoming parse-tree expressions as syntax elements, and
 * SyntaxExtension pairs a grammar chain with an identity transform. Each grammar chain is built
 * from its last element backwards, because each element constructor takes the element that follows
 * it. A class's only state is its own pair of static fields, set once by its static constructor
 * before first use.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Internal;
using Nemerle.Utility;

using SyntaxTransform = Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>;

namespace Nemerle.Core
{
  // UNCHECKED Section
  [MacroUsage(MacroPhase.BeforeInheritance, MacroTargets.Expression, 
     Inherited=true)]
  [MacroInfo ("unchecked", true, new string[] { "expr" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, "\"unchecked\" expr")]
  public sealed partial class uncheckedMacro : IMacro
  {
    // Holds the MacroUsageAttribute found by the static constructor, or null if the class declares
    // none; IsInherited and Usage read it.
    private static MacroUsageAttribute my_usage;
    // Built once in the static constructor and returned as the same instance by Keywords for every
    // macro object.
    private static readonly list<string> keywords;

    public uncheckedMacro ()
    {
    }

    // Passing false reads only attributes declared on this class itself; if several
    // MacroUsageAttribute instances were present, the last one enumerated would be kept.
    static uncheckedMacro ()
    {
      foreach (object attribute in typeof (uncheckedMacro).GetCustomAttributes (false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute) attribute;
      }
      keywords = new list<string>.Cons ("unchecked", list<string>.Nil._N_constant_object);
    }

    public Location Location
    {
      // A new Location is created on every read, from the file index of macros\core.n and two
      // fixed numbers.
      get { return new Location (Location.GetFileIndex ("macros\\core.n"), 155, 3); }
    }

    public bool IsInherited
    {
      // True only when a usage attribute was found and its Inherited flag is set; this class's
      // attribute sets Inherited=true.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName ()
    {
      return "unchecked";
    }

    public string Name
    {
      get { return "unchecked"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Core"; }
    }

    public string GetNamespace ()
    {
      return "Nemerle.Core";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    // Walks the argument list once, wrapping each PExpr in SyntaxElement.Expression; an input that
    // is neither a Cons cell nor the shared Nil instance, including null, throws
    // MatchFailureException.
    public list<SyntaxElement> CallTransform (list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      // With one declared parameter the bound of 2 is enough: for [e], the first pass wraps e and
      // the second finds Nil and breaks.
      for (int i = 0; i < 2; i++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          if ((object) rest == (object) list<PExpr>.Nil._N_constant_object)
            break;
          throw new MatchFailureException ();
        }
        // Prepending builds the list reversed, so NList.Rev restores argument order before
        // returning.
        result = new list<SyntaxElement>.Cons (new SyntaxElement.Expression (cons.hd), result);
        rest = cons.tl;
      }
      return NList.Rev (result);
    }

    public Tuple<GrammarElement, SyntaxTransform> SyntaxExtension ()
    {
      // Keyword "unchecked" followed by one expression; the expression gets null as its next
      // element because nothing follows it.
      GrammarElement grammar = new GrammarElement.Keyword (new GrammarElement.Expression (null), "unchecked");
      // The identity transform returns the syntax element list it receives without change.
      return new Tuple<GrammarElement, SyntaxTransform> (grammar, new Identity<list<SyntaxElement>, list<SyntaxElement>> ());
    }
  }
  
  // CHECKED Section
  [MacroUsage(MacroPhase.BeforeInheritance, MacroTargets.Expression, 
     Inherited=true)]
  [MacroInfo ("checked", true, new string[] { "expr" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, "\"checked\" expr")]
  public sealed partial class checkedMacro : IMacro
  {
    // Same role as in uncheckedMacro: null when no usage attribute is declared.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public checkedMacro ()
    {
    }

    // Runs once before the type is first used, so Usage, IsInherited and Keywords always see these
    // values filled.
    static checkedMacro ()
    {
      foreach (object attribute in typeof (checkedMacro).GetCustomAttributes (false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute) attribute;
      }
      keywords = new list<string>.Cons ("checked", list<string>.Nil._N_constant_object);
    }

    public Location Location
    {
      get { return new Location (Location.GetFileIndex ("macros\\core.n"), 165, 3); }
    }

    public bool IsInherited
    {
      // Also true here, since the attribute on this class sets Inherited=true.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName ()
    {
      return "checked";
    }

    public string Name
    {
      get { return "checked"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Core"; }
    }

    public string GetNamespace ()
    {
      return "Nemerle.Core";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    public list<SyntaxElement> CallTransform (list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      // The Nil check compares by reference against the shared Nil object, so only that instance
      // ends the loop normally.
      for (int i = 0; i < 2; i++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          if ((object) rest == (object) list<PExpr>.Nil._N_constant_object)
            break;
          throw new MatchFailureException ();
        }
        // Example: for [a, b] the result is Cons(b, Cons(a, Nil)) after two passes, and Rev turns
        // it into [a, b].
        result = new list<SyntaxElement>.Cons (new SyntaxElement.Expression (cons.hd), result);
        rest = cons.tl;
      }
      return NList.Rev (result);
    }

    public Tuple<GrammarElement, SyntaxTransform> SyntaxExtension ()
    {
      // Same shape as unchecked: the keyword "checked" and then a single trailing expression.
      GrammarElement grammar = new GrammarElement.Keyword (new GrammarElement.Expression (null), "checked");
      return new Tuple<GrammarElement, SyntaxTransform> (grammar, new Identity<list<SyntaxElement>, list<SyntaxElement>> ());
    }
  }
  
  [MacroUsage (MacroPhase.BeforeTypedMembers, 
               MacroTargets.Method)]
  [MacroInfo ("yield", true, new string[] { "expr" }, new string[] { "PExpr" }, new string[] { "null" }, new bool[] { false }, "\"yield\" expr")]
  public sealed partial class yieldMacro : IMacro
  {
    // Unlike the two macros above, this one's attribute targets methods at the BeforeTypedMembers
    // phase.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public yieldMacro ()
    {
    }

    static yieldMacro ()
    {
      // Enumerates this type's own attributes, keeping the MacroUsageAttribute it finds.
      foreach (object attribute in typeof (yieldMacro).GetCustomAttributes (false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute) attribute;
      }
      keywords = new list<string>.Cons ("yield", list<string>.Nil._N_constant_object);
    }

    public Location Location
    {
      get { return new Location (Location.GetFileIndex ("macros\\core.n"), 173, 3); }
    }

    public bool IsInherited
    {
      // The attribute on this class does not set Inherited, so the result follows that attribute's
      // own default.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName ()
    {
      return "yield";
    }

    public string Name
    {
      get { return "yield"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Core"; }
    }

    public string GetNamespace ()
    {
      return "Nemerle.Core";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    public list<SyntaxElement> CallTransform (list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      // Trace for [x]: the first pass wraps x, the second meets Nil and breaks, giving
      // [Expression(x)].
      for (int i = 0; i < 2; i++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          if ((object) rest == (object) list<PExpr>.Nil._N_constant_object)
            break;
          throw new MatchFailureException ();
        }
        result = new list<SyntaxElement>.Cons (new SyntaxElement.Expression (cons.hd), result);
        rest = cons.tl;
      }
      return NList.Rev (result);
    }

    public Tuple<GrammarElement, SyntaxTransform> SyntaxExtension ()
    {
      // Grammar is the keyword "yield" followed by one expression, built innermost first.
      GrammarElement grammar = new GrammarElement.Keyword (new GrammarElement.Expression (null), "yield");
      return new Tuple<GrammarElement, SyntaxTransform> (grammar, new Identity<list<SyntaxElement>, list<SyntaxElement>> ());
    }
  }

  /** ``if'' macro provides alternative to the built-in ``if'' expression.
      Note the lexical rule difference: thou the ``if'' macro can be used
      as an expression or class member, the ``else'' branch is mandatory.
   */
  [MacroUsage (MacroPhase.BeforeInheritance, MacroTargets.Expression)]
  [MacroInfo ("if", true, new string[] { "cond", "e1", "e2" }, new string[] { "PExpr", "PExpr", "PExpr" }, new string[] { "", "", "" }, new bool[] { false, false, false }, "\"if\" \"(\" cond \")\" e1  \";\"? \"else\" e2")]
  public sealed partial class ifMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public ifMacro ()
    {
    }

    static ifMacro ()
    {
      foreach (object attribute in typeof (ifMacro).GetCustomAttributes (false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute) attribute;
      }
      // Two keywords, "if" and "else", because the grammar below uses both words.
      keywords = new list<string>.Cons ("if", new list<string>.Cons ("else", list<string>.Nil._N_constant_object));
    }

    public Location Location
    {
      get { return new Location (Location.GetFileIndex ("macros\\core.n"), 183, 3); }
    }

    public bool IsInherited
    {
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName ()
    {
      return "if";
    }

    public string Name
    {
      get { return "if"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Core"; }
    }

    public string GetNamespace ()
    {
      return "Nemerle.Core";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    public list<SyntaxElement> CallTransform (list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      // Three declared parameters, so the bound is 4: for [c, t, e] three passes wrap each
      // expression and the fourth meets Nil and breaks.
      for (int i = 0; i < 4; i++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          if ((object) rest == (object) list<PExpr>.Nil._N_constant_object)
            break;
          throw new MatchFailureException ();
        }
        // Elements are prepended in reverse; with [c, t, e] the list is [e, t, c] until Rev
        // restores [c, t, e].
        result = new list<SyntaxElement>.Cons (new SyntaxElement.Expression (cons.hd), result);
        rest = cons.tl;
      }
      return NList.Rev (result);
    }

    public Tuple<GrammarElement, SyntaxTransform> SyntaxExtension ()
    {
      // Built last to first: the tail is the keyword "else" followed by the final expression.
      GrammarElement elseBranch = new GrammarElement.Keyword (new GrammarElement.Expression (null), "else");
      // An optional ";" operator that, present or absent, is followed by the else branch, allowing
      // "if (c) a; else b".
      GrammarElement semicolon = new GrammarElement.Optional (elseBranch, new GrammarElement.Operator (null, ";"));
      // The then-branch expression is followed by the optional semicolon and the mandatory else.
      GrammarElement thenBranch = new GrammarElement.Expression (semicolon);
      GrammarElement closeParen = new GrammarElement.Operator (thenBranch, ")");
      // The condition expression sits between the parentheses, so it is followed by the ")"
      // operator.
      GrammarElement condition = new GrammarElement.Expression (closeParen);
      GrammarElement openParen = new GrammarElement.Operator (condition, "(");
      // The head of the chain is the keyword "if", which leads to "(" and the rest, matching the
      // MacroInfo syntax string.
      GrammarElement grammar = new GrammarElement.Keyword (openParen, "if");
      return new Tuple<GrammarElement, SyntaxTransform> (grammar, new Identity<list<SyntaxElement>, list<SyntaxElement>> ());
    }
  }


  /** ``when'' macro provides fancy alternative to opposite to the built-in 
      ``if'' expression.
  */
  [MacroUsage (MacroPhase.BeforeInheritance, MacroTargets.Expression)]
  [MacroInfo ("whenmacro", true, new string[] { "cond", "body" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "\"when\" \"(\" cond \")\" body")]
  public sealed partial class whenmacroMacro : IMacro
  {
    // Null unless the static constructor finds a MacroUsageAttribute on this class.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public whenmacroMacro ()
    {
    }

    static whenmacroMacro ()
    {
      foreach (object attribute in typeof (whenmacroMacro).GetCustomAttributes (false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute) attribute;
      }
      // The keyword is "when" even though Name and GetName report "whenmacro".
      keywords = new list<string>.Cons ("when", list<string>.Nil._N_constant_object);
    }

    public Location Location
    {
      get { return new Location (Location.GetFileIndex ("macros\\core.n"), 190, 3); }
    }

    public bool IsInherited
    {
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName ()
    {
      return "whenmacro";
    }

    public string Name
    {
      get { return "whenmacro"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Core"; }
    }

    public string GetNamespace ()
    {
      return "Nemerle.Core";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    public list<SyntaxElement> CallTransform (list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      // Two declared parameters, so the bound is 3: for [c, b] two passes wrap and the third meets
      // Nil and breaks.
      for (int i = 0; i < 3; i++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          if ((object) rest == (object) list<PExpr>.Nil._N_constant_object)
            break;
          throw new MatchFailureException ();
        }
        // Each wrapped expression is prepended, so the list stays reversed until NList.Rev runs.
        result = new list<SyntaxElement>.Cons (new SyntaxElement.Expression (cons.hd), result);
        rest = cons.tl;
      }
      return NList.Rev (result);
    }

    public Tuple<GrammarElement, SyntaxTransform> SyntaxExtension ()
    {
      // Built from the end: the body expression comes last and takes null as its next element.
      GrammarElement body = new GrammarElement.Expression (null);
      // The ")" operator precedes the body, closing the condition.
      GrammarElement closeParen = new GrammarElement.Operator (body, ")");
      GrammarElement condition = new GrammarElement.Expression (closeParen);
      GrammarElement openParen = new GrammarElement.Operator (condition, "(");
      // The full chain reads keyword "when", "(", condition, ")", body.
      GrammarElement grammar = new GrammarElement.Keyword (openParen, "when");
      return new Tuple<GrammarElement, SyntaxTransform> (grammar, new Identity<list<SyntaxElement>, list<SyntaxElement>> ());
    }
  }
}
