/*
 * Recognizes three rules of a PEG-style grammar over a string: a using clause, a name clause and a
 * double-quoted identifier. Each rule method takes a start position and returns the end of its
 * match, or -1 on failure, and passes its value out through a ref parameter built by the action
 * method of the same name (using_mach, name, comma_identifier) from the tokens it captured. Each
 * rule keeps its last start position, end and value in its own fields, so a repeated call at the
 * same position returns the stored outcome without scanning again. On failure, each rule also
 * raises its MaxRollback field to the largest start position where it failed. The name rule tries
 * identifier_string first and falls back to comma_identifier, and all three call the s rule
 * between and after their parts.
 */
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 642
namespace Nemerle.Statechart {
    
    public partial class FsmParser {
        /// <summary>
        /// Value from the last successful using_mach match; it is read only when the cached
        /// position equals the requested one and the cached end is not negative.
        /// </summary>
        StateNode  __GENERATED_PEG__Memeoize_Res__using_mach__;
        StateNode  __GENERATED_PEG__Memeoize_Res__name__;
        string  __GENERATED_PEG__Memeoize_Res__comma_identifier__;
        /// <summary>
        /// Matches the literal "using", then s, then a fully_qualified name into module_name, then
        /// ';' and a trailing s; the end of that final s is the rule's result.
        /// </summary>
        private int __GENERATED_PEG__RULE__using_mach__(int pos, string text, ref StateNode result) { char chr = '\0'; unchecked {
            Nemerle.Peg.NToken usingKeyword = default(Nemerle.Peg.NToken);
            NameIdentifier module_name = null;
            Nemerle.Peg.NToken file_name = default(Nemerle.Peg.NToken);
        
            // On a cache hit the stored end is returned; a cached failure returns -1 and leaves
            // result untouched.
            if (__GENERATED_PEG__Memeoize_Pos__using_mach__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__using_mach__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__using_mach__;
                return __GENERATED_PEG__Memeoize_End__using_mach__;
            }
        
            // The do/while(false) block lets any mismatch break out with def_0 still -1, and each
            // bounds check stops the read before the end of text; only a full match sets def_0.
            // For example, a match at pos 0 sets def_0 to 5.
            int def_0 = - 1;
            int def_1 = pos;
            do {
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'u') {}  // ok
                else break;  // fail
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 's') {}  // ok
                else break;  // fail
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'i') {}  // ok
                else break;  // fail
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'n') {}  // ok
                else break;  // fail
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'g') {}  // ok
                else break;  // fail
                def_0 = def_1;
              } while (false); // end of rule_body

            int def_2 = def_0;
            // usingKeyword spans from pos to just past the keyword.
            if (def_2 >= 0)  // sequence
              usingKeyword = new Nemerle.Peg.NToken(pos, def_2);
            // def_10 stays -1 unless every later part of the sequence succeeds.
            int def_10 = - 1;
            if (def_2 >= 0) {
                int def_3 = def_2; // S
                {
                    int def_4 = __GENERATED_PEG__RULE__s__(def_3, text);
                    if (def_4 >= 0) {
                      // fully_qualified fills module_name through the ref parameter and returns
                      // its end, or -1.
                      int def_5 = __GENERATED_PEG__RULE__fully_qualified__(def_4, text, ref module_name);
                      if (def_5 >= 0) {
                        int def_6 = - 1;
                        int def_7 = def_5;
                        do {
                            if (def_7 >= text.Length) break;  // fail
                            chr = text[def_7]; ++def_7;
                            if (chr == ';') {}  // ok
                            else break;  // fail
                            def_6 = def_7;
                          } while (false); // end of rule_body
        
                        int def_8 = def_6;
                        // file_name is set to the span of the ';' character alone, from def_5 to
                        // def_8.
                        if (def_8 >= 0)
                          file_name = new Nemerle.Peg.NToken(def_5, def_8);
                        int def_9 = def_8;
                        def_10 = def_9 < 0 ? - 1 : __GENERATED_PEG__RULE__s__(def_9, text);  // S
                      }
                    }
                }
            } // end of sequence

            // The cache is written on both success and failure, so a retry at the same position
            // returns without scanning again.
            __GENERATED_PEG__Memeoize_Pos__using_mach__ = pos;
            __GENERATED_PEG__Memeoize_End__using_mach__ = def_10;
            // Only a successful match calls the action and caches its value; a failure only
            // updates the rollback high-water mark.
            if (def_10 >= 0) {
                result = using_mach(usingKeyword, module_name, file_name);
                __GENERATED_PEG__Memeoize_Res__using_mach__ = result;
            } else if (__GENERATED_PEG__MaxRollback___using_mach__ < pos)
                __GENERATED_PEG__MaxRollback___using_mach__ = pos;
            return def_10;}
            
        }
        int  __GENERATED_PEG__MaxRollback___using_mach__;
        
        /// <summary>
        /// Matches "name", s, an optional syntax_delim, then a name as either identifier_string or
        /// a quoted comma_identifier, then s, ';' and a trailing s.
        /// </summary>
        private int __GENERATED_PEG__RULE__name__(int pos, string text, ref StateNode result) { char chr = '\0'; unchecked {
            Nemerle.Peg.NToken nameKeyword = default(Nemerle.Peg.NToken);
            string name_text = null;
            Nemerle.Peg.NToken file_name = default(Nemerle.Peg.NToken);
        
            if (__GENERATED_PEG__Memeoize_Pos__name__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__name__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__name__;
                return __GENERATED_PEG__Memeoize_End__name__;
            }
        
            int def_0 = - 1;
            int def_1 = pos;
            do {
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'n') {}  // ok
                else break;  // fail
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'a') {}  // ok
                else break;  // fail
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'm') {}  // ok
                else break;  // fail
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == 'e') {}  // ok
                else break;  // fail
                def_0 = def_1;
              } while (false); // end of rule_body

            int def_2 = def_0;
            if (def_2 >= 0)  // sequence
              nameKeyword = new Nemerle.Peg.NToken(pos, def_2);
            int def_15 = - 1;
            if (def_2 >= 0) {
                int def_3 = def_2; // S
                {
                    int def_4 = __GENERATED_PEG__RULE__s__(def_3, text);
                    if (def_4 >= 0) {
                      // syntax_delim is optional: when it returns -1, parsing continues from def_4
                      // as if it were absent.
                      int def_5 = __GENERATED_PEG__RULE__syntax_delim__(def_4, text);
                      int def_6 = def_5 < 0 ? def_4 : def_5;
                      if (def_6 >= 0) {
                        {
                            // This is an ordered choice. comma_identifier is tried only when
                            // identifier_string fails, and both write into name_text.
                            int def_7 = 0;
                            int def_8 = __GENERATED_PEG__RULE__identifier_string__(def_6, text, ref name_text);
                            if (def_8 >= 0)
                              def_7 = def_8;
                            else
                              def_7 = __GENERATED_PEG__RULE__comma_identifier__(def_6, text, ref name_text);
                            int def_9 = def_7;
                            if (def_9 >= 0) {
                              int def_10 = __GENERATED_PEG__RULE__s__(def_9, text);
                              if (def_10 >= 0) {
                                int def_11 = - 1;
                                int def_12 = def_10;
                                do {
                                    if (def_12 >= text.Length) break;  // fail
                                    chr = text[def_12]; ++def_12;
                                    if (chr == ';') {}  // ok
                                    else break;  // fail
                                    def_11 = def_12;
                                  } while (false); // end of rule_body
        
                                int def_13 = def_11;
                                if (def_13 >= 0)
                                  file_name = new Nemerle.Peg.NToken(def_10, def_13);
                                int def_14 = def_13;
                                def_15 = def_14 < 0 ? - 1 : __GENERATED_PEG__RULE__s__(def_14, text);
                              }
                            }
                        }
                      }
                    }
                }
            } // end of sequence

            // The cache and rollback bookkeeping follow the same pattern as in using_mach.
            __GENERATED_PEG__Memeoize_Pos__name__ = pos;
            __GENERATED_PEG__Memeoize_End__name__ = def_15;
            if (def_15 >= 0) {
                result = name(nameKeyword, name_text, file_name);
                __GENERATED_PEG__Memeoize_Res__name__ = result;
            } else if (__GENERATED_PEG__MaxRollback___name__ < pos)
                __GENERATED_PEG__MaxRollback___name__ = pos;
            return def_15;}
            
        }
        int  __GENERATED_PEG__MaxRollback___name__;
        
        /// <summary>
        /// Matches '"', one or more characters other than '"', a closing '"' and a trailing s, and
        /// hands the three tokens to comma_identifier. For example, for text "ab" wrapped in quotes
        /// at pos 0: def_2 is 1, the loop stops at index 3 with def_4 = 3, str spans 1..3, the
        /// closing quote gives 4, and s runs from 4.
        /// </summary>
        private int __GENERATED_PEG__RULE__comma_identifier__(int pos, string text, ref string result) { char chr = '\0'; unchecked {
            Nemerle.Peg.NToken openQuote = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken str = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken closeQuote = default(Nemerle.Peg.NToken);
        
            if (__GENERATED_PEG__Memeoize_Pos__comma_identifier__ == pos) {
                if (__GENERATED_PEG__Memeoize_End__comma_identifier__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__comma_identifier__;
                return __GENERATED_PEG__Memeoize_End__comma_identifier__;
            }
        
            int def_0 = - 1;
            int def_1 = pos;
            do {
                if (def_1 >= text.Length) break;  // fail
                chr = text[def_1]; ++def_1;
                if (chr == '"') {}  // ok
                else break;  // fail
                def_0 = def_1;
              } while (false); // end of rule_body

            int def_2 = def_0;
            if (def_2 >= 0)  // sequence
              openQuote = new Nemerle.Peg.NToken(pos, def_2);
            int def_20 = - 1;
            if (def_2 >= 0) {
                int def_3 = def_2; // S
                int def_4 = - 1;
                int def_5 = def_3;
                // def_4 is set only after consuming a character, so an empty quoted string or an
                // opening quote at the end of the text leaves it -1 and the rule fails. An
                // unterminated string consumes to the end, and then the closing-quote check fails.
                while (def_5 < text.Length) { // greedy, at least one
                    chr = text[def_5];
                    if (chr == '"') break;
                    ++def_5;
                    def_4 = def_5;
                }
                if (def_4 >= 0)  // sequence
                  str = new Nemerle.Peg.NToken(def_3, def_4);
                if (def_4 >= 0) {
                    int def_9 = def_4; // S
                    int def_15 = - 1;
                    int def_16 = def_9;
                    do {
                        if (def_16 >= text.Length) break;  // fail
                        chr = text[def_16]; ++def_16;
                        if (chr == '"') {}  // ok
                        else break;  // fail
                        def_15 = def_16;
                      } while (false); // end of rule_body
        
                    // closeQuote spans the single closing '"'; a missing quote makes def_17 -1, so
                    // s is skipped and def_20 stays -1.
                    int def_17 = def_15;
                    if (def_17 >= 0)  // sequence
                      closeQuote = new Nemerle.Peg.NToken(def_9, def_17);
                    int def_18 = def_17; // S
                    def_20 = def_18 < 0 ? - 1 : __GENERATED_PEG__RULE__s__(def_18, text);
                }
            } // end of sequence

            // This is the same cache write as the other rules, keyed only by start position, so
            // one slot per rule holds the most recent attempt.
            __GENERATED_PEG__Memeoize_Pos__comma_identifier__ = pos;
            __GENERATED_PEG__Memeoize_End__comma_identifier__ = def_20;
            if (def_20 >= 0) {
                result = comma_identifier(openQuote, str, closeQuote);
                __GENERATED_PEG__Memeoize_Res__comma_identifier__ = result;
            } else if (__GENERATED_PEG__MaxRollback___comma_identifier__ < pos)
                __GENERATED_PEG__MaxRollback___comma_identifier__ = pos;
            return def_20;}
            
        }
        int  __GENERATED_PEG__MaxRollback___comma_identifier__;
        
        /// <summary>
        /// These are the cached start position and end (-1 for failure) per rule; every rule method
        /// compares the Pos field with its pos argument before doing any scanning.
        /// </summary>
        private int  __GENERATED_PEG__Memeoize_Pos__using_mach__;
        private int  __GENERATED_PEG__Memeoize_End__using_mach__;
        private int  __GENERATED_PEG__Memeoize_Pos__name__;
        private int  __GENERATED_PEG__Memeoize_End__name__;
        private int  __GENERATED_PEG__Memeoize_Pos__comma_identifier__;
        private int  __GENERATED_PEG__Memeoize_End__comma_identifier__;
    }
}
#pragma warning restore 162
#pragma warning restore 219
#pragma warning restore 642
