namespace CSharpParser
{
    public partial class Parser
    {
        static int MatchLiteral(int pos, string text, string literal)
        {
            int end = pos;
            foreach (char expected in literal)
            {
                if (!(end < text.Length) || text[end] != expected)
                    return -1;
                end++;
            }
            return end;
        }

        int __GENERATED_PEG__RULE__checkedStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "checked");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            return afterSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__block__(afterSpace, text);
        }
        
        
        int __GENERATED_PEG__RULE__tryStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "try");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            int afterBlock = afterSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__block__(afterSpace, text);
            if (afterBlock < 0)
                return -1;
            int catchEnd = 
            __GENERATED_PEG__RULE__tryStatement_catch__(afterBlock, text);
            if (!(catchEnd < 0))
                return catchEnd;
            return 
            __GENERATED_PEG__RULE__tryStatement_finally__(afterBlock, text);
        }
        
        int __GENERATED_PEG__RULE__tryStatement_finally__(int pos, string text)
        {
            return 
            __GENERATED_PEG__RULE__finallyClause__(pos, text);
        }
        
        
        int __GENERATED_PEG__RULE__finallyClause__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "finally");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            return afterSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__block__(afterSpace, text);
        }
        
        int __GENERATED_PEG__RULE__tryStatement_catch__(int pos, string text)
        {
            int clausesEnd = 
            __GENERATED_PEG__RULE__catchClauses__(pos, text);
            if (clausesEnd < 0)
                return -1;
            int finallyEnd = 
            __GENERATED_PEG__RULE__finallyClause__(clausesEnd, text);
            return finallyEnd < 0 ? clausesEnd : finallyEnd;
        }
        
        int __GENERATED_PEG__RULE__catchClauses__(int pos, string text)
        {
            int count = 0;
            int current = pos;
            while (true)
            {
                int next = 
                __GENERATED_PEG__RULE__catchClause__(current, text);
                if ((next < 0))
                    break;
                current = next;
                count++;
            }
            return count < 1 ? -1 : 
            current;
        }
        
        
        int __GENERATED_PEG__RULE__catchClause__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "catch");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            if (afterSpace < 0)
                return -1;
            // catch_specifiers
            int specifierEnd = MatchLiteral(afterSpace, text, "(");
            if (!(specifierEnd < 0))
                specifierEnd = __GENERATED_PEG__RULE__s__(specifierEnd, text);
            if (!(specifierEnd < 0))
                specifierEnd = __GENERATED_PEG__RULE__anyType__(specifierEnd, text);
            if (!(specifierEnd < 0))
            {
                int nameEnd = 
                __GENERATED_PEG__RULE__identifier__(specifierEnd, text);
                specifierEnd = nameEnd < 0 ? specifierEnd : nameEnd;
            }
            if (!(specifierEnd < 0))
                specifierEnd = MatchLiteral(specifierEnd, text, ")");
            if (!(specifierEnd < 0))
                specifierEnd = __GENERATED_PEG__RULE__s__(specifierEnd, text);
            int blockStart = specifierEnd < 0 ? afterSpace : specifierEnd;
            return blockStart < 0 ? -1 : 
            __GENERATED_PEG__RULE__block__(blockStart, text);
        }
        
        int __GENERATED_PEG__RULE__jumpStatement__(int pos, string text)
        {
            int result = 
            __GENERATED_PEG__RULE__breakStatement__(pos, text);
            if (!(result < 0))
                return result;
            result = 
            __GENERATED_PEG__RULE__continueStatement__(pos, text);
            if (!(result < 0))
                return result;
            result = 
            __GENERATED_PEG__RULE__gotoStatement__(pos, text);
            if (!(result < 0))
                return result;
            result = 
            __GENERATED_PEG__RULE__returnStatement__(pos, text);
            if (!(result < 0))
                return result;
            return 
            __GENERATED_PEG__RULE__throwStatement__(pos, text);
        }
        
        int __GENERATED_PEG__RULE__throwStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "throw");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            if (afterSpace < 0)
                return -1;
            int expressionEnd = 
            __GENERATED_PEG__RULE__expression__(afterSpace, text);
            int beforeSemicolon = expressionEnd < 0 ? afterSpace : expressionEnd;
            return beforeSemicolon < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(beforeSemicolon, text);
        }
        
        int __GENERATED_PEG__RULE__returnStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "return");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            if (afterSpace < 0)
                return -1;
            int expressionEnd = 
            __GENERATED_PEG__RULE__expression__(afterSpace, text);
            int beforeSemicolon = expressionEnd < 0 ? afterSpace : expressionEnd;
            return beforeSemicolon < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(beforeSemicolon, text);
        }
        
        int __GENERATED_PEG__RULE__gotoStatement__(int pos, string text)
        {
            int result = 
            __GENERATED_PEG__RULE__gotoStatement_case__(pos, text);
            if (!(result < 0))
                return result;
            result = 
            __GENERATED_PEG__RULE__gotoStatement_default__(pos, text);
            if (!(result < 0))
                return result;
            return 
            __GENERATED_PEG__RULE__gotoStatement_id__(pos, text);
        }
        
        
        int __GENERATED_PEG__RULE__gotoStatement_id__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "goto");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            int labelEnd = afterSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__identifier__(afterSpace, text);
            return labelEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(labelEnd, text);
        }
        
        int __GENERATED_PEG__RULE__gotoStatement_default__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "goto");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            int defaultEnd = afterSpace < 0 ? -1 : 
            MatchLiteral(afterSpace, text, "default");
            int afterDefaultSpace = defaultEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(defaultEnd, text);
            return afterDefaultSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(afterDefaultSpace, text);
        }
        
        
        int __GENERATED_PEG__RULE__gotoStatement_case__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "goto");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            int caseEnd = afterSpace < 0 ? -1 : 
            MatchLiteral(afterSpace, text, "case");
            int afterCaseSpace = caseEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(caseEnd, text);
            int constantEnd = afterCaseSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__constantExpression__(afterCaseSpace, text);
            return constantEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(constantEnd, text);
        }
        
        int __GENERATED_PEG__RULE__constantExpression__(int pos, string text)
        {
            return 
            __GENERATED_PEG__RULE__expression__(pos, text);
        }
        
        
        int __GENERATED_PEG__RULE__continueStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "continue");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            return afterSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(afterSpace, text);
        }
        
        int __GENERATED_PEG__RULE__breakStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "break");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            return afterSpace < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(afterSpace, text);
        }
        
        int __GENERATED_PEG__RULE__iterationStatement__(int pos, string text)
        {
            int result = 
            __GENERATED_PEG__RULE__whileStatement__(pos, text);
            if (!(result < 0))
                return result;
            result = 
            __GENERATED_PEG__RULE__doStatement__(pos, text);
            if (!(result < 0))
                return result;
            result = 
            __GENERATED_PEG__RULE__forStatement__(pos, text);
            if (!(result < 0))
                return result;
            return 
            __GENERATED_PEG__RULE__foreachStatement__(pos, text);
        }
        
        
        int __GENERATED_PEG__RULE__foreachStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "foreach");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            int openEnd = afterSpace < 0 ? -1 : 
            MatchLiteral(afterSpace, text, "(");
            int afterOpen = openEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__s__(openEnd, text);
            int typeEnd = afterOpen < 0 ? -1 : 
            __GENERATED_PEG__RULE__localVariableType__(afterOpen, text);
            int nameEnd = typeEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__identifier__(typeEnd, text);
            int inEnd = nameEnd < 0 ? -1 : 
            MatchLiteral(nameEnd, text, "in");
            int afterIn = inEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__s__(inEnd, text);
            int expressionEnd = afterIn < 0 ? -1 : 
            __GENERATED_PEG__RULE__expression__(afterIn, text);
            int closeEnd = expressionEnd < 0 ? -1 : 
            MatchLiteral(expressionEnd, text, ")");
            int afterClose = closeEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__s__(closeEnd, text);
            return afterClose < 0 ? -1 : 
            __GENERATED_PEG__RULE__embeddedStatement__(afterClose, text);
        }
        
        
        int __GENERATED_PEG__RULE__forStatement__(int pos, string text)
        {
            int keywordEnd = MatchLiteral(pos, text, "for");
            int afterSpace = keywordEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__S__(keywordEnd, text);
            int openEnd = afterSpace < 0 ? -1 : 
            MatchLiteral(afterSpace, text, "(");
            int afterOpen = openEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__s__(openEnd, text);
            if (afterOpen < 0)
                return -1;
            int initializerEnd = 
            __GENERATED_PEG__RULE__forInitializer__(afterOpen, text);
            int afterInitializer = initializerEnd < 0 ? afterOpen : initializerEnd;
            int firstSemicolonEnd = afterInitializer < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(afterInitializer, text);
            if (firstSemicolonEnd < 0)
                return -1;
            int conditionEnd = 
            __GENERATED_PEG__RULE__forCondition__(firstSemicolonEnd, text);
            int afterCondition = conditionEnd < 0 ? firstSemicolonEnd : conditionEnd;
            int secondSemicolonEnd = afterCondition < 0 ? -1 : 
            __GENERATED_PEG__RULE__semicolon__(afterCondition, text);
            if (secondSemicolonEnd < 0)
                return -1;
            int iteratorEnd = 
            __GENERATED_PEG__RULE__forIterator__(secondSemicolonEnd, text);
            int afterIterator = iteratorEnd < 0 ? secondSemicolonEnd : iteratorEnd;
            int closeEnd = afterIterator < 0 ? -1 : 
            MatchLiteral(afterIterator, text, ")");
            int afterClose = closeEnd < 0 ? -1 : 
            __GENERATED_PEG__RULE__s__(closeEnd, text);
            return afterClose < 0 ? -1 : 
            __GENERATED_PEG__RULE__embeddedStatement__(afterClose, text);
        }
        
        int __GENERATED_PEG__RULE__forIterator__(int pos, string text)
        {
            return 
            __GENERATED_PEG__RULE__statementExpressionList__(pos, text);
        }
        
        
        int __GENERATED_PEG__RULE__statementExpressionList__(int pos, string text)
        {
            int first = 
            __GENERATED_PEG__RULE__statementExpression__(pos, text);
            if (first < 0)
                return -1;
            int current = first;
            while (true)
            {
                int commaEnd = MatchLiteral(current, text, ",");
                int afterComma = commaEnd < 0 ? -1 : 
                __GENERATED_PEG__RULE__s__(commaEnd, text);
                int next = afterComma < 0 ? -1 : 
                __GENERATED_PEG__RULE__statementExpression__(afterComma, text);
                if ((next < 0))
                    break;
                current = next;
            }
            return current;
        }
        
        int __GENERATED_PEG__RULE__statementExpression__(int pos, string text)
        {
            return 
            __GENERATED_PEG__RULE__expression__(pos, text);
        }
        
        int __GENERATED_PEG__RULE__forCondition__(int pos, string text)
        {
            return 
            __GENERATED_PEG__RULE__booleanExpression__(pos, text);
        }
        
        int __GENERATED_PEG__RULE__booleanExpression__(int pos, string text)
        {
            return 
            __GENERATED_PEG__RULE__expression__(pos, text);
        }
        
        int __GENERATED_PEG__RULE__forInitializer__(int pos, string text)
        {
            int result = 
            __GENERATED_PEG__RULE__forInitializer_var__(pos, text);
            if (!(result < 0))
                return result;
            return 
            __GENERATED_PEG__RULE__forInitializer_expr__(pos, text);
        }
        
        int __GENERATED_PEG__RULE__forInitializer_expr__(int pos, string text)
        {
            return 
            __GENERATED_PEG__RULE__statementExpressionList__(pos, text);
        }
        
    }

}
