/*
 * Declares the StructuralEquality class macro as two stages that share one macro name: one runs in
 * the BeforeInheritance phase and the other in WithTypedMembers, each allowed once per class and
 * not inherited. Both cache their MacroUsageAttribute in a static constructor, report a fixed name
 * with a stage suffix, and turn the whole option list into syntax elements in the original order.
 * They differ only in phase, name suffix and the declared parameter name.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle.Extensions
{
  [MacroUsageAttribute(MacroPhase.BeforeInheritance, System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
  [Nemerle.Internal.MacroInfoAttribute("StructuralEquality", false, new string[] { "_options" }, new string[] { "list[PExpr]" }, new string[] { "" }, new bool[] { true }, "")]
  public sealed partial class StructuralEquality_type_postscanMacro : IMacro
  {
    // Filled by the static constructor; stays null only if no MacroUsageAttribute is declared on
    // the class.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public StructuralEquality_type_postscanMacro()
    {
    }

    static StructuralEquality_type_postscanMacro()
    {
      // Reads attributes declared directly on this class, finding the BeforeInheritance usage.
      foreach (object attribute in typeof(StructuralEquality_type_postscanMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      // No keywords, so Keywords returns the shared empty list.
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("macros\\StructuralEquality.n"), 15, 3); }
    }

    public bool IsInherited
    {
      // False here, because the declared usage has Inherited = false.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName()
    {
      return "StructuralEquality:type:postscan";
    }

    public string Name
    {
      get { return "StructuralEquality:type:postscan"; }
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

    // Unlike EqualsIgnore, every option is kept, and the list is built backwards by prepending
    // each one.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      while (rest is list<PExpr>.Cons)
      {
        list<PExpr>.Cons cons = (list<PExpr>.Cons)rest;
        // For [x, y] the loop produces [y, x]; NList.Rev below restores [x, y].
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      // After the loop rest has to be the shared Nil instance; a null list skips the loop, fails
      // this check and raises MatchFailureException.
      if ((object)rest != (object)list<PExpr>.Nil._N_constant_object)
        throw new MatchFailureException();
      return NList.Rev(result);
    }

    // Null grammar element and an Identity function object: no extra syntax is declared.
    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  [Nemerle.Internal.MacroInfoAttribute("StructuralEquality", false, new string[] { "options" }, new string[] { "list[PExpr]" }, new string[] { "" }, new bool[] { true }, "")]
  [MacroUsageAttribute(MacroPhase.WithTypedMembers, System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
  public sealed partial class StructuralEquality_type_postaddMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public StructuralEquality_type_postaddMacro()
    {
    }

    static StructuralEquality_type_postaddMacro()
    {
      // Same lookup as the postscan stage, here finding the WithTypedMembers usage.
      foreach (object attribute in typeof(StructuralEquality_type_postaddMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("macros\\StructuralEquality.n"), 21, 3); }
    }

    public bool IsInherited
    {
      // False, since Inherited = false is declared.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName()
    {
      // The suffix postadd keeps this stage's name distinct from the postscan stage; Name must
      // return the same text.
      return "StructuralEquality:type:postadd";
    }

    public string Name
    {
      get { return "StructuralEquality:type:postadd"; }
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

    // Same conversion as the postscan stage: all options kept in order, an empty list gives an
    // empty list, and null throws.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr> rest = trans_p;
      while (rest is list<PExpr>.Cons)
      {
        list<PExpr>.Cons cons = (list<PExpr>.Cons)rest;
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      // Non-Nil remainder, such as null input, is rejected here.
      if ((object)rest != (object)list<PExpr>.Nil._N_constant_object)
        throw new MatchFailureException();
      return NList.Rev(result);
    }

    // No custom grammar for this stage either.
    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }
}
