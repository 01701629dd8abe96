using System;
using System.Collections.Generic;
using System.IO;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;

namespace MacroHost
{
  /// <summary>
  /// The start. With no arguments it lists the macros it registered; with a macro name and its
  /// arguments it expands one use of the macro and prints the result.
  /// </summary>
  public static class Program
  {
    public static int Main (string[] args)
    {
      return Run (args, Console.Out);
    }

    public static int Run (string[] args, TextWriter output)
    {
      MacroRegistry registry = MacroRegistry.LoadBesideHost ();
      if (args.Length == 0)
      {
        foreach (IMacro macro in registry.Macros)
          output.WriteLine (Describe (macro));
        return 0;
      }
      IMacro found = registry.Find (args[0]);
      if (found == null)
      {
        output.WriteLine ("unknown macro `" + args[0] + "'");
        return 1;
      }
      Message.Messages.Clear ();
      var manager = new ManagerClass ();
      try
      {
        var exprs = new List<PExpr> ();
        for (int i = 1; i < args.Length; i++)
          exprs.Add (PExprReader.ParseExpr (args[i]));
        PExpr expansion = found.Run (new Typer (manager), found.CallTransform (exprs.NToList ()));
        output.WriteLine (expansion);
        return 0;
      }
      catch (Recovery)
      {
        foreach (string message in Message.Messages)
          output.WriteLine (message);
        return 1;
      }
      catch (FormatException e)
      {
        output.WriteLine ("cannot read the arguments: " + e.Message);
        return 1;
      }
    }

    /// <summary>Namespace and name, phase and target, keywords, syntax and location.</summary>
    public static string Describe (IMacro macro)
    {
      Nemerle.MacroUsageAttribute usage = macro.Usage;
      object grammar = macro.SyntaxExtension ().Field0;
      return macro.GetNamespace () + "." + macro.GetName ()
        + "  phase: " + (usage == null ? "-" : usage.Phase.ToString ())
        + "  target: " + (usage == null ? "-" : usage.Target.ToString ())
        + "  keywords: " + macro.Keywords
        + "  syntax: " + (grammar ?? "-")
        + "  at " + macro.Location.File + ":" + macro.Location.Line;
    }
  }
}
