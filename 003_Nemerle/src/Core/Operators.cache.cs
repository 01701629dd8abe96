using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;

namespace Nemerle.Core
{
  /// <summary>
  /// What the assignment operator macros (`*=`, `/=`, `&lt;&lt;=`) share.
  /// </summary>
  internal static class Operators
  {
    /// <summary>
    /// Splits an assignment target in two. Field0 evaluates once, first, every part of the target
    /// that has a value of its own: the object of a member access, the array and each index of an
    /// indexer. Field1 is the target rebuilt on those cached values, to be used both as the place
    /// assigned to and as the left operand. So in `a[f()] *= 2` the array and `f()` are evaluated
    /// once. A plain name needs no cache, and Field0 is then an empty sequence.
    /// </summary>
    public static Tuple<PExpr, PExpr> cache_assign_expr (PExpr target)
    {
      var cache = new List<PExpr> ();
      PExpr place;
      switch (target)
      {
        case PExpr.Indexer indexer:
          var obj = cache_value (indexer.obj, cache);
          var args = new List<PExpr> ();
          foreach (PExpr arg in indexer.args)
            args.Add (cache_value (arg, cache));
          place = new PExpr.Indexer (obj, args.NToList ());
          break;
        case PExpr.Member member:
          place = new PExpr.Member (cache_value (member.obj, cache), member.member);
          break;
        default:
          place = target;
          break;
      }
      return new Tuple<PExpr, PExpr> (new PExpr.Sequence (cache.NToList ()), place);
    }

    // Adds `def name = value` to cache and gives back a reference to name.
    static PExpr cache_value (PExpr value, List<PExpr> cache)
    {
      var name = new PExpr.Ref (Macros.NewSymbol ("cache"));
      cache.Add (new PExpr.Define (name, value));
      return name;
    }
  }
}
