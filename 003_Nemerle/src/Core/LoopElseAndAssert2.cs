/*
 * Describes four compiler macros to the Nemerle compiler through the IMacro interface: assert2 and
 * the loop forms WhileElse, ForElse and ForeachElse. Each class reads its own MacroUsageAttribute
 * once in a static constructor and keeps it, along with a fixed keyword list, in static fields
 * that the instance properties then return. Name, namespace and location are fixed values.
 * CallTransform wraps each leading PExpr of its argument in a SyntaxElement.Expression and keeps
 * the input order. SyntaxExtension pairs a grammar chain with an Identity function object;
 * assert2's grammar chain is null. No state is shared between the classes.
 */
namespace Nemerle.Core {
  /// <summary>
  /// Macro descriptor for "assert2". Its keyword list is empty, its grammar element is null, and
  /// its CallTransform reads at most three expressions.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  public sealed class _N_operator67864986_2578Macro : global::Nemerle.Compiler.IMacro {
    /// <summary>
    /// Holds the MacroUsageAttribute found by the static constructor, or null when the type carries
    /// none. IsInherited and Usage read it, and IsInherited maps null to false.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    private static global::Nemerle.MacroUsageAttribute my_usage;
    /// <summary>
    /// Assigned only in the static constructor, so every instance returns the same list object from
    /// Keywords.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly global::Nemerle.Core.list<string> keywords;
    static _N_operator67864986_2578Macro() {
      // GetCustomAttributes(false) returns only attributes declared on this type itself. Each
      // match overwrites my_usage, so if several MacroUsageAttribute instances came back, the last
      // one seen is kept. If none match, the field keeps its default of null.
      foreach (object attribute in typeof (_N_operator67864986_2578Macro).GetCustomAttributes(false))
        if (attribute is global::Nemerle.MacroUsageAttribute)
          my_usage = (global::Nemerle.MacroUsageAttribute) attribute;
      // Uses the shared empty-list singleton, which fits the null grammar returned by
      // SyntaxExtension: this macro adds no keywords of its own.
      keywords = global::Nemerle.Core.list<string>.Nil._N_constant_object;
    }
    public global::Nemerle.Compiler.Location Location {
      get {
        // Builds a new Location on every read, from the index that Location.GetFileIndex returns
        // for the path plus two fixed integers. Callers get a fresh value each time, not a cached
        // one.
        return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex(@"macros\assertions.n"), 51, 3);
      }
    }

    /// <summary>
    /// The constructor does no work because all data lives in static fields that the static
    /// constructor fills in before first use.
    /// </summary>
    public _N_operator67864986_2578Macro() {
    }

    public bool IsInherited {
      get {
        // The null check lets a type with no MacroUsageAttribute report false instead of throwing
        // on my_usage.Inherited.
        return my_usage == null? false : my_usage.Inherited;
      }
    }

    public global::Nemerle.Core.list<string> Keywords {
      get {
        return keywords;
      }
    }

    public global::Nemerle.MacroUsageAttribute Usage {
      get {
        return my_usage;
      }
    }

    /// <summary>
    /// A fixed false for this macro. No input changes it.
    /// </summary>
    public bool IsTailRecursionTransparent {
      get {
        return false;
      }
    }

    /// <summary>
    /// GetName and the Name property return the same literal. If the name is changed in one place
    /// and not the other, the two report different names.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "assert2";
    }

    public string Name {
      get {
        return "assert2";
      }
    }

    /// <summary>
    /// Namespace and GetNamespace both return the same literal and must be kept in step the same
    /// way as Name and GetName.
    /// </summary>
    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }

    /// <summary>
    /// Turns the argument list into a SyntaxElement list of the same order, wrapping each PExpr in
    /// SyntaxElement.Expression. An empty list, meaning the shared Nil object, gives an empty
    /// result. A list or tail that is neither a Cons nor that exact Nil object (null, for example)
    /// throws MatchFailureException. At most three leading elements are read.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t0;
      // Starts from the shared empty list so that an empty input falls straight through to the
      // final Rev and returns an empty list.
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> result = null;
      result = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>) global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      // Each nested level tests the remaining tail for Cons. On failure, the matching else branch
      // accepts only the Nil singleton, compared by reference, and throws MatchFailureException
      // for anything else.
      if (trans_p is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
        global::Nemerle.Compiler.Parsetree.PExpr expr;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t1;
        // hd is the element being wrapped now and tl is the rest, which the next level checks.
        expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).hd;
        pat_tmp_t0 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).tl;
        // Prepends, so result holds the wrapped elements newest first. The Rev at the end undoes
        // this.
        result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
        (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
        if (pat_tmp_t0 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
          expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).hd;
          pat_tmp_t1 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).tl;
          result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
          (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
          // Third and last level. Only the head is taken here and wrapped like the earlier two.
          if (pat_tmp_t1 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
            expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t1).hd;
            result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
            (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
          } else if ((object) pat_tmp_t1 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new global::Nemerle.Core.MatchFailureException();
        } else if ((object) pat_tmp_t0 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
          throw new global::Nemerle.Core.MatchFailureException();
      } else if ((object) trans_p != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
        throw new global::Nemerle.Core.MatchFailureException();
      // Reverses the prepended list back into input order. For input [a, b], result is
      // [Expression(b), Expression(a)] before this call and [Expression(a), Expression(b)] after
      // it.
      return global::Nemerle.Collections.NList.Rev<global::Nemerle.Compiler.Parsetree.SyntaxElement>(result);
    }

    /// <summary>
    /// Returns a null grammar element, so this macro declares no syntax of its own, paired with an
    /// Identity function object typed from SyntaxElement list to SyntaxElement list.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>,global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      // Tuple order is grammar first, then the function applied to the parsed SyntaxElement list.
      return new global::Nemerle.Builtins.Tuple<
        global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, 
        new global::Nemerle.Utility.Identity<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>());
    }
  }

  /// <summary>
  /// Macro descriptor for "WhileElse". Its keywords are "while" and "else", its grammar reads while
  /// ( expression ) expression else expression, and its CallTransform reads at most four
  /// expressions.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  public sealed class WhileElseMacro : global::Nemerle.Compiler.IMacro {
    [global::System.Runtime.CompilerServices.SpecialName]
    private static global::Nemerle.MacroUsageAttribute my_usage;
    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly global::Nemerle.Core.list<string> keywords;
    /// <summary>
    /// Same attribute scan as the other descriptors: attributes declared on this type only, last
    /// matching MacroUsageAttribute kept, null if none.
    /// </summary>
    static WhileElseMacro() {
      foreach (object attribute in typeof (WhileElseMacro).GetCustomAttributes(false))
        if (attribute is global::Nemerle.MacroUsageAttribute)
          my_usage = (global::Nemerle.MacroUsageAttribute) attribute;
      // Builds the two-element list ["while", "else"] by consing onto the shared Nil. The order of
      // elements follows the nesting of the Cons calls.
      keywords = new global::Nemerle.Core.list<string>.Cons(@"while", 
      (global::Nemerle.Core.list<string>) new global::Nemerle.Core.list<string>.Cons(@"else", 
      global::Nemerle.Core.list<string>.Nil._N_constant_object));
    }
    public global::Nemerle.Compiler.Location Location {
      get {
        // A new Location on each read, built from the file index for the path and two fixed
        // integers.
        return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex(@"macros\core.n"), 217, 3);
      }
    }

    /// <summary>
    /// Has no instance state, so any instance behaves the same as any other.
    /// </summary>
    public WhileElseMacro() {
    }

    public bool IsInherited {
      get {
        // Returns false rather than throwing when the type has no MacroUsageAttribute.
        return my_usage == null? false : my_usage.Inherited;
      }
    }

    public global::Nemerle.Core.list<string> Keywords {
      get {
        return keywords;
      }
    }

    public global::Nemerle.MacroUsageAttribute Usage {
      get {
        return my_usage;
      }
    }

    /// <summary>
    /// A fixed false for this macro as well.
    /// </summary>
    public bool IsTailRecursionTransparent {
      get {
        return false;
      }
    }

    /// <summary>
    /// Must stay equal to the literal returned by Name.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "WhileElse";
    }

    public string Name {
      get {
        return "WhileElse";
      }
    }

    /// <summary>
    /// Must stay equal to the literal returned by GetNamespace.
    /// </summary>
    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }

    /// <summary>
    /// Same scheme as the other CallTransform methods, with one more nesting level: up to four
    /// leading PExprs are each wrapped in SyntaxElement.Expression in input order. An empty input
    /// returns an empty list. A tail at the first three levels that is neither Cons nor the Nil
    /// singleton throws MatchFailureException.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t0;
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> result = null;
      // The accumulator starts as the shared empty list, and every later step prepends to it.
      result = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>) global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      // Matches the first element. The else branch here takes the empty input, by reference to
      // Nil, as a valid zero-element result.
      if (trans_p is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
        global::Nemerle.Compiler.Parsetree.PExpr expr;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t1;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t2;
        expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).hd;
        pat_tmp_t0 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).tl;
        result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
        (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
        // Second level. pat_tmp_t0 is the tail left after the first element.
        if (pat_tmp_t0 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
          expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).hd;
          pat_tmp_t1 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).tl;
          result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
          (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
          // Third level, reached only when at least three elements are present.
          if (pat_tmp_t1 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
            expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t1).hd;
            pat_tmp_t2 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t1).tl;
            result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
            (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
            // Fourth level. Only its head is wrapped.
            if (pat_tmp_t2 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
              expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t2).hd;
              result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
              (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
            } else if ((object) pat_tmp_t2 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
              throw new global::Nemerle.Core.MatchFailureException();
          } else if ((object) pat_tmp_t1 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new global::Nemerle.Core.MatchFailureException();
        } else if ((object) pat_tmp_t0 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
          throw new global::Nemerle.Core.MatchFailureException();
      } else if ((object) trans_p != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
        throw new global::Nemerle.Core.MatchFailureException();
      // Restores input order. For the three parts of while (c) b else e, input [c, b, e] gives
      // result [Expression(e), Expression(b), Expression(c)] before reversal and [Expression(c),
      // Expression(b), Expression(e)] after it.
      return global::Nemerle.Collections.NList.Rev<global::Nemerle.Compiler.Parsetree.SyntaxElement>(result);
    }

    /// <summary>
    /// Returns the grammar chain the parser follows, paired with an Identity function object over
    /// SyntaxElement lists.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>,global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      // Each Keyword or Operator takes the rest of the chain first and its token string second, so
      // reading from the outside inward gives "while", "(", expression, ")", expression, "else",
      // expression. The innermost Expression(null) has nothing after it, which ends the chain.
      return new global::Nemerle.Builtins.Tuple<
        global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(new global::Nemerle.Compiler.GrammarElement.Keyword(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Expression(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Expression(new global::Nemerle.Compiler.GrammarElement.Keyword(new global::Nemerle.Compiler.GrammarElement.Expression(null), @"else")), @")")), @"("), @"while"), 
        new global::Nemerle.Utility.Identity<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>());
    }
  }

  /// <summary>
  /// Macro descriptor for "ForElse". Its keywords are "for" and "else", its grammar allows three
  /// optional expressions inside the parentheses, and its CallTransform reads at most six
  /// expressions.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  public sealed class ForElseMacro : global::Nemerle.Compiler.IMacro {
    [global::System.Runtime.CompilerServices.SpecialName]
    private static global::Nemerle.MacroUsageAttribute my_usage;
    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly global::Nemerle.Core.list<string> keywords;
    /// <summary>
    /// Same attribute scan as the other classes: only attributes declared on this type are checked,
    /// the last MacroUsageAttribute wins, and none leaves null.
    /// </summary>
    static ForElseMacro() {
      foreach (object attribute in typeof (ForElseMacro).GetCustomAttributes(false))
        if (attribute is global::Nemerle.MacroUsageAttribute)
          my_usage = (global::Nemerle.MacroUsageAttribute) attribute;
      // Two-element keyword list ["for", "else"], consed onto the shared Nil.
      keywords = new global::Nemerle.Core.list<string>.Cons(@"for", 
      (global::Nemerle.Core.list<string>) new global::Nemerle.Core.list<string>.Cons(@"else", 
      global::Nemerle.Core.list<string>.Nil._N_constant_object));
    }
    public global::Nemerle.Compiler.Location Location {
      get {
        // A fresh Location per read, built from the file index for the path and two fixed
        // integers.
        return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex(@"macros\core.n"), 299, 3);
      }
    }

    public ForElseMacro() {
    }

    public bool IsInherited {
      get {
        // A null usage means not inherited, which avoids dereferencing a missing attribute.
        return my_usage == null? false : my_usage.Inherited;
      }
    }

    public global::Nemerle.Core.list<string> Keywords {
      get {
        return keywords;
      }
    }

    public global::Nemerle.MacroUsageAttribute Usage {
      get {
        return my_usage;
      }
    }

    public bool IsTailRecursionTransparent {
      get {
        return false;
      }
    }

    /// <summary>
    /// GetName and Name share the literal "ForElse" and must change together.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "ForElse";
    }

    public string Name {
      get {
        return "ForElse";
      }
    }

    /// <summary>
    /// Namespace and GetNamespace share one literal.
    /// </summary>
    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }

    /// <summary>
    /// The deepest of the four transforms, nesting six levels. Each leading PExpr is wrapped in
    /// SyntaxElement.Expression in input order. Lengths from zero to six go through without a
    /// throw. At any of the first five tails, a value that is neither Cons nor the Nil singleton
    /// throws MatchFailureException.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t0;
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> result = null;
      // Empty accumulator. A zero-length input returns this after Rev.
      result = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>) global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      // First level. A null trans_p fails the Cons test and then the reference comparison with
      // Nil, so it throws MatchFailureException.
      if (trans_p is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
        global::Nemerle.Compiler.Parsetree.PExpr expr;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t1;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t2;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t3;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t4;
        expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).hd;
        pat_tmp_t0 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).tl;
        result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
        (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
        if (pat_tmp_t0 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
          expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).hd;
          pat_tmp_t1 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).tl;
          result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
          (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
          // Third level, reached when at least three elements are present.
          if (pat_tmp_t1 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
            expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t1).hd;
            pat_tmp_t2 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t1).tl;
            result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
            (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
            if (pat_tmp_t2 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
              expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t2).hd;
              pat_tmp_t3 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t2).tl;
              result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
              (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
              // Fifth level. Its tail goes in pat_tmp_t4 for the last check.
              if (pat_tmp_t3 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
                expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t3).hd;
                pat_tmp_t4 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t3).tl;
                result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
                (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
                // Sixth level. Only the head is wrapped here.
                if (pat_tmp_t4 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
                  expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t4).hd;
                  result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
                  (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
                } else if ((object) pat_tmp_t4 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
                  throw new global::Nemerle.Core.MatchFailureException();
              } else if ((object) pat_tmp_t3 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
                throw new global::Nemerle.Core.MatchFailureException();
            } else if ((object) pat_tmp_t2 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
              throw new global::Nemerle.Core.MatchFailureException();
          } else if ((object) pat_tmp_t1 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new global::Nemerle.Core.MatchFailureException();
        } else if ((object) pat_tmp_t0 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
          throw new global::Nemerle.Core.MatchFailureException();
      } else if ((object) trans_p != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
        throw new global::Nemerle.Core.MatchFailureException();
      // Reverses the newest-first accumulator. For input [i, c, s, b, e], the list before this
      // call is [e, s... wait order] — rather: it is [Expression(e), Expression(b), Expression(s),
      // Expression(c), Expression(i)], and after reversal it is [Expression(i), Expression(c),
      // Expression(s), Expression(b), Expression(e)].
      return global::Nemerle.Collections.NList.Rev<global::Nemerle.Compiler.Parsetree.SyntaxElement>(result);
    }

    /// <summary>
    /// Grammar chain for the for-else form, paired with an Identity function object over
    /// SyntaxElement lists.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>,global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      // Optional takes its continuation first and its optional body, an Expression(null), second.
      // Reading from the outside in: "for", "(", optional expression, ";", optional expression,
      // ";", optional expression, ")", expression, "else", expression. That gives five expression
      // slots, three of them optional.
      return new global::Nemerle.Builtins.Tuple<
        global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(new global::Nemerle.Compiler.GrammarElement.Keyword(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Optional(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Optional(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Optional(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Expression(new global::Nemerle.Compiler.GrammarElement.Keyword(new global::Nemerle.Compiler.GrammarElement.Expression(null), @"else")), @")"), 
        new global::Nemerle.Compiler.GrammarElement.Expression(null)), @";"), 
        new global::Nemerle.Compiler.GrammarElement.Expression(null)), @";"), 
        new global::Nemerle.Compiler.GrammarElement.Expression(null)), @"("), @"for"), 
        new global::Nemerle.Utility.Identity<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>());
    }
  }

  /// <summary>
  /// Macro descriptor for "ForeachElse". Its keywords are "foreach" and "else", its grammar reads
  /// foreach ( expression ) expression else expression, and its CallTransform reads at most four
  /// expressions.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  public sealed class ForeachElseMacro : global::Nemerle.Compiler.IMacro {
    [global::System.Runtime.CompilerServices.SpecialName]
    private static global::Nemerle.MacroUsageAttribute my_usage;
    [global::System.Runtime.CompilerServices.SpecialName]
    private static readonly global::Nemerle.Core.list<string> keywords;
    /// <summary>
    /// Reads this type's own attributes once. The last MacroUsageAttribute seen is stored, and the
    /// field stays null if there is none.
    /// </summary>
    static ForeachElseMacro() {
      foreach (object attribute in typeof (ForeachElseMacro).GetCustomAttributes(false))
        if (attribute is global::Nemerle.MacroUsageAttribute)
          my_usage = (global::Nemerle.MacroUsageAttribute) attribute;
      // Keyword list ["foreach", "else"] built onto the shared empty list.
      keywords = new global::Nemerle.Core.list<string>.Cons(@"foreach", 
      (global::Nemerle.Core.list<string>) new global::Nemerle.Core.list<string>.Cons(@"else", 
      global::Nemerle.Core.list<string>.Nil._N_constant_object));
    }
    public global::Nemerle.Compiler.Location Location {
      get {
        // A new Location on every read, from the file index for the path plus two fixed integers.
        return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex(@"macros\core.n"), 777, 3);
      }
    }

    public ForeachElseMacro() {
    }

    public bool IsInherited {
      get {
        // Falls back to false when no usage attribute was found.
        return my_usage == null? false : my_usage.Inherited;
      }
    }

    public global::Nemerle.Core.list<string> Keywords {
      get {
        return keywords;
      }
    }

    public global::Nemerle.MacroUsageAttribute Usage {
      get {
        return my_usage;
      }
    }

    public bool IsTailRecursionTransparent {
      get {
        return false;
      }
    }

    /// <summary>
    /// The literal here and in Name must match.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetName() {
      return "ForeachElse";
    }

    public string Name {
      get {
        return "ForeachElse";
      }
    }

    /// <summary>
    /// The literal here and in GetNamespace must match.
    /// </summary>
    public string Namespace {
      get {
        return "Nemerle.Core";
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public string GetNamespace() {
      return "Nemerle.Core";
    }

    /// <summary>
    /// Wraps up to four leading PExprs in SyntaxElement.Expression and keeps their order. An empty
    /// input gives an empty list. A tail at the first three levels that is neither Cons nor the Nil
    /// singleton throws MatchFailureException.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p) {
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t0;
      global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> result = null;
      // The accumulator begins as the shared empty list, and elements are prepended from here on.
      result = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>) global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
      if (trans_p is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
        global::Nemerle.Compiler.Parsetree.PExpr expr;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t1;
        global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> pat_tmp_t2;
        expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).hd;
        pat_tmp_t0 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) trans_p).tl;
        result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
        (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
        // Second level, checked on the tail after the first element.
        if (pat_tmp_t0 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
          expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).hd;
          pat_tmp_t1 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t0).tl;
          result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
          (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
          if (pat_tmp_t1 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
            expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t1).hd;
            pat_tmp_t2 = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t1).tl;
            result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
            (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
            // Fourth level. Only its head is taken.
            if (pat_tmp_t2 is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) {
              expr = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons) pat_tmp_t2).hd;
              result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(
              (global::Nemerle.Compiler.Parsetree.SyntaxElement) new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(expr), result);
            } else if ((object) pat_tmp_t2 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
              throw new global::Nemerle.Core.MatchFailureException();
          } else if ((object) pat_tmp_t1 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
            throw new global::Nemerle.Core.MatchFailureException();
        } else if ((object) pat_tmp_t0 != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
          throw new global::Nemerle.Core.MatchFailureException();
      } else if ((object) trans_p != (object) global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)
        throw new global::Nemerle.Core.MatchFailureException();
      // Puts the elements back in input order. For foreach (x) b else e, input [x, b, e] is
      // [Expression(e), Expression(b), Expression(x)] before this call and [Expression(x),
      // Expression(b), Expression(e)] after it.
      return global::Nemerle.Collections.NList.Rev<global::Nemerle.Compiler.Parsetree.SyntaxElement>(result);
    }

    /// <summary>
    /// Same shape as WhileElse's grammar except for the leading keyword, paired with an Identity
    /// function object over SyntaxElement lists.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>,global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension() {
      // From the outside in: "foreach", "(", expression, ")", expression, "else", expression. The
      // innermost Expression(null) ends the chain.
      return new global::Nemerle.Builtins.Tuple<
        global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(new global::Nemerle.Compiler.GrammarElement.Keyword(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Expression(new global::Nemerle.Compiler.GrammarElement.Operator(new global::Nemerle.Compiler.GrammarElement.Expression(new global::Nemerle.Compiler.GrammarElement.Keyword(new global::Nemerle.Compiler.GrammarElement.Expression(null), @"else")), @")")), @"("), @"foreach"), 
        new global::Nemerle.Utility.Identity<
        global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<
        global::Nemerle.Compiler.Parsetree.SyntaxElement>>());
    }
  }

}
