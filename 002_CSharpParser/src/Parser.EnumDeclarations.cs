/*
 * Recognizes C# enum declarations with ordered, backtracking rules over the source string, and
 * also holds rules for attribute argument lists and attribute target specifiers. Each rule takes a
 * start position and returns the position just after its match, or -1 on failure. On success it
 * hands back a node through a ref parameter, built by calling the same-named method with the
 * matched tokens. enumDeclaration drives the enum chain: optional attributes and modifiers,
 * "enum", an identifier, an optional enumBase, then enumBody (which uses enumMemberDeclarations
 * and enumMemberDeclaration) and semicolonOpt. Every rule except semicolonOpt caches its last
 * attempt at one position in per-rule fields, and raises a per-rule MaxRollback field to the
 * furthest start position where it failed.
 */
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// attributeTarget tries these keywords in array order and takes the first whose characters
    /// match at the position, compared ordinally so case must match exactly.
    /// </summary>
    private static readonly string[] __GENERATED_PEG__AttributeTargetKeywords__ =
      new string[] { "event", "field", "method", "param", "property", "return", "type" };

    /// <summary>
    /// Matches '(' then s, an optional argumentList, then ')' then s, and returns the position
    /// after the final s or -1. Because argumentList is optional, a failed argumentList still lets
    /// the rule succeed with Tail None, provided ')' follows.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributeArguments__(int pos, string text, ref list<FunctionArgument> result)
    {
      NToken token1 = default(NToken);
      option<list<FunctionArgument>> __GENERATED_PEG__Tail_1 = null;
      NToken token2 = default(NToken);
      int v;
      // Cache hit: the rule was last tried at this same position, so the stored end is reused
      // without reparsing. result is overwritten only when that stored attempt succeeded, so after
      // a cached failure the caller's value is left alone. Only one position is kept per rule, so
      // a call at any other position misses and replaces the entry.
      if (__GENERATED_PEG__Memeoize_Pos__attributeArguments__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeArguments__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeArguments__;
        v = __GENERATED_PEG__Memeoize_End__attributeArguments__;
      }
      else
      {
        int __GENERATED_PEG__BodyResult = -1;
        // Single-character match: the position moves one past '(' on success and becomes -1
        // otherwise. The bound check comes first so text[pos] is never read past the end.
        int __GENERATED_PEG__Parsed1 = pos < text.Length && text[pos] == '(' ? pos + 1 : -1;
        if (__GENERATED_PEG__Parsed1 >= 0)
        {
          token1 = new NToken(pos, __GENERATED_PEG__Parsed1);
          int __GENERATED_PEG__Parsed3 = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed1, text);
          if (__GENERATED_PEG__Parsed3 >= 0)
          {
            list<FunctionArgument> __GENERATED_PEG__argumentList__Result = null;
            int __GENERATED_PEG__argumentList__ = __GENERATED_PEG__RULE__argumentList__(__GENERATED_PEG__Parsed3, text, ref __GENERATED_PEG__argumentList__Result);
            int __GENERATED_PEG__Parsed4;
            if (__GENERATED_PEG__argumentList__ >= 0)
            {
              __GENERATED_PEG__Tail_1 = new option<list<FunctionArgument>>.Some(__GENERATED_PEG__argumentList__Result);
              __GENERATED_PEG__Parsed4 = __GENERATED_PEG__argumentList__;
            }
            else
            {
              // When argumentList fails, the position falls back to Parsed3, so the ')' test runs
              // where s stopped rather than at -1.
              __GENERATED_PEG__Tail_1 = option<list<FunctionArgument>>.None._N_constant_object;
              __GENERATED_PEG__Parsed4 = __GENERATED_PEG__Parsed3;
            }
            int __GENERATED_PEG__Parsed5 = __GENERATED_PEG__Parsed4 < text.Length && text[__GENERATED_PEG__Parsed4] == ')' ? __GENERATED_PEG__Parsed4 + 1 : -1;
            if (__GENERATED_PEG__Parsed5 >= 0)
            {
              token2 = new NToken(__GENERATED_PEG__Parsed4, __GENERATED_PEG__Parsed5);
              __GENERATED_PEG__BodyResult = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed5, text);
            }
          }
        }
        // The attempt is cached whether it succeeded or failed, so a later call at the same
        // position returns the same end, including -1.
        __GENERATED_PEG__Memeoize_Pos__attributeArguments__ = pos;
        __GENERATED_PEG__Memeoize_End__attributeArguments__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          // The node is built only after the whole sequence matched, so attributeArguments never
          // receives half-filled tokens.
          result = attributeArguments(token1, __GENERATED_PEG__Tail_1, token2);
          __GENERATED_PEG__Memeoize_Res__attributeArguments__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___attributeArguments__ < pos)
        {
          __GENERATED_PEG__MaxRollback___attributeArguments__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }

    /// <summary>
    /// Matches attributeTarget, then ':' and s. The ':' test runs exactly where attributeTarget
    /// stopped, which already includes that rule's trailing S.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributeTargetSpecifier__(int pos, string text, ref CustomAttributeTarget result)
    {
      CustomAttributeTarget token1 = null;
      NToken token2 = default(NToken);
      int v;
      if (__GENERATED_PEG__Memeoize_Pos__attributeTargetSpecifier__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeTargetSpecifier__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeTargetSpecifier__;
        v = __GENERATED_PEG__Memeoize_End__attributeTargetSpecifier__;
      }
      else
      {
        int __GENERATED_PEG__BodyResult = -1;
        int __GENERATED_PEG__Parsed2 = __GENERATED_PEG__RULE__attributeTarget__(pos, text, ref token1);
        if (__GENERATED_PEG__Parsed2 >= 0)
        {
          int __GENERATED_PEG__Parsed3 = __GENERATED_PEG__Parsed2 < text.Length && text[__GENERATED_PEG__Parsed2] == ':' ? __GENERATED_PEG__Parsed2 + 1 : -1;
          if (__GENERATED_PEG__Parsed3 >= 0)
          {
            token2 = new NToken(__GENERATED_PEG__Parsed2, __GENERATED_PEG__Parsed3);
            __GENERATED_PEG__BodyResult = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed3, text);
          }
        }
        __GENERATED_PEG__Memeoize_Pos__attributeTargetSpecifier__ = pos;
        __GENERATED_PEG__Memeoize_End__attributeTargetSpecifier__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          result = attributeTargetSpecifier(token1, token2);
          // The Location runs from the keyword's start to just past the ':', leaving out the
          // whitespace matched after the colon.
          result.Location = new Location(this._parsingSource, token1.StartPos, token2.EndPos);
          __GENERATED_PEG__Memeoize_Res__attributeTargetSpecifier__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___attributeTargetSpecifier__ < pos)
        {
          __GENERATED_PEG__MaxRollback___attributeTargetSpecifier__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }

    /// <summary>
    /// Matches one keyword from the list, then the S rule. For text "[return: X]" at pos 1, the
    /// earlier keywords fail and "return" compares equal, so CodeFailure becomes 1 + 6 = 7 and
    /// token1 spans 1..7.
    /// </summary>
    private int __GENERATED_PEG__RULE__attributeTarget__(int pos, string text, ref CustomAttributeTarget result)
    {
      NToken token1 = default(NToken);
      int v;
      if (__GENERATED_PEG__Memeoize_Pos__attributeTarget__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__attributeTarget__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__attributeTarget__;
        v = __GENERATED_PEG__Memeoize_End__attributeTarget__;
      }
      else
      {
        // Holds the end of the keyword match, or -1 when no keyword matches. The S rule runs only
        // when this value is non-negative.
        int __GENERATED_PEG__CodeFailure = -1;
        foreach (string keyword in __GENERATED_PEG__AttributeTargetKeywords__)
        {
          // The length test runs first so CompareOrdinal never reads beyond the text. For example,
          // with 3 characters left, "event" (5 characters) is skipped without comparing.
          if (text.Length - pos >= keyword.Length
              && string.CompareOrdinal(text, pos, keyword, 0, keyword.Length) == 0)
          {
            __GENERATED_PEG__CodeFailure = pos + keyword.Length;
            break;
          }
        }
        if (__GENERATED_PEG__CodeFailure >= 0)
        {
          token1 = new NToken(pos, __GENERATED_PEG__CodeFailure);
        }
        int __GENERATED_PEG__BodyResult = __GENERATED_PEG__CodeFailure < 0 ? -1 : __GENERATED_PEG__RULE__S__(__GENERATED_PEG__CodeFailure, text);
        __GENERATED_PEG__Memeoize_Pos__attributeTarget__ = pos;
        __GENERATED_PEG__Memeoize_End__attributeTarget__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          result = attributeTarget(token1);
          // The Location covers only the keyword, not the whitespace consumed by S.
          result.Location = new Location(this._parsingSource, token1.StartPos, token1.EndPos);
          __GENERATED_PEG__Memeoize_Res__attributeTarget__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___attributeTarget__ < pos)
        {
          __GENERATED_PEG__MaxRollback___attributeTarget__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }

    /// <summary>
    /// Sequence: optional attributes, optional modifiers, "enum", S, identifier, optional enumBase,
    /// enumBody, semicolonOpt. If any required step fails, BodyResult stays -1 and no node is
    /// built.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumDeclaration__(int pos, string text, ref TypeDeclaration result)
    {
      option<list<CustomAttribute>> __GENERATED_PEG__Parsed4_ = null;
      option<list<Modifier>> __GENERATED_PEG__Parsed5_ = null;
      NToken token1 = default(NToken);
      Identifier token2 = null;
      option<Expr> __GENERATED_PEG__Parsed13_ = null;
      VToken<list<TypeMember>> token3 = null;
      NToken token4 = default(NToken);
      int v;
      if (__GENERATED_PEG__Memeoize_Pos__enumDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumDeclaration__;
        v = __GENERATED_PEG__Memeoize_End__enumDeclaration__;
      }
      else
      {
        int __GENERATED_PEG__BodyResult = -1;
        list<CustomAttribute> __GENERATED_PEG__attributes__Result = null;
        int __GENERATED_PEG__attributes__ = __GENERATED_PEG__RULE__attributes__(pos, text, ref __GENERATED_PEG__attributes__Result);
        int __GENERATED_PEG__Parsed2;
        if (__GENERATED_PEG__attributes__ >= 0)
        {
          __GENERATED_PEG__Parsed4_ = new option<list<CustomAttribute>>.Some(__GENERATED_PEG__attributes__Result);
          __GENERATED_PEG__Parsed2 = __GENERATED_PEG__attributes__;
        }
        else
        {
          // When attributes fail, modifiers are tried at pos itself, so a declaration without
          // attributes still parses.
          __GENERATED_PEG__Parsed4_ = option<list<CustomAttribute>>.None._N_constant_object;
          __GENERATED_PEG__Parsed2 = pos;
        }
        if (__GENERATED_PEG__Parsed2 >= 0)
        {
          list<Modifier> __GENERATED_PEG__modifiers__Result = null;
          int __GENERATED_PEG__modifiers__ = __GENERATED_PEG__RULE__modifiers__(__GENERATED_PEG__Parsed2, text, ref __GENERATED_PEG__modifiers__Result);
          int __GENERATED_PEG__Parsed3;
          if (__GENERATED_PEG__modifiers__ >= 0)
          {
            __GENERATED_PEG__Parsed5_ = new option<list<Modifier>>.Some(__GENERATED_PEG__modifiers__Result);
            __GENERATED_PEG__Parsed3 = __GENERATED_PEG__modifiers__;
          }
          else
          {
            __GENERATED_PEG__Parsed5_ = option<list<Modifier>>.None._N_constant_object;
            __GENERATED_PEG__Parsed3 = __GENERATED_PEG__Parsed2;
          }
          if (__GENERATED_PEG__Parsed3 >= 0)
          {
            // "enum" is compared ordinally over exactly 4 characters. At position 10, a match
            // gives Parsed6 = 14 and token1 = 10..14, and the S rule after it must then succeed.
            int __GENERATED_PEG__Parsed6 =
              text.Length - __GENERATED_PEG__Parsed3 >= 4
              && string.CompareOrdinal(text, __GENERATED_PEG__Parsed3, "enum", 0, 4) == 0
                ? __GENERATED_PEG__Parsed3 + 4
                : -1;
            if (__GENERATED_PEG__Parsed6 >= 0)
            {
              token1 = new NToken(__GENERATED_PEG__Parsed3, __GENERATED_PEG__Parsed6);
              int __GENERATED_PEG__Parsed7 = __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Parsed6, text);
              if (__GENERATED_PEG__Parsed7 >= 0)
              {
                // The enum's name is required; failing here fails the whole declaration.
                int __GENERATED_PEG__Parsed8 = __GENERATED_PEG__RULE__identifier__(__GENERATED_PEG__Parsed7, text, ref token2);
                if (__GENERATED_PEG__Parsed8 >= 0)
                {
                  Expr __GENERATED_PEG__enumBase__Result = null;
                  int __GENERATED_PEG__enumBase__ = __GENERATED_PEG__RULE__enumBase__(__GENERATED_PEG__Parsed8, text, ref __GENERATED_PEG__enumBase__Result);
                  int __GENERATED_PEG__Parsed12_BodyResult;
                  if (__GENERATED_PEG__enumBase__ >= 0)
                  {
                    __GENERATED_PEG__Parsed13_ = new option<Expr>.Some(__GENERATED_PEG__enumBase__Result);
                    __GENERATED_PEG__Parsed12_BodyResult = __GENERATED_PEG__enumBase__;
                  }
                  else
                  {
                    // Without a base type, enumBody starts right where the identifier stopped.
                    __GENERATED_PEG__Parsed13_ = option<Expr>.None._N_constant_object;
                    __GENERATED_PEG__Parsed12_BodyResult = __GENERATED_PEG__Parsed8;
                  }
                  if (__GENERATED_PEG__Parsed12_BodyResult >= 0)
                  {
                    int __GENERATED_PEG__Parsed14 = __GENERATED_PEG__RULE__enumBody__(__GENERATED_PEG__Parsed12_BodyResult, text, ref token3);
                    if (__GENERATED_PEG__Parsed14 >= 0)
                    {
                      // semicolonOpt never returns -1, so the declaration succeeds once enumBody
                      // matched. token4 spans the optional ';' and its trailing s, or is empty at
                      // Parsed14 when there is no ';'.
                      int __GENERATED_PEG__Parsed18 = __GENERATED_PEG__RULE__semicolonOpt__(__GENERATED_PEG__Parsed14, text);
                      if (__GENERATED_PEG__Parsed18 >= 0)
                      {
                        token4 = new NToken(__GENERATED_PEG__Parsed14, __GENERATED_PEG__Parsed18);
                      }
                      __GENERATED_PEG__BodyResult = __GENERATED_PEG__Parsed18;
                    }
                  }
                }
              }
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__enumDeclaration__ = pos;
        __GENERATED_PEG__Memeoize_End__enumDeclaration__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          result = enumDeclaration(__GENERATED_PEG__Parsed4_, __GENERATED_PEG__Parsed5_, token1,
            token2, __GENERATED_PEG__Parsed13_, token3, token4);
          // The Location starts at pos, so it takes in attributes and modifiers. It ends at
          // token4.EndPos, which equals the end of enumBody's match when there is no semicolon.
          result.Location = new Location(this._parsingSource, pos, token4.EndPos);
          __GENERATED_PEG__Memeoize_Res__enumDeclaration__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___enumDeclaration__ < pos)
        {
          __GENERATED_PEG__MaxRollback___enumDeclaration__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }

    /// <summary>
    /// Optional ';' plus s. With ';' at 20, s runs from 21 and its result is returned. Without ';'
    /// at 20, or if s fails, 20 is returned unchanged. This rule keeps no cache and no MaxRollback.
    /// </summary>
    private int __GENERATED_PEG__RULE__semicolonOpt__(int pos, string text)
    {
      int __GENERATED_PEG__Parsed1 = pos < text.Length && text[pos] == ';' ? pos + 1 : -1;
      int __GENERATED_PEG__Parsed2 = __GENERATED_PEG__Parsed1 < 0 ? -1 : __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed1, text);
      return __GENERATED_PEG__Parsed2 < 0 ? pos : __GENERATED_PEG__Parsed2;
    }

    /// <summary>
    /// Matches '{', s, optional enumMemberDeclarations, '}', s. A body with no members succeeds
    /// with None, as long as '}' follows where s stopped.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumBody__(int pos, string text, ref VToken<list<TypeMember>> result)
    {
      NToken token1 = default(NToken);
      option<list<TypeMember>> __GENERATED_PEG__Parsed5_ = null;
      NToken token2 = default(NToken);
      int v;
      if (__GENERATED_PEG__Memeoize_Pos__enumBody__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumBody__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumBody__;
        v = __GENERATED_PEG__Memeoize_End__enumBody__;
      }
      else
      {
        int __GENERATED_PEG__BodyResult = -1;
        int __GENERATED_PEG__Parsed1 = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
        if (__GENERATED_PEG__Parsed1 >= 0)
        {
          token1 = new NToken(pos, __GENERATED_PEG__Parsed1);
          int __GENERATED_PEG__Parsed3 = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed1, text);
          if (__GENERATED_PEG__Parsed3 >= 0)
          {
            list<TypeMember> __GENERATED_PEG__enumMemberDeclarations__Result = null;
            int __GENERATED_PEG__enumMemberDeclarations__ = __GENERATED_PEG__RULE__enumMemberDeclarations__(__GENERATED_PEG__Parsed3, text, ref __GENERATED_PEG__enumMemberDeclarations__Result);
            int __GENERATED_PEG__Parsed4;
            if (__GENERATED_PEG__enumMemberDeclarations__ >= 0)
            {
              __GENERATED_PEG__Parsed5_ = new option<list<TypeMember>>.Some(__GENERATED_PEG__enumMemberDeclarations__Result);
              __GENERATED_PEG__Parsed4 = __GENERATED_PEG__enumMemberDeclarations__;
            }
            else
            {
              // With no members, the '}' test runs directly after the whitespace following '{'.
              __GENERATED_PEG__Parsed5_ = option<list<TypeMember>>.None._N_constant_object;
              __GENERATED_PEG__Parsed4 = __GENERATED_PEG__Parsed3;
            }
            int __GENERATED_PEG__Parsed6 = __GENERATED_PEG__Parsed4 < text.Length && text[__GENERATED_PEG__Parsed4] == '}' ? __GENERATED_PEG__Parsed4 + 1 : -1;
            if (__GENERATED_PEG__Parsed6 >= 0)
            {
              token2 = new NToken(__GENERATED_PEG__Parsed4, __GENERATED_PEG__Parsed6);
              __GENERATED_PEG__BodyResult = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed6, text);
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__enumBody__ = pos;
        __GENERATED_PEG__Memeoize_End__enumBody__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          // The Location set next runs from '{' through '}' and leaves out the whitespace after
          // the closing brace.
          result = enumBody(token1, __GENERATED_PEG__Parsed5_, token2);
          ((Located)result).Location = new Location(this._parsingSource, token1.StartPos, token2.EndPos);
          __GENERATED_PEG__Memeoize_Res__enumBody__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___enumBody__ < pos)
        {
          __GENERATED_PEG__MaxRollback___enumBody__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }

    /// <summary>
    /// Matches one member, then zero or more repetitions of ',' s member gathered in token2, then
    /// an optional trailing ',' s. Trace for "A,B,}" at 0: A ends at 1; ',' at 1 and B end at 3;
    /// ',' at 3 is followed by '}', so the loop stops at 3.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumMemberDeclarations__(int pos, string text, ref list<TypeMember> result)
    {
      TypeMember token1 = null;
      System.Collections.Generic.List<Nemerle.Builtins.Tuple<NToken, TypeMember>> token2 = null;
      NToken token4 = default(NToken);
      int v;
      if (__GENERATED_PEG__Memeoize_Pos__enumMemberDeclarations__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumMemberDeclarations__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumMemberDeclarations__;
        v = __GENERATED_PEG__Memeoize_End__enumMemberDeclarations__;
      }
      else
      {
        int __GENERATED_PEG__BodyResult = -1;
        int __GENERATED_PEG__Parsed1 = __GENERATED_PEG__RULE__enumMemberDeclaration__(pos, text, ref token1);
        if (__GENERATED_PEG__Parsed1 >= 0)
        {
          // The list exists only once the first member has matched; a body whose first item is not
          // a member fails this rule and enumBody falls back to None.
          token2 = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<NToken, TypeMember>>();
          NToken __GENERATED_PEG__Parsed16_1 = default(NToken);
          TypeMember __GENERATED_PEG__Parsed18_1 = null;
          int __GENERATED_PEG__Parsed2 = __GENERATED_PEG__Parsed1;
          // Each pass needs ',' then s then a member. If any of these fails, the loop breaks
          // without advancing Parsed2, so a comma with no member after it is left for the
          // trailing-comma step.
          while (true)
          {
            int __GENERATED_PEG__Parsed3 = __GENERATED_PEG__Parsed2 < text.Length && text[__GENERATED_PEG__Parsed2] == ',' ? __GENERATED_PEG__Parsed2 + 1 : -1;
            if (__GENERATED_PEG__Parsed3 >= 0)
            {
              __GENERATED_PEG__Parsed16_1 = new NToken(__GENERATED_PEG__Parsed2, __GENERATED_PEG__Parsed3);
            }
            int __GENERATED_PEG__Parsed6 = -1;
            if (__GENERATED_PEG__Parsed3 >= 0)
            {
              int __GENERATED_PEG__Parsed5 = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed3, text);
              // Each call here moves enumMemberDeclaration's single cache entry to the new
              // position.
              __GENERATED_PEG__Parsed6 = __GENERATED_PEG__Parsed5 < 0 ? -1 : __GENERATED_PEG__RULE__enumMemberDeclaration__(__GENERATED_PEG__Parsed5, text, ref __GENERATED_PEG__Parsed18_1);
            }
            if (__GENERATED_PEG__Parsed6 < 0)
              break;
            // A new tuple per repetition pairs that pass's comma token with the member just
            // parsed; the two locals are reused on the next pass.
            token2.Add(new Nemerle.Builtins.Tuple<NToken, TypeMember>(__GENERATED_PEG__Parsed16_1, __GENERATED_PEG__Parsed18_1));
            __GENERATED_PEG__Parsed2 = __GENERATED_PEG__Parsed6;
          }
          NToken __GENERATED_PEG__Parsed9 = default(NToken);
          // Trailing-comma step: in the "A,B,}" example, ',' at 3 gives Parsed8 = 4 and token4
          // spans 3..4, then s runs from 4.
          int __GENERATED_PEG__Parsed8 = __GENERATED_PEG__Parsed2 < text.Length && text[__GENERATED_PEG__Parsed2] == ',' ? __GENERATED_PEG__Parsed2 + 1 : -1;
          if (__GENERATED_PEG__Parsed8 >= 0)
          {
            __GENERATED_PEG__Parsed9 = new NToken(__GENERATED_PEG__Parsed2, __GENERATED_PEG__Parsed8);
          }
          int __GENERATED_PEG__Parsed11 = __GENERATED_PEG__Parsed8 < 0 ? -1 : __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed8, text);
          if (__GENERATED_PEG__Parsed11 >= 0)
          {
            token4 = __GENERATED_PEG__Parsed9;
            __GENERATED_PEG__BodyResult = __GENERATED_PEG__Parsed11;
          }
          else
          {
            // With no trailing comma, or if s fails after it, the rule still succeeds, ending
            // after the last member with token4 left at its default.
            __GENERATED_PEG__BodyResult = __GENERATED_PEG__Parsed2;
          }
        }
        __GENERATED_PEG__Memeoize_Pos__enumMemberDeclarations__ = pos;
        __GENERATED_PEG__Memeoize_End__enumMemberDeclarations__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          result = enumMemberDeclarations(token1, token2, token4);
          __GENERATED_PEG__Memeoize_Res__enumMemberDeclarations__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___enumMemberDeclarations__ < pos)
        {
          __GENERATED_PEG__MaxRollback___enumMemberDeclarations__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }

    /// <summary>
    /// Matches optional attributes and an identifier, then an optional group of '=', s and
    /// constantExpression.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumMemberDeclaration__(int pos, string text, ref TypeMember result)
    {
      option<list<CustomAttribute>> __GENERATED_PEG__Parsed1_ = null;
      Identifier token1 = null;
      option<Nemerle.Builtins.Tuple<NToken, Expr>> __GENERATED_PEG__Parsed8_ = null;
      int v;
      if (__GENERATED_PEG__Memeoize_Pos__enumMemberDeclaration__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumMemberDeclaration__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumMemberDeclaration__;
        v = __GENERATED_PEG__Memeoize_End__enumMemberDeclaration__;
      }
      else
      {
        int __GENERATED_PEG__BodyResult = -1;
        list<CustomAttribute> __GENERATED_PEG__attributes__Result = null;
        int __GENERATED_PEG__attributes__ = __GENERATED_PEG__RULE__attributes__(pos, text, ref __GENERATED_PEG__attributes__Result);
        int __GENERATED_PEG__Parsed2;
        if (__GENERATED_PEG__attributes__ >= 0)
        {
          __GENERATED_PEG__Parsed1_ = new option<list<CustomAttribute>>.Some(__GENERATED_PEG__attributes__Result);
          __GENERATED_PEG__Parsed2 = __GENERATED_PEG__attributes__;
        }
        else
        {
          __GENERATED_PEG__Parsed1_ = option<list<CustomAttribute>>.None._N_constant_object;
          __GENERATED_PEG__Parsed2 = pos;
        }
        if (__GENERATED_PEG__Parsed2 >= 0)
        {
          int __GENERATED_PEG__Parsed3 = __GENERATED_PEG__RULE__identifier__(__GENERATED_PEG__Parsed2, text, ref token1);
          if (__GENERATED_PEG__Parsed3 >= 0)
          {
            NToken token2 = default(NToken);
            Expr __GENERATED_PEG__constantExpression__Result = null;
            // The '=' must sit exactly where identifier stopped; any whitespace before it has to
            // be consumed by identifier.
            int __GENERATED_PEG__Parsed4 = __GENERATED_PEG__Parsed3 < text.Length && text[__GENERATED_PEG__Parsed3] == '=' ? __GENERATED_PEG__Parsed3 + 1 : -1;
            if (__GENERATED_PEG__Parsed4 >= 0)
            {
              token2 = new NToken(__GENERATED_PEG__Parsed3, __GENERATED_PEG__Parsed4);
            }
            int __GENERATED_PEG__Parsed7_BodyResult = -1;
            if (__GENERATED_PEG__Parsed4 >= 0)
            {
              int __GENERATED_PEG__Parsed6 = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed4, text);
              __GENERATED_PEG__Parsed7_BodyResult = __GENERATED_PEG__Parsed6 < 0 ? -1 : __GENERATED_PEG__RULE__constantExpression__(__GENERATED_PEG__Parsed6, text, ref __GENERATED_PEG__constantExpression__Result);
            }
            if (__GENERATED_PEG__Parsed7_BodyResult >= 0)
            {
              __GENERATED_PEG__Parsed8_ = new option<Nemerle.Builtins.Tuple<NToken, Expr>>.Some(
                new Nemerle.Builtins.Tuple<NToken, Expr>(token2, __GENERATED_PEG__constantExpression__Result));
              __GENERATED_PEG__BodyResult = __GENERATED_PEG__Parsed7_BodyResult;
            }
            else
            {
              // If '=' is absent, or s or constantExpression fails after it, the whole group
              // becomes None and the member ends right after the identifier. So "A = " followed by
              // no valid expression still succeeds, ending after A.
              __GENERATED_PEG__Parsed8_ = option<Nemerle.Builtins.Tuple<NToken, Expr>>.None._N_constant_object;
              __GENERATED_PEG__BodyResult = __GENERATED_PEG__Parsed3;
            }
          }
        }
        __GENERATED_PEG__Memeoize_Pos__enumMemberDeclaration__ = pos;
        __GENERATED_PEG__Memeoize_End__enumMemberDeclaration__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          result = enumMemberDeclaration(__GENERATED_PEG__Parsed1_, token1, __GENERATED_PEG__Parsed8_);
          // The Location runs from pos, including any attributes, to the end of the whole match.
          result.Location = new Location(this._parsingSource, pos, __GENERATED_PEG__BodyResult);
          __GENERATED_PEG__Memeoize_Res__enumMemberDeclaration__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___enumMemberDeclaration__ < pos)
        {
          __GENERATED_PEG__MaxRollback___enumMemberDeclaration__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }

    /// <summary>
    /// Matches ':' then s then anyType; the rule's end is whatever anyType returns, or -1.
    /// </summary>
    private int __GENERATED_PEG__RULE__enumBase__(int pos, string text, ref Expr result)
    {
      NToken token1 = default(NToken);
      Expr token2 = null;
      int v;
      if (__GENERATED_PEG__Memeoize_Pos__enumBase__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__enumBase__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__enumBase__;
        v = __GENERATED_PEG__Memeoize_End__enumBase__;
      }
      else
      {
        int __GENERATED_PEG__BodyResult = -1;
        int __GENERATED_PEG__Parsed1 = pos < text.Length && text[pos] == ':' ? pos + 1 : -1;
        if (__GENERATED_PEG__Parsed1 >= 0)
        {
          token1 = new NToken(pos, __GENERATED_PEG__Parsed1);
          int __GENERATED_PEG__Parsed3 = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Parsed1, text);
          __GENERATED_PEG__BodyResult = __GENERATED_PEG__Parsed3 < 0 ? -1 : __GENERATED_PEG__RULE__anyType__(__GENERATED_PEG__Parsed3, text, ref token2);
        }
        __GENERATED_PEG__Memeoize_Pos__enumBase__ = pos;
        __GENERATED_PEG__Memeoize_End__enumBase__ = __GENERATED_PEG__BodyResult;
        if (__GENERATED_PEG__BodyResult >= 0)
        {
          result = enumBase(token1, token2);
          // The Location runs from the ':' to the end of the type node built by anyType.
          result.Location = new Location(this._parsingSource, token1.StartPos, token2.EndPos);
          __GENERATED_PEG__Memeoize_Res__enumBase__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___enumBase__ < pos)
        {
          __GENERATED_PEG__MaxRollback___enumBase__ = pos;
        }
        v = __GENERATED_PEG__BodyResult;
      }
      return v;
    }
  }
}
