/*
 * Describes four macros to the compiler through IMacro: each class returns a fixed name, namespace
 * and source location, and turns call arguments into syntax elements. Each static constructor
 * scans the class's own attributes once and caches any MacroUsageAttribute in my_usage, which
 * Usage and IsInherited then read. CallTransform takes a bounded number of leading PExpr
 * arguments, wraps each in SyntaxElement.Expression and keeps their order. SyntaxExtension gives
 * no grammar element, only a null paired with an Identity function object. Instances hold no
 * state, so all per-class data is static.
 */
#pragma warning disable 1591, 0169, 1573
using Nemerle;
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle.Extensions
{
  /// <summary>
  /// The attribute lists two parameters, tup as PExpr and size as int, and carries no
  /// MacroUsageAttribute, so my_usage stays null for this class.
  /// </summary>
  [Nemerle.Internal.MacroInfoAttribute("PrintTuple", false, new string[] { "tup", "size" }, new string[] { "PExpr", "int" }, new string[] { "", "" }, new bool[] { false, false }, "")]
  public sealed class PrintTupleMacro : IMacro
  {
    // Set only by the static constructor; null when the class has no MacroUsageAttribute, in which
    // case Usage returns null and IsInherited returns false.
    private static MacroUsageAttribute my_usage;
    // Always the shared empty list; no keywords are registered.
    private static readonly list<string> keywords;

    public PrintTupleMacro()
    {
    }

    static PrintTupleMacro()
    {
      // Inherited attributes are skipped because of the false argument; if several
      // MacroUsageAttribute instances were found, the last one enumerated would win.
      foreach (object attribute in typeof(PrintTupleMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      // A new Location is built on each read, with the file index looked up by path every time.
      get { return new Location(Location.GetFileIndex("macros\\core.n"), 1608, 3); }
    }

    public bool IsInherited
    {
      // The null check comes first, so a class without the usage attribute reports false instead
      // of throwing.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName()
    {
      return "PrintTuple";
    }

    public string Name
    {
      get { return "PrintTuple"; }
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

    // Takes at most three leading arguments and silently drops the rest. For [a, b] the loop
    // prepends a, then b, giving [b, a]; on the third pass rest is Nil, so it breaks, and
    // reversing yields [Expression(a), Expression(b)]. An empty input gives an empty result.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      // The bound of three caps how many arguments are turned into syntax elements.
      for (int taken = 0; taken < 3; taken++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          // Anything that is neither a Cons cell nor the shared Nil instance cannot be matched, so
          // it throws MatchFailureException.
          if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
            throw new MatchFailureException();
          break;
        }
        // Prepending puts the elements in reverse order, which the NList.Rev call below undoes.
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      // Rev restores the argument order; with one or zero elements it changes nothing.
      return NList.Rev(result);
    }

    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      // The grammar element is null and the function is an Identity object over the element list.
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  /// <summary>
  /// Declares a single PExpr parameter, tup, and no MacroUsageAttribute.
  /// </summary>
  [Nemerle.Internal.MacroInfoAttribute("PrintTupleTyped", false, new string[] { "tup" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, "")]
  public sealed class PrintTupleTypedMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public PrintTupleTypedMacro()
    {
    }

    static PrintTupleTypedMacro()
    {
      foreach (object attribute in typeof(PrintTupleTypedMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      // Same file path as the other macros, with different numbers passed to the Location
      // constructor.
      get { return new Location(Location.GetFileIndex("macros\\core.n"), 1624, 3); }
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
      return "PrintTupleTyped";
    }

    public string Name
    {
      get { return "PrintTupleTyped"; }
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

    // Same walk as in PrintTupleMacro but bounded at two arguments. For [x, y, z] it yields
    // [Expression(x), Expression(y)] and ignores z.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      for (int taken = 0; taken < 2; taken++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          // A list ending in something other than Nil throws here instead of being truncated.
          if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
            throw new MatchFailureException();
          break;
        }
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      return NList.Rev(result);
    }

    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  /// <summary>
  /// Declares a single PExpr parameter, ty, and no MacroUsageAttribute.
  /// </summary>
  [Nemerle.Internal.MacroInfoAttribute("DefaultValue", false, new string[] { "ty" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, "")]
  public sealed class DefaultValueMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public DefaultValueMacro()
    {
    }

    static DefaultValueMacro()
    {
      foreach (object attribute in typeof(DefaultValueMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("macros\\core.n"), 1655, 3); }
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
      return "DefaultValue";
    }

    public string Name
    {
      get { return "DefaultValue"; }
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

    // Takes up to two leading arguments in order. For [t] the second pass finds Nil, breaks, and
    // returns [Expression(t)].
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      for (int taken = 0; taken < 2; taken++)
      {
        list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
        if (cons == null)
        {
          // The reference comparison relies on every empty list being the one shared Nil object.
          if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
            throw new MatchFailureException();
          break;
        }
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      return NList.Rev(result);
    }

    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  //deprecated
  [Nemerle.Internal.MacroInfoAttribute("CompilerMutable", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  [MacroUsageAttribute(MacroPhase.BeforeInheritance, System.AttributeTargets.Field)]
  public sealed class CompilerMutable_field_postscanMacro : IMacro
  {
    // Unlike the three classes above, this class carries a MacroUsageAttribute (BeforeInheritance
    // phase, field target), so after static construction my_usage is non-null and IsInherited
    // follows that attribute's Inherited value.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public CompilerMutable_field_postscanMacro()
    {
    }

    static CompilerMutable_field_postscanMacro()
    {
      foreach (object attribute in typeof(CompilerMutable_field_postscanMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      // No keywords, as in the other macros.
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("macros\\core.n"), 1661, 3); }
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
      // The colon-separated name differs from the CompilerMutable name in MacroInfoAttribute; Name
      // returns the same string.
      return "CompilerMutable:field:postscan";
    }

    public string Name
    {
      get { return "CompilerMutable:field:postscan"; }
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

    // Keeps only the head of the list: a non-empty input gives one Expression element and ignores
    // the tail, an empty input gives an empty list, and any other value throws
    // MatchFailureException.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr>.Cons cons = trans_p as list<PExpr>.Cons;
      if (cons != null)
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
      else if (!ReferenceEquals(trans_p, list<PExpr>.Nil._N_constant_object))
        throw new MatchFailureException();
      // Reversing a list of at most one element leaves it unchanged; the call keeps the same shape
      // as the other CallTransform methods.
      return NList.Rev(result);
    }

    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }
}
