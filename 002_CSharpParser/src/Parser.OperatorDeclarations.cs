/*
 * Parses operator declarations, event declarations and dotted, optionally alias-qualified member
 * names out of a source string. Each rule takes a start position and the text and returns the
 * position just after its match, or a negative value when it fails; on success it hands back its
 * node through the ref parameter. Rules compose as sequences and ordered choices:
 * operatorDeclaration runs attributes, modifiers, operatorDeclarator, a parenthesised parameter
 * list and methodBody in that order. Each rule keeps a one-entry cache of its last start position,
 * end and result, and records the furthest position at which it failed.
 */
using System.Collections.Generic;

namespace CSharpParser
{
	public partial class Parser
	{
		/// <summary>
		/// Matches an optional "alias::" qualifier, a first part, then zero or more ".part"
		/// segments. For "global::System.Console" the qualifier is (global, ::) with parts System
		/// and Console. The node's Location spans pos to the end of the last part.
		/// </summary>
		private int __GENERATED_PEG__RULE__typeMemberIdentifier__(int pos, string text, ref Expr result)
		{
			Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, Nemerle.Peg.NToken>> qualifier = null;
			Nemerle.Builtins.Tuple<Identifier, object> firstPart = null;
			List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Builtins.Tuple<Identifier, object>>> nextParts = null;

			// The cache holds only the last start position tried. A cached failure (negative end)
			// is returned as-is and leaves result untouched, so callers must check the return
			// value before reading result.
			if (__GENERATED_PEG__Memeoize_Pos__typeMemberIdentifier__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__typeMemberIdentifier__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__typeMemberIdentifier__;
				return __GENERATED_PEG__Memeoize_End__typeMemberIdentifier__;
			}

			Identifier alias = null;
			var doubleColon = default(Nemerle.Peg.NToken);
			int qualifierEnd = -1;
			// The alias is parsed speculatively. If no "::" follows, this identifier is discarded
			// and parsing of the parts restarts at pos.
			int aliasEnd = __GENERATED_PEG__RULE__identifier__(pos, text, ref alias);
			// The two colons must sit exactly at aliasEnd; the bounds check keeps text[aliasEnd +
			// 1] in range when the identifier ends at the last or second-to-last character.
			if (aliasEnd >= 0 && aliasEnd + 1 < text.Length && text[aliasEnd] == ':' && text[aliasEnd + 1] == ':')
			{
				doubleColon = new Nemerle.Peg.NToken(aliasEnd, aliasEnd + 2);
				qualifierEnd = __GENERATED_PEG__RULE__s__(aliasEnd + 2, text);
			}

			int partsStart;
			// qualifierEnd stays -1 when there is no "::", or when s fails after it. In both cases
			// the qualifier is None rather than the whole rule failing.
			if (qualifierEnd >= 0)
			{
				qualifier = new Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, Nemerle.Peg.NToken>>.Some(
					new Nemerle.Builtins.Tuple<Identifier, Nemerle.Peg.NToken>(alias, doubleColon));
				partsStart = qualifierEnd;
			}
			else
			{
				qualifier = Nemerle.Core.option<Nemerle.Builtins.Tuple<Identifier, Nemerle.Peg.NToken>>.None._N_constant_object;
				partsStart = pos;
			}

			int end = -1;
			if (partsStart >= 0)
			{
				// The first part is required; if it fails, end stays -1 and the whole rule fails.
				int firstPartEnd = __GENERATED_PEG__RULE__typeMemberIdentifierPart__(partsStart, text, ref firstPart);
				if (firstPartEnd >= 0)
				{
					// nextParts is created only after the first part matches, so it is an empty
					// list, not null, for a single-part name such as "Console".
					nextParts = new List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Builtins.Tuple<Identifier, object>>>();
					var dot = default(Nemerle.Peg.NToken);
					Nemerle.Builtins.Tuple<Identifier, object> part = null;
					int current = firstPartEnd;
					// Each pass consumes one "." plus a part. dot and part are reused across
					// passes, but each Add captures their current values in a new tuple.
					while (true)
					{
						int partEnd = -1;
						if (current < text.Length && text[current] == '.')
						{
							dot = new Nemerle.Peg.NToken(current, current + 1);
							int partStart = __GENERATED_PEG__RULE__s__(current + 1, text);
							if (partStart >= 0)
								partEnd = __GENERATED_PEG__RULE__typeMemberIdentifierPart__(partStart, text, ref part);
						}
						// A dot not followed by a valid part stops the loop without consuming the
						// dot. For "A.B." the rule ends after B and leaves the final "." for the
						// caller.
						if (partEnd < 0)
							break;
						nextParts.Add(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Builtins.Tuple<Identifier, object>>(dot, part));
						current = partEnd;
					}
					end = current;
				}
			}

			// Failures are cached too, so a retry at the same pos returns -1 at once.
			__GENERATED_PEG__Memeoize_Pos__typeMemberIdentifier__ = pos;
			__GENERATED_PEG__Memeoize_End__typeMemberIdentifier__ = end;
			if (end >= 0)
			{
				result = typeMemberIdentifier(qualifier, firstPart, nextParts);
				result.Location = new Nemerle.Peg.Location(_parsingSource, pos, end);
				__GENERATED_PEG__Memeoize_Res__typeMemberIdentifier__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___typeMemberIdentifier__ < pos)
			{
				// Only the furthest failing start position is kept; a failure at an earlier
				// position never lowers it.
				__GENERATED_PEG__MaxRollback___typeMemberIdentifier__ = pos;
			}
			return end;
		}

		/// <summary>
		/// Matches an identifier with optional type arguments and returns (name, arguments) as a
		/// tuple. Unlike typeMemberIdentifier, it sets no Location.
		/// </summary>
		private int __GENERATED_PEG__RULE__typeMemberIdentifierPart__(int pos, string text, ref Nemerle.Builtins.Tuple<Identifier, object> result)
		{
			Identifier name = null;
			Nemerle.Core.option<object> typeArguments = null;

			if (__GENERATED_PEG__Memeoize_Pos__typeMemberIdentifierPart__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__typeMemberIdentifierPart__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__typeMemberIdentifierPart__;
				return __GENERATED_PEG__Memeoize_End__typeMemberIdentifierPart__;
			}

			int end;
			int nameEnd = __GENERATED_PEG__RULE__identifier__(pos, text, ref name);
			if (nameEnd >= 0)
			{
				object arguments = null;
				// Closed type arguments are tried first, and open type arguments only when they
				// fail. Both write to the same arguments variable.
				int argumentsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartTypeArguments__(nameEnd, text, ref arguments);
				if (argumentsEnd < 0)
					argumentsEnd = __GENERATED_PEG__RULE__qualifiedIdentifierPartOpenTypeArguments__(nameEnd, text, ref arguments);

				int optionEnd = -1;
				// Type arguments are kept only when no "(" follows them directly. For "M<T>(" the
				// part becomes just M with typeArguments None, and the rule ends after the name.
				if (argumentsEnd >= 0 && !(argumentsEnd < text.Length && text[argumentsEnd] == '('))
					optionEnd = argumentsEnd;

				if (optionEnd >= 0)
				{
					typeArguments = new Nemerle.Core.option<object>.Some(arguments);
					end = optionEnd;
				}
				else
				{
					typeArguments = Nemerle.Core.option<object>.None._N_constant_object;
					// Without type arguments the part still succeeds, ending right after the
					// identifier.
					end = nameEnd;
				}
			}
			else
			{
				end = -1;
			}

			__GENERATED_PEG__Memeoize_Pos__typeMemberIdentifierPart__ = pos;
			__GENERATED_PEG__Memeoize_End__typeMemberIdentifierPart__ = end;
			if (end >= 0)
			{
				result = typeMemberIdentifierPart(name, typeArguments);
				__GENERATED_PEG__Memeoize_Res__typeMemberIdentifierPart__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___typeMemberIdentifierPart__ < pos)
			{
				__GENERATED_PEG__MaxRollback___typeMemberIdentifierPart__ = pos;
			}
			return end;
		}

		/// <summary>
		/// Matches [attributes] [modifiers] declarator "(" [parameters] ")" body. For "public
		/// static T operator +(T a, T b) { ... }" the declarator covers "T operator +" and the body
		/// covers the braces.
		/// </summary>
		private int __GENERATED_PEG__RULE__operatorDeclaration__(int pos, string text, ref TypeMember result)
		{
			Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>> attributesOption = null;
			Nemerle.Core.option<Nemerle.Core.list<Modifier>> modifiersOption = null;
			Nemerle.Builtins.Tuple<Identifier, Expr> declarator = null;
			var openParen = default(Nemerle.Peg.NToken);
			Nemerle.Core.option<Nemerle.Core.list<FormalParameter>> parametersOption = null;
			var closeParen = default(Nemerle.Peg.NToken);
			Statement body = null;

			if (__GENERATED_PEG__Memeoize_Pos__operatorDeclaration__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__operatorDeclaration__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__operatorDeclaration__;
				return __GENERATED_PEG__Memeoize_End__operatorDeclaration__;
			}

			Nemerle.Core.list<CustomAttribute> attributeList = null;
			// Attributes are optional: on failure attributesOption is None and parsing continues
			// from pos.
			int attributesEnd = __GENERATED_PEG__RULE__attributes__(pos, text, ref attributeList);
			int afterAttributes;
			if (attributesEnd >= 0)
			{
				attributesOption = new Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.Some(attributeList);
				afterAttributes = attributesEnd;
			}
			else
			{
				attributesOption = Nemerle.Core.option<Nemerle.Core.list<CustomAttribute>>.None._N_constant_object;
				afterAttributes = pos;
			}

			int end = -1;
			if (afterAttributes >= 0)
			{
				Nemerle.Core.list<Modifier> modifierList = null;
				// Modifiers are optional in the same way and continue from afterAttributes when
				// absent.
				int modifiersEnd = __GENERATED_PEG__RULE__modifiers__(afterAttributes, text, ref modifierList);
				int afterModifiers;
				if (modifiersEnd >= 0)
				{
					modifiersOption = new Nemerle.Core.option<Nemerle.Core.list<Modifier>>.Some(modifierList);
					afterModifiers = modifiersEnd;
				}
				else
				{
					modifiersOption = Nemerle.Core.option<Nemerle.Core.list<Modifier>>.None._N_constant_object;
					afterModifiers = afterAttributes;
				}

				if (afterModifiers >= 0)
				{
					int declaratorEnd = __GENERATED_PEG__RULE__operatorDeclarator__(afterModifiers, text, ref declarator);
					// The "(" must sit directly at declaratorEnd; the declarator rules end
					// wherever their last sub-rule, S or anyType, leaves the position.
					if (declaratorEnd >= 0 && declaratorEnd < text.Length && text[declaratorEnd] == '(')
					{
						openParen = new Nemerle.Peg.NToken(declaratorEnd, declaratorEnd + 1);
						int parametersStart = __GENERATED_PEG__RULE__s__(declaratorEnd + 1, text);
						if (parametersStart >= 0)
						{
							Nemerle.Core.list<FormalParameter> parameterList = null;
							// An empty list such as "()" makes formalParameterList fail.
							// parametersOption becomes None and the ")" is then looked for at
							// parametersStart.
							int parametersEnd = __GENERATED_PEG__RULE__formalParameterList__(parametersStart, text, ref parameterList);
							int afterParameters;
							if (parametersEnd >= 0)
							{
								parametersOption = new Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.Some(parameterList);
								afterParameters = parametersEnd;
							}
							else
							{
								parametersOption = Nemerle.Core.option<Nemerle.Core.list<FormalParameter>>.None._N_constant_object;
								afterParameters = parametersStart;
							}

							// The ")" must sit directly where the parameters ended. If it is
							// missing, end stays -1 and the declaration fails.
							if (afterParameters >= 0 && afterParameters < text.Length && text[afterParameters] == ')')
							{
								closeParen = new Nemerle.Peg.NToken(afterParameters, afterParameters + 1);
								// end is whatever methodBody returns, so the rule's success
								// depends entirely on the body parsing after s.
								int bodyStart = __GENERATED_PEG__RULE__s__(afterParameters + 1, text);
								if (bodyStart >= 0)
									end = __GENERATED_PEG__RULE__methodBody__(bodyStart, text, ref body);
							}
						}
					}
				}
			}

			__GENERATED_PEG__Memeoize_Pos__operatorDeclaration__ = pos;
			__GENERATED_PEG__Memeoize_End__operatorDeclaration__ = end;
			if (end >= 0)
			{
				result = operatorDeclaration(attributesOption, modifiersOption, declarator, openParen, parametersOption, closeParen, body);
				// The Location ends at body.EndPos, not at end. Any position methodBody advances
				// past the body itself is returned to the caller but left outside the Location.
				result.Location = new Nemerle.Peg.Location(_parsingSource, pos, body.EndPos);
				__GENERATED_PEG__Memeoize_Res__operatorDeclaration__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___operatorDeclaration__ < pos)
			{
				__GENERATED_PEG__MaxRollback___operatorDeclaration__ = pos;
			}
			return end;
		}

		/// <summary>
		/// Ordered choice between the two declarator shapes; the first that succeeds at pos wins,
		/// and the winning tuple is passed on to operatorDeclarator.
		/// </summary>
		private int __GENERATED_PEG__RULE__operatorDeclarator__(int pos, string text, ref Nemerle.Builtins.Tuple<Identifier, Expr> result)
		{
			Nemerle.Builtins.Tuple<Identifier, Expr> declarator = null;

			if (__GENERATED_PEG__Memeoize_Pos__operatorDeclarator__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__operatorDeclarator__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__operatorDeclarator__;
				return __GENERATED_PEG__Memeoize_End__operatorDeclarator__;
			}

			// The conversion form is tried first. The overloadable form runs only when the
			// conversion form returns a negative end.
			int end = __GENERATED_PEG__RULE__conversionOperatorDeclarator__(pos, text, ref declarator);
			if (end < 0)
				end = __GENERATED_PEG__RULE__overloadableOperatorDeclarator__(pos, text, ref declarator);

			__GENERATED_PEG__Memeoize_Pos__operatorDeclarator__ = pos;
			__GENERATED_PEG__Memeoize_End__operatorDeclarator__ = end;
			if (end >= 0)
			{
				result = operatorDeclarator(declarator);
				__GENERATED_PEG__Memeoize_Res__operatorDeclarator__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___operatorDeclarator__ < pos)
			{
				__GENERATED_PEG__MaxRollback___operatorDeclarator__ = pos;
			}
			return end;
		}

		/// <summary>
		/// Matches a return type, the keyword "operator", then an operator symbol, e.g. "bool
		/// operator ==" gives (==, bool).
		/// </summary>
		private int __GENERATED_PEG__RULE__overloadableOperatorDeclarator__(int pos, string text, ref Nemerle.Builtins.Tuple<Identifier, Expr> result)
		{
			Expr returnType = null;
			var operatorKeyword = default(Nemerle.Peg.NToken);
			Identifier operatorName = null;

			if (__GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__overloadableOperatorDeclarator__;
				return __GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__;
			}

			int end = -1;
			int typeEnd = __GENERATED_PEG__RULE__anyType__(pos, text, ref returnType);
			// "operator" must start exactly at typeEnd and is compared ordinally over eight
			// characters. The length check keeps CompareOrdinal inside the text.
			if (typeEnd >= 0 && text.Length - typeEnd >= 8 && string.CompareOrdinal(text, typeEnd, "operator", 0, 8) == 0)
			{
				operatorKeyword = new Nemerle.Peg.NToken(typeEnd, typeEnd + 8);
				// S must succeed after the keyword before the operator symbol is read.
				int operatorStart = __GENERATED_PEG__RULE__S__(typeEnd + 8, text);
				if (operatorStart >= 0)
					end = __GENERATED_PEG__RULE__overloadableOperator__(operatorStart, text, ref operatorName);
			}

			__GENERATED_PEG__Memeoize_Pos__overloadableOperatorDeclarator__ = pos;
			__GENERATED_PEG__Memeoize_End__overloadableOperatorDeclarator__ = end;
			if (end >= 0)
			{
				result = overloadableOperatorDeclarator(returnType, operatorKeyword, operatorName);
				__GENERATED_PEG__Memeoize_Res__overloadableOperatorDeclarator__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ < pos)
			{
				__GENERATED_PEG__MaxRollback___overloadableOperatorDeclarator__ = pos;
			}
			return end;
		}

		/// <summary>
		/// Reads one operator symbol, preferring the two-character form. For "&lt;&lt;" at position
		/// 10, operatorEnd is 12 and the token covers 10..12.
		/// </summary>
		private int __GENERATED_PEG__RULE__overloadableOperator__(int pos, string text, ref Identifier result)
		{
			var operatorToken = default(Nemerle.Peg.NToken);

			if (__GENERATED_PEG__Memeoize_Pos__overloadableOperator__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__overloadableOperator__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__overloadableOperator__;
				return __GENERATED_PEG__Memeoize_End__overloadableOperator__;
			}

			int operatorEnd = -1;
			// At or past the end of the text no case can run, and the rule fails.
			if (pos < text.Length)
			{
				int next = pos + 1;
				bool hasNext = next < text.Length;
				// A character with no case here leaves operatorEnd at -1 and fails the rule.
				switch (text[pos])
				{
					case '!':
						// A lone "!" or one followed by "=" both match; the same pattern gives
						// "+"/"++", "-"/"--", "<"/"<<"/"<=" and ">"/">="/">>".
						operatorEnd = hasNext && text[next] == '=' ? next + 1 : next;
						break;
					case '+':
						operatorEnd = hasNext && text[next] == '+' ? next + 1 : next;
						break;
					case '-':
						operatorEnd = hasNext && text[next] == '-' ? next + 1 : next;
						break;
					case '<':
						operatorEnd = hasNext && (text[next] == '<' || text[next] == '=') ? next + 1 : next;
						break;
					case '>':
						operatorEnd = hasNext && (text[next] == '=' || text[next] == '>') ? next + 1 : next;
						break;
					case '=':
						// A single "=" is not accepted: only "==" sets operatorEnd.
						if (hasNext && text[next] == '=')
							operatorEnd = next + 1;
						break;
					case 'f':
						// "false" and "true" are matched as whole words by ordinal comparison. A
						// name such as "foo" starting with f fails.
						if (text.Length - pos >= 5 && string.CompareOrdinal(text, pos, "false", 0, 5) == 0)
							operatorEnd = pos + 5;
						break;
					case 't':
						if (text.Length - pos >= 4 && string.CompareOrdinal(text, pos, "true", 0, 4) == 0)
							operatorEnd = pos + 4;
						break;
					case '%':
					case '&':
					case '*':
					case '/':
					case '^':
					case '|':
					case '~':
						// These seven characters only ever match as single-character operators.
						operatorEnd = next;
						break;
				}
			}

			if (operatorEnd >= 0)
				operatorToken = new Nemerle.Peg.NToken(pos, operatorEnd);
			// Even after a symbol matches, the rule fails unless S succeeds at operatorEnd; the
			// returned end is S's result, not operatorEnd.
			int end = operatorEnd < 0 ? -1 : __GENERATED_PEG__RULE__S__(operatorEnd, text);

			__GENERATED_PEG__Memeoize_Pos__overloadableOperator__ = pos;
			__GENERATED_PEG__Memeoize_End__overloadableOperator__ = end;
			if (end >= 0)
			{
				result = overloadableOperator(operatorToken);
				// The Location covers only the operator token, not what S consumed after it.
				result.Location = new Nemerle.Peg.Location(_parsingSource, operatorToken.StartPos, operatorToken.EndPos);
				__GENERATED_PEG__Memeoize_Res__overloadableOperator__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___overloadableOperator__ < pos)
			{
				__GENERATED_PEG__MaxRollback___overloadableOperator__ = pos;
			}
			return end;
		}

		/// <summary>
		/// Matches "implicit" or "explicit", then "operator", then the target type. For "explicit
		/// operator int" the tuple holds the kind token, the keyword token and int.
		/// </summary>
		private int __GENERATED_PEG__RULE__conversionOperatorDeclarator__(int pos, string text, ref Nemerle.Builtins.Tuple<Identifier, Expr> result)
		{
			var conversionKind = default(Nemerle.Peg.NToken);
			var operatorKeyword = default(Nemerle.Peg.NToken);
			Expr targetType = null;

			if (__GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__conversionOperatorDeclarator__;
				return __GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__;
			}

			int end = -1;
			// Both keywords are eight characters long, so one length check guards both ordinal
			// comparisons.
			if (text.Length - pos >= 8
				&& (string.CompareOrdinal(text, pos, "implicit", 0, 8) == 0 || string.CompareOrdinal(text, pos, "explicit", 0, 8) == 0))
			{
				conversionKind = new Nemerle.Peg.NToken(pos, pos + 8);
				int keywordStart = __GENERATED_PEG__RULE__S__(pos + 8, text);
				// "operator" must begin exactly where S ended after the conversion keyword.
				if (keywordStart >= 0 && text.Length - keywordStart >= 8 && string.CompareOrdinal(text, keywordStart, "operator", 0, 8) == 0)
				{
					operatorKeyword = new Nemerle.Peg.NToken(keywordStart, keywordStart + 8);
					int typeStart = __GENERATED_PEG__RULE__S__(keywordStart + 8, text);
					// end is anyType's result, so a missing or malformed target type fails the
					// whole declarator.
					if (typeStart >= 0)
						end = __GENERATED_PEG__RULE__anyType__(typeStart, text, ref targetType);
				}
			}

			__GENERATED_PEG__Memeoize_Pos__conversionOperatorDeclarator__ = pos;
			__GENERATED_PEG__Memeoize_End__conversionOperatorDeclarator__ = end;
			if (end >= 0)
			{
				result = conversionOperatorDeclarator(conversionKind, operatorKeyword, targetType);
				__GENERATED_PEG__Memeoize_Res__conversionOperatorDeclarator__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ < pos)
			{
				__GENERATED_PEG__MaxRollback___conversionOperatorDeclarator__ = pos;
			}
			return end;
		}

		/// <summary>
		/// Ordered choice between eventDeclaration_1 and eventDeclaration_2. The successful
		/// alternative's node is returned as the result itself.
		/// </summary>
		private int __GENERATED_PEG__RULE__eventDeclaration__(int pos, string text, ref TypeMember result)
		{
			TypeMember declaration = null;

			if (__GENERATED_PEG__Memeoize_Pos__eventDeclaration__ == pos)
			{
				if (__GENERATED_PEG__Memeoize_End__eventDeclaration__ >= 0)
					result = __GENERATED_PEG__Memeoize_Res__eventDeclaration__;
				return __GENERATED_PEG__Memeoize_End__eventDeclaration__;
			}

			// eventDeclaration_2 runs only when eventDeclaration_1 fails at the same pos.
			int end = __GENERATED_PEG__RULE__eventDeclaration_1__(pos, text, ref declaration);
			if (end < 0)
				end = __GENERATED_PEG__RULE__eventDeclaration_2__(pos, text, ref declaration);

			__GENERATED_PEG__Memeoize_Pos__eventDeclaration__ = pos;
			__GENERATED_PEG__Memeoize_End__eventDeclaration__ = end;
			if (end >= 0)
			{
				result = declaration;
				// The Location is rebuilt from the node's own StartPos and EndPos, not from pos
				// and end.
				result.Location = new Nemerle.Peg.Location(_parsingSource, declaration.StartPos, declaration.EndPos);
				__GENERATED_PEG__Memeoize_Res__eventDeclaration__ = result;
			}
			else if (__GENERATED_PEG__MaxRollback___eventDeclaration__ < pos)
			{
				__GENERATED_PEG__MaxRollback___eventDeclaration__ = pos;
			}
			return end;
		}
	}
}
