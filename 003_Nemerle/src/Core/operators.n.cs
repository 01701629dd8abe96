/*
 * Three compiler macro classes that rewrite the compound assignments `*=`, `/=` and `<<=` into a
 * plain assignment of a binary call. Each class looks up its own MacroUsageAttribute once in its
 * static constructor and answers the IMacro metadata queries from that field or from constants.
 * The compiler side gets macro arguments into the expected shape through CallTransform, which
 * wraps one to three parse expressions as SyntaxElement.Expression items. Run then checks for
 * exactly two expression arguments, passes the first through Operators.cache_assign_expr and
 * builds a Sequence that ends in `target = op(target, value)`. The three classes differ only in
 * the operator string, the macro name and the second Location number.
 */
#pragma warning disable 1591
namespace Nemerle.Core
{
    /// <summary>
    /// Macro for `*=`, exposed to the compiler through IMacro; all of its state is static and set
    /// once by the static constructor.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public sealed class _N_operator2138Macro : global::Nemerle.Compiler.IMacro
    {
        /// <summary>
        /// Usage attribute found on this class by reflection, or null when none is attached;
        /// IsInherited and Usage both read it.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::Nemerle.MacroUsageAttribute my_usage;
        /// <summary>
        /// Keyword list reported by Keywords; the static constructor sets it to the shared empty
        /// list and nothing changes it later.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        private static readonly global::Nemerle.Core.list<string> keywords;
        /// <summary>
        /// Runs once before first use of the class, so my_usage and keywords are filled before any
        /// IMacro member reads them.
        /// </summary>
        static _N_operator2138Macro()
        {
            global::System.Object[] attributes = typeof(_N_operator2138Macro).GetCustomAttributes(false);
            for (int i = 0; i < attributes.Length; ++i)
            {
                global::System.Object attribute = attributes[i];
                // If several MacroUsageAttribute instances were returned, each one overwrites the
                // last, so the final match in array order is kept.
                if (attribute is global::Nemerle.MacroUsageAttribute)
                {
                    my_usage = (global::Nemerle.MacroUsageAttribute)attribute;
                }
            }
            // The empty list means this operator macro adds no keywords of its own.
            keywords = global::Nemerle.Core.list<string>.Nil._N_constant_object;
        }

        /// <summary>
        /// Builds a new Location on every read from the file index of macros\operators.n and two
        /// fixed numbers; only the second number differs between the three classes here.
        /// </summary>
        public global::Nemerle.Compiler.Location Location
        {
            get
            {
                return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex(@"macros\operators.n"), 122, 3);
            }
        }

        /// <summary>
        /// Yields false when no usage attribute was found, so the Inherited flag is read only from
        /// a non-null attribute.
        /// </summary>
        public bool IsInherited
        {
            get
            {
                return ( !(object.ReferenceEquals(my_usage, null))  ? true : false) ? my_usage.Inherited : false;
            }
        }

        /// <summary>
        /// Always the empty list set by the static constructor.
        /// </summary>
        public global::Nemerle.Core.list<string> Keywords
        {
            get
            {
                return keywords;
            }
        }

        /// <summary>
        /// May be null when the class carries no MacroUsageAttribute; callers reading members of it
        /// must check first.
        /// </summary>
        public global::Nemerle.MacroUsageAttribute Usage
        {
            get
            {
                return my_usage;
            }
        }

        /// <summary>
        /// Constant false for this macro.
        /// </summary>
        public bool IsTailRecursionTransparent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Must stay equal to Name, since both report the macro's name from separate literals.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetName()
        {
            return "*=";
        }

        public string Name
        {
            get
            {
                return "*=";
            }
        }

        /// <summary>
        /// Namespace and GetNamespace each return the same literal and need to be changed together.
        /// </summary>
        public string Namespace
        {
            get
            {
                return "Nemerle.Core";
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetNamespace()
        {
            return "Nemerle.Core";
        }

        /// <summary>
        /// Turns a list of parse expressions into syntax elements for Run by wrapping each head in
        /// SyntaxElement.Expression; it builds the result in reverse and flips it at the end.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p)
        {
            // Accumulator built by prepending, so it holds the wrapped elements in reverse order
            // until the final Rev.
            global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> result = global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
            // Lists of length zero to three are handled; an empty list skips every branch and
            // yields an empty result.
            if (trans_p is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
            {
                global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons first = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)trans_p;
                // For input [x, y] the accumulator becomes [Expr x], then [Expr y, Expr x], and
                // Rev returns [Expr x, Expr y].
                result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(first.hd), result);
                global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> rest = first.tl;
                if (rest is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
                {
                    global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons second = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)rest;
                    result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(second.hd), result);
                    global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> last = second.tl;
                    // When a third element exists only its head is wrapped; the list beyond that
                    // third cell is not examined.
                    if (last is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
                    {
                        result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)last).hd), result);
                    }
                    else if (!object.ReferenceEquals(last, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
                    {
                        // Reached when the tail is neither a Cons nor the shared Nil instance; the
                        // Nil check is by reference, so a different Nil object also fails here.
                        throw new global::Nemerle.Core.MatchFailureException();
                    }
                }
                else if (!object.ReferenceEquals(rest, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
                {
                    // Same rule for the tail after the first element: anything other than a Cons
                    // or the shared Nil raises MatchFailureException.
                    throw new global::Nemerle.Core.MatchFailureException();
                }
            }
            else if (!object.ReferenceEquals(trans_p, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
            {
                // Also reached for a null list, since null is not a Cons and is not
                // reference-equal to Nil.
                throw new global::Nemerle.Core.MatchFailureException();
            }
            // Restores source order, so the first expression passed in is the first element handed
            // to Run.
            return global::Nemerle.Collections.NList.Rev<global::Nemerle.Compiler.Parsetree.SyntaxElement>(result);
        }

        /// <summary>
        /// Expands `target *= value` into a Sequence whose last expression assigns `*` of the
        /// target and value back to the target; the typer argument is not used.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Compiler.Parsetree.PExpr Run(global::Nemerle.Compiler.Typer typer, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> parms)
        {
            // Matches only a list of exactly two SyntaxElement.Expression items; a third element,
            // a non-expression element or a shorter list falls to the error branch.
            if (parms is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).hd is global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).hd is global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).tl is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil)
            {
                {
                    // The casts below are sound because the pattern test just checked both heads
                    // are Expression.
                    global::Nemerle.Compiler.Parsetree.SyntaxElement first = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).hd;
                    global::Nemerle.Compiler.Parsetree.SyntaxElement second = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).hd;
                    {
                        global::Nemerle.Compiler.Parsetree.PExpr body = ((global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression)first).body;
                        global::Nemerle.Compiler.Parsetree.PExpr val = ((global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression)second).body;
                        {
                            // The first tuple field is placed first in the Sequence and the second
                            // becomes both the assignment target and the left operand of the call.
                            global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.Parsetree.PExpr, global::Nemerle.Compiler.Parsetree.PExpr> cached = Operators.cache_assign_expr(body);
                            global::Nemerle.Compiler.Parsetree.PExpr cache = (cached).Field0;
                            global::Nemerle.Compiler.Parsetree.PExpr body2 = (cached).Field1;
                            // With body x and val 2 the result is Sequence [cache, x2 = *(x2, 2)],
                            // where x2 is the second field from cache_assign_expr; the operator is
                            // referenced by name in the context returned by
                            // _N_MacroContexts.Get(24).
                            return new global::Nemerle.Compiler.Parsetree.PExpr.Sequence(((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)cache), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Assign(body2, ((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Call(((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Ref(global::Nemerle.Compiler.Parsetree.Name.NameInCurrentColor("*", (global::_N_MacroContexts.Get(24))))), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)body2), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)val), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil)global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)))))))))), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil)global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)))))));
                        }
                    }
                }
            }
            else
            {
                {
                    // Counts every element of parms, so the message shows the real number
                    // received, such as 3 for a three-argument call.
                    int length = global::Nemerle.Collections.NList.Length<global::Nemerle.Compiler.Parsetree.SyntaxElement>(parms);
                    // The message lists the elements joined by ", " after the count, and Run
                    // returns whatever FatalError yields.
                    return global::Nemerle.Compiler.Message.FatalError<global::Nemerle.Compiler.Parsetree.PExpr.Sequence>("macro `*=' expects following list of arguments: (PExpr, PExpr) got some " + global::System.Convert.ToString(length) + " parameters [" + parms.ToString(", ") + "]");
                }
            }
        }

        /// <summary>
        /// Returns a null grammar element paired with an identity function, so parameter lists pass
        /// through this stage unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension()
        {
            return new global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, ((global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>)new global::Nemerle.Utility.Identity<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>()));
        }
    }
}
namespace Nemerle.Core
{
    /// <summary>
    /// Macro for `/=`, built the same way as the `*=` class above with its own static usage field
    /// and constants.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public sealed class _N_operator2140Macro : global::Nemerle.Compiler.IMacro
    {
        /// <summary>
        /// Filled only by this class's static constructor from its own attributes; it is separate
        /// from the field in the `*=` class.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::Nemerle.MacroUsageAttribute my_usage;
        /// <summary>
        /// Set once to the shared empty list; no other code in the class changes it.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        private static readonly global::Nemerle.Core.list<string> keywords;
        /// <summary>
        /// Runs before any member of this class is used; the scan keeps the last
        /// MacroUsageAttribute found.
        /// </summary>
        static _N_operator2140Macro()
        {
            global::System.Object[] attributes = typeof(_N_operator2140Macro).GetCustomAttributes(false);
            for (int i = 0; i < attributes.Length; ++i)
            {
                global::System.Object attribute = attributes[i];
                if (attribute is global::Nemerle.MacroUsageAttribute)
                {
                    my_usage = (global::Nemerle.MacroUsageAttribute)attribute;
                }
            }
            // No extra keywords are registered for `/=`.
            keywords = global::Nemerle.Core.list<string>.Nil._N_constant_object;
        }

        /// <summary>
        /// The second number here differs from the `*=` class while the file name stays
        /// macros\operators.n.
        /// </summary>
        public global::Nemerle.Compiler.Location Location
        {
            get
            {
                return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex(@"macros\operators.n"), 127, 3);
            }
        }

        /// <summary>
        /// False whenever no usage attribute is present.
        /// </summary>
        public bool IsInherited
        {
            get
            {
                return ( !(object.ReferenceEquals(my_usage, null))  ? true : false) ? my_usage.Inherited : false;
            }
        }

        public global::Nemerle.Core.list<string> Keywords
        {
            get
            {
                return keywords;
            }
        }

        /// <summary>
        /// Null when the attribute search found nothing.
        /// </summary>
        public global::Nemerle.MacroUsageAttribute Usage
        {
            get
            {
                return my_usage;
            }
        }

        /// <summary>
        /// Fixed at false.
        /// </summary>
        public bool IsTailRecursionTransparent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Must match Name; both carry the `/=` literal separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetName()
        {
            return "/=";
        }

        public string Name
        {
            get
            {
                return "/=";
            }
        }

        /// <summary>
        /// Same namespace string as GetNamespace below; keep both in step.
        /// </summary>
        public string Namespace
        {
            get
            {
                return "Nemerle.Core";
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetNamespace()
        {
            return "Nemerle.Core";
        }

        /// <summary>
        /// Same conversion as the `*=` class: up to three expressions are wrapped, gathered in
        /// reverse and then reversed back.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p)
        {
            global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> result = global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
            // An empty list gives an empty result; null or any non-list value other than the
            // shared Nil reaches the throw at the end.
            if (trans_p is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
            {
                global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons first = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)trans_p;
                result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(first.hd), result);
                global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> rest = first.tl;
                if (rest is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
                {
                    global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons second = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)rest;
                    result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(second.hd), result);
                    global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> last = second.tl;
                    if (last is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
                    {
                        // A third element is wrapped, but elements after it are not checked.
                        result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)last).hd), result);
                    }
                    else if (!object.ReferenceEquals(last, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
                    {
                        // Any tail after the second element that is neither a Cons nor the shared
                        // Nil stops the conversion with MatchFailureException.
                        throw new global::Nemerle.Core.MatchFailureException();
                    }
                }
                else if (!object.ReferenceEquals(rest, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
                {
                    throw new global::Nemerle.Core.MatchFailureException();
                }
            }
            else if (!object.ReferenceEquals(trans_p, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
            {
                throw new global::Nemerle.Core.MatchFailureException();
            }
            // For [a, b, c] the accumulator is [c, b, a] here and Rev gives [a, b, c].
            return global::Nemerle.Collections.NList.Rev<global::Nemerle.Compiler.Parsetree.SyntaxElement>(result);
        }

        /// <summary>
        /// Expands `target /= value` into a Sequence ending in an assignment of `/` of the target
        /// and value; typer is ignored.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Compiler.Parsetree.PExpr Run(global::Nemerle.Compiler.Typer typer, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> parms)
        {
            // Accepts exactly two Expression elements and nothing else.
            if (parms is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).hd is global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).hd is global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).tl is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil)
            {
                {
                    global::Nemerle.Compiler.Parsetree.SyntaxElement first = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).hd;
                    global::Nemerle.Compiler.Parsetree.SyntaxElement second = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).hd;
                    {
                        global::Nemerle.Compiler.Parsetree.PExpr body = ((global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression)first).body;
                        global::Nemerle.Compiler.Parsetree.PExpr val = ((global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression)second).body;
                        {
                            // The target expression is passed through cache_assign_expr; its first
                            // result leads the Sequence and the second is used twice below.
                            global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.Parsetree.PExpr, global::Nemerle.Compiler.Parsetree.PExpr> cached = Operators.cache_assign_expr(body);
                            global::Nemerle.Compiler.Parsetree.PExpr cache = (cached).Field0;
                            global::Nemerle.Compiler.Parsetree.PExpr body2 = (cached).Field1;
                            // Only the operator name `/` differs from the `*=` expansion; for body
                            // a and val b the last step assigns `/`(a2, b) to a2, a2 being the
                            // second field.
                            return new global::Nemerle.Compiler.Parsetree.PExpr.Sequence(((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)cache), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Assign(body2, ((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Call(((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Ref(global::Nemerle.Compiler.Parsetree.Name.NameInCurrentColor("/", (global::_N_MacroContexts.Get(24))))), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)body2), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)val), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil)global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)))))))))), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil)global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)))))));
                        }
                    }
                }
            }
            else
            {
                {
                    // The count covers every element received, not just the expected two.
                    int length = global::Nemerle.Collections.NList.Length<global::Nemerle.Compiler.Parsetree.SyntaxElement>(parms);
                    // The error text names the `/=` macro and prints the received elements; Run
                    // returns the value from FatalError.
                    return global::Nemerle.Compiler.Message.FatalError<global::Nemerle.Compiler.Parsetree.PExpr.Sequence>("macro `/=' expects following list of arguments: (PExpr, PExpr) got some " + global::System.Convert.ToString(length) + " parameters [" + parms.ToString(", ") + "]");
                }
            }
        }

        /// <summary>
        /// No grammar element is supplied and the parameter transform is the identity function.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension()
        {
            return new global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, ((global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>)new global::Nemerle.Utility.Identity<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>()));
        }
    }
}
namespace Nemerle.Core
{
    /// <summary>
    /// Macro for `&lt;&lt;=`, the third copy of the same pattern with its own static state.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    public sealed class _N_operator2142Macro : global::Nemerle.Compiler.IMacro
    {
        /// <summary>
        /// Holds the usage attribute found on this class, or null.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        private static global::Nemerle.MacroUsageAttribute my_usage;
        /// <summary>
        /// Empty keyword list assigned in the static constructor.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        private static readonly global::Nemerle.Core.list<string> keywords;
        /// <summary>
        /// Reflection over this class's attributes runs once; with more than one usage attribute,
        /// the last match in the array wins.
        /// </summary>
        static _N_operator2142Macro()
        {
            global::System.Object[] attributes = typeof(_N_operator2142Macro).GetCustomAttributes(false);
            for (int i = 0; i < attributes.Length; ++i)
            {
                global::System.Object attribute = attributes[i];
                if (attribute is global::Nemerle.MacroUsageAttribute)
                {
                    my_usage = (global::Nemerle.MacroUsageAttribute)attribute;
                }
            }
            // The `<<=` macro adds no keywords.
            keywords = global::Nemerle.Core.list<string>.Nil._N_constant_object;
        }

        /// <summary>
        /// Location built afresh on each read; only its second number sets it apart from the other
        /// two classes.
        /// </summary>
        public global::Nemerle.Compiler.Location Location
        {
            get
            {
                return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex(@"macros\operators.n"), 132, 3);
            }
        }

        /// <summary>
        /// Reads Inherited only when an attribute was found and otherwise returns false.
        /// </summary>
        public bool IsInherited
        {
            get
            {
                return ( !(object.ReferenceEquals(my_usage, null))  ? true : false) ? my_usage.Inherited : false;
            }
        }

        public global::Nemerle.Core.list<string> Keywords
        {
            get
            {
                return keywords;
            }
        }

        /// <summary>
        /// Returns the stored attribute, which may be null.
        /// </summary>
        public global::Nemerle.MacroUsageAttribute Usage
        {
            get
            {
                return my_usage;
            }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsTailRecursionTransparent
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Name and GetName each hold the `&lt;&lt;=` literal; a change to one needs the other.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetName()
        {
            return "<<=";
        }

        public string Name
        {
            get
            {
                return "<<=";
            }
        }

        /// <summary>
        /// Returns the same literal as GetNamespace.
        /// </summary>
        public string Namespace
        {
            get
            {
                return "Nemerle.Core";
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public string GetNamespace()
        {
            return "Nemerle.Core";
        }

        /// <summary>
        /// Wraps each of up to three expressions as SyntaxElement.Expression, in the same order as
        /// given.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> CallTransform(global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> trans_p)
        {
            global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> result = global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil._N_constant_object;
            // A list of zero elements returns empty; a value that is neither a Cons nor the shared
            // Nil throws below.
            if (trans_p is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
            {
                global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons first = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)trans_p;
                result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(first.hd), result);
                global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> rest = first.tl;
                if (rest is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
                {
                    global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons second = (global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)rest;
                    result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(second.hd), result);
                    global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr> last = second.tl;
                    if (last is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)
                    {
                        // Elements after the third list cell are left unread.
                        result = new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons(new global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression(((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons)last).hd), result);
                    }
                    else if (!object.ReferenceEquals(last, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
                    {
                        // A tail that is not a list cell and not the shared Nil fails the match.
                        throw new global::Nemerle.Core.MatchFailureException();
                    }
                }
                else if (!object.ReferenceEquals(rest, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
                {
                    throw new global::Nemerle.Core.MatchFailureException();
                }
            }
            else if (!object.ReferenceEquals(trans_p, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object))
            {
                throw new global::Nemerle.Core.MatchFailureException();
            }
            // Reverses the prepended accumulator so Run sees the arguments in call order.
            return global::Nemerle.Collections.NList.Rev<global::Nemerle.Compiler.Parsetree.SyntaxElement>(result);
        }

        /// <summary>
        /// Expands `target &lt;&lt;= value` into a Sequence ending in an assignment of `&lt;&lt;`
        /// applied to the target and value; typer is not read.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Compiler.Parsetree.PExpr Run(global::Nemerle.Compiler.Typer typer, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement> parms)
        {
            // Requires a list of length two whose both heads are Expression; a one- or
            // three-element list goes to the error branch.
            if (parms is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).hd is global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).hd is global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression && ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).tl is global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Nil)
            {
                {
                    global::Nemerle.Compiler.Parsetree.SyntaxElement first = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).hd;
                    global::Nemerle.Compiler.Parsetree.SyntaxElement second = ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>.Cons)parms).tl).hd;
                    {
                        global::Nemerle.Compiler.Parsetree.PExpr body = ((global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression)first).body;
                        global::Nemerle.Compiler.Parsetree.PExpr val = ((global::Nemerle.Compiler.Parsetree.SyntaxElement.Expression)second).body;
                        {
                            // Splits the target through cache_assign_expr into a leading
                            // expression and the expression used as target and left operand.
                            global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.Parsetree.PExpr, global::Nemerle.Compiler.Parsetree.PExpr> cached = Operators.cache_assign_expr(body);
                            global::Nemerle.Compiler.Parsetree.PExpr cache = (cached).Field0;
                            global::Nemerle.Compiler.Parsetree.PExpr body2 = (cached).Field1;
                            // With body n and val 3 the final step is n2 = <<(n2, 3), n2 being the
                            // second tuple field, preceded by the cache expression in the same
                            // Sequence.
                            return new global::Nemerle.Compiler.Parsetree.PExpr.Sequence(((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)cache), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Assign(body2, ((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Call(((global::Nemerle.Compiler.Parsetree.PExpr)new global::Nemerle.Compiler.Parsetree.PExpr.Ref(global::Nemerle.Compiler.Parsetree.Name.NameInCurrentColor("<<", (global::_N_MacroContexts.Get(24))))), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)body2), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)new global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Cons(((global::Nemerle.Compiler.Parsetree.PExpr)val), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil)global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)))))))))), ((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>)((global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil)global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.PExpr>.Nil._N_constant_object)))))));
                        }
                    }
                }
            }
            else
            {
                {
                    // Counts all received elements so the message shows, for example, 1 for a
                    // single-argument call.
                    int length = global::Nemerle.Collections.NList.Length<global::Nemerle.Compiler.Parsetree.SyntaxElement>(parms);
                    // Reports the `<<=` macro with the received count and the elements joined by
                    // ", ".
                    return global::Nemerle.Compiler.Message.FatalError<global::Nemerle.Compiler.Parsetree.PExpr.Sequence>("macro `<<=' expects following list of arguments: (PExpr, PExpr) got some " + global::System.Convert.ToString(length) + " parameters [" + parms.ToString(", ") + "]");
                }
            }
        }

        /// <summary>
        /// Pairs a null grammar element with an identity function, leaving parameter lists
        /// unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>> SyntaxExtension()
        {
            return new global::Nemerle.Builtins.Tuple<global::Nemerle.Compiler.GrammarElement, global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>>(null, ((global::Nemerle.Builtins.Function<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>)new global::Nemerle.Utility.Identity<global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>, global::Nemerle.Core.list<global::Nemerle.Compiler.Parsetree.SyntaxElement>>()));
        }
    }
}
#pragma warning restore 1591
