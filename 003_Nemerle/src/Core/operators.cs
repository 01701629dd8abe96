/*
 * Five sealed IMacro classes describe the operators %=, |=, &=, ^= and <->, and they have the same
 * shape: they differ only in type name, operator string, MacroInfoAttribute parameter names and
 * the two fixed numbers passed to Location. Each static constructor reads the class's own
 * MacroUsageAttribute once through reflection into a static field, and both Usage and IsInherited
 * read that field. CallTransform turns a parsed argument list into SyntaxElement.Expression values
 * in their original order, taking at most three. SyntaxExtension supplies no grammar element and
 * an identity function, so nothing reshapes that list afterwards.
 */
using Nemerle;
using Nemerle.Builtins;
using Nemerle.Collections;
using Nemerle.Utility;
using Nemerle.Compiler;
using Nemerle.Compiler.Typedtree;
using System;
using Nemerle.Compiler.Parsetree;

namespace Nemerle.Core
{
    [Nemerle.Internal.MacroInfoAttribute("%=", false, new string[] { "e", "val" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "")]
    public sealed partial class _N_operator502129272_4437Macro : IMacro
    {
        // Stays null when the class carries no MacroUsageAttribute. Usage and IsInherited both
        // read this field, so they see whatever the static constructor found.
        private static MacroUsageAttribute my_usage;
        // Always the empty list, so this macro contributes no keywords.
        private static readonly list<string> keywords;

        public _N_operator502129272_4437Macro()
        {
        }

        static _N_operator502129272_4437Macro()
        {
            // GetCustomAttributes(false) returns only attributes declared on this class itself,
            // not on base types. The static constructor runs once per class before first use, so
            // the lookup is paid a single time.
            foreach (object attribute in typeof(_N_operator502129272_4437Macro).GetCustomAttributes(false))
            {
                // Each match overwrites the field, so if several MacroUsageAttribute instances
                // were returned, the last one enumerated is kept.
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            // This is assigned after the attribute scan. Because the field is readonly, no later
            // code can replace the list.
            keywords = list<string>.Nil._N_constant_object;
        }

        public Location Location
        {
            // A new Location is built on each read, from the index of the macros source path and
            // two fixed numbers. Each class in the file uses its own pair: 167, 173, 179, 185 and
            // 191 paired with 3.
            get { return new Location(Location.GetFileIndex("macros\\operators.n"), 167, 3); }
        }

        public bool IsInherited
        {
            // The null check makes this report false, rather than throw, when no
            // MacroUsageAttribute was found.
            get { return my_usage != null && my_usage.Inherited; }
        }

        public list<string> Keywords
        {
            get { return keywords; }
        }

        // This returns the same literal as Name, so changing the operator means changing both.
        public string GetName()
        {
            return "%=";
        }

        public string Name
        {
            get { return "%="; }
        }

        public string Namespace
        {
            get { return "Nemerle.Core"; }
        }

        // This returns the same literal as Namespace, and both match the enclosing namespace
        // declaration.
        public string GetNamespace()
        {
            return "Nemerle.Core";
        }

        public MacroUsageAttribute Usage
        {
            get { return my_usage; }
        }

        public bool IsTailRecursionTransparent
        {
            get { return false; }
        }

        // This wraps each leading argument in SyntaxElement.Expression, stopping after three.
        // Arguments past the third are never looked at and are absent from the result. An empty
        // input gives an empty result.
        public list<SyntaxElement> CallTransform(list<PExpr> trans_p)
        {
            list<SyntaxElement> elements = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            // Each pass consumes one cons cell, and the counter caps the walk at three cells.
            for (int taken = 0; taken < 3; taken++)
            {
                list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
                // Reaching the shared Nil instance stops the walk early. Anything that is neither
                // Cons nor that Nil instance, such as a null list, ends it with
                // MatchFailureException instead.
                if (cons == null)
                {
                    if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
                        throw new MatchFailureException();
                    break;
                }
                // Prepending builds the list backwards. For the input [a, b], the accumulator
                // becomes [Expression(b), Expression(a)].
                elements = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), elements);
                rest = cons.tl;
            }
            // NList.Rev restores input order, so [a, b] comes back as [Expression(a),
            // Expression(b)].
            return NList.Rev(elements);
        }

        public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            // The null grammar element adds no syntax rule. The identity function hands the
            // CallTransform output on unchanged.
            return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }
    }

    [Nemerle.Internal.MacroInfoAttribute("|=", false, new string[] { "e", "val" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "")]
    public sealed partial class _N_operator502129361_4439Macro : IMacro
    {
        // This has the same role as in the %= class: the static constructor fills it, and it stays
        // null if the attribute is absent.
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        public _N_operator502129361_4439Macro()
        {
        }

        static _N_operator502129361_4439Macro()
        {
            // Reflection reads only attributes declared directly on this class, so a
            // MacroUsageAttribute on a base type would not be seen.
            foreach (object attribute in typeof(_N_operator502129361_4439Macro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            keywords = list<string>.Nil._N_constant_object;
        }

        public Location Location
        {
            // This uses the same source-path index as the other classes, with its own pair of
            // fixed numbers.
            get { return new Location(Location.GetFileIndex("macros\\operators.n"), 173, 3); }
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
            return "|=";
        }

        public string Name
        {
            get { return "|="; }
        }

        public string Namespace
        {
            get { return "Nemerle.Core"; }
        }

        public string GetNamespace()
        {
            return "Nemerle.Core";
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
            list<SyntaxElement> elements = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            // The same three-cell cap applies here, so with four arguments the fourth is left out
            // of the result.
            for (int taken = 0; taken < 3; taken++)
            {
                list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
                if (cons == null)
                {
                    if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
                        throw new MatchFailureException();
                    break;
                }
                // The accumulator holds wrapped arguments in reverse order until the reversal
                // below.
                elements = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), elements);
                rest = cons.tl;
            }
            return NList.Rev(elements);
        }

        public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            // No grammar element and an identity transform mean the |= macro adds no syntax of its
            // own.
            return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }
    }

    [Nemerle.Internal.MacroInfoAttribute("&=", false, new string[] { "e", "val" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "")]
    public sealed partial class _N_operator502129275_4441Macro : IMacro
    {
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        public _N_operator502129275_4441Macro()
        {
        }

        static _N_operator502129275_4441Macro()
        {
            // This runs once, before the &= class is first used, and stores any
            // MacroUsageAttribute declared on it.
            foreach (object attribute in typeof(_N_operator502129275_4441Macro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            keywords = list<string>.Nil._N_constant_object;
        }

        public Location Location
        {
            // Every read allocates a fresh Location from the macros source path index and this
            // class's fixed numbers.
            get { return new Location(Location.GetFileIndex("macros\\operators.n"), 179, 3); }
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
            return "&=";
        }

        public string Name
        {
            get { return "&="; }
        }

        public string Namespace
        {
            get { return "Nemerle.Core"; }
        }

        public string GetNamespace()
        {
            return "Nemerle.Core";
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
            list<SyntaxElement> elements = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            // At most three cells are walked. A list of one element stops on Nil in the second
            // pass.
            for (int taken = 0; taken < 3; taken++)
            {
                list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
                if (cons == null)
                {
                    if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
                        throw new MatchFailureException();
                    break;
                }
                // The head expression is wrapped and prepended, and the walk then moves to the
                // tail.
                elements = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), elements);
                rest = cons.tl;
            }
            return NList.Rev(elements);
        }

        public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }
    }

    [Nemerle.Internal.MacroInfoAttribute("^=", false, new string[] { "e", "val" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "")]
    public sealed partial class _N_operator502129395_4443Macro : IMacro
    {
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        public _N_operator502129395_4443Macro()
        {
        }

        static _N_operator502129395_4443Macro()
        {
            // Only this class's own attributes are scanned, because the false argument skips
            // inherited ones.
            foreach (object attribute in typeof(_N_operator502129395_4443Macro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            keywords = list<string>.Nil._N_constant_object;
        }

        public Location Location
        {
            get { return new Location(Location.GetFileIndex("macros\\operators.n"), 185, 3); }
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
            // This must stay equal to the Name property's literal "^=".
            return "^=";
        }

        public string Name
        {
            get { return "^="; }
        }

        public string Namespace
        {
            get { return "Nemerle.Core"; }
        }

        public string GetNamespace()
        {
            return "Nemerle.Core";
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
            list<SyntaxElement> elements = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            for (int taken = 0; taken < 3; taken++)
            {
                list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
                if (cons == null)
                {
                    // A list that ends in neither Cons nor the shared Nil instance raises
                    // MatchFailureException here rather than returning a partial result.
                    if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
                        throw new MatchFailureException();
                    break;
                }
                elements = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), elements);
                rest = cons.tl;
            }
            // The reversal turns the backwards accumulator into input order before returning.
            return NList.Rev(elements);
        }

        public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }
    }

    [Nemerle.Internal.MacroInfoAttribute("<->", false, new string[] { "e1", "e2" }, new string[] { "PExpr", "PExpr" }, new string[] { "", "" }, new bool[] { false, false }, "")]
    public sealed partial class _N_operator1220271919_4445Macro : IMacro
    {
        // Unlike the four classes above, this class's MacroInfoAttribute names its two parameters
        // e1 and e2. The fields and their initialisation are otherwise the same.
        private static MacroUsageAttribute my_usage;
        private static readonly list<string> keywords;

        public _N_operator1220271919_4445Macro()
        {
        }

        static _N_operator1220271919_4445Macro()
        {
            foreach (object attribute in typeof(_N_operator1220271919_4445Macro).GetCustomAttributes(false))
            {
                if (attribute is MacroUsageAttribute)
                    my_usage = (MacroUsageAttribute)attribute;
            }
            keywords = list<string>.Nil._N_constant_object;
        }

        public Location Location
        {
            // This is built fresh on each read, from the macros source path index plus this
            // class's fixed numbers.
            get { return new Location(Location.GetFileIndex("macros\\operators.n"), 191, 3); }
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
            // This is the only three-character operator string among the five classes, and it must
            // match the Name property.
            return "<->";
        }

        public string Name
        {
            get { return "<->"; }
        }

        public string Namespace
        {
            get { return "Nemerle.Core"; }
        }

        public string GetNamespace()
        {
            return "Nemerle.Core";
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
            list<SyntaxElement> elements = list<SyntaxElement>.Nil._N_constant_object;
            list<PExpr> rest = trans_p;
            // The three-cell cap applies here as well, so with the two operands expected by the
            // attribute, the loop stops on Nil in the third pass.
            for (int taken = 0; taken < 3; taken++)
            {
                list<PExpr>.Cons cons = rest as list<PExpr>.Cons;
                if (cons == null)
                {
                    // A missing or malformed tail fails here with MatchFailureException, and the
                    // shared Nil instance ends the loop normally.
                    if (!ReferenceEquals(rest, list<PExpr>.Nil._N_constant_object))
                        throw new MatchFailureException();
                    break;
                }
                elements = new list<SyntaxElement>.Cons(new SyntaxElement.Expression(cons.hd), elements);
                rest = cons.tl;
            }
            return NList.Rev(elements);
        }

        public Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>> SyntaxExtension()
        {
            // A null grammar element plus an identity function returns the CallTransform output
            // unchanged, so <-> has no extra syntax rule.
            return new Nemerle.Builtins.Tuple<GrammarElement, Function<list<SyntaxElement>, list<SyntaxElement>>>(null, new Nemerle.Utility.Identity<list<SyntaxElement>, list<SyntaxElement>>());
        }
    }
}
