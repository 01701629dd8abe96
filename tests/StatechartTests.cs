/*
 * Tests macros of the statechart library: two operator macros, obj_assign and the Memoized
 * property attribute. Expand parses each argument text, runs the macro with a fresh Typer and
 * ManagerClass, and returns the printed expansion. Memoized needs a whole class, so its cases go
 * through the host instead.
 */
using System.Linq;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Statechart;
using Xunit;

namespace Macros.Tests
{
  public class StatechartTests
  {
    static string Expand (IMacro macro, params string[] args)
    {
      return macro.Run (new Typer (new ManagerClass ()), macro.CallTransform (args.Select (PExprReader.ParseExpr).NToList ())).ToString ();
    }

    [Fact]
    public void AssignAndReturnSequencesTheAssignmentBeforeTheTarget ()
    {
      // The assignment comes first and the target is then read again as the block's value, so x.y
      // appears twice in the expansion.
      Assert.Equal ("{ x.y = f(); x.y }", Expand (new _N_operator1617874543_3926Macro (), "x.y", "f()"));
    }

    [Fact]
    public void WithDefaultOperatorCallsWithDefaultOnTheLeftOperand ()
    {
      // The left operand becomes the receiver of WithDefault and the right operand its argument.
      Assert.Equal ("a.b.WithDefault(0)", Expand (new _N_operator_654988927_3928Macro (), "a.b", "0"));
    }

    [Fact]
    public void ObjAssignSetsTheObjectsMembersAndRejectsOtherExpressions ()
    {
      var macro = new obj_assignMacro ();
      // Each `name = value` statement in a block becomes an assignment on p. A single assignment,
      // as in the next line, gives no block.
      Assert.Equal ("{ p.X = 1; p.Y = g() }", Expand (macro, "p", "{ X = 1; Y = g() }"));
      Assert.Equal ("p.X = 1", Expand (macro, "p", "X = 1"));
      Message.Messages.Clear ();
      // Any statement that is not a `name = value` assignment stops the expansion with one error
      // that quotes it.
      Assert.Throws<Recovery> (() => Expand (macro, "p", "{ X = 1; f() }"));
      Assert.Equal ("error: obj_assign expects `name = value' assignments, got `f()'", Assert.Single (Message.Messages));
    }

    [Fact]
    public void MemoizedPropertyKeepsItsValueUntilADependencyIsSet ()
    {
      var (code, output) = MacroHostTests.Host ("Memoized",
        "public class Shape { public Side : int { get { side } set { side = value } } [Memoized(Side)] public Area : int { get { *(Side, Side) } } }");
      Assert.Equal (0, code);
      string[] lines = output.Split ('\n').Select (l => l.Trim ()).ToArray ();
      // The dependency's setter runs its own body and then resets the cache to None(). Area's
      // getter returns the cached Some value, or else computes the original body once, stores it
      // and returns it. A private mutable option field holds the cache.
      Assert.Contains ("public Side : int { get { side } set { { side = value }; _N_memo_Area = None() } }", lines);
      Assert.Contains ("[Memoized(Side)] public Area : int { get { match (_N_memo_Area) { | Some(_N_value_1) => _N_value_1 | _ => { def _N_value_1 = { *(Side, Side) }; _N_memo_Area = Some(_N_value_1); _N_value_1 } } } }", lines);
      Assert.Contains ("private mutable _N_memo_Area : option[int];", lines);
    }

    [Fact]
    public void MemoizedReportsAPropertyWithoutGetterAndAnUnknownDependency ()
    {
      // A memoized property needs a getter.
      Assert.Equal ((1, "error: Memoized property `Area' has no getter to compute its value"),
                    MacroHostTests.Host ("Memoized", "class Shape { [Memoized] public Area : int { set { 1 } } }"));
      // Each dependency must name a property of the same class that has a setter.
      Assert.Equal ((1, "error: Memoized property `Area' depends on `Nope', which is no property with a setter of Shape"),
                    MacroHostTests.Host ("Memoized", "class Shape { [Memoized(Nope)] public Area : int { get { 1 } } }"));
    }

    [Fact]
    public void MemoizedGivenNoTypeAndPropertyReportsItsArgumentList ()
    {
      Message.Messages.Clear ();
      // Called directly with one expression in place of the type, property and params arguments,
      // the macro reports its argument list.
      Assert.Throws<Recovery> (() => Expand (new Memoized_property_preaddMacro (), "x"));
      Assert.Equal ("error: macro `Memoized' expects following list of arguments: (TypeBuilder, ParsedProperty, params array) got some 1 parameters [x]",
                    Assert.Single (Message.Messages));
    }
  }
}
