// Stand-in for the language runtime's immutable list (Nemerle.Core.list), with only the members
// that the parts call. Not the runtime itself.
using System.Collections;
using System.Collections.Generic;

namespace Nemerle.Core
{
  public abstract class list<T> : IEnumerable<T>
  {
    public sealed class Cons : list<T>
    {
      public readonly T hd;
      public readonly list<T> tl;

      public Cons (T hd, list<T> tl)
      {
        this.hd = hd;
        this.tl = tl;
      }
    }

    public sealed class Nil : list<T>
    {
      public static readonly Nil _N_constant_object = new Nil ();

      private Nil ()
      {
      }
    }

    public bool IsEmpty { get { return this is Nil; } }

    public T Head { get { return ((Cons) this).hd; } }

    public list<T> Tail { get { return ((Cons) this).tl; } }

    public int Length
    {
      get
      {
        int n = 0;
        for (list<T> l = this; l is Cons c; l = c.tl)
          n++;
        return n;
      }
    }

    public IEnumerator<T> GetEnumerator ()
    {
      for (list<T> l = this; l is Cons c; l = c.tl)
        yield return c.hd;
    }

    IEnumerator IEnumerable.GetEnumerator ()
    {
      return GetEnumerator ();
    }

    public string ToString (string separator)
    {
      return string.Join (separator, this);
    }

    public override string ToString ()
    {
      return "[" + ToString (", ") + "]";
    }

    public override bool Equals (object other)
    {
      return other is list<T> l && System.Linq.Enumerable.SequenceEqual (this, l);
    }

    public override int GetHashCode ()
    {
      int hash = 17;
      foreach (T x in this)
        hash = hash * 31 + (x == null ? 0 : x.GetHashCode ());
      return hash;
    }
  }

  public abstract class option<T>
  {
    public sealed class Some : option<T>
    {
      public readonly T val;

      public Some (T val)
      {
        this.val = val;
      }
    }

    public sealed class None : option<T>
    {
      public static readonly None _N_constant_object = new None ();

      private None ()
      {
      }
    }

    public bool HasValue { get { return this is Some; } }
  }

  public class MatchFailureException : System.Exception
  {
  }
}
