// Stand-in for the compiler host's syntax-extension grammar: a chain of elements, each holding
// its successor. Not the compiler itself.
namespace Nemerle.Compiler
{
  /// <summary>
  /// Only keywords, operators, expressions and optional groups exist in this stub, while the
  /// compiler's grammar also has other kinds of element, such as expression lists and parameters.
  /// </summary>
  public abstract class GrammarElement
  {
    public readonly GrammarElement Next;

    protected GrammarElement (GrammarElement next)
    {
      Next = next;
    }

    protected abstract string Self { get; }

    public override string ToString ()
    {
      return Next == null ? Self : Self + " " + Next;
    }

    public sealed class Keyword : GrammarElement
    {
      public readonly string Name;

      public Keyword (GrammarElement next, string name) : base (next)
      {
        Name = name;
      }

      protected override string Self { get { return "\"" + Name + "\""; } }
    }

    public sealed class Operator : GrammarElement
    {
      public readonly string Name;

      public Operator (GrammarElement next, string name) : base (next)
      {
        Name = name;
      }

      protected override string Self { get { return "\"" + Name + "\""; } }
    }

    public sealed class Expression : GrammarElement
    {
      public Expression (GrammarElement next) : base (next)
      {
      }

      protected override string Self { get { return "expr"; } }
    }

    public sealed class Optional : GrammarElement
    {
      public readonly GrammarElement Body;

      public Optional (GrammarElement next, GrammarElement body) : base (next)
      {
        Body = body;
      }

      protected override string Self { get { return Body.ToString () + "?"; } }
    }
  }
}
