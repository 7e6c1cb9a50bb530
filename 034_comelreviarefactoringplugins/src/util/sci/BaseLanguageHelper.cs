/*
 * Gives a default, language-neutral LanguageHelper that subclasses complete by supplying the
 * abstract members: primitive type table, language name, comment symbol, super keyword and
 * reference resolution. A lazily built map from type names to PrimitiveTypeInfo backs the type
 * queries. The first getPrimitiveTypeInfo call creates the map and then calls fillPrimitiveTypes,
 * which is where addPrimitiveType calls belong. The text builders produce source snippets through
 * the overridable bracket, keyword and comment getters. doesImplement and doesOverride share
 * hasBase to walk inheritance lists by signature, and most other members return fixed defaults for
 * subclasses to override.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.diagnostic;
using java.lang;
using java.util;

namespace com.elrevia.refactoring.plugins.util.sci
{
	[JavaInterfaces("1;com/elrevia/refactoring/plugins/util/sci/LanguageHelper;")]
	public abstract class BaseLanguageHelper : LanguageHelper
	{
		/// <summary>
		/// Kind codes compared with getKind() results in this class.
		/// </summary>
		private const int KIND_INTERFACE = 3;
		private const int KIND_VARIABLE = 20;
		private const int KIND_CONSTRUCTOR = 25;
		/// <summary>
		/// Property ids passed to hasProperty, canSetProperty and setProperty.
		/// </summary>
		private const int PROP_PRIVATE = 1;
		private const int PROP_STATIC = 7;
		private const int PROP_ABSTRACT = 9;
		private const int PROP_NEW = 13;
		/// <summary>
		/// Directive kind passed to the factory in createUsingDirective.
		/// </summary>
		private const int DIRECTIVE_USING = 1;
		/// <summary>
		/// Results of getDirectivePastingMode; createUsingDirective creates nothing for
		/// PASTING_MODE_NONE.
		/// </summary>
		private const int PASTING_MODE_NONE = 0;
		private const int PASTING_MODE_UNQUALIFIED = 1;

		/// <summary>
		/// Must register every primitive type through addPrimitiveType; it runs once, right after
		/// getPrimitiveTypeInfo creates the map.
		/// </summary>
		[JavaFlags(1028)]
		public abstract void fillPrimitiveTypes();

		[JavaFlags(1028)]
		public abstract string getLanguage();

		[JavaFlags(1028)]
		public abstract string getCommentSymbol();

		public abstract bool canBeHiddenOrOverriden(SciMember member);

		public abstract bool canBeOverriden(SciMember member);

		public abstract string getSuperKeyword();

		public abstract SciElement resolveReference(string name, SciScope scope, SciObject owner);

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x24)]
		[InnerAttribute]
		public class PrimitiveTypeInfo
		{
			public PrimitiveTypeInfo(BaseLanguageHelper enclosing_instance, string defaultConstantOfType, string fqn, string shortName)
			{
				this.enclosing_instance = enclosing_instance;
				if (enclosing_instance == null)
					ObjectImpl.getClass(enclosing_instance);
				this.defaultConstantOfType = defaultConstantOfType;
				this.qualifiedName = fqn;
				this.shortName = shortName;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			public string defaultConstantOfType;

			public string qualifiedName;

			public string shortName;


			///<summary>Do not use.</summary>
			[JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BaseLanguageHelper enclosing_instance;
		}

		[JavaFlags(0x24)]
		[InnerAttribute]
		public class NotImplementedException : RuntimeException
		{
			[JavaFlags(0x8002)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BaseLanguageHelper enclosing_instance;

			[JavaFlags(4)]
			public NotImplementedException(BaseLanguageHelper enclosing_instance) : base("Method is not implemented")
			{
				this.enclosing_instance = enclosing_instance;
				if (enclosing_instance == null)
					ObjectImpl.getClass(enclosing_instance);
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}


		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Stays null until the first getPrimitiveTypeInfo call, so every lookup must go through
		/// that method to trigger filling.
		/// </summary>
		private Map primitiveTypes;

		public BaseLanguageHelper()
		{
			this.primitiveTypes = null;
		}

		/// <summary>
		/// Registers one record under three keys, e.g. ("int", "Int32", "0") gives "int", "Int32"
		/// and "System.Int32", all lowercased when the language is case-insensitive. Uses the map
		/// directly, so it only works from inside fillPrimitiveTypes, after the map exists.
		/// </summary>
		[JavaFlags(4)]
		public virtual void addPrimitiveType(string shortName, string longName, string defaultConstantOfType)
		{
			string fqn = "System." + longName;
			PrimitiveTypeInfo info = new PrimitiveTypeInfo(this, defaultConstantOfType, fqn, shortName);
			bool caseSensitive = isCaseSensitive();
			string key = !caseSensitive ? StringImpl.toLowerCase(shortName) : shortName;
			// The first registration of a key wins; a later type with the same spelling does not
			// replace it.
			if (!primitiveTypes.containsKey(key))
				primitiveTypes.put(key, info);

			key = !caseSensitive ? StringImpl.toLowerCase(longName) : longName;
			if (!primitiveTypes.containsKey(key))
				primitiveTypes.put(key, info);

			key = !caseSensitive ? StringImpl.toLowerCase(fqn) : fqn;
			if (!primitiveTypes.containsKey(key))
				primitiveTypes.put(key, info);
		}

		[JavaFlags(0x4)]
		public virtual PrimitiveTypeInfo getPrimitiveTypeInfo(string type)
		{
			if (primitiveTypes == null)
			{
				primitiveTypes = new HashMap();
				fillPrimitiveTypes();
			}
			// The key gets the same lowercasing as in addPrimitiveType, so lookups match
			// registration; unknown names return null.
			return ((PrimitiveTypeInfo)primitiveTypes.get(!isCaseSensitive() ? StringImpl.toLowerCase(type) : type));
		}

		public virtual bool isPrimitiveType(string type)
		{
			return getPrimitiveTypeInfo(type) != null;
		}

		public virtual bool isInlineType(SciReference @ref)
		{
			return false;
		}

		public virtual bool isArrayType(string type)
		{
			// Any occurrence of the array left bracket counts, e.g. "int[]" is an array type and
			// "int" is not.
			int ind = StringImpl.indexOf(type, getArrayLeftBracket());
			return ind >= 0;
		}

		public virtual bool isCaseSensitive()
		{
			return true;
		}

		public virtual bool canBeInherited(SciClass cls)
		{
			return true;
		}

		/// <summary>
		/// Returns false for a class that declares no constructor at all, and false as soon as one
		/// non-private constructor is found. Only a class with at least one constructor, all of
		/// them private, gives true.
		/// </summary>
		[JavaFlags(0x4)]
		public virtual bool hasOnlyPrivateConstructors(SciClass cls)
		{
			bool foundConstructors = false;
			for (SciOperationEnumeration ops = cls.operations(); ops.hasMoreElements();)
			{
				SciOperation op = ops.nextSciOperation();
				if ((op).getKind() == KIND_CONSTRUCTOR)
				{
					foundConstructors = true;
					if (!op.hasProperty(PROP_PRIVATE))
						return false;
				}
			}
			return foundConstructors;
		}

		/// <summary>
		/// Private members and nested classes are both visible within their containing class, which
		/// is returned; any other element throws.
		/// </summary>
		public virtual SciClass getPrivateVisibilityClass(SciElement element)
		{
			if (element is SciMember)
				return ((SciMember)element).getContainingClass();

			if (element is SciClass)
				return ((SciClass)element).getContainingClass();

			throw new IllegalArgumentException("The argument of getPrivateVisibilityClass() should be either private member or private inner class");
		}

		public virtual string getFqnSeparator()
		{
			return ".";
		}

		public virtual string getParametersDelimiter()
		{
			return ", ";
		}

		public virtual string getIntegerType()
		{
			return "int";
		}

		public virtual string getReferenceName(SciClass cls)
		{
			return "";
		}

		/// <summary>
		/// Returns -1 when the object has no text positions, so callers must check before using the
		/// offset.
		/// </summary>
		public virtual int getSafeEnd(SciObject obj)
		{
			SciTextPositions positions = (obj).getPositions();
			if (positions != null)
				return positions.getEndOffset();
			else
				return -1;
		}

		public virtual bool canBeInterfaceMember(SciAttribute attr)
		{
			return false;
		}

		/// <summary>
		/// True only for members whose kind equals KIND_VARIABLE.
		/// </summary>
		public virtual bool canOverride(SciMember member)
		{
			return member.getKind() == KIND_VARIABLE;
		}

		public virtual bool canMakeOverride(SciMember member)
		{
			return member.getKind() == KIND_VARIABLE;
		}

		public virtual bool canImplement(SciMember member)
		{
			return true;
		}

		public virtual bool isExplicitImplementation(SciMember member)
		{
			return false;
		}

		public virtual SciClass getInterfaceFromExplicitImplementation(SciMember member)
		{
			return null;
		}

		public virtual bool isOverrideWithDifferentName(SciMember member, Collection members)
		{
			return false;
		}

		public virtual void makeOverride(SciMember member, bool @override)
		{
		}

		/// <summary>
		/// Changes the property only when its current state differs from turnOn and the model
		/// allows the change.
		/// </summary>
		public virtual void makeNew(SciMember member, bool turnOn)
		{
			if (member.hasProperty(PROP_NEW) != turnOn && member.canSetProperty(PROP_NEW, turnOn))
				member.setProperty(PROP_NEW, turnOn);
		}

		/// <summary>
		/// Sets the abstract property only when the element lacks it. Whenever abstr is true the
		/// body of a routine is dropped, whether or not the property was set.
		/// </summary>
		public virtual void makeAbstract(SciElement element, bool abstr)
		{
			if (!element.hasProperty(PROP_ABSTRACT) && element.canSetProperty(PROP_ABSTRACT, abstr))
				element.setProperty(PROP_ABSTRACT, abstr);
			if (abstr && element is SciRoutine)
				((SciRoutine)element).setBody(null);
		}

		public virtual void makeImplement(SciMember member, SciMember memberInAncestor)
		{
		}

		public virtual Visibility[] getVisibililties()
		{
			Visibility[] result = new Visibility[0];
			return result;
		}

		public virtual string getFileExtension()
		{
			return null;
		}

		public virtual string getDefaultConstantOfType(string typeQualifiedName, SciProject project, string referenceText, bool isArray)
		{
			if ("int".Equals(typeQualifiedName))
				return "0";
			return "";
		}

		public virtual SciMemberEnumeration getImplementedMembers(SciMember member)
		{
			SciMemberSet ems = new SciMemberSet();
			return ems.elements();
		}

		/// <summary>
		/// Walks the interface graph depth-first through each interface's extends list and adds the
		/// first abstract member with a matching signature. Meeting an already seen interface, or
		/// finding a match, returns at once and skips the rest of the current list.
		/// </summary>
		private void getImplementedMembers(SciInheritanceEnumeration ifies, string signature, Set checkedInterfaces, SciMemberSet members)
		{
			if (ifies == null)
				return;
			while (ifies.hasMoreElements())
			{
				SciElement ifce = ((ifies).nextSciInheritance()).getReferencedElement();
				if (ifce is SciClass)
				{
					SciClass thisIfce = (SciClass)ifce;
					if (checkedInterfaces.contains(thisIfce))
						return;
					checkedInterfaces.add(thisIfce);
					SciMember similar = SciUtil.findMemberBySignature(thisIfce, signature);
					if (similar != null && similar.hasProperty(PROP_ABSTRACT))
					{
						members.add(similar);
						return;
					}
					getImplementedMembers((thisIfce.getExtendsList()).inheritances(), signature, checkedInterfaces, members);
				}
			}
		}

		/// <summary>
		/// Any member with the same signature anywhere up the implements graph counts, abstract or
		/// not.
		/// </summary>
		public virtual bool doesImplement(SciMember member)
		{
			return hasBase((member.getContainingClass().getImplementsList()).inheritances(), member.getSignature(), new HashSet(), false);
		}

		/// <summary>
		/// Searches the extends graph with checkAbstract set, so the nearest same-signature member
		/// found must be abstract for a true result.
		/// </summary>
		public virtual bool doesOverride(SciMember member)
		{
			return hasBase((member.getContainingClass().getExtendsList()).inheritances(), member.getSignature(), new HashSet(), true);
		}

		/// <summary>
		/// Depth-first search: each base is checked for a same-signature member before its own
		/// bases. The first match decides the result. Example: if A has a concrete foo() and its
		/// base B has an abstract one, doesOverride on a subclass of A returns false, because the
		/// walk stops at A. checkedClasses skips classes already visited, which prevents repeated
		/// or endless walks over shared or cyclic bases.
		/// </summary>
		private bool hasBase(SciInheritanceEnumeration bases, string signature, Set checkedClasses, bool checkAbstract)
		{
			if (bases == null)
				return false;

			while (bases.hasMoreElements())
			{
				SciElement ifce = ((bases).nextSciInheritance()).getReferencedElement();
				if (ifce is SciClass)
				{
					SciClass thisBase = (SciClass)ifce;
					if (checkedClasses.contains(thisBase))
						continue;
					checkedClasses.add(thisBase);
					SciMember similar = SciUtil.findMemberBySignature(thisBase, signature);
					if (similar != null)
						return !checkAbstract || similar.hasProperty(PROP_ABSTRACT);
					else if (hasBase((thisBase.getExtendsList()).inheritances(), signature, checkedClasses, checkAbstract))
						return true;
				}
			}
			return false;
		}

		public virtual string getThisKeyword()
		{
			return "this";
		}

		public virtual bool accessParentNamespace()
		{
			return true;
		}

		public virtual string[] getPredefinedImports(SciObject obj)
		{
			string[] result = new string[0];
			return result;
		}

		public virtual bool isStatic(SciElement element)
		{
			return element.hasProperty(PROP_STATIC);
		}

		public virtual bool isAbstract(SciElement element)
		{
			// Counts as abstract when the element has the abstract property, is itself an
			// interface, or is a member declared inside an interface.
			return element.hasProperty(PROP_ABSTRACT) || element.getKind() == KIND_INTERFACE || (element is SciMember && ((SciElement)((SciMember)element).getContainingClass()).getKind() == KIND_INTERFACE);
		}

		public virtual bool isOverride(SciMember member)
		{
			return false;
		}

		/// <summary>
		/// Maps any registered spelling to its System-qualified name; unregistered types come back
		/// unchanged.
		/// </summary>
		public virtual string getCanonicalPrimitiveType(string type)
		{
			var info = getPrimitiveTypeInfo(type);
			return info != null ? info.qualifiedName : type;
		}

		/// <summary>
		/// Inverse direction of getCanonicalPrimitiveType: any registered spelling maps to the
		/// short name, and unknown names pass through.
		/// </summary>
		public virtual string getPrimitiveType(string canonicalType)
		{
			var info = getPrimitiveTypeInfo(canonicalType);
			return info != null ? info.shortName : canonicalType;
		}

		public virtual string stripTypeModifiers(string type)
		{
			return type;
		}

		/// <summary>
		/// Cuts at the first array bracket, e.g. "int[][]" becomes "int".
		/// </summary>
		public virtual string stripArrayChars(string type)
		{
			int ind = StringImpl.indexOf(type, getArrayLeftBracket());
			if (ind >= 0)
				return StringImpl.substring(type, 0, ind);
			else
				return type;
		}

		public virtual string getTypeModifiers(string type)
		{
			return "";
		}

		public virtual bool areValidModifiers(string modifiers)
		{
			return modifiers == null || StringImpl.length(modifiers) == 0;
		}

		public virtual char getArrayLeftBracket()
		{
			return '[';
		}

		public virtual char getArrayRightBracket()
		{
			return ']';
		}

		public virtual string getMethodLeftBracket()
		{
			return "{";
		}

		public virtual string getMethodRightBracket()
		{
			return "}";
		}

		/// <summary>
		/// Builds "type name = expr;" with the type shortened through getPrimitiveType, or "type
		/// name;" when expr is null. If "System.Int32" was registered with short name "int",
		/// ("System.Int32", "x", "5") yields "int x = 5;".
		/// </summary>
		public virtual string createVariableDeclaration(string type, string name, string expr)
		{
			StringBuffer sb = new StringBuffer();
			type = getPrimitiveType(type);
			sb.append(type).append(' ').append(name);
			if (expr != null)
				sb.append(" = ").append(expr);
			sb.append(';');
			return sb.ToString();
		}

		public virtual void deleteVariableDeclaration(SciVariable[] vars, SciDeclarationStatement decl, TextualChanger textChanger, bool keepDeclRemnants)
		{
			if (decl != null)
				textChanger.changeTextInBody(decl, "");
		}

		public virtual string createMethodParameter(string type, string name)
		{
			StringBuffer sb = new StringBuffer();
			type = getPrimitiveType(type);
			sb.append(type).append(' ').append(name);
			return sb.ToString();
		}

		public virtual string createVariableInitialization(string name, string value)
		{
			StringBuffer sb = new StringBuffer();
			sb.append(name).append(" = ").append(value).append(';');
			return sb.ToString();
		}

		/// <summary>
		/// bodyText sits right after a tab, and the indent and closing brace follow it directly.
		/// bodyText should therefore end with a line break, or the brace lands on its last line.
		/// </summary>
		public virtual string createConstructorText(string name, string bodyText, string indent)
		{
			StringBuffer sb = new StringBuffer();
			sb.append(indent).append(name).append("() {").append(TextUtils.NL);
			sb.append(indent).append('\t').append(bodyText).append(indent).append('}').append(TextUtils.NL);
			return sb.ToString();
		}

		/// <summary>
		/// Builds the same text as createConstructorText from the class name and lets the project's
		/// generic factory parse it into a member. Returns null if parsing fails.
		/// </summary>
		public virtual SciMember createConstructorFromText(SciClass cls, string bodyText, string indent)
		{
			StringBuffer sb = new StringBuffer();
			sb.append(indent).append((cls).getName()).append("() {").append(TextUtils.NL);
			sb.append(indent).append('\t').append(bodyText).append(indent).append('}').append(TextUtils.NL);

			try
			{
				return ((cls).getProject().getGenericFactory()).newMember(sb.ToString(), cls);
			}
			catch (SciGenericFactoryException e)
			{
				return null;
			}
		}

		/// <summary>
		/// Null or empty text gives "". Otherwise the result starts with a line break, and each
		/// line of text becomes indent + comment symbol + line + line break. StringTokenizer drops
		/// empty lines, because runs of delimiters are skipped.
		/// </summary>
		public virtual string makeDocComment(string text, string indent)
		{
			if (text == null || StringImpl.length(text) == 0)
				return "";

			StringBuffer sb = new StringBuffer(TextUtils.NL);
			StringTokenizer strtok = new StringTokenizer(text, TextUtils.NL);
			while (strtok.hasMoreTokens())
			{
				sb.append(indent);
				sb.append(getCommentSymbol());
				sb.append(strtok.nextToken());
				sb.append(TextUtils.NL);
			}
			return sb.ToString();
		}

		/// <summary>
		/// True when the class already has any member with this signature, whatever its kind or
		/// visibility.
		/// </summary>
		public virtual bool hidesMember(SciClass cls, string signature)
		{
			return SciUtil.findMemberBySignature(cls, signature) != null;
		}

		public virtual SciMember getAccessorMember(SciAccessor accessor)
		{
			return null;
		}

		/// <summary>
		/// Returns null for PASTING_MODE_NONE. The factory result is null-checked before the
		/// namespace is set, so null can also come back from a factory that makes no directive.
		/// </summary>
		public virtual SciDirective createUsingDirective(string namespaceName, SciProject project, int mode)
		{
			if (mode == PASTING_MODE_NONE)
				return null;
			SciDirective d = (SciDirective)project.getFactory().newDirective(DIRECTIVE_USING);
			if (d != null)
				((SciUsingDirective)d).setNamespaceName(namespaceName);
			return d;
		}

		/// <summary>
		/// No directive is needed when the scope is a namespace whose name starts with the
		/// requested name, e.g. inside "A.B.C" importing "A.B" gives PASTING_MODE_NONE. An empty
		/// name or missing scope gives the same, and every other case gives
		/// PASTING_MODE_UNQUALIFIED.
		/// </summary>
		public virtual int getDirectivePastingMode(string qualifiedName, SciScope containingScope)
		{
			if (qualifiedName == null || StringImpl.length(qualifiedName) == 0 || containingScope == null)
				return PASTING_MODE_NONE;
			if (containingScope is SciNamespaceDeclaration)
			{
				string nsname = ((SciNamespaceDeclaration)containingScope).getNamespace().getQualifiedName();
				if (!isCaseSensitive())
				{
					qualifiedName = StringImpl.toLowerCase(qualifiedName);
					nsname = StringImpl.toLowerCase(nsname);
				}
				if (StringImpl.startsWith(nsname, qualifiedName))
					return PASTING_MODE_NONE;
			}
			return PASTING_MODE_UNQUALIFIED;
		}

		[JavaFlags(0x4)]
		public virtual bool doesNewDirectiveAddCycle(string toImpName, string toImpPostfix, SciScope scopeToPaste)
		{
			return false;
		}

		public virtual bool doesNeedImportForFQName()
		{
			return false;
		}

		/// <summary>
		/// For an array type, the bracket suffix is cut from the original canonical text at the
		/// position indexOf finds. Its square brackets are mapped to this language's array brackets
		/// and the result is appended to the new reference text. Non-array types pass through
		/// unchanged.
		/// </summary>
		public virtual string decorateType(string newReferenceText, SciType originalType)
		{
			if (originalType.isArray())
			{
				string origType = originalType.getCanonicalText();
				var pos = StringImpl.indexOf(origType, 91);
				if (pos >= 0)
				{
					string typeSuffix = StringImpl.substring(origType, pos);
					typeSuffix = StringImpl.replace(typeSuffix, '[', getArrayLeftBracket());
					typeSuffix = StringImpl.replace(typeSuffix, ']', getArrayRightBracket());
					newReferenceText += typeSuffix;
				}
			}
			return newReferenceText;
		}

		public virtual void createVariableDeclaration(TextualChanger changer, SciElement owner, SciObject anchor, string type, string name, string expr)
		{
			// The declaration is followed by a line break and the anchor's indentation, with
			// "\t\t" given to getIndent as the fallback, so the code after it keeps its
			// indentation.
			string text = createVariableDeclaration(type, name, expr) + TextUtils.NL + SciTools.getIndent(anchor, "\t\t");
			changer.insertTextInBody(anchor, text, true);
		}

		/// <summary>
		/// Builds the replacement declarator text, keeping the initializer, e.g. "a = 5" renamed to
		/// b becomes "b = 5". A catch parameter also keeps its type text, since a catch clause
		/// declares type and name together: "Exception e" becomes "Exception e2".
		/// </summary>
		public virtual string renameLocalVariable(string newName, SciVariable variable)
		{
			StringBuffer res = new StringBuffer();
			if (SciTools.isCatchParameter(variable))
			{
				res.append(variable.getType().getReferenceText());
				res.append(' ');
			}
			res.append(newName);
			SciExpression expr = variable.getInitialValue();
			if (expr != null)
			{
				res.append(" = ");
				res.append(expr.getText());
			}
			return res.ToString();
		}

		public virtual SciFile getFileToPasteInto(string namespaceName, SciProject project)
		{
			return null;
		}

		/// <summary>
		/// Joins the class name with getFileExtension(), so it depends on a subclass returning a
		/// real extension.
		/// </summary>
		public virtual string getNewFileName(string className, string namespaceName, SciProject project)
		{
			return new StringBuffer().append(className).append(".").append(getFileExtension()).ToString();
		}

		public virtual bool shouldAddBackwardDependency(SciMember ifMember)
		{
			return ifMember.hasProperty(PROP_PRIVATE);
		}

		public virtual string getGenericParamsLeftBracket()
		{
			return "<";
		}

		public virtual string getGenericParamsRightBracket()
		{
			return ">";
		}
	}
}
