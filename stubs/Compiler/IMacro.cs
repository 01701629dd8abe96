// Stand-in for the compiler host's macro interface: what the host reads of and calls on a macro.
// Not the compiler itself.
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Compiler.Parsetree;

namespace Nemerle.Compiler
{
  public interface IMacro
  {
    Location Location { get; }
    bool IsInherited { get; }
    list<string> Keywords { get; }
    string Name { get; }
    string Namespace { get; }
    Nemerle.MacroUsageAttribute Usage { get; }
    bool IsTailRecursionTransparent { get; }
    string GetName ();
    string GetNamespace ();
    list<SyntaxElement> CallTransform (list<PExpr> trans_p);
    Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension ();

    /// <summary>Macros whose source holds no expansion report that and stop.</summary>
    PExpr Run (Typer typer, list<SyntaxElement> parms)
    {
      Message.Error (Location, "the source holds no expansion for macro `" + GetNamespace () + "." + GetName () + "'");
      throw new Recovery ();
    }
  }
}
