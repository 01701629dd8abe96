/*
 * Defines a compiler macro triggered by the keyword newobj followed by one expression.
 * SyntaxExtension declares that grammar, CallTransform wraps raw parse expressions as syntax
 * elements, and Run checks that exactly one expression arrived and hands it to NewObjectImpl.Run
 * for expansion. The static constructor caches the usage attribute and keyword list that
 * IsInherited, Usage and Keywords read, while the remaining members return fixed names.
 */
namespace Snippets
{
  using System;
  using Nemerle;
  using Nemerle.Collections;
  using Nemerle.Core;
  using Nemerle.Utility;
  using Nemerle.Compiler;

  using Nemerle.Compiler.Parsetree;

  [Nemerle.Internal.MacroInfoAttribute("NewObjectExpression", true, new string[] { "body" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, "\"newobj\" body")]
  public sealed class NewObjectExpressionMacro : IMacro
  {
    // Stays null when the class carries no MacroUsageAttribute, which is why IsInherited checks
    // for null before reading Inherited.
    private static MacroUsageAttribute my_usage;
    private static readonly list<string> keywords;

    public NewObjectExpressionMacro()
    {
    }

    static NewObjectExpressionMacro()
    {
      object[] attributes = typeof(NewObjectExpressionMacro).GetCustomAttributes(false);
      // If several usage attributes are present, the last one found is kept.
      foreach (object attribute in attributes)
      {
        MacroUsageAttribute usage = attribute as MacroUsageAttribute;
        if (usage != null)
          my_usage = usage;
      }
      // A one-element list holding only newobj.
      keywords = new list<string>.Cons("newobj", list<string>.Nil._N_constant_object);
    }

    public Location Location
    {
      get { return new Location(Location.GetFileIndex("NewObjectMacro.n"), 16, 3); }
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
      return "NewObjectExpression";
    }

    public string Name
    {
      get { return "NewObjectExpression"; }
    }

    public string Namespace
    {
      get { return "Snippets"; }
    }

    public string GetNamespace()
    {
      return "Snippets";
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
      // Builds the list backwards by prepending and reverses it at the end, so input [a, b] comes
      // out as [a, b] wrapped as expressions. Empty input yields an empty list, and three or more
      // expressions throw MatchFailureException.
      list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
      list<PExpr>.Cons first = trans_p as list<PExpr>.Cons;
      if (first != null)
      {
        result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(first.hd), result);
        list<PExpr>.Cons second = first.tl as list<PExpr>.Cons;
        if (second != null)
          result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(second.hd), result);
        else if (!object.ReferenceEquals(first.tl, list<PExpr>.Nil._N_constant_object))
          throw new MatchFailureException();
      }
      else if (!object.ReferenceEquals(trans_p, list<PExpr>.Nil._N_constant_object))
      {
        throw new MatchFailureException();
      }
      return NList.Rev<SyntaxElement>(result);
    }

    public PExpr Run(Typer typer, list<SyntaxElement> parms)
    {
      list<SyntaxElement>.Cons cons = parms as list<SyntaxElement>.Cons;
      if (cons != null)
      {
        SyntaxElement.Expression expression = cons.hd as SyntaxElement.Expression;
        if (expression != null && object.ReferenceEquals(cons.tl, list<SyntaxElement>.Nil._N_constant_object))
          return NewObjectImpl.Run(typer, expression.body);
      }
      // Any other shape, such as an empty list, two elements or a non-expression element, reports
      // an error naming the count and the elements, then throws Recovery.
      int count = parms.Length;
      string arguments = parms.ToString(", ");
      Message.Error(Location.Default, "macro `NewObjectExpression' expects following list of arguments: (PExpr) got some " + count.ToString() + " parameters [" + arguments + "]");
      throw new Recovery();
    }

    public Nemerle.Builtins.Tuple<GrammarElement, Nemerle.Builtins.Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
    {
      // The grammar is newobj followed by one expression, and the identity function passes parsed
      // elements through unchanged.
      return new Nemerle.Builtins.Tuple<GrammarElement, Nemerle.Builtins.Function<list<SyntaxElement>, list<SyntaxElement>>>(
        new GrammarElement.Keyword(new GrammarElement.Expression(null), "newobj"),
        new Identity<list<SyntaxElement>, list<SyntaxElement>>());
    }
  }
}
