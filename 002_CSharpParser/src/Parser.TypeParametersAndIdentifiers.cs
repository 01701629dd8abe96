/*
 * Parses C# parameter modifiers, type parameter lists, variance annotations and identifiers by
 * recursive descent over a string. Each rule takes a start position and returns the end of its
 * match, or -1 on failure. typeParameterList calls typeParameter for each element; typeParameter
 * tries attributes and varianceAnnotation as optional prefixes and then requires identifier.
 * identifier rejects keywords, takes an optional '@' and hands off to identifierBody, which tries
 * the normal body before the escaped one. Each rule keeps a one-entry cache in its Memeoize
 * fields, and most rules stamp a Location built from the shared _parsingSource.
 */
namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Last successful value of each rule, returned on a cache hit. A failure leaves this field
    /// unchanged, so it is read only when the matching Memeoize_End is non-negative.
    /// </summary>
    private FormalParameterModifier __GENERATED_PEG__Memeoize_Res__parameterModifier__ = null;
    private Nemerle.Core.list<TypeParameter> __GENERATED_PEG__Memeoize_Res__typeParameterList__ = null;
    private TypeParameter __GENERATED_PEG__Memeoize_Res__typeParameter__ = null;
    private TypeParameterVariance __GENERATED_PEG__Memeoize_Res__varianceAnnotation__ = null;
    private Identifier __GENERATED_PEG__Memeoize_Res__identifier__ = null;
    private Nemerle.Peg.VToken<string> __GENERATED_PEG__Memeoize_Res__identifierBody__ = null;
    private Nemerle.Peg.VToken<string> __GENERATED_PEG__Memeoize_Res__escapedIdentifierBody__ = null;
    private Nemerle.Peg.VToken<string> __GENERATED_PEG__Memeoize_Res__escapedIdentifierPartCharacter__ = null;
    
    /// <summary>
    /// Source snapshot passed into every Location built here, so all locations in this file refer
    /// to the same parsed text.
    /// </summary>
    private Nemerle.Peg.SourceSnapshot _parsingSource;

    /// <summary>
    /// Start position of the most recent call to the rule. A later call at the same position is
    /// answered from the cache instead of parsing again.
    /// </summary>
    private int __GENERATED_PEG__Memeoize_Pos__parameterModifier__;
    /// <summary>
    /// End position stored for Memeoize_Pos: the match end, or -1 if that attempt failed. This is
    /// returned on a cache hit as it stands.
    /// </summary>
    private int __GENERATED_PEG__Memeoize_End__parameterModifier__ = 0;
    /// <summary>
    /// Highest start position at which the rule has failed; it is only ever raised, never lowered.
    /// </summary>
    private int __GENERATED_PEG__MaxRollback___parameterModifier__;
    private int __GENERATED_PEG__Memeoize_Pos__typeParameterList__;
    private int __GENERATED_PEG__Memeoize_End__typeParameterList__ = 0;
    private int __GENERATED_PEG__MaxRollback___typeParameterList__;
    private int __GENERATED_PEG__Memeoize_Pos__typeParameter__;
    private int __GENERATED_PEG__Memeoize_End__typeParameter__ = 0;
    private int __GENERATED_PEG__MaxRollback___typeParameter__;
    private int __GENERATED_PEG__Memeoize_Pos__varianceAnnotation__;
    private int __GENERATED_PEG__Memeoize_End__varianceAnnotation__ = 0;
    private int __GENERATED_PEG__MaxRollback___varianceAnnotation__;
    private int __GENERATED_PEG__Memeoize_Pos__identifier__;
    private int __GENERATED_PEG__Memeoize_End__identifier__ = 0;
    private int __GENERATED_PEG__MaxRollback___identifier__;
    private int __GENERATED_PEG__Memeoize_Pos__identifierBody__;
    private int __GENERATED_PEG__Memeoize_End__identifierBody__ = 0;
    private int __GENERATED_PEG__MaxRollback___identifierBody__;
    private int __GENERATED_PEG__Memeoize_Pos__escapedIdentifierBody__;
    private int __GENERATED_PEG__Memeoize_End__escapedIdentifierBody__ = 0;
    private int __GENERATED_PEG__MaxRollback___escapedIdentifierBody__;
    private int __GENERATED_PEG__Memeoize_Pos__escapedIdentifierPartCharacter__;
    private int __GENERATED_PEG__Memeoize_End__escapedIdentifierPartCharacter__ = 0;
    private int __GENERATED_PEG__MaxRollback___escapedIdentifierPartCharacter__;

    /// <summary>
    /// Matches one of the words out, params, ref or this, followed by the S rule. It returns the
    /// position after S, builds the value from the word's token and sets a Location that covers
    /// only the word.
    /// </summary>
    private int __GENERATED_PEG__RULE__parameterModifier__(int pos, string text, ref FormalParameterModifier result) 
      {
        int __GENERATED_PEG__RetPosition;
        // Cache hit at the same start position: the stored end is returned, and result is assigned
        // only if that earlier attempt succeeded.
        if (__GENERATED_PEG__Memeoize_Pos__parameterModifier__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__parameterModifier__ >= 0) result = __GENERATED_PEG__Memeoize_Res__parameterModifier__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__parameterModifier__;
        }
        else
        {
          Nemerle.Peg.NToken m__;
          m__ = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken m_ = m__;

          {
            int __GENERATED_PEG__Alt1;
            // Each length check makes sure the whole word fits before pos, so a partial word at
            // the very end of text never matches. Alternatives are tried in order and the first
            // match wins; for "ref int", "out" and "params" fail, "ref" gives Alt1 = 3 and the
            // token spans 0 to 3.
            if (pos + 3 <= text.Length && string.CompareOrdinal(text, pos, "out", 0, 3) == 0)
              __GENERATED_PEG__Alt1 = pos + 3;
            else if (pos + 6 <= text.Length && string.CompareOrdinal(text, pos, "params", 0, 6) == 0)
              __GENERATED_PEG__Alt1 = pos + 6;
            else if (pos + 3 <= text.Length && string.CompareOrdinal(text, pos, "ref", 0, 3) == 0)
              __GENERATED_PEG__Alt1 = pos + 3;
            else if (pos + 4 <= text.Length && string.CompareOrdinal(text, pos, "this", 0, 4) == 0)
              __GENERATED_PEG__Alt1 = pos + 4;
            else
              __GENERATED_PEG__Alt1 = -1;
            
            if (__GENERATED_PEG__Alt1 >= 0)
            {
              m_ = new Nemerle.Peg.NToken(pos, __GENERATED_PEG__Alt1);
            }
            
            int __GENERATED_PEG__Seq;
            // The word alone is not enough: if S fails after it, the whole rule fails, and that
            // failure is cached for pos.
            if (__GENERATED_PEG__Alt1 < 0) 
              __GENERATED_PEG__Seq = -1;
            else
              __GENERATED_PEG__Seq = __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Alt1, text);
            
            // The cache is written on both success and failure, so the next call at this pos
            // repeats this outcome.
            __GENERATED_PEG__Memeoize_Pos__parameterModifier__ = pos;
            __GENERATED_PEG__Memeoize_End__parameterModifier__ = __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Seq >= 0) 
            {
              result = parameterModifier(m_);
              
              // The Location uses the word token's bounds, so anything S consumed after the word
              // is left out.
              result.Location = new Nemerle.Peg.Location(_parsingSource, m_.StartPos, m_.EndPos);
              __GENERATED_PEG__Memeoize_Res__parameterModifier__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___parameterModifier__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___parameterModifier__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Seq;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }

    /// <summary>
    /// Matches '&lt;' s typeParameter (',' s typeParameter)* '&gt;' s and returns the position
    /// after the final s. The first parameter and the list of (comma token, parameter) pairs go to
    /// typeParameterList as separate arguments. Unlike the other rules here, no Location is set on
    /// the result.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeParameterList__(int pos, string text, ref Nemerle.Core.list<TypeParameter> result) 
      {
        int __GENERATED_PEG__RetPosition;
        if (__GENERATED_PEG__Memeoize_Pos__typeParameterList__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__typeParameterList__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameterList__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__typeParameterList__;
        }
        else
        {
          Nemerle.Peg.NToken l__;
          l__ = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken l_ = l__;
          // These locals are filled as the sequence advances and are only used when the whole
          // sequence succeeds. On failure they may hold partial values.
          TypeParameter head;
          head = null;
          System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,TypeParameter>>  tail;
          tail = null;
          Nemerle.Peg.NToken comma;
          comma = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken comma_ = comma;
          TypeParameter par;
          par = null;
          Nemerle.Peg.NToken r__;
          r__ = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken r_ = r__;

          {
            int __GENERATED_PEG__Seq = -1;
            if (pos < text.Length && text[pos] == '<')
            {
              l_ = new Nemerle.Peg.NToken(pos, pos + 1);
              
              int __GENERATED_PEG__Call1;
              __GENERATED_PEG__Call1 = __GENERATED_PEG__RULE__s__(pos + 1, text);
              
              if (__GENERATED_PEG__Call1 >= 0)
              {
                int __GENERATED_PEG__Call2;
                __GENERATED_PEG__Call2 = __GENERATED_PEG__RULE__typeParameter__(__GENERATED_PEG__Call1, text, ref head);
                
                if (__GENERATED_PEG__Call2 >= 0)
                {
                  // The tail list is created only once the first parameter has matched. It
                  // collects each further comma-separated parameter in source order.
                  tail = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,TypeParameter>> ();
                  int __GENERATED_PEG__Rep1;
                  __GENERATED_PEG__Rep1 = __GENERATED_PEG__Call2;
                  while (true)
                  {
                    // One loop iteration tries ", s typeParameter" starting at Rep1. Seq2 stays -1
                    // unless all three parts match.
                    int __GENERATED_PEG__Seq2 = -1;
                    if (__GENERATED_PEG__Rep1 < text.Length && text[__GENERATED_PEG__Rep1] == ',')
                    {
                      comma_ = new Nemerle.Peg.NToken(__GENERATED_PEG__Rep1, __GENERATED_PEG__Rep1 + 1);
                      
                      int __GENERATED_PEG__Call3;
                      __GENERATED_PEG__Call3 = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Rep1 + 1, text);
                      
                      if (__GENERATED_PEG__Call3 >= 0)
                      {
                        __GENERATED_PEG__Seq2 = __GENERATED_PEG__RULE__typeParameter__(__GENERATED_PEG__Call3, text, ref par);
                      }
                    }
                    
                    // If the comma matched but no parameter follows, the loop stops with Rep1
                    // still before that comma. The '>' check below then sees ',' and the whole
                    // list fails.
                    if (__GENERATED_PEG__Seq2 < 0)
                      break;
                    
                    // A new tuple is added each time, so later iterations overwriting comma_ and
                    // par do not change entries already stored.
                    tail.Add(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,TypeParameter> (comma_, par));
                    __GENERATED_PEG__Rep1 = __GENERATED_PEG__Seq2;
                  }
                  
                  // For "<T, U>", head covers T, one tuple holds the comma and U, and Rep1 lands
                  // on '>'. Seq then becomes the end returned by s after it.
                  if (__GENERATED_PEG__Rep1 < text.Length && text[__GENERATED_PEG__Rep1] == '>')
                  {
                    r_ = new Nemerle.Peg.NToken(__GENERATED_PEG__Rep1, __GENERATED_PEG__Rep1 + 1);
                    __GENERATED_PEG__Seq = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Rep1 + 1, text);
                  }
                }
              }
            }
            
            // typeParameter's one-entry cache was overwritten by each element parsed above, so
            // only the last element's position stays cached.
            __GENERATED_PEG__Memeoize_Pos__typeParameterList__ = pos;
            __GENERATED_PEG__Memeoize_End__typeParameterList__ = __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Seq >= 0) 
            {
              result = typeParameterList(l_, head, tail, r_);
              
              __GENERATED_PEG__Memeoize_Res__typeParameterList__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___typeParameterList__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___typeParameterList__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Seq;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }

    /// <summary>
    /// Matches an optional attributes section, an optional variance annotation and a required
    /// identifier, in that order. Absent optional parts are passed to typeParameter as None. The
    /// Location runs from pos, so it includes any attributes, up to name.EndPos.
    /// </summary>
    private int __GENERATED_PEG__RULE__typeParameter__(int pos, string text, ref TypeParameter result) 
      {
        int __GENERATED_PEG__RetPosition;
        if (__GENERATED_PEG__Memeoize_Pos__typeParameter__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__typeParameter__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameter__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__typeParameter__;
        }
        else
        {
          Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>  attributes;
          attributes = null;
          Nemerle.Core.option< TypeParameterVariance>  variance;
          variance = null;
          Identifier name;
          name = null;

          {
            Nemerle.Core.list<CustomAttribute>  __GENERATED_PEG__Val1;
            __GENERATED_PEG__Val1 = null;
            int __GENERATED_PEG__Opt1;
            __GENERATED_PEG__Opt1 = __GENERATED_PEG__RULE__attributes__(pos, text, ref __GENERATED_PEG__Val1);
            // When attributes fail, the position falls back to pos and None is stored. Opt1 is
            // therefore never negative after this step, and the check below never fails the
            // sequence.
            if (__GENERATED_PEG__Opt1 >= 0)
            {
              attributes = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(__GENERATED_PEG__Val1);
            }
            else
            {
              __GENERATED_PEG__Opt1 = pos;
              attributes = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
            }
            
            
            int __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Opt1 < 0) 
              __GENERATED_PEG__Seq = -1;
            else
            {
              TypeParameterVariance  __GENERATED_PEG__Val2;
              __GENERATED_PEG__Val2 = null;
              int __GENERATED_PEG__Opt2;
              __GENERATED_PEG__Opt2 = __GENERATED_PEG__RULE__varianceAnnotation__(__GENERATED_PEG__Opt1, text, ref __GENERATED_PEG__Val2);
              // Same fallback for the variance part: on failure, parsing continues from Opt1 with
              // None. For "out T", variance matches "out" plus S, and identifier starts at T.
              if (__GENERATED_PEG__Opt2 >= 0)
              {
                variance = new Nemerle.Core.option<TypeParameterVariance>.Some(__GENERATED_PEG__Val2);
              }
              else
              {
                __GENERATED_PEG__Opt2 = __GENERATED_PEG__Opt1;
                variance = Nemerle.Core.option<TypeParameterVariance>.None._N_constant_object;
              }
              
              
              int __GENERATED_PEG__Seq1;
              if (__GENERATED_PEG__Opt2 < 0) 
                __GENERATED_PEG__Seq1 = -1;
              else
                __GENERATED_PEG__Seq1 = __GENERATED_PEG__RULE__identifier__(__GENERATED_PEG__Opt2, text, ref name);
              
              __GENERATED_PEG__Seq = __GENERATED_PEG__Seq1;
            }
            
            __GENERATED_PEG__Memeoize_Pos__typeParameter__ = pos;
            __GENERATED_PEG__Memeoize_End__typeParameter__ = __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Seq >= 0) 
            {
              result = typeParameter(attributes, variance, name);
              
              result.Location = new Nemerle.Peg.Location(_parsingSource, pos, name.EndPos);
              __GENERATED_PEG__Memeoize_Res__typeParameter__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___typeParameter__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___typeParameter__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Seq;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }

    /// <summary>
    /// Matches "in" or "out" followed by the S rule. The value and its Location come from the word
    /// token alone.
    /// </summary>
    private int __GENERATED_PEG__RULE__varianceAnnotation__(int pos, string text, ref TypeParameterVariance result) 
      {
        int __GENERATED_PEG__RetPosition;
        if (__GENERATED_PEG__Memeoize_Pos__varianceAnnotation__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__varianceAnnotation__ >= 0) result = __GENERATED_PEG__Memeoize_Res__varianceAnnotation__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__varianceAnnotation__;
        }
        else
        {
          Nemerle.Peg.NToken m__;
          m__ = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken m_ = m__;

          {
            int __GENERATED_PEG__Alt1;
            // Alternatives are tried in order. "in" and "out" share no prefix, so the order does
            // not change which word matches.
            if (pos + 2 <= text.Length && string.CompareOrdinal(text, pos, "in", 0, 2) == 0)
              __GENERATED_PEG__Alt1 = pos + 2;
            else if (pos + 3 <= text.Length && string.CompareOrdinal(text, pos, "out", 0, 3) == 0)
              __GENERATED_PEG__Alt1 = pos + 3;
            else
              __GENERATED_PEG__Alt1 = -1;
            
            if (__GENERATED_PEG__Alt1 >= 0)
            {
              m_ = new Nemerle.Peg.NToken(pos, __GENERATED_PEG__Alt1);
            }
            
            int __GENERATED_PEG__Seq;
            // A matched word with no successful S after it fails the rule.
            if (__GENERATED_PEG__Alt1 < 0) 
              __GENERATED_PEG__Seq = -1;
            else
              __GENERATED_PEG__Seq = __GENERATED_PEG__RULE__S__(__GENERATED_PEG__Alt1, text);
            
            __GENERATED_PEG__Memeoize_Pos__varianceAnnotation__ = pos;
            __GENERATED_PEG__Memeoize_End__varianceAnnotation__ = __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Seq >= 0) 
            {
              result = varianceAnnotation(m_);
              
              result.Location = new Nemerle.Peg.Location(_parsingSource, m_.StartPos, m_.EndPos);
              __GENERATED_PEG__Memeoize_Res__varianceAnnotation__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___varianceAnnotation__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___varianceAnnotation__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Seq;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }

    /// <summary>
    /// Fails at once if the keyword rule matches at pos. Otherwise it takes an optional '@', an
    /// identifierBody and then s. The Location runs from pos to the body's end, so anything s
    /// consumed is left out.
    /// </summary>
    private int __GENERATED_PEG__RULE__identifier__(int pos, string text, ref Identifier result) 
      {
        int __GENERATED_PEG__RetPosition;
        if (__GENERATED_PEG__Memeoize_Pos__identifier__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__identifier__ >= 0) result = __GENERATED_PEG__Memeoize_Res__identifier__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__identifier__;
        }
        else
        {
          Nemerle.Peg.NToken at__;
          at__ = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken at_ = at__;
          Nemerle.Peg.VToken<string> body;
          body = null;

          {
            int __GENERATED_PEG__Call1;
            __GENERATED_PEG__Call1 = __GENERATED_PEG__RULE__keyword__(pos, text);
            
            int __GENERATED_PEG__Seq;
            // The keyword check is a lookahead only: it decides whether to continue, and its end
            // position is discarded.
            if (__GENERATED_PEG__Call1 >= 0) 
              __GENERATED_PEG__Seq = -1;
            else
            {
              int __GENERATED_PEG__Opt1 = pos;
              // The '@' is optional, so Opt1 stays at pos when it is absent. at_ is then an empty
              // token from pos to pos, which still gives the Location its start.
              if (pos < text.Length && text[pos] == '@')
                __GENERATED_PEG__Opt1 = pos + 1;
              
              // For "@x", at_ spans 0 to 1 and identifierBody starts at 1. For "x", at_ spans 0 to
              // 0 and the body starts at 0.
              at_ = new Nemerle.Peg.NToken(pos, __GENERATED_PEG__Opt1);
              
              int __GENERATED_PEG__Call2;
              __GENERATED_PEG__Call2 = __GENERATED_PEG__RULE__identifierBody__(__GENERATED_PEG__Opt1, text, ref body);
              
              if (__GENERATED_PEG__Call2 >= 0)
                __GENERATED_PEG__Seq = __GENERATED_PEG__RULE__s__(__GENERATED_PEG__Call2, text);
              else
                __GENERATED_PEG__Seq = -1;
            }
            
            __GENERATED_PEG__Memeoize_Pos__identifier__ = pos;
            __GENERATED_PEG__Memeoize_End__identifier__ = __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Seq >= 0) 
            {
              result = identifier(at_, body);
              
              result.Location = new Nemerle.Peg.Location(_parsingSource, at_.StartPos, ((Nemerle.Peg.Located)body).EndPos);
              __GENERATED_PEG__Memeoize_Res__identifier__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___identifier__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___identifier__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Seq;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }

    /// <summary>
    /// Tries normalIdentifierBody first and falls back to the escaped body only if that fails.
    /// Either branch writes its value into normal, and the result's Location is reset to that
    /// value's own start and end.
    /// </summary>
    private int __GENERATED_PEG__RULE__identifierBody__(int pos, string text, ref Nemerle.Peg.VToken<string> result) 
      {
        int __GENERATED_PEG__RetPosition;
        if (__GENERATED_PEG__Memeoize_Pos__identifierBody__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__identifierBody__ >= 0) result = __GENERATED_PEG__Memeoize_Res__identifierBody__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__identifierBody__;
        }
        else
        {
          Nemerle.Peg.VToken<string> normal;
          normal = null;

          {
            int __GENERATED_PEG__Alt1;
            __GENERATED_PEG__Alt1 = __GENERATED_PEG__RULE__normalIdentifierBody__(pos, text, ref normal);
            
            if (__GENERATED_PEG__Alt1 < 0)
            {
              // The escaped path calls the two-argument escapedIdentifierBody as a check first. It
              // then calls the three-argument rule at the same position to get the value and end.
              int __GENERATED_PEG__Call2;
              __GENERATED_PEG__Call2 = __GENERATED_PEG__RULE__escapedIdentifierBody__(pos, text);
              
              if (__GENERATED_PEG__Call2 < 0) 
                __GENERATED_PEG__Alt1 = -1;
              else
                __GENERATED_PEG__Alt1 = __GENERATED_PEG__RULE__escapedIdentifierBody__(pos, text, ref normal);
            }
            
            __GENERATED_PEG__Memeoize_Pos__identifierBody__ = pos;
            __GENERATED_PEG__Memeoize_End__identifierBody__ = __GENERATED_PEG__Alt1;
            if (__GENERATED_PEG__Alt1 >= 0) 
            {
              result = normal;
              
              ((Nemerle.Peg.Located)result).Location = new Nemerle.Peg.Location(_parsingSource, ((Nemerle.Peg.Located)normal).StartPos, ((Nemerle.Peg.Located)normal).EndPos);
              __GENERATED_PEG__Memeoize_Res__identifierBody__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___identifierBody__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___identifierBody__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Alt1;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }

    /// <summary>
    /// Matches a head that is a unicode escape sequence or an escaped identifier start character,
    /// then any number of unicode escape sequences or escaped identifier part characters. It
    /// returns the position after the last one matched, with no trailing rule. The Location spans
    /// from the head's start to that end.
    /// </summary>
    private int __GENERATED_PEG__RULE__escapedIdentifierBody__(int pos, string text, ref Nemerle.Peg.VToken<string> result) 
      {
        int __GENERATED_PEG__RetPosition;
        if (__GENERATED_PEG__Memeoize_Pos__escapedIdentifierBody__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__escapedIdentifierBody__ >= 0) result = __GENERATED_PEG__Memeoize_Res__escapedIdentifierBody__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__escapedIdentifierBody__;
        }
        else
        {
          Nemerle.Peg.VToken<string> head;
          head = null;
          System.Collections.Generic.List<Nemerle.Peg.VToken<string>> tail;
          tail = null;
          Nemerle.Peg.VToken<string> tailElem;
          tailElem = null;

          {
            int __GENERATED_PEG__Alt1;
            // Unicode escape sequences are tried before plain characters, both for the head and
            // for each tail element.
            __GENERATED_PEG__Alt1 = __GENERATED_PEG__RULE__unicodeEscapeSequence__(pos, text, ref head);
            
            if (__GENERATED_PEG__Alt1 < 0)
              __GENERATED_PEG__Alt1 = __GENERATED_PEG__RULE__escapedIdentifierStartCharacter__(pos, text, ref head);
            
            int __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Alt1 < 0) 
              __GENERATED_PEG__Seq = -1;
            else
            {
              tail = new System.Collections.Generic.List<Nemerle.Peg.VToken<string>> ();
              int __GENERATED_PEG__Rep2;
              __GENERATED_PEG__Rep2 = __GENERATED_PEG__Alt1;
              // The loop stops at the first position where neither alternative matches. A head
              // with no tail still succeeds, with an empty tail list.
              while (true)
              {
                int __GENERATED_PEG__Alt2;
                __GENERATED_PEG__Alt2 = __GENERATED_PEG__RULE__unicodeEscapeSequence__(__GENERATED_PEG__Rep2, text, ref tailElem);
                
                if (__GENERATED_PEG__Alt2 < 0)
                  __GENERATED_PEG__Alt2 = __GENERATED_PEG__RULE__escapedIdentifierPartCharacter__(__GENERATED_PEG__Rep2, text, ref tailElem);
                
                if (__GENERATED_PEG__Alt2 < 0)
                  break;
                
                // tailElem is reused by every iteration, and each value is added to the list
                // before the next iteration overwrites it.
                tail.Add(tailElem);
                __GENERATED_PEG__Rep2 = __GENERATED_PEG__Alt2;
              }
              
              __GENERATED_PEG__Seq = __GENERATED_PEG__Rep2;
            }
            
            __GENERATED_PEG__Memeoize_Pos__escapedIdentifierBody__ = pos;
            __GENERATED_PEG__Memeoize_End__escapedIdentifierBody__ = __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Seq >= 0) 
            {
              result = escapedIdentifierBody(head, tail);
              
              ((Nemerle.Peg.Located)result).Location = new Nemerle.Peg.Location(_parsingSource, ((Nemerle.Peg.Located)head).StartPos, __GENERATED_PEG__Seq);
              __GENERATED_PEG__Memeoize_Res__escapedIdentifierBody__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___escapedIdentifierBody__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___escapedIdentifierBody__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Seq;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }

    /// <summary>
    /// Runs the identifierPartCharacters rule at pos and wraps the matched span as a token. That
    /// token is given to escapedIdentifierPartCharacter, and the result's Location matches the
    /// token's bounds.
    /// </summary>
    private int __GENERATED_PEG__RULE__escapedIdentifierPartCharacter__(int pos, string text, ref Nemerle.Peg.VToken<string> result) 
      {
        int __GENERATED_PEG__RetPosition;
        if (__GENERATED_PEG__Memeoize_Pos__escapedIdentifierPartCharacter__ == pos)
        {
          if (__GENERATED_PEG__Memeoize_End__escapedIdentifierPartCharacter__ >= 0) result = __GENERATED_PEG__Memeoize_Res__escapedIdentifierPartCharacter__;
          __GENERATED_PEG__RetPosition = __GENERATED_PEG__Memeoize_End__escapedIdentifierPartCharacter__;
        }
        else
        {
          Nemerle.Peg.NToken m__;
          m__ = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken m_ = m__;

          {
            int __GENERATED_PEG__Seq;
            __GENERATED_PEG__Seq = __GENERATED_PEG__RULE__identifierPartCharacters__(pos, text);
            
            // The token is built only on success; on failure m_ keeps its default value and is not
            // used.
            if (__GENERATED_PEG__Seq >= 0) 
            {
              m_ = new Nemerle.Peg.NToken(pos, __GENERATED_PEG__Seq);
            }
            
            __GENERATED_PEG__Memeoize_Pos__escapedIdentifierPartCharacter__ = pos;
            __GENERATED_PEG__Memeoize_End__escapedIdentifierPartCharacter__ = __GENERATED_PEG__Seq;
            if (__GENERATED_PEG__Seq >= 0) 
            {
              result = escapedIdentifierPartCharacter(m_);
              
              ((Nemerle.Peg.Located)result).Location = new Nemerle.Peg.Location(_parsingSource, m_.StartPos, m_.EndPos);
              __GENERATED_PEG__Memeoize_Res__escapedIdentifierPartCharacter__ = result;
            } 
            else if (__GENERATED_PEG__MaxRollback___escapedIdentifierPartCharacter__ < pos) 
            {
              __GENERATED_PEG__MaxRollback___escapedIdentifierPartCharacter__ = pos;
            }
            
            __GENERATED_PEG__RetPosition = __GENERATED_PEG__Seq;
          }
        }
        return __GENERATED_PEG__RetPosition;
      }
  }
}
