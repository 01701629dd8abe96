/*
 * Tests the core macro classes through their IMacro members. CallTransform turns parsed
 * expressions into syntax elements, SyntaxExtension gives a grammar and a parameter transformer,
 * Usage and IsInherited come from attributes, and Run expands the compound assignment operators.
 * The assembly attribute turns off parallel test runs. This stops tests that clear and read the
 * static Message.Messages, or that create a ManagerClass and then read ManagerClass.Instance, from
 * interleaving.
 */
using System.Linq;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Macros.Tests
{
  public class CoreMacrosTests
  {
    /// <summary>
    /// Parses each text and keeps the given order in the resulting immutable list.
    /// </summary>
    static list<PExpr> Exprs (params string[] texts)
    {
      return texts.Select (PExprReader.ParseExpr).NToList ();
    }

    [Fact]
    public void CallTransformWrapsEachArgumentInOrderAndRejectsAMalformedList ()
    {
      var macro = new ifMacro ();
      list<SyntaxElement> parms = macro.CallTransform (Exprs ("c", "a", "b"));
      Assert.Equal (new[] { "c", "a", "b" }, parms.Select (p => ((SyntaxElement.Expression) p).body.ToString ()));
      // A null list fails with MatchFailureException, the runtime's exception for a match that has
      // no fitting case.
      Assert.Throws<MatchFailureException> (() => macro.CallTransform (null));
    }

    [Fact]
    public void KeywordMacroGrammarChainsItsKeywordsAndExpressions ()
    {
      var extension = new ifMacro ().SyntaxExtension ();
      // Field0 prints the grammar. `";"?` marks an optional semicolon before else.
      Assert.Equal ("\"if\" \"(\" expr \")\" expr \";\"? \"else\" expr", extension.Field0.ToString ());
      list<SyntaxElement> parms = new whenmacroMacro ().CallTransform (Exprs ("c", "b"));
      // The transformer must return the very same list object it was given, not a copy.
      Assert.Same (parms, extension.Field1.apply (parms));
      Assert.Equal ("\"when\" \"(\" expr \")\" expr", new whenmacroMacro ().SyntaxExtension ().Field0.ToString ());
    }

    [Fact]
    public void UsageAndInheritanceComeFromTheAttributes ()
    {
      IMacro inherited = new uncheckedMacro ();
      Assert.True (inherited.IsInherited);
      Assert.Equal (Nemerle.MacroPhase.BeforeInheritance, inherited.Usage.Phase);
      Assert.Equal (Nemerle.MacroTargets.Expression, inherited.Usage.Target);
      IMacro plain = new yieldMacro ();
      Assert.False (plain.IsInherited);
      Assert.Equal (Nemerle.MacroPhase.BeforeTypedMembers, plain.Usage.Phase);
      // A macro class without a usage attribute gives a null Usage and is not inherited.
      IMacro none = new _N_operator67864986_2524Macro ();
      Assert.Null (none.Usage);
      Assert.False (none.IsInherited);
    }

    [Fact]
    public void MultiplyAssignOnAnIndexerEvaluatesArrayAndIndexOnce ()
    {
      // The new manager is not kept. The test relies on the constructor making it
      // ManagerClass.Instance, which is read on the next line.
      new ManagerClass ();
      IMacro macro = new _N_operator2138Macro ();
      PExpr expansion = macro.Run (new Typer (ManagerClass.Instance), macro.CallTransform (Exprs ("a[f()]", "2")));
      // For a[f()], the array a and the index f() are each cached once, in _N_cache_1 and
      // _N_cache_2. The element is then both read and written through the caches, so f() runs only
      // once.
      Assert.Equal ("{ { def _N_cache_1 = a; def _N_cache_2 = f() }; _N_cache_1[_N_cache_2] = *(_N_cache_1[_N_cache_2], 2) }",
                    expansion.ToString ());
    }

    [Fact]
    public void AssignOperatorsCacheAMemberObjectButNotAPlainName ()
    {
      new ManagerClass ();
      IMacro divide = new _N_operator2140Macro ();
      // For o.p.q only the object o.p is cached, and q is read and assigned through it. A plain
      // name like x needs no cache, so the cache block prints as `{ }`.
      Assert.Equal ("{ { def _N_cache_1 = o.p }; _N_cache_1.q = /(_N_cache_1.q, 2) }",
                    divide.Run (new Typer (ManagerClass.Instance), divide.CallTransform (Exprs ("o.p.q", "2"))).ToString ());
      IMacro shift = new _N_operator2142Macro ();
      Assert.Equal ("{ { }; x = <<(x, 1) }", shift.Run (new Typer (ManagerClass.Instance), shift.CallTransform (Exprs ("x", "1"))).ToString ());
    }

    [Fact]
    public void MultiplyAssignWithOneArgumentReportsItsError ()
    {
      Message.Messages.Clear ();
      IMacro macro = new _N_operator2138Macro ();
      Assert.Throws<Recovery> (() => macro.Run (new Typer (new ManagerClass ()), macro.CallTransform (Exprs ("x"))));
      // The message lists the expected (PExpr, PExpr) and the single argument that was actually
      // given.
      Assert.Equal ("error: macro `*=' expects following list of arguments: (PExpr, PExpr) got some 1 parameters [x]",
                    Assert.Single (Message.Messages));
    }
  }
}
