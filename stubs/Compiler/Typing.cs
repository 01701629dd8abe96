// Stand-in for the compiler host's types: the program's type builders, referenced .NET types,
// bound types and the name tree they are found in. It keeps declarations and binds names; it
// generates no code. Not the compiler itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Nemerle.Collections;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;

namespace Nemerle.Compiler
{
  public partial class ManagerClass
  {
    public readonly NameTree NameTree = new NameTree ();
    public readonly MacroColorizer MacroColors = new MacroColorizer ();
  }

  /// <summary>The color and context that names made by a macro are given.</summary>
  public class MacroColorizer
  {
    /// <summary>
    /// Both values are fixed in this stub, color 2 and no context. The compiler's colorizer gives
    /// the color and context of the macro being expanded.
    /// </summary>
    public int UseColor { get { return 2; } }
    public GlobalEnv UseContext { get { return null; } }
  }

  public class NameTree
  {
    public readonly NamespaceNode NamespaceTree = new NamespaceNode ();
  }

  /// <summary>The types of the program being compiled.</summary>
  public class NamespaceNode
  {
    /// <summary>
    /// This stub holds one flat list of top-level classes, whereas the compiler's NamespaceNode is
    /// a node in a tree of namespaces.
    /// </summary>
    readonly List<TypeBuilder> top = new List<TypeBuilder> ();

    /// <summary>Adds a parsed class of the program, with the classes nested in it.</summary>
    public TypeBuilder Define (TopDeclaration.Class decl)
    {
      var tb = new TypeBuilder (decl, null);
      top.Add (tb);
      return tb;
    }

    public list<TypeBuilder> GetTypeBuilders (bool onlyTopDeclarations)
    {
      return (onlyTopDeclarations ? top : top.SelectMany (t => t.WithNested ())).NToList ();
    }

    public TypeBuilder Find (string fullName)
    {
      return top.SelectMany (t => t.WithNested ()).FirstOrDefault (t => t.FullName == fullName);
    }
  }

  /// <summary>What a referenced type's member answers about itself.</summary>
  public interface IMember
  {
    string Name { get; }
    bool IsPrivate { get; }
    NemerleModifiers Attributes { get; }
  }

  public abstract class TypeInfo : IMember
  {
    public abstract string Name { get; }
    public abstract NemerleModifiers Attributes { get; }
    public abstract bool IsInterface { get; }
    public bool IsPrivate { get { return Attributes.HasFlag (NemerleModifiers.Private); } }
  }

  /// <summary>A class of the program: its parsed parts, and the members and nested types defined into it.</summary>
  public class TypeBuilder : TypeInfo
  {
    readonly List<TopDeclaration.Class> parts = new List<TopDeclaration.Class> ();
    readonly List<TypeBuilder> nested = new List<TypeBuilder> ();
    public readonly TypeBuilder DeclaringType;
    public readonly Hashtable UserData = new Hashtable ();

    public TypeBuilder (TopDeclaration.Class decl, TypeBuilder declaringType)
    {
      DeclaringType = declaringType;
      parts.Add (decl);
      foreach (var inner in decl.decls.OfType<ClassMember.TypeDeclaration> ())
        DefineNestedType (inner);
      decl.decls = decl.decls.Where (m => !(m is ClassMember.TypeDeclaration)).NToList ();
    }

    public TopDeclaration Ast { get { return parts[0]; } }

    public list<TopDeclaration> AstParts { get { return parts.NToList<TopDeclaration> (); } }

    public override string Name { get { return Ast.Name; } }

    public string FullName { get { return DeclaringType == null ? Name : DeclaringType.FullName + "." + Name; } }

    public override NemerleModifiers Attributes { get { return parts.Aggregate (NemerleModifiers.None, (a, p) => a | p.Attributes); } }

    /// <summary>
    /// Always false in this stub, even for an interface declaration, unlike the compiler's
    /// TypeBuilder, which reports whether the declaration is an interface.
    /// </summary>
    public override bool IsInterface { get { return false; } }

    public list<TypeBuilder> DeclaredNestedTypes { get { return nested.NToList (); } }

    internal IEnumerable<TypeBuilder> WithNested ()
    {
      return new[] { this }.Concat (nested.SelectMany (t => t.WithNested ()));
    }

    /// <summary>A partial class declared again as partial adds a part to the one already there.</summary>
    public TypeBuilder DefineNestedType (ClassMember.TypeDeclaration decl)
    {
      var cls = (TopDeclaration.Class) decl.td;
      TypeBuilder same = nested.Find (t => t.Name == cls.Name);
      if (same != null && same.Attributes.HasFlag (NemerleModifiers.Partial) && cls.Attributes.HasFlag (NemerleModifiers.Partial))
      {
        same.parts.Add (cls);
        return same;
      }
      var tb = new TypeBuilder (cls, this);
      nested.Add (tb);
      return tb;
    }

    public void Define (ClassMember member)
    {
      if (member is ClassMember.TypeDeclaration decl)
        DefineNestedType (decl);
      else
        parts[0].decls = parts[0].decls.Concat (new[] { member }).NToList ();
    }

    /// <summary>The stand-in generates no code: a compiled type stays as it was declared.</summary>
    public void Compile ()
    {
    }

    public override string ToString ()
    {
      return Render (parts, nested, "");
    }

    /// <summary>The parts of one class as a single declaration, nested classes inside.</summary>
    internal static string Render (IEnumerable<TopDeclaration.Class> parts, IEnumerable<TypeBuilder> nested, string indent)
    {
      var first = parts.First ();
      var bases = parts.SelectMany (p => p.t_extends).ToList ();
      var modifiers = parts.Aggregate (NemerleModifiers.None, (a, p) => a | p.Attributes);
      string text = indent + AttributesAndModifiers.Render (modifiers, first.customAttributes) + "class " + first.Name
        + (bases.Count == 0 ? "" : " : " + string.Join (", ", bases)) + "\n" + indent + "{\n";
      foreach (var member in parts.SelectMany (p => p.decls))
        text += indent + "  " + member + "\n";
      foreach (var inner in nested)
        text += Render (inner.parts, inner.nested, indent + "  ") + "\n";
      return text + indent + "}";
    }
  }

  public abstract class TypeVar
  {
  }

  public abstract class FixedType : TypeVar
  {
    /// <summary>
    /// This stub carries no type arguments, so equality compares only the type constructor. The
    /// compiler's FixedType.Class also holds its arguments.
    /// </summary>
    public sealed class Class : FixedType
    {
      public readonly TypeInfo tycon;

      public Class (TypeInfo tycon, object parsedObject)
      {
        this.tycon = tycon;
        ParsedObject = parsedObject;
      }

      public TypeInfo TypeInfo { get { return tycon; } }

      /// <summary>The parse tree this type was bound from.</summary>
      public object ParsedObject { get; }

      public bool IsInterface { get { return tycon.IsInterface; } }

      public override bool Equals (object other)
      {
        return other is Class c && c.tycon.Equals (tycon);
      }

      public override int GetHashCode ()
      {
        return tycon.GetHashCode ();
      }

      public override string ToString ()
      {
        return tycon is TypeBuilder tb ? tb.FullName : tycon.Name;
      }
    }
  }

  public partial class Typer
  {
    static readonly Dictionary<string, Type> aliases = new Dictionary<string, Type>
    {
      { "void", typeof (void) }, { "object", typeof (object) }, { "string", typeof (string) },
      { "bool", typeof (bool) }, { "char", typeof (char) }, { "int", typeof (int) },
      { "long", typeof (long) }, { "float", typeof (float) }, { "double", typeof (double) }
    };

    internal static string Alias (Type type)
    {
      return aliases.FirstOrDefault (a => a.Value == type).Key;
    }

    /// <summary>A type of the program, else a .NET type of a loaded assembly, by its full name.</summary>
    public TypeVar BindType (PExpr expr)
    {
      // This stub binds only the full name of a program class, one of the aliases above, or a name
      // that Assembly.GetType finds in a loaded assembly. The compiler also resolves names through
      // the current namespace, the opened namespaces and type parameters.
      if (expr is PExpr.TypedType typed)
        return typed.body;
      string name = expr.ToString ();
      TypeBuilder tb = Manager.NameTree.NamespaceTree.Find (name);
      if (tb != null)
        return new FixedType.Class (tb, expr);
      if (!aliases.TryGetValue (name, out Type type))
        type = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (name)).FirstOrDefault (t => t != null);
      if (type != null)
        return new FixedType.Class (new LibraryReference.ExternalTypeInfo (type), expr);
      Message.Error (expr.Location, "unbound type `" + name + "'");
      throw new Recovery ();
    }
  }

  /// <summary>Types and members of referenced assemblies, read through reflection.</summary>
  public static class LibraryReference
  {
    public sealed class ExternalTypeInfo : TypeInfo
    {
      public readonly Type SystemType;

      public ExternalTypeInfo (Type type)
      {
        SystemType = type;
      }

      public override string Name
      {
        get
        {
          string alias = Typer.Alias (SystemType);
          return alias ?? SystemType.Name;
        }
      }

      public override NemerleModifiers Attributes
      {
        get
        {
          var t = SystemType;
          var modifiers = t.IsPublic || t.IsNestedPublic ? NemerleModifiers.Public
            : t.IsNestedFamily ? NemerleModifiers.Protected
            : t.IsNestedPrivate ? NemerleModifiers.Private : NemerleModifiers.Internal;
          if (t.IsAbstract)
            modifiers |= NemerleModifiers.Abstract;
          if (t.IsSealed)
            modifiers |= NemerleModifiers.Sealed;
          return modifiers;
        }
      }

      public override bool IsInterface { get { return SystemType.IsInterface; } }

      public list<IMember> GetMembers ()
      {
        return GetMembers (BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      }

      public list<IMember> GetMembers (BindingFlags flags)
      {
        // In this stub, fields, constructors and events map to null and are dropped, whereas the
        // compiler lists them as members too.
        return SystemType.GetMembers (flags).Select<MemberInfo, IMember> (m => m switch
        {
          MethodInfo method => new ExternalMethodInfo (method),
          PropertyInfo property => new ExternalPropertyInfo (property),
          Type type => new ExternalTypeInfo (type),
          _ => null
        }).Where (m => m != null).NToList ();
      }

      public override bool Equals (object other)
      {
        return other is ExternalTypeInfo e && e.SystemType == SystemType;
      }

      public override int GetHashCode ()
      {
        return SystemType.GetHashCode ();
      }
    }

    public sealed class TParameter
    {
      public readonly string Name;
      public readonly TypeVar Type;

      public TParameter (string name, TypeVar type)
      {
        Name = name;
        Type = type;
      }
    }

    /// <summary>
    /// This stub holds only the parameters, whereas the compiler's header also carries the name,
    /// return type and type parameters.
    /// </summary>
    public sealed class TFunHeader
    {
      public readonly list<TParameter> Parameters;

      public TFunHeader (list<TParameter> parameters)
      {
        Parameters = parameters;
      }
    }

    static TypeVar Bind (Type type)
    {
      return new FixedType.Class (new ExternalTypeInfo (type), null);
    }

    public sealed class ExternalMethodInfo : IMember
    {
      readonly MethodInfo method;

      public ExternalMethodInfo (MethodInfo method)
      {
        this.method = method;
      }

      public string Name { get { return method.Name; } }

      public bool IsPrivate { get { return method.IsPrivate; } }

      public NemerleModifiers Attributes
      {
        get
        {
          var modifiers = method.IsPublic ? NemerleModifiers.Public
            : method.IsFamily ? NemerleModifiers.Protected
            : method.IsPrivate ? NemerleModifiers.Private : NemerleModifiers.Internal;
          if (method.IsStatic)
            modifiers |= NemerleModifiers.Static;
          return modifiers;
        }
      }

      public TypeVar ReturnType { get { return Bind (method.ReturnType); } }

      public TFunHeader Header { get { return new TFunHeader (GetParameters ()); } }

      public list<TParameter> GetParameters ()
      {
        return method.GetParameters ().Select (p => new TParameter (p.Name, Bind (p.ParameterType))).NToList ();
      }

      public override bool Equals (object other)
      {
        return other is ExternalMethodInfo m && m.method == method;
      }

      public override int GetHashCode ()
      {
        return method.GetHashCode ();
      }
    }

    public sealed class ExternalPropertyInfo : IMember
    {
      readonly PropertyInfo property;

      public ExternalPropertyInfo (PropertyInfo property)
      {
        this.property = property;
      }

      public string Name { get { return property.Name; } }

      public bool IsPrivate { get { return (Getter ?? Setter).IsPrivate; } }

      public NemerleModifiers Attributes { get { return (Getter ?? Setter).Attributes; } }

      public bool IsIndexer { get { return property.GetIndexParameters ().Length > 0; } }

      public ExternalMethodInfo Getter { get { return Accessor (property.GetMethod); } }

      public ExternalMethodInfo Setter { get { return Accessor (property.SetMethod); } }

      static ExternalMethodInfo Accessor (MethodInfo method)
      {
        return method == null ? null : new ExternalMethodInfo (method);
      }
    }
  }
}
