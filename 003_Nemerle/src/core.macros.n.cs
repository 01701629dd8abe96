/*
 * Defines three method-level Nemerle macros, NotImplemented, OverrideObjectEquals and ForwardThis,
 * as IMacro implementations that run in the BeforeInheritance phase. Every class fills a static
 * my_usage field from its own MacroUsageAttribute in its static constructor, and Usage and
 * IsInherited read that field afterwards. Names carry a ':method:postscan' suffix, while the
 * namespace is plain 'Nemerle'. CallTransform turns the leading argument expressions into
 * SyntaxElement.Expression values in the same order, keeping at most one for the first two macros
 * and two for ForwardThis.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle
{
	[Nemerle.Internal.MacroInfo("NotImplemented", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
	[MacroUsage(MacroPhase.BeforeInheritance, System.AttributeTargets.Method)]
	public sealed class NotImplemented_method_postscanMacro : IMacro
	{
		// Holds the MacroUsageAttribute declared on this class, which targets methods, and is read
		// by Usage and IsInherited.
		private static MacroUsageAttribute my_usage;
		private static readonly list<string> keywords;

		static NotImplemented_method_postscanMacro()
		{
			// GetCustomAttributes(false) ignores attributes on base types, and the loop keeps the
			// last MacroUsageAttribute it meets.
			foreach (object attribute in typeof(NotImplemented_method_postscanMacro).GetCustomAttributes(false))
			{
				var usage = attribute as MacroUsageAttribute;
				if (usage != null)
					my_usage = usage;
			}
			// No keywords are registered, so Keywords returns the shared empty list.
			keywords = list<string>.Nil._N_constant_object;
		}

		public Location Location
		{ get { return new Location(Location.GetFileIndex(@"macros\core.n"), 1772, 3); } }

		// Is true only when a usage attribute exists and its Inherited flag is set.
		public bool IsInherited
		{ get { return my_usage != null && my_usage.Inherited; } }

		public list<string> Keywords
		{ get { return keywords; } }

		public string GetName() { return "NotImplemented:method:postscan"; }
		public string Name { get { return "NotImplemented:method:postscan"; } }

		public string Namespace { get { return "Nemerle"; } }
		public string GetNamespace() { return "Nemerle"; }

		public MacroUsageAttribute Usage { get { return my_usage; } }
		public bool IsTailRecursionTransparent { get { return false; } }

		// Keeps only the head of the argument list. [] yields [], and [a, b] yields [a] because
		// the tail is not examined. Rev on a list of at most one element leaves it unchanged.
		public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
		{
			list<SyntaxElement> trans_result = list<SyntaxElement>.Nil._N_constant_object;
			var first = trans_p as list<PExpr>.Cons;
			if (first != null)
			{
				trans_result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(first.hd), trans_result);
			}
			else if (!(trans_p is list<PExpr>.Nil))
			{
				// Reached only if the argument list is neither a Cons nor Nil.
				throw new MatchFailureException();
			}
			return NList.Rev(trans_result);
		}

		// A null GrammarElement means no syntax extension, and it is paired with an Identity
		// function object for the parsed elements.
		public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
		{
			return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
		}
	}

	[Nemerle.Internal.MacroInfo("OverrideObjectEquals", false, new string[] { }, new string[] { }, new string[] { }, new bool[] { }, "")]
	[MacroUsage(MacroPhase.BeforeInheritance, System.AttributeTargets.Method)]
	public sealed class OverrideObjectEquals_method_postscanMacro : IMacro
	{
		// Filled from this class's MacroUsageAttribute by the static constructor below.
		private static MacroUsageAttribute my_usage;
		private static readonly list<string> keywords;

		static OverrideObjectEquals_method_postscanMacro()
		{
			foreach (object attribute in typeof(OverrideObjectEquals_method_postscanMacro).GetCustomAttributes(false))
			{
				var usage = attribute as MacroUsageAttribute;
				if (usage != null)
					my_usage = usage;
			}
			keywords = list<string>.Nil._N_constant_object;
		}

		public Location Location
		{ get { return new Location(Location.GetFileIndex(@"macros\core.n"), 1786, 3); } }

		public bool IsInherited
		{ get { return my_usage != null && my_usage.Inherited; } }

		public list<string> Keywords
		{ get { return keywords; } }

		public string GetName() { return "OverrideObjectEquals:method:postscan"; }
		public string Name { get { return "OverrideObjectEquals:method:postscan"; } }

		public string Namespace { get { return "Nemerle"; } }
		public string GetNamespace() { return "Nemerle"; }

		public MacroUsageAttribute Usage { get { return my_usage; } }
		public bool IsTailRecursionTransparent { get { return false; } }

		// Follows the same single-head rule as the NotImplemented transform, so for [e] or [e, f]
		// the result is [e] and for [] it is [].
		public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
		{
			list<SyntaxElement> trans_result = list<SyntaxElement>.Nil._N_constant_object;
			var first = trans_p as list<PExpr>.Cons;
			if (first != null)
			{
				trans_result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(first.hd), trans_result);
			}
			else if (!(trans_p is list<PExpr>.Nil))
			{
				throw new MatchFailureException();
			}
			return NList.Rev(trans_result);
		}

		public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
		{
			return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
		}
	}

	[MacroUsage(MacroPhase.BeforeInheritance, System.AttributeTargets.Method)]
	[Nemerle.Internal.MacroInfo("ForwardThis", false, new string[] { "this_expr" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, "")]
	public sealed class ForwardThis_method_postscanMacro : IMacro
	{
		// Filled from this class's MacroUsageAttribute by the static constructor below.
		private static MacroUsageAttribute my_usage;
		private static readonly list<string> keywords;

		static ForwardThis_method_postscanMacro()
		{
			foreach (object attribute in typeof(ForwardThis_method_postscanMacro).GetCustomAttributes(false))
			{
				var usage = attribute as MacroUsageAttribute;
				if (usage != null)
					my_usage = usage;
			}
			keywords = list<string>.Nil._N_constant_object;
		}

		public Location Location
		{ get { return new Location(Location.GetFileIndex(@"macros\core.n"), 1813, 3); } }

		public bool IsInherited
		{ get { return my_usage != null && my_usage.Inherited; } }

		public list<string> Keywords
		{ get { return keywords; } }

		public string GetName() { return "ForwardThis:method:postscan"; }
		public string Name { get { return "ForwardThis:method:postscan"; } }

		public string Namespace { get { return "Nemerle"; } }
		public string GetNamespace() { return "Nemerle"; }

		public MacroUsageAttribute Usage { get { return my_usage; } }
		public bool IsTailRecursionTransparent { get { return false; } }

		// Copies at most the first two argument expressions. For [t] the result is [t], and for
		// [t, u, v] it is [t, u] since nothing after the second is examined. The pushes build [u,
		// t], which NList.Rev turns back into [t, u].
		public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
		{
			list<SyntaxElement> trans_result = list<SyntaxElement>.Nil._N_constant_object;
			var first = trans_p as list<PExpr>.Cons;
			if (first != null)
			{
				trans_result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(first.hd), trans_result);
				var second = first.tl as list<PExpr>.Cons;
				if (second != null)
				{
					trans_result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(second.hd), trans_result);
				}
				else if (!(first.tl is list<PExpr>.Nil))
				{
					// Thrown only when first.tl is neither a Cons nor Nil.
					throw new MatchFailureException();
				}
			}
			else if (!(trans_p is list<PExpr>.Nil))
			{
				// Thrown only when the whole argument list is neither a Cons nor Nil.
				throw new MatchFailureException();
			}
			return NList.Rev(trans_result);
		}

		// Like the other macros, returns no grammar element, so ForwardThis adds no syntax of its
		// own.
		public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
		{
			return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
		}
	}
}
