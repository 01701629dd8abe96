namespace Nemerle.Statechart
{
  using System.Linq;
  using Nemerle.Collections;
  using Nemerle.Compiler;
  using Nemerle.Compiler.Parsetree;
  using Nemerle.Core;

  /// <summary>
  /// [Memoized(dependencies)] on a property: its getter computes the value once and then gives back
  /// the value kept, until a property named among the dependencies is set.
  /// </summary>
  internal static class MemoizedCalcImpl
  {
    /// <summary>
    /// Before members are typed: the field that keeps the value, `private mutable _N_memo_P :
    /// option[T];`, empty until the getter first runs.
    /// </summary>
    public static void DoTransform(Typer typer, TypeBuilder tb, ClassMember.Property property, list<PExpr> args)
    {
      if (!property.getter.HasValue)
      {
        Message.Error(property.Location, "Memoized property `" + property.Name + "' has no getter to compute its value");
        throw new Recovery();
      }
      tb.Define(new ClassMember.Field(new Splicable.Name(MemoName(property.Name)),
        new AttributesAndModifiers(NemerleModifiers.Private | NemerleModifiers.Mutable, list<PExpr>.Nil._N_constant_object),
        new PExpr.Indexer(Quoted("option"), new list<PExpr>.Cons(property.returnType, list<PExpr>.Nil._N_constant_object))));
    }

    /// <summary>
    /// Once members are typed: the getter becomes `match (_N_memo_P) { | Some(v) => v | _ => { def
    /// v = body; _N_memo_P = Some(v); v } }`, and the setter of each dependency also empties
    /// _N_memo_P.
    /// </summary>
    public static void DoTransform2(Typer typer, TypeBuilder tb, PropertyBuilder property, list<PExpr> args)
    {
      var getter = ((option<ClassMember.Function>.Some)property.Ast.getter).val;
      PExpr memo = new PExpr.Ref(MemoName(property.Name));
      PExpr value = new PExpr.Ref(Macros.NewSymbol("value"));
      getter.Body = new PExpr.Match(memo, new list<MatchCase>.Cons(
        new MatchCase(One<PExpr>(new PExpr.Call(Quoted("Some"), One(value))), value),
        new list<MatchCase>.Cons(new MatchCase(One(Quoted("_")), new PExpr.Sequence(new list<PExpr>.Cons(
          new PExpr.Define(value, getter.Body), new list<PExpr>.Cons(
          new PExpr.Assign(memo, new PExpr.Call(Quoted("Some"), One(value))), One(value))))),
        list<MatchCase>.Nil._N_constant_object)));
      foreach (PExpr dependency in args)
      {
        var setter = tb.AstParts.SelectMany(p => p.GetMembers()).OfType<ClassMember.Property>()
          .Where(p => p.Name == dependency.ToString()).Select(p => p.setter).FirstOrDefault() as option<ClassMember.Function>.Some;
        if (setter == null)
        {
          Message.Error(property.Ast.Location, "Memoized property `" + property.Name + "' depends on `" + dependency + "', which is no property with a setter of " + tb.FullName);
          throw new Recovery();
        }
        setter.val.Body = new PExpr.Sequence(new list<PExpr>.Cons(setter.val.Body,
          One<PExpr>(new PExpr.Assign(memo, new PExpr.Call(Quoted("None"), list<PExpr>.Nil._N_constant_object)))));
      }
    }

    static Name MemoName(string property)
    {
      return Name.NameInCurrentColor("_N_memo_" + property, _N_MacroContexts.Get(1, ManagerClass.Instance));
    }

    static PExpr Quoted(string name)
    {
      return new PExpr.Ref(Name.NameInCurrentColor(name, _N_MacroContexts.Get(1, ManagerClass.Instance)));
    }

    static list<T> One<T>(T item)
    {
      return new list<T>.Cons(item, list<T>.Nil._N_constant_object);
    }
  }
}
