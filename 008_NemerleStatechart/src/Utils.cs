namespace Nemerle.Statechart
{
  using System.Linq;
  using Nemerle.Builtins;
  using Nemerle.Collections;
  using Nemerle.Compiler;
  using Nemerle.Compiler.Parsetree;

  /// <summary>
  /// Expansions that the operator macros of generated.cs build.
  /// </summary>
  internal static class Utils
  {
    /// <summary>
    /// For `first =. second`: Field0 assigns second to first, and Field1, first again, is the
    /// expression returned, so `x =. e` gives `{ x = e; x }`.
    /// </summary>
    public static Tuple<PExpr, PExpr> GetRetExpr(PExpr first, PExpr second)
    {
      return new Tuple<PExpr, PExpr>(new PExpr.Assign(first, second), first);
    }

    /// <summary>
    /// For `obj_assign (obj) expr`: each `name = value` of expr, alone or in a `{ ... }` sequence,
    /// becomes `obj.name = value`.
    /// </summary>
    public static PExpr CreateAssign(PExpr obj, PExpr expr)
    {
      var sequence = expr as PExpr.Sequence;
      if (sequence != null)
        return new PExpr.Sequence(sequence.body.Select(e => CreateAssign(obj, e)).NToList());
      var assign = expr as PExpr.Assign;
      var member = assign == null ? null : assign.target as PExpr.Ref;
      if (member == null)
      {
        Message.Error(Location.Default, "obj_assign expects `name = value' assignments, got `" + expr + "'");
        throw new Recovery();
      }
      return new PExpr.Assign(new PExpr.Member(obj, new Splicable.Name(member.name)), assign.source);
    }
  }
}
