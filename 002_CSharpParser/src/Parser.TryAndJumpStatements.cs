/*
 * Parses C# checked blocks, try statements with their catch and finally parts, and jump statements
 * (break, continue, goto, return, throw) from a source string. Each rule takes a start position
 * and returns the end position on success or -1 on failure, writing its node through a ref
 * parameter. Rules call each other top-down: tryStatement hands off to a catch or a finally
 * alternative, catchClauses loops over catchClause, and jumpStatement and gotoStatement try their
 * alternatives in a fixed order. Each rule keeps a one-entry cache (last position, end, result)
 * and records the furthest position at which it failed. On success a rule builds its node through
 * a same-named method and usually stamps a Location over _parsingSource.
 */
using System.Collections.Generic;
using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
  #region Checked
    /// <summary>
    /// Matches the keyword "checked", the S rule after it, then a block, and returns the block's
    /// end. For example, with "checked" at position 40, the keyword ends at 47, and S and block
    /// carry on from there.
    /// </summary>
    private int __GENERATED_PEG__RULE__checkedStatement__(int pos, string text, ref Statement result)
    {
        NToken tok_c = default(NToken);
        Statement block = null;

        // One-slot cache: if this rule last ran at the same position, the stored end is reused. A
        // negative stored end is a remembered failure, so result is left untouched and -1 comes
        // back without reparsing.
        if (__GENERATED_PEG__Memeoize_Pos__checkedStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__checkedStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__checkedStatement__;
            return __GENERATED_PEG__Memeoize_End__checkedStatement__;
        }

        // The length test comes before CompareOrdinal so the comparison never reads past the end
        // of text. With text of length 45 and pos 40, 47 > 45 fails and keywordEnd is -1.
        int keywordEnd = pos + 7 <= text.Length && string.CompareOrdinal(text, pos, "checked", 0, 7) == 0 ? pos + 7 : -1;
        if (keywordEnd >= 0)
            tok_c = new NToken(pos, keywordEnd);

        int newPos = -1;
        if (keywordEnd >= 0)
        {
            // S is applied to the keyword's end; if it fails, the whole rule fails.
            int s = __GENERATED_PEG__RULE__S__(keywordEnd, text);
            newPos = s < 0 ? -1 : __GENERATED_PEG__RULE__block__(s, text, ref block);
        }

        // The cache is written for failures as well as successes, so a later call at this position
        // returns -1 immediately.
        __GENERATED_PEG__Memeoize_Pos__checkedStatement__ = pos;
        __GENERATED_PEG__Memeoize_End__checkedStatement__ = newPos;
        if (newPos >= 0)
        {
            result = checkedStatement(tok_c, block);
            // The span runs from the start of the keyword to the end of the block node, not to
            // newPos.
            result.Location = new Location(_parsingSource, tok_c.StartPos, block.EndPos);
            __GENERATED_PEG__Memeoize_Res__checkedStatement__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___checkedStatement__ < pos)
            __GENERATED_PEG__MaxRollback___checkedStatement__ = pos;

        return newPos;
    }


    /// <summary>
    /// Matches "try", S and a block, then requires either catch clauses (with an optional finally)
    /// or a lone finally clause. Both alternatives begin at the block's end and fill the same
    /// catch_cf tuple.
    /// </summary>
    private int __GENERATED_PEG__RULE__tryStatement__(int pos, string text, ref Statement result)
    {
        NToken tok_c = default(NToken);
        Statement block = null;
        // Holds the list of catch entries and the optional finally statement, whichever
        // alternative matched.
        Tuple<list<TryCatchEntry>, option<Statement>> catch_cf = default(Tuple<list<TryCatchEntry>, option<Statement>>);

        if (__GENERATED_PEG__Memeoize_Pos__tryStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__tryStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__tryStatement__;
            return __GENERATED_PEG__Memeoize_End__tryStatement__;
        }

        int keywordEnd = pos + 3 <= text.Length && string.CompareOrdinal(text, pos, "try", 0, 3) == 0 ? pos + 3 : -1;
        if (keywordEnd >= 0)
            tok_c = new NToken(pos, keywordEnd);

        int newPos = -1;
        if (keywordEnd >= 0)
        {
            int s = __GENERATED_PEG__RULE__S__(keywordEnd, text);
            if (s >= 0)
            {
                int blockEnd = __GENERATED_PEG__RULE__block__(s, text, ref block);
                if (blockEnd >= 0)
                {
                    // Ordered choice: the catch alternative is tried first, and the finally-only
                    // alternative runs only when no catch clause matches at blockEnd. A try
                    // followed by neither fails the whole statement.
                    int catchEnd = __GENERATED_PEG__RULE__tryStatement_catch__(blockEnd, text, ref catch_cf);
                    if (catchEnd >= 0)
                        newPos = catchEnd;
                    else
                        newPos = __GENERATED_PEG__RULE__tryStatement_finally__(blockEnd, text, ref catch_cf);
                }
            }
        }

        __GENERATED_PEG__Memeoize_Pos__tryStatement__ = pos;
        __GENERATED_PEG__Memeoize_End__tryStatement__ = newPos;
        if (newPos >= 0)
        {
            result = tryStatement(tok_c, block, catch_cf);
            // Unlike checked and finally, the end of this span is newPos, the end of the last
            // clause consumed, rather than a node's EndPos.
            result.Location = new Location(_parsingSource, tok_c.StartPos, newPos);
            __GENERATED_PEG__Memeoize_Res__tryStatement__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___tryStatement__ < pos)
            __GENERATED_PEG__MaxRollback___tryStatement__ = pos;

        return newPos;
    }


    /// <summary>
    /// Wraps finallyClause for the case of a try with no catch clauses, converting the single
    /// finally statement into the same tuple shape the catch alternative produces.
    /// </summary>
    private int __GENERATED_PEG__RULE__tryStatement_finally__(int pos, string text, ref Tuple<list<TryCatchEntry>, option<Statement>> result)
    {
        Statement finallyClause = null;

        if (__GENERATED_PEG__Memeoize_Pos__tryStatement_finally__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__tryStatement_finally__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__tryStatement_finally__;
            return __GENERATED_PEG__Memeoize_End__tryStatement_finally__;
        }

        int newPos = __GENERATED_PEG__RULE__finallyClause__(pos, text, ref finallyClause);

        __GENERATED_PEG__Memeoize_Pos__tryStatement_finally__ = pos;
        __GENERATED_PEG__Memeoize_End__tryStatement_finally__ = newPos;
        if (newPos >= 0)
        {
            // tryStatement_finally builds the tuple from finallyClause. No Location is set here,
            // because the tuple is not a statement node.
            result = tryStatement_finally(finallyClause);
            __GENERATED_PEG__Memeoize_Res__tryStatement_finally__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___tryStatement_finally__ < pos)
            __GENERATED_PEG__MaxRollback___tryStatement_finally__ = pos;

        return newPos;
    }


    /// <summary>
    /// Matches "finally", S, then a block. This rule serves both the finally-only path and the
    /// optional finally after catch clauses.
    /// </summary>
    private int __GENERATED_PEG__RULE__finallyClause__(int pos, string text, ref Statement result)
    {
        NToken tok_c = default(NToken);
        Statement block = null;

        if (__GENERATED_PEG__Memeoize_Pos__finallyClause__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__finallyClause__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__finallyClause__;
            return __GENERATED_PEG__Memeoize_End__finallyClause__;
        }

        // Seven characters are compared ordinally, so only the exact lowercase keyword matches.
        int keywordEnd = pos + 7 <= text.Length && string.CompareOrdinal(text, pos, "finally", 0, 7) == 0 ? pos + 7 : -1;
        if (keywordEnd >= 0)
            tok_c = new NToken(pos, keywordEnd);

        int newPos = -1;
        if (keywordEnd >= 0)
        {
            int s = __GENERATED_PEG__RULE__S__(keywordEnd, text);
            newPos = s < 0 ? -1 : __GENERATED_PEG__RULE__block__(s, text, ref block);
        }

        __GENERATED_PEG__Memeoize_Pos__finallyClause__ = pos;
        __GENERATED_PEG__Memeoize_End__finallyClause__ = newPos;
        if (newPos >= 0)
        {
            result = finallyClause(tok_c, block);
            // The span covers the keyword through the end of the block.
            result.Location = new Location(_parsingSource, tok_c.StartPos, block.EndPos);
            __GENERATED_PEG__Memeoize_Res__finallyClause__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___finallyClause__ < pos)
            __GENERATED_PEG__MaxRollback___finallyClause__ = pos;

        return newPos;
    }


    /// <summary>
    /// Requires at least one catch clause, then tries a finally clause at the end of the catches.
    /// If finally is absent, the rule still succeeds and ends where the catches end.
    /// </summary>
    private int __GENERATED_PEG__RULE__tryStatement_catch__(int pos, string text, ref Tuple<list<TryCatchEntry>, option<Statement>> result)
    {
        list<TryCatchEntry> catches = null;
        option<Statement> finallyClause = null;

        if (__GENERATED_PEG__Memeoize_Pos__tryStatement_catch__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__tryStatement_catch__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__tryStatement_catch__;
            return __GENERATED_PEG__Memeoize_End__tryStatement_catch__;
        }

        int newPos = -1;
        int catchesEnd = __GENERATED_PEG__RULE__catchClauses__(pos, text, ref catches);
        if (catchesEnd >= 0)
        {
            Statement s = null;
            // A failing finally here is not an error: it only selects the None branch below, and
            // the position falls back to catchesEnd.
            int finallyEnd = __GENERATED_PEG__RULE__finallyClause__(catchesEnd, text, ref s);
            if (finallyEnd >= 0)
            {
                // A matched finally is wrapped in Some, and the rule's end moves past it.
                finallyClause = new option<Statement>.Some(s);
                newPos = finallyEnd;
            }
            else
            {
                // Uses the shared None instance for the absent finally clause.
                finallyClause = option<Statement>.None._N_constant_object;
                newPos = catchesEnd;
            }
        }

        __GENERATED_PEG__Memeoize_Pos__tryStatement_catch__ = pos;
        __GENERATED_PEG__Memeoize_End__tryStatement_catch__ = newPos;
        if (newPos >= 0)
        {
            result = tryStatement_catch(catches, finallyClause);
            __GENERATED_PEG__Memeoize_Res__tryStatement_catch__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___tryStatement_catch__ < pos)
            __GENERATED_PEG__MaxRollback___tryStatement_catch__ = pos;

        return newPos;
    }


    /// <summary>
    /// Repeats catchClause as many times as it matches, collecting each entry, and fails unless at
    /// least one matched. With catch clauses spanning 100–130 and 130–160, the loop collects two
    /// entries and returns 160; with none at 100 it returns -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__catchClauses__(int pos, string text, ref list<TryCatchEntry> result)
    {
        if (__GENERATED_PEG__Memeoize_Pos__catchClauses__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__catchClauses__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__catchClauses__;
            return __GENERATED_PEG__Memeoize_End__catchClauses__;
        }

        List<TryCatchEntry> elems = new List<TryCatchEntry>();
        TryCatchEntry p = null;
        int matchedCnt = 0;
        int __newpos = pos;
        // The loop ends only when catchClause fails. Each success consumes at least the five
        // characters of "catch", so __newpos always advances and the loop terminates.
        while (true)
        {
            int s = __GENERATED_PEG__RULE__catchClause__(__newpos, text, ref p);
            if (s < 0)
                break;
            // p is reassigned by each successful catchClause call, so each Add stores that call's
            // entry.
            elems.Add(p);
            matchedCnt++;
            __newpos = s;
        }
        // Enforces the one-or-more rule; zero matches turn into -1 even though __newpos still
        // equals pos.
        int newPos = matchedCnt < 1 ? -1 : __newpos;

        __GENERATED_PEG__Memeoize_Pos__catchClauses__ = pos;
        __GENERATED_PEG__Memeoize_End__catchClauses__ = newPos;
        if (newPos >= 0)
        {
            // The collected List is handed to catchClauses, which turns it into the list type the
            // tuple expects.
            result = catchClauses(elems);
            __GENERATED_PEG__Memeoize_Res__catchClauses__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___catchClauses__ < pos)
            __GENERATED_PEG__MaxRollback___catchClauses__ = pos;

        return newPos;
    }


    /// <summary>
    /// Matches "catch", S, an optional "(" type identifier? ")" group, then a block. If any part of
    /// the parenthesized group fails, the whole group is treated as absent and the block is parsed
    /// straight after the keyword, so "catch { }" and "catch (Exception e) { }" both match.
    /// </summary>
    private int __GENERATED_PEG__RULE__catchClause__(int pos, string text, ref TryCatchEntry result)
    {
        NToken tok_c = default(NToken);
        option<Tuple<NToken, Expr, option<Identifier>, NToken>> optionalTypeCatch = null;
        Statement block = null;

        if (__GENERATED_PEG__Memeoize_Pos__catchClause__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__catchClause__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__catchClause__;
            return __GENERATED_PEG__Memeoize_End__catchClause__;
        }

        int keywordEnd = pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "catch", 0, 5) == 0 ? pos + 5 : -1;
        if (keywordEnd >= 0)
            tok_c = new NToken(pos, keywordEnd);

        int newPos = -1;
        if (keywordEnd >= 0)
        {
            int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
            if (afterKeyword >= 0)
            {
                // These hold the optional group's parts while it is tried; they are only packed
                // into the result if the whole group matches.
                NToken tob = default(NToken);
                Expr t = null;
                option<Identifier> optionalIdentifierCatch = null;
                NToken tcb = default(NToken);
                int optionalEnd = -1;

                // Direct character test for the opening parenthesis, with a bounds check so an
                // index at the end of text simply fails.
                int openEnd = afterKeyword < text.Length && text[afterKeyword] == '(' ? afterKeyword + 1 : -1;
                if (openEnd >= 0)
                {
                    tob = new NToken(afterKeyword, openEnd);
                    int typeStart = __GENERATED_PEG__RULE__s__(openEnd, text);
                    if (typeStart >= 0)
                    {
                        int typeEnd = __GENERATED_PEG__RULE__anyType__(typeStart, text, ref t);
                        if (typeEnd >= 0)
                        {
                            Identifier identifier = null;
                            // The identifier after the type is optional: on failure the closing
                            // parenthesis is sought right after the type, as in "catch
                            // (Exception)".
                            int identifierEnd = __GENERATED_PEG__RULE__identifier__(typeEnd, text, ref identifier);
                            int closeStart;
                            if (identifierEnd >= 0)
                            {
                                optionalIdentifierCatch = new option<Identifier>.Some(identifier);
                                closeStart = identifierEnd;
                            }
                            else
                            {
                                optionalIdentifierCatch = option<Identifier>.None._N_constant_object;
                                closeStart = typeEnd;
                            }

                            // The closing parenthesis must follow immediately, with no s rule
                            // applied before it.
                            int closeEnd = closeStart < text.Length && text[closeStart] == ')' ? closeStart + 1 : -1;
                            if (closeEnd >= 0)
                            {
                                tcb = new NToken(closeStart, closeEnd);
                                // optionalEnd stays -1 unless every piece of the group, including
                                // the trailing s, succeeded; that single value decides which
                                // branch runs below.
                                optionalEnd = __GENERATED_PEG__RULE__s__(closeEnd, text);
                            }
                        }
                    }
                }

                int blockStart;
                // A complete group becomes Some of the open token, type, optional identifier and
                // close token, and the block starts after it.
                if (optionalEnd >= 0)
                {
                    optionalTypeCatch = new option<Tuple<NToken, Expr, option<Identifier>, NToken>>.Some(
                        new Tuple<NToken, Expr, option<Identifier>, NToken>(tob, t, optionalIdentifierCatch, tcb));
                    blockStart = optionalEnd;
                }
                else
                {
                    // For an incomplete group, the partly filled values are dropped and the block
                    // is tried at afterKeyword, as if the group were not there.
                    optionalTypeCatch = option<Tuple<NToken, Expr, option<Identifier>, NToken>>.None._N_constant_object;
                    blockStart = afterKeyword;
                }

                newPos = blockStart < 0 ? -1 : __GENERATED_PEG__RULE__block__(blockStart, text, ref block);
            }
        }

        __GENERATED_PEG__Memeoize_Pos__catchClause__ = pos;
        __GENERATED_PEG__Memeoize_End__catchClause__ = newPos;
        if (newPos >= 0)
        {
            result = catchClause(tok_c, optionalTypeCatch, block);
            // The span covers the catch keyword through the end of the block.
            result.Location = new Location(_parsingSource, tok_c.StartPos, block.EndPos);
            __GENERATED_PEG__Memeoize_Res__catchClause__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___catchClause__ < pos)
            __GENERATED_PEG__MaxRollback___catchClause__ = pos;

        return newPos;
    }


    /// <summary>
    /// Tries break, continue, goto, return and throw in that order at the same position and keeps
    /// the first that matches. Each alternative starts from pos, so a failed attempt leaves nothing
    /// behind except its own cache entry.
    /// </summary>
    private int __GENERATED_PEG__RULE__jumpStatement__(int pos, string text, ref Statement result)
    {
        Statement Result = null;

        if (__GENERATED_PEG__Memeoize_Pos__jumpStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__jumpStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__jumpStatement__;
            return __GENERATED_PEG__Memeoize_End__jumpStatement__;
        }

        int newPos = __GENERATED_PEG__RULE__breakStatement__(pos, text, ref Result);
        if (newPos < 0)
        {
            newPos = __GENERATED_PEG__RULE__continueStatement__(pos, text, ref Result);
            if (newPos < 0)
            {
                newPos = __GENERATED_PEG__RULE__gotoStatement__(pos, text, ref Result);
                if (newPos < 0)
                {
                    newPos = __GENERATED_PEG__RULE__returnStatement__(pos, text, ref Result);
                    if (newPos < 0)
                        newPos = __GENERATED_PEG__RULE__throwStatement__(pos, text, ref Result);
                }
            }
        }

        __GENERATED_PEG__Memeoize_Pos__jumpStatement__ = pos;
        __GENERATED_PEG__Memeoize_End__jumpStatement__ = newPos;
        if (newPos >= 0)
        {
            result = Result;
            // The Location is rebuilt from the matched node's own StartPos and EndPos, so it spans
            // the same text the alternative covered.
            result.Location = new Location(_parsingSource, Result.StartPos, Result.EndPos);
            __GENERATED_PEG__Memeoize_Res__jumpStatement__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___jumpStatement__ < pos)
            __GENERATED_PEG__MaxRollback___jumpStatement__ = pos;

        return newPos;
    }


    /// <summary>
    /// Matches "throw", S, an optional expression, then a semicolon. "throw;" and "throw ex;" are
    /// both accepted; a missing expression yields None.
    /// </summary>
    private int __GENERATED_PEG__RULE__throwStatement__(int pos, string text, ref Statement result)
    {
        NToken tok_c = default(NToken);
        option<Expr> optional = null;
        NToken ts = default(NToken);

        if (__GENERATED_PEG__Memeoize_Pos__throwStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__throwStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__throwStatement__;
            return __GENERATED_PEG__Memeoize_End__throwStatement__;
        }

        int keywordEnd = pos + 5 <= text.Length && string.CompareOrdinal(text, pos, "throw", 0, 5) == 0 ? pos + 5 : -1;
        if (keywordEnd >= 0)
            tok_c = new NToken(pos, keywordEnd);

        int newPos = -1;
        if (keywordEnd >= 0)
        {
            int s = __GENERATED_PEG__RULE__S__(keywordEnd, text);
            if (s >= 0)
            {
                Expr Expression = null;
                // If the expression fails, the semicolon is sought at s instead. With "throw;" at
                // 0 and S leaving the position at 5, the expression fails and the semicolon is
                // parsed at 5.
                int expressionEnd = __GENERATED_PEG__RULE__expression__(s, text, ref Expression);
                int semicolonStart;
                if (expressionEnd >= 0)
                {
                    optional = new option<Expr>.Some(Expression);
                    semicolonStart = expressionEnd;
                }
                else
                {
                    optional = option<Expr>.None._N_constant_object;
                    semicolonStart = s;
                }
                newPos = semicolonStart < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(semicolonStart, text, ref ts);
            }
        }

        __GENERATED_PEG__Memeoize_Pos__throwStatement__ = pos;
        __GENERATED_PEG__Memeoize_End__throwStatement__ = newPos;
        if (newPos >= 0)
        {
            result = throwStatement(tok_c, optional, ts);
            // The span runs from the keyword to the end of the semicolon token ts.
            result.Location = new Location(_parsingSource, tok_c.StartPos, ts.EndPos);
            __GENERATED_PEG__Memeoize_Res__throwStatement__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___throwStatement__ < pos)
            __GENERATED_PEG__MaxRollback___throwStatement__ = pos;

        return newPos;
    }


    /// <summary>
    /// Same shape as throwStatement but with the six-letter "return" keyword: an optional
    /// expression followed by a semicolon, so "return;" and "return x;" both match.
    /// </summary>
    private int __GENERATED_PEG__RULE__returnStatement__(int pos, string text, ref Statement result)
    {
        NToken tok_r = default(NToken);
        option<Expr> optional = null;
        NToken ts = default(NToken);

        if (__GENERATED_PEG__Memeoize_Pos__returnStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__returnStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__returnStatement__;
            return __GENERATED_PEG__Memeoize_End__returnStatement__;
        }

        int keywordEnd = pos + 6 <= text.Length && string.CompareOrdinal(text, pos, "return", 0, 6) == 0 ? pos + 6 : -1;
        if (keywordEnd >= 0)
            tok_r = new NToken(pos, keywordEnd);

        int newPos = -1;
        if (keywordEnd >= 0)
        {
            int s = __GENERATED_PEG__RULE__S__(keywordEnd, text);
            if (s >= 0)
            {
                Expr Expression = null;
                // A failed expression is not an error; it only selects None and moves the
                // semicolon search back to s.
                int expressionEnd = __GENERATED_PEG__RULE__expression__(s, text, ref Expression);
                int semicolonStart;
                if (expressionEnd >= 0)
                {
                    optional = new option<Expr>.Some(Expression);
                    semicolonStart = expressionEnd;
                }
                else
                {
                    optional = option<Expr>.None._N_constant_object;
                    semicolonStart = s;
                }
                newPos = semicolonStart < 0 ? -1 : __GENERATED_PEG__RULE__semicolon__(semicolonStart, text, ref ts);
            }
        }

        __GENERATED_PEG__Memeoize_Pos__returnStatement__ = pos;
        __GENERATED_PEG__Memeoize_End__returnStatement__ = newPos;
        if (newPos >= 0)
        {
            result = returnStatement(tok_r, optional, ts);
            // The span runs from the return keyword through the semicolon.
            result.Location = new Location(_parsingSource, tok_r.StartPos, ts.EndPos);
            __GENERATED_PEG__Memeoize_Res__returnStatement__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___returnStatement__ < pos)
            __GENERATED_PEG__MaxRollback___returnStatement__ = pos;

        return newPos;
    }


    /// <summary>
    /// Tries the case form, then the default form, then the identifier form of goto at the same
    /// position, and keeps the first that matches.
    /// </summary>
    private int __GENERATED_PEG__RULE__gotoStatement__(int pos, string text, ref Statement result)
    {
        Statement GotoStatement = null;

        if (__GENERATED_PEG__Memeoize_Pos__gotoStatement__ == pos)
        {
            if (__GENERATED_PEG__Memeoize_End__gotoStatement__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__gotoStatement__;
            return __GENERATED_PEG__Memeoize_End__gotoStatement__;
        }

        int newPos = __GENERATED_PEG__RULE__gotoStatement_case__(pos, text, ref GotoStatement);
        if (newPos < 0)
        {
            newPos = __GENERATED_PEG__RULE__gotoStatement_default__(pos, text, ref GotoStatement);
            if (newPos < 0)
                newPos = __GENERATED_PEG__RULE__gotoStatement_id__(pos, text, ref GotoStatement);
        }

        __GENERATED_PEG__Memeoize_Pos__gotoStatement__ = pos;
        __GENERATED_PEG__Memeoize_End__gotoStatement__ = newPos;
        if (newPos >= 0)
        {
            result = GotoStatement;
            // As in jumpStatement, the Location is rebuilt from the chosen alternative's own start
            // and end positions.
            result.Location = new Location(_parsingSource, GotoStatement.StartPos, GotoStatement.EndPos);
            __GENERATED_PEG__Memeoize_Res__gotoStatement__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___gotoStatement__ < pos)
            __GENERATED_PEG__MaxRollback___gotoStatement__ = pos;

        return newPos;
    }

#endregion
  }
}
