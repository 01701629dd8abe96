using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;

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
      List<IMacro> phases = registry.AttributeMacros (args[0]);
      if (found == null && phases.Count == 0)
      {
        output.WriteLine ("unknown macro `" + args[0] + "'");
        return 1;
      }
      Message.Messages.Clear ();
      var manager = new ManagerClass ();
      try
      {
        if (found == null)
        {
          // An attribute macro: the arguments are the program's classes, which the macro's
          // phases transform in turn.
          NamespaceNode program = manager.NameTree.NamespaceTree;
          for (int i = 1; i < args.Length; i++)
            program.Define (DeclReader.ParseClass (args[i]));
          var typer = new Typer (manager);
          foreach (IMacro macro in phases)
            RunAttributeMacro (macro, typer);
          foreach (TypeBuilder tb in program.GetTypeBuilders (true))
            output.WriteLine (tb);
          return 0;
        }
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

    /// <summary>
    /// Calls a macro of one phase where its target is used: once for the assembly, or on each
    /// property that carries the macro as an attribute, with the attribute's arguments.
    /// </summary>
    static void RunAttributeMacro (IMacro macro, Typer typer)
    {
      if (macro.Usage.Target.Equals (AttributeTargets.Assembly))
        macro.Run (typer, macro.CallTransform (list<PExpr>.Nil._N_constant_object));
      if (!macro.Usage.Target.Equals (AttributeTargets.Property))
        return;
      string name = macro.GetName ().Split (':')[0];
      foreach (TypeBuilder tb in typer.Manager.NameTree.NamespaceTree.GetTypeBuilders (false))
        foreach (var property in tb.AstParts.SelectMany (p => p.GetMembers ()).OfType<ClassMember.Property> ().ToList ())
          foreach (PExpr attribute in property.GetCustomAttributes ())
          {
            var call = attribute as PExpr.Call;
            if ((call == null ? attribute : call.func).ToString () != name)
              continue;
            SyntaxElement member = macro.Usage.Phase == Nemerle.MacroPhase.WithTypedMembers
              ? new SyntaxElement.PropertyBuilder (new PropertyBuilder (tb, property))
              : new SyntaxElement.ClassMember (property);
            var args = macro.CallTransform (call == null ? list<PExpr>.Nil._N_constant_object : call.parms);
            macro.Run (typer, new list<SyntaxElement>.Cons (new SyntaxElement.TypeBuilder (tb), new list<SyntaxElement>.Cons (member, args)));
          }
    }

    /// <summary>Namespace and name, phase and target, keywords, syntax and location.</summary>
    public static string Describe (IMacro macro)
    {
      Nemerle.MacroUsageAttribute usage = macro.Usage;
      object grammar = macro.SyntaxExtension ().Field0;
      return (macro.GetNamespace () == "" ? "" : macro.GetNamespace () + ".") + macro.GetName ()
        + "  phase: " + (usage == null ? "-" : usage.Phase.ToString ())
        + "  target: " + (usage == null ? "-" : usage.Target.ToString ())
        + "  keywords: " + macro.Keywords
        + "  syntax: " + (grammar ?? "-")
        + "  at " + macro.Location.File + ":" + macro.Location.Line;
    }
  }
}
