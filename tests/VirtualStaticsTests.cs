/*
 * Tests the AllowVirtualStatics assembly macro through the host. The macro rewrites each static
 * member into a forwarder to a per-class _N_MetaClass object, whose instance members can be
 * virtual and overridden in derived classes. Transform runs the host on the class texts, requires
 * exit code 0, and returns the trimmed output lines. ExternalBase gives the macro an already
 * compiled base class with a nested _N_MetaClass.
 */
using System.Linq;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.VirtualStatics;
using Xunit;

namespace Macros.Tests
{
  /// <summary>A base class of a referenced assembly that already went through the macro.</summary>
  public class ExternalBase
  {
    public static int Twice (int a) { return 2 * a; }
    public static string Label { get; set; }
    /// <summary>
    /// The empty nested _N_MetaClass is what a derived class's meta class extends, as checked
    /// below.
    /// </summary>
    public class _N_MetaClass { }
  }

  public class VirtualStaticsTests
  {
    /// <summary>
    /// Foo calls the virtual static Bar, so a derived class that overrides Bar changes what Foo
    /// does through its meta class.
    /// </summary>
    const string Base = "public static class Base { public static Foo(a : int) : int { Bar(a) } protected virtual static Bar(a : int) : int { a } }";

    static string[] Transform (params string[] classes)
    {
      var (code, output) = MacroHostTests.Host (new[] { "AllowVirtualStatics" }.Concat (classes).ToArray ());
      Assert.Equal (0, code);
      return output.Split ('\n').Select (l => l.Trim ()).ToArray ();
    }

    [Fact]
    public void StaticsForwardToAnOverridableMetaClassThatDerivedClassesExtend ()
    {
      string[] lines = Transform (Base, "public class Derived : Base { protected override static Bar(a : int) : int { 2 } }");
      // Each static in Base becomes a `new static` forwarder to Class, a private static field that
      // StaticInitializer sets to a new _N_MetaClass. The original bodies move into the meta class
      // as instance members, and Bar becomes virtual. Derived gets its own Class field, a
      // forwarder for the inherited Foo, and a meta class extending Base._N_MetaClass with Bar as
      // an override.
      Assert.Equal (new[] {
        "public static class Base",
        "{",
        "public new static Foo(a : int) : int { Class.Foo(a) }",
        "protected new static Bar(a : int) : int { Class.Bar(a) }",
        "[Nemerle.InternalMacros.StaticInitializer(_N_MetaClass())] private new static Class : _N_MetaClass;",
        "public new partial class _N_MetaClass",
        "{",
        "public Foo(a : int) : int { Bar(a) }",
        "public virtual Bar(a : int) : int { a }",
        "}",
        "}",
        "public class Derived",
        "{",
        "protected new static Bar(a : int) : int { Class.Bar(a) }",
        "[Nemerle.InternalMacros.StaticInitializer(_N_MetaClass())] private new static Class : _N_MetaClass;",
        "public new static Foo(a : int) : int { Class.Foo(a) }",
        "public new partial class _N_MetaClass : Base._N_MetaClass",
        "{",
        "public override Bar(a : int) : int { 2 }",
        "}",
        "}" }, lines);
    }

    [Fact]
    public void StaticPropertyForwardsItsAccessorsAndIsCopiedWithOnlyThoseItHas ()
    {
      string[] lines = Transform ("public static class Base { public static P : int { get { 1 } } }", "public class Derived : Base { }");
      // A getter-only property gets a forwarder with only a get accessor.
      Assert.Contains ("public new static P : int { get { Class.P } }", lines);
      Assert.Contains ("public P : int { get { 1 } }", lines);
      // The inherited static property gets a forwarder in Derived as well as in Base.
      Assert.Equal (2, lines.Count (l => l == "public new static P : int { get { Class.P } }"));
    }

    [Fact]
    public void ExternalBaseWithAMetaClassIsExtendedAndItsStaticsCopied ()
    {
      string[] lines = Transform ("public class Derived : Macros.Tests.ExternalBase { public static Twice(a : int) : int { a } }");
      // An external base with a _N_MetaClass is extended just like one from the same source.
      Assert.Contains ("public new partial class _N_MetaClass : Macros.Tests.ExternalBase._N_MetaClass", lines);
      Assert.Contains ("public new static Label : string { get { Class.Label } set { Class.Label = value } }", lines);
      // Label is copied as a property with get and set, not as separate get_Label or set_Label
      // methods.
      Assert.DoesNotContain (lines, l => l.Contains ("get_Label"));
      // Twice, declared in Derived itself, gets one forwarder and is not copied again from
      // ExternalBase.
      Assert.Single (lines, l => l.StartsWith ("public new static Twice("));
    }

    [Fact]
    public void MacroGivenAnArgumentReportsItsError ()
    {
      Message.Messages.Clear ();
      IMacro macro = new AllowVirtualStatics_assembly_postscanMacro ();
      var parms = macro.CallTransform (new[] { PExprReader.ParseExpr ("x") }.NToList ());
      Assert.Throws<Recovery> (() => macro.Run (new Typer (new ManagerClass ()), parms));
      // The macro takes no arguments, so one argument is reported as an error.
      Assert.Equal ("error: macro `AllowVirtualStatics' expects following list of arguments: () got some 1 parameters [x]",
                    Assert.Single (Message.Messages));
    }
  }
}
