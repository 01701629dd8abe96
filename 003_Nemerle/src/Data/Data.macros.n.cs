/*
 * Defines two Nemerle compiler macros, ConfigureConnection and CreateConnection, as IMacro
 * implementations in the Nemerle.Data namespace. ConfigureConnection is declared as an
 * assembly-level macro for the BeforeInheritance phase. Each class reads its own attributes once
 * in a static constructor and serves the result through Usage and IsInherited, while its name,
 * namespace, keywords and location are constants. CallTransform wraps the leading argument
 * expressions in SyntaxElement.Expression values in the same order, and SyntaxExtension adds no
 * grammar.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle.Data
{
	[MacroUsage(MacroPhase.BeforeInheritance, System.AttributeTargets.Assembly)]
	[Nemerle.Internal.MacroInfo("ConfigureConnection", false, new string[] { "connClass", "con_str", "name" }, new string[] { "string", "string", "string" }, new string[] { "", "", "\"\"" }, new bool[] { false, false, false }, "")]
	public sealed class ConfigureConnection_assembly_postscanMacro : IMacro
	{
		// Set by the static constructor to the MacroUsageAttribute found on this class, and read
		// by Usage and IsInherited afterwards.
		private static MacroUsageAttribute my_usage;
		private static readonly list<string> keywords;

		static ConfigureConnection_assembly_postscanMacro()
		{
			// GetCustomAttributes(false) looks only at attributes declared on this class, and if
			// several MacroUsageAttribute instances came back, the last one seen would be kept.
			foreach (object attribute in typeof(ConfigureConnection_assembly_postscanMacro).GetCustomAttributes(false))
			{
				var usage = attribute as MacroUsageAttribute;
				if (usage != null)
					my_usage = usage;
			}
			// No keywords are registered, so Keywords returns the shared empty list.
			keywords = list<string>.Nil._N_constant_object;
		}

		public Location Location
		{ get { return new Location(Location.GetFileIndex(@"macros\Data.n"), 41, 3); } }

		// Gives false when no usage attribute was found instead of dereferencing null.
		public bool IsInherited
		{ get { return my_usage != null && my_usage.Inherited; } }

		public list<string> Keywords
		{ get { return keywords; } }

		public string GetName() { return "ConfigureConnection:assembly:postscan"; }
		public string Name { get { return "ConfigureConnection:assembly:postscan"; } }

		public string Namespace { get { return "Nemerle.Data"; } }
		public string GetNamespace() { return "Nemerle.Data"; }

		public MacroUsageAttribute Usage { get { return my_usage; } }
		public bool IsTailRecursionTransparent { get { return false; } }

		// Copies up to the first four argument expressions into SyntaxElement.Expression wrappers,
		// and anything after the fourth is not examined. Each else-branch throws
		// MatchFailureException only when a tail is neither a Cons nor Nil. Elements are pushed on
		// the front, so for [a, b, c] the working list becomes [c, b, a] and NList.Rev restores
		// [a, b, c]. An empty input yields an empty result.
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
					var third = second.tl as list<PExpr>.Cons;
					if (third != null)
					{
						trans_result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(third.hd), trans_result);
						var fourth = third.tl as list<PExpr>.Cons;
						if (fourth != null)
						{
							trans_result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(fourth.hd), trans_result);
						}
						else if (!(third.tl is list<PExpr>.Nil))
						{
							throw new MatchFailureException();
						}
					}
					else if (!(second.tl is list<PExpr>.Nil))
					{
						throw new MatchFailureException();
					}
				}
				else if (!(first.tl is list<PExpr>.Nil))
				{
					throw new MatchFailureException();
				}
			}
			else if (!(trans_p is list<PExpr>.Nil))
			{
				throw new MatchFailureException();
			}
			return NList.Rev(trans_result);
		}

		// Pairs a null GrammarElement, meaning no extra syntax, with an Identity function object
		// for the parsed elements.
		public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
		{
			return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
		}
	}

	[Nemerle.Internal.MacroInfo("CreateConnection", false, new string[] { "connStr", "con_name" }, new string[] { "PExpr", "string" }, new string[] { "", "\"\"" }, new bool[] { false, false }, "")]
	public sealed class CreateConnectionMacro : IMacro
	{
		// Only the MacroInfo attribute is declared on this class, so the static constructor's scan
		// finds no MacroUsageAttribute and this stays null. Usage then returns null and
		// IsInherited returns false.
		private static MacroUsageAttribute my_usage;
		private static readonly list<string> keywords;

		static CreateConnectionMacro()
		{
			foreach (object attribute in typeof(CreateConnectionMacro).GetCustomAttributes(false))
			{
				var usage = attribute as MacroUsageAttribute;
				if (usage != null)
					my_usage = usage;
			}
			keywords = list<string>.Nil._N_constant_object;
		}

		public Location Location
		{ get { return new Location(Location.GetFileIndex(@"macros\Data.n"), 64, 3); } }

		public bool IsInherited
		{ get { return my_usage != null && my_usage.Inherited; } }

		public list<string> Keywords
		{ get { return keywords; } }

		public string GetName() { return "CreateConnection"; }
		public string Name { get { return "CreateConnection"; } }

		public string Namespace { get { return "Nemerle.Data"; } }
		public string GetNamespace() { return "Nemerle.Data"; }

		public MacroUsageAttribute Usage { get { return my_usage; } }
		public bool IsTailRecursionTransparent { get { return false; } }

		// Uses the same scheme as the ConfigureConnection transform but keeps at most three
		// expressions. For [x] the result is [x], and for [a, b, c, d] it is [a, b, c], because
		// the tail after the third is never inspected.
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
					var third = second.tl as list<PExpr>.Cons;
					if (third != null)
					{
						trans_result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(third.hd), trans_result);
					}
					else if (!(second.tl is list<PExpr>.Nil))
					{
						throw new MatchFailureException();
					}
				}
				else if (!(first.tl is list<PExpr>.Nil))
				{
					throw new MatchFailureException();
				}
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
}
