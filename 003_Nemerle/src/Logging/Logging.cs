/*
 * Three IMacro implementations describe the macros "LogFormat:assembly:postscan", "log" and
 * "whenlogging" to the compiler through fixed names, a namespace, keywords, usage, grammar and a
 * source location. Each class reads its MacroUsageAttribute once, in its static constructor, and
 * IsInherited and Usage then read that cached value. CallTransform turns a list of PExpr arguments
 * into SyntaxElement.Expression items in the same order. It builds a reversed list by prepending,
 * reverses it at the end, and throws MatchFailureException for list shapes it does not accept.
 * Only whenlogging supplies a grammar and a keyword.
 */
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Compiler;
using Nemerle.Compiler.Parsetree;
using Nemerle.Core;
using Nemerle.Utility;

namespace Nemerle.Logging
{
    /// <summary>
    /// Marked for assembly targets in the BeforeInheritance phase, and the static constructor reads
    /// this MacroUsage attribute back by reflection.
    /// </summary>
    [global::Nemerle.Internal.MacroInfo("LogFormat", false, new string[] { "flags" }, new[] { "list[PExpr]" }, new string[] { "" }, new[] { true }, "")]
    [global::Nemerle.MacroUsage(global::Nemerle.MacroPhase.BeforeInheritance, global::System.AttributeTargets.Assembly)]
    public sealed class LogFormat_assembly_postscanMacro : global::Nemerle.Compiler.IMacro
    {
        // Cached once per class by the static constructor, and stays null when the class carries
        // no MacroUsageAttribute, in which case IsInherited is false.
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        // Scans only the class's own attributes, not inherited ones; if more than one
        // MacroUsageAttribute were present, the last one enumerated would be kept.
        static LogFormat_assembly_postscanMacro()
        {
            foreach (object attribute in typeof(LogFormat_assembly_postscanMacro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            // No keywords are reserved for this macro, so Keywords returns the shared empty list.
            keywords = list<string>.Nil._N_constant_object;
        }

        /// Macro transform.
        public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
        {
            // Accepts a list of any length, empty included. For arguments [a, b] the loop builds
            // [Expression b, Expression a] by prepending, and NList.Rev restores [Expression a,
            // Expression b].
            list<SyntaxElement> res = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            while (rest is list<PExpr>.Cons)
            {
                list<PExpr>.Cons cons = (list<PExpr>.Cons)rest;
                res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), res);
                rest = cons.tl;
            }
            // The walk must end on the shared Nil instance; any other terminator is rejected with
            // MatchFailureException.
            if ((object)rest != (object)list<PExpr>.Nil._N_constant_object)
                throw new MatchFailureException();
            return NList.Rev(res);
        }

        /// Syntax extension.
        public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            // The grammar slot is null here, unlike in whenlogging, which builds a keyword
            // grammar.
            return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
                null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }

        public bool IsInherited
        {
            get
            {
                // Returns false when no usage attribute was found, so a null cache is never
                // dereferenced.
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

        // Returns the same value as the Name property; Namespace and GetNamespace likewise repeat
        // one string.
        public string GetName()
        {
            return "LogFormat:assembly:postscan";
        }

        /// Macro name.
        public string Name
        {
            get
            {
                return "LogFormat:assembly:postscan";
            }
        }

        /// Macro namespace.
        public string Namespace
        {
            get
            {
                return "Nemerle.Logging";
            }
        }

        public string GetNamespace()
        {
            return "Nemerle.Logging";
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
                // A new Location is created on every read, from the file index looked up for the
                // given source path and two fixed numbers.
                return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex("macros\\Logging.n"), 153, 3);
            }
        }
    }

    /// <summary>
    /// Declares a single flag parameter and a list of expressions, and carries no MacroUsage
    /// attribute of its own, so my_usage is set only if one of its attributes is a
    /// MacroUsageAttribute.
    /// </summary>
    [global::Nemerle.Internal.MacroInfo("log", false, new string[] { "flag", "exprs" }, new[] { "PExpr", "list[PExpr]" }, new string[] { "", "" }, new[] { false, true }, "")]
    public sealed class logMacro : global::Nemerle.Compiler.IMacro
    {
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        static logMacro()
        {
            foreach (object attribute in typeof(logMacro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            keywords = list<string>.Nil._N_constant_object;
        }

        /// Macro transform.
        public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
        {
            list<SyntaxElement> res = list<SyntaxElement>.Nil._N_constant_object;
            // The first element is taken off before the loop, yet the result matches a plain walk
            // of the whole list: [f, x, y] yields three Expression items in that order, and an
            // empty list yields an empty result.
            list<PExpr>.Cons first = trans_p as list<PExpr>.Cons;
            if (first != null)
            {
                res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(first.hd), res);
                list<PExpr> rest = first.tl;
                while (rest is list<PExpr>.Cons)
                {
                    list<PExpr>.Cons cons = (list<PExpr>.Cons)rest;
                    res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), res);
                    rest = cons.tl;
                }
                // A tail that is neither a cons cell nor the shared Nil object is rejected.
                if ((object)rest != (object)list<PExpr>.Nil._N_constant_object)
                    throw new MatchFailureException();
            }
            else if ((object)trans_p != (object)list<PExpr>.Nil._N_constant_object)
            {
                // Reached when the input itself is neither a cons cell nor the shared Nil
                // instance.
                throw new MatchFailureException();
            }
            return NList.Rev(res);
        }

        /// Syntax extension.
        public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            // Returns the same null grammar as the LogFormat class.
            return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
                null, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }

        public bool IsInherited
        {
            get
            {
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
            return "log";
        }

        /// Macro name.
        public string Name
        {
            get
            {
                return "log";
            }
        }

        /// Macro namespace.
        public string Namespace
        {
            get
            {
                return "Nemerle.Logging";
            }
        }

        public string GetNamespace()
        {
            return "Nemerle.Logging";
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
                // Built the same way as the other Location getters, with this class's own two
                // numbers.
                return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex("macros\\Logging.n"), 165, 3);
            }
        }
    }

    /// <summary>
    /// Its MacroInfo carries the syntax "whenlogging" "(" flag ")" body. SyntaxExtension builds
    /// that syntax as a grammar chain, and Keywords reserves its leading word.
    /// </summary>
    [global::Nemerle.Internal.MacroInfo("whenlogging", true, new string[] { "flag", "body" }, new[] { "PExpr", "PExpr" }, new string[] { "", "" }, new[] { false, false }, "\"whenlogging\" \"(\" flag \")\" body")]
    public sealed class whenloggingMacro : global::Nemerle.Compiler.IMacro
    {
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        static whenloggingMacro()
        {
            foreach (object attribute in typeof(whenloggingMacro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            // This is the only class here with a non-empty keyword list, and "whenlogging" matches
            // the leading Keyword element of the grammar.
            keywords = new list<string>.Cons("whenlogging", list<string>.Nil._N_constant_object);
        }

        /// Macro transform.
        public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
        {
            // Accepts zero to three arguments and keeps at most the first three, in order. For
            // [flag, body], res grows to [body, flag] and is reversed to [flag, body].
            list<SyntaxElement> res = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr>.Cons first = trans_p as list<PExpr>.Cons;
            if (first != null)
            {
                res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(first.hd), res);
                list<PExpr>.Cons second = first.tl as list<PExpr>.Cons;
                if (second != null)
                {
                    res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(second.hd), res);
                    list<PExpr>.Cons third = second.tl as list<PExpr>.Cons;
                    if (third != null)
                        res = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(third.hd), res);
                    else if ((object)second.tl != (object)list<PExpr>.Nil._N_constant_object)
                        throw new MatchFailureException();
                }
                else if ((object)first.tl != (object)list<PExpr>.Nil._N_constant_object)
                {
                    // Reached for one argument followed by a tail that is neither a cons cell nor
                    // Nil.
                    throw new MatchFailureException();
                }
            }
            else if ((object)trans_p != (object)list<PExpr>.Nil._N_constant_object)
            {
                throw new MatchFailureException();
            }
            return NList.Rev(res);
        }

        /// Syntax extension.
        public Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            // Each constructor takes the next element as its first argument, so the chain is
            // written inside out. Read from the outside, it is keyword whenlogging, operator "(",
            // an expression, operator ")", then a final expression whose successor is null.
            GrammarElement grammar =
                new GrammarElement.Keyword(
                    new GrammarElement.Operator(
                        new GrammarElement.Expression(
                            new GrammarElement.Operator(
                                new GrammarElement.Expression(null),
                                ")")),
                        "("),
                    "whenlogging");
            // Unlike the other classes, this pair carries a real grammar alongside the Identity
            // function.
            return new Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(
                grammar, new Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }

        public bool IsInherited
        {
            get
            {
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
            return "whenlogging";
        }

        /// Macro name.
        public string Name
        {
            get
            {
                return "whenlogging";
            }
        }

        /// Macro namespace.
        public string Namespace
        {
            get
            {
                return "Nemerle.Logging";
            }
        }

        public string GetNamespace()
        {
            return "Nemerle.Logging";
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
                // Uses the same source file path as the other two Logging classes, with different
                // fixed numbers.
                return new global::Nemerle.Compiler.Location(global::Nemerle.Compiler.Location.GetFileIndex("macros\\Logging.n"), 195, 3);
            }
        }
    }
}
