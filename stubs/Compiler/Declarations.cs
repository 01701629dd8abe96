// Stand-in for the compiler host's parsed declarations: classes, their members, headers and
// modifiers. ToString() renders the notation that DeclReader reads back. Not the compiler itself.
using System;
using System.Linq;
using Nemerle.Core;

namespace Nemerle.Compiler
{
  /// <summary>
  /// This stub's NemerleModifiers has fewer flags than the compiler's, which also has flags such as
  /// Extern and Volatile. Render and DeclReader both go through Enum.GetValues, so a modifier
  /// written as a flag name in lower case is read and printed only if that flag is listed here.
  /// </summary>
  [Flags]
  public enum NemerleModifiers
  {
    None = 0,
    Public = 0x0001,
    Protected = 0x0002,
    Internal = 0x0004,
    Private = 0x0008,
    New = 0x0010,
    Abstract = 0x0020,
    Virtual = 0x0040,
    Override = 0x0080,
    Sealed = 0x0100,
    Static = 0x0200,
    Partial = 0x0400,
    Mutable = 0x0800
  }
}

namespace Nemerle.Compiler.Parsetree
{
  public class AttributesAndModifiers
  {
    public readonly NemerleModifiers Modifiers;
    public readonly list<PExpr> CustomAttributes;

    public AttributesAndModifiers (NemerleModifiers modifiers, list<PExpr> customAttributes)
    {
      Modifiers = modifiers;
      CustomAttributes = customAttributes;
    }

    /// <summary>`[a, b] public static `: what stands before a declaration.</summary>
    public static string Render (NemerleModifiers modifiers, list<PExpr> customAttributes)
    {
      string text = customAttributes.IsEmpty ? "" : "[" + customAttributes.ToString (", ") + "] ";
      foreach (NemerleModifiers flag in Enum.GetValues (typeof (NemerleModifiers)))
        if (flag != NemerleModifiers.None && modifiers.HasFlag (flag))
          text += flag.ToString ().ToLowerInvariant () + " ";
      return text;
    }
  }

  /// <summary>
  /// Empty in this stub. The compiler's Constraint carries the constrained type variable and the
  /// type it is bound by, so a Typarms built here holds no usable constraints.
  /// </summary>
  public class Constraint
  {
  }

  public class Typarms
  {
    public readonly list<Splicable> tyvars;
    public readonly list<Constraint> constraints;

    public Typarms (list<Splicable> tyvars, list<Constraint> constraints)
    {
      this.tyvars = tyvars;
      this.constraints = constraints;
    }
  }

  public class PParameter
  {
    public readonly Splicable name;
    public readonly AttributesAndModifiers modifiers;
    public readonly PExpr Type;

    public PParameter (Splicable name, AttributesAndModifiers modifiers, PExpr type)
    {
      this.name = name;
      this.modifiers = modifiers;
      Type = type;
    }

    public string Name { get { return name.GetName (); } }

    public override string ToString ()
    {
      return Name + " : " + Type;
    }
  }

  public class PFunHeader
  {
    public readonly Typarms typarms;
    public readonly Splicable name;
    public readonly PExpr ReturnType;
    public readonly list<PParameter> Parameters;

    public PFunHeader (Typarms typarms, Splicable name, PExpr returnType, list<PParameter> parameters)
    {
      this.typarms = typarms;
      this.name = name;
      ReturnType = returnType;
      Parameters = parameters;
    }

    public string Name { get { return name.GetName (); } }
  }

  /// <summary>
  /// Only Parsed exists in this stub. The compiler's FunBody also has variants for typed, IL-level
  /// and abstract bodies, so Function.Body's cast to Parsed here never meets those variants.
  /// </summary>
  public abstract class FunBody
  {
    public sealed class Parsed : FunBody
    {
      public PExpr expr;

      public Parsed (PExpr expr)
      {
        this.expr = expr;
      }
    }
  }

  public abstract partial class PExpr
  {
    /// <summary>A type that is already bound, spliced into a parse tree.</summary>
    public sealed class TypedType : PExpr
    {
      public readonly TypeVar body;

      public TypedType (TypeVar body)
      {
        this.body = body;
      }

      public override string ToString ()
      {
        return body.ToString ();
      }
    }
  }

  public abstract class ClassMember
  {
    public Location Location;
    public readonly Splicable name;
    public NemerleModifiers Attributes;
    readonly list<PExpr> customAttributes;

    protected ClassMember (Location location, Splicable name, AttributesAndModifiers modifiers)
    {
      Location = location;
      this.name = name;
      Attributes = modifiers.Modifiers;
      customAttributes = modifiers.CustomAttributes;
    }

    public string Name { get { return name.GetName (); } }

    public list<PExpr> GetCustomAttributes ()
    {
      return customAttributes;
    }

    protected string Head { get { return AttributesAndModifiers.Render (Attributes, customAttributes); } }

    /// <summary>A body as it stands in a declaration: always in braces.</summary>
    protected static string Braced (PExpr body)
    {
      return body is PExpr.Sequence ? body.ToString () : "{ " + body + " }";
    }

    public sealed class Function : ClassMember
    {
      public readonly PFunHeader header;
      public readonly list<PExpr> implemented;
      public FunBody body;

      public Function (Location location, Splicable name, AttributesAndModifiers modifiers, PFunHeader header, list<PExpr> implemented, FunBody body)
        : base (location, name, modifiers)
      {
        this.header = header;
        this.implemented = implemented;
        this.body = body;
      }

      public Function (Splicable name, AttributesAndModifiers modifiers, PFunHeader header, list<PExpr> implemented, FunBody body)
        : this (Location.Default, name, modifiers, header, implemented, body)
      {
      }

      public PExpr Body
      {
        get { return ((FunBody.Parsed) body).expr; }
        set { body = new FunBody.Parsed (value); }
      }

      public override string ToString ()
      {
        return Head + Name + "(" + header.Parameters.ToString (", ") + ") : " + header.ReturnType + " " + Braced (Body);
      }
    }

    public sealed class Property : ClassMember
    {
      public readonly PExpr returnType;
      public readonly list<PParameter> parameters;
      public option<Function> getter;
      public option<Function> setter;

      public Property (Location location, Splicable name, AttributesAndModifiers modifiers, PExpr returnType, list<PParameter> parameters,
                       option<Function> getter, option<Function> setter)
        : base (location, name, modifiers)
      {
        this.returnType = returnType;
        this.parameters = parameters;
        this.getter = getter;
        this.setter = setter;
      }

      public Property (Splicable name, AttributesAndModifiers modifiers, PExpr returnType, list<PParameter> parameters,
                       option<Function> getter, option<Function> setter)
        : this (Location.Default, name, modifiers, returnType, parameters, getter, setter)
      {
      }

      public override string ToString ()
      {
        string accessors = "";
        if (getter is option<Function>.Some get)
          accessors += " get " + Braced (get.val.Body);
        if (setter is option<Function>.Some set)
          accessors += " set " + Braced (set.val.Body);
        return Head + Name + " : " + returnType + " {" + accessors + " }";
      }
    }

    public sealed class Field : ClassMember
    {
      public readonly PExpr ty;

      public Field (Splicable name, AttributesAndModifiers modifiers, PExpr ty)
        : base (Location.Default, name, modifiers)
      {
        this.ty = ty;
      }

      public override string ToString ()
      {
        return Head + Name + " : " + ty + ";";
      }
    }

    public sealed class TypeDeclaration : ClassMember
    {
      public readonly TopDeclaration td;

      public TypeDeclaration (TopDeclaration td)
        : base (Location.Default, td.name, new AttributesAndModifiers (td.Attributes, list<PExpr>.Nil._N_constant_object))
      {
        this.td = td;
      }

      public override string ToString ()
      {
        return td.ToString ();
      }
    }
  }

  public abstract class TopDeclaration
  {
    public readonly Splicable name;
    public NemerleModifiers Attributes;
    public readonly list<PExpr> customAttributes;
    public readonly Typarms typarms;
    public list<ClassMember> decls;

    protected TopDeclaration (Splicable name, AttributesAndModifiers modifiers, Typarms typarms, list<ClassMember> decls)
    {
      this.name = name;
      Attributes = modifiers.Modifiers;
      customAttributes = modifiers.CustomAttributes;
      this.typarms = typarms;
      this.decls = decls;
    }

    public string Name { get { return name.GetName (); } }

    public list<ClassMember> GetMembers ()
    {
      return decls;
    }

    public sealed class Class : TopDeclaration
    {
      public list<PExpr> t_extends;

      public Class (Splicable name, AttributesAndModifiers modifiers, Typarms typarms, list<PExpr> t_extends, list<ClassMember> decls)
        : base (name, modifiers, typarms, decls)
      {
        this.t_extends = t_extends;
      }

      public override string ToString ()
      {
        return TypeBuilder.Render (new[] { this }, Enumerable.Empty<TypeBuilder> (), "");
      }
    }
  }
}
