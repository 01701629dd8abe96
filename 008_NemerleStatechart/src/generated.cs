/*
 * Defines three compiler macros in the Nemerle.Statechart namespace: the binary operators `=.` and
 * `%??` and the keyword form obj_assign. Each class implements Nemerle.Compiler.IMacro in the same
 * way. A static constructor caches the class's MacroUsageAttribute and keyword list.
 * SyntaxExtension describes the grammar. CallTransform wraps parsed operands as SyntaxElement
 * values, and Run checks for exactly two expressions and builds the replacement expression. When
 * the arguments have the wrong shape, Run reports through Message.Error and then throws Recovery.
 */
namespace Nemerle.Statechart {
/// <summary>
/// Registers `=.` with two PExpr parameters named first and second. The last string is the usage
/// pattern, with the operator written between the two operands.
/// </summary>
[Nemerle.Internal.MacroInfoAttribute("=.", true, new string[] { "first", "second" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "first \"=.\" second")]
public sealed class _N_operator1617874543_3926Macro : Nemerle.Compiler.IMacro {
  // Set by the static constructor to a MacroUsageAttribute found on this class, or left null when
  // there is none. IsInherited and Usage both read it.
  private static Nemerle.MacroUsageAttribute my_usage;
  // Set to the empty list in the static constructor, so this operator adds no keywords.
  private static readonly Nemerle.Core.list<string> keywords;
  public _N_operator1617874543_3926Macro() {}
  // Scans this class's own custom attributes (the false argument excludes inherited ones) and
  // keeps any MacroUsageAttribute. If several match, each later one overwrites the earlier, so the
  // last in the array wins.
  static _N_operator1617874543_3926Macro() {
    int i = 0;
    object o;
    object[] attributes = ((typeof (_N_operator1617874543_3926Macro)).GetCustomAttributes(false));
    while (true) {
      // The loop ends through the break once the index reaches the array length. With zero
      // attributes it exits at once and my_usage stays null.
      if (!(i < attributes.Length)) {
      }
      else {
        o = attributes[i];
        // Uses a runtime instance test rather than a cast, so attributes of other types are
        // skipped without throwing.
        if (typeof (Nemerle.MacroUsageAttribute).IsInstanceOfType(o)) {
          _N_operator1617874543_3926Macro.my_usage = ((Nemerle.MacroUsageAttribute) o);
        }
        i = checked(i + 1);
        continue;
      }
      break;
    }
    // Runs after the scan. The list is the shared Nil instance, which the other members compare
    // against by reference.
    _N_operator1617874543_3926Macro.keywords = Nemerle.Core.list<string>.Nil._N_constant_object;
  }
  public Nemerle.Compiler.Location Location {get {
    // Points diagnostics for this macro at a fixed position in Util.n rather than at this file.
    return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("Util.n"), 28, 3);
  }
  }
  public bool IsInherited {get {
    // Returns false when no usage attribute was found, instead of dereferencing null.
    return (((object) _N_operator1617874543_3926Macro.my_usage) != null) && _N_operator1617874543_3926Macro.my_usage.@Inherited;
  }
  }
  public Nemerle.Core.list<string> Keywords {get {
    return _N_operator1617874543_3926Macro.keywords;
  }
  }
  // Returns the same text as Name. Both must match the MacroInfoAttribute name and the token in
  // SyntaxExtension.
  public string GetName() {
    return "=.";
  }
  public string Name {get {
    return "=.";
  }
  }
  public string Namespace {get {
    return "Nemerle.Statechart";
  }
  }
  public string GetNamespace() {
    return "Nemerle.Statechart";
  }
  public Nemerle.MacroUsageAttribute Usage {get {
    return _N_operator1617874543_3926Macro.my_usage;
  }
  }
  // Always false for this operator.
  public bool IsTailRecursionTransparent {get {
    return false;
  }
  }
  // Wraps each parsed PExpr in SyntaxElement.Expression and keeps the order. Conses prepend, so
  // for [a, b] res grows to [b', a'], and the final Rev gives [a', b']. An empty list gives an
  // empty result, and only the first three items are converted. A value that is neither a Cons nor
  // the shared Nil instance, such as null, raises MatchFailureException.
  public Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr> trans_p) {
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr> trans_cw;
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> res = null;
    res = Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
    if (trans_p is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
      Nemerle.Compiler.Parsetree.PExpr p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).@hd;
      trans_cw = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).@tl;
      res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
      // A second operand is present, so it is wrapped and prepended in the same way as the first.
      if (trans_cw is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
        p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@hd;
        trans_cw = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@tl;
        res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
        if (trans_cw is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
          p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@hd;
          res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
        }
        else if (((object) trans_cw) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
        }
        else {
          // Reached when the remaining tail is neither a Cons nor the Nil singleton.
          throw new Nemerle.Core.MatchFailureException();
        }
      }
      else if (((object) trans_cw) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
      }
      else {
        throw new Nemerle.Core.MatchFailureException();
      }
    }
    else if (((object) trans_p) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
    }
    else {
      throw new Nemerle.Core.MatchFailureException();
    }
    // Restores the original operand order, which Run relies on to tell first from second.
    return Nemerle.Collections.@NList.Rev(res);
  }
  // Matches only a list of exactly two Expression elements. Fewer, more, or a non-expression
  // element all fall through to the error path below.
  public Nemerle.Compiler.Parsetree.PExpr Run(Nemerle.Compiler.Typer manager, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> parms) {
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons head = parms as Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons;
    if (head != null && head.@hd is Nemerle.Compiler.Parsetree.SyntaxElement.Expression) {
      Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons tail = head.@tl as Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons;
      // Comparing the last tail by reference with the Nil singleton is what rejects a third
      // argument.
      if (tail != null && tail.@hd is Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((object) tail.@tl) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object)) {
        Nemerle.Compiler.Parsetree.PExpr first = ((Nemerle.Compiler.Parsetree.SyntaxElement.Expression) head.@hd).@body;
        Nemerle.Compiler.Parsetree.PExpr second;
        second = ((Nemerle.Compiler.Parsetree.SyntaxElement.Expression) tail.@hd).@body;
        Nemerle.Builtins.Tuple<Nemerle.Compiler.Parsetree.PExpr, Nemerle.Compiler.Parsetree.PExpr> retExpr;
        // Utils.GetRetExpr returns a pair of expressions that replace both operands. Field0
        // becomes first and Field1 becomes second.
        retExpr = Nemerle.Statechart.Utils.GetRetExpr(first, second);
        first = retExpr.Field0;
        second = retExpr.Field1;
        Nemerle.Compiler.Parsetree.PExpr.Sequence result;
        // Builds a sequence of the two returned expressions, first followed by second, each passed
        // through QuotationChoose.
        result = new Nemerle.Compiler.Parsetree.PExpr.Sequence(new Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons(Nemerle.Compiler.Macros.@QuotationChoose(first), new Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons(Nemerle.Compiler.Macros.@QuotationChoose(second), Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)));
        return result;
      }
    }
    // Error path: reports how many elements arrived and their text joined by ", " at the default
    // location, then throws Recovery to abandon this expansion.
    int count;
    string text;
    count = parms.Length;
    text = parms.ToString(", ");
    Nemerle.Compiler.Message.@Error(Nemerle.Compiler.Location.@Default, "macro `=.\' expects following list of arguments: (PExpr, PExpr) got some " + count.ToString() + " parameters [" + text + "]");
    throw new Nemerle.Compiler.Recovery();
  }
  // Grammar chain: an expression, the operator token "=.", then another expression, with
  // Expression(null) ending the chain. The Identity function hands the parsed elements to
  // CallTransform's output unchanged.
  public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
    return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>>(new Nemerle.Compiler.GrammarElement.Expression(new Nemerle.Compiler.GrammarElement.Operator(new Nemerle.Compiler.GrammarElement.Expression(null), "=.")), new Nemerle.Utility.Identity<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>());
  }
}
/// <summary>
/// Registers `%??` with the same two-operand shape as `=.`. Only the rewrite in Run differs.
/// </summary>
[Nemerle.Internal.MacroInfoAttribute("%??", true, new string[] { "first", "second" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "first \"%??\" second")]
public sealed class _N_operator_654988927_3928Macro : Nemerle.Compiler.IMacro {
  // Filled by the static constructor's attribute scan, with the same null-when-absent rule as the
  // `=.` macro.
  private static Nemerle.MacroUsageAttribute my_usage;
  private static readonly Nemerle.Core.list<string> keywords;
  public _N_operator_654988927_3928Macro() {}
  // Same attribute scan as the `=.` macro, applied to this class's own attributes, and again the
  // last MacroUsageAttribute found wins.
  static _N_operator_654988927_3928Macro() {
    int i = 0;
    object o;
    object[] attributes = ((typeof (_N_operator_654988927_3928Macro)).GetCustomAttributes(false));
    while (true) {
      if (!(i < attributes.Length)) {
      }
      else {
        o = attributes[i];
        if (typeof (Nemerle.MacroUsageAttribute).IsInstanceOfType(o)) {
          _N_operator_654988927_3928Macro.my_usage = ((Nemerle.MacroUsageAttribute) o);
        }
        i = checked(i + 1);
        continue;
      }
      break;
    }
    // No keywords for this operator either.
    _N_operator_654988927_3928Macro.keywords = Nemerle.Core.list<string>.Nil._N_constant_object;
  }
  public Nemerle.Compiler.Location Location {get {
    // Uses a different position in Util.n from the `=.` macro, so diagnostics for the two
    // operators point to separate places.
    return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("Util.n"), 38, 3);
  }
  }
  public bool IsInherited {get {
    // Null-guarded in the same way, so a class with no usage attribute reports false.
    return (((object) _N_operator_654988927_3928Macro.my_usage) != null) && _N_operator_654988927_3928Macro.my_usage.@Inherited;
  }
  }
  public Nemerle.Core.list<string> Keywords {get {
    return _N_operator_654988927_3928Macro.keywords;
  }
  }
  // Must agree with Name, the attribute name and the token passed to GrammarElement.Operator.
  public string GetName() {
    return "%??";
  }
  public string Name {get {
    return "%??";
  }
  }
  public string Namespace {get {
    return "Nemerle.Statechart";
  }
  }
  public string GetNamespace() {
    return "Nemerle.Statechart";
  }
  public Nemerle.MacroUsageAttribute Usage {get {
    return _N_operator_654988927_3928Macro.my_usage;
  }
  }
  public bool IsTailRecursionTransparent {get {
    return false;
  }
  }
  // Same conversion as for `=.`: order is restored by Rev, at most three operands are wrapped, and
  // a non-list value raises MatchFailureException.
  public Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr> trans_p) {
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr> trans_cw;
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> res = null;
    res = Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
    if (trans_p is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
      Nemerle.Compiler.Parsetree.PExpr p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).@hd;
      trans_cw = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).@tl;
      res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
      if (trans_cw is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
        p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@hd;
        trans_cw = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@tl;
        res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
        if (trans_cw is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
          p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@hd;
          res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
        }
        else if (((object) trans_cw) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
        }
        else {
          // Thrown when the tail after two operands is neither a Cons nor the Nil singleton.
          throw new Nemerle.Core.MatchFailureException();
        }
      }
      else if (((object) trans_cw) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
      }
      else {
        throw new Nemerle.Core.MatchFailureException();
      }
    }
    else if (((object) trans_p) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
    }
    else {
      throw new Nemerle.Core.MatchFailureException();
    }
    // Reverses the accumulated list so the left operand comes first again.
    return Nemerle.Collections.@NList.Rev(res);
  }
  // Requires exactly two Expression elements. Any other shape ends in the error report and
  // Recovery.
  public Nemerle.Compiler.Parsetree.PExpr Run(Nemerle.Compiler.Typer manager, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> parms) {
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons head = parms as Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons;
    if (head != null && head.@hd is Nemerle.Compiler.Parsetree.SyntaxElement.Expression) {
      Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons tail = head.@tl as Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons;
      // The reference check against Nil rejects lists longer than two.
      if (tail != null && tail.@hd is Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((object) tail.@tl) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object)) {
        Nemerle.Compiler.Parsetree.PExpr first = ((Nemerle.Compiler.Parsetree.SyntaxElement.Expression) head.@hd).@body;
        Nemerle.Compiler.Parsetree.PExpr second;
        second = ((Nemerle.Compiler.Parsetree.SyntaxElement.Expression) tail.@hd).@body;
        Nemerle.Compiler.Parsetree.PExpr.Call result;
        // Rewrites `a %?? b` into the call `a.WithDefault(b)`. The member name is made with
        // NameInCurrentColor using a context from _N_MacroContexts, not as a plain identifier, and
        // the argument list holds only the second operand.
        result = new Nemerle.Compiler.Parsetree.PExpr.Call(new Nemerle.Compiler.Parsetree.PExpr.Member(Nemerle.Compiler.Macros.@QuotationChoose(first), new Nemerle.Compiler.Parsetree.Splicable.Name(Nemerle.Compiler.Parsetree.Name.@NameInCurrentColor("WithDefault", global::_N_MacroContexts.Get(2, Nemerle.Compiler.ManagerClass.Instance)))), new Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons(Nemerle.Compiler.Macros.@QuotationChoose(second), Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object));
        return result;
      }
    }
    // Error path for a malformed operand list: it reports the count and the joined text, then
    // throws Recovery.
    int count;
    string text;
    count = parms.Length;
    text = parms.ToString(", ");
    Nemerle.Compiler.Message.@Error(Nemerle.Compiler.Location.@Default, "macro `%??\' expects following list of arguments: (PExpr, PExpr) got some " + count.ToString() + " parameters [" + text + "]");
    throw new Nemerle.Compiler.Recovery();
  }
  public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
    // Same operator grammar as `=.`, with the token "%??" between two expressions, and the same
    // Identity pass-through.
    return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>>(new Nemerle.Compiler.GrammarElement.Expression(new Nemerle.Compiler.GrammarElement.Operator(new Nemerle.Compiler.GrammarElement.Expression(null), "%??")), new Nemerle.Utility.Identity<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>());
  }
}
/// <summary>
/// Registers obj_assign as a keyword macro with parameters obj and expr. Its usage is the keyword,
/// obj in parentheses, and then expr.
/// </summary>
[Nemerle.Internal.MacroInfoAttribute("obj_assign", true, new string[] { "obj", "expr" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "\"obj_assign\" \"(\" obj \")\" expr")]
public sealed class obj_assignMacro : Nemerle.Compiler.IMacro {
  // Holds a MacroUsageAttribute from this class, or null if the scan finds none.
  private static Nemerle.MacroUsageAttribute my_usage;
  // Unlike the operator macros, this list is non-empty.
  private static readonly Nemerle.Core.list<string> keywords;
  public obj_assignMacro() {}
  // Same attribute scan as the operator macros. Only the keyword setup at the end differs.
  static obj_assignMacro() {
    int i = 0;
    object o;
    object[] attributes = ((typeof (obj_assignMacro)).GetCustomAttributes(false));
    while (true) {
      if (!(i < attributes.Length)) {
      }
      else {
        o = attributes[i];
        if (typeof (Nemerle.MacroUsageAttribute).IsInstanceOfType(o)) {
          obj_assignMacro.my_usage = ((Nemerle.MacroUsageAttribute) o);
        }
        i = checked(i + 1);
        continue;
      }
      break;
    }
    // Lists "obj_assign" as this macro's single keyword, matching the Keyword grammar element in
    // SyntaxExtension.
    obj_assignMacro.keywords = new Nemerle.Core.list<string>.Cons("obj_assign", Nemerle.Core.list<string>.Nil._N_constant_object);
  }
  public Nemerle.Compiler.Location Location {get {
    // Fixed position in Util.n that diagnostics for obj_assign refer to.
    return new Nemerle.Compiler.Location(Nemerle.Compiler.Location.GetFileIndex("Util.n"), 44, 3);
  }
  }
  public bool IsInherited {get {
    // Null-guarded read of the Inherited flag, so it is false when no usage attribute was found.
    return (((object) obj_assignMacro.my_usage) != null) && obj_assignMacro.my_usage.@Inherited;
  }
  }
  public Nemerle.Core.list<string> Keywords {get {
    return obj_assignMacro.keywords;
  }
  }
  // Kept equal to Name, the keyword list entry and the keyword in SyntaxExtension.
  public string GetName() {
    return "obj_assign";
  }
  public string Name {get {
    return "obj_assign";
  }
  }
  public string Namespace {get {
    return "Nemerle.Statechart";
  }
  }
  public string GetNamespace() {
    return "Nemerle.Statechart";
  }
  public Nemerle.MacroUsageAttribute Usage {get {
    return obj_assignMacro.my_usage;
  }
  }
  public bool IsTailRecursionTransparent {get {
    return false;
  }
  }
  // Same wrapping of parsed operands as the operator macros. Here the first element is obj and the
  // second is expr, and their order is preserved by the final Rev.
  public Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr> trans_p) {
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr> trans_cw;
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> res = null;
    res = Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
    if (trans_p is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
      Nemerle.Compiler.Parsetree.PExpr p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).@hd;
      trans_cw = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).@tl;
      res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
      if (trans_cw is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
        p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@hd;
        trans_cw = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@tl;
        res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
        if (trans_cw is Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) {
          p = ((Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_cw).@hd;
          res = new Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new Nemerle.Compiler.Parsetree.SyntaxElement.Expression(p), res);
        }
        else if (((object) trans_cw) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
        }
        else {
          // Raised only when a tail is neither a Cons nor the Nil singleton.
          throw new Nemerle.Core.MatchFailureException();
        }
      }
      else if (((object) trans_cw) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
      }
      else {
        throw new Nemerle.Core.MatchFailureException();
      }
    }
    else if (((object) trans_p) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)) {
    }
    else {
      throw new Nemerle.Core.MatchFailureException();
    }
    // Reverses so obj comes before expr, which Run relies on.
    return Nemerle.Collections.@NList.Rev(res);
  }
  // Accepts exactly two Expression elements, taken in order as obj and expr.
  public Nemerle.Compiler.Parsetree.PExpr Run(Nemerle.Compiler.Typer manager, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement> parms) {
    Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons head = parms as Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons;
    if (head != null && head.@hd is Nemerle.Compiler.Parsetree.SyntaxElement.Expression) {
      Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons tail = head.@tl as Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Cons;
      // The last tail must be the Nil singleton, so a third element fails the match.
      if (tail != null && tail.@hd is Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((object) tail.@tl) == ((object) Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object)) {
        Nemerle.Compiler.Parsetree.PExpr obj = ((Nemerle.Compiler.Parsetree.SyntaxElement.Expression) head.@hd).@body;
        Nemerle.Compiler.Parsetree.PExpr expr;
        expr = ((Nemerle.Compiler.Parsetree.SyntaxElement.Expression) tail.@hd).@body;
        Nemerle.Compiler.Parsetree.PExpr result;
        // Utils.CreateAssign does all of the rewriting. This method only checks the argument shape
        // and unpacks obj and expr.
        result = Nemerle.Statechart.Utils.CreateAssign(obj, expr);
        return result;
      }
    }
    // Reached when the arguments are not two expressions: it reports the count and the joined
    // text, then throws Recovery.
    int count;
    string text;
    count = parms.Length;
    text = parms.ToString(", ");
    Nemerle.Compiler.Message.@Error(Nemerle.Compiler.Location.@Default, "macro `obj_assign\' expects following list of arguments: (PExpr, PExpr) got some " + count.ToString() + " parameters [" + text + "]");
    throw new Nemerle.Compiler.Recovery();
  }
  public Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
    // Read from the outside in, the grammar is the keyword "obj_assign", the token "(", an
    // expression (obj), the token ")", and a trailing expression (expr). This matches the usage
    // string in the attribute.
    return new Nemerle.Builtins.Tuple<Nemerle.Compiler.GrammarElement, Nemerle.Builtins.Function<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>>(new Nemerle.Compiler.GrammarElement.Keyword(new Nemerle.Compiler.GrammarElement.Operator(new Nemerle.Compiler.GrammarElement.Expression(new Nemerle.Compiler.GrammarElement.Operator(new Nemerle.Compiler.GrammarElement.Expression(null), ")")), "("), "obj_assign"), new Nemerle.Utility.Identity<Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>, Nemerle.Core.list<Nemerle.Compiler.Parsetree.SyntaxElement>>());
  }
}
}
