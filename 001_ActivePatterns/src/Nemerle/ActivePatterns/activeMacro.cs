/*
 * Defines the compiler macro behind the `active` keyword, which parses one expression and hands it
 * to ActiveImpl.Impl for expansion. SyntaxExtension declares the grammar as the keyword followed
 * by an expression, and its identity function passes the parsed elements straight through.
 * CallTransform is the other way to build the element list, and Run turns that list into the
 * expanded parse tree. The usage attribute is read once in the static constructor and then shared
 * by the Usage and IsInherited members.
 */
namespace Nemerle.ActivePatterns
{
/// <summary>
/// Nemerle.ActivePatterns.activeMacro.
/// </summary>
[Nemerle.Internal.MacroInfoAttribute("active", true, new string[] { "mat" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, @"""active"" mat")]
public sealed class activeMacro : Nemerle.Compiler.IMacro
{

	// A new location is built on every read, always pointing at the same fixed position in the
	// macro's source file.
	public Nemerle.Compiler.Location Location { get { return new Nemerle.Compiler.Location
		(
			Nemerle.Compiler.Location.GetFileIndex("ActiveMacros.n"), 
			13, 3
		); } }

	// Stays null when the class carries no MacroUsageAttribute, so every consumer of Usage must
	// allow for null.
	private static MacroUsageAttribute my_usage = null;

	static activeMacro ()
	{
		// If several MacroUsageAttribute instances are present, the last one found wins.
		foreach (object o in typeof(activeMacro).GetCustomAttributes(false))
		{
			if (o is MacroUsageAttribute)
			{
				my_usage = (MacroUsageAttribute) o;
			}
		}
	}
	// The cast to object compares by reference, so no overloaded equality operator is involved,
	// and a missing attribute gives false.
	public bool IsInherited { get { return (object) my_usage != null && my_usage.Inherited; } }

	// A one-element list holding only "active".
	private static readonly Nemerle.Core.list<string> keywords = new Nemerle.Core.list<string>.Cons("active", Nemerle.Core.list<string>.Nil._N_constant_object);
	public Nemerle.Core.list<string> Keywords { get { return keywords; } }

	#region Top declarations

	public string Name { get { return "active"; } }
	public string Namespace { get { return "Nemerle.ActivePatterns"; } }
	public  MacroUsageAttribute  Usage { get { return my_usage; } }
	public  bool  IsTailRecursionTransparent { get { return  false ; } }
	public string GetName() { return "active"; }
	public string GetNamespace() { return "Nemerle.ActivePatterns"; }

	#endregion

	#region Call transform

	// Wraps the leading call arguments as Expression elements by consing onto an accumulator and
	// reversing at the end. An empty list gives an empty result, and one argument gives one
	// element. With two or more arguments only the first two are taken, so [a, b, c] yields
	// [Expression a, Expression b].
	public  Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement >  CallTransform(Nemerle.Core.list< Nemerle.Compiler.Parsetree.PExpr >  trans_p) {  Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement >  parms_2 = null; parms_2 = Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object; if ((trans_p as  Nemerle.Core.list< Nemerle.Compiler.Parsetree.PExpr >.Cons ) != null) {var  cons = (trans_p as  Nemerle.Core.list< Nemerle.Compiler.Parsetree.PExpr >.Cons ); Nemerle.Compiler.Parsetree.PExpr  mat_id = cons .hd;Nemerle.Core.list< Nemerle.Compiler.Parsetree.PExpr >  mat_rest = cons .tl; parms_2 = new  Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement >.Cons ( ( new  Nemerle.Compiler.Parsetree.SyntaxElement.Expression (mat_id) ) , parms_2 ); if ((mat_rest as  Nemerle.Core.list< Nemerle.Compiler.Parsetree.PExpr >.Cons ) != null) {var  restCons = (mat_rest as  Nemerle.Core.list< Nemerle.Compiler.Parsetree.PExpr >.Cons ); Nemerle.Compiler.Parsetree.PExpr  mat_body = restCons .hd; parms_2 = new  Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement >.Cons ( ( new  Nemerle.Compiler.Parsetree.SyntaxElement.Expression (mat_body) ) , parms_2 );} else {{if ((mat_rest) == (Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {}  else { throw new Nemerle.Core.MatchFailureException();}}}  } else {if ((trans_p) == (Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {}  else { throw new Nemerle.Core.MatchFailureException();}} return Nemerle.Collections.NList.Rev<Nemerle.Compiler.Parsetree.SyntaxElement>(parms_2);} 

	#endregion

	#region Macros run

	// Accepts exactly one Expression element, such as [Expression e], which expands to
	// ActiveImpl.Impl(typer, e). An empty list, a longer list or a non-expression element reports
	// an error listing the count and elements, then throws Recovery.
	public  Nemerle.Compiler.Parsetree.PExpr  Run(Nemerle.Compiler.Typer typer, Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement >  parms) { var  cons = (parms as  Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement >.Cons ); if (cons != null) {var  expression = (cons .hd as  Nemerle.Compiler.Parsetree.SyntaxElement.Expression ); if (expression != null && (object)(cons .tl) == (object)(Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object)) {return (ActiveImpl.Impl(typer, expression .body));}} Nemerle.Compiler.Message.Error(Nemerle.Compiler.Location.Default, "macro `active' expects following list of arguments: (PExpr) got some " + parms.Length.ToString() + " parameters [" + parms.ToString(", ") + "]"); throw  new  Nemerle.Compiler.Recovery ()  ;} 

	#endregion

	#region Syntax extensions

	// The keyword element "active" is chained to an expression element whose own successor is
	// null, so the grammar ends after that single expression.
	public  Nemerle.Builtins.Tuple< Nemerle.Compiler.GrammarElement , Nemerle.Builtins.Function< Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement > , Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement > > >  SyntaxExtension() { return  new  Nemerle.Builtins.Tuple< Nemerle.Compiler.GrammarElement ,  Nemerle.Builtins.Function< Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement > , Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement > > > ( new  Nemerle.Compiler.GrammarElement.Keyword ( new  Nemerle.Compiler.GrammarElement.Expression (( Nemerle.Compiler.GrammarElement ) null ) , "active") , new  Nemerle.Utility.Identity< Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement > , Nemerle.Core.list< Nemerle.Compiler.Parsetree.SyntaxElement > > () ) ; } 

	#endregion


} /* End of class Nemerle.ActivePatterns.activeMacro. */
}
