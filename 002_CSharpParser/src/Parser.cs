/*
 * Parses C# type declarations (the choice among class/struct/interface, enum and delegate forms,
 * plus delegates and their generic constraint clauses) with memoized recursive-descent rule
 * methods of the partial Parser. Each method takes a start position and the full text, returns the
 * end of its match or a negative value on failure, and hands the built node back through a ref
 * parameter. Rules call each other in grammar order, feeding the end of one match in as the start
 * of the next. Matched pieces become nodes through same-named builder methods, and each node then
 * gets a Location over the source. Each rule keeps a one-entry cache of its last start position,
 * end and result, and a MaxRollback field holding the furthest position where it failed.
 */
using Nemerle;

using System;
using System.Collections.Generic;
using SCG   = System.Collections.Generic;
using Nemerle.Peg;
using Nemerle.Collections;

namespace CSharpParser
{
    public partial class Parser
    {
        #region Rule parsers
        /// <summary>
        /// Matches a type declaration at pos and wraps it into a NamespaceNode through
        /// namespaceTypeDeclaration. It consumes exactly what typeDeclaration consumes and returns
        /// the same end, or the same negative value on failure.
        /// </summary>
        private int __GENERATED_PEG__RULE__namespaceTypeDeclaration__(int pos, string text, ref NamespaceNode result)
        {
//  namespaceTypeDeclaration : NamespaceNode = typeDeclaration;

            TypeDeclaration typeDeclaration_1 = null;
            // One-entry cache: only the most recent start position is remembered, so a call at any
            // other position reparses and then overwrites the cache. A hit at pos returns the
            // stored end without reading text at all.
            if (__GENERATED_PEG__Memeoize_Pos__namespaceTypeDeclaration__ == pos) 
            {
                // result is written only when the cached outcome was a success. On a cached
                // failure the caller's variable keeps whatever it held, and the negative end tells
                // the caller not to use it.
                if (__GENERATED_PEG__Memeoize_End__namespaceTypeDeclaration__ >= 0) result = __GENERATED_PEG__Memeoize_Res__namespaceTypeDeclaration__;
                return __GENERATED_PEG__Memeoize_End__namespaceTypeDeclaration__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__namespaceTypeDeclaration__End; 
                
                    // The rule body is a single subrule, so that subrule's end, success or
                    // failure, becomes this rule's end.
                    int blockEnd_142 = __GENERATED_PEG__RULE__typeDeclaration__(pos, text, ref typeDeclaration_1);

                    if (blockEnd_142 >= 0) 
                    {
                        result = namespaceTypeDeclaration(typeDeclaration_1);
                        // The Location spans the inner declaration's StartPos to EndPos, so the
                        // wrapper reports the same source range as the type it wraps.
                        result.Location = new Location(_parsingSource, typeDeclaration_1.StartPos, typeDeclaration_1.EndPos);
                        __GENERATED_PEG__RULE__namespaceTypeDeclaration__End = blockEnd_142;
                    }
                    else 
                    {
                        // MaxRollback only grows: it keeps the largest start position at which
                        // this rule has failed. For example, failures at 40 and then at 12 leave
                        // it at 40.
                        if (__GENERATED_PEG__MaxRollback___namespaceTypeDeclaration__ < pos) __GENERATED_PEG__MaxRollback___namespaceTypeDeclaration__ = pos;
                        __GENERATED_PEG__RULE__namespaceTypeDeclaration__End = blockEnd_142;
                    }

                // The cache is written for failures as well as successes, so retrying a failed
                // rule at the same position gives a cheap negative answer.
                __GENERATED_PEG__Memeoize_Pos__namespaceTypeDeclaration__ = pos;
                __GENERATED_PEG__Memeoize_End__namespaceTypeDeclaration__ = __GENERATED_PEG__RULE__namespaceTypeDeclaration__End;
                // The result slot is updated only on success. After a failure it still holds an
                // older node, and the guard on the cached end keeps that node from being handed
                // out.
                if (__GENERATED_PEG__RULE__namespaceTypeDeclaration__End >= 0) __GENERATED_PEG__Memeoize_Res__namespaceTypeDeclaration__ = result;
                return __GENERATED_PEG__RULE__namespaceTypeDeclaration__End;
            }

        }
        
        /// <summary>
        /// Ordered choice among class/struct/interface, enum and delegate declarations. The
        /// alternatives are tried in that order from the same pos, and the first that succeeds
        /// wins; a later alternative is never tried once an earlier one matches.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeDeclaration__(int pos, string text, ref TypeDeclaration result)
        {
//  typeDeclaration : TypeDeclaration = classStructInterfaceDeclaration / enumDeclaration / delegateDeclaration;

            TypeDeclaration TypeDeclarationTypeEnumClassStruct2_1 = null;
            if (__GENERATED_PEG__Memeoize_Pos__typeDeclaration__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__typeDeclaration__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeDeclaration__;
                return __GENERATED_PEG__Memeoize_End__typeDeclaration__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__typeDeclaration__End; 
                
                    int firstEnd_123;
                    // All three alternatives write into the same local. It is read only after one
                    // of them has reported a non-negative end.
                    firstEnd_123 = __GENERATED_PEG__RULE__classStructInterfaceDeclaration__(pos, text, ref TypeDeclarationTypeEnumClassStruct2_1);
                    if (firstEnd_123 >= 0) 
                    {
                        __GENERATED_PEG__RULE__typeDeclaration__End = firstEnd_123;
                    }
                    else 
                    {
                        int secondEnd_127;
                        // Reached only when the class/struct/interface alternative fails; it
                        // starts again from the original pos, not from where that attempt stopped.
                        secondEnd_127 = __GENERATED_PEG__RULE__enumDeclaration__(pos, text, ref TypeDeclarationTypeEnumClassStruct2_1);
                        if (secondEnd_127 >= 0) 
                        {
                            __GENERATED_PEG__RULE__typeDeclaration__End = secondEnd_127;
                        }
                        else 
                        {
                            int delegateDeclarationEnd_131;
                            // Last alternative: its end, success or failure, becomes this rule's
                            // end directly.
                            delegateDeclarationEnd_131 = __GENERATED_PEG__RULE__delegateDeclaration__(pos, text, ref TypeDeclarationTypeEnumClassStruct2_1);
                            __GENERATED_PEG__RULE__typeDeclaration__End = delegateDeclarationEnd_131;
                        }
                    }

                    if (__GENERATED_PEG__RULE__typeDeclaration__End >= 0) 
                    {
                        result = TypeDeclarationTypeEnumClassStruct2_1;
                        // The Location is rebuilt from the chosen node's own StartPos and EndPos,
                        // replacing whatever the alternative set.
                        result.Location = new Location(_parsingSource, TypeDeclarationTypeEnumClassStruct2_1.StartPos, TypeDeclarationTypeEnumClassStruct2_1.EndPos);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___typeDeclaration__ < pos) __GENERATED_PEG__MaxRollback___typeDeclaration__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__typeDeclaration__ = pos;
                __GENERATED_PEG__Memeoize_End__typeDeclaration__ = __GENERATED_PEG__RULE__typeDeclaration__End;
                if (__GENERATED_PEG__RULE__typeDeclaration__End >= 0) __GENERATED_PEG__Memeoize_Res__typeDeclaration__ = result;
                return __GENERATED_PEG__RULE__typeDeclaration__End;
            }

        }
        
        /// <summary>
        /// Matches the sequence attributes? modifiers? "delegate" S anyType identifier
        /// typeParameterList? "(" s formalParameterList? ")" s typeParameterConstraintsClauses?
        /// semicolon, with each step starting where the previous one ended. A failed mandatory step
        /// abandons the rest of the chain and leaves the end at -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__delegateDeclaration__(int pos, string text, ref TypeDeclaration result)
        {
//  delegateDeclaration : TypeDeclaration = attributes? modifiers? "delegate" S anyType identifier typeParameterList? "(" s formalParameterList? ")" s typeParameterConstraintsClauses? semicolon
//  {
//    result = delegateDeclaration($<attributes?>, $<modifiers?>, t, anyType, identifier, $<typeParameterList?>, j, $<formalParameterList?>, m, $<typeParameterConstraintsClauses?>, semicolon);
//    result.Location = Location(_parsingSource, pos, semicolon.EndPos);
//  }
//  ;

            char chr        = '\0';
            // Optional parts are held as option values: Some with the parsed list, or None when
            // the part is absent. This lets the builder tell an omitted part from a present one.
            Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributesOpt_2 = null;
            Nemerle.Core.option<Nemerle.Core.list<Modifier>> modifiersOpt_3 = null;
            // The tokens t, j, m and semicolon record the exact spans of the delegate keyword, the
            // opening parenthesis, the closing parenthesis and the semicolon, and all four are
            // passed to the builder.
            NToken _G_nt_1 = default(NToken);
            NToken t_1      = _G_nt_1;
            Expr anyType_1 = null;
            Identifier identifier_1 = null;
            Nemerle.Core.option<Nemerle.Core.list<TypeParameter>> typeParameterListOpt_4 = null;
            NToken _G_nt_2 = default(NToken);
            NToken j_1      = _G_nt_2;
            Nemerle.Core.option<Nemerle.Core.list<FormalParameter>> formalParameterListOpt_2 = null;
            NToken _G_nt_3 = default(NToken);
            NToken m_1      = _G_nt_3;
            Nemerle.Core.option<Nemerle.Core.list<TypeParameterConstraintClause>> typeParameterConstraintsClausesOpt_2 = null;
            NToken _G_nt_4 = default(NToken);
            NToken semicolon_3 = _G_nt_4;
            // A cache hit at the same pos skips the whole chain, including the optional attribute
            // and modifier attempts.
            if (__GENERATED_PEG__Memeoize_Pos__delegateDeclaration__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__delegateDeclaration__ >= 0) result = __GENERATED_PEG__Memeoize_Res__delegateDeclaration__;
                return __GENERATED_PEG__Memeoize_End__delegateDeclaration__;
            }
            else 
            {
                // Starts at -1, so a failure at any step in the nested chain falls through as a
                // rule failure with no extra assignment.
                int __GENERATED_PEG__RULE__delegateDeclaration__End = -1; 
                
                    int opt_65;
                    
                        Nemerle.Core.list<CustomAttribute> attributes_1 = null;
                        // An optional part never fails. On no match it becomes None and the
                        // position stays where it was, so opt_65 is always pos or beyond.
                        int blockEnd_69 = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributes_1);
                        if (blockEnd_69 >= 0) 
                        {
                            attributesOpt_2 = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributes_1);
                            opt_65 = blockEnd_69;
                        }
                        else
                        {
                            attributesOpt_2 = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
                            opt_65 = pos;
                        }

                    if (opt_65 >= 0) 
                    {
                        int opt_67;
                        
                            Nemerle.Core.list<Modifier> modifiers_1 = null;
                            // Modifiers are tried where the attributes ended, or at pos when there
                            // were no attributes.
                            int blockEnd_71 = __GENERATED_PEG__RULE__modifiers__(opt_65, text, ref modifiers_1);
                            if (blockEnd_71 >= 0) 
                            {
                                modifiersOpt_3 = new Nemerle.Core.option<Nemerle.Core.list<Modifier>>.Some(modifiers_1);
                                opt_67 = blockEnd_71;
                            }
                            else
                            {
                                modifiersOpt_3 = Nemerle.Core.option<Nemerle.Core.list<Modifier>>.None._N_constant_object;
                                opt_67 = opt_65;
                            }

                        if (opt_67 >= 0) 
                        {
                            int blockEnd_79 = -1;
                            // The length check guarantees eight characters remain before the
                            // exact, case-sensitive ordinal comparison. For example, with
                            // "delegate" starting at 5, the keyword ends at 13.
                            if (text.Length - opt_67 >= "delegate".Length && string.CompareOrdinal(text, opt_67, "delegate", 0, "delegate".Length) == 0)
                                blockEnd_79 = opt_67 + "delegate".Length;

                            if (blockEnd_79 >= 0) 
                            {
                                // This token covers only the keyword itself, not anything S
                                // matches after it.
                                t_1 = new NToken(opt_67, blockEnd_79);

                                // The keyword must be followed by a successful S match; the return
                                // type is then parsed from where S ended.
                                int blockEnd_85 = __GENERATED_PEG__RULE__S__(blockEnd_79, text);
                                if (blockEnd_85 >= 0) 
                                {
                                    int blockEnd_87 = __GENERATED_PEG__RULE__anyType__(blockEnd_85, text, ref anyType_1);
                                    if (blockEnd_87 >= 0) 
                                    {
                                        // The identifier follows the type directly, so the return
                                        // type comes first and the delegate's name second.
                                        int blockEnd_89 = __GENERATED_PEG__RULE__identifier__(blockEnd_87, text, ref identifier_1);
                                        if (blockEnd_89 >= 0) 
                                        {
                                            int opt_91;
                                            
                                                Nemerle.Core.list<TypeParameter> typeParameterList_1 = null;
                                                // Optional type parameter list between the name and
                                                // "(". None leaves the position right after the
                                                // identifier.
                                                int blockEnd_95 = __GENERATED_PEG__RULE__typeParameterList__(blockEnd_89, text, ref typeParameterList_1);
                                                if (blockEnd_95 >= 0) 
                                                {
                                                    typeParameterListOpt_4 = new Nemerle.Core.option<Nemerle.Core.list<TypeParameter>>.Some(typeParameterList_1);
                                                    opt_91 = blockEnd_95;
                                                }
                                                else
                                                {
                                                    typeParameterListOpt_4 = Nemerle.Core.option<Nemerle.Core.list<TypeParameter>>.None._N_constant_object;
                                                    opt_91 = blockEnd_89;
                                                }

                                            if (opt_91 >= 0) 
                                            {
                                                int blockEnd_101 = -1;
                                                // Bounds check before indexing: at the end of text
                                                // the parenthesis simply fails to match instead of
                                                // reading past the string.
                                                if (opt_91 < text.Length) 
                                                { 
                                                    chr = text[opt_91];
                                                    if (chr == '(') 
                                                        blockEnd_101 = opt_91 + 1;
                                                }

                                                if (blockEnd_101 >= 0) 
                                                {
                                                    // j records the one-character span of "(", for
                                                    // example (20,21) for a parenthesis at 20.
                                                    j_1 = new NToken(opt_91, blockEnd_101);

                                                    int blockEnd_105 = __GENERATED_PEG__RULE__s__(blockEnd_101, text);
                                                    if (blockEnd_105 >= 0) 
                                                    {
                                                        int opt_107;
                                                        
                                                            Nemerle.Core.list<FormalParameter> formalParameterList_1 = null;
                                                            // When no formal parameters match, for example with
                                                            // empty parentheses, this is None and the position
                                                            // stays where s ended after "(".
                                                            int blockEnd_111 = __GENERATED_PEG__RULE__formalParameterList__(blockEnd_105, text, ref formalParameterList_1);
                                                            if (blockEnd_111 >= 0) 
                                                            {
                                                                formalParameterListOpt_2 = new Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.Some(formalParameterList_1);
                                                                opt_107 = blockEnd_111;
                                                            }
                                                            else
                                                            {
                                                                formalParameterListOpt_2 = Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.None._N_constant_object;
                                                                opt_107 = blockEnd_105;
                                                            }

                                                        if (opt_107 >= 0) 
                                                        {
                                                            int blockEnd_117 = -1;
                                                            if (opt_107 < text.Length) 
                                                            { 
                                                                chr = text[opt_107];
                                                                if (chr == ')') 
                                                                    blockEnd_117 = opt_107 + 1;
                                                            }

                                                            if (blockEnd_117 >= 0) 
                                                            {
                                                                // m records the one-character span of ")".
                                                                m_1 = new NToken(opt_107, blockEnd_117);

                                                                int blockEnd_121 = __GENERATED_PEG__RULE__s__(blockEnd_117, text);
                                                                if (blockEnd_121 >= 0) 
                                                                {
                                                                    int opt_123;
                                                                    
                                                                        Nemerle.Core.list<TypeParameterConstraintClause> typeParameterConstraintsClauses_1 = null;
                                                                        // Constraint clauses are optional and sit between
                                                                        // ")" plus s and the semicolon. With None, the
                                                                        // semicolon is tried right where s ended.
                                                                        int blockEnd_127 = __GENERATED_PEG__RULE__typeParameterConstraintsClauses__(blockEnd_121, text, ref typeParameterConstraintsClauses_1);
                                                                        if (blockEnd_127 >= 0) 
                                                                        {
                                                                            typeParameterConstraintsClausesOpt_2 = new Nemerle.Core.option<Nemerle.Core.list<TypeParameterConstraintClause>>.Some(typeParameterConstraintsClauses_1);
                                                                            opt_123 = blockEnd_127;
                                                                        }
                                                                        else
                                                                        {
                                                                            typeParameterConstraintsClausesOpt_2 = Nemerle.Core.option<Nemerle.Core.list<TypeParameterConstraintClause>>.None._N_constant_object;
                                                                            opt_123 = blockEnd_121;
                                                                        }

                                                                    // The semicolon rule is the last step, so its end,
                                                                    // including what it matches after ";", becomes the
                                                                    // delegate's end.
                                                                    if (opt_123 >= 0) 
                                                                        __GENERATED_PEG__RULE__delegateDeclaration__End = __GENERATED_PEG__RULE__semicolon__(opt_123, text, ref semicolon_3);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (__GENERATED_PEG__RULE__delegateDeclaration__End >= 0) 
                    {
                        // The builder receives every captured piece in grammar order, with the
                        // optional ones wrapped as Some or None.
                        result = delegateDeclaration(attributesOpt_2, modifiersOpt_3, t_1, anyType_1, identifier_1, typeParameterListOpt_4, j_1, formalParameterListOpt_2, m_1, typeParameterConstraintsClausesOpt_2, semicolon_3);
                        // The Location runs from the rule's start, which includes any attributes
                        // and modifiers, to the semicolon token's end. What s matched after ";"
                        // counts in the returned end but not in the Location.
                        result.Location = new Location(_parsingSource, pos, semicolon_3.EndPos);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___delegateDeclaration__ < pos) __GENERATED_PEG__MaxRollback___delegateDeclaration__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__delegateDeclaration__ = pos;
                __GENERATED_PEG__Memeoize_End__delegateDeclaration__ = __GENERATED_PEG__RULE__delegateDeclaration__End;
                if (__GENERATED_PEG__RULE__delegateDeclaration__End >= 0) __GENERATED_PEG__Memeoize_Res__delegateDeclaration__ = result;
                return __GENERATED_PEG__RULE__delegateDeclaration__End;
            }

        }
        
        /// <summary>
        /// Matches ";" followed by s. The returned end includes what s matched, while the token
        /// handed back covers only the ";" character.
        /// </summary>
        private int __GENERATED_PEG__RULE__semicolon__(int pos, string text, ref Nemerle.Peg.NToken result)
        {
//  semicolon : NToken = ";" s;

            char chr        = '\0';
            NToken _G_nt_1 = default(NToken);
            NToken s_5 = _G_nt_1;
            if (__GENERATED_PEG__Memeoize_Pos__semicolon__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__semicolon__ >= 0) result = __GENERATED_PEG__Memeoize_Res__semicolon__;
                return __GENERATED_PEG__Memeoize_End__semicolon__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__semicolon__End = -1; 
                
                    int litEnd_29 = -1;
                    // Bounds check: at the end of text there is no ";" and the rule fails.
                    if (pos < text.Length) 
                    { 
                        chr = text[pos];
                        if (chr == ';') 
                            litEnd_29 = pos + 1;
                    }

                    if (litEnd_29 >= 0) 
                    {
                        // For example, a ";" at 30 gives the token (30,31), while the rule's end
                        // is whatever s returns from 31.
                        s_5 = new NToken(pos, litEnd_29);
                        __GENERATED_PEG__RULE__semicolon__End = __GENERATED_PEG__RULE__s__(litEnd_29, text);
                    }

                    if (__GENERATED_PEG__RULE__semicolon__End >= 0) 
                    {
                        // result is assigned only when s also succeeds. A ";" followed by a
                        // failing s leaves result unchanged and the rule failed.
                        result = s_5;
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___semicolon__ < pos) __GENERATED_PEG__MaxRollback___semicolon__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__semicolon__ = pos;
                __GENERATED_PEG__Memeoize_End__semicolon__ = __GENERATED_PEG__RULE__semicolon__End;
                if (__GENERATED_PEG__RULE__semicolon__End >= 0) __GENERATED_PEG__Memeoize_Res__semicolon__ = result;
                return __GENERATED_PEG__RULE__semicolon__End;
            }

        }
        
        /// <summary>
        /// One or more constraint clauses in a row, each starting where the previous one ended. The
        /// collected List is turned into the returned list by typeParameterConstraintsClauses.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeParameterConstraintsClauses__(int pos, string text, ref Nemerle.Core.list<TypeParameterConstraintClause> result)
        {
//  typeParameterConstraintsClauses : list[TypeParameterConstraintClause] = typeParameterConstraintsClause+
//  {
//    result = typeParameterConstraintsClauses(constraints);
//  }
//  ;

            System.Collections.Generic.List < TypeParameterConstraintClause > _GenRepColl = null;
            if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClauses__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__typeParameterConstraintsClauses__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClauses__;
                return __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClauses__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__typeParameterConstraintsClauses__End; 
                
                    // A fresh List is made on every uncached call, so one parse never appends to
                    // another parse's collection.
                    _GenRepColl = new System.Collections.Generic.List < TypeParameterConstraintClause >();
                
                    int _current_pos = pos;
                    TypeParameterConstraintClause new_last_element = null;
                    int _count = 0;
                    while (true)
                    {
                        // The loop stops at the first clause that fails. That attempt consumes
                        // nothing, so _current_pos stays at the end of the last good clause.
                        int __GENERATED_PEG__RULE__typeParameterConstraintsClause__End = __GENERATED_PEG__RULE__typeParameterConstraintsClause__(_current_pos, text, ref new_last_element);
                        if (__GENERATED_PEG__RULE__typeParameterConstraintsClause__End < 0)
                            break;

                        // Each successful call fills new_last_element, and it is added to the list
                        // before the next iteration reuses the variable.
                        _GenRepColl.Add(new_last_element);
                        _current_pos = __GENERATED_PEG__RULE__typeParameterConstraintsClause__End;
                        _count = _count + 1;
                    }

                    // The + requires at least one clause, so zero matches fail with -1 even though
                    // the loop itself cannot fail. For example, clauses ending at 40 and 62 give
                    // an end of 62, and no clause gives -1.
                    if (_count > 0) 
                        __GENERATED_PEG__RULE__typeParameterConstraintsClauses__End = _current_pos;
                    else 
                        __GENERATED_PEG__RULE__typeParameterConstraintsClauses__End = -1;

                    if (__GENERATED_PEG__RULE__typeParameterConstraintsClauses__End >= 0) 
                    {
                        // The builder converts the collected List into the list type this rule
                        // returns.
                        result = typeParameterConstraintsClauses(_GenRepColl);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___typeParameterConstraintsClauses__ < pos) __GENERATED_PEG__MaxRollback___typeParameterConstraintsClauses__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClauses__ = pos;
                __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClauses__ = __GENERATED_PEG__RULE__typeParameterConstraintsClauses__End;
                if (__GENERATED_PEG__RULE__typeParameterConstraintsClauses__End >= 0) __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClauses__ = result;
                return __GENERATED_PEG__RULE__typeParameterConstraintsClauses__End;
            }

        }
        
        /// <summary>
        /// Matches "where" S identifier ":" s typeParameterConstraints, where the identifier names
        /// the type parameter being constrained.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeParameterConstraintsClause__(int pos, string text, ref TypeParameterConstraintClause result)
        {
//  typeParameterConstraintsClause : TypeParameterConstraintClause = "where" S identifier ":" s typeParameterConstraints
//  {
//    result = typeParameterConstraintsClause(t, identifier, ws, typeParameterConstraints);
//    result.Location = Location(_parsingSource, t.StartPos, end);
//  }
//  ;

            char chr        = '\0';
            NToken _G_nt_1 = default(NToken);
            NToken t_2      = _G_nt_1;
            Identifier identifier_2 = null;
            NToken _G_nt_2 = default(NToken);
            NToken ws_1     = _G_nt_2;
            Nemerle.Core.list<TypeParameterConstraint> typeParameterConstraints_1 = null;
            if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClause__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__typeParameterConstraintsClause__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClause__;
                return __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClause__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__typeParameterConstraintsClause__End = -1; 
                
                    int blockEnd_164 = -1;
                    // Exact, case-sensitive match of the five characters, guarded by a length
                    // check; the keyword ends at pos + 5.
                    if (text.Length - pos >= "where".Length && string.CompareOrdinal(text, pos, "where", 0, "where".Length) == 0)
                        blockEnd_164 = pos + "where".Length;

                    if (blockEnd_164 >= 0) 
                    {
                        // t spans only "where" and later provides the start of the clause's
                        // Location.
                        t_2 = new NToken(pos, blockEnd_164);

                        int blockEnd_170 = __GENERATED_PEG__RULE__S__(blockEnd_164, text);
                        if (blockEnd_170 >= 0) 
                        {
                            int blockEnd_172 = __GENERATED_PEG__RULE__identifier__(blockEnd_170, text, ref identifier_2);
                            if (blockEnd_172 >= 0) 
                            {
                                // Bounds check before indexing, so the ":" simply fails to match
                                // at the end of text.
                                int blockEnd_176 = -1;
                                if (blockEnd_172 < text.Length) 
                                { 
                                    chr = text[blockEnd_172];
                                    if (chr == ':') 
                                        blockEnd_176 = blockEnd_172 + 1;
                                }

                                if (blockEnd_176 >= 0) 
                                {
                                    // ws records the one-character span of ":" and is passed to
                                    // the builder.
                                    ws_1 = new NToken(blockEnd_172, blockEnd_176);

                                    int blockEnd_180 = __GENERATED_PEG__RULE__s__(blockEnd_176, text);
                                    // The constraint list is the final step, so its end is the
                                    // clause's end.
                                    if (blockEnd_180 >= 0) 
                                        __GENERATED_PEG__RULE__typeParameterConstraintsClause__End = __GENERATED_PEG__RULE__typeParameterConstraints__(blockEnd_180, text, ref typeParameterConstraints_1);
                                }
                            }
                        }
                    }

                    if (__GENERATED_PEG__RULE__typeParameterConstraintsClause__End >= 0) 
                    {
                        result = typeParameterConstraintsClause(t_2, identifier_2, ws_1, typeParameterConstraints_1);
                        // The Location runs from the "where" keyword to the clause end, so it
                        // includes whatever the last constraint consumed.
                        result.Location = new Location(_parsingSource, t_2.StartPos, __GENERATED_PEG__RULE__typeParameterConstraintsClause__End);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___typeParameterConstraintsClause__ < pos) __GENERATED_PEG__MaxRollback___typeParameterConstraintsClause__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__typeParameterConstraintsClause__ = pos;
                __GENERATED_PEG__Memeoize_End__typeParameterConstraintsClause__ = __GENERATED_PEG__RULE__typeParameterConstraintsClause__End;
                if (__GENERATED_PEG__RULE__typeParameterConstraintsClause__End >= 0) __GENERATED_PEG__Memeoize_Res__typeParameterConstraintsClause__ = result;
                return __GENERATED_PEG__RULE__typeParameterConstraintsClause__End;
            }

        }
        
        /// <summary>
        /// A comma-separated list of one or more constraints. The first is required; the loop then
        /// keeps taking "," s constraint groups for as long as all three parts match.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeParameterConstraints__(int pos, string text, ref Nemerle.Core.list<TypeParameterConstraint> result)
        {
//  typeParameterConstraints : list[TypeParameterConstraint] = first:typeParameterConstraint rest:("," s typeParameterConstraint)*
//  {
//    result = typeParameterConstraints(first, rest);
//  }
//  ;

            char chr        = '\0';
            TypeParameterConstraint first_1 = null;
            System.Collections.Generic.List < Nemerle.Builtins.Tuple < Nemerle.Peg.NToken, TypeParameterConstraint > > rest      = null;
            if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraints__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__typeParameterConstraints__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraints__;
                return __GENERATED_PEG__Memeoize_End__typeParameterConstraints__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__typeParameterConstraints__End; 
                
                    // Without a first constraint the whole rule fails, and rest is never created.
                    int blockEnd_151 = __GENERATED_PEG__RULE__typeParameterConstraint__(pos, text, ref first_1);
                
                    if (blockEnd_151 >= 0) 
                    {
                        // rest holds each extra constraint paired with the token of the comma
                        // before it. It stays empty when only one constraint is present.
                        rest = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, TypeParameterConstraint>>();
                        // j_2 and constraint_2 are reused on each iteration, and each pair is
                        // built from their current values right after a full match.
                        NToken j_2 = default(NToken);
                        TypeParameterConstraint constraint_2 = null;
                    
                        int _current_pos = blockEnd_151;
                        while (true)
                        {
                            int litEnd_31 = -1;
                            if (_current_pos < text.Length) 
                            { 
                                chr = text[_current_pos];
                                if (chr == ',') 
                                    litEnd_31 = _current_pos + 1;
                            }

                            int blockEnd_165 = -1;
                            // A group counts only if the comma, s and the constraint all match;
                            // otherwise blockEnd_165 stays -1.
                            if (litEnd_31 >= 0) 
                            {
                                j_2 = new NToken(_current_pos, litEnd_31);

                                int blockEnd_175 = __GENERATED_PEG__RULE__s__(litEnd_31, text);
                                if (blockEnd_175 >= 0) 
                                    blockEnd_165 = __GENERATED_PEG__RULE__typeParameterConstraint__(blockEnd_175, text, ref constraint_2);
                            }

                            // On a partial group, such as a trailing comma with no constraint
                            // after it, the loop exits with _current_pos still before the comma.
                            // The comma is left for the caller rather than consumed.
                            if (blockEnd_165 < 0) 
                                break;

                            rest.Add(new Nemerle.Builtins.Tuple < Nemerle.Peg.NToken, TypeParameterConstraint >(j_2, constraint_2));
                            _current_pos = blockEnd_165;
                        }

                        // The repeated part cannot fail, so the rule succeeds with the end of the
                        // last complete group.
                        __GENERATED_PEG__RULE__typeParameterConstraints__End = _current_pos;
                    }
                    else 
                    {
                        __GENERATED_PEG__RULE__typeParameterConstraints__End = -1;
                    }

                    if (__GENERATED_PEG__RULE__typeParameterConstraints__End >= 0) 
                    {
                        // The builder combines first and the rest pairs into the returned list.
                        result = typeParameterConstraints(first_1, rest);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___typeParameterConstraints__ < pos) __GENERATED_PEG__MaxRollback___typeParameterConstraints__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__typeParameterConstraints__ = pos;
                __GENERATED_PEG__Memeoize_End__typeParameterConstraints__ = __GENERATED_PEG__RULE__typeParameterConstraints__End;
                if (__GENERATED_PEG__RULE__typeParameterConstraints__End >= 0) __GENERATED_PEG__Memeoize_Res__typeParameterConstraints__ = result;
                return __GENERATED_PEG__RULE__typeParameterConstraints__End;
            }

        }
        
        /// <summary>
        /// Ordered choice from the same pos: typeParameterConstraint_ctor first, then the
        /// class/struct keyword form, then a general type. The keyword form gets its chance at
        /// "class" or "struct" text before anyType does.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeParameterConstraint__(int pos, string text, ref TypeParameterConstraint result)
        {
//  typeParameterConstraint : TypeParameterConstraint = typeParameterConstraint_ctor / typeParameterConstraint_type / typeParameterConstraint_base;

            TypeParameterConstraint _G_TypeParameterConstraintbasector_2    = null;
            if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint__;
                return __GENERATED_PEG__Memeoize_End__typeParameterConstraint__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__typeParameterConstraint__End; 
                
                    int firstEnd_138;
                    // Every alternative writes the same local, which is read only after one of
                    // them has succeeded.
                    firstEnd_138 = __GENERATED_PEG__RULE__typeParameterConstraint_ctor__(pos, text, ref _G_TypeParameterConstraintbasector_2);
                    if (firstEnd_138 >= 0) 
                    {
                        __GENERATED_PEG__RULE__typeParameterConstraint__End = firstEnd_138;
                    }
                    else 
                    {
                        int secondEnd_140;
                        secondEnd_140 = __GENERATED_PEG__RULE__typeParameterConstraint_type__(pos, text, ref _G_TypeParameterConstraintbasector_2);
                        if (secondEnd_140 >= 0) 
                        {
                            __GENERATED_PEG__RULE__typeParameterConstraint__End = secondEnd_140;
                        }
                        else 
                        {
                            int typeParameterConstraint_baseEnd_142;
                            // The last alternative's end, success or failure, becomes this rule's
                            // end directly.
                            typeParameterConstraint_baseEnd_142 = __GENERATED_PEG__RULE__typeParameterConstraint_base__(pos, text, ref _G_TypeParameterConstraintbasector_2);
                            __GENERATED_PEG__RULE__typeParameterConstraint__End = typeParameterConstraint_baseEnd_142;
                        }
                    }

                    if (__GENERATED_PEG__RULE__typeParameterConstraint__End >= 0) 
                    {
                        result = _G_TypeParameterConstraintbasector_2;
                        // The Location is reset from the chosen node's own StartPos and EndPos.
                        result.Location = new Nemerle.Peg.Location(_parsingSource, _G_TypeParameterConstraintbasector_2.StartPos, _G_TypeParameterConstraintbasector_2.EndPos);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___typeParameterConstraint__ < pos) __GENERATED_PEG__MaxRollback___typeParameterConstraint__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint__ = pos;
                __GENERATED_PEG__Memeoize_End__typeParameterConstraint__ = __GENERATED_PEG__RULE__typeParameterConstraint__End;
                if (__GENERATED_PEG__RULE__typeParameterConstraint__End >= 0) __GENERATED_PEG__Memeoize_Res__typeParameterConstraint__ = result;
                return __GENERATED_PEG__RULE__typeParameterConstraint__End;
            }

        }
        
        /// <summary>
        /// Wraps any type accepted by anyType as a constraint. As the last alternative of
        /// typeParameterConstraint, it is reached only when the other two fail.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeParameterConstraint_base__(int pos, string text, ref TypeParameterConstraint result)
        {
//  typeParameterConstraint_base : TypeParameterConstraint = anyType
//  {
//    result = typeParameterConstraint_base(anyType);
//  }
//  ;

            Expr anyType_2 = null;
            if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_base__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint_base__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_base__;
                return __GENERATED_PEG__Memeoize_End__typeParameterConstraint_base__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__typeParameterConstraint_base__End; 
                
                    // The rule's end is anyType's end, unchanged.
                    __GENERATED_PEG__RULE__typeParameterConstraint_base__End = __GENERATED_PEG__RULE__anyType__(pos, text, ref anyType_2);

                    if (__GENERATED_PEG__RULE__typeParameterConstraint_base__End >= 0) 
                    {
                        result = typeParameterConstraint_base(anyType_2);
                        // The Location covers exactly the type expression's span.
                        result.Location = new Nemerle.Peg.Location(_parsingSource, anyType_2.StartPos, anyType_2.EndPos);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___typeParameterConstraint_base__ < pos) __GENERATED_PEG__MaxRollback___typeParameterConstraint_base__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_base__ = pos;
                __GENERATED_PEG__Memeoize_End__typeParameterConstraint_base__ = __GENERATED_PEG__RULE__typeParameterConstraint_base__End;
                if (__GENERATED_PEG__RULE__typeParameterConstraint_base__End >= 0) __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_base__ = result;
                return __GENERATED_PEG__RULE__typeParameterConstraint_base__End;
            }

        }
        
        /// <summary>
        /// Matches the keyword "class" or "struct" followed by S. The node and its Location cover
        /// only the keyword, while the returned end includes what S matched.
        /// </summary>
        private int __GENERATED_PEG__RULE__typeParameterConstraint_type__(int pos, string text, ref TypeParameterConstraint result)
        {
//  typeParameterConstraint_type : TypeParameterConstraint = t:("class" / "struct") S
//  {
//    result = typeParameterConstraint_type(t);
//    result.Location = Location(_parsingSource, t.StartPos, t.EndPos);
//  }
//  ;

            char chr        = '\0';
            NToken t_3      = default(NToken);
            if (__GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_type__ == pos) 
            {
                if (__GENERATED_PEG__Memeoize_End__typeParameterConstraint_type__ >= 0) result = __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_type__;
                return __GENERATED_PEG__Memeoize_End__typeParameterConstraint_type__;
            }
            else 
            {
                int __GENERATED_PEG__RULE__typeParameterConstraint_type__End = -1; 
                
                    // The first character picks which keyword to compare, so at most one
                    // CompareOrdinal runs. Any other first character, or pos at the end of text,
                    // leaves litEnd_35 at -1.
                    int litEnd_35 = -1;
                    if (pos < text.Length) 
                    {
                        chr = text[pos];
                        if (chr == 'c') 
                        {
                            // For example, "class" at 50 ends at 55.
                            if (text.Length - pos >= "class".Length && string.CompareOrdinal(text, pos, "class", 0, "class".Length) == 0)
                                litEnd_35 = pos + "class".Length;
                        }
                        else if (chr == 's') 
                        {
                            // For example, "struct" at 50 ends at 56; the length check keeps a
                            // shorter tail from being compared.
                            if (text.Length - pos >= "struct".Length && string.CompareOrdinal(text, pos, "struct", 0, "struct".Length) == 0)
                                litEnd_35 = pos + "struct".Length;
                        }
                    }

                    if (litEnd_35 >= 0) 
                    {
                        // t_3 spans the keyword alone.
                        t_3 = new NToken(pos, litEnd_35);
                        // The keyword counts only if S also matches from its end, and S's end
                        // becomes the rule's end.
                        __GENERATED_PEG__RULE__typeParameterConstraint_type__End = __GENERATED_PEG__RULE__S__(litEnd_35, text);
                    }

                    if (__GENERATED_PEG__RULE__typeParameterConstraint_type__End >= 0) 
                    {
                        result = typeParameterConstraint_type(t_3);
                        result.Location = new Location(_parsingSource, t_3.StartPos, t_3.EndPos);
                    }
                    else 
                    {
                        if (__GENERATED_PEG__MaxRollback___typeParameterConstraint_type__ < pos) __GENERATED_PEG__MaxRollback___typeParameterConstraint_type__ = pos;
                    }

                __GENERATED_PEG__Memeoize_Pos__typeParameterConstraint_type__ = pos;
                __GENERATED_PEG__Memeoize_End__typeParameterConstraint_type__ = __GENERATED_PEG__RULE__typeParameterConstraint_type__End;
                if (__GENERATED_PEG__RULE__typeParameterConstraint_type__End >= 0) __GENERATED_PEG__Memeoize_Res__typeParameterConstraint_type__ = result;
                return __GENERATED_PEG__RULE__typeParameterConstraint_type__End;
            }

        }
        #endregion
    }
}
