/*
 * Registers an argument-free assembly macro, AllowVirtualStatics, as two IMacro classes that run
 * in different compiler phases. The postscan class runs in BeforeInheritance and calls
 * AllowVirtualStaticsImpl.DoTransformBeforeInheritance. The preadd class runs in
 * BeforeTypedMembers and calls AllowVirtualStaticsImpl.DoTransform, so the inheritance-stage
 * transform comes first. Each class reads its own MacroUsage attribute once in a static
 * constructor and exposes it through Usage and IsInherited. Both reject any arguments by reporting
 * an error and throwing Recovery.
 */
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

using SyntaxTransform = Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>;
using SyntaxExtensionInfo = Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>>;

namespace Nemerle.VirtualStatics
{
  /// <summary><p>WARNING: this macro must be called before inheritance system is executed</p></summary>
  [MacroUsage(MacroPhase.BeforeInheritance, System.AttributeTargets.Assembly)]
  [Nemerle.Internal.MacroInfo("AllowVirtualStatics", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  public sealed class AllowVirtualStatics_assembly_postscanMacro : IMacro
  {
    // Set by the static constructor from this class's MacroUsage attribute; it stays null if no
    // such attribute is found, which IsInherited checks for.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    static AllowVirtualStatics_assembly_postscanMacro()
    {
      // Looks only at attributes declared on this class, since the false argument skips inherited
      // ones; if several MacroUsage attributes matched, the last one seen would win.
      foreach (object attribute in typeof(AllowVirtualStatics_assembly_postscanMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      // Keywords returns the shared empty list, so this macro adds no syntax keywords.
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      // Reports a fixed position in AllowVirtualStatics.n for diagnostics tied to this macro.
      get { return new Location(Location.GetFileIndex("AllowVirtualStatics.n"), 17, 1); }
    }

    public bool IsInherited
    {
      // False when no MacroUsage attribute was found, otherwise the attribute's own Inherited
      // flag.
      get { return my_usage != null && my_usage.Inherited; }
    }

    public list<string> Keywords
    {
      get { return keywords; }
    }

    public string GetName()
    {
      // Name and GetName return the same string, which adds the target and phase to the macro
      // name; the preadd class follows the same pattern.
      return "AllowVirtualStatics:assembly:postscan";
    }

    public string Name
    {
      get { return "AllowVirtualStatics:assembly:postscan"; }
    }

    public string Namespace
    {
      get { return ""; }
    }

    public string GetNamespace()
    {
      return "";
    }

    public MacroUsageAttribute Usage
    {
      get { return my_usage; }
    }

    public bool IsTailRecursionTransparent
    {
      get { return false; }
    }

    // An empty list yields an empty list, and a non-empty list yields one Expression element
    // holding only its head. Any list that is neither a Cons nor the shared Nil object throws
    // MatchFailureException.
    public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
    {
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      var cons = trans_p as list<PExpr>.Cons;
      if (cons != null)
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
      else if (!object.ReferenceEquals(trans_p, list<PExpr>.Nil._N_constant_object))
        throw new MatchFailureException();
      // With at most one element, reversing leaves the order unchanged.
      return NList.Rev(result);
    }

    public PExpr Run(Typer typer, list<SyntaxElement> parms)
    {
      // Compares by reference against the shared Nil singleton, so only an empty argument list, as
      // in AllowVirtualStatics(), runs the transform.
      if (object.ReferenceEquals(parms, list<SyntaxElement>.Nil._N_constant_object))
      {
        AllowVirtualStaticsImpl.DoTransformBeforeInheritance(typer);
      }
      else
      {
        // For two arguments the message ends "got some 2 parameters [a, b]", with the elements
        // joined by commas.
        Message.Error(Location.Default,
          "macro `AllowVirtualStatics' expects following list of arguments: () got some "
          + parms.Length.ToString() + " parameters [" + parms.ToString(", ") + "]");
        // Recovery unwinds out of this macro once the error is reported, so no transform runs for
        // a malformed call.
        throw new Recovery();
      }
      // The macro yields no expression; its effect comes only from the Impl call above.
      return null;
    }

    public SyntaxExtensionInfo SyntaxExtension()
    {
      // Pairs no grammar element with an identity transform, so syntax elements pass through
      // unchanged.
      return new SyntaxExtensionInfo(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }

  /// <summary>
  /// Same shape as the postscan macro, differing only in phase, reported name, source position and
  /// the Impl method it calls.
  /// </summary>
  [Nemerle.Internal.MacroInfo("AllowVirtualStatics", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
  [MacroUsage(MacroPhase.BeforeTypedMembers, System.AttributeTargets.Assembly)]
  public sealed class AllowVirtualStatics_assembly_preaddMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    static AllowVirtualStatics_assembly_preaddMacro()
    {
      foreach (object attribute in typeof(AllowVirtualStatics_assembly_preaddMacro).GetCustomAttributes(false))
      {
        if (attribute is MacroUsageAttribute)
          my_usage = (MacroUsageAttribute)attribute;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("AllowVirtualStatics.n"), 23, 1); }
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
      return "AllowVirtualStatics:assembly:preadd";
    }

    public string Name
    {
      get { return "AllowVirtualStatics:assembly:preadd"; }
    }

    public string Namespace
    {
      get { return ""; }
    }

    public string GetNamespace()
    {
      return "";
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
      if (cons != null)
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
      else if (!object.ReferenceEquals(trans_p, list<PExpr>.Nil._N_constant_object))
        throw new MatchFailureException();
      return NList.Rev(result);
    }

    public PExpr Run(Typer typer, list<SyntaxElement> parms)
    {
      if (object.ReferenceEquals(parms, list<SyntaxElement>.Nil._N_constant_object))
      {
        // Runs in BeforeTypedMembers, after the postscan macro's BeforeInheritance transform has
        // already run.
        AllowVirtualStaticsImpl.DoTransform(typer);
      }
      else
      {
        Message.Error(Location.Default,
          "macro `AllowVirtualStatics' expects following list of arguments: () got some "
          + parms.Length.ToString() + " parameters [" + parms.ToString(", ") + "]");
        throw new Recovery();
      }
      return null;
    }

    public SyntaxExtensionInfo SyntaxExtension()
    {
      return new SyntaxExtensionInfo(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }
}
