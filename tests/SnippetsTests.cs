/*
 * Tests the newobj macro. It turns a constructor call that has `Name = value` arguments into a
 * block that builds the object, assigns each named member and yields the object. Expand runs the
 * macro directly; the second case goes through the host.
 */
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Snippets;
using Xunit;

namespace Macros.Tests
{
  public class SnippetsTests
  {
    static PExpr Expand (string body)
    {
      IMacro macro = new NewObjectExpressionMacro ();
      return macro.Run (new Typer (new ManagerClass ()), macro.CallTransform (new[] { PExprReader.ParseExpr (body) }.NToList ()));
    }

    [Fact]
    public void NewObjectSetsNamedMembersAfterTheConstructor ()
    {
      Assert.Equal ("{ def _N_obj_1 = Point(); _N_obj_1.X = 1; _N_obj_1.Y = 2; _N_obj_1 }", Expand ("Point(X = 1, Y = 2)").ToString ());
    }

    [Fact]
    public void HostExpandsNewobjKeepingPositionalArgumentsForTheConstructor ()
    {
      // Positional arguments 1 and g() stay in the constructor call in their order. Y = f()
      // becomes an assignment after the call, so f() runs after g().
      Assert.Equal ((0, "{ def _N_obj_1 = a.Point(1, g()); _N_obj_1.Y = f(); _N_obj_1 }"),
                    MacroHostTests.Host ("newobj", "a.Point(1, Y = f(), g())"));
    }

    [Fact]
    public void BodyThatIsNotAConstructorCallReportsItsError ()
    {
      Message.Messages.Clear ();
      // A block of assignments is not a constructor call, so it is rejected.
      Assert.Throws<Recovery> (() => Expand ("{ X = 1 }"));
      Assert.Equal ("error: newobj expects a constructor call such as `Point(X = 1, Y = 2)', got `{ X = 1 }'",
                    Assert.Single (Message.Messages));
    }
  }
}
