/*
 * Declares the EqualsIgnore attribute macro twice, once for fields and once for properties, both
 * running in the BeforeInheritance phase and allowed at most once per member without inheritance.
 * Each class caches its own MacroUsageAttribute in a static constructor and reports a fixed name
 * and namespace. Its CallTransform turns the argument list into syntax elements but keeps at most
 * the first argument. SyntaxExtension declares no custom grammar.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle.Extensions
{
  /// <summary>
  /// A macro that marks a field as not being used for comparison in StructuralEquality macro
  /// </summary>
  [MacroUsageAttribute(MacroPhase.BeforeInheritance, System.AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
  [Nemerle.Internal.MacroInfoAttribute("EqualsIgnore", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  public sealed partial class EqualsIgnore_field_postscanMacro : IMacro
  {
    // Set once by the static constructor and null if the class carried no MacroUsageAttribute,
    // which is why IsInherited checks for null before reading it.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public EqualsIgnore_field_postscanMacro()
    {
    }

    static EqualsIgnore_field_postscanMacro()
    {
      // Passing false reads only attributes declared on this class itself; if several matched, the
      // last one would win, but exactly one is declared here, the Field-targeted usage.
      foreach (object attribute in typeof(EqualsIgnore_field_postscanMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      // No keywords are defined, so Keywords always returns the shared empty list.
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("macros\\StructuralEquality.n"), 27, 3); }
    }

    public bool IsInherited
    {
      // The declared usage sets Inherited = false, so this yields false; the null check only
      // matters if the attribute were absent.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    // Returns the same text as Name; the two must stay identical.
    public string GetName()
    {
      return "EqualsIgnore:field:postscan";
    }

    public string Name
    {
      get { return "EqualsIgnore:field:postscan"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Extensions"; }
    }

    public string GetNamespace()
    {
      return "Nemerle.Extensions";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    // Keeps only the head of trans_p: [a, b] gives [Expression(a)] and b is dropped, while an
    // empty list gives an empty list.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      if (trans_p is list<PExpr>.Cons)
      {
        PExpr head = ((list<PExpr>.Cons)trans_p).hd;
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(head), result);
      }
      else if ((object)trans_p != (object)list<PExpr>.Nil._N_constant_object)
      {
        // Reached when trans_p is neither a cons cell nor the shared Nil instance, for example
        // null, so a null list raises MatchFailureException instead of returning empty.
        throw new MatchFailureException();
      }
      // Reversing a list of at most one element leaves it unchanged.
      return NList.Rev(result);
    }

    // A null grammar element and an Identity function object mean the macro adds no syntax of its
    // own.
    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  /// <summary>
  /// A macro that marks a property as not being used for comparison in StructuralEquality macro
  /// </summary>
  [Nemerle.Internal.MacroInfoAttribute("EqualsIgnore", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  [MacroUsageAttribute(MacroPhase.BeforeInheritance, System.AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
  public sealed partial class EqualsIgnore_property_postscanMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public EqualsIgnore_property_postscanMacro()
    {
    }

    static EqualsIgnore_property_postscanMacro()
    {
      // Same lookup as the field variant, but here it finds the Property-targeted usage.
      foreach (object attribute in typeof(EqualsIgnore_property_postscanMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("macros\\StructuralEquality.n"), 33, 3); }
    }

    public bool IsInherited
    {
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName()
    {
      // Must match Name, which returns the same text.
      return "EqualsIgnore:property:postscan";
    }

    public string Name
    {
      get { return "EqualsIgnore:property:postscan"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Extensions"; }
    }

    public string GetNamespace()
    {
      return "Nemerle.Extensions";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    // Same handling as the field variant: only the first argument becomes a syntax element, and a
    // null list throws.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      if (trans_p is list<PExpr>.Cons)
      {
        PExpr head = ((list<PExpr>.Cons)trans_p).hd;
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(head), result);
      }
      else if ((object)trans_p != (object)list<PExpr>.Nil._N_constant_object)
      {
        throw new MatchFailureException();
      }
      return NList.Rev(result);
    }

    // No custom grammar, as for the field variant.
    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }
}
