// Stand-in for the language runtime's tuples, function values, list helpers and macro
// attributes, with only the members that the parts call. Not the runtime itself.
using System;
using System.Collections.Generic;
using Nemerle.Core;

namespace Nemerle.Builtins
{
  public class Tuple<T0, T1>
  {
    public readonly T0 Field0;
    public readonly T1 Field1;

    public Tuple (T0 field0, T1 field1)
    {
      Field0 = field0;
      Field1 = field1;
    }
  }

  public abstract class Function<P, R>
  {
    public abstract R apply (P x);
  }
}

namespace Nemerle.Utility
{
  public sealed class Identity<A, B> : Nemerle.Builtins.Function<A, B>
  {
    public override B apply (A x)
    {
      return (B) (object) x;
    }
  }
}

namespace Nemerle.Collections
{
  public static class NList
  {
    public static list<T> Rev<T> (list<T> l)
    {
      list<T> result = list<T>.Nil._N_constant_object;
      foreach (T x in l)
        result = new list<T>.Cons (x, result);
      return result;
    }

    public static int Length<T> (list<T> l)
    {
      return l.Length;
    }

    public static list<R> Map<T, R> (list<T> l, Nemerle.Builtins.Function<T, R> f)
    {
      var result = new List<R> ();
      foreach (T x in l)
        result.Add (f.apply (x));
      return result.NToList ();
    }

    public static list<T> NToList<T> (this IEnumerable<T> source)
    {
      var items = new List<T> (source);
      list<T> result = list<T>.Nil._N_constant_object;
      for (int i = items.Count - 1; i >= 0; i--)
        result = new list<T>.Cons (items[i], result);
      return result;
    }
  }
}

namespace Nemerle
{
  public enum MacroPhase
  {
    None,
    BeforeInheritance,
    BeforeTypedMembers,
    WithTypedMembers
  }

  /// <summary>Targets that only a macro can have, beside the AttributeTargets values.</summary>
  public enum MacroTargets
  {
    Expression,
    Method
  }

  [AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
  public sealed class MacroUsageAttribute : Attribute
  {
    public readonly MacroPhase Phase;
    public readonly Enum Target;

    public MacroUsageAttribute (MacroPhase phase, AttributeTargets target)
    {
      Phase = phase;
      Target = target;
    }

    public MacroUsageAttribute (MacroPhase phase, MacroTargets target)
    {
      Phase = phase;
      Target = target;
    }

    public bool Inherited { get; set; }
    public bool AllowMultiple { get; set; }
  }
}

namespace Nemerle.Internal
{
  [AttributeUsage (AttributeTargets.Class)]
  public sealed class MacroInfoAttribute : Attribute
  {
    public readonly string Name;
    public readonly string Syntax;

    public MacroInfoAttribute (string name, bool hasSyntax, string[] parameterNames, string[] parameterTypes,
                               string[] parameterDefaults, bool[] parameterIsParams, string syntax)
    {
      Name = name;
      Syntax = syntax;
    }
  }
}

namespace Nemerle.Collections
{
  /// <summary>A mutable doubly linked list, filled from a list.</summary>
  public class LinkedList<T> : IEnumerable<T>
  {
    readonly System.Collections.Generic.LinkedList<T> items;

    public LinkedList (list<T> from)
    {
      items = new System.Collections.Generic.LinkedList<T> (from);
    }

    /// <summary>Takes out the first item equal to the one given, if there is one.</summary>
    public void Remove (T item)
    {
      items.Remove (item);
    }

    public IEnumerator<T> GetEnumerator ()
    {
      return items.GetEnumerator ();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
    {
      return GetEnumerator ();
    }
  }
}
