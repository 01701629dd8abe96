/*
 * Recognizes the C# query clauses from, join, let and where, plus a parenthesis-led form split
 * across three castSuffix alternatives. Each rule takes a start index into text and returns the
 * index just past its match, or -1 when it fails. Rules are chained by passing one rule's result
 * to the next as its start, so a failure at any step makes the whole rule return -1. Keywords and
 * punctuation are matched inline, one char at a time with bounds checks. Whitespace, identifiers,
 * types and expressions are handed to the S, s, identifier, anyType, expression and
 * booleanExpression rules, and where a rule has alternatives the first one that succeeds wins.
 */
namespace CSharpParser
{
    public partial class Parser
    {
        /// <summary>
        /// Matches the typed join form: a type, an identifier, 'in', an expression, 'on', an
        /// expression, 'equals', an expression, then an optional 'into' and an identifier. It
        /// returns the index after the last matched part, or -1. The shared char c is reused by
        /// every inline keyword check in the method.
        /// </summary>
        private int __GENERATED_PEG__RULE__joinClause_2__(int pos, string text)
        {
            char c;
            // The type comes first in this variant. joinClause_1 is the same sequence without it.
            // A negative result from anyType drops to the final else, which returns -1.
            var tmp = __GENERATED_PEG__RULE__anyType__(pos, text);
            if (tmp >= 0)
            {
                var tmp0 = __GENERATED_PEG__RULE__identifier__(tmp, text);
                if (tmp0 >= 0)
                {
                    // The keyword 'in' ('\x0069' then '\x006E') is checked at exactly the index
                    // identifier returned. No whitespace is skipped in this method between the
                    // identifier and the keyword.
                    var cursor = tmp0;
                    // tmp1 stays -1 unless both chars are present. So text that ends after the
                    // 'i', or has any other second char, fails the keyword instead of reading past
                    // the end.
                    var tmp1 = -1;
                    var index = cursor;
                    // The first char is guarded by !(index >= text.Length) and each later char by
                    // index < text.Length. These are the same bound, so no read goes past the end.
                    if (!(index >= text.Length))
                    {
                        c = text[index];
                        index++;
                        if (c == '\x0069')
                        {
                            if (index < text.Length)
                            {
                                c = text[index];
                                index++;
                                if (c == '\x006E')
                                {
                                    tmp1 = index;
                                }
                            }
                        }

                    }

                    // tmp2 is just the keyword result renamed. Any non-negative value is the index
                    // after 'in'.
                    var tmp2 = tmp1;
                    if (tmp2 >= 0)
                    {
                        // S must succeed after 'in'. Its result, not tmp2, is where the source
                        // expression is parsed from.
                        var tmp3 = __GENERATED_PEG__RULE__S__(tmp2, text);
                        if (tmp3 >= 0)
                        {
                            // The first expression is the one the join reads from. Its end
                            // position is where 'on' must start.
                            var tmp4 = __GENERATED_PEG__RULE__expression__(tmp3, text);
                            if (tmp4 >= 0)
                            {
                                // The keyword 'on' ('\x006F' then '\x006E') is matched inline at
                                // the index expression returned, with the same two-step bounds
                                // check as 'in'.
                                var cursor0 = tmp4;
                                var tmp5 = -1;
                                var index0 = cursor0;
                                if (!(index0 >= text.Length))
                                {
                                    c = text[index0];
                                    index0++;
                                    if (c == '\x006F')
                                    {
                                        if (index0 < text.Length)
                                        {
                                            c = text[index0];
                                            index0++;
                                            if (c == '\x006E')
                                            {
                                                tmp5 = index0;
                                            }
                                        }
                                    }

                                }

                                var tmp6 = tmp5;
                                if (tmp6 >= 0)
                                {
                                    // S is required after 'on' as well, before the left side of
                                    // the key comparison.
                                    var tmp7 = __GENERATED_PEG__RULE__S__(tmp6, text);
                                    if (tmp7 >= 0)
                                    {
                                        var tmp8 = __GENERATED_PEG__RULE__expression__(tmp7, text);
                                        if (tmp8 >= 0)
                                        {
                                            // The keyword 'equals' is six chars, each checked in
                                            // order with its own bounds test. tmp9 is set only
                                            // when all six match. For example, text ending after
                                            // 'equa' leaves tmp9 at -1 and the rule fails.
                                            var cursor1 = tmp8;
                                            var tmp9 = -1;
                                            var index1 = cursor1;
                                            if (!(index1 >= text.Length))
                                            {
                                                c = text[index1];
                                                index1++;
                                                if (c == '\x0065')
                                                {
                                                    if (index1 < text.Length)
                                                    {
                                                        c = text[index1];
                                                        index1++;
                                                        if (c == '\x0071')
                                                        {
                                                            if (index1 < text.Length)
                                                            {
                                                                c = text[index1];
                                                                index1++;
                                                                if (c == '\x0075')
                                                                {
                                                                    if (index1 < text.Length)
                                                                    {
                                                                        c = text[index1];
                                                                        index1++;
                                                                        if (c == '\x0061')
                                                                        {
                                                                            if (index1 < text.Length)
                                                                            {
                                                                                c = text[index1];
                                                                                index1++;
                                                                                if (c == '\x006C')
                                                                                {
                                                                                    if (index1 < text.Length)
                                                                                    {
                                                                                        c = text[index1];
                                                                                        index1++;
                                                                                        if (c == '\x0073')
                                                                                        {
                                                                                            tmp9 = index1;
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

                                            var tmp10 = tmp9;
                                            if (tmp10 >= 0)
                                            {
                                                // S after 'equals', then the right-side expression.
                                                // Its end, tmp12, is the fallback result if the
                                                // optional suffix does not match.
                                                var tmp11 = __GENERATED_PEG__RULE__S__(tmp10, text);
                                                if (tmp11 >= 0)
                                                {
                                                    var tmp12 = __GENERATED_PEG__RULE__expression__(tmp11, text);
                                                    if (tmp12 >= 0)
                                                    {
                                                        // Start of the optional 'into' suffix (chars i, n,
                                                        // t, o). tmp13 stays -1 unless all four chars are
                                                        // present at the end of the third expression.
                                                        var cursor2 = tmp12;
                                                        var tmp13 = -1;
                                                        var index2 = cursor2;
                                                        if (!(index2 >= text.Length))
                                                        {
                                                            c = text[index2];
                                                            index2++;
                                                            if (c == '\x0069')
                                                            {
                                                                if (index2 < text.Length)
                                                                {
                                                                    c = text[index2];
                                                                    index2++;
                                                                    if (c == '\x006E')
                                                                    {
                                                                        if (index2 < text.Length)
                                                                        {
                                                                            c = text[index2];
                                                                            index2++;
                                                                            if (c == '\x0074')
                                                                            {
                                                                                if (index2 < text.Length)
                                                                                {
                                                                                    c = text[index2];
                                                                                    index2++;
                                                                                    if (c == '\x006F')
                                                                                    {
                                                                                        tmp13 = index2;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // tmp16 holds the end of the whole suffix. It stays
                                                        // -1 unless 'into', S and identifier all match.
                                                        var tmp14 = tmp13;
                                                        var tmp16 = -1;
                                                        if (tmp14 >= 0)
                                                        {
                                                            var tmp15 = __GENERATED_PEG__RULE__S__(tmp14, text);
                                                            // S and identifier are evaluated only when 'into'
                                                            // matched. If S fails, identifier is skipped and the
                                                            // suffix counts as absent.
                                                            tmp16 = tmp15 >= 0 ? __GENERATED_PEG__RULE__identifier__(tmp15, text) : -1;
                                                        }

                                                        // A partial suffix such as 'into' with no identifier
                                                        // after it is dropped, not treated as an error.
                                                        // Example: the third expression ends at 40 and the
                                                        // text there is not 'into', so tmp13 = -1, tmp16 =
                                                        // -1, and the method returns 40. If ' into g'
                                                        // matched up to 47, it returns 47 instead.
                                                        return tmp16 >= 0 ? tmp16 : tmp12;
                                                    }
                                                    else
                                                    {
                                                        // From here outward, each else returns -1 for one
                                                        // step of the sequence, in reverse order. So a
                                                        // failure at any depth gives the same result with no
                                                        // partial position.
                                                        return -1;
                                                    }
                                                }
                                                else
                                                {
                                                    return -1;
                                                }
                                            }
                                            else
                                            {
                                                return -1;
                                            }
                                        }
                                        else
                                        {
                                            return -1;
                                        }
                                    }
                                    else
                                    {
                                        return -1;
                                    }
                                }
                                else
                                {
                                    return -1;
                                }
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Matches the untyped join form: identifier, 'in', expression, 'on', expression, 'equals',
        /// expression, then an optional 'into' and an identifier. It returns the end index, or -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__joinClause_1__(int pos, string text)
        {
            char c;
            // Unlike joinClause_2, the sequence starts directly with identifier at pos. No type is
            // parsed first.
            var tmp = __GENERATED_PEG__RULE__identifier__(pos, text);
            if (tmp >= 0)
            {
                // 'in' is checked at the exact index after the identifier. tmp0 is set only after
                // both chars match.
                var cursor = tmp;
                var tmp0 = -1;
                var index = cursor;
                if (!(index >= text.Length))
                {
                    c = text[index];
                    index++;
                    if (c == '\x0069')
                    {
                        if (index < text.Length)
                        {
                            c = text[index];
                            index++;
                            if (c == '\x006E')
                            {
                                tmp0 = index;
                            }
                        }
                    }

                }

                var tmp1 = tmp0;
                if (tmp1 >= 0)
                {
                    // S is required between 'in' and the source expression.
                    var tmp2 = __GENERATED_PEG__RULE__S__(tmp1, text);
                    if (tmp2 >= 0)
                    {
                        var tmp3 = __GENERATED_PEG__RULE__expression__(tmp2, text);
                        if (tmp3 >= 0)
                        {
                            // 'on' must start exactly where the first expression ended.
                            var cursor0 = tmp3;
                            var tmp4 = -1;
                            var index0 = cursor0;
                            if (!(index0 >= text.Length))
                            {
                                c = text[index0];
                                index0++;
                                if (c == '\x006F')
                                {
                                    if (index0 < text.Length)
                                    {
                                        c = text[index0];
                                        index0++;
                                        if (c == '\x006E')
                                        {
                                            tmp4 = index0;
                                        }
                                    }
                                }

                            }

                            var tmp5 = tmp4;
                            if (tmp5 >= 0)
                            {
                                // S, then the left key expression ending at tmp7, where 'equals'
                                // must begin.
                                var tmp6 = __GENERATED_PEG__RULE__S__(tmp5, text);
                                if (tmp6 >= 0)
                                {
                                    var tmp7 = __GENERATED_PEG__RULE__expression__(tmp6, text);
                                    if (tmp7 >= 0)
                                    {
                                        // Six guarded char checks for 'equals'. tmp8 remains -1 on
                                        // any mismatch or early end of text.
                                        var cursor1 = tmp7;
                                        var tmp8 = -1;
                                        var index1 = cursor1;
                                        if (!(index1 >= text.Length))
                                        {
                                            c = text[index1];
                                            index1++;
                                            if (c == '\x0065')
                                            {
                                                if (index1 < text.Length)
                                                {
                                                    c = text[index1];
                                                    index1++;
                                                    if (c == '\x0071')
                                                    {
                                                        if (index1 < text.Length)
                                                        {
                                                            c = text[index1];
                                                            index1++;
                                                            if (c == '\x0075')
                                                            {
                                                                if (index1 < text.Length)
                                                                {
                                                                    c = text[index1];
                                                                    index1++;
                                                                    if (c == '\x0061')
                                                                    {
                                                                        if (index1 < text.Length)
                                                                        {
                                                                            c = text[index1];
                                                                            index1++;
                                                                            if (c == '\x006C')
                                                                            {
                                                                                if (index1 < text.Length)
                                                                                {
                                                                                    c = text[index1];
                                                                                    index1++;
                                                                                    if (c == '\x0073')
                                                                                    {
                                                                                        tmp8 = index1;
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

                                        var tmp9 = tmp8;
                                        if (tmp9 >= 0)
                                        {
                                            // S, then the right key expression. tmp11 is the
                                            // result used when no complete 'into' suffix follows.
                                            var tmp10 = __GENERATED_PEG__RULE__S__(tmp9, text);
                                            if (tmp10 >= 0)
                                            {
                                                var tmp11 = __GENERATED_PEG__RULE__expression__(tmp10, text);
                                                if (tmp11 >= 0)
                                                {
                                                    // Optional 'into' (four chars), matched at the end
                                                    // of the right key expression.
                                                    var cursor2 = tmp11;
                                                    var tmp12 = -1;
                                                    var index2 = cursor2;
                                                    if (!(index2 >= text.Length))
                                                    {
                                                        c = text[index2];
                                                        index2++;
                                                        if (c == '\x0069')
                                                        {
                                                            if (index2 < text.Length)
                                                            {
                                                                c = text[index2];
                                                                index2++;
                                                                if (c == '\x006E')
                                                                {
                                                                    if (index2 < text.Length)
                                                                    {
                                                                        c = text[index2];
                                                                        index2++;
                                                                        if (c == '\x0074')
                                                                        {
                                                                            if (index2 < text.Length)
                                                                            {
                                                                                c = text[index2];
                                                                                index2++;
                                                                                if (c == '\x006F')
                                                                                {
                                                                                    tmp12 = index2;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // tmp15 stays -1 unless 'into', S and identifier all
                                                    // succeed.
                                                    var tmp13 = tmp12;
                                                    var tmp15 = -1;
                                                    if (tmp13 >= 0)
                                                    {
                                                        var tmp14 = __GENERATED_PEG__RULE__S__(tmp13, text);
                                                        tmp15 = tmp14 >= 0 ? __GENERATED_PEG__RULE__identifier__(tmp14, text) : -1;
                                                    }

                                                    // The optional suffix only extends the match.
                                                    // Example: with tmp11 = 25 and no 'into' there, the
                                                    // result is 25; if 'into' matched but S failed,
                                                    // tmp15 is -1 and the result is still 25.
                                                    return tmp15 >= 0 ? tmp15 : tmp11;
                                                }
                                                else
                                                {
                                                    // Each remaining else returns -1 for a failed step
                                                    // of the required part of the sequence.
                                                    return -1;
                                                }
                                            }
                                            else
                                            {
                                                return -1;
                                            }
                                        }
                                        else
                                        {
                                            return -1;
                                        }
                                    }
                                    else
                                    {
                                        return -1;
                                    }
                                }
                                else
                                {
                                    return -1;
                                }
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Matches 'where', then S, then a booleanExpression. It returns the position
        /// booleanExpression reaches, or -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__whereClause__(int pos, string text)
        {
            char c;
            // index stays -1 until all five chars of 'where' match in order. index0 is the read
            // cursor starting at pos.
            var index = -1;
            var index0 = pos;
            // Each char is read only after a bounds test, so input shorter than the keyword, such
            // as 'whe' at the end of text, fails without an out-of-range read.
            if (!(index0 >= text.Length))
            {
                c = text[index0];
                index0++;
                if (c == '\x0077')
                {
                    if (index0 < text.Length)
                    {
                        c = text[index0];
                        index0++;
                        if (c == '\x0068')
                        {
                            if (index0 < text.Length)
                            {
                                c = text[index0];
                                index0++;
                                if (c == '\x0065')
                                {
                                    if (index0 < text.Length)
                                    {
                                        c = text[index0];
                                        index0++;
                                        if (c == '\x0072')
                                        {
                                            if (index0 < text.Length)
                                            {
                                                c = text[index0];
                                                index0++;
                                                if (c == '\x0065')
                                                {
                                                    index = index0;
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

            // tmp is the index right after 'where', or -1 if the keyword did not match.
            var tmp = index;
            if (tmp >= 0)
            {
                var tmp0 = __GENERATED_PEG__RULE__S__(tmp, text);
                // If S fails, the result is -1. Otherwise booleanExpression's result, including
                // its own -1, is returned unchanged.
                return tmp0 >= 0 ? __GENERATED_PEG__RULE__booleanExpression__(tmp0, text) : -1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Matches 'let', S, an identifier, '=', the s rule, then an expression. It returns the
        /// expression's end index, or -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__letClause__(int pos, string text)
        {
            char c;
            // index becomes the position after 'let' only when l, e and t all match.
            var index = -1;
            var index0 = pos;
            if (!(index0 >= text.Length))
            {
                c = text[index0];
                index0++;
                if (c == '\x006C')
                {
                    if (index0 < text.Length)
                    {
                        c = text[index0];
                        index0++;
                        if (c == '\x0065')
                        {
                            if (index0 < text.Length)
                            {
                                c = text[index0];
                                index0++;
                                if (c == '\x0074')
                                {
                                    index = index0;
                                }
                            }
                        }
                    }
                }

            }

            var tmp = index;
            if (tmp >= 0)
            {
                // S is required between 'let' and the identifier.
                var tmp0 = __GENERATED_PEG__RULE__S__(tmp, text);
                if (tmp0 >= 0)
                {
                    var tmp1 = __GENERATED_PEG__RULE__identifier__(tmp0, text);
                    if (tmp1 >= 0)
                    {
                        // The '=' ('\x003D') must sit at exactly the index identifier returned,
                        // with one bounds check before reading it.
                        var cursor = tmp1;
                        var tmp2 = -1;
                        var index1 = cursor;
                        if (!(index1 >= text.Length))
                        {
                            c = text[index1];
                            index1++;
                            if (c == '\x003D')
                            {
                                tmp2 = index1;
                            }
                        }

                        // tmp3 is the index after '=', or -1 if the char was missing or different.
                        var tmp3 = tmp2;
                        if (tmp3 >= 0)
                        {
                            // This step calls s, a different rule from the S used after the
                            // keyword. The expression starts wherever s returns.
                            var tmp4 = __GENERATED_PEG__RULE__s__(tmp3, text);
                            // If s fails, the result is -1. Otherwise expression's result is
                            // passed through unchanged.
                            return tmp4 >= 0 ? __GENERATED_PEG__RULE__expression__(tmp4, text) : -1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Matches 'from' and S, then tries the untyped and typed range forms in that order. It
        /// returns the end of whichever succeeds, or -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__fromClause__(int pos, string text)
        {
            char c;
            // index stays -1 unless f, r, o and m all match. index0 advances one char per
            // successful test.
            var index = -1;
            var index0 = pos;
            if (!(index0 >= text.Length))
            {
                c = text[index0];
                index0++;
                if (c == '\x0066')
                {
                    if (index0 < text.Length)
                    {
                        c = text[index0];
                        index0++;
                        if (c == '\x0072')
                        {
                            if (index0 < text.Length)
                            {
                                c = text[index0];
                                index0++;
                                if (c == '\x006F')
                                {
                                    if (index0 < text.Length)
                                    {
                                        c = text[index0];
                                        index0++;
                                        if (c == '\x006D')
                                        {
                                            index = index0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }

            var tmp = index;
            if (tmp >= 0)
            {
                // S after 'from' is required. Both alternatives below start from its result.
                var tmp0 = __GENERATED_PEG__RULE__S__(tmp, text);
                if (tmp0 >= 0)
                {
                    // The initial 0 is always overwritten by one of the two branches, so it never
                    // reaches the return.
                    var tmp1 = 0;
                    // fromClause_1 (identifier 'in' expression) is tried first. Only if it returns
                    // a negative value is fromClause_2 tried at the same tmp0. Neither attempt
                    // changes anything but locals, so the retry starts clean.
                    var tmp2 = __GENERATED_PEG__RULE__fromClause_1__(tmp0, text);
                    if (tmp2 >= 0)
                    {
                        tmp1 = tmp2;
                    }
                    else
                    {
                        // fromClause_2's result is taken as it is, so a failure of both forms
                        // returns -1 from here.
                        tmp1 = __GENERATED_PEG__RULE__fromClause_2__(tmp0, text);
                    }


                    return tmp1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Typed range form: anyType, identifier, 'in', S, expression. It returns the expression's
        /// end index, or -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__fromClause_2__(int pos, string text)
        {
            // The type is parsed from pos. On failure the final else returns -1.
            var tmp = __GENERATED_PEG__RULE__anyType__(pos, text);
            if (tmp >= 0)
            {
                var tmp0 = __GENERATED_PEG__RULE__identifier__(tmp, text);
                if (tmp0 >= 0)
                {
                    // 'in' is matched at exactly the index after the identifier. tmp1 stays -1
                    // unless both chars are present.
                    var cursor = tmp0;
                    char c;
                    var tmp1 = -1;
                    var index = cursor;
                    if (!(index >= text.Length))
                    {
                        c = text[index];
                        index++;
                        if (c == '\x0069')
                        {
                            if (index < text.Length)
                            {
                                c = text[index];
                                index++;
                                if (c == '\x006E')
                                {
                                    tmp1 = index;
                                }
                            }
                        }

                    }

                    var tmp2 = tmp1;
                    if (tmp2 >= 0)
                    {
                        var tmp3 = __GENERATED_PEG__RULE__S__(tmp2, text);
                        // S must follow 'in'. The result is the expression's end, or -1 if S or
                        // expression fails.
                        return tmp3 >= 0 ? __GENERATED_PEG__RULE__expression__(tmp3, text) : -1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Untyped range form: identifier, 'in', S, expression. fromClause tries it before the
        /// typed form.
        /// </summary>
        private int __GENERATED_PEG__RULE__fromClause_1__(int pos, string text)
        {
            char c;
            var tmp = __GENERATED_PEG__RULE__identifier__(pos, text);
            if (tmp >= 0)
            {
                // The two-char 'in' check starts where identifier stopped. No whitespace is
                // skipped between them.
                var cursor = tmp;
                var tmp0 = -1;
                var index = cursor;
                if (!(index >= text.Length))
                {
                    c = text[index];
                    index++;
                    if (c == '\x0069')
                    {
                        if (index < text.Length)
                        {
                            c = text[index];
                            index++;
                            if (c == '\x006E')
                            {
                                tmp0 = index;
                            }
                        }
                    }

                }

                var tmp1 = tmp0;
                if (tmp1 >= 0)
                {
                    var tmp2 = __GENERATED_PEG__RULE__S__(tmp1, text);
                    // If S fails, the result is -1. Otherwise expression's result, which may
                    // itself be -1, is returned.
                    return tmp2 >= 0 ? __GENERATED_PEG__RULE__expression__(tmp2, text) : -1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Matches '(' ('\x0028'), then the s rule, then the first of three castSuffix alternatives
        /// that succeeds. It returns that alternative's end index, or -1.
        /// </summary>
        private int __GENERATED_PEG__RULE__castOperator__(int pos, string text)
        {
            char c;
            // index becomes pos + 1 only when a char exists at pos and it is '('.
            var index = -1;
            var index0 = pos;
            if (!(index0 >= text.Length))
            {
                c = text[index0];
                index0++;
                if (c == '\x0028')
                {
                    index = index0;
                }
            }

            var tmp = index;
            if (tmp >= 0)
            {
                // s runs right after the parenthesis. All three alternatives start from its
                // result.
                var tmp0 = __GENERATED_PEG__RULE__s__(tmp, text);
                if (tmp0 >= 0)
                {
                    // The initial 0 is always overwritten by one of the branches below, so it is
                    // never returned.
                    var tmp1 = 0;
                    // Ordered choice: castSuffix_1 is tried first, and castSuffix_2 and
                    // castSuffix_3 only if the earlier ones return negative values. All of them
                    // start at the same tmp0.
                    var tmp2 = __GENERATED_PEG__RULE__castSuffix_1__(tmp0, text);
                    if (tmp2 >= 0)
                    {
                        tmp1 = tmp2;
                    }
                    else
                    {
                        var tmp3 = __GENERATED_PEG__RULE__castSuffix_2__(tmp0, text);
                        if (tmp3 >= 0)
                        {
                            tmp1 = tmp3;
                        }
                        else
                        {
                            // The last alternative's result is taken as it is, so when all three
                            // fail the method returns that -1.
                            tmp1 = __GENERATED_PEG__RULE__castSuffix_3__(tmp0, text);
                        }
                    }

                    // tmp1 is non-negative only if one of the three suffix rules matched.
                    return tmp1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }
    }
}
