using Nemerle.Builtins;
using Nemerle.Core;
using Nemerle.Peg;

namespace CSharpParser
{
    public partial class Parser
    {
        // eventDeclaration_2 : attributes? modifiers? "event" S anyType variableDeclarators semicolon
        private int __GENERATED_PEG__RULE__eventDeclaration_2__(int pos, string text, ref TypeMember result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__eventDeclaration_2__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__eventDeclaration_2__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__eventDeclaration_2__;
                return __GENERATED_PEG__Memeoize_End__eventDeclaration_2__;
            }

            option<list<CustomAttribute>> attributes;
            option<list<Modifier>> modifiers;
            NToken eventKeyword = default(NToken);
            Expr type = null;
            list<VToken<Tuple<Identifier, VariableInitializer>>> declarators = null;
            NToken semicolon = default(NToken);

            list<CustomAttribute> attributeList = null;
            int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
            int current;
            if (attributesEnd >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
                current = attributesEnd;
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                current = pos;
            }

            list<Modifier> modifierList = null;
            int modifiersEnd = __GENERATED_PEG__RULE__modifiers__(current, text, ref modifierList);
            if (modifiersEnd >= 0)
            {
                modifiers = new option<list<Modifier>>.Some(modifierList);
                current = modifiersEnd;
            }
            else
            {
                modifiers = option<list<Modifier>>.None._N_constant_object;
            }

            int end = -1;
            if (current + 5 <= text.Length && string.CompareOrdinal(text, current, "event", 0, 5) == 0)
            {
                end = current + 5;
                eventKeyword = new NToken(current, end);
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__S__(end, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__anyType__(end, text, ref type);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__variableDeclarators__(end, text, ref declarators);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__semicolon__(end, text, ref semicolon);

            __GENERATED_PEG__Memeoize_Pos__eventDeclaration_2__ = pos;
            __GENERATED_PEG__Memeoize_End__eventDeclaration_2__ = end;
            if (end >= 0)
            {
                result = eventDeclaration_2(attributes, modifiers, eventKeyword, type, declarators, semicolon);
                result.Location = new Location(_parsingSource, pos, semicolon.EndPos);
                __GENERATED_PEG__Memeoize_Res__eventDeclaration_2__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventDeclaration_2__ < pos)
            {
                __GENERATED_PEG__MaxRollback___eventDeclaration_2__ = pos;
            }
            return end;
        }

        // eventDeclaration_1 : attributes? modifiers? "event" S anyType typeMemberIdentifier "{" s eventAccessorDeclarations "}" s
        private int __GENERATED_PEG__RULE__eventDeclaration_1__(int pos, string text, ref TypeMember result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__eventDeclaration_1__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__eventDeclaration_1__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__eventDeclaration_1__;
                return __GENERATED_PEG__Memeoize_End__eventDeclaration_1__;
            }

            option<list<CustomAttribute>> attributes;
            option<list<Modifier>> modifiers;
            NToken eventKeyword = default(NToken);
            Expr type = null;
            Expr name = null;
            NToken openBrace = default(NToken);
            Tuple<PropertyAccessor, PropertyAccessor> accessors = default(Tuple<PropertyAccessor, PropertyAccessor>);
            NToken closeBrace = default(NToken);

            list<CustomAttribute> attributeList = null;
            int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
            int current;
            if (attributesEnd >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
                current = attributesEnd;
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                current = pos;
            }

            list<Modifier> modifierList = null;
            int modifiersEnd = __GENERATED_PEG__RULE__modifiers__(current, text, ref modifierList);
            if (modifiersEnd >= 0)
            {
                modifiers = new option<list<Modifier>>.Some(modifierList);
                current = modifiersEnd;
            }
            else
            {
                modifiers = option<list<Modifier>>.None._N_constant_object;
            }

            int end = -1;
            if (current + 5 <= text.Length && string.CompareOrdinal(text, current, "event", 0, 5) == 0)
            {
                end = current + 5;
                eventKeyword = new NToken(current, end);
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__S__(end, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__anyType__(end, text, ref type);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__typeMemberIdentifier__(end, text, ref name);
            if (end >= 0)
            {
                if (end < text.Length && text[end] == '{')
                {
                    openBrace = new NToken(end, end + 1);
                    end = end + 1;
                }
                else
                {
                    end = -1;
                }
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__eventAccessorDeclarations__(end, text, ref accessors);
            if (end >= 0)
            {
                if (end < text.Length && text[end] == '}')
                {
                    closeBrace = new NToken(end, end + 1);
                    end = end + 1;
                }
                else
                {
                    end = -1;
                }
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);

            __GENERATED_PEG__Memeoize_Pos__eventDeclaration_1__ = pos;
            __GENERATED_PEG__Memeoize_End__eventDeclaration_1__ = end;
            if (end >= 0)
            {
                result = eventDeclaration_1(attributes, modifiers, eventKeyword, type, name, openBrace, accessors, closeBrace);
                result.Location = new Location(_parsingSource, pos, closeBrace.EndPos);
                __GENERATED_PEG__Memeoize_Res__eventDeclaration_1__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventDeclaration_1__ < pos)
            {
                __GENERATED_PEG__MaxRollback___eventDeclaration_1__ = pos;
            }
            return end;
        }

        // eventAccessorDeclarations : eventAccessorDeclarations_1 / eventAccessorDeclarations_2
        private int __GENERATED_PEG__RULE__eventAccessorDeclarations__(int pos, string text, ref Tuple<PropertyAccessor, PropertyAccessor> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__eventAccessorDeclarations__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations__;
                return __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations__;
            }

            Tuple<PropertyAccessor, PropertyAccessor> accessors = default(Tuple<PropertyAccessor, PropertyAccessor>);
            int end = __GENERATED_PEG__RULE__eventAccessorDeclarations_1__(pos, text, ref accessors);
            if (end < 0)
                end = __GENERATED_PEG__RULE__eventAccessorDeclarations_2__(pos, text, ref accessors);

            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations__ = pos;
            __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations__ = end;
            if (end >= 0)
            {
                result = accessors;
                __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventAccessorDeclarations__ < pos)
            {
                __GENERATED_PEG__MaxRollback___eventAccessorDeclarations__ = pos;
            }
            return end;
        }

        // eventAccessorDeclarations_2 : removeAccessorDeclaration addAccessorDeclaration
        private int __GENERATED_PEG__RULE__eventAccessorDeclarations_2__(int pos, string text, ref Tuple<PropertyAccessor, PropertyAccessor> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_2__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_2__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_2__;
                return __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_2__;
            }

            PropertyAccessor removeAccessor = null;
            PropertyAccessor addAccessor = null;
            int end = __GENERATED_PEG__RULE__removeAccessorDeclaration__(pos, text, ref removeAccessor);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__addAccessorDeclaration__(end, text, ref addAccessor);

            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_2__ = pos;
            __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_2__ = end;
            if (end >= 0)
            {
                result = eventAccessorDeclarations_2(removeAccessor, addAccessor);
                __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_2__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventAccessorDeclarations_2__ < pos)
            {
                __GENERATED_PEG__MaxRollback___eventAccessorDeclarations_2__ = pos;
            }
            return end;
        }

        // addAccessorDeclaration : attributes? "add" S block
        private int __GENERATED_PEG__RULE__addAccessorDeclaration__(int pos, string text, ref PropertyAccessor result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__addAccessorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__addAccessorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__addAccessorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__addAccessorDeclaration__;
            }

            option<list<CustomAttribute>> attributes;
            NToken addKeyword = default(NToken);
            Statement body = null;

            list<CustomAttribute> attributeList = null;
            int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
            int current;
            if (attributesEnd >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
                current = attributesEnd;
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                current = pos;
            }

            int end = -1;
            if (current + 3 <= text.Length && string.CompareOrdinal(text, current, "add", 0, 3) == 0)
            {
                end = current + 3;
                addKeyword = new NToken(current, end);
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__S__(end, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__block__(end, text, ref body);

            __GENERATED_PEG__Memeoize_Pos__addAccessorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__addAccessorDeclaration__ = end;
            if (end >= 0)
            {
                result = addAccessorDeclaration(attributes, addKeyword, body);
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__addAccessorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___addAccessorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___addAccessorDeclaration__ = pos;
            }
            return end;
        }

        // removeAccessorDeclaration : attributes? "remove" S block
        private int __GENERATED_PEG__RULE__removeAccessorDeclaration__(int pos, string text, ref PropertyAccessor result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__removeAccessorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__removeAccessorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__removeAccessorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__removeAccessorDeclaration__;
            }

            option<list<CustomAttribute>> attributes;
            NToken removeKeyword = default(NToken);
            Statement body = null;

            list<CustomAttribute> attributeList = null;
            int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
            int current;
            if (attributesEnd >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
                current = attributesEnd;
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                current = pos;
            }

            int end = -1;
            if (current + 6 <= text.Length && string.CompareOrdinal(text, current, "remove", 0, 6) == 0)
            {
                end = current + 6;
                removeKeyword = new NToken(current, end);
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__S__(end, text);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__block__(end, text, ref body);

            __GENERATED_PEG__Memeoize_Pos__removeAccessorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__removeAccessorDeclaration__ = end;
            if (end >= 0)
            {
                result = removeAccessorDeclaration(attributes, removeKeyword, body);
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__removeAccessorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___removeAccessorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___removeAccessorDeclaration__ = pos;
            }
            return end;
        }

        // eventAccessorDeclarations_1 : addAccessorDeclaration removeAccessorDeclaration
        private int __GENERATED_PEG__RULE__eventAccessorDeclarations_1__(int pos, string text, ref Tuple<PropertyAccessor, PropertyAccessor> result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_1__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_1__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_1__;
                return __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_1__;
            }

            PropertyAccessor addAccessor = null;
            PropertyAccessor removeAccessor = null;
            int end = __GENERATED_PEG__RULE__addAccessorDeclaration__(pos, text, ref addAccessor);
            if (end >= 0)
                end = __GENERATED_PEG__RULE__removeAccessorDeclaration__(end, text, ref removeAccessor);

            __GENERATED_PEG__Memeoize_Pos__eventAccessorDeclarations_1__ = pos;
            __GENERATED_PEG__Memeoize_End__eventAccessorDeclarations_1__ = end;
            if (end >= 0)
            {
                result = eventAccessorDeclarations_1(addAccessor, removeAccessor);
                __GENERATED_PEG__Memeoize_Res__eventAccessorDeclarations_1__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___eventAccessorDeclarations_1__ < pos)
            {
                __GENERATED_PEG__MaxRollback___eventAccessorDeclarations_1__ = pos;
            }
            return end;
        }

        // constructorDeclaration : attributes? modifiers? identifier "(" s formalParameterList? ")" s constructorInitializer? methodBody
        private int __GENERATED_PEG__RULE__constructorDeclaration__(int pos, string text, ref TypeMember result)
        {
            if (__GENERATED_PEG__Memeoize_Pos__constructorDeclaration__ == pos)
            {
                if (__GENERATED_PEG__Memeoize_End__constructorDeclaration__ >= 0)
                    result = __GENERATED_PEG__Memeoize_Res__constructorDeclaration__;
                return __GENERATED_PEG__Memeoize_End__constructorDeclaration__;
            }

            option<list<CustomAttribute>> attributes;
            option<list<Modifier>> modifiers;
            Identifier name = null;
            NToken openParen = default(NToken);
            option<list<FormalParameter>> parameters = null;
            NToken closeParen = default(NToken);
            option<ConstructorInitializer> initializer = null;
            Statement body = null;

            list<CustomAttribute> attributeList = null;
            int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
            int current;
            if (attributesEnd >= 0)
            {
                attributes = new option<list<CustomAttribute>>.Some(attributeList);
                current = attributesEnd;
            }
            else
            {
                attributes = option<list<CustomAttribute>>.None._N_constant_object;
                current = pos;
            }

            list<Modifier> modifierList = null;
            int modifiersEnd = __GENERATED_PEG__RULE__modifiers__(current, text, ref modifierList);
            if (modifiersEnd >= 0)
            {
                modifiers = new option<list<Modifier>>.Some(modifierList);
                current = modifiersEnd;
            }
            else
            {
                modifiers = option<list<Modifier>>.None._N_constant_object;
            }

            int end = __GENERATED_PEG__RULE__identifier__(current, text, ref name);
            if (end >= 0)
            {
                if (end < text.Length && text[end] == '(')
                {
                    openParen = new NToken(end, end + 1);
                    end = end + 1;
                }
                else
                {
                    end = -1;
                }
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
            {
                list<FormalParameter> parameterList = null;
                int parametersEnd = __GENERATED_PEG__RULE__formalParameterList__(end, text, ref parameterList);
                if (parametersEnd >= 0)
                {
                    parameters = new option<list<FormalParameter>>.Some(parameterList);
                    end = parametersEnd;
                }
                else
                {
                    parameters = option<list<FormalParameter>>.None._N_constant_object;
                }

                if (end < text.Length && text[end] == ')')
                {
                    closeParen = new NToken(end, end + 1);
                    end = end + 1;
                }
                else
                {
                    end = -1;
                }
            }
            if (end >= 0)
                end = __GENERATED_PEG__RULE__s__(end, text);
            if (end >= 0)
            {
                ConstructorInitializer initializerValue = null;
                int initializerEnd = __GENERATED_PEG__RULE__constructorInitializer__(end, text, ref initializerValue);
                if (initializerEnd >= 0)
                {
                    initializer = new option<ConstructorInitializer>.Some(initializerValue);
                    end = initializerEnd;
                }
                else
                {
                    initializer = option<ConstructorInitializer>.None._N_constant_object;
                }

                end = __GENERATED_PEG__RULE__methodBody__(end, text, ref body);
            }

            __GENERATED_PEG__Memeoize_Pos__constructorDeclaration__ = pos;
            __GENERATED_PEG__Memeoize_End__constructorDeclaration__ = end;
            if (end >= 0)
            {
                result = constructorDeclaration(attributes, modifiers, name, openParen, parameters, closeParen, initializer, body);
                result.Location = new Location(_parsingSource, pos, body.EndPos);
                __GENERATED_PEG__Memeoize_Res__constructorDeclaration__ = result;
            }
            else if (__GENERATED_PEG__MaxRollback___constructorDeclaration__ < pos)
            {
                __GENERATED_PEG__MaxRollback___constructorDeclaration__ = pos;
            }
            return end;
        }
    }
}
