/*
 * Memoized PEG rule methods of a partial parser class that recognise floating-point literals,
 * local transitions, internal transitions and the action lists inside them. Each rule takes a
 * start position and the source text, returns the end position on a match or -1 on failure, and on
 * success writes its semantic value through a ref parameter. Rules call each other in sequence,
 * each starting where the previous one ended, so a transition is parsed by chaining the events,
 * guard, action-list and target rules. Every rule keeps a one-entry memo (last position, end,
 * result), so a repeated call at that same position reuses it, while a call at any other position
 * parses again and overwrites the entry. On failure a rule raises its MaxRollback field to the
 * start position if that position is further along.
 */
namespace Nemerle.Statechart
{
    public partial class FsmParser
    {
        /// <summary>
        /// Grammar traced by the code: an optional '-', one or more digits, an optional group of
        /// '.' plus digits, and an optional group of 'E'/'e', a mandatory '+'/'-' and digits.
        /// Example "-12.5e+3" from 0: sign to 1, digits to 3, '.' to 4, "5" to 5, 'e' to 6, '+' to
        /// 7, "3" to 8, so 8 is returned. On "1e5" the exponent group fails for lack of a sign, so
        /// the match ends at 1.
        /// </summary>
        private int __GENERATED_PEG__RULE__floating_number__(int pos, string text, ref double result)
        {
            char a = '\0';
            Nemerle.Peg.NToken b;
            b = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken d = b;
            Nemerle.Peg.NToken e;
            e = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken f = e;
            Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken>> g = null;
            Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken, Nemerle.Peg.NToken>> h = null;
            int bi;
            // Memo hit: the stored end is returned as is, and result is only overwritten when that
            // end marks a success, so a remembered failure yields -1 and leaves result untouched.
            if ((__GENERATED_PEG__Memeoize_Pos__floating_number__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__floating_number__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__floating_number__;
                }
                
                bi = __GENERATED_PEG__Memeoize_End__floating_number__;
            }
            else
            {
                // The sign is optional: i is set to pos before reading, so without a '-' the match
                // still succeeds at pos and only a '-' advances it by one. i therefore never ends
                // negative here.
                int i = -1;
                int j = pos;
                i = j;
                if ((j < text.Length))
                {
                    a = text[j];
                    j++;
                    if ((a == '-'))
                    {
                        i = j;
                    }
                }
                
                int k = i;
                if ((!(k < 0)))
                {
                    // d spans the sign and is empty (pos, pos) when no '-' was present; the
                    // handler receives it either way.
                    d = new Nemerle.Peg.NToken(pos, k);
                }
                
                int l = k;
                int m;
                int n;
                int o;
                int p;
                Nemerle.Peg.NToken q;
                Nemerle.Peg.NToken r;
                Nemerle.Peg.NToken s;
                Nemerle.Peg.NToken t;
                int u;
                int v;
                int w;
                int x;
                int y;
                int z;
                int aa;
                int ab;
                int ac;
                Nemerle.Peg.NToken ad;
                Nemerle.Peg.NToken ae;
                Nemerle.Peg.NToken af;
                Nemerle.Peg.NToken ag;
                Nemerle.Peg.NToken ah;
                Nemerle.Peg.NToken ai;
                int aj;
                int ak;
                int al;
                int am;
                int an;
                int ao;
                int ap;
                int aq;
                int ar;
                int @as;
                int at;
                int au;
                int bh;
                if ((!(l < 0)))
                {
                    // Digit run: m stays -1 unless the first character is a digit. The do-while
                    // records m after each digit read, then reads ahead, and stops on a non-digit
                    // or at the end of text. Example "12x" from 0: m becomes 1, then 2, then 'x'
                    // stops the loop, so m is 2.
                    m = -1;
                    n = l;
                    if ((n < text.Length))
                    {
                        a = text[n];
                        n++;
                        if (IsNumberDigit(a))
                        {
                            do
                            {
                                m = n;
                                if ((!(n < text.Length)))
                                {
                                    break;
                                }
                                
                                a = text[n];
                                n++;
                            }
                            while (IsNumberDigit(a));
                        }
                    }
                    
                    o = m;
                    if ((!(o < 0)))
                    {
                        // f covers the integer digits. It is only set when at least one digit
                        // matched, and otherwise the whole rule fails below.
                        f = new Nemerle.Peg.NToken(l, o);
                    }
                    
                    p = o;
                    if ((!(p < 0)))
                    {
                        // Fraction group: '.' and at least one digit must both match. Otherwise
                        // the group yields None and the position falls back to p, after the
                        // integer digits.
                        q = default(Nemerle.Peg.NToken);
                        r = q;
                        s = default(Nemerle.Peg.NToken);
                        t = s;
                        u = -1;
                        v = p;
                        if ((v < text.Length))
                        {
                            a = text[v];
                            v++;
                            if ((a == '.'))
                            {
                                u = v;
                            }
                        }
                        
                        w = u;
                        if ((!(w < 0)))
                        {
                            // r spans the '.' alone, passed to the handler inside g when the
                            // fraction group matches.
                            r = new Nemerle.Peg.NToken(p, w);
                        }
                        
                        x = w;
                        int ba;
                        if ((!(x < 0)))
                        {
                            y = -1;
                            z = x;
                            if ((z < text.Length))
                            {
                                a = text[z];
                                z++;
                                if (IsNumberDigit(a))
                                {
                                    do
                                    {
                                        y = z;
                                        if ((!(z < text.Length)))
                                        {
                                            break;
                                        }
                                        
                                        a = text[z];
                                        z++;
                                    }
                                    while (IsNumberDigit(a));
                                }
                            }
                            
                            aa = y;
                            if ((!(aa < 0)))
                            {
                                // t spans the fraction digits. If the '.' matched but no digit
                                // follows, aa is -1 and the group fails as a whole.
                                t = new Nemerle.Peg.NToken(x, aa);
                            }
                            
                            ba = aa;
                        }
                        else
                        {
                            ba = -1;
                        }
                        
                        ab = ba;
                        int bb;
                        if ((!(ab < 0)))
                        {
                            // The fraction group matched, so g carries the '.' and digit tokens
                            // and matching continues after the digits.
                            g = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken>>.Some(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken>(r, t));
                            bb = ab;
                        }
                        else
                        {
                            // The fraction group failed, so g is None and bb returns to p. A
                            // trailing "." is left unconsumed: "3." matches only "3".
                            g = Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken>>.None._N_constant_object;
                            bb = p;
                        }
                        
                        ac = bb;
                        if ((!(ac < 0)))
                        {
                            // Exponent group, handled like the fraction group: marker, sign and
                            // digits must all match or the group yields None.
                            ad = default(Nemerle.Peg.NToken);
                            ae = ad;
                            af = default(Nemerle.Peg.NToken);
                            ag = af;
                            ah = default(Nemerle.Peg.NToken);
                            ai = ah;
                            aj = -1;
                            ak = ac;
                            if ((ak < text.Length))
                            {
                                a = text[ak];
                                ak++;
                                // Either letter case is accepted as the exponent marker.
                                if ((a == 'E' || a == 'e'))
                                {
                                    aj = ak;
                                }
                            }
                            
                            al = aj;
                            if ((!(al < 0)))
                            {
                                ae = new Nemerle.Peg.NToken(ac, al);
                            }
                            
                            am = al;
                            int bg;
                            if ((!(am < 0)))
                            {
                                an = -1;
                                ao = am;
                                if ((ao < text.Length))
                                {
                                    a = text[ao];
                                    ao++;
                                    // The sign is required inside the exponent group. A missing
                                    // sign sets an to -1 and fails the whole group.
                                    if ((a == '+' || a == '-'))
                                    {
                                        an = ao;
                                    }
                                }
                                
                                ap = an;
                                if ((!(ap < 0)))
                                {
                                    ag = new Nemerle.Peg.NToken(am, ap);
                                }
                                
                                aq = ap;
                                if ((!(aq < 0)))
                                {
                                    ar = -1;
                                    @as = aq;
                                    if ((@as < text.Length))
                                    {
                                        a = text[@as];
                                        @as++;
                                        if (IsNumberDigit(a))
                                        {
                                            do
                                            {
                                                ar = @as;
                                                if ((!(@as < text.Length)))
                                                {
                                                    break;
                                                }
                                                
                                                a = text[@as];
                                                @as++;
                                            }
                                            while (IsNumberDigit(a));
                                        }
                                    }
                                    
                                    at = ar;
                                    if ((!(at < 0)))
                                    {
                                        // ai spans the exponent digits. With no digit after the
                                        // sign, at stays -1 and the exponent group fails.
                                        ai = new Nemerle.Peg.NToken(aq, at);
                                    }
                                    
                                    bg = at;
                                }
                                else
                                {
                                    bg = -1;
                                }
                                
                            }
                            else
                            {
                                bg = -1;
                            }
                            
                            au = bg;
                            if ((!(au < 0)))
                            {
                                // All three exponent parts matched, so h wraps their tokens and
                                // the number ends after the exponent digits.
                                h = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken, Nemerle.Peg.NToken>>.Some(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken, Nemerle.Peg.NToken>(ae, ag, ai));
                                bh = au;
                            }
                            else
                            {
                                h = Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken, Nemerle.Peg.NToken>>.None._N_constant_object;
                                // The exponent group failed, so h is None and the end falls back
                                // to ac, where the exponent marker would have started.
                                bh = ac;
                            }
                            
                        }
                        else
                        {
                            // Reached only when the integer digits failed (p negative), so the
                            // whole number fails.
                            bh = -1;
                        }
                        
                    }
                    else
                    {
                        bh = -1;
                    }
                    
                }
                else
                {
                    bh = -1;
                }
                
                // av is the rule's final end. The memo below stores it for both success and
                // failure.
                int av = bh;
                __GENERATED_PEG__Memeoize_Pos__floating_number__ = pos;
                __GENERATED_PEG__Memeoize_End__floating_number__ = av;
                if ((!(av < 0)))
                {
                    // The handler runs only on a fresh successful match. Later memo hits return
                    // the stored value without calling it again.
                    result = floating_number(d, f, g, h);
                    __GENERATED_PEG__Memeoize_Res__floating_number__ = result;
                }
                else
                {
                    // Keeps the furthest start position at which this rule failed; the value only
                    // grows.
                    if ((__GENERATED_PEG__MaxRollback___floating_number__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___floating_number__ = pos;
                    }
                    
                }
                
                bi = av;
            }
            
            return bi;
        }

        /// <summary>
        /// Digit test used by every digit loop in floating_number. It accepts '0'–'9' plus a fixed
        /// list of other character code ranges and one single code, compared as integers; any other
        /// character ends a digit run.
        /// </summary>
        private static bool IsNumberDigit(char a)
        {
            return (a >= '0' && a <= '9')
                || (a >= 1632 && a <= 1641)
                || (a >= 1776 && a <= 1785)
                || (a >= 1984 && a <= 1993)
                || (a >= 2406 && a <= 2415)
                || (a >= 2534 && a <= 2543)
                || (a >= 2662 && a <= 2671)
                || (a >= 2790 && a <= 2799)
                || (a >= 2918 && a <= 2927)
                || (a >= 3046 && a <= 3055)
                || (a >= 3174 && a <= 3183)
                || (a >= 3302 && a <= 3311)
                || (a >= 3430 && a <= 3439)
                || (a >= 3664 && a <= 3673)
                || (a >= 3792 && a <= 3801)
                || (a >= 3872 && a <= 3881)
                || (a >= 4160 && a <= 4169)
                || (a >= 4240 && a <= 4249)
                || (a >= 5870 && a <= 5872)
                || (a >= 6112 && a <= 6121)
                || (a >= 6160 && a <= 6169)
                || (a >= 6470 && a <= 6479)
                || (a >= 6608 && a <= 6617)
                || (a >= 6992 && a <= 7001)
                || (a >= 7088 && a <= 7097)
                || (a >= 7232 && a <= 7241)
                || (a >= 7248 && a <= 7257)
                || (a >= 8544 && a <= 8578)
                || (a >= 8581 && a <= 8584)
                || (a == 12295)
                || (a >= 12321 && a <= 12329)
                || (a >= 12344 && a <= 12346)
                || (a >= 42528 && a <= 42537)
                || (a >= 43216 && a <= 43225)
                || (a >= 43264 && a <= 43273)
                || (a >= 43600 && a <= 43609)
                || (a >= 65296 && a <= 65305);
        }

        /// <summary>
        /// Sequence: events, then an optional guard, then the local action list, then the
        /// transition target. Each step starts at the previous end, and a failure of any required
        /// step makes the rule return -1. The result is built by the local_trans handler.
        /// </summary>
        private int __GENERATED_PEG__RULE__local_trans__(int pos, string text, ref StateNode.Transition result)
        {
            char a = '\0';
            System.Collections.Generic.List<TransitionEvent> b = null;
            Nemerle.Core.option<GuardNode> d = null;
            Actions e = null;
            TargetType f = null;
            int o;
            if ((__GENERATED_PEG__Memeoize_Pos__local_trans__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__local_trans__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__local_trans__;
                }
                
                o = __GENERATED_PEG__Memeoize_End__local_trans__;
            }
            else
            {
                // Events are required. b receives the parsed event list and is passed to the
                // handler unchanged.
                int g = __GENERATED_PEG__RULE__events__(pos, text, ref b);
                GuardNode h;
                int i;
                int j;
                int k;
                int n;
                if ((!(g < 0)))
                {
                    // The guard is optional: when the guard rule fails, d becomes None and parsing
                    // continues at g, the end of the events.
                    h = null;
                    i = __GENERATED_PEG__RULE__guard__(g, text, ref h);
                    int m;
                    if ((!(i < 0)))
                    {
                        d = new Nemerle.Core.option<GuardNode>.Some(h);
                        m = i;
                    }
                    else
                    {
                        d = Nemerle.Core.option<GuardNode>.None._N_constant_object;
                        m = g;
                    }
                    
                    j = m;
                    if ((!(j < 0)))
                    {
                        k = __GENERATED_PEG__RULE__loc_trans_act_list__(j, text, ref e);
                        // The action list and target run in order. The target is tried only if the
                        // action list matched, and its end becomes the rule's end.
                        n = ((k < 0) ? -1 : __GENERATED_PEG__RULE__transition_target__(k, text, ref f));
                    }
                    else
                    {
                        n = -1;
                    }
                    
                }
                else
                {
                    n = -1;
                }
                
                int l = n;
                __GENERATED_PEG__Memeoize_Pos__local_trans__ = pos;
                __GENERATED_PEG__Memeoize_End__local_trans__ = l;
                if ((!(l < 0)))
                {
                    // Reached only when all required parts matched, so b, e and f hold values from
                    // this parse, and d is Some or None.
                    result = local_trans(b, d, e, f);
                    __GENERATED_PEG__Memeoize_Res__local_trans__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___local_trans__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___local_trans__ = pos;
                    }
                    
                }
                
                o = l;
            }
            
            return o;
        }

        /// <summary>
        /// Ordered choice at the same start position: empty_loc_act_list, then loc_act_list, then
        /// expr_loc_tran_action. The first one that succeeds wins and later ones are not tried.
        /// Because the empty form is tried first, text where a local goto begins at pos is always
        /// taken as an empty list.
        /// </summary>
        private int __GENERATED_PEG__RULE__loc_trans_act_list__(int pos, string text, ref Actions result)
        {
            char a = '\0';
            Actions b = null;
            int h;
            if ((__GENERATED_PEG__Memeoize_Pos__loc_trans_act_list__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__loc_trans_act_list__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__loc_trans_act_list__;
                }
                
                h = __GENERATED_PEG__Memeoize_End__loc_trans_act_list__;
            }
            else
            {
                // The initial 0 is always overwritten. When the first two alternatives fail, the
                // third one's result becomes d even if it is -1.
                int d = 0;
                int e = __GENERATED_PEG__RULE__empty_loc_act_list__(pos, text, ref b);
                int f;
                if ((!(e < 0)))
                {
                    d = e;
                }
                else
                {
                    f = __GENERATED_PEG__RULE__loc_act_list__(pos, text, ref b);
                    if ((!(f < 0)))
                    {
                        d = f;
                    }
                    else
                    {
                        d = __GENERATED_PEG__RULE__expr_loc_tran_action__(pos, text, ref b);
                    }
                    
                }
                
                int g = d;
                __GENERATED_PEG__Memeoize_Pos__loc_trans_act_list__ = pos;
                __GENERATED_PEG__Memeoize_End__loc_trans_act_list__ = g;
                if ((!(g < 0)))
                {
                    // The chosen alternative's Actions value is passed through unchanged; this
                    // rule adds no wrapping of its own.
                    result = b;
                    __GENERATED_PEG__Memeoize_Res__loc_trans_act_list__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___loc_trans_act_list__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___loc_trans_act_list__ = pos;
                    }
                    
                }
                
                h = g;
            }
            
            return h;
        }

        /// <summary>
        /// Sequence: the expr_tran_action rule, then local_goto. The goto's span is recorded as a
        /// token for the handler.
        /// </summary>
        private int __GENERATED_PEG__RULE__expr_loc_tran_action__(int pos, string text, ref Actions result)
        {
            char a = '\0';
            Actions b = null;
            Nemerle.Peg.NToken d;
            d = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken e = d;
            int j;
            if ((__GENERATED_PEG__Memeoize_Pos__expr_loc_tran_action__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__expr_loc_tran_action__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__expr_loc_tran_action__;
                }
                
                j = __GENERATED_PEG__Memeoize_End__expr_loc_tran_action__;
            }
            else
            {
                int f = __GENERATED_PEG__RULE__expr_tran_action__(pos, text, ref b);
                int g;
                int i;
                if ((!(f < 0)))
                {
                    // local_goto yields only an end position and no value. Its text is captured as
                    // the token (f, g) when it matches.
                    g = __GENERATED_PEG__RULE__local_goto__(f, text);
                    if ((!(g < 0)))
                    {
                        e = new Nemerle.Peg.NToken(f, g);
                    }
                    
                    i = g;
                }
                else
                {
                    i = -1;
                }
                
                int h = i;
                __GENERATED_PEG__Memeoize_Pos__expr_loc_tran_action__ = pos;
                __GENERATED_PEG__Memeoize_End__expr_loc_tran_action__ = h;
                if ((!(h < 0)))
                {
                    result = expr_loc_tran_action(b, e);
                    __GENERATED_PEG__Memeoize_Res__expr_loc_tran_action__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___expr_loc_tran_action__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___expr_loc_tran_action__ = pos;
                    }
                    
                }
                
                j = h;
            }
            
            return j;
        }

        /// <summary>
        /// Sequence: '/', the s rule, one or more actions, then local_goto. Each loop pass refuses
        /// to start where local_goto matches, runs the action rule and the s rule, then an optional
        /// delimiter. Example with two actions: the loop succeeds twice (n = 2), the third pass
        /// sees local_goto and stops, and the goto is consumed after the loop.
        /// </summary>
        private int __GENERATED_PEG__RULE__loc_act_list__(int pos, string text, ref Actions result)
        {
            char a = '\0';
            Nemerle.Peg.NToken b;
            b = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken d = b;
            System.Collections.Generic.List<FsmAction> e = null;
            Nemerle.Peg.NToken f;
            f = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken g = f;
            int ad;
            if ((__GENERATED_PEG__Memeoize_Pos__loc_act_list__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__loc_act_list__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__loc_act_list__;
                }
                
                ad = __GENERATED_PEG__Memeoize_End__loc_act_list__;
            }
            else
            {
                int h = -1;
                int i = pos;
                if ((i < text.Length))
                {
                    a = text[i];
                    i++;
                    if ((a == '/'))
                    {
                        h = i;
                    }
                }
                
                int j = h;
                if ((!(j < 0)))
                {
                    // d spans the '/' and is passed to the handler. It stays the default token if
                    // the '/' is absent, in which case the rule fails.
                    d = new Nemerle.Peg.NToken(pos, j);
                }
                
                int k = j;
                int l;
                FsmAction m;
                int n;
                int o;
                int p;
                int q;
                int r;
                int s;
                int t;
                int u;
                int v;
                int w;
                int ac;
                if ((!(k < 0)))
                {
                    l = __GENERATED_PEG__RULE__s__(k, text);
                    if ((!(l < 0)))
                    {
                        // A fresh list is created for each non-memoized parse once '/' and the s
                        // rule have matched. Earlier failures leave e null.
                        e = new System.Collections.Generic.List<FsmAction>();
                        m = null;
                        n = 0;
                        o = l;

                        while (true)
                        {
                            // Negative lookahead: if local_goto matches at o, q becomes -1 and
                            // this pass fails, ending the loop. local_goto itself consumes nothing
                            // here.
                            p = __GENERATED_PEG__RULE__local_goto__(o, text);
                            q = ((p >= 0) ? -1 : o);
                            int z;
                            if ((!(q < 0)))
                            {
                                // The action rule writes into m, which is reused across passes.
                                // Only a pass that fully succeeds adds m to the list.
                                r = __GENERATED_PEG__RULE__action__(q, text, ref m);
                                if ((!(r < 0)))
                                {
                                    s = __GENERATED_PEG__RULE__s__(r, text);
                                    if ((!(s < 0)))
                                    {
                                        t = __GENERATED_PEG__RULE__delimiter__(s, text);
                                        // The delimiter is optional: if it fails, the pass ends
                                        // after the s rule at s. If it matches, the pass ends
                                        // after the delimiter.
                                        z = ((t < 0) ? s : t);
                                    }
                                    else
                                    {
                                        z = -1;
                                    }
                                    
                                }
                                else
                                {
                                    z = -1;
                                }
                                
                            }
                            else
                            {
                                z = -1;
                            }
                            
                            u = z;
                            // A failed pass ends the loop and leaves o at the end of the last
                            // successful pass, so a partial pass consumes no text.
                            if ((u < 0))
                            {
                                break;
                            }
                            
                            e.Add(m);
                            int aa = (n + 1);

                            o = u;
                            n = aa;
                        }
                        
                        // At least one action is required: with n = 0, v is -1 and the rule fails.
                        // Otherwise the closing local_goto is matched at o.
                        v = ((n < 1) ? -1 : o);
                        if ((!(v < 0)))
                        {
                            w = __GENERATED_PEG__RULE__local_goto__(v, text);
                            if ((!(w < 0)))
                            {
                                // g spans the closing local_goto text and reaches the handler with
                                // the '/' token and the action list.
                                g = new Nemerle.Peg.NToken(v, w);
                            }
                            
                            ac = w;
                        }
                        else
                        {
                            ac = -1;
                        }
                        
                    }
                    else
                    {
                        ac = -1;
                    }
                    
                }
                else
                {
                    ac = -1;
                }
                
                int x = ac;
                __GENERATED_PEG__Memeoize_Pos__loc_act_list__ = pos;
                __GENERATED_PEG__Memeoize_End__loc_act_list__ = x;
                if ((!(x < 0)))
                {
                    result = loc_act_list(d, e, g);
                    __GENERATED_PEG__Memeoize_Res__loc_act_list__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___loc_act_list__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___loc_act_list__ = pos;
                    }
                    
                }
                
                ad = x;
            }
            
            return ad;
        }

        /// <summary>
        /// Matches a bare local_goto with no actions. d records its span, and the rule fails
        /// exactly when local_goto fails at pos.
        /// </summary>
        private int __GENERATED_PEG__RULE__empty_loc_act_list__(int pos, string text, ref Actions result)
        {
            char a = '\0';
            Nemerle.Peg.NToken b;
            b = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken d = b;
            int g;
            if ((__GENERATED_PEG__Memeoize_Pos__empty_loc_act_list__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__empty_loc_act_list__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__empty_loc_act_list__;
                }
                
                g = __GENERATED_PEG__Memeoize_End__empty_loc_act_list__;
            }
            else
            {
                int e = __GENERATED_PEG__RULE__local_goto__(pos, text);
                if ((!(e < 0)))
                {
                    d = new Nemerle.Peg.NToken(pos, e);
                }
                
                int f = e;
                __GENERATED_PEG__Memeoize_Pos__empty_loc_act_list__ = pos;
                __GENERATED_PEG__Memeoize_End__empty_loc_act_list__ = f;
                if ((!(f < 0)))
                {
                    // The handler gets only the goto token. On failure d stays default and the
                    // handler is not called.
                    result = empty_loc_act_list(d);
                    __GENERATED_PEG__Memeoize_Res__empty_loc_act_list__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___empty_loc_act_list__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___empty_loc_act_list__ = pos;
                    }
                    
                }
                
                g = f;
            }
            
            return g;
        }

        /// <summary>
        /// Sequence: events, an optional guard, then action_list. Unlike local_trans there is no
        /// target step, and the rule ends where action_list ends.
        /// </summary>
        private int __GENERATED_PEG__RULE__internal_trans__(int pos, string text, ref StateNode.Transition result)
        {
            char a = '\0';
            System.Collections.Generic.List<TransitionEvent> b = null;
            Nemerle.Core.option<GuardNode> d = null;
            Actions e = null;
            int m;
            if ((__GENERATED_PEG__Memeoize_Pos__internal_trans__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__internal_trans__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__internal_trans__;
                }
                
                m = __GENERATED_PEG__Memeoize_End__internal_trans__;
            }
            else
            {
                int f = __GENERATED_PEG__RULE__events__(pos, text, ref b);
                GuardNode g;
                int h;
                int i;
                int l;
                if ((!(f < 0)))
                {
                    g = null;
                    // g is reset to null before each guard attempt. A failed guard does not fail
                    // the rule: d becomes None and parsing resumes at f.
                    h = __GENERATED_PEG__RULE__guard__(f, text, ref g);
                    int k;
                    if ((!(h < 0)))
                    {
                        d = new Nemerle.Core.option<GuardNode>.Some(g);
                        k = h;
                    }
                    else
                    {
                        d = Nemerle.Core.option<GuardNode>.None._N_constant_object;
                        k = f;
                    }
                    
                    i = k;
                    // action_list is required. If it fails, l is -1 and the whole internal
                    // transition fails.
                    l = ((i < 0) ? -1 : __GENERATED_PEG__RULE__action_list__(i, text, ref e));
                }
                else
                {
                    l = -1;
                }
                
                int j = l;
                __GENERATED_PEG__Memeoize_Pos__internal_trans__ = pos;
                __GENERATED_PEG__Memeoize_End__internal_trans__ = j;
                if ((!(j < 0)))
                {
                    // The handler receives the events, the guard option and the actions, all from
                    // this parse.
                    result = internal_trans(b, d, e);
                    __GENERATED_PEG__Memeoize_Res__internal_trans__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___internal_trans__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___internal_trans__ = pos;
                    }
                    
                }
                
                m = j;
            }
            
            return m;
        }

        /// <summary>
        /// Ordered choice at the same start position: empty_act_list, then delim_action_list, then
        /// expr_act_action. The first success wins, and the third alternative's result is used even
        /// when it fails.
        /// </summary>
        private int __GENERATED_PEG__RULE__action_list__(int pos, string text, ref Actions result)
        {
            char a = '\0';
            Actions b = null;
            int h;
            if ((__GENERATED_PEG__Memeoize_Pos__action_list__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__action_list__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__action_list__;
                }
                
                h = __GENERATED_PEG__Memeoize_End__action_list__;
            }
            else
            {
                int d = 0;
                int e = __GENERATED_PEG__RULE__empty_act_list__(pos, text, ref b);
                int f;
                if ((!(e < 0)))
                {
                    d = e;
                }
                else
                {
                    f = __GENERATED_PEG__RULE__delim_action_list__(pos, text, ref b);
                    if ((!(f < 0)))
                    {
                        d = f;
                    }
                    else
                    {
                        d = __GENERATED_PEG__RULE__expr_act_action__(pos, text, ref b);
                    }
                    
                }
                
                int g = d;
                __GENERATED_PEG__Memeoize_Pos__action_list__ = pos;
                __GENERATED_PEG__Memeoize_End__action_list__ = g;
                if ((!(g < 0)))
                {
                    // The winning alternative's Actions are passed through unchanged as this
                    // rule's result.
                    result = b;
                    __GENERATED_PEG__Memeoize_Res__action_list__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___action_list__ < pos))
                    {
                        __GENERATED_PEG__MaxRollback___action_list__ = pos;
                    }
                    
                }
                
                h = g;
            }
            
            return h;
        }

        /// <summary>
        /// Ordered choice of long_expr_action, expr_act_action2 and _expr_act_action, followed by
        /// an optional group of ';' plus the s rule. Example: after an action ending at 10 with ";"
        /// at 10 and the s rule ending at 12, e spans (10, 11) and the rule ends at 12. Without a
        /// ';' the rule ends at 10 and e stays the default token.
        /// </summary>
        private int __GENERATED_PEG__RULE__expr_act_action__(int pos, string text, ref Actions result)
        {
            char a = '\0';
            Actions b = null;
            Nemerle.Peg.NToken d;
            d = default(Nemerle.Peg.NToken);
            Nemerle.Peg.NToken e = d;
            int t;
            if ((__GENERATED_PEG__Memeoize_Pos__expr_act_action__ == pos))
            {
                if ((!(__GENERATED_PEG__Memeoize_End__expr_act_action__ < 0)))
                {
                    result = __GENERATED_PEG__Memeoize_Res__expr_act_action__;
                }
                
                t = __GENERATED_PEG__Memeoize_End__expr_act_action__;
            }
            else
            {
                int f = 0;
                int g = __GENERATED_PEG__RULE__long_expr_action__(pos, text, ref b);
                int h;
                if ((!(g < 0)))
                {
                    f = g;
                }
                else
                {
                    h = __GENERATED_PEG__RULE__expr_act_action2__(pos, text, ref b);
                    if ((!(h < 0)))
                    {
                        f = h;
                    }
                    else
                    {
                        // The last alternative is taken even if it fails. A negative f then makes
                        // i negative and the whole rule fails below.
                        f = __GENERATED_PEG__RULE___expr_act_action__(pos, text, ref b);
                    }
                    
                }
                
                int i = f;
                Nemerle.Peg.NToken j;
                Nemerle.Peg.NToken k;
                int l;
                int m;
                int n;
                int o;
                int p;
                int s;
                if ((!(i < 0)))
                {
                    j = default(Nemerle.Peg.NToken);
                    k = j;
                    l = -1;
                    m = i;
                    if ((m < text.Length))
                    {
                        a = text[m];
                        m++;
                        if ((a == ';'))
                        {
                            l = m;
                        }
                    }
                    
                    n = l;
                    if ((!(n < 0)))
                    {
                        k = new Nemerle.Peg.NToken(i, n);
                    }
                    
                    o = n;
                    // The s rule is tried only after a ';' matched. Both must match for the
                    // optional group to count.
                    p = ((o < 0) ? -1 : __GENERATED_PEG__RULE__s__(o, text));
                    if ((!(p < 0)))
                    {
                        // e is set only when the whole ';' group matched, so a ';' whose s rule
                        // fails is neither recorded nor consumed.
                        e = k;
                        s = p;
                    }
                    else
                    {
                        // The optional group failed, so the end falls back to i, just after the
                        // action, leaving any ';' for the caller.
                        s = i;
                    }
                    
                }
                else
                {
                    s = -1;
                }
                
                int q = s;
                __GENERATED_PEG__Memeoize_Pos__expr_act_action__ = pos;
                __GENERATED_PEG__Memeoize_End__expr_act_action__ = q;
                if ((!(q < 0)))
                {
                    // The handler gets the action and the ';' token, which is the default token
                    // when the ';' group did not match.
                    result = expr_act_action(b, e);
                    __GENERATED_PEG__Memeoize_Res__expr_act_action__ = result;
                }
                else
                {
                    if ((__GENERATED_PEG__MaxRollback___expr_act_action__ < pos))
                    {
                        // As in the other rules, this keeps the furthest start position at which
                        // expr_act_action failed.
                        __GENERATED_PEG__MaxRollback___expr_act_action__ = pos;
                    }
                    
                }
                
                t = q;
            }
            
            return t;
        }
    }
}
