/*
 * Parses C# query expressions ("from ... select/group ... into ...") and generic argument lists
 * out of a string, using one method per grammar rule. Each rule method takes a start position,
 * returns the end position of its match or -1 on failure, and writes its node to the ref result
 * only when it succeeds. Every rule keeps a one-entry cache of its last start position, end and
 * result, which a call at the same position reuses, and a MaxRollback field that grows to the
 * furthest position where the rule failed. Control runs from queryExpression through fromClause
 * and queryBody, then the repeated body clauses, then select or group, then an optional "into"
 * continuation that calls queryBody again.
 */
using System;
using System.Collections.Generic;
using Nemerle.Peg;
using CSharpParser.Nodes;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Matches '&lt;', whitespace, type arguments, '&gt;' and whitespace, then peeks at one
    /// following character without consuming it. For "F&lt;int&gt;(x)" at pos 1, '&lt;' gives
    /// openEnd 2. If typeArguments ends at 5, '&gt;' gives closeEnd 6, and the '(' at 6 is
    /// accepted, so the method returns 6.
    /// </summary>
    private int __GENERATED_PEG__RULE__mayBeGenericArgumentList__(int pos, string text, ref Nemerle.Core.list<Expr> result)
    {
      // These captures keep their defaults until their step succeeds, and they reach the
      // mayBeGenericArgumentList builder only when the whole sequence matches.
      Nemerle.Peg.NToken openToken = default(Nemerle.Peg.NToken);
      Nemerle.Core.list<Expr> typeArguments = null;
      Nemerle.Peg.NToken closeToken = default(Nemerle.Peg.NToken);
      int endPos;
      // On a cache hit, result is assigned only when the cached end is non-negative, so a cached
      // failure returns -1 and leaves the caller's result unchanged.
      if (__GENERATED_PEG__Memeoize_Pos__mayBeGenericArgumentList__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__mayBeGenericArgumentList__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__mayBeGenericArgumentList__;
        endPos = __GENERATED_PEG__Memeoize_End__mayBeGenericArgumentList__;
      }
      else
      {
        // The length test comes before indexing, so a pos at or past the end of text fails with -1
        // instead of throwing.
        int openEnd = pos < text.Length && text[pos] == '<' ? pos + 1 : -1;
        if (!(openEnd < 0))
          openToken = new Nemerle.Peg.NToken(pos, openEnd);
        int matched = -1;
        if (!(openEnd < 0))
        {
          // The return value of the lowercase s rule is used as the next position, and a negative
          // value aborts the sequence.
          int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
          if (!(afterOpen < 0))
          {
            int argumentsEnd = __GENERATED_PEG__RULE__typeArguments__(afterOpen, text, ref typeArguments);
            if (!(argumentsEnd < 0))
            {
              int closeEnd = argumentsEnd < text.Length && text[argumentsEnd] == '>' ? argumentsEnd + 1 : -1;
              if (!(closeEnd < 0))
              {
                closeToken = new Nemerle.Peg.NToken(argumentsEnd, closeEnd);
                int afterClose = __GENERATED_PEG__RULE__s__(closeEnd, text);
                if (!(afterClose < 0))
                {
                  // Lookahead check on the character after the trailing whitespace. '!' or '='
                  // qualifies only when another '=' follows it, so "!=" and "==" pass but a lone
                  // "=" does not. The other listed characters pass on their own. At the end of
                  // text followOk stays false, so "a<b>" with nothing after it fails.
                  bool followOk = false;
                  if (afterClose < text.Length)
                  {
                    char ch = text[afterClose];
                    if (ch == '!' || ch == '=')
                      followOk = afterClose + 1 < text.Length && text[afterClose + 1] == '=';
                    else
                      followOk = ch == '(' || ch == ')' || ch == ',' || ch == '.' || ch == ':'
                        || ch == ';' || ch == '?' || ch == ']' || ch == '}';
                  }
                  if (followOk)
                    matched = afterClose;
                }
              }
            }
          }
        }
        // Position and end are stored even when matched is -1, so a repeated call at this position
        // replays the failure without parsing again.
        __GENERATED_PEG__Memeoize_Pos__mayBeGenericArgumentList__ = pos;
        __GENERATED_PEG__Memeoize_End__mayBeGenericArgumentList__ = matched;
        if (!(matched < 0))
        {
          result = mayBeGenericArgumentList(openToken, typeArguments, closeToken);
          __GENERATED_PEG__Memeoize_Res__mayBeGenericArgumentList__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___mayBeGenericArgumentList__ < pos)
          __GENERATED_PEG__MaxRollback___mayBeGenericArgumentList__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Requires a fromClause followed by a queryBody. The node's Location runs from the from
    /// clause's start to the end position returned by queryBody.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryExpression__(int pos, string text, ref Expr result)
    {
      QueryExpr fromClause = null;
      Nemerle.Core.list<QueryExpr> body = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__queryExpression__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__queryExpression__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__queryExpression__;
        endPos = __GENERATED_PEG__Memeoize_End__queryExpression__;
      }
      else
      {
        int fromEnd = __GENERATED_PEG__RULE__fromClause__(pos, text, ref fromClause);
        // queryBody is not tried if the from clause fails, so matched stays -1 and body stays
        // null.
        int matched = fromEnd < 0 ? -1 : __GENERATED_PEG__RULE__queryBody__(fromEnd, text, ref body);
        __GENERATED_PEG__Memeoize_Pos__queryExpression__ = pos;
        __GENERATED_PEG__Memeoize_End__queryExpression__ = matched;
        if (!(matched < 0))
        {
          result = queryExpression(fromClause, body);
          // Location is set after queryExpression builds the node and depends on fromClause being
          // non-null, which holds here because fromEnd succeeded.
          result.Location = new Nemerle.Peg.Location(_parsingSource, fromClause.StartPos, matched);
          __GENERATED_PEG__Memeoize_Res__queryExpression__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___queryExpression__ < pos)
          __GENERATED_PEG__MaxRollback___queryExpression__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Matches optional body clauses, a required select or group clause, and an optional
    /// continuation. The two optional parts are passed to queryBody as Some or None.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBody__(int pos, string text, ref Nemerle.Core.list<QueryExpr> result)
    {
      Nemerle.Core.option<Nemerle.Core.list<QueryExpr>> bodyClauses = null;
      QueryExpr selectOrGroup = null;
      Nemerle.Core.option<QueryExpr> continuation = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__queryBody__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__queryBody__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__queryBody__;
        endPos = __GENERATED_PEG__Memeoize_End__queryBody__;
      }
      else
      {
        Nemerle.Core.list<QueryExpr> clauses = null;
        int clausesEnd = __GENERATED_PEG__RULE__queryBodyClauses__(pos, text, ref clauses);
        int afterClauses;
        // A failure of queryBodyClauses does not fail this rule. It becomes None, and parsing
        // continues at the original pos.
        if (!(clausesEnd < 0))
        {
          bodyClauses = new Nemerle.Core.option<Nemerle.Core.list<QueryExpr>>.Some(clauses);
          afterClauses = clausesEnd;
        }
        else
        {
          bodyClauses = Nemerle.Core.option<Nemerle.Core.list<QueryExpr>>.None._N_constant_object;
          afterClauses = pos;
        }
        int matched = -1;
        if (!(afterClauses < 0))
        {
          int selectEnd = __GENERATED_PEG__RULE__selectOrGroupClause__(afterClauses, text, ref selectOrGroup);
          if (!(selectEnd < 0))
          {
            QueryExpr continuationExpr = null;
            // The continuation is tried right after the select or group clause. If it fails, the
            // body still succeeds and ends at selectEnd with continuation set to None.
            int continuationEnd = __GENERATED_PEG__RULE__queryContinuation__(selectEnd, text, ref continuationExpr);
            if (!(continuationEnd < 0))
            {
              continuation = new Nemerle.Core.option<QueryExpr>.Some(continuationExpr);
              matched = continuationEnd;
            }
            else
            {
              continuation = Nemerle.Core.option<QueryExpr>.None._N_constant_object;
              matched = selectEnd;
            }
          }
        }
        // Because queryContinuation calls queryBody recursively at a later position, that inner
        // call overwrites this single cache entry first. This outer write comes afterwards, so the
        // cache ends up holding the outer position.
        __GENERATED_PEG__Memeoize_Pos__queryBody__ = pos;
        __GENERATED_PEG__Memeoize_End__queryBody__ = matched;
        if (!(matched < 0))
        {
          result = queryBody(bodyClauses, selectOrGroup, continuation);
          __GENERATED_PEG__Memeoize_Res__queryBody__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___queryBody__ < pos)
          __GENERATED_PEG__MaxRollback___queryBody__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Matches the literal "into", the S rule, an identifier, and then a full queryBody. This
    /// creates the recursion queryBody → queryContinuation → queryBody, and each level starts at
    /// least four characters further into the text.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryContinuation__(int pos, string text, ref QueryExpr result)
    {
      Nemerle.Peg.NToken intoToken = default(Nemerle.Peg.NToken);
      Identifier identifier = null;
      Nemerle.Core.list<QueryExpr> body = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__queryContinuation__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__queryContinuation__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__queryContinuation__;
        endPos = __GENERATED_PEG__Memeoize_End__queryContinuation__;
      }
      else
      {
        // The bounds test runs before the four character comparisons. With pos 10 and a text
        // length of 13, 14 > 13, so the keyword fails without indexing past the end.
        int keywordEnd = pos + 4 <= text.Length
          && text[pos] == 'i' && text[pos + 1] == 'n' && text[pos + 2] == 't' && text[pos + 3] == 'o'
          ? pos + 4 : -1;
        if (!(keywordEnd < 0))
          intoToken = new Nemerle.Peg.NToken(pos, keywordEnd);
        int matched;
        if (!(keywordEnd < 0))
        {
          // Unlike the lowercase s used elsewhere, this calls the separate uppercase S rule
          // between the keyword and what follows it. A negative result fails the continuation.
          int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (!(afterKeyword < 0))
          {
            int identifierEnd = __GENERATED_PEG__RULE__identifier__(afterKeyword, text, ref identifier);
            // The nested queryBody runs only if the identifier matched, and its end position
            // becomes the end of the whole continuation.
            matched = identifierEnd < 0 ? -1 : __GENERATED_PEG__RULE__queryBody__(identifierEnd, text, ref body);
          }
          else
            matched = -1;
        }
        else
          matched = -1;
        __GENERATED_PEG__Memeoize_Pos__queryContinuation__ = pos;
        __GENERATED_PEG__Memeoize_End__queryContinuation__ = matched;
        if (!(matched < 0))
        {
          result = queryContinuation(intoToken, identifier, body);
          // The span starts at the "into" token and ends where the nested body ended.
          result.Location = new Nemerle.Peg.Location(_parsingSource, intoToken.StartPos, matched);
          __GENERATED_PEG__Memeoize_Res__queryContinuation__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___queryContinuation__ < pos)
          __GENERATED_PEG__MaxRollback___queryContinuation__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Ordered choice: selectClause is tried first, and groupClause is tried from the same pos only
    /// if select fails. The first success wins.
    /// </summary>
    private int __GENERATED_PEG__RULE__selectOrGroupClause__(int pos, string text, ref QueryExpr result)
    {
      QueryExpr clause = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__selectOrGroupClause__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__selectOrGroupClause__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__selectOrGroupClause__;
        endPos = __GENERATED_PEG__Memeoize_End__selectOrGroupClause__;
      }
      else
      {
        int matched = __GENERATED_PEG__RULE__selectClause__(pos, text, ref clause);
        if (matched < 0)
          matched = __GENERATED_PEG__RULE__groupClause__(pos, text, ref clause);
        __GENERATED_PEG__Memeoize_Pos__selectOrGroupClause__ = pos;
        __GENERATED_PEG__Memeoize_End__selectOrGroupClause__ = matched;
        if (!(matched < 0))
        {
          result = clause;
          // The Location is rebuilt from the chosen clause's own StartPos and EndPos, not from
          // matched.
          result.Location = new Nemerle.Peg.Location(_parsingSource, clause.StartPos, clause.EndPos);
          __GENERATED_PEG__Memeoize_Res__selectOrGroupClause__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___selectOrGroupClause__ < pos)
          __GENERATED_PEG__MaxRollback___selectOrGroupClause__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Matches "group", S, an expression, "by", S and a key expression.
    /// </summary>
    private int __GENERATED_PEG__RULE__groupClause__(int pos, string text, ref QueryExpr result)
    {
      Nemerle.Peg.NToken groupToken = default(Nemerle.Peg.NToken);
      Expr groupExpr = null;
      Nemerle.Peg.NToken byToken = default(Nemerle.Peg.NToken);
      Expr keyExpr = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__groupClause__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__groupClause__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__groupClause__;
        endPos = __GENERATED_PEG__Memeoize_End__groupClause__;
      }
      else
      {
        int keywordEnd = pos + 5 <= text.Length
          && text[pos] == 'g' && text[pos + 1] == 'r' && text[pos + 2] == 'o' && text[pos + 3] == 'u' && text[pos + 4] == 'p'
          ? pos + 5 : -1;
        if (!(keywordEnd < 0))
          groupToken = new Nemerle.Peg.NToken(pos, keywordEnd);
        int matched = -1;
        if (!(keywordEnd < 0))
        {
          int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          if (!(afterKeyword < 0))
          {
            int groupExprEnd = __GENERATED_PEG__RULE__expression__(afterKeyword, text, ref groupExpr);
            if (!(groupExprEnd < 0))
            {
              // No whitespace rule runs between the group expression and "by", so this matches
              // only when the expression's end position already sits on the 'b'. For "group x by
              // k", if S returns 6 and the expression returns 8, then 'b' and 'y' at 8 and 9 give
              // byEnd 10.
              int byEnd = groupExprEnd + 2 <= text.Length
                && text[groupExprEnd] == 'b' && text[groupExprEnd + 1] == 'y'
                ? groupExprEnd + 2 : -1;
              if (!(byEnd < 0))
              {
                byToken = new Nemerle.Peg.NToken(groupExprEnd, byEnd);
                int afterBy = __GENERATED_PEG__RULE__S__(byEnd, text);
                // The key expression's end is the end of the whole clause. If S fails after "by",
                // matched is -1.
                matched = afterBy < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterBy, text, ref keyExpr);
              }
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__groupClause__ = pos;
        __GENERATED_PEG__Memeoize_End__groupClause__ = matched;
        if (!(matched < 0))
        {
          result = groupClause(groupToken, groupExpr, byToken, keyExpr);
          // The span ends at keyExpr.EndPos, while the returned end position is matched.
          result.Location = new Nemerle.Peg.Location(_parsingSource, groupToken.StartPos, keyExpr.EndPos);
          __GENERATED_PEG__Memeoize_Res__groupClause__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___groupClause__ < pos)
          __GENERATED_PEG__MaxRollback___groupClause__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Matches the six-character literal "select", S and one expression. The clause ends where the
    /// expression ends.
    /// </summary>
    private int __GENERATED_PEG__RULE__selectClause__(int pos, string text, ref QueryExpr result)
    {
      Nemerle.Peg.NToken selectToken = default(Nemerle.Peg.NToken);
      Expr selectExpr = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__selectClause__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__selectClause__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__selectClause__;
        endPos = __GENERATED_PEG__Memeoize_End__selectClause__;
      }
      else
      {
        int keywordEnd = pos + 6 <= text.Length
          && text[pos] == 's' && text[pos + 1] == 'e' && text[pos + 2] == 'l'
          && text[pos + 3] == 'e' && text[pos + 4] == 'c' && text[pos + 5] == 't'
          ? pos + 6 : -1;
        if (!(keywordEnd < 0))
          selectToken = new Nemerle.Peg.NToken(pos, keywordEnd);
        int matched;
        if (!(keywordEnd < 0))
        {
          int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          matched = afterKeyword < 0 ? -1 : __GENERATED_PEG__RULE__expression__(afterKeyword, text, ref selectExpr);
        }
        else
          matched = -1;
        __GENERATED_PEG__Memeoize_Pos__selectClause__ = pos;
        __GENERATED_PEG__Memeoize_End__selectClause__ = matched;
        if (!(matched < 0))
        {
          result = selectClause(selectToken, selectExpr);
          // Like groupClause, the Location ends at the expression's EndPos.
          result.Location = new Nemerle.Peg.Location(_parsingSource, selectToken.StartPos, selectExpr.EndPos);
          __GENERATED_PEG__Memeoize_Res__selectClause__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___selectClause__ < pos)
          __GENERATED_PEG__MaxRollback___selectClause__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// One-or-more repetition of queryBodyClause. Clauses are gathered in a List, and
    /// queryBodyClauses converts them into the result only if at least one matched.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBodyClauses__(int pos, string text, ref Nemerle.Core.list<QueryExpr> result)
    {
      System.Collections.Generic.List<QueryExpr> clauses = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__queryBodyClauses__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__queryBodyClauses__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__queryBodyClauses__;
        endPos = __GENERATED_PEG__Memeoize_End__queryBodyClauses__;
      }
      else
      {
        // A new list is created for each uncached call, so clauses from an earlier parse at
        // another position are not mixed in.
        clauses = new System.Collections.Generic.List<QueryExpr>();
        QueryExpr clause = null;
        int count = 0;
        int currentPos = pos;
        while (true)
        {
          // The loop stops at the first clause that fails. currentPos then holds the end of the
          // last clause that succeeded, or pos if none did.
          int clauseEnd = __GENERATED_PEG__RULE__queryBodyClause__(currentPos, text, ref clause);
          if (clauseEnd < 0)
            break;
          // The clause object is added before the next iteration reassigns the ref variable, so
          // each list entry keeps its own node.
          clauses.Add(clause);
          currentPos = clauseEnd;
          count++;
        }
        // With zero clauses the rule fails. queryBody turns that failure into None instead of
        // failing itself.
        int matched = count < 1 ? -1 : currentPos;
        __GENERATED_PEG__Memeoize_Pos__queryBodyClauses__ = pos;
        __GENERATED_PEG__Memeoize_End__queryBodyClauses__ = matched;
        if (!(matched < 0))
        {
          result = queryBodyClauses(clauses);
          __GENERATED_PEG__Memeoize_Res__queryBodyClauses__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___queryBodyClauses__ < pos)
          __GENERATED_PEG__MaxRollback___queryBodyClauses__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Ordered choice over from, let, where, join and orderby clauses, each tried from the same
    /// pos. When more than one could match, the order decides which wins.
    /// </summary>
    private int __GENERATED_PEG__RULE__queryBodyClause__(int pos, string text, ref QueryExpr result)
    {
      QueryExpr clause = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__queryBodyClause__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__queryBodyClause__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__queryBodyClause__;
        endPos = __GENERATED_PEG__Memeoize_End__queryBodyClause__;
      }
      else
      {
        int matched = __GENERATED_PEG__RULE__fromClause__(pos, text, ref clause);
        if (matched < 0)
        {
          matched = __GENERATED_PEG__RULE__letClause__(pos, text, ref clause);
          if (matched < 0)
          {
            matched = __GENERATED_PEG__RULE__whereClause__(pos, text, ref clause);
            if (matched < 0)
            {
              matched = __GENERATED_PEG__RULE__joinClause__(pos, text, ref clause);
              if (matched < 0)
                matched = __GENERATED_PEG__RULE__orderbyClause__(pos, text, ref clause);
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__queryBodyClause__ = pos;
        __GENERATED_PEG__Memeoize_End__queryBodyClause__ = matched;
        if (!(matched < 0))
        {
          result = clause;
          // As in selectOrGroupClause, the Location comes from the chosen clause's own start and
          // end.
          result.Location = new Nemerle.Peg.Location(_parsingSource, clause.StartPos, clause.EndPos);
          __GENERATED_PEG__Memeoize_Res__queryBodyClause__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___queryBodyClause__ < pos)
          __GENERATED_PEG__MaxRollback___queryBodyClause__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Matches the literal "orderby", S and a comma-separated list of orderings. The span runs from
    /// the keyword's start to the end of the last ordering.
    /// </summary>
    private int __GENERATED_PEG__RULE__orderbyClause__(int pos, string text, ref QueryExpr result)
    {
      Nemerle.Peg.NToken orderbyToken = default(Nemerle.Peg.NToken);
      Nemerle.Core.list<Nemerle.Builtins.Tuple<Expr, OrderDirection>> orderings = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__orderbyClause__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__orderbyClause__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__orderbyClause__;
        endPos = __GENERATED_PEG__Memeoize_End__orderbyClause__;
      }
      else
      {
        // Seven characters are compared after a bounds test. At pos 0 on "orderby x", keywordEnd
        // is 7.
        int keywordEnd = pos + 7 <= text.Length
          && text[pos] == 'o' && text[pos + 1] == 'r' && text[pos + 2] == 'd' && text[pos + 3] == 'e'
          && text[pos + 4] == 'r' && text[pos + 5] == 'b' && text[pos + 6] == 'y'
          ? pos + 7 : -1;
        if (!(keywordEnd < 0))
          orderbyToken = new Nemerle.Peg.NToken(pos, keywordEnd);
        int matched;
        if (!(keywordEnd < 0))
        {
          int afterKeyword = __GENERATED_PEG__RULE__S__(keywordEnd, text);
          // The orderings list must follow the whitespace. A failure there fails the whole clause.
          matched = afterKeyword < 0 ? -1 : __GENERATED_PEG__RULE__oderings__(afterKeyword, text, ref orderings);
        }
        else
          matched = -1;
        __GENERATED_PEG__Memeoize_Pos__orderbyClause__ = pos;
        __GENERATED_PEG__Memeoize_End__orderbyClause__ = matched;
        if (!(matched < 0))
        {
          result = orderbyClause(orderbyToken, orderings);
          result.Location = new Nemerle.Peg.Location(_parsingSource, orderbyToken.StartPos, matched);
          __GENERATED_PEG__Memeoize_Res__orderbyClause__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___orderbyClause__ < pos)
          __GENERATED_PEG__MaxRollback___orderbyClause__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// One required ordering, followed by zero or more repetitions of ',' s ordering. Each extra
    /// ordering is stored together with the comma token in front of it, and oderings combines the
    /// first ordering with these pairs.
    /// </summary>
    private int __GENERATED_PEG__RULE__oderings__(int pos, string text, ref Nemerle.Core.list<Nemerle.Builtins.Tuple<Expr, OrderDirection>> result)
    {
      Nemerle.Builtins.Tuple<Expr, OrderDirection> first = default(Nemerle.Builtins.Tuple<Expr, OrderDirection>);
      System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Builtins.Tuple<Expr, OrderDirection>>> rest = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__oderings__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__oderings__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__oderings__;
        endPos = __GENERATED_PEG__Memeoize_End__oderings__;
      }
      else
      {
        // If the first ordering fails, rest stays null and the rule fails with -1.
        int firstEnd = __GENERATED_PEG__RULE__ordering__(pos, text, ref first);
        int matched;
        if (!(firstEnd < 0))
        {
          rest = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Builtins.Tuple<Expr, OrderDirection>>>();
          Nemerle.Peg.NToken commaToken = default(Nemerle.Peg.NToken);
          Nemerle.Builtins.Tuple<Expr, OrderDirection> next = default(Nemerle.Builtins.Tuple<Expr, OrderDirection>);
          int currentPos = firstEnd;
          while (true)
          {
            // The comma must sit directly at the previous ordering's end position, because no
            // whitespace is skipped before it.
            int commaEnd = currentPos < text.Length && text[currentPos] == ',' ? currentPos + 1 : -1;
            if (!(commaEnd < 0))
              commaToken = new Nemerle.Peg.NToken(currentPos, commaEnd);
            int nextEnd;
            if (!(commaEnd < 0))
            {
              int afterComma = __GENERATED_PEG__RULE__s__(commaEnd, text);
              // For "a, b", if the first ordering ends at 1, the comma gives 2, s gives 3 and the
              // ordering "b" ends at 4. The next pass then finds no comma at 4 and stops with
              // matched 4.
              nextEnd = afterComma < 0 ? -1 : __GENERATED_PEG__RULE__ordering__(afterComma, text, ref next);
            }
            else
              nextEnd = -1;
            // When the comma or the ordering after it fails, currentPos is left unchanged. A
            // trailing "a," therefore ends before the comma, without consuming it.
            if (nextEnd < 0)
              break;
            // commaToken was set in this same iteration, so each stored pair has its own comma.
            rest.Add(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Builtins.Tuple<Expr, OrderDirection>>(commaToken, next));
            currentPos = nextEnd;
          }
          matched = currentPos;
        }
        else
          matched = -1;
        __GENERATED_PEG__Memeoize_Pos__oderings__ = pos;
        __GENERATED_PEG__Memeoize_End__oderings__ = matched;
        if (!(matched < 0))
        {
          result = oderings(first, rest);
          __GENERATED_PEG__Memeoize_Res__oderings__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___oderings__ < pos)
          __GENERATED_PEG__MaxRollback___oderings__ = pos;
        endPos = matched;
      }
      return endPos;
    }

    /// <summary>
    /// Matches an expression followed by an optional orderingDirection. ordering then builds a
    /// tuple from the expression and the Some or None direction.
    /// </summary>
    private int __GENERATED_PEG__RULE__ordering__(int pos, string text, ref Nemerle.Builtins.Tuple<Expr, OrderDirection> result)
    {
      Expr orderExpr = null;
      Nemerle.Core.option<OrderDirection> direction = null;
      int endPos;
      if (__GENERATED_PEG__Memeoize_Pos__ordering__ == pos)
      {
        if (!(__GENERATED_PEG__Memeoize_End__ordering__ < 0))
          result = __GENERATED_PEG__Memeoize_Res__ordering__;
        endPos = __GENERATED_PEG__Memeoize_End__ordering__;
      }
      else
      {
        int exprEnd = __GENERATED_PEG__RULE__expression__(pos, text, ref orderExpr);
        int matched;
        if (!(exprEnd < 0))
        {
          OrderDirection directionValue = null;
          // The direction is tried right at the expression's end. If it fails, the ordering still
          // succeeds, with direction None and end exprEnd.
          int directionEnd = __GENERATED_PEG__RULE__orderingDirection__(exprEnd, text, ref directionValue);
          if (!(directionEnd < 0))
          {
            direction = new Nemerle.Core.option<OrderDirection>.Some(directionValue);
            matched = directionEnd;
          }
          else
          {
            direction = Nemerle.Core.option<OrderDirection>.None._N_constant_object;
            matched = exprEnd;
          }
        }
        else
          matched = -1;
        __GENERATED_PEG__Memeoize_Pos__ordering__ = pos;
        __GENERATED_PEG__Memeoize_End__ordering__ = matched;
        if (!(matched < 0))
        {
          result = ordering(orderExpr, direction);
          __GENERATED_PEG__Memeoize_Res__ordering__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___ordering__ < pos)
          __GENERATED_PEG__MaxRollback___ordering__ = pos;
        endPos = matched;
      }
      return endPos;
    }
  }
}
