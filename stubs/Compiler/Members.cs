// Stand-in for the compiler host's typed members and the syntax elements that hand a type or a
// member to an attribute macro. Not the compiler itself.
namespace Nemerle.Compiler
{
  /// <summary>A property of the program once members are typed: its declaration and its type.</summary>
  public class PropertyBuilder
  {
    public readonly TypeBuilder DeclaringType;
    public readonly Parsetree.ClassMember.Property Ast;

    public PropertyBuilder (TypeBuilder declaringType, Parsetree.ClassMember.Property ast)
    {
      DeclaringType = declaringType;
      Ast = ast;
    }

    public string Name { get { return Ast.Name; } }
  }
}

namespace Nemerle.Compiler.Parsetree
{
  public abstract partial class SyntaxElement
  {
    public sealed class TypeBuilder : SyntaxElement
    {
      public readonly Compiler.TypeBuilder body;

      public TypeBuilder (Compiler.TypeBuilder body)
      {
        this.body = body;
      }

      public override string ToString ()
      {
        return body.FullName;
      }
    }

    public sealed class ClassMember : SyntaxElement
    {
      public readonly Parsetree.ClassMember body;

      public ClassMember (Parsetree.ClassMember body)
      {
        this.body = body;
      }

      public override string ToString ()
      {
        return body.ToString ();
      }
    }

    public sealed class PropertyBuilder : SyntaxElement
    {
      public readonly Compiler.PropertyBuilder body;

      public PropertyBuilder (Compiler.PropertyBuilder body)
      {
        this.body = body;
      }

      public override string ToString ()
      {
        return body.Name;
      }
    }
  }
}
