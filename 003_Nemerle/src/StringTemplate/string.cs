/*
 * Three macro descriptors let the compiler run one class-level macro, StringTemplateGroup, at
 * three stages of type building: before inheritance is resolved, before members are typed, and
 * once members are typed. Each class reads its own MacroUsageAttribute once, in its static
 * constructor, and reports it through Usage and IsInherited. The three share the same logic and
 * differ only in phase, reported name and source position. CallTransform turns the macro's
 * arguments into syntax elements, and SyntaxExtension declares that the macro adds no grammar of
 * its own.
 */
using Nemerle;
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Internal;
using Nemerle.Text;
using Nemerle.Utility;

using System;


namespace StringTemplate
{
  [MacroInfo("StringTemplateGroup", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  [MacroUsage(MacroPhase.BeforeInheritance, AttributeTargets.Class, Inherited = true)]
  public sealed partial class StringTemplateGroup_type_postscanMacro : IMacro
  {
    // Set by the static constructor from this class's own attributes. It stays null if none is a
    // MacroUsageAttribute, and then IsInherited reports false and Usage returns null.
    private static MacroUsageAttribute my_usage;
    // Holds the empty list, so this macro reserves no keywords.
    private static readonly list<string> keywords;

    public StringTemplateGroup_type_postscanMacro()
    {
    }

    static StringTemplateGroup_type_postscanMacro()
    {
      // Passing false reads only the attributes declared on this class. If several of them
      // matched, the last one found would win.
      foreach (object attribute in typeof(StringTemplateGroup_type_postscanMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      // Builds a new Location on each read. It points at a fixed position in the macro source
      // file, so diagnostics refer to the macro definition.
      get { return new Location(Location.GetFileIndex("macros\\string.n"), 77, 3); }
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
      // Returns the same string as Name. The suffix names the phase and keeps the three classes
      // apart, even though they share one macro name.
      return "StringTemplateGroup:type:postscan";
    }

    public string Name
    {
      get { return "StringTemplateGroup:type:postscan"; }
    }

    public string Namespace
    {
      get { return "StringTemplate"; }
    }

    public string GetNamespace()
    {
      return "StringTemplate";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    // Keeps only the first argument. A non-empty list yields a one-element list that wraps its
    // head as an expression, so [a, b] gives [Expression(a)]. An empty list gives an empty result.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      var cons = trans_p as list<PExpr>.Cons;
      if (cons != null)
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
      else if (!ReferenceEquals(trans_p, list<PExpr>.Nil._N_constant_object))
        throw new MatchFailureException();
      // Reversing a list of at most one element leaves it unchanged.
      return NList.Rev(result);
    }

    public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      // The null grammar element means no extra syntax. The identity function passes the elements
      // from CallTransform through untouched.
      return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  [MacroInfo("StringTemplateGroup", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  [MacroUsage(MacroPhase.BeforeTypedMembers, AttributeTargets.Class, Inherited = true)]
  public sealed partial class StringTemplateGroup_type_preaddMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public StringTemplateGroup_type_preaddMacro()
    {
    }

    // Uses the same attribute lookup as the first class. Here MacroUsage selects
    // BeforeTypedMembers, so the macro runs again after inheritance is known and before members
    // are typed.
    static StringTemplateGroup_type_preaddMacro()
    {
      foreach (object attribute in typeof(StringTemplateGroup_type_preaddMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      // Points at a different position in the same macro source file than the other two classes.
      get { return new Location(Location.GetFileIndex("macros\\string.n"), 87, 3); }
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
      // The preadd suffix must stay distinct from the postscan and postadd names.
      return "StringTemplateGroup:type:preadd";
    }

    public string Name
    {
      get { return "StringTemplateGroup:type:preadd"; }
    }

    public string Namespace
    {
      get { return "StringTemplate"; }
    }

    public string GetNamespace()
    {
      return "StringTemplate";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    // Follows the same contract as the first class: arguments after the first are dropped, and
    // anything other than a list throws.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      var cons = trans_p as list<PExpr>.Cons;
      if (cons != null)
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
      else if (!ReferenceEquals(trans_p, list<PExpr>.Nil._N_constant_object))
        throw new MatchFailureException();
      return NList.Rev(result);
    }

    public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  [MacroInfo("StringTemplateGroup", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  [MacroUsage(MacroPhase.WithTypedMembers, AttributeTargets.Class, Inherited = true)]
  public sealed partial class StringTemplateGroup_type_postaddMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public StringTemplateGroup_type_postaddMacro()
    {
    }

    // This class's MacroUsage selects WithTypedMembers, the third of the three phases, after
    // member types are available.
    static StringTemplateGroup_type_postaddMacro()
    {
      foreach (object attribute in typeof(StringTemplateGroup_type_postaddMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("macros\\string.n"), 97, 3); }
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
      // The postadd suffix marks this stage among the three.
      return "StringTemplateGroup:type:postadd";
    }

    public string Name
    {
      get { return "StringTemplateGroup:type:postadd"; }
    }

    public string Namespace
    {
      get { return "StringTemplate"; }
    }

    public string GetNamespace()
    {
      return "StringTemplate";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      var cons = trans_p as list<PExpr>.Cons;
      // As in the other two classes, this branch covers any non-empty list, and its tail is
      // ignored.
      if (cons != null)
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
      else if (!ReferenceEquals(trans_p, list<PExpr>.Nil._N_constant_object))
        throw new MatchFailureException();
      return NList.Rev(result);
    }

    public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      // Again there is no grammar element, and an identity transform leaves the arguments from
      // CallTransform unchanged.
      return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }
}
