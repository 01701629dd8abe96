/*
 * Tests for the `active` macro, which turns a match whose cases call a function, such as even(h),
 * into nested matches on that call's result. Expand builds the macro, wraps the parsed text with
 * CallTransform, runs it with a fresh Typer and ManagerClass, and returns the printed expansion.
 * The cases cover where an active case sits among ordinary ones, a run through the host, calls
 * that stay ordinary patterns, and the error for an argument that is not a match.
 */
using Nemerle.ActivePatterns;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Xunit;

namespace Macros.Tests
{
  public class ActivePatternsTests
  {
    static string Expand (string text)
    {
      IMacro macro = new activeMacro ();
      var parms = macro.CallTransform (new[] { PExprReader.ParseExpr (text) }.NToList ());
      return macro.Run (new Typer (new ManagerClass ()), parms).ToString ();
    }

    [Fact]
    public void ActiveCaseBetweenOrdinaryCasesAppliesItsFunctionInOrder ()
    {
      string expansion = Expand ("match (x) { | 0 => \"zero\" | even(h) => h | _ => \"odd\" }");
      // The scrutinee x is bound once to _N_active_1. Case 0 stays in the first match. The active
      // case and every case after it move into the wildcard branch, so 0 is tried first, then
      // even(x) is matched against Some(h), and `_` comes last.
      Assert.Equal ("{ def _N_active_1 = x; match (_N_active_1) { | 0 => \"zero\" | _ => match (even(_N_active_1)) "
                    + "{ | Some(h) => h | _ => match (_N_active_1) { | _ => \"odd\" } } } }", expansion);
      // Parsing the printed expansion and printing it again must give the same text, so the output
      // is valid syntax.
      Assert.Equal (expansion, PExprReader.ParseExpr (expansion).ToString ());
    }

    [Fact]
    public void HostExpandsAnActivePatternThatBindsTheFunctionsResult ()
    {
      Assert.Equal ((0, "{ def _N_active_1 = f(); match (parse(_N_active_1)) { | Some(n) => n } }"),
                    MacroHostTests.Host ("active", "match (f()) { | parse(n) => n }"));
    }

    [Fact]
    public void CapitalisedAlternativeAndTwoArgumentCallsStayOrdinaryPatterns ()
    {
      Assert.Equal ("{ def _N_active_1 = x; match (_N_active_1) { | Some(y) => y | f(a) | g(a) => a | h(a, b) => b } }",
                    Expand ("match (x) { | Some(y) => y | f(a) | g(a) => a | h(a, b) => b }"));
    }

    [Fact]
    public void ArgumentThatIsNotAMatchReportsItsError ()
    {
      Message.Messages.Clear ();
      Assert.Throws<Recovery> (() => Expand ("f(x)"));
      // Messages is cleared first because it is a static list that every test writes to.
      Assert.Equal ("error: `active' expects a match expression, got f(x)", Assert.Single (Message.Messages));
    }
  }
}
