/*
 * Defines five compound-assignment operator macros, "*=", "/=", "<<=", ">>=" and "%=", each as its
 * own sealed IMacro class with the same shape. Each class's static constructor reads the class's
 * own MacroUsageAttribute once and keeps it in a static field, which IsInherited and Usage then
 * read; Keywords is always the shared empty list. CallTransform turns the caller's parse-tree
 * expressions, at most three of them, into Expression syntax elements in the same order.
 * SyntaxExtension pairs a null grammar element with an identity function, so the syntax list
 * passes through unchanged. Name and GetName return the same literal, as do Namespace and
 * GetNamespace, and each pair must be edited together.
 */
namespace Nemerle.Core {

  /// <summary>
  /// Macro for the "*=" operator; all of its state is static and set once, so every instance
  /// behaves the same.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public sealed class _N_operator502129287_2691Macro : Nemerle.Compiler.IMacro {

    /// <summary>
    /// Set only by the static constructor; stays null when the class carries no
    /// MacroUsageAttribute, in which case IsInherited reports false and Usage returns null.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    private static Nemerle.MacroUsageAttribute my_usage;

    /// <summary>
    /// Assigned once in the static constructor to the shared empty list, so this macro declares no
    /// keywords.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly list<string> keywords;

    /// <summary>
    /// Builds a new Location on each read from the file index of "macros\\operators.n" and two
    /// fixed numbers; the five classes differ only in the second number.
    /// </summary>
    public Nemerle.Compiler.Location Location
    {
      get
      {
        return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("macros\\operators.n"), 122, 3);
      }
    }

    #pragma warning disable 0219
    /// <summary>
    /// Looks only at attributes declared directly on this class, because inherit is false. If
    /// several MacroUsageAttribute instances came back, each would overwrite the last, so the final
    /// one in the returned array wins.
    /// </summary>
    static _N_operator502129287_2691Macro() {
      object[] usages = typeof (_N_operator502129287_2691Macro).GetCustomAttributes (false);
      foreach (object usage in usages) {
        if (usage is global::Nemerle.MacroUsageAttribute) {
          // This local shadows the static field of the same name, so the next line needs the
          // class-qualified name to write the static.
          global::Nemerle.MacroUsageAttribute my_usage = (global::Nemerle.MacroUsageAttribute) usage;
          _N_operator502129287_2691Macro.my_usage = my_usage;
        }
      }
      _N_operator502129287_2691Macro.keywords = list<string>.Nil._N_constant_object;
      }
    #pragma warning restore 0219
    /// <summary>
    /// The null check keeps this getter from throwing when no usage attribute was found.
    /// </summary>
    public bool IsInherited      { get { return my_usage != null ? my_usage.Inherited : false; } }
    public list<string> Keywords { get { return keywords; } }
    public global::Nemerle.MacroUsageAttribute Usage { get { return my_usage; } }
    /// <summary>
    /// Fixed at false for every macro in this namespace.
    /// </summary>
    public bool IsTailRecursionTransparent { get { return false; } }

    /// <summary>
    /// GetName and Name must return the same text, "*=", or lookups by either one disagree.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "*=";
    }

    public string Name {
      get {
        return "*=";
      }
    }

    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    /// <summary>
    /// Mirrors the Namespace property; both return "Nemerle.Core".
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }
    #pragma warning disable 1591

    /// <summary>
    /// Walks the input list one cell at a time, wrapping each head expression in
    /// SyntaxElement.Expression. Example: [a, b] gives res = [E(a)], then [E(b), E(a)], then rest
    /// is Nil and the loop breaks, and Rev returns [E(a), E(b)].
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform (list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      list<global::Nemerle.Compiler.Parsetree.SyntaxElement> res = list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      list<global::Nemerle.Compiler.Parsetree.PExpr> rest = trans_p;
      // The bound of three caps the output. With [a, b, c, d] the loop stops after c and returns
      // [E(a), E(b), E(c)]; d is dropped silently and no error is raised.
      for (int i = 0; i < 3; i++) {
        list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons cons = rest as list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons;
        // A non-Cons value ends the walk. Only the shared Nil instance, compared by reference,
        // counts as a normal end. Any other value raises MatchFailureException.
        if (cons == null) {
          if ((object) rest != (object) list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new MatchFailureException ();
          break;
        }
        // Prepending is constant-time but builds the list backwards, which is why the result is
        // reversed before it is returned.
        res = new list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons (new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression (cons.hd), res);
        rest = cons.tl;
      }
      return Nemerle.Collections.NList.Rev(res);
    }
    #pragma warning restore 1591

    /// <summary>
    /// The null grammar element adds no syntax of its own, and the Identity function returns the
    /// element list unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>> ());
    }

    public _N_operator502129287_2691Macro () {
    }
  }

  /// <summary>
  /// Macro for the "/=" operator, with the same structure and behaviour as the "*=" macro above;
  /// only the name and the Location number differ.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public sealed class _N_operator502129282_2693Macro : Nemerle.Compiler.IMacro {

    [global::System.Runtime.CompilerServices.SpecialName]
    private static Nemerle.MacroUsageAttribute my_usage;

    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly list<string> keywords;

    public Nemerle.Compiler.Location Location
    {
      get
      {
        return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("macros\\operators.n"), 127, 3);
      }
    }

    #pragma warning disable 0219
    /// <summary>
    /// As in every class here, this runs once before first use, so any change to the attributes on
    /// the class is seen only through the value read at that point.
    /// </summary>
    static _N_operator502129282_2693Macro() {
      object[] usages = typeof (_N_operator502129282_2693Macro).GetCustomAttributes (false);
      foreach (object usage in usages) {
        if (usage is global::Nemerle.MacroUsageAttribute) {
          global::Nemerle.MacroUsageAttribute my_usage = (global::Nemerle.MacroUsageAttribute) usage;
          _N_operator502129282_2693Macro.my_usage = my_usage;
        }
      }
      _N_operator502129282_2693Macro.keywords = list<string>.Nil._N_constant_object;
      }
    #pragma warning restore 0219
    /// <summary>
    /// Reads the cached attribute; it is false when the static constructor found none.
    /// </summary>
    public bool IsInherited      { get { return my_usage != null ? my_usage.Inherited : false; } }
    public list<string> Keywords { get { return keywords; } }
    public global::Nemerle.MacroUsageAttribute Usage { get { return my_usage; } }
    public bool IsTailRecursionTransparent { get { return false; } }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "/=";
    }

    public string Name {
      get {
        return "/=";
      }
    }

    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }
    #pragma warning disable 1591

    /// <summary>
    /// Same conversion as the "*=" macro: up to three expressions in, the same number of Expression
    /// elements out, in the original order.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform (list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      list<global::Nemerle.Compiler.Parsetree.SyntaxElement> res = list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      list<global::Nemerle.Compiler.Parsetree.PExpr> rest = trans_p;
      for (int i = 0; i < 3; i++) {
        list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons cons = rest as list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons;
        // Reaching the end of a list shorter than three is normal; only a list that is neither a
        // Cons cell nor the shared Nil instance throws.
        if (cons == null) {
          if ((object) rest != (object) list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new MatchFailureException ();
          break;
        }
        res = new list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons (new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression (cons.hd), res);
        rest = cons.tl;
      }
      // Reverses the prepended elements back into input order, so [x, y, z] yields [E(x), E(y),
      // E(z)].
      return Nemerle.Collections.NList.Rev(res);
    }
    #pragma warning restore 1591

    /// <summary>
    /// Returns no grammar element and an identity transform, leaving the syntax list as
    /// CallTransform produced it.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>> ());
    }

    public _N_operator502129282_2693Macro () {
    }
  }

  /// <summary>
  /// Macro for the "&lt;&lt;=" operator; it matches the other classes in this namespace except for
  /// its name and Location number.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public sealed class _N_operator2073895137_2695Macro : Nemerle.Compiler.IMacro {

    [global::System.Runtime.CompilerServices.SpecialName]
    private static Nemerle.MacroUsageAttribute my_usage;

    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly list<string> keywords;

    public Nemerle.Compiler.Location Location
    {
      get
      {
        return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("macros\\operators.n"), 132, 3);
      }
    }

    #pragma warning disable 0219
    /// <summary>
    /// Caches this class's MacroUsageAttribute, if any, in the static my_usage and sets the empty
    /// keyword list.
    /// </summary>
    static _N_operator2073895137_2695Macro() {
      object[] usages = typeof (_N_operator2073895137_2695Macro).GetCustomAttributes (false);
      foreach (object usage in usages) {
        if (usage is global::Nemerle.MacroUsageAttribute) {
          global::Nemerle.MacroUsageAttribute my_usage = (global::Nemerle.MacroUsageAttribute) usage;
          _N_operator2073895137_2695Macro.my_usage = my_usage;
        }
      }
      _N_operator2073895137_2695Macro.keywords = list<string>.Nil._N_constant_object;
      }
    #pragma warning restore 0219
    /// <summary>
    /// IsInherited, Keywords and Usage all read the statics set above, so their values are the same
    /// for every instance.
    /// </summary>
    public bool IsInherited      { get { return my_usage != null ? my_usage.Inherited : false; } }
    public list<string> Keywords { get { return keywords; } }
    public global::Nemerle.MacroUsageAttribute Usage { get { return my_usage; } }
    public bool IsTailRecursionTransparent { get { return false; } }

    /// <summary>
    /// Name and GetName both return "&lt;&lt;=" and must stay identical.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "<<=";
    }

    public string Name {
      get {
        return "<<=";
      }
    }

    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }
    #pragma warning disable 1591

    [global::System.Runtime.CompilerServices.SpecialName]
    public list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform (list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      list<global::Nemerle.Compiler.Parsetree.SyntaxElement> res = list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      list<global::Nemerle.Compiler.Parsetree.PExpr> rest = trans_p;
      // Takes at most three list cells; on an empty input the first pass finds Nil, breaks, and
      // the method returns an empty list.
      for (int i = 0; i < 3; i++) {
        list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons cons = rest as list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons;
        if (cons == null) {
          if ((object) rest != (object) list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new MatchFailureException ();
          break;
        }
        res = new list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons (new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression (cons.hd), res);
        rest = cons.tl;
      }
      return Nemerle.Collections.NList.Rev(res);
    }
    #pragma warning restore 1591

    [global::System.Runtime.CompilerServices.SpecialName]
    public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      // The first tuple item is null, meaning no extra grammar; the second is an identity
      // function.
      return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>> ());
    }

    public _N_operator2073895137_2695Macro () {
    }
  }

  /// <summary>
  /// Macro for the "&gt;&gt;=" operator, built the same way as the other four.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public sealed class _N_operator911095789_2697Macro : Nemerle.Compiler.IMacro {

    [global::System.Runtime.CompilerServices.SpecialName]
    private static Nemerle.MacroUsageAttribute my_usage;

    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly list<string> keywords;

    public Nemerle.Compiler.Location Location
    {
      get
      {
        return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("macros\\operators.n"), 137, 3);
      }
    }

    #pragma warning disable 0219
    /// <summary>
    /// If MacroUsageAttribute is absent, my_usage keeps its default of null and Usage returns null.
    /// </summary>
    static _N_operator911095789_2697Macro() {
      object[] usages = typeof (_N_operator911095789_2697Macro).GetCustomAttributes (false);
      foreach (object usage in usages) {
        if (usage is global::Nemerle.MacroUsageAttribute) {
          global::Nemerle.MacroUsageAttribute my_usage = (global::Nemerle.MacroUsageAttribute) usage;
          _N_operator911095789_2697Macro.my_usage = my_usage;
        }
      }
      _N_operator911095789_2697Macro.keywords = list<string>.Nil._N_constant_object;
      }
    #pragma warning restore 0219
    public bool IsInherited      { get { return my_usage != null ? my_usage.Inherited : false; } }
    public list<string> Keywords { get { return keywords; } }
    public global::Nemerle.MacroUsageAttribute Usage { get { return my_usage; } }
    public bool IsTailRecursionTransparent { get { return false; } }

    /// <summary>
    /// Must match the Name property below; both return "&gt;&gt;=".
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return ">>=";
    }

    public string Name {
      get {
        return ">>=";
      }
    }

    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }
    #pragma warning disable 1591

    [global::System.Runtime.CompilerServices.SpecialName]
    public list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform (list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      list<global::Nemerle.Compiler.Parsetree.SyntaxElement> res = list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      list<global::Nemerle.Compiler.Parsetree.PExpr> rest = trans_p;
      // Loop limit: three iterations at most; for a one-element list [a], the second pass hits Nil
      // and the method returns [E(a)].
      for (int i = 0; i < 3; i++) {
        list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons cons = rest as list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons;
        if (cons == null) {
          // The reference comparison with the Nil singleton tells a proper list end from any other
          // non-Cons value, which fails the match.
          if ((object) rest != (object) list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new MatchFailureException ();
          break;
        }
        res = new list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons (new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression (cons.hd), res);
        rest = cons.tl;
      }
      return Nemerle.Collections.NList.Rev(res);
    }
    #pragma warning restore 1591

    /// <summary>
    /// No custom grammar: the null element plus the Identity function leave the syntax list
    /// unchanged.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>> ());
    }

    public _N_operator911095789_2697Macro () {
    }
  }

  /// <summary>
  /// Macro for the "%=" operator, the last of the five and shaped exactly like the others.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public sealed class _N_operator502129272_2699Macro : Nemerle.Compiler.IMacro {

    [global::System.Runtime.CompilerServices.SpecialName]
    private static Nemerle.MacroUsageAttribute my_usage;

    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly list<string> keywords;

    public Nemerle.Compiler.Location Location
    {
      get
      {
        return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("macros\\operators.n"), 142, 3);
      }
    }

    #pragma warning disable 0219
    /// <summary>
    /// Reflection runs once here; the result is kept in a static field, so later property reads do
    /// no attribute lookup.
    /// </summary>
    static _N_operator502129272_2699Macro() {
      object[] usages = typeof (_N_operator502129272_2699Macro).GetCustomAttributes (false);
      foreach (object usage in usages) {
        if (usage is global::Nemerle.MacroUsageAttribute) {
          global::Nemerle.MacroUsageAttribute my_usage = (global::Nemerle.MacroUsageAttribute) usage;
          _N_operator502129272_2699Macro.my_usage = my_usage;
        }
      }
      // keywords is readonly, so this static-constructor assignment is its only possible write.
      _N_operator502129272_2699Macro.keywords = list<string>.Nil._N_constant_object;
      }
    #pragma warning restore 0219
    public bool IsInherited      { get { return my_usage != null ? my_usage.Inherited : false; } }
    public list<string> Keywords { get { return keywords; } }
    public global::Nemerle.MacroUsageAttribute Usage { get { return my_usage; } }
    public bool IsTailRecursionTransparent { get { return false; } }

    /// <summary>
    /// GetName and Name both return "%="; edit them together.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "%=";
    }

    public string Name {
      get {
        return "%=";
      }
    }

    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }
    #pragma warning disable 1591

    /// <summary>
    /// Converts up to three expressions into Expression elements in input order; any beyond the
    /// third are ignored.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform (list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      list<global::Nemerle.Compiler.Parsetree.SyntaxElement> res = list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      list<global::Nemerle.Compiler.Parsetree.PExpr> rest = trans_p;
      for (int i = 0; i < 3; i++) {
        list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons cons = rest as list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons;
        if (cons == null) {
          // Throws MatchFailureException for an input that is neither a Cons cell nor the shared
          // Nil instance, instead of treating it as an empty list.
          if ((object) rest != (object) list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new MatchFailureException ();
          break;
        }
        res = new list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons (new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression (cons.hd), res);
        rest = cons.tl;
      }
      // Undoes the reversal caused by prepending, so the output order matches the input order.
      return Nemerle.Collections.NList.Rev(res);
    }
    #pragma warning restore 1591

    [global::System.Runtime.CompilerServices.SpecialName]
    public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      // Same pairing as the other classes: a null grammar element and an identity function over
      // the syntax list.
      return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, list<global::Nemerle.Compiler.Parsetree.SyntaxElement>> ());
    }

    /// <summary>
    /// The instance constructor does nothing, because all state lives in the statics set by the
    /// static constructor.
    /// </summary>
    public _N_operator502129272_2699Macro () {
    }
  }

}
