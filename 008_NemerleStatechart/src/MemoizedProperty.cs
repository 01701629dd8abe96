/*
 * Two compiler macros, both named "Memoized" and both applied to properties, hand a property and
 * the macro's argument expressions to MemoizedCalcImpl. The first runs in the BeforeTypedMembers
 * phase and works on the parsed property. The second runs in the WithTypedMembers phase and works
 * on the property's builder. In each, CallTransform wraps the raw argument expressions as syntax
 * elements. Run then expects the type builder, the property and those expressions, in that order,
 * and reports a compile error and throws Recovery when the list has any other shape. Each class's
 * static constructor caches its own MacroUsageAttribute, which IsInherited and Usage then read.
 */
namespace Nemerle.Statechart
{
  using Nemerle;
  using Nemerle.Builtins;
  using Nemerle.Collections;
  using Nemerle.Compiler;
  using Nemerle.Compiler.Parsetree;
  using Nemerle.Core;
  using Nemerle.Internal;
  using Nemerle.Utility;

  /// <summary>
  /// Macro for the earlier phase, which sees the property as a parsed ClassMember.Property and
  /// passes it to MemoizedCalcImpl.DoTransform.
  /// </summary>
  [MacroInfoAttribute("Memoized", false, new string[] { "pars" }, new string[] { "list[PExpr]" }, new string[] { "" }, new bool[] { true }, "")]
  [MacroUsageAttribute(MacroPhase.BeforeTypedMembers, System.AttributeTargets.Property)]
  public sealed class Memoized_property_preaddMacro : IMacro
  {
    // Filled by the static constructor. It stays null only if no MacroUsageAttribute is found, a
    // case IsInherited guards against.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public Memoized_property_preaddMacro()
    {
    }

    static Memoized_property_preaddMacro()
    {
      // Scans the class's own attributes; if several MacroUsageAttributes were present, the last
      // one seen would win.
      foreach (object attribute in typeof(Memoized_property_preaddMacro).GetCustomAttributes(false))
      {
        var usage = attribute as MacroUsageAttribute;
        if (usage != null)
          my_usage = usage;
      }
      // The macro adds no keywords of its own.
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      // A fixed location in MemoizedCalc.n, not the location where the macro is used.
      get { return new Location(Location.GetFileIndex("MemoizedCalc.n"), 16, 3); }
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
      return "Memoized:property:preadd";
    }

    public string Name
    {
      get { return "Memoized:property:preadd"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Statechart"; }
    }

    public string GetNamespace()
    {
      return "Nemerle.Statechart";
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
      list<PExpr> rest = trans_p;
      // Prepends each wrapped expression, which reverses the order. The final Rev restores it, so
      // [a, b] becomes [b', a'] and then [a', b'].
      while (rest is list<PExpr>.Cons)
      {
        var cons = (list<PExpr>.Cons)rest;
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      // A well-formed list ends in Nil. A null list is neither Cons nor Nil, so it reaches this
      // check and throws MatchFailureException.
      if (rest != list<PExpr>.Nil._N_constant_object)
        throw new MatchFailureException();
      return NList.Rev<SyntaxElement>(result);
    }

    public PExpr Run(Typer typer, list<SyntaxElement> parms)
    {
      // Each nested check narrows one position of the expected shape [TypeBuilder,
      // ClassMember(Property), Expression...]. Any mismatch falls through to the error below.
      var first = parms as list<SyntaxElement>.Cons;
      if (first != null)
      {
        var typeElement = first.hd as SyntaxElement.TypeBuilder;
        var second = first.tl as list<SyntaxElement>.Cons;
        if (typeElement != null && second != null)
        {
          var memberElement = second.hd as SyntaxElement.ClassMember;
          if (memberElement != null)
          {
            var property = memberElement.body as ClassMember.Property;
            if (property != null)
            {
              // Strips everything after the first two elements down to its PExpr. The selector
              // casts, so an element that is not an Expression throws InvalidCastException instead
              // of reaching the error message.
              var args = NList.Map<SyntaxElement, PExpr>(second.tl, ExpressionBodySelector.Instance);
              MemoizedCalcImpl.DoTransform(typer, typeElement.body, property, args);
              // Returning null means the macro produces no expression of its own; its effect comes
              // only through the DoTransform call.
              return null;
            }
          }
        }
      }

      // Reached when the list is empty, too short, or has the wrong element kinds. The message
      // lists the count and the elements, and Recovery stops this macro's expansion.
      int len = parms.Length;
      string str = parms.ToString(", ");
      Message.Error(Location.Default, "macro `Memoized' expects following list of arguments: "
        + "(TypeBuilder, ParsedProperty, params array) got some " + len.ToString()
        + " parameters [" + str + "]");
      throw new Recovery();
    }

    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      // Supplies no grammar element and an identity transform, so parameters reach Run unchanged.
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }

    // Singleton function object used with NList.Map to unwrap SyntaxElement.Expression into its
    // PExpr.
    private sealed class ExpressionBodySelector : Function<SyntaxElement, PExpr>
    {
      public static readonly ExpressionBodySelector Instance = new ExpressionBodySelector();

      public override PExpr apply(SyntaxElement x)
      {
        return ((SyntaxElement.Expression)x).body;
      }
    }
  }

  /// <summary>
  /// Macro for the later phase: the same argument handling, but the second element must be a
  /// PropertyBuilder, which is passed to MemoizedCalcImpl.DoTransform2.
  /// </summary>
  [MacroUsageAttribute(MacroPhase.WithTypedMembers, System.AttributeTargets.Property)]
  [MacroInfoAttribute("Memoized", false, new string[] { "pars" }, new string[] { "list[PExpr]" }, new string[] { "" }, new bool[] { true }, "")]
  public sealed class Memoized_property_postaddMacro : IMacro
  {
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public Memoized_property_postaddMacro()
    {
    }

    static Memoized_property_postaddMacro()
    {
      foreach (object attribute in typeof(Memoized_property_postaddMacro).GetCustomAttributes(false))
      {
        var usage = attribute as MacroUsageAttribute;
        if (usage != null)
          my_usage = usage;
      }
      keywords = list<string>.Nil._N_constant_object;
    }

    public Location Location
    {
      // A fixed location in MemoizedCalc.n, a different line from the earlier-phase macro.
      get { return new Location(Location.GetFileIndex("MemoizedCalc.n"), 23, 3); }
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
      return "Memoized:property:postadd";
    }

    public string Name
    {
      get { return "Memoized:property:postadd"; }
    }

    public string Namespace
    {
      get { return "Nemerle.Statechart"; }
    }

    public string GetNamespace()
    {
      return "Nemerle.Statechart";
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
      list<PExpr> rest = trans_p;
      while (rest is list<PExpr>.Cons)
      {
        var cons = (list<PExpr>.Cons)rest;
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      if (rest != list<PExpr>.Nil._N_constant_object)
        throw new MatchFailureException();
      return NList.Rev<SyntaxElement>(result);
    }

    public PExpr Run(Typer typer, list<SyntaxElement> parms)
    {
      var first = parms as list<SyntaxElement>.Cons;
      if (first != null)
      {
        var typeElement = first.hd as SyntaxElement.TypeBuilder;
        var second = first.tl as list<SyntaxElement>.Cons;
        if (typeElement != null && second != null)
        {
          // At this phase the property arrives as a built member, not as a parsed ClassMember, so
          // only PropertyBuilder is accepted.
          var propertyElement = second.hd as SyntaxElement.PropertyBuilder;
          if (propertyElement != null)
          {
            var args = NList.Map<SyntaxElement, PExpr>(second.tl, ExpressionBodySelector.Instance);
            // Hands the type, the property builder and the argument expressions to DoTransform2
            // and, as in the earlier phase, returns no expression.
            MemoizedCalcImpl.DoTransform2(typer, typeElement.body, propertyElement.body, args);
            return null;
          }
        }
      }

      int len = parms.Length;
      string str = parms.ToString(", ");
      // Same error path as the earlier-phase macro, but the message names PropertyBuilder as the
      // expected second argument.
      Message.Error(Location.Default, "macro `Memoized' expects following list of arguments: "
        + "(TypeBuilder, PropertyBuilder, params array) got some " + len.ToString()
        + " parameters [" + str + "]");
      throw new Recovery();
    }

    public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
        null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }

    private sealed class ExpressionBodySelector : Function<SyntaxElement, PExpr>
    {
      public static readonly ExpressionBodySelector Instance = new ExpressionBodySelector();

      public override PExpr apply(SyntaxElement x)
      {
        // An unchecked cast: a non-Expression element throws InvalidCastException here.
        return ((SyntaxElement.Expression)x).body;
      }
    }
  }
}
