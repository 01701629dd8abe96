// Stand-in for the compiler host's expression parser: reads the notation that the parse trees'
// ToString() prints (names, member access, indexers, literals, calls, assignment, `def`,
// `{ a; b }` sequences and `match (e) { | pattern => body ... }`). Not the compiler itself.
using System;
using System.Collections.Generic;
using Nemerle.Collections;
using Nemerle.Core;

namespace Nemerle.Compiler.Parsetree
{
  public class PExprReader
  {
    const string OperatorChars = "+-*/%<>=!&|^?~@:";
    readonly List<string> tokens = new List<string> ();
    int pos;

    protected PExprReader (string text)
    {
      for (int i = 0; i < text.Length; )
      {
        char c = text[i];
        int start = i;
        if (char.IsWhiteSpace (c))
        {
          i++;
          continue;
        }
        if (char.IsLetterOrDigit (c) || c == '_')
          while (i < text.Length && (char.IsLetterOrDigit (text[i]) || text[i] == '_' || text[i] == '\''))
            i++;
        else if (c == '"')
        {
          for (i++; i < text.Length && text[i] != '"'; i++)
            if (text[i] == '\\')
              i++;
          if (i >= text.Length)
            throw new FormatException ("unterminated string in `" + text + "'");
          i++;
        }
        else if (OperatorChars.IndexOf (c) >= 0)
          while (i < text.Length && OperatorChars.IndexOf (text[i]) >= 0)
            i++;
        else
          i++;
        tokens.Add (text.Substring (start, i - start));
      }
    }

    /// <summary>Reads one expression; anything left over is an error.</summary>
    public static PExpr ParseExpr (string text)
    {
      var reader = new PExprReader (text);
      PExpr expr = reader.Expr ();
      reader.ExpectEnd ();
      return expr;
    }

    protected string Peek { get { return pos < tokens.Count ? tokens[pos] : null; } }

    protected string Next ()
    {
      string token = Peek ?? throw Error ("unexpected end");
      pos++;
      return token;
    }

    protected bool Skip (string token)
    {
      if (Peek != token)
        return false;
      pos++;
      return true;
    }

    protected void Expect (string token)
    {
      if (!Skip (token))
        throw Error ("expected `" + token + "'");
    }

    protected void ExpectEnd ()
    {
      if (Peek != null)
        throw Error ("unexpected `" + Peek + "'");
    }

    protected FormatException Error (string what)
    {
      return new FormatException (what + " at `" + string.Join (" ", tokens.GetRange (Math.Min (pos, tokens.Count), tokens.Count - Math.Min (pos, tokens.Count))) + "'");
    }

    protected static bool IsIdentifier (string token)
    {
      return token != null && (char.IsLetter (token[0]) || token[0] == '_');
    }

    /// <summary>
    /// Assignment is the only infix operator read here. The compiler's parser also reads binary
    /// operators by precedence, but this stub accepts an operator only in call form, such as `+(a,
    /// b)`.
    /// </summary>
    protected PExpr Expr ()
    {
      PExpr target = Postfix (Primary ());
      if (Skip ("="))
        return new PExpr.Assign (target, Expr ());
      return target;
    }

    PExpr Primary ()
    {
      string token = Next ();
      if (token == "(")
      {
        PExpr inner = Expr ();
        Expect (")");
        return inner;
      }
      if (token == "{")
      {
        var items = new List<PExpr> ();
        while (!Skip ("}"))
        {
          items.Add (Expr ());
          if (!Skip (";") && Peek != "}")
            throw Error ("expected `;' or `}'");
        }
        return new PExpr.Sequence (items.NToList ());
      }
      if (token == "match" && Peek == "(")
      {
        Expect ("(");
        PExpr matched = Expr ();
        Expect (")");
        Expect ("{");
        var cases = new List<MatchCase> ();
        while (Skip ("|"))
        {
          var patterns = new List<PExpr> { Expr () };
          while (Skip ("|"))
            patterns.Add (Expr ());
          Expect ("=>");
          cases.Add (new MatchCase (patterns.NToList (), Expr ()));
        }
        Expect ("}");
        return new PExpr.Match (matched, cases.NToList ());
      }
      // This stub takes only a single name as the pattern of `def`, whereas Nemerle also allows
      // tuples and other patterns there.
      if (token == "def" && IsIdentifier (Peek))
      {
        PExpr pattern = new PExpr.Ref (new Name (Next ()));
        Expect ("=");
        return new PExpr.Define (pattern, Expr ());
      }
      if (token == "void")
        return new PExpr.Void ();
      // The tokenizer splits a number with a decimal point at the dot, and the part after it then
      // fails as a member name. Character literals such as 'a' are not read either, unlike in the
      // compiler's parser.
      if (char.IsDigit (token[0]) || token[0] == '"' || token == "true" || token == "false" || token == "null")
        return new PExpr.Literal (token);
      if (IsIdentifier (token) || (OperatorChars.IndexOf (token[0]) >= 0 && Peek == "("))
        return new PExpr.Ref (new Name (token));
      pos--;
      throw Error ("unexpected `" + token + "'");
    }

    PExpr Postfix (PExpr expr)
    {
      while (true)
      {
        if (Skip ("."))
        {
          string member = Next ();
          if (!IsIdentifier (member))
            throw Error ("expected a member name");
          expr = new PExpr.Member (expr, new Splicable.Name (new Name (member)));
        }
        else if (Skip ("("))
          expr = new PExpr.Call (expr, Arguments (")"));
        else if (Skip ("["))
          expr = new PExpr.Indexer (expr, Arguments ("]"));
        else
          return expr;
      }
    }

    list<PExpr> Arguments (string close)
    {
      var args = new List<PExpr> ();
      if (!Skip (close))
      {
        do
          args.Add (Expr ());
        while (Skip (","));
        Expect (close);
      }
      return args.NToList ();
    }
  }
}
