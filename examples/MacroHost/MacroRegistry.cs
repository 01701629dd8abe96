using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Nemerle.Compiler;

namespace MacroHost
{
  /// <summary>
  /// The macros a host knows, one per namespace and name, as it registers them from the macro
  /// libraries it loads.
  /// </summary>
  public class MacroRegistry
  {
    readonly Dictionary<string, IMacro> macros = new Dictionary<string, IMacro> ();

    public IEnumerable<IMacro> Macros { get { return macros.Values; } }

    /// <summary>Every library beside the host that is built against the compiler's API.</summary>
    public static MacroRegistry LoadBesideHost ()
    {
      var registry = new MacroRegistry ();
      string api = typeof (IMacro).Assembly.GetName ().Name;
      foreach (string path in Directory.GetFiles (AppContext.BaseDirectory, "*.dll").OrderBy (p => p, StringComparer.Ordinal))
      {
        Assembly assembly = Assembly.LoadFrom (path);
        if (assembly.GetReferencedAssemblies ().Any (a => a.Name == api))
          registry.RegisterAssembly (assembly);
      }
      return registry;
    }

    public void RegisterAssembly (Assembly assembly)
    {
      foreach (Type type in assembly.GetTypes ().OrderBy (t => t.FullName, StringComparer.Ordinal))
        if (typeof (IMacro).IsAssignableFrom (type) && !type.IsAbstract && !type.IsInterface)
          Register ((IMacro) Activator.CreateInstance (type));
    }

    /// <summary>Where two classes register one macro, the copy with its own Run serves.</summary>
    public void Register (IMacro macro)
    {
      string key = macro.GetNamespace () + "." + macro.GetName ();
      if (!macros.TryGetValue (key, out IMacro known) || (!HasRun (known) && HasRun (macro)))
        macros[key] = macro;
    }

    public static bool HasRun (IMacro macro)
    {
      return macro.GetType ().GetMethod ("Run", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null;
    }

    /// <summary>The phases of an attribute macro, registered as `name:target:phase', in phase order.</summary>
    public List<IMacro> AttributeMacros (string name)
    {
      return macros.Values.Where (m => m.GetName ().StartsWith (name + ":", StringComparison.Ordinal))
        .OrderBy (m => m.Usage.Phase).ToList ();
    }

    /// <summary>A macro by its name, or by namespace and name, or else by one of its keywords.</summary>
    public IMacro Find (string name)
    {
      if (macros.TryGetValue (name, out IMacro macro))
        return macro;
      return macros.Values.FirstOrDefault (m => m.GetName () == name)
        ?? macros.Values.FirstOrDefault (m => m.Keywords.Contains (name));
    }
  }
}
