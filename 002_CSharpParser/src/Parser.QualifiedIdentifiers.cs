/*
 * Parses C# qualified names: an optional alias with "::", then dot-separated parts, each with an
 * optional closed or open type-argument list. It also parses the predefined type keywords and the
 * "as"/"is" operators. Every rule method takes a start position and the text, returns the end
 * position or -1, and sets its ref result only on success. Each rule caches a single entry (its
 * Memeoize_Pos, Memeoize_End and Memeoize_Res fields), so a repeat call at the same position
 * returns the stored outcome without rescanning. On failure a rule raises its MaxRollback field to
 * the furthest failed position.
 */
#pragma warning disable 162

using System.Collections.Generic;

using Brilator.Ast;

using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Keywords are tested in this order as ordinal prefixes of the text at the position, and the
    /// first match wins; no entry is a prefix of another, so the order does not change which
    /// keyword matches.
    /// </summary>
    private static readonly string[] PredefinedTypeKeywords =
    {
      "bool", "byte", "char", "decimal", "double", "dynamic", "float", "int", "long",
      "object", "sbyte", "short", "string", "uint", "ulong", "ushort", "void"
    };

    #region Rules

    /// <summary>
    /// Returns the end of the whole name, or -1. The cache holds only the most recent position, so
    /// a call at any other position overwrites it.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifier__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifier__;
        // A cached failure also returns here, as -1 with result left untouched.
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifier__;
      }

      option<Tuple<Identifier, NToken>> alias;
      Tuple<Identifier, object> firstPart = default(Tuple<Identifier, object>);
      List<Tuple<NToken, Tuple<Identifier, object>>> parts = null;

      // First tries an alias prefix: an identifier followed by "::". Its results are kept only if
      // the whole prefix, including the whitespace rule after it, succeeds.
      Identifier aliasName = null;
      NToken aliasOp = default(NToken);
      int aliasEnd = -1;
      int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, text, ref aliasName);
      if (nameEnd >= 0)
      {
        int opEnd = -1;
        // The two colons must start exactly at nameEnd. The bounds check makes sure both
        // characters exist before they are indexed.
        if (nameEnd + 1 < text.Length && text[nameEnd] == ':' && text[nameEnd + 1] == ':')
          opEnd = nameEnd + 2;
        if (opEnd >= 0)
        {
          aliasOp = new NToken(nameEnd, opEnd);
          aliasEnd = __GENERATED_PEG__RULE__s__(opEnd, text);
        }
      }

      int curSeqPos;
      // Without an alias the scan restarts at pos, so the identifier is read again as the first
      // part. For "System.Int32", "System" is parsed, no "::" follows, and qualifiedIdentifierPart
      // rereads "System" from pos.
      if (aliasEnd >= 0)
      {
        alias = new option<Tuple<Identifier, NToken>>.Some(new Tuple<Identifier, NToken>(aliasName, aliasOp));
        curSeqPos = aliasEnd;
      }
      else
      {
        alias = option<Tuple<Identifier, NToken>>.None._N_constant_object;
        curSeqPos = pos;
      }

      int end = -1;
      if (curSeqPos >= 0)
      {
        curSeqPos = __GENERATED_PEG__RULE__qualifiedIdentifierPart__(curSeqPos, text, ref firstPart);
        if (curSeqPos >= 0)
        {
          // The list is created before the loop, so a one-part name passes an empty list, not
          // null, to the builder.
          parts = new List<Tuple<NToken, Tuple<Identifier, object>>>();
          NToken dot = default(NToken);
          Tuple<Identifier, object> part = default(Tuple<Identifier, object>);
          // Each round needs a '.', the whitespace rule and a full part. If any of them fails, the
          // loop stops with curSeqPos still before that dot, so a trailing dot is left unconsumed:
          // for "a.b." the name ends right after "b".
          while (true)
          {
            int next = -1;
            if (curSeqPos < text.Length && text[curSeqPos] == '.')
            {
              dot = new NToken(curSeqPos, curSeqPos + 1);
              next = __GENERATED_PEG__RULE__s__(curSeqPos + 1, text);
              if (next >= 0)
                next = __GENERATED_PEG__RULE__qualifiedIdentifierPart__(next, text, ref part);
            }
            if (next < 0)
              break;
            parts.Add(new Tuple<NToken, Tuple<Identifier, object>>(dot, part));
            curSeqPos = next;
          }
          end = curSeqPos;
        }
      }

      // Failures are cached as well as successes, so a later call at the same position fails at
      // once.
      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifier__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifier__ = end;
      if (end >= 0)
      {
        result = qualifiedIdentifier(alias, firstPart, parts);
        // The location runs from pos to end, so it covers the alias and any whitespace the last
        // part consumed.
        result.Location = new Nemerle.Peg.Location(_parsingSource, pos, end);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifier__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifier__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifier__ = pos;
      return end;
    }

    /// <summary>
    /// Parses one name segment: an identifier with an optional type-argument list. The closed form
    /// is tried first, and the open form only if the closed one fails. "List&lt;int&gt;" takes the
    /// closed path, while "Dictionary&lt;,&gt;" falls back to the open path.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPart__(int pos, string text, ref Tuple<Identifier, object> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPart__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifierPart__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPart__;
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPart__;
      }

      Identifier name = null;
      option<object> typeArgs = null;
      int end = -1;
      int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, text, ref name);
      if (nameEnd >= 0)
      {
        object args = null;
        int argsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(nameEnd, text, ref args);
        if (argsEnd < 0)
          argsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(nameEnd, text, ref args);
        // If neither list parses, the part ends at nameEnd with None. For "a<b" with no closing
        // '>', only "a" is consumed and the '<' is left for the caller.
        if (argsEnd >= 0)
        {
          typeArgs = new option<object>.Some(args);
          end = argsEnd;
        }
        else
        {
          typeArgs = option<object>.None._N_constant_object;
          end = nameEnd;
        }
      }

      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPart__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPart__ = end;
      if (end >= 0)
      {
        result = qualifiedIdentifierPart(name, typeArgs);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPart__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifierPart__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifierPart__ = pos;
      return end;
    }

    /// <summary>
    /// Matches '&lt;', whitespace, whatever rankSeparators accepts, then '&gt;' and whitespace. rk
    /// receives the value rankSeparators writes and is passed unchanged to the builder.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(int pos, string text, ref object result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartOpenTypeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartOpenTypeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartOpenTypeArguments__;
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartOpenTypeArguments__;
      }

      NToken op = default(NToken);
      int rk = 0;
      NToken cp = default(NToken);
      int end = -1;
      if (pos < text.Length && text[pos] == '<')
      {
        op = new NToken(pos, pos + 1);
        int afterOpen = __GENERATED_PEG__RULE__s__(pos + 1, text);
        if (afterOpen >= 0)
        {
          int afterRank = __GENERATED_PEG__RULE__rankSeparators__(afterOpen, text, ref rk);
          // afterRank is checked against the text length before indexing, since rankSeparators may
          // end at the end of the text.
          if (afterRank >= 0 && afterRank < text.Length && text[afterRank] == '>')
          {
            cp = new NToken(afterRank, afterRank + 1);
            end = __GENERATED_PEG__RULE__s__(afterRank + 1, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartOpenTypeArguments__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartOpenTypeArguments__ = end;
      if (end >= 0)
      {
        // op and cp record the exact spans of the angle brackets, excluding the whitespace around
        // them.
        result = qualifiedIdentifierPartOpenTypeArguments(op, rk, cp);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartOpenTypeArguments__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifierPartOpenTypeArguments__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifierPartOpenTypeArguments__ = pos;
      return end;
    }

    /// <summary>
    /// Matches '&lt;', whitespace, a comma-separated argument list, then '&gt;' and trailing
    /// whitespace. Any missing piece makes the whole rule return -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(int pos, string text, ref object result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartTypeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartTypeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartTypeArguments__;
        return __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartTypeArguments__;
      }

      NToken op = default(NToken);
      list<Expr> args = null;
      NToken cp = default(NToken);
      int end = -1;
      if (pos < text.Length && text[pos] == '<')
      {
        op = new NToken(pos, pos + 1);
        int afterOpen = __GENERATED_PEG__RULE__s__(pos + 1, text);
        if (afterOpen >= 0)
        {
          int afterArgs = __GENERATED_PEG__RULE__typeArguments__(afterOpen, text, ref args);
          // The '>' must come directly where typeArguments stopped, so a list such as "<int,"
          // fails here because the scan stops at the comma.
          if (afterArgs >= 0 && afterArgs < text.Length && text[afterArgs] == '>')
          {
            cp = new NToken(afterArgs, afterArgs + 1);
            end = __GENERATED_PEG__RULE__s__(afterArgs + 1, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__qualifiedIdentifierPartTypeArguments__ = pos;
      __GENERATED_PEG__Memeoize_End__qualifiedIdentifierPartTypeArguments__ = end;
      if (end >= 0)
      {
        result = qualifiedIdentifierPartTypeArguments(op, args, cp);
        __GENERATED_PEG__Memeoize_Res__qualifiedIdentifierPartTypeArguments__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___qualifiedIdentifierPartTypeArguments__ < pos)
        __GENERATED_PEG__MaxRollback___qualifiedIdentifierPartTypeArguments__ = pos;
      return end;
    }

    /// <summary>
    /// Parses one or more type arguments separated by commas. It fails only if the first argument
    /// fails.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeArguments__(int pos, string text, ref list<Expr> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeArguments__;
        return __GENERATED_PEG__Memeoize_End__typeArguments__;
      }

      Expr first = null;
      List<Tuple<NToken, Expr>> space_parts = null;
      int end = -1;
      int curSeqPos = __GENERATED_PEG__RULE__typeArgument__(pos, text, ref first);
      if (curSeqPos >= 0)
      {
        space_parts = new List<Tuple<NToken, Expr>>();
        NToken comma = default(NToken);
        Expr next = null;
        while (true)
        {
          int nextPos = -1;
          // The loop has the same shape as the dotted-part loop: a comma that is not followed by a
          // valid argument is left unconsumed. For "int," the list ends after "int" and the comma
          // stays in the text.
          if (curSeqPos < text.Length && text[curSeqPos] == ',')
          {
            comma = new NToken(curSeqPos, curSeqPos + 1);
            nextPos = __GENERATED_PEG__RULE__s__(curSeqPos + 1, text);
            if (nextPos >= 0)
              nextPos = __GENERATED_PEG__RULE__typeArgument__(nextPos, text, ref next);
          }
          if (nextPos < 0)
            break;
          // comma and next are reassigned on each round before being stored, so each tuple holds
          // that round's separator and argument.
          space_parts.Add(new Tuple<NToken, Expr>(comma, next));
          curSeqPos = nextPos;
        }
        end = curSeqPos;
      }

      __GENERATED_PEG__Memeoize_Pos__typeArguments__ = pos;
      __GENERATED_PEG__Memeoize_End__typeArguments__ = end;
      if (end >= 0)
      {
        result = typeArguments(first, space_parts);
        __GENERATED_PEG__Memeoize_Res__typeArguments__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeArguments__ < pos)
        __GENERATED_PEG__MaxRollback___typeArguments__ = pos;
      return end;
    }

    /// <summary>
    /// Delegates to anyType and passes its node through as the result.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeArgument__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeArgument__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeArgument__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeArgument__;
        return __GENERATED_PEG__Memeoize_End__typeArgument__;
      }

      Expr parsedSequence = null;
      int curSeqPos = __GENERATED_PEG__RULE__anyType__(pos, text, ref parsedSequence);
      __GENERATED_PEG__Memeoize_Pos__typeArgument__ = pos;
      __GENERATED_PEG__Memeoize_End__typeArgument__ = curSeqPos;
      if (curSeqPos >= 0)
      {
        result = parsedSequence;
        // The location is taken from the node's own StartPos and EndPos rather than from pos and
        // the returned end.
        result.Location = new Nemerle.Peg.Location(_parsingSource, parsedSequence.StartPos, parsedSequence.EndPos);
        __GENERATED_PEG__Memeoize_Res__typeArgument__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeArgument__ < pos)
        __GENERATED_PEG__MaxRollback___typeArgument__ = pos;
      return curSeqPos;
    }

    /// <summary>
    /// Matches one of the predefined keywords, then requires the S rule to succeed after it. If S
    /// fails, the whole rule fails even though a keyword matched.
    /// </summary>
    private int __GENERATED_PEG__RULE__predefinedType__(int pos, string text, ref Expr result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__predefinedType__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__predefinedType__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__predefinedType__;
        return __GENERATED_PEG__Memeoize_End__predefinedType__;
      }

      NToken parsedSequence = default(NToken);
      int keywordEnd = -1;
      foreach (string keyword in PredefinedTypeKeywords)
      {
        // The length test makes sure the whole keyword fits in the remaining text before the
        // ordinal comparison.
        if (text.Length - pos >= keyword.Length && string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0)
        {
          keywordEnd = pos + keyword.Length;
          break;
        }
      }
      if (keywordEnd >= 0)
        parsedSequence = new NToken(pos, keywordEnd);
      // curSeqPos stays -1 when no keyword matched, so S is not run.
      int curSeqPos = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__predefinedType__ = pos;
      __GENERATED_PEG__Memeoize_End__predefinedType__ = curSeqPos;
      if (curSeqPos >= 0)
      {
        result = predefinedType(parsedSequence);
        // The location covers only the keyword token, not the text consumed by S.
        result.Location = new Nemerle.Peg.Location(_parsingSource, parsedSequence.StartPos, parsedSequence.EndPos);
        __GENERATED_PEG__Memeoize_Res__predefinedType__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___predefinedType__ < pos)
        __GENERATED_PEG__MaxRollback___predefinedType__ = pos;
      return curSeqPos;
    }

    /// <summary>
    /// Recognises "as" or "is" followed by the S rule. The builder receives only the operator
    /// token.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeTestingOperator__(int pos, string text, ref Tuple<Identifier, int, int> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__typeTestingOperator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__typeTestingOperator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__typeTestingOperator__;
        return __GENERATED_PEG__Memeoize_End__typeTestingOperator__;
      }

      NToken op = default(NToken);
      int opEnd = -1;
      // The first character may be 'a' or 'i' and the second must be 's'. The pos + 1 bound is
      // checked before indexing, so "a" or "i" at the end of the text fails cleanly.
      if (pos < text.Length && (text[pos] == 'a' || text[pos] == 'i')
          && pos + 1 < text.Length && text[pos + 1] == 's')
        opEnd = pos + 2;
      if (opEnd >= 0)
        op = new NToken(pos, opEnd);
      // Like predefinedType, a matched operator still fails if S does not succeed at opEnd.
      int curSeqPos = opEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(opEnd, text);

      __GENERATED_PEG__Memeoize_Pos__typeTestingOperator__ = pos;
      __GENERATED_PEG__Memeoize_End__typeTestingOperator__ = curSeqPos;
      if (curSeqPos >= 0)
      {
        result = typeTestingOperator(op);
        __GENERATED_PEG__Memeoize_Res__typeTestingOperator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___typeTestingOperator__ < pos)
        __GENERATED_PEG__MaxRollback___typeTestingOperator__ = pos;
      return curSeqPos;
    }

    #endregion
  }
}
