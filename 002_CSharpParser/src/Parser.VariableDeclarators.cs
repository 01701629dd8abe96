/*
 * Parses C# variable declarator lists, their initializers (brace lists, stackalloc, property-style
 * assignments and plain expressions) and local variable types from a string, one rule per method.
 * Each rule takes a start position and returns the end position of its match, or -1 on failure,
 * and passes the built node out through its ref parameter. Rules call each other directly, so
 * brace lists nest through variableInitializerList, variableInitializer and complexInitializer.
 * Each rule keeps a one-entry cache in its Memeoize_Pos, Memeoize_End and Memeoize_Res fields,
 * keyed by start position. On failure each rule raises its MaxRollback field to the failing
 * position.
 */
#pragma warning disable 162
#pragma warning disable 109

namespace CSharpParser
{
  using System.Collections.Generic;
  using Nemerle.Builtins;
  using Nemerle.Core;
  using Nemerle.Peg;

  public partial class Parser
  {


    //variableDeclarators = variableDeclarator ("," s variableDeclarator)*;
    private int __GENERATED_PEG__RULE__variableDeclarators__(int pos, string text, ref list<VToken<Tuple<Identifier, VariableInitializer>>> result)
    {
      // Cache hit: a repeat call at the last position returns the stored end without reparsing. A
      // stored negative end means a cached failure, and result is then left as the caller passed
      // it. The cache holds only one position, so a call at any other position reparses and
      // overwrites it.
      if (__GENERATED_PEG__Memeoize_Pos__variableDeclarators__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__variableDeclarators__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__variableDeclarators__;
        return __GENERATED_PEG__Memeoize_End__variableDeclarators__;
      }

      // firstDeclarator and otherDeclarators are handed to the variableDeclarators builder only
      // when the whole rule matches.
      VToken<Tuple<Identifier, VariableInitializer>> firstDeclarator = null;
      List<Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>> otherDeclarators = null;
      int end;

      // The first declarator is required. If it fails, the rule fails at once and no list is
      // allocated.
      int firstEnd = __GENERATED_PEG__RULE__variableDeclarator__(pos, text, ref firstDeclarator);
      if (firstEnd >= 0)
      {
        otherDeclarators = new List<Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>>();
        // comma and nextDeclarator are reused on every pass. Each Tuple added below captures their
        // values at that moment, so later passes do not change earlier entries.
        NToken comma = default(NToken);
        VToken<Tuple<Identifier, VariableInitializer>> nextDeclarator = null;
        int current = firstEnd;
        while (true)
        {
          int itemEnd = -1;
          // Each pass tries to consume one more ", s declarator" group. The comma is tested at
          // exactly the current position, with no whitespace skipped before it.
          int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
          if (commaEnd >= 0)
          {
            comma = new NToken(current, commaEnd);
            int spaceEnd = __GENERATED_PEG__RULE__s__(commaEnd, text);
            // If the whitespace rule or the next declarator fails, itemEnd stays -1. The pass is
            // then dropped whole, so its comma is not consumed.
            itemEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__variableDeclarator__(spaceEnd, text, ref nextDeclarator);
          }
          if (itemEnd < 0)
            break;
          otherDeclarators.Add(new Tuple<NToken, VToken<Tuple<Identifier, VariableInitializer>>>(comma, nextDeclarator));
          current = itemEnd;
        }
        // end is just after the last complete declarator. A dangling comma such as the one in "a,
        // b," is left before end for the caller to handle.
        end = current;
      }
      else
      {
        end = -1;
      }

      // Position and end are cached for both success and failure, so a failed attempt is not
      // retried at the same position.
      __GENERATED_PEG__Memeoize_Pos__variableDeclarators__ = pos;
      __GENERATED_PEG__Memeoize_End__variableDeclarators__ = end;
      if (end >= 0)
      {
        // The builder runs only on success. In that case otherDeclarators is non-null, though it
        // may be empty.
        result = variableDeclarators(firstDeclarator, otherDeclarators);
        __GENERATED_PEG__Memeoize_Res__variableDeclarators__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___variableDeclarators__ < pos)
      {
        __GENERATED_PEG__MaxRollback___variableDeclarators__ = pos;
      }
      return end;
    }



    //variableDeclarator = identifier ("=" s (stackallocInitializer / expressionInitializer / complexInitializer))?;
    private int __GENERATED_PEG__RULE__variableDeclarator__(int pos, string text, ref VToken<Tuple<Identifier, VariableInitializer>> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__variableDeclarator__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__variableDeclarator__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__variableDeclarator__;
        return __GENERATED_PEG__Memeoize_End__variableDeclarator__;
      }

      // initializer ends up as Some when "= value" parsed, or as None when it did not.
      Identifier identifier = null;
      option<Tuple<NToken, VariableInitializer>> initializer = null;
      int end;

      // The identifier is required. Without it the declarator fails and nothing after it is
      // examined.
      int identifierEnd = __GENERATED_PEG__RULE__identifier__(pos, text, ref identifier);
      if (identifierEnd >= 0)
      {
        NToken assign = default(NToken);
        VariableInitializer value = null;
        int valueEnd = -1;
        // '=' must sit at exactly identifierEnd. This rule skips no whitespace before it.
        int assignEnd = identifierEnd < text.Length && text[identifierEnd] == '=' ? identifierEnd + 1 : -1;
        if (assignEnd >= 0)
        {
          assign = new NToken(identifierEnd, assignEnd);
          int spaceEnd = __GENERATED_PEG__RULE__s__(assignEnd, text);
          if (spaceEnd >= 0)
          {
            // The value alternatives are tried in order stackalloc, expression, then brace list,
            // and the first match wins. This order differs from variableInitializer, which tries
            // the brace list first and also allows property initializers.
            valueEnd = __GENERATED_PEG__RULE__stackallocInitializer__(spaceEnd, text, ref value);
            if (valueEnd < 0)
              valueEnd = __GENERATED_PEG__RULE__expressionInitializer__(spaceEnd, text, ref value);
            if (valueEnd < 0)
              valueEnd = __GENERATED_PEG__RULE__complexInitializer__(spaceEnd, text, ref value);
          }
        }
        // If '=' is present but no value parses, the optional part is treated as absent. The rule
        // still succeeds, ending at identifierEnd and leaving the '=' unconsumed.
        if (valueEnd >= 0)
        {
          initializer = new option<Tuple<NToken, VariableInitializer>>.Some(new Tuple<NToken, VariableInitializer>(assign, value));
          end = valueEnd;
        }
        else
        {
          initializer = option<Tuple<NToken, VariableInitializer>>.None._N_constant_object;
          end = identifierEnd;
        }
      }
      else
      {
        end = -1;
      }

      __GENERATED_PEG__Memeoize_Pos__variableDeclarator__ = pos;
      __GENERATED_PEG__Memeoize_End__variableDeclarator__ = end;
      if (end >= 0)
      {
        result = variableDeclarator(identifier, initializer);
        // The location runs from the identifier start to end. end may include trailing whitespace
        // that the last sub-rule consumed.
        result.Location = new Location(_parsingSource, identifier.StartPos, end);
        __GENERATED_PEG__Memeoize_Res__variableDeclarator__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___variableDeclarator__ < pos)
      {
        __GENERATED_PEG__MaxRollback___variableDeclarator__ = pos;
      }
      return end;
    }



    //complexInitializer = "{" s (variableInitializerList ("," s)?)? "}" s;
    private int __GENERATED_PEG__RULE__complexInitializer__(int pos, string text, ref VariableInitializer result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__complexInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__complexInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__complexInitializer__;
        return __GENERATED_PEG__Memeoize_End__complexInitializer__;
      }

      NToken openBrace = default(NToken);
      // elements is Some(items, trailingComma) when an initializer list parsed inside the braces,
      // and None for an empty "{ }".
      option<Tuple<list<VariableInitializer>, NToken>> elements = null;
      NToken closeBrace = default(NToken);
      int end = -1;

      // '{' must be at exactly pos. Otherwise end stays -1 and the rule fails.
      int openEnd = pos < text.Length && text[pos] == '{' ? pos + 1 : -1;
      if (openEnd >= 0)
      {
        openBrace = new NToken(pos, openEnd);
        int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
        if (afterOpen >= 0)
        {
          list<VariableInitializer> items = null;
          NToken trailingComma = default(NToken);
          int elementsEnd;
          // The list is optional here. A failed list does not fail the rule; scanning then resumes
          // at afterOpen.
          int listEnd = __GENERATED_PEG__RULE__variableInitializerList__(afterOpen, text, ref items);
          if (listEnd >= 0)
          {
            elementsEnd = listEnd;
            // A trailing comma is accepted only right after the list. It is taken only when the
            // whitespace rule after it matches; otherwise trailingComma stays default and
            // elementsEnd stays at listEnd.
            if (listEnd < text.Length && text[listEnd] == ',')
            {
              NToken comma = new NToken(listEnd, listEnd + 1);
              int commaSpaceEnd = __GENERATED_PEG__RULE__s__(listEnd + 1, text);
              if (commaSpaceEnd >= 0)
              {
                trailingComma = comma;
                elementsEnd = commaSpaceEnd;
              }
            }
          }
          else
          {
            elementsEnd = -1;
          }

          // The trailing comma is taken when the list stops before a comma, for example because no
          // initializer follows it. trailingComma holds a default NToken when no comma was taken.
          if (elementsEnd >= 0)
          {
            elements = new option<Tuple<list<VariableInitializer>, NToken>>.Some(new Tuple<list<VariableInitializer>, NToken>(items, trailingComma));
          }
          else
          {
            // With no list, elementsEnd is reset to afterOpen, so the closing brace is looked for
            // right after the opening whitespace.
            elements = option<Tuple<list<VariableInitializer>, NToken>>.None._N_constant_object;
            elementsEnd = afterOpen;
          }

          // The closing '}' is required. Without it, end stays -1 and the whole rule fails even if
          // elements parsed.
          int closeEnd = elementsEnd < text.Length && text[elementsEnd] == '}' ? elementsEnd + 1 : -1;
          if (closeEnd >= 0)
          {
            closeBrace = new NToken(elementsEnd, closeEnd);
            // end includes whitespace after '}', but the location set below stops at the brace
            // itself.
            end = __GENERATED_PEG__RULE__s__(closeEnd, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__complexInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__complexInitializer__ = end;
      if (end >= 0)
      {
        result = complexInitializer(openBrace, elements, closeBrace);
        // openBrace and closeBrace are both set whenever end is non-negative, so this span always
        // covers '{' through '}'.
        result.Location = new Location(_parsingSource, openBrace.StartPos, closeBrace.EndPos);
        __GENERATED_PEG__Memeoize_Res__complexInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___complexInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___complexInitializer__ = pos;
      }
      return end;
    }



    //variableInitializerList = variableInitializer ("," s variableInitializer)*;
    private int __GENERATED_PEG__RULE__variableInitializerList__(int pos, string text, ref list<VariableInitializer> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__variableInitializerList__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__variableInitializerList__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__variableInitializerList__;
        return __GENERATED_PEG__Memeoize_End__variableInitializerList__;
      }

      VariableInitializer firstInitializer = null;
      List<Tuple<NToken, VariableInitializer>> otherInitializers = null;
      int end;

      // The first initializer is required. Further ones need a comma and whitespace before them,
      // as in variableDeclarators.
      int firstEnd = __GENERATED_PEG__RULE__variableInitializer__(pos, text, ref firstInitializer);
      if (firstEnd >= 0)
      {
        otherInitializers = new List<Tuple<NToken, VariableInitializer>>();
        NToken comma = default(NToken);
        VariableInitializer nextInitializer = null;
        int current = firstEnd;
        while (true)
        {
          int itemEnd = -1;
          // The comma is tested at exactly the current position. A failed group after it leaves
          // the comma unconsumed, which lets complexInitializer take it as a trailing comma.
          int commaEnd = current < text.Length && text[current] == ',' ? current + 1 : -1;
          if (commaEnd >= 0)
          {
            comma = new NToken(current, commaEnd);
            int spaceEnd = __GENERATED_PEG__RULE__s__(commaEnd, text);
            // This call can recurse through complexInitializer back into this rule at a deeper
            // position. That overwrites this rule's one-entry cache, which stays consistent
            // because entries are keyed by position.
            itemEnd = spaceEnd < 0 ? -1 : __GENERATED_PEG__RULE__variableInitializer__(spaceEnd, text, ref nextInitializer);
          }
          if (itemEnd < 0)
            break;
          otherInitializers.Add(new Tuple<NToken, VariableInitializer>(comma, nextInitializer));
          current = itemEnd;
        }
        end = current;
      }
      else
      {
        end = -1;
      }

      __GENERATED_PEG__Memeoize_Pos__variableInitializerList__ = pos;
      __GENERATED_PEG__Memeoize_End__variableInitializerList__ = end;
      if (end >= 0)
      {
        // The builder receives the first initializer and every (comma, initializer) pair in source
        // order.
        result = variableInitializerList(firstInitializer, otherInitializers);
        __GENERATED_PEG__Memeoize_Res__variableInitializerList__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___variableInitializerList__ < pos)
      {
        __GENERATED_PEG__MaxRollback___variableInitializerList__ = pos;
      }
      return end;
    }



    //variableInitializer = complexInitializer / stackallocInitializer / propertyInitializer / expressionInitializer;
    private int __GENERATED_PEG__RULE__variableInitializer__(int pos, string text, ref VariableInitializer result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__variableInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__variableInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__variableInitializer__;
        return __GENERATED_PEG__Memeoize_End__variableInitializer__;
      }

      // initializer is filled by whichever alternative matches first. Failed alternatives may
      // still write to it before the next one runs.
      VariableInitializer initializer = null;
      int end = __GENERATED_PEG__RULE__complexInitializer__(pos, text, ref initializer);
      if (end < 0)
        end = __GENERATED_PEG__RULE__stackallocInitializer__(pos, text, ref initializer);
      if (end < 0)
        end = __GENERATED_PEG__RULE__propertyInitializer__(pos, text, ref initializer);
      if (end < 0)
        end = __GENERATED_PEG__RULE__expressionInitializer__(pos, text, ref initializer);

      __GENERATED_PEG__Memeoize_Pos__variableInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__variableInitializer__ = end;
      if (end >= 0)
      {
        result = initializer;
        // The location is rewritten from the chosen node's own StartPos and EndPos. This relies on
        // initializer being non-null whenever end is non-negative.
        result.Location = new Location(_parsingSource, initializer.StartPos, initializer.EndPos);
        __GENERATED_PEG__Memeoize_Res__variableInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___variableInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___variableInitializer__ = pos;
      }
      return end;
    }



    //propertyInitializer = identifier "=" s (complexInitializer / expressionInitializer);
    private int __GENERATED_PEG__RULE__propertyInitializer__(int pos, string text, ref VariableInitializer result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__propertyInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__propertyInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__propertyInitializer__;
        return __GENERATED_PEG__Memeoize_End__propertyInitializer__;
      }

      Identifier identifier = null;
      NToken assign = default(NToken);
      VariableInitializer value = null;
      // end stays -1 unless identifier, '=', whitespace and a value all match in sequence.
      int end = -1;

      int identifierEnd = __GENERATED_PEG__RULE__identifier__(pos, text, ref identifier);
      if (identifierEnd >= 0)
      {
        // As in variableDeclarator, '=' must follow the identifier with no whitespace skipped by
        // this rule.
        int assignEnd = identifierEnd < text.Length && text[identifierEnd] == '=' ? identifierEnd + 1 : -1;
        if (assignEnd >= 0)
        {
          assign = new NToken(identifierEnd, assignEnd);
          int spaceEnd = __GENERATED_PEG__RULE__s__(assignEnd, text);
          if (spaceEnd >= 0)
          {
            // Only a brace list or an expression may follow; stackalloc is not an alternative
            // here. The brace list is tried first.
            end = __GENERATED_PEG__RULE__complexInitializer__(spaceEnd, text, ref value);
            if (end < 0)
              end = __GENERATED_PEG__RULE__expressionInitializer__(spaceEnd, text, ref value);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__propertyInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__propertyInitializer__ = end;
      if (end >= 0)
      {
        result = propertyInitializer(identifier, assign, value);
        // The span ends at value.EndPos, which is taken from the value node rather than from end.
        result.Location = new Location(_parsingSource, identifier.StartPos, value.EndPos);
        __GENERATED_PEG__Memeoize_Res__propertyInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___propertyInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___propertyInitializer__ = pos;
      }
      return end;
    }



    //expressionInitializer = expression;
    private int __GENERATED_PEG__RULE__expressionInitializer__(int pos, string text, ref VariableInitializer result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__expressionInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__expressionInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__expressionInitializer__;
        return __GENERATED_PEG__Memeoize_End__expressionInitializer__;
      }

      Expr expression = null;
      // The rule only wraps expression. It matches exactly where expression matches and consumes
      // the same text.
      int end = __GENERATED_PEG__RULE__expression__(pos, text, ref expression);

      __GENERATED_PEG__Memeoize_Pos__expressionInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__expressionInitializer__ = end;
      if (end >= 0)
      {
        // The node is built around the parsed expression, and its location copies the expression's
        // start and end.
        result = expressionInitializer(expression);
        result.Location = new Location(_parsingSource, expression.StartPos, expression.EndPos);
        __GENERATED_PEG__Memeoize_Res__expressionInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___expressionInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___expressionInitializer__ = pos;
      }
      return end;
    }



    //stackallocInitializer = "stackalloc" S anyType "[" s expression "]" s;
    private int __GENERATED_PEG__RULE__stackallocInitializer__(int pos, string text, ref VariableInitializer result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__stackallocInitializer__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__stackallocInitializer__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__stackallocInitializer__;
        return __GENERATED_PEG__Memeoize_End__stackallocInitializer__;
      }

      NToken keyword = default(NToken);
      Expr anyType = null;
      NToken openBracket = default(NToken);
      Expr expression = null;
      NToken closeBracket = default(NToken);
      int end = -1;

      // The ten keyword characters are compared one by one. The length guard comes first, so no
      // index passes the end of the text; for example, at pos 3 the text needs at least 13
      // characters.
      int keywordEnd = pos + 10 <= text.Length
        && text[pos + 0] == 's' && text[pos + 1] == 't' && text[pos + 2] == 'a' && text[pos + 3] == 'c' && text[pos + 4] == 'k'
        && text[pos + 5] == 'a' && text[pos + 6] == 'l' && text[pos + 7] == 'l' && text[pos + 8] == 'o' && text[pos + 9] == 'c'
        ? pos + 10 : -1;
      if (keywordEnd >= 0)
      {
        keyword = new NToken(pos, keywordEnd);
        // The keyword must be followed by a match of rule S, which is a different rule from s. If
        // S fails, the rule fails.
        int spaceEnd = __GENERATED_PEG__RULE__S__(keywordEnd, text);
        if (spaceEnd >= 0)
        {
          int typeEnd = __GENERATED_PEG__RULE__anyType__(spaceEnd, text, ref anyType);
          if (typeEnd >= 0)
          {
            // '[' must be at exactly typeEnd, and ']' must be at exactly expressionEnd. Any
            // whitespace before them is left to anyType and expression.
            int openEnd = typeEnd < text.Length && text[typeEnd] == '[' ? typeEnd + 1 : -1;
            if (openEnd >= 0)
            {
              openBracket = new NToken(typeEnd, openEnd);
              int afterOpen = __GENERATED_PEG__RULE__s__(openEnd, text);
              if (afterOpen >= 0)
              {
                int expressionEnd = __GENERATED_PEG__RULE__expression__(afterOpen, text, ref expression);
                if (expressionEnd >= 0)
                {
                  int closeEnd = expressionEnd < text.Length && text[expressionEnd] == ']' ? expressionEnd + 1 : -1;
                  if (closeEnd >= 0)
                  {
                    closeBracket = new NToken(expressionEnd, closeEnd);
                    // end includes whitespace after ']', while the location below stops at
                    // closeBracket.EndPos.
                    end = __GENERATED_PEG__RULE__s__(closeEnd, text);
                  }
                }
              }
            }
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__stackallocInitializer__ = pos;
      __GENERATED_PEG__Memeoize_End__stackallocInitializer__ = end;
      if (end >= 0)
      {
        // All five parts are set when end is non-negative, because each one is assigned only after
        // its step matched.
        result = stackallocInitializer(keyword, anyType, openBracket, expression, closeBracket);
        result.Location = new Location(_parsingSource, keyword.StartPos, closeBracket.EndPos);
        __GENERATED_PEG__Memeoize_Res__stackallocInitializer__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___stackallocInitializer__ < pos)
      {
        __GENERATED_PEG__MaxRollback___stackallocInitializer__ = pos;
      }
      return end;
    }



    //localVariableType = localVariableType_var / localVariableType_any;
    private int __GENERATED_PEG__RULE__localVariableType__(int pos, string text, ref option<Expr> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__localVariableType__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localVariableType__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localVariableType__;
        return __GENERATED_PEG__Memeoize_End__localVariableType__;
      }

      option<Expr> variableType = null;
      // The "var" form is tried first. If "var" followed by S does not match, anyType is tried at
      // the same position.
      int end = __GENERATED_PEG__RULE__localVariableType_var__(pos, text, ref variableType);
      if (end < 0)
        end = __GENERATED_PEG__RULE__localVariableType_any__(pos, text, ref variableType);

      __GENERATED_PEG__Memeoize_Pos__localVariableType__ = pos;
      __GENERATED_PEG__Memeoize_End__localVariableType__ = end;
      if (end >= 0)
      {
        // result is an option<Expr> from whichever alternative matched. This rule builds no node
        // of its own and sets no Location.
        result = variableType;
        __GENERATED_PEG__Memeoize_Res__localVariableType__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localVariableType__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localVariableType__ = pos;
      }
      return end;
    }



    //-localVariableType_any  = anyType;
    private int __GENERATED_PEG__RULE__localVariableType_any__(int pos, string text, ref option<Expr> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__localVariableType_any__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localVariableType_any__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localVariableType_any__;
        return __GENERATED_PEG__Memeoize_End__localVariableType_any__;
      }

      Expr anyType = null;
      // anyType parses the type, and localVariableType_any wraps the resulting Expr into the
      // option<Expr> result.
      int end = __GENERATED_PEG__RULE__anyType__(pos, text, ref anyType);

      __GENERATED_PEG__Memeoize_Pos__localVariableType_any__ = pos;
      __GENERATED_PEG__Memeoize_End__localVariableType_any__ = end;
      if (end >= 0)
      {
        result = localVariableType_any(anyType);
        __GENERATED_PEG__Memeoize_Res__localVariableType_any__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localVariableType_any__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localVariableType_any__ = pos;
      }
      return end;
    }



    //localVariableType_var   = "var" S;
    private int __GENERATED_PEG__RULE__localVariableType_var__(int pos, string text, ref option<Expr> result)
    {
      if (__GENERATED_PEG__Memeoize_Pos__localVariableType_var__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__localVariableType_var__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__localVariableType_var__;
        return __GENERATED_PEG__Memeoize_End__localVariableType_var__;
      }

      NToken keyword = default(NToken);
      // The three characters are checked after a length guard. keyword is built only when they
      // match.
      int keywordEnd = pos + 3 <= text.Length && text[pos + 0] == 'v' && text[pos + 1] == 'a' && text[pos + 2] == 'r'
        ? pos + 3 : -1;
      if (keywordEnd >= 0)
        keyword = new NToken(pos, keywordEnd);
      // When "var" is missing, end is -1 without calling S. When "var" is present, the rule
      // succeeds only if S also matches after it.
      int end = keywordEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(keywordEnd, text);

      __GENERATED_PEG__Memeoize_Pos__localVariableType_var__ = pos;
      __GENERATED_PEG__Memeoize_End__localVariableType_var__ = end;
      if (end >= 0)
      {
        // The builder receives only the keyword token. No type expression is parsed for this form.
        result = localVariableType_var(keyword);
        __GENERATED_PEG__Memeoize_Res__localVariableType_var__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___localVariableType_var__ < pos)
      {
        __GENERATED_PEG__MaxRollback___localVariableType_var__ = pos;
      }
      return end;
    }



  }
}
