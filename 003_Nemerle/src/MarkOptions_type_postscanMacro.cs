/*
 * The class-level macro "MarkOptions:type:postscan" in namespace Nemerle is described to the
 * compiler through IMacro. A static constructor caches the class's MacroUsageAttribute for
 * IsInherited and Usage, and fixed strings supply the name and namespace. CallTransform wraps up
 * to two PExpr arguments as SyntaxElement.Expression items, in order, and SyntaxExtension supplies
 * no grammar.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle
{
    /// <summary>
    /// Marked for class targets in the BeforeInheritance phase, which the static constructor reads
    /// back by reflection.
    /// </summary>
    [global::Nemerle.Internal.MacroInfo("MarkOptions", false, new string[] { "attribute" }, new[] { "PExpr" }, new string[] { "" }, new[] { false }, "")]
    [global::Nemerle.MacroUsage(global::Nemerle.MacroPhase.BeforeInheritance, global::System.AttributeTargets.Class)]
    public sealed class MarkOptions_type_postscanMacro : global::Nemerle.Compiler.IMacro
    {
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        static MarkOptions_type_postscanMacro()
        {
            foreach (object attribute in typeof(MarkOptions_type_postscanMacro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            // No keywords are reserved, and the grammar is null as well.
            keywords = list<string>.Nil._N_constant_object;
        }

        /// Macro transform.
        public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
        {
            // Empty input gives an empty result and [a] gives [Expression a]. [a, b] is prepended
            // as [b, a] and reversed to [a, b], and only the first two arguments are kept.
            list<SyntaxElement> res = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr>.Cons first = trans_p as list<PExpr>.Cons;
            if (first != null)
            {
                res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(first.hd), res);
                list<PExpr>.Cons second = first.tl as list<PExpr>.Cons;
                if (second != null)
                    res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(second.hd), res);
                else if ((object)first.tl != (object)list<PExpr>.Nil._N_constant_object)
                    throw new MatchFailureException();
            }
            else if ((object)trans_p != (object)list<PExpr>.Nil._N_constant_object)
            {
                // Input that is neither a cons cell nor the shared Nil instance is rejected.
                throw new MatchFailureException();
            }
            return NList.Rev(res);
        }

        /// Syntax extension.
        public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
                null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }

        public bool IsInherited
        {
            get
            {
                // Returns false when no MacroUsageAttribute was cached.
                return my_usage != null && my_usage.Inherited;
            }
        }

        public list<string> Keywords
        {
            get
            {
                return keywords;
            }
        }

        public string GetName()
        {
            // Name and GetName share this string, including the :type:postscan suffix.
            return "MarkOptions:type:postscan";
        }

        /// Macro name.
        public string Name
        {
            get
            {
                return "MarkOptions:type:postscan";
            }
        }

        /// Macro namespace.
        public string Namespace
        {
            get
            {
                return "Nemerle";
            }
        }

        public string GetNamespace()
        {
            return "Nemerle";
        }

        public MacroUsageAttribute Usage
        {
            get
            {
                return my_usage;
            }
        }

        public bool IsTailRecursionTransparent
        {
            get
            {
                return false;
            }
        }

        /// Macro source code location.
        public global::Nemerle.Compiler.Location Location
        {
            get
            {
                // Looks up the file index for the MarkOptions macro source each time the property
                // is read.
                return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex("macros\\MarkOptions.n"), 46, 3);
            }
        }
    }
}
