/*
 * Parses the clauses of a query expression: ordering direction, join, where, let and from. Each
 * rule method takes a start position and the source text, returns the index just past what it
 * matched or -1 on failure, and hands the built node back through its ref parameter. Keywords are
 * compared character by character and followed by a call to the S rule; identifiers, types and
 * expressions come from their own rule methods. Every rule keeps a one-entry cache of position,
 * end and node in its own fields, and records in a rollback field the furthest start position at
 * which it failed. On success the node comes from the same-named builder method and gets a
 * Location over _parsingSource.
 */
namespace CSharpParser{
public partial class Parser{
#region Generated Rules
  /// <summary>
  /// Matches "ascending" or "descending" at pos, then the S rule, and returns the position after S
  /// or -1.
  /// </summary>
  private int  __GENERATED_PEG__RULE__orderingDirection__(int pos, string text, ref  OrderDirection  result)
  {
  #region  VAR _
  char chr_1;
  Nemerle.Peg.NToken  res1 = default (Nemerle.Peg.NToken);
  Nemerle.Peg.NToken  __pattern_res1 =  res1;
  int end;
  #endregion
  // Cache hit: a start equal to the stored one reuses the stored end. The result is only
  // overwritten when that end marks a success, so a cached failure leaves the caller's result as
  // it was.
  if (__GENERATED_PEG__Memeoize_Pos__orderingDirection__ == pos){
  if (__GENERATED_PEG__Memeoize_End__orderingDirection__ >= 0){
  result = __GENERATED_PEG__Memeoize_Res__orderingDirection__;
  };
  end = __GENERATED_PEG__Memeoize_End__orderingDirection__;
  }
  else
  {
    #region  Rule Body
    // rp stays -1 unless the whole keyword matches, and -1 then carries through every later step.
    int rp = -1;
    int t = pos;
    string keyword = null;
    // The first character picks the only keyword worth trying. Any other character, or pos at the
    // end of the text, leaves keyword null and the rule fails.
    if (t < text.Length)
    {
     chr_1 = text[t];
     if (chr_1 == 'a')
       keyword = "ascending";
     else if (chr_1 == 'd')
       keyword = "descending";
    }
    if (keyword != null)
    {
     int k = 0;
     // Stops at the first mismatch or at the end of the text. With "desc" as the last four
     // characters, k stops at 4, which is short of 10, so the match fails.
     while (k < keyword.Length && t < text.Length)
     {
      chr_1 = text[t];
      if (chr_1 != keyword[k])
        break;
      t++;
      k++;
     }
     // Only a full match sets rp. For "descending" starting at 0, t ends at 10 and rp = 10.
     if (k == keyword.Length)
      rp = t;
    }
     if (rp >= 0){
    // The token spans only the keyword, not the whitespace that S consumes after it.
    __pattern_res1 = new Nemerle.Peg.NToken (pos, rp);
    }
    // S runs only after a keyword match, and its return value becomes the end of the rule.
    int e1 = rp >= 0  ? __GENERATED_PEG__RULE__S__(rp, text) : -1;
    // The cache is written on failure as well as success, so a retry at the same pos returns -1
    // without scanning again.
    __GENERATED_PEG__Memeoize_Pos__orderingDirection__ = pos;
    __GENERATED_PEG__Memeoize_End__orderingDirection__ = e1;
    if (e1 >= 0)
    {
      
  // The Location comes from the keyword token, so it excludes the trailing S.
  result = orderingDirection(__pattern_res1);

  result.Location = new Nemerle.Peg.Location(_parsingSource,__pattern_res1.StartPos,__pattern_res1.EndPos);
  __GENERATED_PEG__Memeoize_Res__orderingDirection__ = result;
    }
    else
    {
      // Keeps the greatest start position at which this rule has failed, and never lowers it.
      if (__GENERATED_PEG__MaxRollback___orderingDirection__ < pos)
      {
        __GENERATED_PEG__MaxRollback___orderingDirection__ = pos;
      }
    };
    end = e1;
    #endregion
  }
  return end;
  }



  /// <summary>
  /// Matches "join", then S, then one of two alternative bodies, which both produce a QueryExpr
  /// into __option1108.
  /// </summary>
  private int  __GENERATED_PEG__RULE__joinClause__(int pos, string text, ref  QueryExpr  result)
  {
  #region  VAR _
  char chr_2;
  Nemerle.Peg.NToken  res2 = default (Nemerle.Peg.NToken);
  Nemerle.Peg.NToken  __pattern_res1 =  res2;
  QueryExpr  __option1108 = null;
  int end;
  #endregion
  if (__GENERATED_PEG__Memeoize_Pos__joinClause__ == pos){
  if (__GENERATED_PEG__Memeoize_End__joinClause__ >= 0){
  result = __GENERATED_PEG__Memeoize_Res__joinClause__;
  };
  end = __GENERATED_PEG__Memeoize_End__joinClause__;
  }
  else
  {
    #region  Rule Body
    int rp = -1;
    int t1 = pos;
    const string keyword = "join";
    int k = 0;
    // Same keyword loop as above: rp is set only when all four characters of "join" match in
    // order.
    while (k < keyword.Length && t1 < text.Length)
    {
     chr_2 = text[t1];
     if (chr_2 != keyword[k])
       break;
     t1++;
     k++;
    }
    if (k == keyword.Length)
     rp = t1;
     if (rp >= 0){
    __pattern_res1 = new Nemerle.Peg.NToken (pos, rp);
    }
    int __pos__;
    int e2;
    int s1;
    if (rp >= 0)
    {
  __pos__ = __GENERATED_PEG__RULE__S__(rp, text);
  s1 = __pos__;
    }
    else
  s1 = -1;
    // The alternative without a leading type is tried first. The typed form runs only when that
    // one returns -1, and it starts again at the same s1.
    if (s1 >= 0)
    {
    int l1;
    int s3;
    int alt1 = __GENERATED_PEG__RULE__joinClause_1__(s1, text, ref __option1108);
    if (alt1 >= 0)
      s3 = alt1;
    else
      s3 = __GENERATED_PEG__RULE__joinClause_2__(s1, text, ref __option1108);
  l1 = s3;
  e2 = l1;
    }
    else
  e2 = -1;
    __GENERATED_PEG__Memeoize_Pos__joinClause__ = pos;
    __GENERATED_PEG__Memeoize_End__joinClause__ = e2;
    if (e2 >= 0)
    {
      
  // The Location runs from the start of "join" to the end of the alternative's node, so it covers
  // the whole clause.
  result = joinClause(__pattern_res1, __option1108);

  result.Location = new Nemerle.Peg.Location(_parsingSource,__pattern_res1.StartPos,__option1108.EndPos);
  __GENERATED_PEG__Memeoize_Res__joinClause__ = result;
    }
    else
    {
      if (__GENERATED_PEG__MaxRollback___joinClause__ < pos)
      {
        __GENERATED_PEG__MaxRollback___joinClause__ = pos;
      }
    };
    end = e2;
    #endregion
  }
  return end;
  }



  /// <summary>
  /// Typed join: a type, an identifier, "in", an expression, "on", an expression, "equals", an
  /// expression, and an optional "into" identifier. It returns the end of the last part matched, or
  /// -1.
  /// </summary>
  private int  __GENERATED_PEG__RULE__joinClause_2__(int pos, string text, ref  QueryExpr  result)
  {
  #region  VAR _
  char chr_3;
  @Expr  expr1 = null;
  Identifier  ident2 = null;
  Nemerle.Peg.NToken  res3 = default (Nemerle.Peg.NToken);
  @Expr  expr2 = null;
  Nemerle.Peg.NToken  res4 = default (Nemerle.Peg.NToken);
  @Expr  expr3 = null;
  Nemerle.Peg.NToken  res5 = default (Nemerle.Peg.NToken);
  @Expr  expr4 = null;
  Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>>  ident1 = null;
  Nemerle.Peg.NToken  __pattern_res1 =  res3;
  Nemerle.Peg.NToken  __pattern_res2 =  res4;
  Nemerle.Peg.NToken  __pattern_res3 =  res5;
  int end;
  #endregion
  if (__GENERATED_PEG__Memeoize_Pos__joinClause_2__ == pos){
  if (__GENERATED_PEG__Memeoize_End__joinClause_2__ >= 0){
  result = __GENERATED_PEG__Memeoize_Res__joinClause_2__;
  };
  end = __GENERATED_PEG__Memeoize_End__joinClause_2__;
  }
  else
  {
    #region  Rule Body
    // Each step starts where the previous one ended; a -1 anywhere drops to one of the else
    // branches, which set end to -1.
    int e3 = __GENERATED_PEG__RULE__anyType__(pos, text, ref expr1);
    if (e3 >= 0)
    {
    int s6 = __GENERATED_PEG__RULE__identifier__(e3, text, ref ident2);
    if (s6 >= 0)
    {
    // "in" is compared right at the identifier's end, with no S call in between, whereas every
    // other keyword in this chain is followed by S.
    const string keywordIn = "in";
    int rp1 = -1;
    int t2 = s6;
    int k1 = 0;
    while (k1 < keywordIn.Length && t2 < text.Length)
    {
     chr_3 = text[t2];
     if (chr_3 != keywordIn[k1])
       break;
     t2++;
     k1++;
    }
    if (k1 == keywordIn.Length)
     rp1 = t2;
  if (rp1 >= 0){
    // Each keyword token spans from the end of the preceding part to the end of the keyword.
    __pattern_res1 = new Nemerle.Peg.NToken (s6, rp1);
    }
    int s9 = rp1 >= 0  ? __GENERATED_PEG__RULE__S__(rp1, text) : -1;
    // The chained conditionals pass -1 along, so expression is never called after a failed keyword
    // or S.
    int s10 = s9 >= 0 ? __GENERATED_PEG__RULE__expression__(s9, text, ref expr2) : -1;
    if (s10 >= 0)
    {
    const string keywordOn = "on";
    int rp2 = -1;
    int t3 = s10;
    int k2 = 0;
    while (k2 < keywordOn.Length && t3 < text.Length)
    {
     chr_3 = text[t3];
     if (chr_3 != keywordOn[k2])
       break;
     t3++;
     k2++;
    }
    if (k2 == keywordOn.Length)
     rp2 = t3;
     if (rp2 >= 0){
    __pattern_res2 = new Nemerle.Peg.NToken (s10, rp2);
    }
    int e4 = rp2 >= 0  ? __GENERATED_PEG__RULE__S__(rp2, text) : -1;
    // After "on", the left operand of the equality is parsed from the position returned by S.
    int s14 = e4 >= 0 ? __GENERATED_PEG__RULE__expression__(e4, text, ref expr3) : -1;
    if (s14 >= 0)
    {
    const string keywordEquals = "equals";
    int rp3 = -1;
    int t4 = s14;
    int k3 = 0;
    while (k3 < keywordEquals.Length && t4 < text.Length)
    {
     chr_3 = text[t4];
     if (chr_3 != keywordEquals[k3])
       break;
     t4++;
     k3++;
    }
    if (k3 == keywordEquals.Length)
     rp3 = t4;
     if (rp3 >= 0){
    __pattern_res3 = new Nemerle.Peg.NToken (s14, rp3);
    }
    int e5 = rp3 >= 0  ? __GENERATED_PEG__RULE__S__(rp3, text) : -1;
    int s18 = e5 >= 0 ? __GENERATED_PEG__RULE__expression__(e5, text, ref expr4) : -1;
    if (s18 >= 0)
    {
    // Optional tail: "into", S and an identifier. res6 and intoIdent stay local until the whole
    // tail matches.
    Nemerle.Peg.NToken  res6 = default (Nemerle.Peg.NToken);
    Identifier  intoIdent = null;
    const string keywordInto = "into";
    int rp4 = -1;
    int t5 = s18;
    int k4 = 0;
    while (k4 < keywordInto.Length && t5 < text.Length)
    {
     chr_3 = text[t5];
     if (chr_3 != keywordInto[k4])
       break;
     t5++;
     k4++;
    }
    if (k4 == keywordInto.Length)
     rp4 = t5;
     if (rp4 >= 0){
    res6 = new Nemerle.Peg.NToken (s18, rp4);
    }
    int s23 = rp4 >= 0 ? __GENERATED_PEG__RULE__S__(rp4, text) : -1;
    int s24 = s23 >= 0 ? __GENERATED_PEG__RULE__identifier__(s23, text, ref intoIdent) : -1;
    if (s24 >= 0)
    {
    // The tail matched, so ident1 holds Some of the "into" token and the identifier, and the
    // clause ends after that identifier.
    ident1 = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>>.Some(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>(res6,intoIdent));
    end = s24;
    }
    else
    {
    // Any failure in the tail is not an error: ident1 becomes None, end falls back to s18, and the
    // "into" text stays unconsumed.
    ident1 = Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>>.None._N_constant_object;
    end = s18;
    }
    }
    else
    end = -1;
    }
    else
    end = -1;
    }
    else
    end = -1;
    }
    else
    end = -1;
    }
    else
    end = -1;
    #endregion
    // The cache is written after the body, so both outcomes are recorded for this start position.
    __GENERATED_PEG__Memeoize_Pos__joinClause_2__ = pos;
    __GENERATED_PEG__Memeoize_End__joinClause_2__ = end;
    if (end >= 0)
    {
      
    result = joinClause_2(expr1, ident2, __pattern_res1, expr2, __pattern_res2, expr3, __pattern_res3, expr4, ident1);
    #region  Location Binding
    // The span runs from the start of the type expression to end, which includes the "into" part
    // whenever it matched.
    result.Location = new Nemerle.Peg.Location(_parsingSource,expr1.StartPos,end);
    #endregion
    __GENERATED_PEG__Memeoize_Res__joinClause_2__ = result;
    }
    else
    {
      if (__GENERATED_PEG__MaxRollback___joinClause_2__ < pos)
      {
        __GENERATED_PEG__MaxRollback___joinClause_2__ = pos;
      }
    }
  }
  return end;
  }



  /// <summary>
  /// Untyped join: the same sequence as the typed form but beginning directly with the range
  /// identifier, and with the same optional "into" tail.
  /// </summary>
  private int  __GENERATED_PEG__RULE__joinClause_1__(int pos, string text, ref  QueryExpr  result)
  {
  #region  VAR _
  char chr_4;
  Identifier  ident4 = null;
  Nemerle.Peg.NToken  res7 = default (Nemerle.Peg.NToken);
  Expr  expr5 = null;
  Nemerle.Peg.NToken  res8 = default (Nemerle.Peg.NToken);
  Expr  expr6 = null;
  Nemerle.Peg.NToken  res9 = default (Nemerle.Peg.NToken);
  Expr  expr7 = null;
  Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>>  ident3 = null;
  Nemerle.Peg.NToken  __pattern_res1 =  res7;
  Nemerle.Peg.NToken  __pattern_res2 =  res8;
  Nemerle.Peg.NToken  __pattern_res3 =  res9;
  int end;
  #endregion
  if (__GENERATED_PEG__Memeoize_Pos__joinClause_1__ == pos){
  if (__GENERATED_PEG__Memeoize_End__joinClause_1__ >= 0){
  result = __GENERATED_PEG__Memeoize_Res__joinClause_1__;
  };
  end = __GENERATED_PEG__Memeoize_End__joinClause_1__;
  }
  else
  {
    #region  Rule Body
    // The identifier is read at pos, so this alternative fails as soon as the first name isn't
    // directly followed by "in".
    int e6 = __GENERATED_PEG__RULE__identifier__(pos, text, ref ident4);
    if (e6 >= 0)
    {
    const string keywordIn = "in";
    int rp5 = -1;
    int t6 = e6;
    int k1 = 0;
    while (k1 < keywordIn.Length && t6 < text.Length)
    {
     chr_4 = text[t6];
     if (chr_4 != keywordIn[k1])
       break;
     t6++;
     k1++;
    }
    if (k1 == keywordIn.Length)
     rp5 = t6;
  if (rp5 >= 0){
    __pattern_res1 = new Nemerle.Peg.NToken (e6, rp5);
    }
    int s29 = rp5 >= 0  ? __GENERATED_PEG__RULE__S__(rp5, text) : -1;
    // The source expression begins after the whitespace that S consumes following "in".
    int s30 = s29 >= 0 ? __GENERATED_PEG__RULE__expression__(s29, text, ref expr5) : -1;
    if (s30 >= 0)
    {
    const string keywordOn = "on";
    int rp6 = -1;
    int t7 = s30;
    int k2 = 0;
    while (k2 < keywordOn.Length && t7 < text.Length)
    {
     chr_4 = text[t7];
     if (chr_4 != keywordOn[k2])
       break;
     t7++;
     k2++;
    }
    if (k2 == keywordOn.Length)
     rp6 = t7;
     if (rp6 >= 0){
    __pattern_res2 = new Nemerle.Peg.NToken (s30, rp6);
    }
    int e7 = rp6 >= 0  ? __GENERATED_PEG__RULE__S__(rp6, text) : -1;
    int s34 = e7 >= 0 ? __GENERATED_PEG__RULE__expression__(e7, text, ref expr6) : -1;
    if (s34 >= 0)
    {
    const string keywordEquals = "equals";
    int rp7 = -1;
    int t8 = s34;
    int k3 = 0;
    while (k3 < keywordEquals.Length && t8 < text.Length)
    {
     chr_4 = text[t8];
     if (chr_4 != keywordEquals[k3])
       break;
     t8++;
     k3++;
    }
    if (k3 == keywordEquals.Length)
     rp7 = t8;
     if (rp7 >= 0){
    __pattern_res3 = new Nemerle.Peg.NToken (s34, rp7);
    }
    int e8 = rp7 >= 0  ? __GENERATED_PEG__RULE__S__(rp7, text) : -1;
    int s38 = e8 >= 0 ? __GENERATED_PEG__RULE__expression__(e8, text, ref expr7) : -1;
    // From here on, failure of the "into" tail only drops the tail; s38 is already a valid end.
    if (s38 >= 0)
    {
    Nemerle.Peg.NToken  res10 = default (Nemerle.Peg.NToken);
    Identifier  intoIdent = null;
    const string keywordInto = "into";
    int rp8 = -1;
    int t9 = s38;
    int k4 = 0;
    while (k4 < keywordInto.Length && t9 < text.Length)
    {
     chr_4 = text[t9];
     if (chr_4 != keywordInto[k4])
       break;
     t9++;
     k4++;
    }
    if (k4 == keywordInto.Length)
     rp8 = t9;
     if (rp8 >= 0){
    res10 = new Nemerle.Peg.NToken (s38, rp8);
    }
    int s43 = rp8 >= 0 ? __GENERATED_PEG__RULE__S__(rp8, text) : -1;
    int s44 = s43 >= 0 ? __GENERATED_PEG__RULE__identifier__(s43, text, ref intoIdent) : -1;
    if (s44 >= 0)
    {
    ident3 = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>>.Some(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>(res10,intoIdent));
    end = s44;
    }
    else
    {
    // None is a shared constant object rather than a fresh instance for each parse.
    ident3 = Nemerle.Core.option<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken,Identifier>>.None._N_constant_object;
    end = s38;
    }
    }
    else
    end = -1;
    }
    else
    end = -1;
    }
    else
    end = -1;
    }
    else
    end = -1;
    #endregion
    __GENERATED_PEG__Memeoize_Pos__joinClause_1__ = pos;
    __GENERATED_PEG__Memeoize_End__joinClause_1__ = end;
    if (end >= 0)
    {
      
    result = joinClause_1(ident4, __pattern_res1, expr5, __pattern_res2, expr6, __pattern_res3, expr7, ident3);
    #region  Location Binding
    // The location begins at the range identifier, because this form has no leading type.
    result.Location = new Nemerle.Peg.Location(_parsingSource,ident4.StartPos,end);
    #endregion
    __GENERATED_PEG__Memeoize_Res__joinClause_1__ = result;
    }
    else
    {
      if (__GENERATED_PEG__MaxRollback___joinClause_1__ < pos)
      {
        __GENERATED_PEG__MaxRollback___joinClause_1__ = pos;
      }
    }
  }
  return end;
  }



  /// <summary>
  /// Matches "where", then S, then a booleanExpression, and returns the end of that expression or
  /// -1.
  /// </summary>
  private int  __GENERATED_PEG__RULE__whereClause__(int pos, string text, ref  QueryExpr  result)
  {
  #region  VAR _
  char chr_5;
  Nemerle.Peg.NToken  res11 = default (Nemerle.Peg.NToken);
  @Expr  expr8 = null;
  Nemerle.Peg.NToken  __pattern_res1 =  res11;
  int end;
  #endregion
  if (__GENERATED_PEG__Memeoize_Pos__whereClause__ == pos){
  if (__GENERATED_PEG__Memeoize_End__whereClause__ >= 0){
  result = __GENERATED_PEG__Memeoize_Res__whereClause__;
  };
  end = __GENERATED_PEG__Memeoize_End__whereClause__;
  }
  else
  {
    #region  Rule Body
    int rp9 = -1;
    int t10 = pos;
    const string keyword = "where";
    int k = 0;
    while (k < keyword.Length && t10 < text.Length)
    {
     chr_5 = text[t10];
     if (chr_5 != keyword[k])
       break;
     t10++;
     k++;
    }
    if (k == keyword.Length)
     rp9 = t10;
     if (rp9 >= 0){
    __pattern_res1 = new Nemerle.Peg.NToken (pos, rp9);
    }
    int e9 = rp9 >= 0  ? __GENERATED_PEG__RULE__S__(rp9, text) : -1;
    // The condition goes through booleanExpression rather than expression.
    int e9___ =e9 >= 0 ? __GENERATED_PEG__RULE__booleanExpression__(e9, text, ref expr8) : -1;
    __GENERATED_PEG__Memeoize_Pos__whereClause__ = pos;
    __GENERATED_PEG__Memeoize_End__whereClause__ = e9___;
    if (e9___ >= 0)
    {
      
  result = whereClause(__pattern_res1, expr8);

  // The Location spans from the keyword to the end of the condition node.
  result.Location = new Nemerle.Peg.Location(_parsingSource,__pattern_res1.StartPos,expr8.EndPos);
  __GENERATED_PEG__Memeoize_Res__whereClause__ = result;
    }
    else
    {
      if (__GENERATED_PEG__MaxRollback___whereClause__ < pos)
      {
        __GENERATED_PEG__MaxRollback___whereClause__ = pos;
      }
    };
    end = e9___;
    #endregion
  }
  return end;
  }



  /// <summary>
  /// Matches "let", S, an identifier, '=', the s rule and an expression, and returns the
  /// expression's end or -1.
  /// </summary>
  private int  __GENERATED_PEG__RULE__letClause__(int pos, string text, ref  QueryExpr  result)
  {
  #region  VAR _
  char chr_6;
  Nemerle.Peg.NToken  res12 = default (Nemerle.Peg.NToken);
  Identifier  ident5 = null;
  Nemerle.Peg.NToken  res13 = default (Nemerle.Peg.NToken);
  @Expr  expr9 = null;
  Nemerle.Peg.NToken  __pattern_res1 =  res12;
  Nemerle.Peg.NToken  __pattern_res2 =  res13;
  int end;
  #endregion
  if (__GENERATED_PEG__Memeoize_Pos__letClause__ == pos){
  if (__GENERATED_PEG__Memeoize_End__letClause__ >= 0){
  result = __GENERATED_PEG__Memeoize_Res__letClause__;
  };
  end = __GENERATED_PEG__Memeoize_End__letClause__;
  }
  else
  {
    #region  Rule Body
    int rp10 = -1;
    int t11 = pos;
    const string keyword = "let";
    int k = 0;
    while (k < keyword.Length && t11 < text.Length)
    {
     chr_6 = text[t11];
     if (chr_6 != keyword[k])
       break;
     t11++;
     k++;
    }
    if (k == keyword.Length)
     rp10 = t11;
     if (rp10 >= 0){
    __pattern_res1 = new Nemerle.Peg.NToken (pos, rp10);
    }
    int e10 = rp10 >= 0  ? __GENERATED_PEG__RULE__S__(rp10, text) : -1;
    int e10___ =e10 >= 0 ? __GENERATED_PEG__RULE__identifier__(e10, text, ref ident5) : -1;
    int e11___;
    if (e10___ >= 0)
    {
    int rp11 = -1;
    int t12 = e10___;
    // Single-character match: t12 moves past the character before the test, so on '=' rp11 is one
    // past it. If the identifier ends at index 5 and text[5] is '=', then rp11 = 6.
    if (t12 < text.Length)
    {
     chr_6 = text[t12];
     t12++;
     if (chr_6 == '=')
       rp11 = t12;
    }
  if (rp11 >= 0){
    __pattern_res2 = new Nemerle.Peg.NToken (e10___, rp11);
    }
    // After '=' the lowercase s rule runs, not S, so a missing '=' or any earlier failure sets
    // e11___ to -1.
    int e11 = rp11 >= 0  ? __GENERATED_PEG__RULE__s__(rp11, text) : -1;
    e11___ =e11 >= 0 ? __GENERATED_PEG__RULE__expression__(e11, text, ref expr9) : -1;
    }
    else
    e11___ = -1;
    __GENERATED_PEG__Memeoize_Pos__letClause__ = pos;
    __GENERATED_PEG__Memeoize_End__letClause__ = e11___;
    if (e11___ >= 0)
    {
      
  result = letClause(__pattern_res1, ident5, __pattern_res2, expr9);

  // The Location spans from "let" to the end of the assigned expression.
  result.Location = new Nemerle.Peg.Location(_parsingSource,__pattern_res1.StartPos,expr9.EndPos);
  __GENERATED_PEG__Memeoize_Res__letClause__ = result;
    }
    else
    {
      if (__GENERATED_PEG__MaxRollback___letClause__ < pos)
      {
        __GENERATED_PEG__MaxRollback___letClause__ = pos;
      }
    };
    end = e11___;
    #endregion
  }
  return end;
  }



  /// <summary>
  /// Matches "from", S, then one of two alternative bodies, stored through __option1112.
  /// </summary>
  private int  __GENERATED_PEG__RULE__fromClause__(int pos, string text, ref  QueryExpr  result)
  {
  #region  VAR _
  char chr_7;
  Nemerle.Peg.NToken  res14 = default (Nemerle.Peg.NToken);
  Nemerle.Peg.NToken  __pattern_res1 =  res14;
  QueryExpr  __option1112 = null;
  int end;
  #endregion
  if (__GENERATED_PEG__Memeoize_Pos__fromClause__ == pos){
  if (__GENERATED_PEG__Memeoize_End__fromClause__ >= 0){
  result = __GENERATED_PEG__Memeoize_Res__fromClause__;
  };
  end = __GENERATED_PEG__Memeoize_End__fromClause__;
  }
  else
  {
    #region  Rule Body
    int rp12 = -1;
    int t13 = pos;
    const string keyword = "from";
    int k = 0;
    while (k < keyword.Length && t13 < text.Length)
    {
     chr_7 = text[t13];
     if (chr_7 != keyword[k])
       break;
     t13++;
     k++;
    }
    if (k == keyword.Length)
     rp12 = t13;
     if (rp12 >= 0){
    __pattern_res1 = new Nemerle.Peg.NToken (pos, rp12);
    }
    int __pos__;
    int e12;
    int s51;
    if (rp12 >= 0)
    {
  __pos__ = __GENERATED_PEG__RULE__S__(rp12, text);
  s51 = __pos__;
    }
    else
  s51 = -1;
    if (s51 >= 0)
    {
    int l2;
    int s53;
    // The first alternative is tried first; the second runs only on its failure and starts again
    // at s51.
    int alt1 = __GENERATED_PEG__RULE__fromClause_1__(s51, text, ref __option1112);
    if (alt1 >= 0)
      s53 = alt1;
    else
      s53 = __GENERATED_PEG__RULE__fromClause_2__(s51, text, ref __option1112);
  l2 = s53;
  e12 = l2;
    }
    else
  e12 = -1;
    __GENERATED_PEG__Memeoize_Pos__fromClause__ = pos;
    __GENERATED_PEG__Memeoize_End__fromClause__ = e12;
    if (e12 >= 0)
    {
      
  result = fromClause(__pattern_res1, __option1112);

  // The span ends at the alternative's EndPos, so it covers the whole from clause, not just the
  // keyword.
  result.Location = new Nemerle.Peg.Location(_parsingSource,__pattern_res1.StartPos,__option1112.EndPos);
  __GENERATED_PEG__Memeoize_Res__fromClause__ = result;
    }
    else
    {
      if (__GENERATED_PEG__MaxRollback___fromClause__ < pos)
      {
        __GENERATED_PEG__MaxRollback___fromClause__ = pos;
      }
    };
    end = e12;
    #endregion
  }
  return end;
  }

#endregion
}}
