/*
 * Implements the IMacro members for a macro named "||" in Nemerle.Core. Usage and keyword data are
 * computed once in the static constructor and held in static fields, so every instance reports the
 * same values. CallTransform wraps the argument expressions as syntax elements, and
 * SyntaxExtension returns a null grammar element alongside an Identity function object.
 */
namespace Nemerle.Core
{
  [System.Runtime.CompilerServices.SpecialName]
  public sealed class _N_operator_781629578_2675Macro : Nemerle.Compiler.IMacro
  {
    [System.Runtime.CompilerServices.SpecialName]
    private static Nemerle.MacroUsageAttribute my_usage;
    [System.Runtime.CompilerServices.SpecialName]
    private static readonly list<string> keywords;
    /// <summary>
    /// Runs before first use of the type. Only attributes declared on this class are checked; if
    /// none is a MacroUsageAttribute, my_usage remains null.
    /// </summary>
    static _N_operator_781629578_2675Macro()
    {
      System.Type type = typeof(_N_operator_781629578_2675Macro);
      object[] attributes;
      attributes = type.GetCustomAttributes(false);
      int i = attributes.Length;
      for (int j = 0; j < i; j++)
      {
        Nemerle.MacroUsageAttribute usage;
        object attr = attributes[j];
        // Without a break, a later usage attribute replaces an earlier one.
        if (attr is Nemerle.MacroUsageAttribute)
        {
          usage = (Nemerle.MacroUsageAttribute)attr;
          my_usage = usage;
        }
      }
      keywords = list<string>.Nil._N_constant_object;
    }
    /// <summary>
    /// Constructs a new Location per read from the given path's file index and two fixed numbers.
    /// </summary>
    public Nemerle.Compiler.Location Location { get => new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("macros\\operators.n"), 77, 3); }
    public bool IsInherited { get => my_usage != null ? my_usage.Inherited : false; }
    public list<string> Keywords { get => keywords; }
    public Nemerle.MacroUsageAttribute Usage { get => my_usage; }
    public bool IsTailRecursionTransparent { get => false; }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetName() => "||";
    public string Name { get => "||"; }
    public string Namespace { get => "Nemerle.Core"; }
    [System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() => "Nemerle.Core";
    [System.Runtime.CompilerServices.SpecialName]
    public list<Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(list<Nemerle.Compiler.Parsetree.PExpr> trans_p)
    {
      list<Nemerle.Compiler.Parsetree.SyntaxElement> result = list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      list<Nemerle.Compiler.Parsetree.PExpr> rest = trans_p;
      // Handles at most three elements. With input [p, q], the passes give [E(p)], then [E(q),
      // E(p)], and then Nil ends the loop.
      for (int n = 0; n < 3; n++)
      {
        list<Nemerle.Compiler.Parsetree.PExpr>.Cons cons = rest as list<Nemerle.Compiler.Parsetree.PExpr>.Cons;
        if (cons == null)
        {
          // Identity with the shared Nil object is required to stop. A null list fails here and
          // throws MatchFailureException.
          if (object.ReferenceEquals(rest, list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
            break;
          throw new MatchFailureException();
        }
        result = new list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(cons.hd), result);
        rest = cons.tl;
      }
      // Reversal turns [E(q), E(p)] into [E(p), E(q)], matching input order.
      return Nemerle.Collections.NList.Rev<Nemerle.Compiler.Parsetree.SyntaxElement>(result);
    }
    [System.Runtime.CompilerServices.SpecialName]
    public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<Nemerle.Compiler.Parsetree.SyntaxElement>, list<Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() => new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<Nemerle.Compiler.Parsetree.SyntaxElement>, list<Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<Nemerle.Compiler.Parsetree.SyntaxElement>, list<Nemerle.Compiler.Parsetree.SyntaxElement>>());
  }
}
