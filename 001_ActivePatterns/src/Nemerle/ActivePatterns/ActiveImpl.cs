using System.Collections.Generic;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;

namespace Nemerle.ActivePatterns
{
/// <summary>
/// The expansion of `active match (e) { ... }`. A case whose only pattern is a call of a name that
/// starts with a lower-case letter, with one argument, `f(p)`, is an active pattern: f is applied
/// to the matched value and returns an option; `Some(v)` matches the case when p matches v, `None()`
/// does not, and the cases after it are tried. Every other case (constructors such as `Some(x)`
/// start with a capital) stays as it is, and so does every body.
/// </summary>
internal static class ActiveImpl
{
	// `{ def _N_active_N = e; m }`: e is evaluated once, and m tries the cases in order on it. The
	// ordinary cases before an active one form a match whose last case, `_`, applies the function:
	// `match (f(_N_active_N)) { | Some(p) => body | _ => <the cases after it> }`.
	public static PExpr Impl(Typer typer, PExpr mat)
	{
		var match = mat as PExpr.Match;
		if (match == null)
		{
			Message.Error(mat.Location, "`active' expects a match expression, got " + mat);
			throw new Recovery();
		}
		var value = new PExpr.Ref(QuotedName("_N_active_" + ManagerClass.Instance.GetNewId()));
		return new PExpr.Sequence(new PExpr[] { new PExpr.Define(value, match.expr), Cases(value, match.cases) }.NToList());
	}

	static PExpr Cases(PExpr value, list<MatchCase> cases)
	{
		var ordinary = new List<MatchCase>();
		for (; cases is list<MatchCase>.Cons cons; cases = cons.tl)
		{
			var call = cons.hd.patterns.Length == 1 ? cons.hd.patterns.Head as PExpr.Call : null;
			var function = call?.func as PExpr.Ref;
			if (function == null || !char.IsLower(function.name.Id[0]) || call.parms.Length != 1)
			{
				ordinary.Add(cons.hd);
				continue;
			}
			var some = new PExpr.Call(new PExpr.Ref(QuotedName("Some")), call.parms);
			var active = new List<MatchCase> { new MatchCase(One(some), cons.hd.body) };
			if (!cons.tl.IsEmpty)
				active.Add(new MatchCase(One(new PExpr.Ref(QuotedName("_"))), Cases(value, cons.tl)));
			PExpr applied = new PExpr.Match(new PExpr.Call(function, One(value)), active.NToList());
			if (ordinary.Count == 0)
				return applied;
			ordinary.Add(new MatchCase(One(new PExpr.Ref(QuotedName("_"))), applied));
			break;
		}
		return new PExpr.Match(value, ordinary.NToList());
	}

	// Names the expansion brings in are looked up where the macro was written, which opens
	// Nemerle.Core.option.
	static Name QuotedName(string id)
	{
		return Name.NameInCurrentColor(id, _N_MacroContexts.Get(1, ManagerClass.Instance));
	}

	static list<PExpr> One(PExpr expr)
	{
		return new list<PExpr>.Cons(expr, list<PExpr>.Nil._N_constant_object);
	}
}
}
