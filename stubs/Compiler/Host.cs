// Stand-in for the compiler host: locations, messages, the manager, environments and the typer,
// with only what the parts call. Not the compiler itself.
using System;
using System.Collections.Generic;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;

namespace Nemerle.Compiler
{
  public struct Location
  {
    static readonly List<string> files = new List<string> { "" };

    public readonly int FileIndex;
    public readonly int Line;
    public readonly int Column;

    public Location (int fileIndex, int line, int column)
    {
      FileIndex = fileIndex;
      Line = line;
      Column = column;
    }

    public static Location Default { get { return new Location (0, 0, 0); } }

    public string File { get { lock (files) return files[FileIndex]; } }

    public static int GetFileIndex (string file)
    {
      lock (files)
      {
        int index = files.IndexOf (file);
        if (index < 0)
        {
          files.Add (file);
          index = files.Count - 1;
        }
        return index;
      }
    }

    public override string ToString ()
    {
      return File + ":" + Line + ":" + Column;
    }
  }

  /// <summary>Keeps what it is told, so that the host can show it.</summary>
  public static class Message
  {
    [ThreadStatic] static List<string> messages;

    public static List<string> Messages { get { return messages ??= new List<string> (); } }

    public static void Error (Location loc, string msg)
    {
      Messages.Add ((loc.FileIndex == 0 ? "" : loc + ": ") + "error: " + msg);
    }

    public static T FatalError<T> (string msg)
    {
      Error (Location.Default, msg);
      throw new Recovery ();
    }
  }

  /// <summary>Thrown after an error has been reported, so that compiling can go on elsewhere.</summary>
  public class Recovery : Exception
  {
  }

  public partial class ManagerClass
  {
    int last_id;

    public static ManagerClass Instance;
    public static event Action OnInit;

    public ManagerClass ()
    {
      Instance = this;
      OnInit?.Invoke ();
    }

    /// <summary>A new number for each name that a macro invents, counted per manager.</summary>
    public int GetNewId ()
    {
      return ++last_id;
    }
  }

  /// <summary>The namespace and the opened namespaces that a quoted name is looked up in.</summary>
  public class GlobalEnv
  {
    public readonly string CurrentNamespace;
    public readonly string[] OpenNamespaces;
    public readonly ManagerClass Manager;

    /// <summary>Takes the form `namespace&amp;#opened#opened&amp;&amp;`.</summary>
    public GlobalEnv (string serialized, ManagerClass manager)
    {
      string[] parts = serialized.Split ('&');
      CurrentNamespace = parts[0];
      OpenNamespaces = parts.Length > 1 ? parts[1].Split ('#', StringSplitOptions.RemoveEmptyEntries) : new string[0];
      Manager = manager;
    }
  }

  public partial class Typer
  {
    public readonly ManagerClass Manager;

    public Typer (ManagerClass manager)
    {
      Manager = manager;
    }
  }

  public static class Macros
  {
    /// <summary>Splices a value into a quotation as it is.</summary>
    public static T QuotationChoose<T> (T value)
    {
      return value;
    }

    /// <summary>Splices a list into a quotation as it is.</summary>
    public static list<T> QuotationChoose<T> (list<T> values)
    {
      return values;
    }

    /// <summary>A name no program can hold, for what an expansion introduces.</summary>
    public static Name NewSymbol (string prefix)
    {
      return new Name ("_N_" + prefix + "_" + ManagerClass.Instance.GetNewId ());
    }
  }
}
