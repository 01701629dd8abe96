/*
 * Parses several C# constructs from one input string: comma-separated constant declarators,
 * labeled statements, single whitespace characters, explicit anonymous-function parameter
 * signatures, and default(...) and unchecked(...) expressions. Each rule takes a start position
 * and returns the position just after its match, or -1 on failure, and writes its node through the
 * ref parameter only on success. Rules call each other directly, so a signature calls the
 * parameter list, which calls each parameter, which calls the modifier, anyType and identifier
 * rules. Every rule except space keeps a one-entry cache of its last start position, end and
 * result, and raises its MaxRollback field to the furthest start position at which it failed.
 */
using System.Collections.Generic;
using Nemerle.Peg;

namespace CSharpParser
{
    public partial class Parser
    {
        #region constantDeclarators
        /// <summary>
        /// Matches one constantDeclarator followed by any number of comma-separated declarators,
        /// and returns the end of the last one that parsed completely.
        /// </summary>
        private int __GENERATED_PEG__RULE__constantDeclarators__(int pos, string text, ref Nemerle.Core.list<VToken<Nemerle.Builtins.Tuple<Identifier, Expr>>> result)
        {
            // The cache is keyed by start position only, so a repeat call at the same position
            // replays the stored end without reparsing. A stored -1 replays a failure and leaves
            // result as it was, because the Res field is only trusted when End is non-negative.
            if (__GENERATED_PEG__Memeoize_Pos__constantDeclarators__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__constantDeclarators__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__constantDeclarators__;
                return __GENERATED_PEG__Memeoize_End__constantDeclarators__;
            }

            VToken<Nemerle.Builtins.Tuple<Identifier, Expr>> first = null;
            List<Nemerle.Builtins.Tuple<NToken, VToken<Nemerle.Builtins.Tuple<Identifier, Expr>>>> tail = null;
            // The first declarator is required. If it fails, end stays -1, tail stays null and the
            // loop is skipped.
            int end = __GENERATED_PEG__RULE__constantDeclarator__(pos, text, ref first);
            if (end >= 0)
            {
                tail = new List<Nemerle.Builtins.Tuple<NToken, VToken<Nemerle.Builtins.Tuple<Identifier, Expr>>>>();
                NToken comma = default(NToken);
                VToken<Nemerle.Builtins.Tuple<Identifier, Expr>> next = null;
                while (true)
                {
                    // The comma must sit exactly at end. Nothing is skipped before it, so any text
                    // between a declarator and its comma has to be consumed by the declarator
                    // itself.
                    int commaEnd = end < text.Length && text[end] == ',' ? end + 1 : -1;
                    if (commaEnd >= 0)
                        comma = new NToken(end, commaEnd);
                    int itemEnd = -1;
                    if (commaEnd >= 0)
                    {
                        int spaceEnd = __GENERATED_PEG__RULE__s__(commaEnd, text);
                        // A negative result from the s rule or from the next declarator leaves
                        // itemEnd at -1, which ends the loop below.
                        itemEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__constantDeclarator__(spaceEnd, text, ref next);
                    }
                    // Breaking here leaves end at the last complete declarator. In "A = 1, B = 2,"
                    // the trailing comma is not consumed, yet the rule still succeeds and returns
                    // the position of that comma.
                    if (itemEnd < 0)
                        break;
                    // Each tail entry pairs the separating comma token with the declarator that
                    // follows it. For "A = 1, B = 2" the tail holds one entry: the comma and B.
                    tail.Add(new Nemerle.Builtins.Tuple<NToken, VToken<Nemerle.Builtins.Tuple<Identifier, Expr>>>(comma, next));
                    end = itemEnd;
                }
            }

            // The cache is written on failure as well as on success, so a later call at the same
            // position fails at once with -1.
            __GENERATED_PEG__Memeoize_Pos__constantDeclarators__ = pos;
            __GENERATED_PEG__Memeoize_End__constantDeclarators__ = end;
            if (end >= 0)
            {
                // constantDeclarators combines the first declarator and the comma/declarator pairs
                // into the returned list.
                result = constantDeclarators(first, tail);
                __GENERATED_PEG__Memeoize_Res__constantDeclarators__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___constantDeclarators__ < pos)
            {
                // This value only increases, so after parsing it holds the largest start position
                // at which this rule failed.
                __GENERATED_PEG__MaxRollback___constantDeclarators__ = pos;
            }
            return end;
        }
        #endregion

        #region constantDeclarator
        /// <summary>
        /// Matches identifier '=' s constantExpression, which is a single "Name = value" entry of a
        /// constant declaration.
        /// </summary>
        private int __GENERATED_PEG__RULE__constantDeclarator__(int pos, string text, ref VToken<Nemerle.Builtins.Tuple<Identifier, Expr>> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__constantDeclarator__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__constantDeclarator__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__constantDeclarator__;
                return __GENERATED_PEG__Memeoize_End__constantDeclarator__;
            }

            Identifier identifier = null;
            NToken assign = default(NToken);
            Expr constantExpression = null;
            int end = __GENERATED_PEG__RULE__identifier__(pos, text, ref identifier);
            if (end >= 0)
            {
                // The '=' must follow the identifier immediately. If it is absent, assignEnd is -1
                // and the rule fails through end.
                int assignEnd = end < text.Length && text[end] == '=' ? end + 1 : -1;
                if (assignEnd >= 0)
                    assign = new NToken(end, assignEnd);
                end = assignEnd;
                if (end >= 0)
                {
                    end = __GENERATED_PEG__RULE__s__(end, text);
                    if (end >= 0)
                        end = __GENERATED_PEG__RULE__constantExpression__(end, text, ref constantExpression);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__constantDeclarator__ = pos;
            __GENERATED_PEG__Memeoize_End__constantDeclarator__ = end;
            if (end >= 0)
            {
                // The Location runs from the identifier start to the expression end. For "X = 5"
                // at position 0, that is 0 to wherever constantExpression reports its EndPos.
                result = constantDeclarator(identifier, assign, constantExpression);
                ((Located)result).Location = new Location(_parsingSource, identifier.StartPos, constantExpression.EndPos);
                __GENERATED_PEG__Memeoize_Res__constantDeclarator__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___constantDeclarator__ < pos)
            {
                __GENERATED_PEG__MaxRollback___constantDeclarator__ = pos;
            }
            return end;
        }
        #endregion

        #region labeledStatement
        /// <summary>
        /// Matches identifier ':' s statement, which is a label attached to the statement that
        /// follows it.
        /// </summary>
        private int __GENERATED_PEG__RULE__labeledStatement__(int pos, string text, ref Statement result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__labeledStatement__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__labeledStatement__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__labeledStatement__;
                return __GENERATED_PEG__Memeoize_End__labeledStatement__;
            }

            Identifier id = null;
            NToken colon = default(NToken);
            Statement stmt = null;
            int end = __GENERATED_PEG__RULE__identifier__(pos, text, ref id);
            if (end >= 0)
            {
                // The colon must directly follow the identifier, with no skipping in between.
                int colonEnd = end < text.Length && text[end] == ':' ? end + 1 : -1;
                if (colonEnd >= 0)
                    colon = new NToken(end, colonEnd);
                end = colonEnd;
                if (end >= 0)
                {
                    // a second ':' means this is not a label
                    if (end < text.Length && text[end] == ':')
                        end = -1;
                    if (end >= 0)
                    {
                        // The label and its statement are parsed as one unit. If the statement
                        // after "done:" fails to parse, the whole labeled statement fails too.
                        end = __GENERATED_PEG__RULE__s__(end, text);
                        if (end >= 0)
                            end = __GENERATED_PEG__RULE__statement__(end, text, ref stmt);
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__labeledStatement__ = pos;
            __GENERATED_PEG__Memeoize_End__labeledStatement__ = end;
            if (end >= 0)
            {
                result = labeledStatement(id, colon, stmt);
                // The Location spans from the label identifier to the end of the labeled
                // statement, so it covers both.
                result.Location = new Location(_parsingSource, id.StartPos, stmt.EndPos);
                __GENERATED_PEG__Memeoize_Res__labeledStatement__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___labeledStatement__ < pos)
            {
                __GENERATED_PEG__MaxRollback___labeledStatement__ = pos;
            }
            return end;
        }
        #endregion

        #region space
        /// <summary>
        /// Consumes exactly one whitespace unit at pos and returns the next position, or -1 if pos
        /// is not whitespace. It keeps no cache and no MaxRollback.
        /// </summary>
        private int __GENERATED_PEG__RULE__space__(int pos, string text)
        {
            // At or past the end of the text there is nothing to consume, so the rule fails
            // instead of indexing out of range.
            if (pos >= text.Length)
                return -1;

            char ch = text[pos];
            // A "\r\n" pair counts as one unit and advances by 2. A lone '\r' advances by 1.
            if (ch == '\r')
            {
                if (pos + 1 < text.Length && text[pos + 1] == '\n')
                    return pos + 2;
                return pos + 1;
            }

            // The accepted set covers tab through form feed (U+0009–U+000C, which includes line
            // feed), the ASCII space, no-break space, the U+2000–U+200A space range, the line and
            // paragraph separators U+2028/U+2029, and a few other Unicode spaces.
            bool isSpace =
                   (ch >= '\t' && ch <= '\f')
                || ch == ' '
                || ch == '\u00A0'
                || ch == '\u1680'
                || ch == '\u180E'
                || (ch >= '\u2000' && ch <= '\u200A')
                || ch == '\u2028'
                || ch == '\u2029'
                || ch == '\u202F'
                || ch == '\u205F'
                || ch == '\u3000';

            return isSpace ? pos + 1 : -1;
        }
        #endregion

        #region explicitAnonymousFunctionSignature
        /// <summary>
        /// Matches '(' s [parameter list] ')' s, the parenthesized explicitly typed parameter list
        /// of an anonymous function. It returns the parameters through result.
        /// </summary>
        private int __GENERATED_PEG__RULE__explicitAnonymousFunctionSignature__(int pos, string text, ref Nemerle.Core.list<FormalParameter> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionSignature__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionSignature__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionSignature__;
                return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionSignature__;
            }

            NToken openParen = default(NToken);
            Nemerle.Core.option<Nemerle.Core.list<FormalParameter>> parList = null;
            NToken closeParen = default(NToken);

            // The '(' must be exactly at pos, so any leading whitespace must already have been
            // consumed by the caller.
            int end = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
            if (end >= 0)
                openParen = new NToken(pos, end);
            if (end >= 0)
            {
                end = __GENERATED_PEG__RULE__s__(end, text);
                if (end >= 0)
                {
                    Nemerle.Core.list<FormalParameter> parameters = null;
                    // The parameter list is optional. Its failure does not fail the signature, it
                    // only leaves end where the s rule put it.
                    int listEnd = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(end, text, ref parameters);
                    if (listEnd >= 0)
                    {
                        parList = new Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.Some(parameters);
                        end = listEnd;
                    }
                    else
                    {
                        // With no parameters, as in "()", parList becomes None and the ')' is
                        // looked for right after the s rule's end.
                        parList = Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.None._N_constant_object;
                    }

                    int closeEnd = end < text.Length && text[end] == ')' ? end + 1 : -1;
                    if (closeEnd >= 0)
                        closeParen = new NToken(end, closeEnd);
                    // Both the ')' and the following s rule must succeed, or the whole signature
                    // fails.
                    end = closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
                }
            }

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionSignature__ = pos;
            __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionSignature__ = end;
            if (end >= 0)
            {
                // explicitAnonymousFunctionSignature builds the returned list from the paren
                // tokens and the optional parameter list. No Location is set here, unlike in most
                // rules in this class.
                result = explicitAnonymousFunctionSignature(openParen, parList, closeParen);
                __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionSignature__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionSignature__ < pos)
            {
                __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionSignature__ = pos;
            }
            return end;
        }
        #endregion

        #region explicitAnonymousFunctionParameterList
        /// <summary>
        /// Same comma-loop shape as constantDeclarators, applied to
        /// explicitAnonymousFunctionParameter. The first parameter is required and a trailing comma
        /// is left unconsumed.
        /// </summary>
        private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterList__(int pos, string text, ref Nemerle.Core.list<FormalParameter> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterList__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterList__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterList__;
                return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterList__;
            }

            FormalParameter first = null;
            List<Nemerle.Builtins.Tuple<NToken, FormalParameter>> tail = null;
            int end = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(pos, text, ref first);
            if (end >= 0)
            {
                tail = new List<Nemerle.Builtins.Tuple<NToken, FormalParameter>>();
                NToken comma = default(NToken);
                FormalParameter next = null;
                while (true)
                {
                    // The comma must sit exactly where the previous parameter ended.
                    int commaEnd = end < text.Length && text[end] == ',' ? end + 1 : -1;
                    if (commaEnd >= 0)
                        comma = new NToken(end, commaEnd);
                    int itemEnd = -1;
                    if (commaEnd >= 0)
                    {
                        int spaceEnd = __GENERATED_PEG__RULE__s__(commaEnd, text);
                        itemEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(spaceEnd, text, ref next);
                    }
                    // A failed comma, s rule or parameter ends the loop. end keeps the end of the
                    // last complete parameter, so "int a, ref" still succeeds after "int a".
                    if (itemEnd < 0)
                        break;
                    tail.Add(new Nemerle.Builtins.Tuple<NToken, FormalParameter>(comma, next));
                    end = itemEnd;
                }
            }

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterList__ = pos;
            __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterList__ = end;
            if (end >= 0)
            {
                result = explicitAnonymousFunctionParameterList(first, tail);
                __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterList__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterList__ < pos)
            {
                __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterList__ = pos;
            }
            return end;
        }
        #endregion

        #region explicitAnonymousFunctionParameter
        /// <summary>
        /// Matches [modifier] anyType identifier, as in "ref int x" or "string s".
        /// </summary>
        private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameter__(int pos, string text, ref FormalParameter result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameter__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameter__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameter__;
                return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameter__;
            }

            Nemerle.Core.option<FormalParameterModifier> parModifier;
            Expr anyType = null;
            Identifier identifier = null;

            FormalParameterModifier modifier = null;
            // On a successful modifier match, the type parse starts at the modifier rule's end.
            int end = __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(pos, text, ref modifier);
            if (end >= 0)
            {
                parModifier = new Nemerle.Core.option<FormalParameterModifier>.Some(modifier);
            }
            else
            {
                parModifier = Nemerle.Core.option<FormalParameterModifier>.None._N_constant_object;
                // The modifier is optional, so end is reset to pos and the type is parsed from the
                // original start position.
                end = pos;
            }

            // The type and the identifier are both required. Either failing sets end to -1.
            end = __GENERATED_PEG__RULE__anyType__(end, text, ref anyType);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__identifier__(end, text, ref identifier);

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameter__ = pos;
            __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameter__ = end;
            if (end >= 0)
            {
                result = explicitAnonymousFunctionParameter(parModifier, anyType, identifier);
                // The Location starts at pos rather than at the type, so it covers the modifier
                // too. For "ref int x" at 0, it spans 0 to the identifier's EndPos.
                result.Location = new Location(_parsingSource, pos, identifier.EndPos);
                __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameter__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameter__ < pos)
            {
                __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameter__ = pos;
            }
            return end;
        }
        #endregion

        #region explicitAnonymousFunctionParameterModifier
        /// <summary>
        /// Matches the keyword "out" or "ref", followed by a successful call to the S rule.
        /// </summary>
        private int __GENERATED_PEG__RULE__explicitAnonymousFunctionParameterModifier__(int pos, string text, ref FormalParameterModifier result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterModifier__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterModifier__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterModifier__;
                return __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterModifier__;
            }

            NToken keyword = default(NToken);
            int end = -1;
            // The length check keeps the three-character ordinal comparisons within the text. Both
            // keywords are exactly 3 characters long.
            if (pos + 3 <= text.Length
                && (string.CompareOrdinal(text, pos, "out", 0, 3) == 0
                    || string.CompareOrdinal(text, pos, "ref", 0, 3) == 0))
            {
                end = pos + 3;
            }
            if (end >= 0)
                keyword = new NToken(pos, end);
            // The keyword counts only if the S rule then succeeds at its end. Otherwise the
            // modifier fails and the parameter falls back to None.
            end = end < 0 ? -1 : __GENERATED_PEG__RULE__S__(end, text);

            __GENERATED_PEG__Memeoize_Pos__explicitAnonymousFunctionParameterModifier__ = pos;
            __GENERATED_PEG__Memeoize_End__explicitAnonymousFunctionParameterModifier__ = end;
            if (end >= 0)
            {
                result = explicitAnonymousFunctionParameterModifier(keyword);
                // The Location covers only the three keyword characters and excludes whatever the
                // S rule consumed after them.
                result.Location = new Location(_parsingSource, keyword.StartPos, keyword.EndPos);
                __GENERATED_PEG__Memeoize_Res__explicitAnonymousFunctionParameterModifier__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterModifier__ < pos)
            {
                __GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterModifier__ = pos;
            }
            return end;
        }
        #endregion

        #region defaultValueExpression
        /// <summary>
        /// Matches "default" S '(' s anyType ')' s, which is a default-value expression for a type.
        /// </summary>
        private int __GENERATED_PEG__RULE__defaultValueExpression__(int pos, string text, ref Expr result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__defaultValueExpression__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__defaultValueExpression__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__defaultValueExpression__;
                return __GENERATED_PEG__Memeoize_End__defaultValueExpression__;
            }

            NToken keyword = default(NToken);
            NToken openParen = default(NToken);
            Expr anyType = null;
            NToken closeParen = default(NToken);

            // The ordinal comparison needs 7 characters to be available at pos. If the text is
            // shorter or differs, end is -1 and every later step is skipped.
            int end = pos + 7 <= text.Length && string.CompareOrdinal(text, pos, "default", 0, 7) == 0 ? pos + 7 : -1;
            if (end >= 0)
                keyword = new NToken(pos, end);
            if (end >= 0)
            {
                // Unlike the s rule calls after the parentheses, the S rule here must succeed
                // between the keyword and '('.
                end = __GENERATED_PEG__RULE__S__(end, text);
                if (end >= 0)
                {
                    int openEnd = end < text.Length && text[end] == '(' ? end + 1 : -1;
                    if (openEnd >= 0)
                        openParen = new NToken(end, openEnd);
                    end = openEnd;
                    if (end >= 0)
                    {
                        end = __GENERATED_PEG__RULE__s__(end, text);
                        if (end >= 0)
                        {
                            end = __GENERATED_PEG__RULE__anyType__(end, text, ref anyType);
                            if (end >= 0)
                            {
                                // The ')' must follow the type directly, and the trailing s rule
                                // must also succeed.
                                int closeEnd = end < text.Length && text[end] == ')' ? end + 1 : -1;
                                if (closeEnd >= 0)
                                    closeParen = new NToken(end, closeEnd);
                                end = closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
                            }
                        }
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__defaultValueExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__defaultValueExpression__ = end;
            if (end >= 0)
            {
                result = defaultValueExpression(keyword, openParen, anyType, closeParen);
                // The Location ends at the closing parenthesis and leaves out the trailing s rule.
                // For "default(int)" at 0, it is 0 to 12.
                result.Location = new Location(_parsingSource, keyword.StartPos, closeParen.EndPos);
                __GENERATED_PEG__Memeoize_Res__defaultValueExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___defaultValueExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___defaultValueExpression__ = pos;
            }
            return end;
        }
        #endregion

        #region uncheckedExpression
        /// <summary>
        /// Matches "unchecked" S '(' s expression ')' s. It has the same shape as
        /// defaultValueExpression, but wraps an expression instead of a type.
        /// </summary>
        private int __GENERATED_PEG__RULE__uncheckedExpression__(int pos, string text, ref Expr result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__uncheckedExpression__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__uncheckedExpression__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__uncheckedExpression__;
                return __GENERATED_PEG__Memeoize_End__uncheckedExpression__;
            }

            NToken keyword = default(NToken);
            NToken openParen = default(NToken);
            Expr expression = null;
            NToken closeParen = default(NToken);

            // Needs the 9 characters of "unchecked" to be available at pos. If they are not, the
            // rule fails before any other rule is called.
            int end = pos + 9 <= text.Length && string.CompareOrdinal(text, pos, "unchecked", 0, 9) == 0 ? pos + 9 : -1;
            if (end >= 0)
                keyword = new NToken(pos, end);
            if (end >= 0)
            {
                end = __GENERATED_PEG__RULE__S__(end, text);
                if (end >= 0)
                {
                    int openEnd = end < text.Length && text[end] == '(' ? end + 1 : -1;
                    if (openEnd >= 0)
                        openParen = new NToken(end, openEnd);
                    end = openEnd;
                    if (end >= 0)
                    {
                        end = __GENERATED_PEG__RULE__s__(end, text);
                        if (end >= 0)
                        {
                            // The inner expression is parsed by the expression rule and must end
                            // right before ')' for the match to succeed.
                            end = __GENERATED_PEG__RULE__expression__(end, text, ref expression);
                            if (end >= 0)
                            {
                                int closeEnd = end < text.Length && text[end] == ')' ? end + 1 : -1;
                                if (closeEnd >= 0)
                                    closeParen = new NToken(end, closeEnd);
                                end = closeEnd < 0 ? -1 : __GENERATED_PEG__RULE__s__(closeEnd, text);
                            }
                        }
                    }
                }
            }

            __GENERATED_PEG__Memeoize_Pos__uncheckedExpression__ = pos;
            __GENERATED_PEG__Memeoize_End__uncheckedExpression__ = end;
            if (end >= 0)
            {
                result = uncheckedExpression(keyword, openParen, expression, closeParen);
                // As with default(...), the Location runs from the keyword start to the end of the
                // closing parenthesis.
                result.Location = new Location(_parsingSource, keyword.StartPos, closeParen.EndPos);
                __GENERATED_PEG__Memeoize_Res__uncheckedExpression__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___uncheckedExpression__ < pos)
            {
                __GENERATED_PEG__MaxRollback___uncheckedExpression__ = pos;
            }
            return end;
        }
        #endregion
    }
}
