// Stand-in for the compiler host's declaration parser: reads a class in the notation that the
// declarations' ToString() prints: `[attributes] modifiers class Name : Base, ... { members }`,
// with methods `modifiers Name(a : T, ...) : R { body }`, properties
// `modifiers Name : T { get { ... } set { ... } }`, fields `modifiers Name : T;` and nested
// classes. Not the compiler itself.
using System;
using System.Collections.Generic;
using Nemerle.Collections;
using Nemerle.Core;

namespace Nemerle.Compiler.Parsetree
{
  public class DeclReader : PExprReader
  {
    static readonly Dictionary<string, NemerleModifiers> modifierWords = new Dictionary<string, NemerleModifiers> ();

    static DeclReader ()
    {
      foreach (NemerleModifiers flag in Enum.GetValues (typeof (NemerleModifiers)))
        if (flag != NemerleModifiers.None)
          modifierWords.Add (flag.ToString ().ToLowerInvariant (), flag);
    }

    DeclReader (string text) : base (text)
    {
    }

    public static TopDeclaration.Class ParseClass (string text)
    {
      var reader = new DeclReader (text);
      var decl = reader.Class (reader.Modifiers ());
      reader.ExpectEnd ();
      return decl;
    }

    static list<PExpr> Nil { get { return list<PExpr>.Nil._N_constant_object; } }

    static Splicable.Name NameOf (string id)
    {
      return new Splicable.Name (new Name (id));
    }

    AttributesAndModifiers Modifiers ()
    {
      var attributes = new List<PExpr> ();
      if (Skip ("["))
      {
        do
          attributes.Add (Expr ());
        while (Skip (","));
        Expect ("]");
      }
      var modifiers = NemerleModifiers.None;
      while (Peek != null && modifierWords.TryGetValue (Peek, out NemerleModifiers flag))
      {
        modifiers |= flag;
        Next ();
      }
      return new AttributesAndModifiers (modifiers, attributes.NToList ());
    }

    string Identifier ()
    {
      string id = Next ();
      if (!IsIdentifier (id))
        throw Error ("expected a name");
      return id;
    }

    TopDeclaration.Class Class (AttributesAndModifiers modifiers)
    {
      Expect ("class");
      string name = Identifier ();
      var bases = new List<PExpr> ();
      if (Skip (":"))
        do
          bases.Add (Expr ());
        while (Skip (","));
      Expect ("{");
      var members = new List<ClassMember> ();
      while (!Skip ("}"))
        members.Add (Member ());
      return new TopDeclaration.Class (NameOf (name), modifiers, EmptyTyparms, bases.NToList (), members.NToList ());
    }

    static Typarms EmptyTyparms
    {
      get { return new Typarms (list<Splicable>.Nil._N_constant_object, list<Constraint>.Nil._N_constant_object); }
    }

    ClassMember Member ()
    {
      AttributesAndModifiers modifiers = Modifiers ();
      if (Peek == "class")
        return new ClassMember.TypeDeclaration (Class (modifiers));
      string name = Identifier ();
      if (Skip ("("))
      {
        var parameters = new List<PParameter> ();
        if (!Skip (")"))
        {
          do
            parameters.Add (Parameter ());
          while (Skip (","));
          Expect (")");
        }
        PExpr returnType = Skip (":") ? Expr () : new PExpr.Void ();
        var header = new PFunHeader (EmptyTyparms, NameOf (name), returnType, parameters.NToList ());
        return new ClassMember.Function (NameOf (name), modifiers, header, Nil, new FunBody.Parsed (Body ()));
      }
      Expect (":");
      PExpr type = Expr ();
      if (Skip (";"))
        return new ClassMember.Field (NameOf (name), modifiers, type);
      Expect ("{");
      option<ClassMember.Function> getter = option<ClassMember.Function>.None._N_constant_object;
      option<ClassMember.Function> setter = option<ClassMember.Function>.None._N_constant_object;
      while (!Skip ("}"))
      {
        string accessor = Next ();
        var none = new AttributesAndModifiers (NemerleModifiers.None, Nil);
        if (accessor == "get")
          getter = new option<ClassMember.Function>.Some (new ClassMember.Function (NameOf ("get_" + name), none,
            new PFunHeader (EmptyTyparms, NameOf ("get_" + name), type, list<PParameter>.Nil._N_constant_object), Nil, new FunBody.Parsed (Body ())));
        else if (accessor == "set")
          setter = new option<ClassMember.Function>.Some (new ClassMember.Function (NameOf ("set_" + name), none,
            new PFunHeader (EmptyTyparms, NameOf ("set_" + name), new PExpr.Void (),
              new list<PParameter>.Cons (new PParameter (NameOf ("value"), none, type), list<PParameter>.Nil._N_constant_object)),
            Nil, new FunBody.Parsed (Body ())));
        else
          throw Error ("expected `get' or `set'");
      }
      return new ClassMember.Property (NameOf (name), modifiers, type, list<PParameter>.Nil._N_constant_object, getter, setter);
    }

    PParameter Parameter ()
    {
      string name = Identifier ();
      Expect (":");
      return new PParameter (NameOf (name), new AttributesAndModifiers (NemerleModifiers.None, Nil), Expr ());
    }

    PExpr Body ()
    {
      if (Peek != "{")
        throw Error ("expected a body in braces");
      return Expr ();
    }
  }
}
