/*
 * Describes Delphi to the refactoring code: the rules for inheritance, overriding and abstract
 * members, the visibility levels, the primitive types and their default literals, and the keywords
 * and separators used when text is generated. It also builds Delphi snippets such as `name: type`
 * parameters, `var` declarations, `:=` initializations and `constructor Create;` members. Text
 * helpers (`stripComments`, `stripArrayChars`, `getTypeModifiers`) take apart type strings so that
 * `isArrayType` and callers can see the element type. Several methods cast the project's language
 * helper to `SciDelphiHelper` and pass the work to it, so they need a project whose helper is of
 * that type. `getDirectivePastingMode` chooses whether a uses clause belongs in the interface or
 * the implementation section, and `createUsingDirective` builds that directive.
 */
namespace com.elrevia.refactoring.plugins.util.sci
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Text;
	using java.util;
	using com.elrevia.refactoring.plugins.changer;
	using com.elrevia.tg.sci;
	using com.elrevia.tg.sci.enums;
	using com.elrevia.tg.sci.visitor;

	/// <summary>
	/// Most members are fixed answers for Delphi. The rest combine element properties, or pass the
	/// work to the project's `SciDelphiHelper`.
	/// </summary>
	public class DelphiLanguageHelper : BaseLanguageHelper
	{			
		public override bool isCaseSensitive()
		{
			return false;
		}

		/// <summary>
		/// A class can be derived from only if it exists, is not static and has at least one
		/// constructor that is not private.
		/// </summary>
		public override bool canBeInherited(SciClass cls)
		{
			if (cls == null)
				return false;

			// static classes can't be derived (but can be instantiated directly)
			if (cls.hasProperty(com.elrevia.tg.sci.SciProperty.STATIC))
				return false;
			
			if (hasOnlyPrivateConstructors(cls))
				return false;

			return true;
		}
			
		public override bool canOverride(SciMember member)
		{
			// Both parts must hold. Example: a FUNCTION without the OVERRIDE property gives false,
			// and a FIELD gives false even when the property is set.
			return isOverrideableMember(member) && member.hasProperty(com.elrevia.tg.sci.SciProperty.OVERRIDE);
		}

		bool isOverrideableMember(SciMember member)
		{
			int kind = member.getKind();
			return kind == com.elrevia.tg.sci.SciElementKind.FUNCTION || kind == com.elrevia.tg.sci.SciElementKind.PROPERTY || kind == com.elrevia.tg.sci.SciElementKind.PROPERTY_GET;
		}

		/// <summary>
		/// Unlike `isOverrideableMember`, this leaves out PROPERTY_GET, so an `override` can be
		/// added only to a whole function or property.
		/// </summary>
		public override bool canMakeOverride(SciMember member)
		{
			int kind = member.getKind();
			return kind == com.elrevia.tg.sci.SciElementKind.FUNCTION || kind == com.elrevia.tg.sci.SciElementKind.PROPERTY;
		} 

		public override bool canImplement(SciMember member)
		{
			return isOverrideableMember(member);
		}

		public override SciClass getInterfaceFromExplicitImplementation(SciMember member)
		{
			return null;
		}

		public override void makeOverride(SciMember member, bool @override)
		{
            // When `override` is turned on, VIRTUAL and FINAL are cleared first so the member does
            // not keep them next to OVERRIDE. Turning it off clears only OVERRIDE and does not
            // bring VIRTUAL back.
            if (@override)
            {
                SciTools.resetProperties(member, new int[] { com.elrevia.tg.sci.SciProperty.VIRTUAL, com.elrevia.tg.sci.SciProperty.FINAL });
            }

            // The element decides whether the change is allowed. If it refuses, the member stays
            // as it was and no error is raised.
            if (member.canSetProperty(com.elrevia.tg.sci.SciProperty.OVERRIDE, @override))
            {
                member.setProperty(com.elrevia.tg.sci.SciProperty.OVERRIDE, @override);
            }
        }

		public override void makeAbstract(SciElement element, bool abstr)
		{
            // FINAL and STATIC are cleared, and VIRTUAL is set when allowed, whatever the value of
            // `abstr`. The base class then applies the abstract flag itself.
            SciTools.resetProperties(element, new int[] { com.elrevia.tg.sci.SciProperty.FINAL, com.elrevia.tg.sci.SciProperty.STATIC });

            if (element.canSetProperty(com.elrevia.tg.sci.SciProperty.VIRTUAL, true))
            {
                element.setProperty(com.elrevia.tg.sci.SciProperty.VIRTUAL, true);
            }

			base.makeAbstract(element, abstr);
		}

		public override void makeImplement(SciMember member, SciMember memberInAncestor)
		{
			// NO OP
		}

		public override bool isExplicitImplementation(SciMember member)
		{
			return false;
		}

		/// <summary>
		/// Functions and properties count as overrides only through the OVERRIDE property. Property
		/// getters use the base rule, and every other kind gives false.
		/// </summary>
		public override bool doesOverride(SciMember member)
		{
			int kind = member.getKind();
			if ((kind == com.elrevia.tg.sci.SciElementKind.FUNCTION) || (kind == com.elrevia.tg.sci.SciElementKind.PROPERTY))
			{
				return member.hasProperty(com.elrevia.tg.sci.SciProperty.OVERRIDE);
			}
			else if (kind == com.elrevia.tg.sci.SciElementKind.PROPERTY_GET)
			{
				return base.doesOverride(member);
			}
			else
			{
				return false;
			}
		}

		public override bool canBeHiddenOrOverriden(SciMember member)
		{
			return canBeInherited(member.getContainingClass());
		}

		public override bool canBeOverriden(SciMember member)
		{
            // `canBeInherited` returns false for a null containing class. The `&&` then stops
            // before `getKind` is called on that null.
            return canBeHiddenOrOverriden(member) &&
                (
                    member.hasProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT) ||
                    member.hasProperty(com.elrevia.tg.sci.SciProperty.VIRTUAL) ||
                    member.hasProperty(com.elrevia.tg.sci.SciProperty.OVERRIDE) ||
                    member.getContainingClass().getKind() == com.elrevia.tg.sci.SciElementKind.INTERFACE
                );
		}	

		public override bool isOverrideWithDifferentName(SciMember member, java.util.Collection members)
		{
			return false;
		}

		public override bool isOverride(SciMember member)
		{
			return member.hasProperty(com.elrevia.tg.sci.SciProperty.OVERRIDE);
		}

		public override Visibility[] getVisibililties()
		{
			// Two protected and two private levels are listed, the strict forms and the plain
			// Delphi forms, so that callers can tell them apart.
			return new Visibility[]
                       {
                           Visibility.PUBLIC, 
                           Visibility.STRICT_PROTECTED,
                           Visibility.STRICT_PRIVATE, 
                           Visibility.DELPHI_PROTECTED,
                           Visibility.DELPHI_PRIVATE
                       };
		}

		public override string getFileExtension()
		{
			return "pas";
		}

		/// <summary>
		/// Each entry gives a Delphi type name, a runtime type name and a literal. Several Delphi
		/// names share one runtime type, for example `Real`, `Real48` and `Extended` all map to
		/// `Double`.
		/// </summary>
		public override void fillPrimitiveTypes()
		{
			addPrimitiveType("object", "Object", "null");
			addPrimitiveType("Integer", "Int32", "0");
			addPrimitiveType("Longint", "Int32", "0");
			addPrimitiveType("Cardinal", "UInt32", "0");
			addPrimitiveType("Smallint", "Int16", "0");
			addPrimitiveType("Word", "UInt16", "0");
			addPrimitiveType("Int64", "Int64", "0");
			addPrimitiveType("Comp", "Int64", "0");
			addPrimitiveType("Longword", "UInt64", "0");
			addPrimitiveType("Shortint", "SByte", "0");
			addPrimitiveType("Byte", "Byte", "0");
			addPrimitiveType("Single", "Single", "0");
			addPrimitiveType("Double", "Double", "0");
			addPrimitiveType("Real", "Double", "0");
			addPrimitiveType("Real48", "Double", "0");
			addPrimitiveType("Extended", "Double", "0");
			addPrimitiveType("Currency", "Decimal", "0");
			addPrimitiveType("Char", "Char", "' '");
			addPrimitiveType("AnsiChar", "Char", "' '");
			addPrimitiveType("WideChar", "Char", "' '");
			addPrimitiveType("string", "String", "''");
			addPrimitiveType("ShortString", "String", "''");
			addPrimitiveType("AnsiString", "String", "''");
			addPrimitiveType("WideString", "String", "''");
			addPrimitiveType("Boolean", "Boolean", "false");
			addPrimitiveType("ByteBool", "Boolean", "false");
			addPrimitiveType("WordBool", "Boolean", "false");
			addPrimitiveType("LongBool", "Boolean", "false");
		}

		public override String getDefaultConstantOfType(String typeQualifiedName, SciProject project, String referenceText, bool isArray)
		{
			// Arrays take priority over everything else. Examples: an array gives `[]`, `Integer`
			// gives `0`, `string` gives `''`, and a class or an unregistered name gives `nil`.
			if (isArray)
			{
				return "[]";
			}
			else if (isPrimitiveType(typeQualifiedName))
			{
				BaseLanguageHelper.PrimitiveTypeInfo info = getPrimitiveTypeInfo(typeQualifiedName);
				// A type that passes `isPrimitiveType` but has no info still falls back to `nil`.
				return (info != null)?info.defaultConstantOfType:"nil";
			}
			else
			{
				return "nil";
			}
		}	 
        
		public override String getThisKeyword()
		{
			return "Self";
		}

		public override String getSuperKeyword()
		{
			return "";
		}

		public override bool isAbstract(SciElement element)
		{
			// Besides the base rule, a class counts as abstract when at least one of its members
			// has the ABSTRACT property. A class with no member enumeration gives false.
			if (base.isAbstract(element))
			{
				return true;
			}

			int elementKind = element.getKind();
			if (elementKind == com.elrevia.tg.sci.SciElementKind.CLASS)
			{
				SciClass cls = (SciClass) element;
				SciMemberEnumeration enumeration = cls.members();
				if (enumeration != null)
				{
					while (enumeration.hasMoreElements())
					{
						if (enumeration.nextSciMember().hasProperty(com.elrevia.tg.sci.SciProperty.ABSTRACT))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public override String[] getPredefinedImports(SciObject obj)
		{
			return new String[] {"System", "Elrevia.Delphi.System"};
		}

		/// <summary>
		/// The type is split on whitespace and only the last token is kept. Example: "var Integer"
		/// gives "Integer". An empty or all-blank string gives "".
		/// </summary>
		public override String stripTypeModifiers(String type)
		{
			StringTokenizer tokenizer = new StringTokenizer(type);
			String current = "";
			while (tokenizer.hasMoreTokens())
			{
				current = tokenizer.nextToken();
			}
			return current;
		}

		/// <summary>
		/// Single-pass state machine. State 0 is plain text, 1 means one `/` has been seen, 2 is
		/// inside a `//` comment, 3 is inside `{...}`, 4 means `(` has been seen (outside a
		/// comment) or `*` has been seen (inside a `(*` comment), and 5 is inside `(*...*)`.
		/// </summary>
		public virtual String stripComments(String str)
		{
			// determine the state
			int state = 0;
			bool inCommentBlock = false;

			StringBuilder result = new StringBuilder();

			for (int i = 0; i < str.Length; i++)
			{
				char instr = str[i];
				
				if (!inCommentBlock)
				{
					// Each character is appended first, so when it turns out to open a comment it
					// has to be removed again.
					result.Append(instr);

					switch (instr)
					{
						case '/':
							if (1 == state) // 2nd /
							{
								// This removes both `/` characters that were already appended, so
								// `a//x` keeps only `a`.
								result.Length = result.Length - 2;
								state = 2;
								inCommentBlock = true;
							}
							else 
							{						
								state = 1; // 1st /
							}
							break;
						case '{':
							// Only `{` itself was appended, so one character is removed.
							result.Length = result.Length - 1;
							state = 3;
							inCommentBlock = true;
							break;
						case '(':	
							state = 4;
							break;
						case '*':
							// `(` followed by `*` opens a comment, and both characters are
							// removed. Example: `a(*b*)c` gives `ac`.
							if (4 == state)  // (*
							{
								result.Length = result.Length - 2;
								state = 5;
								inCommentBlock = true;
							}
							else if (1 == state) // / *
							{
								state = 0;
							}
							break;
						default:
							// Any other character cancels a pending `/` or `(`, so `(x` and `/x`
							// stay ordinary text.
							if (1 == state || 4 == state)
							{
								state = 0; // / nested ( || ( nested /							
							}
							break;			
					}
				}
				else
				{
					// Nothing inside a comment is appended, including the characters that close
					// it.
					switch (instr)
					{
						case '}':
							switch (state)
							{							
								case 3: // {
									state = 0;
									inCommentBlock = false;
									break;
								case 4:
									state = 5;
									break;
							}
							break;
						case '*':
							// A `*` inside `(*` moves to state 4, so a following `)` ends the
							// comment. Any other character, handled in the default case, goes back
							// to state 5.
							if (5 == state)
							{
								state = 4;
							}
							break;
						case ')':
							if (4 == state) // *)
							{
								state = 0;
								inCommentBlock = false;
							}
							break;
						// A newline ends a `//` comment and is dropped along with it. Example:
						// "a//x\nb" gives "ab".
						case '\n':
							switch (state)
							{							
								case 2: // //
									state = 0;
									inCommentBlock = false;
									break;
								case 4:
									state = 5;
									break;
							}
							break;
						default:
							if (4 == state)
							{
								state = 5;
							}
							break;
					}
				}
			}

			return result.ToString();
		}

		public override bool isArrayType(String type)
		{
			// Comments are removed before the check, and the check ignores case, so "{c} ARRAY of
			// Byte" counts as an array.
			type = stripComments(type).Trim().ToLower();

			return type.StartsWith("array");
		}

		public override bool isInlineType(SciReference @ref)
		{
			// Passed on to the project's `SciDelphiHelper`. The cast throws if the project's
			// helper is of another type.
			return ((SciDelphiHelper)@ref.getProject().getLanguageHelper()).isInlineType(@ref);
		}


		public override String stripArrayChars(String type)
		{			
			// The result is lowercased. Example: "array of Integer" gives "integer".
			type = stripComments(type).Trim().ToLower();
			int pos = 0;

			if (type.StartsWith("array"))
			{				
				
				int lastPos;
				// Looks for the word `of`, skipping any match that has a letter or digit right
				// before or after it, so an `of` inside an identifier is passed over. Example: in
				// "array of integer" the first match is at index 6, with spaces on both sides, so
				// it is accepted.
				do
				{
					lastPos = pos;
					pos = type.IndexOf("of", pos + 1);
				}
				while (pos > 0 && lastPos != pos && (Char.IsLetterOrDigit(type[pos - 1]) || Char.IsLetterOrDigit(type[pos + 2])));
				
				// Proper pos found?				
				if (pos > 0)
				{					
					// Everything after `of` is the element type. If no valid `of` is found, the
					// whole string is kept.
					type = type.Substring(pos + 2).Trim();					
				}
				
			}
			// Whatever comes after the array bracket returned by `getArrayLeftBracket` is cut off.
			// If there is no bracket, the type is returned as it is.
			pos = type.IndexOf(getArrayLeftBracket());
			return (pos >= 0) ? type.Substring(0, pos).Trim() : type;			            
		}


		
		public override String getTypeModifiers(String type)
		{
			// Keeps every token except the last, and only those that `areValidModifiers` accepts.
			// Example: "const Integer" gives "const", and "foo Integer" gives "".
			StringTokenizer tokenizer = new StringTokenizer(type);
			StringBuilder builder = new StringBuilder();
			while (tokenizer.hasMoreTokens())
			{
				String current = tokenizer.nextToken();
				if (tokenizer.hasMoreTokens() && areValidModifiers(current))
				{
					if (builder.Length > 0)
						builder.Append(' ');
					builder.Append(current);
				}
			}
			return builder.ToString();
		}

		public override bool areValidModifiers(String modifiers)
		{
			// The empty string counts as valid, so an empty modifier list is accepted.
			return "".Equals(modifiers) || "var".Equals(modifiers) || "out".Equals(modifiers) || "const".Equals(modifiers);
		}

		public override String getMethodLeftBracket()
		{
			return "begin";
		}

		public override String getMethodRightBracket()
		{
			return "end;";
		}

		public override String getParametersDelimiter()
		{
			return "; ";
		}

		public override String getIntegerType()
		{
			return "Integer";
		}

		public override String createMethodParameter(String type, String name)
		{
			StringBuilder parmBuilder = new StringBuilder();
			// Delphi parameter form. Example: `type` "Integer" and `name` "Count" give "Count:
			// Integer".
			parmBuilder.Append(name).Append(": ").Append(type);
			return parmBuilder.ToString();
		}

		public override String createVariableDeclaration(String type, String name, String expr)
		{      	
			StringBuilder dcl = new StringBuilder();
			// The declaration has a line break before and after it. Example: "\nCount:
			// Integer;\n". The `expr` argument is not used in the text.
			dcl.Append(TextUtils.NL).Append(name).Append(": ").Append(type).Append(';').Append(TextUtils.NL);
			return dcl.ToString();
		}

	
		public override String renameLocalVariable(String newName, SciVariable variable)
		{
			// NO OP
			return newName;
		}

		public override String createVariableInitialization(String name, String value)
		{
			StringBuilder init = new StringBuilder();
			init.Append(name).Append(" := ").Append(value).Append(';');
			return init.ToString();
		}

		public override SciMember createConstructorFromText(SciClass cls, String bodyText, String indent)
		{
			StringBuilder sb = new StringBuilder();
			// The header is parsed by the project's factory. The cast below needs the new member
			// to be both a `SciOperation` and a `SciRoutine`.
			sb.Append(indent).Append("constructor Create;").Append(TextUtils.NL);
			SciGenericFactory factory = cls.getProject().getGenericFactory();
			try 
			{
                var ctor = factory.newMember(sb.ToString(), cls);
				SciCodeBlock cb = factory.newCodeBlock(bodyText);
                ((SciRoutine)(SciOperation) ctor).setBody(cb);
				return ctor;
			}
			catch (SciGenericFactoryException e)
			{
			}
			// This point is reached only when the factory throws `SciGenericFactoryException`, and
			// null is the result.
			return null;
		}

		public override String getCommentSymbol()
		{
			return "///";
		}

		public override SciElement resolveReference(String name, SciScope scope, 
			SciObject owner)
		{						
			// Every name is resolved as a type through the project's `SciDelphiHelper`, whatever
			// the `owner`.
			return ((SciDelphiHelper)scope.getProject().getLanguageHelper()).resolveType(name, scope);
		}

		public override String getLanguage()
		{
			return SciLanguage.DELPHI;
		}

		public override SciMember getAccessorMember(SciAccessor accessor)
		{
			return ((SciDelphiHelper) accessor.getProject().getLanguageHelper()).getAccessorMember(accessor);
		}

		public override SciDirective createUsingDirective(String namespaceName, SciProject project, int mode)
		{
			SciUsesDirective usesDirective = null;
			// Only the two paste modes produce a directive. Any other mode, and a factory that
			// returns null, give null. The two cases differ only in whether the directive goes
			// into the interface section.
			switch (mode)
			{
				case DirectivePastingMode.PASTE_IMPLEMENTATION:
				{					
					usesDirective = (SciUsesDirective) project.getFactory().newDirective(com.elrevia.tg.sci.SciDirectiveKind.USES);
					if (usesDirective != null)
					{
						usesDirective.setText(namespaceName);
						usesDirective.setIsFromInterface(false);
					}
					break;
				}
				case DirectivePastingMode.PASTE_INTERFACE :
				{					
					usesDirective = (SciUsesDirective) project.getFactory().newDirective(com.elrevia.tg.sci.SciDirectiveKind.USES);
					if (usesDirective != null)
					{
						usesDirective.setText(namespaceName);
						usesDirective.setIsFromInterface(true);
					}
					break;												
				}
			}
			return usesDirective;
		}

		public override bool doesNeedImportForFQName()
		{
			return true;
		}

		public override String decorateType(String newReferenceText, SciType originalType)
		{
			if (originalType != null)
			{
				// Passes the work to `SciDelphiHelper`, which rewrites the reference text for the
				// original type. Without an original type the text is returned as it is.
				newReferenceText = ((SciDelphiHelper)originalType.getProject().getLanguageHelper()).getQualifiedTypeText(originalType, newReferenceText);
			}
			return newReferenceText;
		}

		public override void createVariableDeclaration(TextualChanger changer, SciElement owner, 
			SciObject anchor, String type, 
			String name, String expr)
		{
            String var = createVariableDeclaration(type, name, expr);

			// Only operations with a body get a declaration. For any other owner nothing happens.
			if (owner is SciOperation)
			{
				SciCodeBlock body = ((SciOperation) owner).getBody();
				// A non-negative position means the body already has a place where a `var`
				// declaration can go, so the declaration is inserted there.
				int pos = ((SciDelphiHelper)owner.getProject().getLanguageHelper()).getVarPastePosition(body);
				if (pos >= 0)
				{
                    changer.insertTextInBody(body, pos, var, false);
				}
				else
				{					
					// either empty body, or body with first statement != var
					SciStatementEnumeration statements = body.statements();
					// Without that position, a `var` header and the declaration are both inserted
					// at the start offset of the first statement. A body with no statements gets
					// no declaration.
					if (statements != null && statements.hasMoreElements())
					{
						SciStatement stm = statements.nextSciStatement();
                        pos = stm.getPositions().getStartOffset();
                        changer.insertTextInBody(body, pos, "var" + TextUtils.NL, true);
						changer.insertTextInBody(body, pos, var, false);
                    }
				}
				// When an initial value is given, "name := expr;" is inserted at `anchor`,
				// separate from where the declaration was placed.
				if (expr != null)
				{
					StringBuilder init = new StringBuilder();
					init.Append(name).Append(" := ").Append(expr).Append(";").Append(TextUtils.NL);
                    changer.insertTextInBody(anchor, init.ToString(), true);
				}
			}
		
		}

		public override void deleteVariableDeclaration(SciVariable[] vars, SciDeclarationStatement decl, 
			TextualChanger textChanger, bool keepDeclRemnants)
		{
			// With an empty array nothing happens. Otherwise `SciDelphiHelper` computes the text
			// ranges for all variables, and each range is replaced with empty text in the body of
			// the first variable.
			if (vars.Length > 0)
			{
				SciTextPositions[] positions = ((SciDelphiHelper)vars[0].getProject().getLanguageHelper()).getDeletePositionsForLocalVars(vars, keepDeclRemnants);
				if (positions != null)
				{
					for (int i = 0; i < positions.Length; i++)
					{
						textChanger.changeTextInBody(vars[0], positions[i], "");
					}
				}
			}
		}

		public override SciFile getFileToPasteInto(String nspName, SciProject proj)
		{
			SciNamespace nsp = proj.findNamespace(nspName);
			SciNamespaceDeclaration nspDeclaration = SciTools.getNamespaceDeclarationToPaste(nsp);
			// Null when the namespace has no declaration that can be pasted into.
			return (nspDeclaration != null) ? nspDeclaration.getContainingFile() : null;
		}

		public override String getNewFileName(String className, String namespaceName, SciProject project)
		{
			// The file name is built from the namespace name. Example: namespace "Utils" with
			// postfix "Impl" gives "Utils.Impl.pas", and with no postfix gives "Utils.pas".
			StringBuilder fileName = new StringBuilder(namespaceName);
			SciNamespace nsp = project.findNamespace(namespaceName);
			SciNamespaceDeclaration namespaceDeclaration = SciTools.getNamespaceDeclarationToPaste(nsp);
			String postfix = SciTools.getNamespaceDeclPostfix(namespaceDeclaration, project);
			if (postfix != null && postfix.Length > 0)
			{
				fileName.Append('.').Append(postfix);
			}
			fileName.Append('.').Append(getFileExtension());
			return fileName.ToString();
		}

		public override int getDirectivePastingMode(String qualifiedName, SciScope containingScope)
		{
			if (qualifiedName == null || qualifiedName.Length == 0 || containingScope == null)
			{
				return DirectivePastingMode.DONOTPASTE;
			}			
			// For a file scope, the loop keeps the last namespace declaration found in the file,
			// because each match overwrites the previous one.
			if (containingScope is SciFile)
			{
				SciFile file = (SciFile) containingScope;
				SciObjectEnumeration elements = file.objects();
				while (elements.hasMoreElements())
				{
					SciObject elem = elements.nextSciObject();
					if (elem is SciNamespaceDeclaration)
					{
						containingScope = (SciNamespaceDeclaration) elem;
					}
				}
			}

			if (containingScope is SciNamespaceDeclaration)
			{
				String containingDeclNamespace = ((SciNamespaceDeclaration) containingScope).getQualifiedName();				
				SciProject proj = containingScope.getProject();
				// A temporary USES directive is built only to find the file that `qualifiedName`
				// refers to.
				SciUsesDirective dummy = (SciUsesDirective) proj.getFactory().newDirective(com.elrevia.tg.sci.SciDirectiveKind.USES);
				dummy.setText(qualifiedName);				
				SciFile file = dummy.getReferencedFile();
					
				// A unit that cannot be found, or that is the current file, needs no uses entry.
				if (file != null && file != containingScope.getContainingFile())
				{						
					if (file != null && RefactoringUtils.isLanguageLegal(file.getLanguage()) && !file.isReadOnly())
					{						
						SciObjectEnumeration elements = file.objects();
						while (elements.hasMoreElements())
						{
							SciObject elem = elements.nextSciObject();
							if (elem is SciUsesDirective)
							{
								SciUsesDirective usesDir = (SciUsesDirective) elem;
								// The target unit already uses this unit from its interface
								// section. Adding the reverse reference to the interface as well
								// would make the two units refer to each other's interface, which
								// Delphi rejects, so the implementation section is chosen instead.
								if (usesDir.getText().Equals(containingDeclNamespace) && usesDir.isFromInterface())
								{									
									return DirectivePastingMode.PASTE_IMPLEMENTATION;
								}							
							}
						}						
					}					
				} 
				else
				{
					return DirectivePastingMode.DONOTPASTE;
				}

			}
			// This is the default, including scopes that are not namespace declarations and target
			// files that are read-only or in an unsupported language.
			return DirectivePastingMode.PASTE_INTERFACE;
		}

		public override bool shouldAddBackwardDependency(SciMember ifMember)
		{
			// Extends the base rule with one more combination of a property code and an element
			// kind.
			if (base.shouldAddBackwardDependency(ifMember))
				return true;
			
			if (ifMember.hasProperty(11) && ifMember.getKind() == 19)
				return true;

			return false;
		}


		public override String getGenericParamsLeftBracket()
		{
			return "<:";
		}

		public override String getGenericParamsRightBracket()
		{
			return ":>";
		}
	}
}
