using System.Collections.Generic;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;

namespace Snippets
{
  /// <summary>
  /// The expansion of `newobj body`.
  /// </summary>
  internal static class NewObjectImpl
  {
    /// <summary>
    /// The body is a constructor call, `T(args)`. Each argument `Member = value` (a plain name on
    /// the left) sets that member of the new object; every other argument goes to the constructor,
    /// in order. So `newobj Point(1, Y = 2)` expands to
    /// `{ def _N_obj_1 = Point(1); _N_obj_1.Y = 2; _N_obj_1 }`: the members are set in the order
    /// written, after the constructor, and the value is the new object.
    /// </summary>
    public static PExpr Run (Typer typer, PExpr body)
    {
      PExpr.Call call = body as PExpr.Call;
      if (call == null)
      {
        Message.Error (Location.Default, "newobj expects a constructor call such as `Point(X = 1, Y = 2)', got `" + body + "'");
        throw new Recovery ();
      }
      var obj = new PExpr.Ref (Macros.NewSymbol ("obj"));
      var ctor_args = new List<PExpr> ();
      var sets = new List<PExpr> ();
      foreach (PExpr arg in call.parms)
        if (arg is PExpr.Assign assign && assign.target is PExpr.Ref member)
          sets.Add (new PExpr.Assign (new PExpr.Member (obj, new Splicable.Name (member.name)), assign.source));
        else
          ctor_args.Add (arg);
      sets.Insert (0, new PExpr.Define (obj, new PExpr.Call (call.func, ctor_args.NToList ())));
      sets.Add (obj);
      return new PExpr.Sequence (sets.NToList ());
    }
  }
}
