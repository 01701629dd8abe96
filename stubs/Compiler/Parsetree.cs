// Stand-in for the compiler host's parse trees: names, expressions and the syntax elements that
// the host hands to a macro. ToString() renders the notation that PExprReader reads back. Not the
// compiler itself.
using Nemerle.Core;

namespace Nemerle.Compiler.Parsetree
{
  public class Name
  {
    public readonly string Id;
    public readonly int Color;
    public readonly GlobalEnv Context;

    public Name (string id) : this (id, 1, null)
    {
    }

    public Name (string id, int color, GlobalEnv context)
    {
      Id = id;
      Color = color;
      Context = context;
    }

    /// <summary>A name as a macro quotes it, looked up where the macro was written.</summary>
    public static Name NameInCurrentColor (string id, GlobalEnv context)
    {
      // This stub always gives color 1, whereas the compiler gives a quoted name the color of the
      // macro currently being expanded.
      return new Name (id, 1, context);
    }

    public override string ToString ()
    {
      return Id;
    }
  }

  public abstract partial class Splicable
  {
    public sealed partial class Name : Splicable
    {
      public readonly Parsetree.Name body;

      public Name (Parsetree.Name body)
      {
        this.body = body;
      }

      public override string ToString ()
      {
        return body.ToString ();
      }
    }

    public string GetName ()
    {
      return ToString ();
    }
  }

  public abstract partial class PExpr
  {
    public Location Location { get; set; }

    public sealed class Ref : PExpr
    {
      public readonly Parsetree.Name name;

      public Ref (Parsetree.Name name)
      {
        this.name = name;
      }

      public override string ToString ()
      {
        return name.ToString ();
      }
    }

    public sealed class Member : PExpr
    {
      public readonly PExpr obj;
      public readonly Splicable member;

      public Member (PExpr obj, Splicable member)
      {
        this.obj = obj;
        this.member = member;
      }

      public override string ToString ()
      {
        return obj + "." + member;
      }
    }

    public sealed class Call : PExpr
    {
      public readonly PExpr func;
      public readonly list<PExpr> parms;

      public Call (PExpr func, list<PExpr> parms)
      {
        this.func = func;
        this.parms = parms;
      }

      public override string ToString ()
      {
        return func + "(" + parms.ToString (", ") + ")";
      }
    }

    public sealed class Indexer : PExpr
    {
      public readonly PExpr obj;
      public readonly list<PExpr> args;

      public Indexer (PExpr obj, list<PExpr> args)
      {
        this.obj = obj;
        this.args = args;
      }

      public override string ToString ()
      {
        return obj + "[" + args.ToString (", ") + "]";
      }
    }

    public sealed class Assign : PExpr
    {
      public readonly PExpr target;
      public readonly PExpr source;

      public Assign (PExpr target, PExpr source)
      {
        this.target = target;
        this.source = source;
      }

      public override string ToString ()
      {
        return target + " = " + source;
      }
    }

    public sealed class Define : PExpr
    {
      public readonly PExpr pattern;
      public readonly PExpr val;

      public Define (PExpr pattern, PExpr val)
      {
        this.pattern = pattern;
        this.val = val;
      }

      public override string ToString ()
      {
        return "def " + pattern + " = " + val;
      }
    }

    public sealed class Sequence : PExpr
    {
      public readonly list<PExpr> body;

      public Sequence (list<PExpr> body)
      {
        this.body = body;
      }

      public override string ToString ()
      {
        return body.IsEmpty ? "{ }" : "{ " + body.ToString ("; ") + " }";
      }
    }

    /// <summary>
    /// This stub holds the literal's text, whereas the compiler's PExpr.Literal holds a typed
    /// literal value such as an integer or a string.
    /// </summary>
    public sealed class Literal : PExpr
    {
      /// <summary>The literal as written: a number, a quoted string, true, false or null.</summary>
      public readonly string val;

      public Literal (string val)
      {
        this.val = val;
      }

      public override string ToString ()
      {
        return val;
      }
    }

    public sealed class Match : PExpr
    {
      public readonly PExpr expr;
      public readonly list<MatchCase> cases;

      public Match (PExpr expr, list<MatchCase> cases)
      {
        this.expr = expr;
        this.cases = cases;
      }

      public override string ToString ()
      {
        return "match (" + expr + ") { " + cases.ToString (" ") + " }";
      }
    }

    public sealed class Void : PExpr
    {
      public override string ToString ()
      {
        return "void";
      }
    }
  }

  public class MatchCase
  {
    public readonly list<PExpr> patterns;
    public readonly PExpr body;

    public MatchCase (list<PExpr> patterns, PExpr body)
    {
      this.patterns = patterns;
      this.body = body;
    }

    public override string ToString ()
    {
      return "| " + patterns.ToString (" | ") + " => " + body;
    }
  }

  public abstract partial class SyntaxElement
  {
    public sealed class Expression : SyntaxElement
    {
      public readonly PExpr body;

      public Expression (PExpr body)
      {
        this.body = body;
      }

      public override string ToString ()
      {
        return body.ToString ();
      }
    }
  }
}
