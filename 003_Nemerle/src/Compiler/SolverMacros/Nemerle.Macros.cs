/*
 * Compiler macro descriptors implement IMacro for SaveError and PossiblyLooping. Each exposes a
 * fixed name, namespace and source location, an empty keyword list, and usage metadata read once
 * from its own class attributes. The static constructor fills my_usage before any instance member
 * runs, and IsInherited and Usage read that cached value. CallTransform wraps the raw parameter
 * expressions as SyntaxElement.Expression items, up to a fixed count. SyntaxExtension supplies no
 * grammar element and an Identity transform.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle.Compiler.SolverMacros
{
    [Nemerle.Internal.MacroInfoAttribute("SaveError", false, new string[] { "messenger", "msg" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "")]
    public sealed partial class SaveErrorMacro : IMacro
    {
        // Holds the last MacroUsageAttribute found on the class, or null when none is present.
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        public SaveErrorMacro()
        {
        }

        static SaveErrorMacro()
        {
            // GetCustomAttributes(false) skips inherited attributes, and if several
            // MacroUsageAttribute instances appear, the loop keeps the last one.
            foreach (object attribute in typeof(SaveErrorMacro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            // The shared empty list instance is reused, so Keywords reports no keywords without
            // allocating.
            keywords = list<string>.Nil._N_constant_object;
        }

        public Location Location
        {
            // Each read builds a new Location and looks up the file index by name again.
            get { return new Location(Nemerle.Compiler.Location.GetFileIndex("macros\\compiler.n"), 522, 3); }
        }

        public bool IsInherited
        {
            // Returns false when no MacroUsageAttribute was found, so a null my_usage never throws
            // here.
            get { return my_usage != null && my_usage.Inherited; }
        }

        public list<string> Keywords
        {
            get { return keywords; }
        }

        public string GetName()
        {
            return "SaveError";
        }

        public string Name
        {
            get { return "SaveError"; }
        }

        public string Namespace
        {
            get { return "Nemerle.Compiler.SolverMacros"; }
        }

        public string GetNamespace()
        {
            return "Nemerle.Compiler.SolverMacros";
        }

        public MacroUsageAttribute Usage
        {
            get { return my_usage; }
        }

        public bool IsTailRecursionTransparent
        {
            get { return false; }
        }

        public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
        {
            list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            // Takes at most three expressions, and any beyond the third stay in rest and are
            // dropped. For [a, b]: i=0 pushes a, i=1 pushes b, and i=2 sees Nil and breaks, giving
            // [b, a] before the final reverse.
            for (int i = 0; i < 3; i++)
            {
                list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
                if (cons == null)
                {
                    // The reference check against the shared Nil object means a null list, which
                    // is neither Cons nor that object, throws MatchFailureException instead of
                    // yielding an empty result.
                    if ((object)rest != (object)list<PExpr>.Nil._N_constant_object)
                        throw new MatchFailureException();
                    break;
                }
                // Prepending costs constant time per step but builds the list backwards, which is
                // why NList.Rev restores argument order on return.
                result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
                rest = cons.tl;
            }
            return NList.Rev<SyntaxElement>(result);
        }

        public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            // With no grammar element supplied, the Identity function passes the syntax list
            // through as it is.
            return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
                null,
                new Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }
    }

    [MacroUsageAttribute(MacroPhase.BeforeInheritance, System.AttributeTargets.Method)]
    [Nemerle.Internal.MacroInfoAttribute("PossiblyLooping", false, new string[] { "solver" }, new string[] { "PExpr" }, new string[] { "" }, new bool[] { false }, "")]
    public sealed partial class PossiblyLooping_method_postscanMacro : IMacro
    {
        // The static constructor fills this from the MacroUsageAttribute on this class, which
        // targets methods in the BeforeInheritance phase.
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        public PossiblyLooping_method_postscanMacro()
        {
        }

        static PossiblyLooping_method_postscanMacro()
        {
            foreach (object attribute in typeof(PossiblyLooping_method_postscanMacro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            keywords = list<string>.Nil._N_constant_object;
        }

        public Location Location
        {
            get { return new Location(Nemerle.Compiler.Location.GetFileIndex("macros\\compiler.n"), 532, 3); }
        }

        public bool IsInherited
        {
            get { return my_usage != null && my_usage.Inherited; }
        }

        public list<string> Keywords
        {
            get { return keywords; }
        }

        public string GetName()
        {
            // Name and GetName return the same composite string, so either can be used for lookup.
            return "PossiblyLooping:method:postscan";
        }

        public string Name
        {
            get { return "PossiblyLooping:method:postscan"; }
        }

        public string Namespace
        {
            get { return "Nemerle.Compiler.SolverMacros"; }
        }

        public string GetNamespace()
        {
            return "Nemerle.Compiler.SolverMacros";
        }

        public MacroUsageAttribute Usage
        {
            get { return my_usage; }
        }

        public bool IsTailRecursionTransparent
        {
            get { return false; }
        }

        public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
        {
            list<SyntaxElement> result = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            // Same pattern as in SaveErrorMacro but capped at two: for [s, x, y] it returns [s, x]
            // and y is dropped.
            for (int i = 0; i < 2; i++)
            {
                list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
                if (cons == null)
                {
                    if ((object)rest != (object)list<PExpr>.Nil._N_constant_object)
                        throw new MatchFailureException();
                    break;
                }
                result = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), result);
                rest = cons.tl;
            }
            return NList.Rev<SyntaxElement>(result);
        }

        public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
                null,
                new Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }
    }
}
