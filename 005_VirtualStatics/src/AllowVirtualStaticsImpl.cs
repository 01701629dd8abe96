/*
 * Makes static methods and properties of classes behave virtually by copying each public or
 * protected static method and property into a nested class named _N_MetaClass as an instance
 * member, and rewriting the static original to forward to a static field named Class of that type.
 * DoTransformBeforeInheritance must run first: it takes base classes out of extends lists where a
 * static class is involved and records them in each TypeBuilder's UserData under private keys.
 * DoTransform then reads those entries and processes a base type before its derived types, so a
 * derived meta class can extend the base's meta class. When the base already has a meta class, any
 * base static the derived class does not redeclare gets a forwarding wrapper, so calls made
 * through the derived class reach the derived meta class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Nemerle;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Compiler.Typedtree;
using Nemerle.Core;

/// <summary>
/// Per-type state is kept only in each TypeBuilder's UserData under the three key objects below;
/// the class holds nothing else between calls.
/// </summary>
internal static class AllowVirtualStaticsImpl
{
    /// <summary>
    /// Each key is a fresh object, so UserData entries are matched by reference identity and cannot
    /// clash with keys stored by other code.
    /// </summary>
    static AllowVirtualStaticsImpl()
    {
        baseTypeKey = new object();
        additionalBaseTypesKey = new object();
        processedMarker = new object();
    }

    /// <summary>
    /// Generated names are given this use color and context, so references such as Class and
    /// _N_MetaClass are resolved like names written in the user's type.
    /// </summary>
    private static MacroColorizer MacroColors => ManagerClass.Instance.MacroColors;

    public static void DoTransformBeforeInheritance(Typer typer)
    {
        // Only non-interface types whose parsed declaration is a class are examined; other
        // declaration kinds keep their extends lists untouched.
        var types = typer.Manager.NameTree.NamespaceTree.GetTypeBuilders(false).Where(
            t => !t.IsInterface && t.Ast is TopDeclaration.Class);
        foreach (var tb in types)
        {
            var ast = (TopDeclaration.Class)tb.Ast;
            // A class declared static is a source of meta-class bases itself, so its whole extends
            // list is moved aside further down.
            bool isMetaClass = ast.Attributes.HasFlag(NemerleModifiers.Static);
            if (!ast.t_extends.IsEmpty)
            {
                // Only the head of the extends list is bound, as the candidate base class; later
                // entries are not inspected here.
                var baseType = (FixedType.Class)typer.BindType(ast.t_extends.Head);
                var baseTypeFlags = baseType.TypeInfo.Attributes;
                // A base counts as static either by its Static flag or by being both Abstract and
                // Sealed. For example, Abstract|Sealed gives true, while Abstract alone gives
                // false.
                bool baseTypeIsMetaClass =
                    !baseTypeFlags.HasFlag(NemerleModifiers.Static) ? baseTypeFlags.HasFlag(NemerleModifiers.Abstract) && baseTypeFlags.HasFlag(NemerleModifiers.Sealed) : true;
                if (!baseType.IsInterface)
                {
                    // Read back in Process to order the work and to look for the base's
                    // _N_MetaClass; an interface head is never recorded.
                    tb.UserData.Add(baseTypeKey, baseType);
                    // Dropping the head means the compiler's own inheritance step never links a
                    // static class to a base, or any class to a static base.
                    if (isMetaClass || baseTypeIsMetaClass)
                        ast.t_extends = ast.t_extends.Tail;
                }
                // For a static class, whatever remains in the list (the interfaces, or an
                // interface head that was kept) is saved as bases for its meta class, and the
                // class itself ends up with no bases.
                if (isMetaClass)
                {
                    tb.UserData.Add(additionalBaseTypesKey, ast.t_extends);
                    ast.t_extends = list<PExpr>.Nil._N_constant_object;
                }
            }
        }
    }

    /// <summary>
    /// Every non-interface type is visited, including types that never had a base recorded; Process
    /// skips types that are already done.
    /// </summary>
    public static void DoTransform(Typer typer)
    {
        var types = typer.Manager.NameTree.NamespaceTree.GetTypeBuilders(false).Where(
            t => !t.IsInterface);
        foreach (var tb in types)
            Process(typer, tb);
    }

    /// <summary>
    /// Builds the meta class for one type: it extends the base's meta class or the saved bases,
    /// receives instance copies of the static members, and is reached through the static field
    /// Class that the rewritten originals call.
    /// </summary>
    private static void Process(Typer typer, TypeBuilder tb)
    {
        // A base type can be reached both directly from DoTransform and through recursion from a
        // derived type; this marker stops it from being processed twice.
        if (tb.UserData.Contains(processedMarker))
            return;
        // baseType may be null, which is why TypeInfo is read with the null-conditional operator.
        var baseType = (FixedType.Class)tb.UserData[baseTypeKey];
        var baseTypeInfo = baseType?.TypeInfo;
        // Processing the base first ensures its nested _N_MetaClass already exists when the
        // nested-type check below runs.
        if (baseTypeInfo is TypeBuilder baseTb)
            Process(typer, baseTb);
        // For a base compiled in this run, the check uses its declared nested types; for a base
        // from a referenced library, it looks for a nested type among the external members. For
        // any other base, or no base, the result is false.
        bool anyNestedTypeName =
            baseTypeInfo is TypeBuilder baseTypeTb
            ? baseTypeTb.DeclaredNestedTypes.Any(t => t.Name == metaClassName)
            : baseTypeInfo is LibraryReference.ExternalTypeInfo baseTypeExternalInfo &&
              baseTypeExternalInfo.GetMembers().OfType<LibraryReference.ExternalTypeInfo>().Any(
                  t => t.Name == metaClassName);
        // Static classes have a list saved under this key; other types fall back to the empty
        // list.
        var metaClassAdditionalTypes = (list<PExpr>)tb.UserData[additionalBaseTypesKey] ?? list<PExpr>.Nil._N_constant_object;
        // When the base has a meta class, Base._N_MetaClass is put first in the list, so the new
        // meta class inherits the base's instance copies and can override them.
        if (anyNestedTypeName)
        {
            var newMetaTypeRef = new PExpr.Member((PExpr)baseType.ParsedObject,
                                                  new Splicable.Name(new Name(metaClassName)));
            metaClassAdditionalTypes = new list<PExpr>.Cons(newMetaTypeRef, metaClassAdditionalTypes);
        }
        // This partial part exists only to carry the base list and is compiled at once. If the
        // list is empty, the part defined below is the only declaration of _N_MetaClass.
        if (!metaClassAdditionalTypes.IsEmpty)
        {
            var metaClassDecl = new TopDeclaration.Class(
                new Splicable.Name(new Name(metaClassName, 
                MacroColors.UseColor, MacroColors.UseContext)), 
                new AttributesAndModifiers(NemerleModifiers.Public | NemerleModifiers.New | NemerleModifiers.Partial, list<PExpr>.Nil._N_constant_object), 
                new Typarms(list<Splicable>.Nil._N_constant_object, list<Constraint>.Nil._N_constant_object), Nemerle.Compiler.Macros.QuotationChoose<PExpr>(metaClassAdditionalTypes),
                list<ClassMember>.Nil._N_constant_object); 

            tb.DefineNestedType(new ClassMember.TypeDeclaration(metaClassDecl)).Compile();

        }
        // Collected from the parsed parts before any member is added to tb, so only members
        // written by the user are copied.
        var staticMethodsAndProperties = GetStaticMethodsAndProperties(tb);
        // Second partial part with no bases and no members; the copied members are defined into
        // this builder.
        var metaClass =
            tb.DefineNestedType(new ClassMember.TypeDeclaration(
                new TopDeclaration.Class(new Splicable.Name(new Name(metaClassName, MacroColors.UseColor, MacroColors.UseContext)),
                    new AttributesAndModifiers(NemerleModifiers.Public | NemerleModifiers.New | NemerleModifiers.Partial, list<PExpr>.Nil._N_constant_object),
                    new Typarms(list<Splicable>.Nil._N_constant_object, list<Constraint>.Nil._N_constant_object), list<PExpr>.Nil._N_constant_object, list<ClassMember>.Nil._N_constant_object)));
        // Private static field Class, typed _N_MetaClass and marked new to hide a base type's
        // field of the same name. It carries the Nemerle.InternalMacros.StaticInitializer
        // attribute with the call _N_MetaClass() as its argument. Every forwarding body produced
        // here goes through this field.
        tb.Define(new ClassMember.Field(new Splicable.Name(new Name(classFieldName, 
        MacroColors.UseColor, MacroColors.UseContext)), 
        new AttributesAndModifiers(NemerleModifiers.Private | NemerleModifiers.New | NemerleModifiers.Static,
            new list<PExpr>.Cons(new PExpr.Call(new PExpr.Member(new PExpr.Member(new PExpr.Ref(Name.NameInCurrentColor("Nemerle", _N_MacroContexts.Get(1, ManagerClass.Instance))), new Splicable.Name(Name.NameInCurrentColor("InternalMacros", _N_MacroContexts.Get(2, ManagerClass.Instance)))), new Splicable.Name(Name.NameInCurrentColor("StaticInitializer", _N_MacroContexts.Get(2, ManagerClass.Instance)))),
                new list<PExpr>.Cons(new PExpr.Call(new PExpr.Ref(new Name(metaClassName, MacroColors.UseColor, MacroColors.UseContext)), list<PExpr>.Nil._N_constant_object), list<PExpr>.Nil._N_constant_object)),
            list<PExpr>.Nil._N_constant_object)),
        new PExpr.Ref(new Name(metaClassName, MacroColors.UseColor, MacroColors.UseContext))));

        // The originals are rewritten and the copies are defined before the meta class is
        // compiled.
        Process(metaClass, staticMethodsAndProperties);
        metaClass.Compile();
        // Wrappers are needed only when a base meta class exists; otherwise there is nothing
        // inherited to forward to.
        if (anyNestedTypeName)
            CopyMissingMembers(typer, baseTypeInfo, tb, staticMethodsAndProperties);
        // The value is null because only the presence of the key is checked.
        tb.UserData.Add(processedMarker, null);
    }

    /// <summary>
    /// Picks static functions and properties across all partial parts. In a static class every
    /// member counts as static. Members must be public or protected and not private, so a member
    /// with no access flag, or only internal, is left out.
    /// </summary>
    private static list<ClassMember> GetStaticMethodsAndProperties(TypeBuilder tb)
    {
        var allMembers = tb.AstParts.SelectMany(_ => _.GetMembers());
        var staticMembers = allMembers.Where(
            m => (m.Attributes.HasFlag(NemerleModifiers.Static) ||
                 tb.Attributes.HasFlag(NemerleModifiers.Static)) &&
                 !m.Attributes.HasFlag(NemerleModifiers.Private) &&
                 (m.Attributes.HasFlag(NemerleModifiers.Public) || m.Attributes.HasFlag(NemerleModifiers.Protected)) &&
                 (m is ClassMember.Function || m is ClassMember.Property)).NToList();
        return staticMembers;
    }

    /// <summary>
    /// Each function or property is defined in the meta class as its rewritten instance copy; other
    /// member kinds are skipped.
    /// </summary>
    private static void Process(TypeBuilder metaClass, list<ClassMember> members)
    {
        foreach (var member in members)
        {
            ClassMember newMember;
            switch (member)
            {
                case ClassMember.Function method:
                    newMember = Process(method);
                    break;
                case ClassMember.Property property:
                    newMember = Process(property);
                    break;
                default:
                    continue;
            }
            metaClass.Define(newMember);
        }
    }

    /// <summary>
    /// Returns the instance copy for the meta class and turns the original into a forwarder. For
    /// example, a static virtual Foo(a, b) gets the body Class.Foo(a, b), and its public virtual
    /// copy keeps the original implementation.
    /// </summary>
    private static ClassMember.Function Process(ClassMember.Function method)
    {
        // Must come before the body is replaced, because the copy is built from the original's
        // body as it stands now.
        var copyInMetaClass = CopyAndChangeAttributes(method);
        // Arguments are the original parameter names in declaration order, so the forwarding call
        // passes each parameter straight through.
        var ps =
            from p in method.header.Parameters
            select (PExpr)new PExpr.Ref(new Name(p.Name, 
            MacroColors.UseColor, MacroColors.UseContext));
        method.Body = new PExpr.Call(new PExpr.Member(new PExpr.Ref(new Name(classFieldName, 
        MacroColors.UseColor, MacroColors.UseContext)), copyInMetaClass.name), Nemerle.Compiler.Macros.QuotationChoose<PExpr>(ps.NToList()));
        // Gives the generated body the original location, so diagnostics point at the user's
        // method.
        method.Body.Location = method.Location;
        return copyInMetaClass;
    }

    /// <summary>
    /// Same split as for methods: the returned property has copied accessors for the meta class,
    /// and the original's accessors are rewritten to read and write Class.Name.
    /// </summary>
    private static ClassMember.Property Process(ClassMember.Property property)
    {
        // copyFunc also changes the flags of the original accessors through
        // CopyAndChangeAttributes.
        var newProperty = new ClassMember.Property(
            property.Location, property.name,
            new AttributesAndModifiers(property.Attributes, property.GetCustomAttributes()),
            property.returnType, property.parameters,
            copyFunc(property.getter), copyFunc(property.setter));

        // Applies the same flag changes at the property level, separately from those already
        // applied to the accessors.
        ChangeAttributes(property, newProperty);

        switch (property.getter)
        {
            case option<ClassMember.Function>.Some getter:
                var g = getter.val;
                // The original getter now just returns the meta-class property read through Class.
                g.Body = new PExpr.Member(new PExpr.Ref(new Name(classFieldName, 
                MacroColors.UseColor, MacroColors.UseContext)), newProperty.name);
                g.Body.Location = g.Location;
                break;
        }

        switch (property.setter)
        {
            case option<ClassMember.Function>.Some setter:
                var s = setter.val;
                // The first parameter of the setter header is taken as the value to assign to the
                // meta-class property.
                var paramName = s.header.Parameters.Head.Name;
                s.Body = new PExpr.Assign(new PExpr.Member(new PExpr.Ref(new Name(classFieldName, 
                MacroColors.UseColor, MacroColors.UseContext)), newProperty.name), new PExpr.Ref(new Name(paramName, 
                MacroColors.UseColor, MacroColors.UseContext)));
                s.Body.Location = s.Location;
                break;
        }

        return newProperty;
    }
    
    /// <summary>
    /// The copy shares location, name, header, implemented list and body with f. Its flags are
    /// copied into a new AttributesAndModifiers before ChangeAttributes runs, so the copy still
    /// carries f's Virtual and Override flags.
    /// </summary>
    private static ClassMember.Function CopyAndChangeAttributes(ClassMember.Function f)
    {
        var newMethod = new ClassMember.Function(f.Location, f.name,
            new AttributesAndModifiers(f.Attributes, f.GetCustomAttributes()), f.header,
            f.implemented, f.body);

        ChangeAttributes(f, newMethod);

        return newMethod;
    }

    /// <summary>
    /// Example: a protected static override member keeps protected static and gains new, while its
    /// copy becomes public override. The virtual chain therefore exists only among the meta
    /// classes.
    /// </summary>
    private static void ChangeAttributes(ClassMember originalStaticMember, ClassMember copyInMetaClass)
    {
        originalStaticMember.Attributes = originalStaticMember.Attributes & ~NemerleModifiers.Virtual;
        originalStaticMember.Attributes = originalStaticMember.Attributes & ~NemerleModifiers.Override;
        originalStaticMember.Attributes = originalStaticMember.Attributes | NemerleModifiers.New;

        copyInMetaClass.Attributes = copyInMetaClass.Attributes & ~NemerleModifiers.Static;
        copyInMetaClass.Attributes = copyInMetaClass.Attributes & ~NemerleModifiers.Protected;
        copyInMetaClass.Attributes = copyInMetaClass.Attributes | NemerleModifiers.Public;
    }

    
    /// <summary>
    /// For each base static that tb does not redeclare with the same signature, defines a static
    /// forwarder in tb that calls tb's own Class, so dispatch goes through the derived meta class.
    /// </summary>
    private static void CopyMissingMembers(Typer typer, Nemerle.Compiler.TypeInfo baseType, TypeBuilder tb, list<ClassMember> members)
    {
        // Item1 holds methods as (flags, name, return type, list of (parameter name, type)); Item2
        // holds properties as (flags, name, type, has getter, has setter).
        Tuple<IEnumerable<Tuple<NemerleModifiers, string, TypeVar, list<Tuple<string, TypeVar>>>>, IEnumerable<Tuple<NemerleModifiers, string, TypeVar, bool, bool>>>
            availableMethodsAndProperties;
        switch (baseType)
        {
            case LibraryReference.ExternalTypeInfo externalBaseType:
                availableMethodsAndProperties = GetBaseClassStaticMethodsAndProperties(externalBaseType);
                break;
            case TypeBuilder baseTb:
                availableMethodsAndProperties = GetBaseClassStaticMethodsAndProperties(typer, baseTb);
                break;
            default:
                return;
        }

        // Signatures of tb's own copied functions as name, bound return type and bound parameter
        // types, compared by tuple equality.
        var availableHeaders = new System.Collections.Generic.HashSet<Tuple<string, TypeVar, list<TypeVar>>>(
            from m in members.OfType<ClassMember.Function>()
            select m.header into h
            select Tuple.Create<string, TypeVar, list<TypeVar>>(h.Name, typer.BindType(h.ReturnType),
                h.Parameters.Select<PParameter, TypeVar>(p => typer.BindType(p.Type)).NToList()));
        foreach (var method in availableMethodsAndProperties.Item1)
        {
            var attributes = method.Item1;
            var name = method.Item2;
            var returnType = method.Item3;
            var parameters = method.Item4;
            // For example, with base Bar(int) : string and no Bar(int) : string in tb, a new
            // static Bar is defined whose body is Class.Bar(p).
            if (!availableHeaders.Contains(Tuple.Create<string, TypeVar, list<TypeVar>>(name, returnType,
                parameters.Select(p => p.Item2).NToList())))
            {
                // Parameters reuse the base's names and already bound types, wrapped as typed
                // expressions instead of parsed type names.
                var ps = parameters.Select(
                    p => new PParameter(new Splicable.Name(new Name(p.Item1, MacroColors.UseColor, MacroColors.UseContext)),
                        new AttributesAndModifiers(NemerleModifiers.None, list<PExpr>.Nil._N_constant_object),
                        (PExpr)Nemerle.Compiler.Macros.QuotationChoose<PExpr.TypedType>(new PExpr.TypedType(p.Item2))));
                var args = parameters.Select(
                    p => (PExpr)new PExpr.Ref(new Name(p.Item1, MacroColors.UseColor, MacroColors.UseContext)));
                var m = new ClassMember.Function(new Splicable.Name(new Name(name, MacroColors.UseColor, MacroColors.UseContext)),
                    new AttributesAndModifiers(NemerleModifiers.None, list<PExpr>.Nil._N_constant_object),
                    new PFunHeader(new Typarms(list<Splicable>.Nil._N_constant_object, list<Constraint>.Nil._N_constant_object),
                        new Splicable.Name(new Name(name, MacroColors.UseColor, MacroColors.UseContext)),
                        (PExpr)Nemerle.Compiler.Macros.QuotationChoose<PExpr.TypedType>(new PExpr.TypedType(returnType)),
                        Nemerle.Compiler.Macros.QuotationChoose<PParameter>(ps.NToList())),
                    list<PExpr>.Nil._N_constant_object,
                    new FunBody.Parsed(new PExpr.Sequence(new list<PExpr>.Cons(
                        new PExpr.Call(new PExpr.Member(new PExpr.Ref(new Name(classFieldName, MacroColors.UseColor, MacroColors.UseContext)),
                                new Splicable.Name(new Name(name, MacroColors.UseColor, MacroColors.UseContext))),
                            Nemerle.Compiler.Macros.QuotationChoose<PExpr>(args.NToList())),
                        list<PExpr>.Nil._N_constant_object))));

                // Adds New to the base's flags so the wrapper hides the base static of the same
                // signature.
                m.Attributes = attributes | NemerleModifiers.New;
                tb.Define(m);
            }
        }
        // Only parameterless properties of tb are compared, by name and bound type.
        var availableProperties = new System.Collections.Generic.HashSet<Tuple<string, TypeVar>>(
            from p in members.OfType<ClassMember.Property>()
            where p.parameters.IsEmpty
            select Tuple.Create<string, TypeVar>(p.Name, typer.BindType(p.returnType)));
        foreach (var property in availableMethodsAndProperties.Item2)
        {
            var attributes = property.Item1;
            var name = property.Item2;
            var returnType = property.Item3;
            var hasGetter = property.Item4;
            var hasSetter = property.Item5;
            if (!availableProperties.Contains(Tuple.Create<string, TypeVar>(name, returnType)))
            {
                var p = new ClassMember.Property(new Splicable.Name(new Name(name, MacroColors.UseColor, MacroColors.UseContext)),
                    new AttributesAndModifiers(NemerleModifiers.None, list<PExpr>.Nil._N_constant_object),
                    (PExpr)Nemerle.Compiler.Macros.QuotationChoose<PExpr.TypedType>(new PExpr.TypedType(returnType)),
                    list<PParameter>.Nil._N_constant_object,
                    new option<ClassMember.Function>.Some(new ClassMember.Function(
                        new Splicable.Name(new Name("get_" + name, -1, MacroColors.UseContext)),
                        new AttributesAndModifiers(NemerleModifiers.None, list<PExpr>.Nil._N_constant_object),
                        new PFunHeader(new Typarms(list<Splicable>.Nil._N_constant_object, list<Constraint>.Nil._N_constant_object),
                            new Splicable.Name(new Name("get_" + name, -1, MacroColors.UseContext)),
                            (PExpr)Nemerle.Compiler.Macros.QuotationChoose<PExpr.TypedType>(new PExpr.TypedType(returnType)),
                            list<PParameter>.Nil._N_constant_object),
                        list<PExpr>.Nil._N_constant_object,
                        new FunBody.Parsed(new PExpr.Sequence(new list<PExpr>.Cons(
                            new PExpr.Member(new PExpr.Ref(new Name(classFieldName, MacroColors.UseColor, MacroColors.UseContext)),
                                new Splicable.Name(new Name(name, MacroColors.UseColor, MacroColors.UseContext))),
                            list<PExpr>.Nil._N_constant_object))))),
                    new option<ClassMember.Function>.Some(new ClassMember.Function(
                        new Splicable.Name(new Name("set_" + name, -1, MacroColors.UseContext)),
                        new AttributesAndModifiers(NemerleModifiers.None, list<PExpr>.Nil._N_constant_object),
                        new PFunHeader(new Typarms(list<Splicable>.Nil._N_constant_object, list<Constraint>.Nil._N_constant_object),
                            new Splicable.Name(new Name("set_" + name, -1, MacroColors.UseContext)),
                            new PExpr.Void(),
                            new list<PParameter>.Cons(new PParameter(
                                    new Splicable.Name(Name.NameInCurrentColor("value", _N_MacroContexts.Get(1, ManagerClass.Instance))),
                                    new AttributesAndModifiers(NemerleModifiers.None, list<PExpr>.Nil._N_constant_object),
                                    (PExpr)Nemerle.Compiler.Macros.QuotationChoose<PExpr.TypedType>(new PExpr.TypedType(returnType))),
                                list<PParameter>.Nil._N_constant_object)),
                        list<PExpr>.Nil._N_constant_object,
                        new FunBody.Parsed(new PExpr.Sequence(new list<PExpr>.Cons(
                            new PExpr.Assign(new PExpr.Member(new PExpr.Ref(new Name(classFieldName, MacroColors.UseColor, MacroColors.UseContext)),
                                    new Splicable.Name(new Name(name, MacroColors.UseColor, MacroColors.UseContext))),
                                new PExpr.Ref(Name.NameInCurrentColor("value", _N_MacroContexts.Get(1, ManagerClass.Instance)))),
                            list<PExpr>.Nil._N_constant_object))))));
                // Both accessors are built first, and the ones the base property lacks are then
                // removed, so the wrapper matches its read/write shape.
                p.Attributes = attributes | NemerleModifiers.New;
                if (!hasGetter)
                    p.getter = option<ClassMember.Function>.None._N_constant_object;
                if (!hasSetter)
                    p.setter = option<ClassMember.Function>.None._N_constant_object;
                tb.Define(p);
            }
        }
    }

    private static Tuple<IEnumerable<Tuple<NemerleModifiers, string, TypeVar, list<Tuple<string, TypeVar>>>>, IEnumerable<Tuple<NemerleModifiers, string, TypeVar, bool, bool>>>
        GetBaseClassStaticMethodsAndProperties(LibraryReference.ExternalTypeInfo baseType)
    {
        // Only statics declared directly on the external base are used; anything marked private is
        // filtered out.
        var members = from m in baseType.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            where !m.IsPrivate
            select m;
        var methods = members.OfType<LibraryReference.ExternalMethodInfo>();
        var availableMethods = new Nemerle.Collections.LinkedList<LibraryReference.ExternalMethodInfo>(methods.NToList());
        // Indexers are excluded, so only parameterless properties are forwarded.
        var properties = members.OfType<LibraryReference.ExternalPropertyInfo>().Where(
            p => !p.IsIndexer).NToList();
        // Accessor methods are removed from the method list so they are forwarded only as part of
        // their property, not again as plain methods.
        foreach (var prop in properties)
        {
            availableMethods.Remove(prop.Getter);
            availableMethods.Remove(prop.Setter);
        }
        // A property's type comes from the getter's return type, or from the setter's first
        // parameter when there is no getter.
        return Tuple.Create(
            from m in availableMethods
            select Tuple.Create<NemerleModifiers, string, TypeVar, list<Tuple<string, TypeVar>>>(m.Attributes, m.Name, m.ReturnType,
                (from p in m.GetParameters()
                select Tuple.Create<string, TypeVar>(p.Name, p.Type)).NToList()),
            from p in properties
            select Tuple.Create<NemerleModifiers, string, TypeVar, bool, bool>(p.Attributes, p.Name, p.Getter?.ReturnType ?? p.Setter.Header.Parameters.Head.Type, p.Getter != null, p.Setter != null));
    }

    /// <summary>
    /// Reads the statics of a base compiled in this run straight from its parsed members, binding
    /// their types with typer. Because the base was processed first, these members already carry
    /// the flags set by ChangeAttributes.
    /// </summary>
    private static Tuple<IEnumerable<Tuple<NemerleModifiers, string, TypeVar, list<Tuple<string, TypeVar>>>>, IEnumerable<Tuple<NemerleModifiers, string, TypeVar, bool, bool>>>
        GetBaseClassStaticMethodsAndProperties(Typer typer, TypeBuilder baseType)
    {
        var staticMethodsAndProperties = GetStaticMethodsAndProperties(baseType);
        var methods = staticMethodsAndProperties.OfType<ClassMember.Function>();
        var properties = staticMethodsAndProperties.OfType<ClassMember.Property>();
        return Tuple.Create(
            methods.Select(m => Tuple.Create<NemerleModifiers, string, TypeVar, list<Tuple<string, TypeVar>>>(m.Attributes, m.Name, typer.BindType(m.header.ReturnType),
                m.header.Parameters.Select(p => Tuple.Create<string, TypeVar>(p.Name, typer.BindType(p.Type))).NToList())),
            properties.Select(p => Tuple.Create<NemerleModifiers, string, TypeVar, bool, bool>(p.Attributes, p.Name, typer.BindType(p.returnType), p.getter.HasValue, p.setter.HasValue)));
    }
    
    /// <summary>
    /// Copies an optional accessor with CopyAndChangeAttributes, which also changes the original
    /// accessor's flags; None stays None.
    /// </summary>
    private static option<ClassMember.Function> copyFunc(option<ClassMember.Function> f) =>
            f is option<ClassMember.Function>.Some some ? new option<ClassMember.Function>.Some(CopyAndChangeAttributes(some.val)) : (option<ClassMember.Function>)option<ClassMember.Function>.None._N_constant_object;

    /// <summary>
    /// Name of the nested class added to each processed type; it is also the name looked up on a
    /// base type.
    /// </summary>
    private const string metaClassName = "_N_MetaClass";
    /// <summary>
    /// Name of the static field through which all forwarding bodies reach the meta class.
    /// </summary>
    private const string classFieldName = "Class";
    /// <summary>
    /// UserData key for the bound base class recorded before inheritance.
    /// </summary>
    private static readonly object baseTypeKey;
    /// <summary>
    /// UserData key for the extends entries saved from a static class for its meta class.
    /// </summary>
    private static readonly object additionalBaseTypesKey;
    /// <summary>
    /// UserData key that marks a type as already processed.
    /// </summary>
    private static readonly object processedMarker;
}
