/*
 * Scans a fixed list of per-rule integer fields on the parser, finds the largest value among them,
 * and collects the integer ids paired with every field that reaches that value.
 * GetMaxRollbackPosAndIds drives the scan. It creates a fresh list, starts the running maximum at
 * -1, and calls UpdateMaxRollback once for each field, in source order. UpdateMaxRollback carries
 * the maximum and the list between calls through a ref int and the shared list. The fields are
 * only read, so calling the method repeatedly has no side effects on the parser. The order of the
 * calls only affects the order of ids within the returned list, never the maximum itself.
 */
using System;
using System.Collections.Generic;

using SCG = System.Collections.Generic;

namespace CSharpParser
{
  public partial class Parser
  {
    /// <summary>
    /// Folds one (rollbackPos, ruleId) pair into the running result. maxPos is the largest
    /// rollbackPos seen so far and maxIds holds the ids whose rollbackPos equals it. Because maxPos
    /// is passed by ref, the caller's local changes between calls. maxIds is the same list object
    /// on every call. The invariant after each call is that maxIds contains only ids whose position
    /// equals the current maxPos, listed in call order. The method is called here only with the
    /// non-null list built in GetMaxRollbackPosAndIds.
    /// </summary>
    private static void UpdateMaxRollback(int rollbackPos, int ruleId, ref int maxPos, SCG.List<int> maxIds)
    {
      // A strictly larger position starts a new maximum. A position equal to maxPos falls through
      // to the add below, so ties accumulate instead of replacing each other. A smaller position
      // changes nothing at all. Because of this, maxPos never decreases over the sequence of
      // calls.
      if (maxPos < rollbackPos)
      {
        // The new maximum is stored first so the equality test below succeeds for this same call.
        // That lets the rule that raised the maximum be recorded at once.
        maxPos = rollbackPos;
        // Ids gathered for the old, smaller maximum no longer match maxPos and are discarded. For
        // example, with maxPos 5 and ids [a, b], a call with position 7 leaves maxPos 7 and, after
        // the add below, ids [c].
        maxIds.Clear();
      }

      // Positions of zero or less are never recorded, even when they equal maxPos. Starting from
      // -1, a position of 0 raises maxPos to 0 and clears the list but adds nothing. So when the
      // final maximum is 0 or -1 the returned list is empty. With positions 5, 3, 5, 7 the trace
      // runs as follows: [a] at 5, unchanged for 3, [a, b] for the tie at 5, then [c] at 7.
      if (rollbackPos > 0 && maxPos == rollbackPos)
        maxIds.Add(ruleId);
    }

    /// <summary>
    /// Returns the highest value among the per-rule fields together with the ids of all rules
    /// holding exactly that value. A fresh list is built on each call, so the caller owns it and
    /// later calls do not alter it. The result reflects the fields as they are at the moment of the
    /// call. The first tuple element is the maximum, or -1 if no field is 0 or more. The second
    /// element is the list of ids, which is empty when that maximum is not positive.
    /// </summary>
    public Nemerle.Builtins.Tuple<int, SCG.List<int>> GetMaxRollbackPosAndIds()
    {
      // The constructor argument is only an initial capacity. The list still grows if more rules
      // tie at the maximum, and it can be empty.
      var maxIds = new SCG.List<int>(42);
      // Starting at -1 means any field value of 0 or more becomes the first maximum. A field at -1
      // or below can never raise maxPos or be listed, because it is never strictly greater than
      // maxPos and fails the positive check.
      int maxPos = -1;

      // The first call pairs the start field with id 0. If start holds, say, 4, maxPos becomes 4
      // and the list becomes [0]. Every later call is then compared against 4.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___start__, 0, ref maxPos, maxIds);
      // From here on, each call competes with the running maximum. If compilationUnit held 9 after
      // start held 4, the list [0] would be cleared and replaced by [92]. If it held 4, the result
      // would be [0, 92].
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___compilationUnit__, 92, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___namespaceMemberDeclarations__, 91, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___namespaceMemberDeclaration__, 90, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___namespaceTypeDeclaration__, 89, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeDeclaration__, 80, ref maxPos, maxIds);
      // The ids are not in ascending order along these calls; 301 here is followed by 1 on the
      // next line. The returned list follows the order of the calls, not the numeric order of the
      // ids.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___delegateDeclaration__, 301, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___semicolon__, 1, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterConstraintsClauses__, 253, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterConstraintsClause__, 252, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterConstraints__, 251, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterConstraint__, 250, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterConstraint_base__, 249, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterConstraint_type__, 248, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterConstraint_ctor__, 247, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___formalParameterList__, 264, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___formalParameter__, 263, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___defaultArgument__, 262, ref maxPos, maxIds);
      // Example of a tie across neighbouring lines: if expression and assignmentExpression both
      // held 12 and no other field exceeded 12, the list would end as [107, 154]. That order comes
      // from these two lines.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___expression__, 107, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___assignmentExpression__, 154, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___assignmentOperator__, 153, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___conditionalExpression__, 152, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___binaryOperatorExpression__, 151, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyTypeNullableHackAccess__, 117, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyTypeNullableHack__, 76, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeSpecifier__, 69, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___pointerSpecifier__, 67, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___rankSpecifier__, 66, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___rankSeparators__, 65, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyNonArrayTypeNullableHack__, 71, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeName__, 64, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___qualifiedIdentifier__, 26, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___qualifiedIdentifierPart__, 25, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___qualifiedIdentifierPartOpenTypeArguments__, 24, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___qualifiedIdentifierPartTypeArguments__, 23, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeArguments__, 78, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeArgument__, 77, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___predefinedType__, 63, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeTestingOperator__, 150, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___binaryOperator__, 149, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___prefixExpression__, 148, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___postfixExpression__, 142, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___postfixOperator__, 141, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___memberExpression__, 140, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___memberOperator__, 139, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___callOrIndexerExpression__, 138, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___callArguments__, 137, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___argumentList__, 106, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___argument__, 105, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___argumentModfier__, 104, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___argumentName__, 103, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___indexerArguments__, 136, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___otherExpression__, 135, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___sizeofExpression__, 122, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anonymousMethodExpression__, 134, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___block__, 243, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___statementList__, 242, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___statement__, 241, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___embeddedStatement__, 196, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fixedStatement__, 240, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___localVariableDeclaration__, 191, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___variableDeclarators__, 102, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___variableDeclarator__, 101, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___complexInitializer__, 97, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___variableInitializerList__, 96, ref maxPos, maxIds);
      // Here 98 is recorded after 96 and before 94, because the list follows call order. A caller
      // that needs the ids sorted gets no such ordering from this method.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___variableInitializer__, 98, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___propertyInitializer__, 94, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___expressionInitializer__, 93, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___stackallocInitializer__, 95, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___localVariableType__, 190, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___localVariableType_any__, 189, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___localVariableType_var__, 188, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___unsafeStatement__, 239, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___yieldStatement__, 238, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___yieldStatement_break__, 237, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___yieldStatement_return__, 236, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___usingStatement__, 235, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___resourceAcquisition__, 234, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___resourceAcquisition_expr__, 233, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___resourceAcquisition_var__, 232, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___lockStatement__, 231, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___uncheckedStatement__, 230, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___checkedStatement__, 229, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___tryStatement__, 228, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___tryStatement_finally__, 227, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___finallyClause__, 225, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___tryStatement_catch__, 226, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___catchClauses__, 224, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___catchClause__, 223, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___jumpStatement__, 222, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___throwStatement__, 221, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___returnStatement__, 220, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___gotoStatement__, 219, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___gotoStatement_id__, 218, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___gotoStatement_default__, 217, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___gotoStatement_case__, 216, ref maxPos, maxIds);
      // The pairing of field and id is fixed by each line alone. Editing the number on a line
      // changes which id is reported for that field without affecting any other rule.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___constantExpression__, 109, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___continueStatement__, 215, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___breakStatement__, 214, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___iterationStatement__, 213, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___foreachStatement__, 212, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___forStatement__, 211, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___forIterator__, 210, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___statementExpressionList__, 194, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___statementExpression__, 193, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___forCondition__, 209, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___booleanExpression__, 110, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___forInitializer__, 208, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___forInitializer_expr__, 207, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___forInitializer_var__, 206, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___doStatement__, 205, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___whileStatement__, 204, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___selectionStatement__, 203, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___switchStatement__, 202, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___switchSections__, 201, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___switchSection__, 200, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___switchLabel_default__, 199, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___switchLabel_case__, 198, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___ifStatement__, 197, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___expressionStatement__, 195, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___emptyStatement__, 185, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___declarationStatement__, 192, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___localConstantDeclaration__, 187, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___constantDeclarators__, 100, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___constantDeclarator__, 99, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___labeledStatement__, 186, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionSignature__, 133, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterList__, 132, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameter__, 131, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___explicitAnonymousFunctionParameterModifier__, 130, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___defaultValueExpression__, 121, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___uncheckedExpression__, 120, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___checkedExpression__, 119, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeofExpression__, 118, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___newExpression__, 129, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___newAnonymous__, 128, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___newArray_3__, 127, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___newObject_2__, 124, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyNonArrayType__, 70, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___newArray_2__, 126, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___newArray_1__, 125, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___expressionList__, 108, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___newObject_1__, 123, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___predefinedAccess__, 116, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___baseAccess__, 115, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___thisAccess__, 114, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___parenthesizedExpression__, 113, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___literalExpression__, 112, ref maxPos, maxIds);
      // Each call is independent of its neighbours apart from the shared maxPos and list. Moving a
      // line only changes where its id appears among tied ids.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___literal__, 62, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___stringLiteral__, 61, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___verbatimStringLiteral__, 60, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___verbatimStringLiteralPart__, 59, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___verbatimStringLiteralCharacterSequence__, 57, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___quoteEscapeSequence__, 58, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___regularStringLiteral__, 55, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___regularStringLiteralPart__, 54, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___regularStringLiteralCharacterSequence__, 53, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___hexadecimalEscapeSequence__, 47, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___unicodeEscapeSequence__, 46, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___unicodeEscapeSequence_U__, 45, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___unicodeEscapeSequence_u__, 44, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___simpleEscapeSequence__, 48, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___characterLiteral__, 51, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___character__, 50, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___singleCharacter__, 49, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___integerLiteral__, 37, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___decimalIntegerLiteral__, 35, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___integerTypeSuffix__, 34, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___hexadecimalIntegerLiteral__, 36, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___realLiteral__, 43, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___realLiteral_3__, 42, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___realTypeSuffix__, 38, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___realLiteral_2__, 41, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___exponentPart__, 39, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___realLiteral_1__, 40, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___nullLiteral__, 29, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___booleanLiteral__, 30, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___simpleName__, 111, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___mayBeGenericArgumentList__, 79, ref maxPos, maxIds);
      // A rule's field takes part in the result only through a call like these. A field left out
      // of this sequence can neither raise maxPos nor appear in the list.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___queryExpression__, 184, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___queryBody__, 183, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___queryContinuation__, 180, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___selectOrGroupClause__, 179, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___groupClause__, 178, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___selectClause__, 177, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___queryBodyClauses__, 182, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___queryBodyClause__, 181, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___orderbyClause__, 176, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___oderings__, 175, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___ordering__, 174, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___orderingDirection__, 173, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___joinClause__, 172, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___joinClause_2__, 171, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___joinClause_1__, 170, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___whereClause__, 169, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___letClause__, 168, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fromClause__, 167, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fromClause_2__, 166, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fromClause_1__, 165, ref maxPos, maxIds);
      // Moving this call earlier or later cannot change the final maxPos. The maximum of a set of
      // values does not depend on the order in which they are compared.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___castOperator__, 147, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___castSuffix_3__, 146, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___castSuffix_2__, 145, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyTypeWithSpecifier__, 75, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_2__, 74, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyTypeWithSpecifier_1__, 73, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___castSuffix_1__, 144, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___prefixOperator__, 143, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___lambdaExpression__, 164, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anonymousFunctionBody__, 163, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anonymousFunctionBody_block__, 162, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anonymousFunctionBody_expression__, 161, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anonymousFunctionSignature__, 160, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature__, 159, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_2__, 158, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameterList__, 156, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionParameter__, 155, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___implicitAnonymousFunctionSignature_1__, 157, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___parameterModifier__, 261, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameterList__, 246, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeParameter__, 245, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___varianceAnnotation__, 244, ref maxPos, maxIds);
      // A field that is positive but below the running maximum is simply skipped. Its id is not
      // kept anywhere, even if the maximum was only reached by an earlier call.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___identifier__, 22, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___identifierBody__, 21, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___escapedIdentifierBody__, 20, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___escapedIdentifierPartCharacter__, 18, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___escapedIdentifierStartCharacter__, 19, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___normalIdentifierBody__, 17, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___anyType__, 72, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___modifiers__, 255, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___modifier__, 254, ref maxPos, maxIds);
      // Large ids such as 312 are handled exactly like small ones. The id is only stored, never
      // compared, so its value has no influence on maxPos.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___attributes__, 312, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___attributeSection__, 311, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___attributeList__, 304, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___attribute__, 303, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___attributeArguments__, 302, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___attributeTargetSpecifier__, 310, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___attributeTarget__, 309, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___enumDeclaration__, 300, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___enumBody__, 299, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___enumMemberDeclarations__, 298, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___enumMemberDeclaration__, 297, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___enumBase__, 296, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___classStructInterfaceDeclaration__, 295, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeBody__, 294, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeMemberDeclarations__, 292, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeMemberDeclaration__, 291, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fixedSizeBufferDeclaration__, 260, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarators__, 259, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fixedSizeBufferDeclarator__, 258, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___nestedTypeDeclaration__, 290, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___destructorDeclaration__, 289, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___methodBody__, 265, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___indexerDeclaration__, 281, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___accessorDeclarations__, 271, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___accessorDeclarations_2__, 270, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___getAccessorDeclaration__, 267, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___setAccessorDeclaration__, 268, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___accessorDeclarations_1__, 269, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeMemberIdentifier__, 28, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeMemberIdentifierPart__, 27, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___operatorDeclaration__, 286, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___operatorDeclarator__, 285, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__, 283, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___overloadableOperator__, 282, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__, 284, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___eventDeclaration__, 280, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___eventDeclaration_2__, 279, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___eventDeclaration_1__, 278, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___eventAccessorDeclarations__, 277, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___eventAccessorDeclarations_2__, 276, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___addAccessorDeclaration__, 273, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___removeAccessorDeclaration__, 274, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___eventAccessorDeclarations_1__, 275, ref maxPos, maxIds);
      // Near the end of the scan, a field larger than everything before it still discards every id
      // collected so far. The list then restarts with this rule's id.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___constructorDeclaration__, 288, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___constructorInitializer__, 287, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___constantDeclaration__, 256, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___fieldDeclaration__, 257, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___propertyDeclaration__, 272, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___methodDeclaration__, 266, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___typeBase__, 293, ref maxPos, maxIds);
      // Fields with equal values keep accumulating up to the very last call. There is no upper
      // bound on how many ids end up in the list.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___namespaceDeclaration__, 88, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___namespaceBody__, 87, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___globalAttributes__, 308, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___globalAttributeSection__, 307, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___globalAttributeTargetSpecifier__, 306, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___globalAttributeTarget__, 305, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___usingDirectives__, 86, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___usingDirective__, 85, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___usingNamespaceDirective__, 84, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___usingAliasDirective__, 83, ref maxPos, maxIds);
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___externAliasDirectives__, 82, ref maxPos, maxIds);
      // This is the last call. After it, maxPos and maxIds hold the final maximum and every id
      // whose field equals it.
      UpdateMaxRollback(__GENERATED_PEG__MaxRollback___externAliasDirective__, 81, ref maxPos, maxIds);

      // Packs the maximum and the id list into a tuple. The list is the same object that was
      // filled by the calls above, and it is not copied before being returned.
      return new Nemerle.Builtins.Tuple<int, SCG.List<int>>(maxPos, maxIds);
    }
  } // end class Parser
} // end namespace
