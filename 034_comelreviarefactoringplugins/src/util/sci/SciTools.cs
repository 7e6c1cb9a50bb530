using System;
using java.lang;
using java.util;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;

using Class = java.lang.Class;
using com.elrevia.refactoring.plugins.searcher;

namespace com.elrevia.refactoring.plugins.util.sci {
    /// <summary>
    /// Various convenience methods dealing with SCI.
    /// </summary>
    public partial class SciTools
    {
        /// <summary>
        /// The object that holds obj (a reference's, expression's, statement's, code block's or
        /// parameter's owner); null for an object of another kind.
        /// </summary>
        public static SciObject getOwner(SciObject obj)
        {
            if (obj is SciReference) return ((SciReference)obj).getOwner();
            if (obj is SciExpression) return ((SciExpression)obj).getOwner();
            if (obj is SciStatement) return ((SciStatement)obj).getOwner();
            if (obj is SciCodeBlock) return ((SciCodeBlock)obj).getOwner();
            if (obj is SciParameter) return ((SciParameter)obj).getOwner();
            return null;
        }

        public static SciClass	
		getCodeBlockContainingClass ( SciCodeBlock	codeBlock)
		{
			// The owner may be a member definition, which is resolved through its member, or the
			// member itself. Any other owner, such as an initializer, yields null.
			SciObject container = codeBlock.getOwner();
			if  (container is SciMemberDefinition)
				return ((SciMemberDefinition)container).getMember().getContainingClass();
			else if (container is SciMember)
				return ((SciMember)container).getContainingClass();
			else
				return null;
		}
        
        public static SciClass	
		getExpressionClass ( SciExpression	expr)
		{
			// Returns null when the expression sits in no code block, because
			// getCodeBlockContainingClass would throw if called with null.
			SciCodeBlock block = getTopMostCodeBlock(expr);
			return block == null ? null : getCodeBlockContainingClass(block);
		}
        
        public static SciClass	
		getLocalVarClass ( SciVariable	var)
		{
			return getCodeBlockContainingClass(getTopMostCodeBlock(var));
		}
        
        public static SciCodeBlock	
		getTopMostCodeBlock ( SciObject	obj)
		{
			SciScope scope = obj.getContainingScope();
            // Skips scopes that are not blocks, such as statements, to reach the nearest enclosing
            // code block.
            while (scope != null && !(scope is SciCodeBlock)) {
                scope = scope.getContainingScope();
            }

			if (scope == null)
				return null;
			// Climbs while the parent is still a code block, so the result is the outermost block
			// in the first run of nested blocks. A non-block scope in between, such as a
			// statement, stops the climb.
			while (scope != null && scope.getContainingScope() is SciCodeBlock)
				scope = scope.getContainingScope();
			
			if (scope == null)
				return null;
			return (SciCodeBlock)scope;
		}
        
        public static bool
		doesNeedThisKeyword ( string	name,  SciExpression	expr)
		{
			SciScope scope = expr.getContainingScope();
            // Only the nearest code block is searched, so declarations in outer blocks do not
            // count.
            while (scope != null && !(scope is SciCodeBlock)) {
                scope = scope.getContainingScope();
            }
			if (scope == null)
				return false;

            SciCodeBlock cb = (SciCodeBlock)scope;
            DeclarationStatementsSearcher searcher = new DeclarationStatementsSearcher();
            Set declStatements = searcher.search(cb);

            // True when a local declaration in that block uses the name, meaning an unqualified
            // access would hit the local rather than the field.
            return declStatements.contains(name);
		}
        
        public static SciDirective	
		getDirectiveIfPresent ( SciObject	obj,  string	name)
		{
            SciScope scope;
            if (obj is SciScope){
                scope=(SciScope)obj;
            }    else{
                scope=obj.getContainingScope();    
            }    
            

            // Walks up to the nearest namespace declaration or file. Directives in inner
            // namespaces are checked before outer ones and before the file's own directives.
            while (!(scope is SciFile)
                   && !(scope is SciNamespaceDeclaration)
                   && scope != null) {
                scope = scope.getContainingScope();
            }

            //first, check namespaces containing the object
            while (scope is SciNamespaceDeclaration) {
                SciDirective directive = checkDirectives(
                    ((SciNamespaceDeclaration)scope).objects(), name);
                if (directive != null) {
                    return directive;
                }
                scope =  scope.getContainingScope();
            }
            //then check the file
            if (scope is SciFile) {
               return checkDirectives(((SciFile)scope).objects(), name);
            }    
			return null;
		}
        
        static SciDirective	
		checkDirectives ( SciObjectEnumeration	objEnum,  string	name)
		{
			while (objEnum.hasMoreElements()) {
				// Every object in the scope is visited, and objects that are not directives are
				// ignored by the type checks below.
				SciObject directive = (SciObject) objEnum.nextSciObject();
                string language = directive.getLanguage();
                // Delphi uses clauses are matched without regard to case. Other languages match
                // the using namespace name exactly.
                if (StringImpl.equals(language, "delphi")) {
                    if (directive is SciUsesDirective) {
                        if (StringImpl.equalsIgnoreCase(((SciUsesDirective)directive).getText(), name)) {
                            return (SciDirective)directive;
                        }
                    }
                } else {
                    if (directive is SciUsingDirective) {
                        if (StringImpl.equals(((SciUsingDirective)directive).getNamespaceName(), name)) {
                            return (SciDirective)directive;
                        }
                    }    
                }
            }
            return null;
        }
        /// <summary>
		/// Checks if the passed class is an interface.
		/// </summary>
		/// <param name="cls">SciClass to check.</param>
		/// <returns>True if cls is an interface.</returns>
		public static bool
		isInterface(SciClass cls) {
			return cls.getKind() == com.elrevia.tg.sci.SciElementKind.INTERFACE;
		}
		
		/// <summary>
		/// Checks if cls is a Helper for .Net 2.0 preview classes.
		/// </summary>
		/// <param name="cls">SciClass to check.</param>
		/// <returns>True if cls is a helper class.</returns>
		public static bool
		isClassHelper(SciClass cls) {
			return cls.hasProperty((int)Elrevia.SCI.SciProperty.ClassHelper);
		}
		
		/// <summary>
		/// Checks if cls is a referencce class or not.
		/// </summary>
		/// <param name="cls">SciClass to check.</param>
		/// <returns>True if cls is a reference class that is not ValueType.</returns>
		public static bool
		isClassReference(SciClass cls) {
			return cls.hasProperty((int)Elrevia.SCI.SciProperty.ClassOf);
		}
		
		/// <summary>
		/// Returns the corresponding reference name for the specified class.  These
		/// reference names are language specific and are returned by the given
		/// languages helper.       
		/// </summary>
		public static string
		getRefName(SciClass cls) {
			return LanguageHelperAccess.getLanguageHelper(cls).getReferenceName(cls);
		}
		
		/// <summary>
		/// Checks if all of the elements have the specified SciElement property.
		/// </summary>
		/// <param name="elements">An array of SciElement's.</param>
		/// <param name="sciProperty">A SciProperty to be checked for (eg. SciElement.__IsConstant)</param>
		/// <returns>True if all of the elements have the sciProperty</returns>
		/// <see cref="SciElement">
		public static bool
		allHasProperty(SciElement[] elements, int sciProperty) {
			for (int i=0; i<elements.Length; ++i)
				if (!elements[i].hasProperty(sciProperty))
					return false;
			return true;
		}
		
		/// <summary>
		/// Checks if any of elements has the specified kind.
		/// </summary>
		/// <param name="elements">Array of SciElement's.</param>
		/// <param name="kind">SciKind (eg. SciElement.__Attribute)</param>
		/// <returns>True if any of elements has the kind.</returns>
		/// <see cref="SciElement">
		public static bool
		anyHasKind(SciElement[] elements, int kind) {
			for (int i=0; i<elements.Length; ++i)
				if (elements[i].getKind() == kind)
					return true;
			return false;
		}
		
		/// <summary>
		/// Checks if the classes have no contaiing classes.
		/// </summary>
		/// <param name="classes">Classes To check.</param>
		/// <returns>True if none of the classes has a containing class.</returns>
		public static bool
		areAllTopLevel(SciClass[] classes) {
			for (int i=0; i<classes.Length; ++i)
				if (classes[i].getContainingClass() != null)
					return false;
			return true;
		}
		
		/// <summary>
        /// Checks if all objects are member declarations and have the same containing class.
		/// </summary>
		/// <param name="objects">SciObjects under consideration.</param>
		/// <returns>True if the objects are member declarations and have the same containing class.</returns>
		public static bool
		areMembersOfOneClass(SciObject[] objects) {
			// Type checking comes first so the casts below cannot fail. An empty array is then
			// rejected explicitly.
			if (!Util.areAllOfClass(objects, Class.FromType(typeof(SciMember)))) {
				return false;
            }    
            if (objects.Length < 1) {
				return false;
            }    
			SciMember first = (SciMember)objects[0];
			SciClass cls = first.getContainingClass();
			
            for (int i = 0; i < objects.Length; i++) {
                SciMember next = (SciMember)objects[i];
                // Index 0 is the reference class itself, so only later members are compared.
                // Constructors, event handlers and operators are rejected at every index,
                // including the first.
                if (i > 0 && !next.getContainingClass().Equals(cls)) {
                    return false;
                }
                if (next.getKind() == com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR || next.getKind() == com.elrevia.tg.sci.SciElementKind.EVENT) {
                    return false;
                }
                if (next.hasProperty(com.elrevia.tg.sci.SciProperty.OPERATOR)) {
                    return false;
                }
            }
			
			return true;
		}

		/// <summary>
		/// Returns a fully qualified name of the given cls being in the given namespace (as part of the passed name)
		/// If the given namsepace has a declaration, it is respected.
		/// </summary>
		public static string
		buildNewFQName(string dstNspName, SciClass cls) {
			StringBuffer newName = new StringBuffer();
			string sep = LanguageHelperAccess.getLanguageHelper(cls).getFqnSeparator();

			// A blank destination namespace contributes nothing, so no leading separator is
			// produced.
			if (StringImpl.trim(dstNspName).Length > 0)
				newName.append(dstNspName).append(sep);
			
			SciProject proj = cls.getProject();
			// Looked up by the untrimmed name. If the namespace is not found, the declaration is
			// null and the postfix comes from the language helper or the Delphi fallback.
			SciNamespace ns = proj.findNamespace(dstNspName);
			SciNamespaceDeclaration nspDecl = getNamespaceDeclarationToPaste( ns);
			string postfix = getNamespaceDeclPostfix(nspDecl, proj);
			// For example, "Dst" with postfix "Unit1" and class Outer.Inner under "." gives
			// "Dst.Unit1.Outer.Inner".
			if (StringImpl.trim(postfix).Length > 0)
				newName.append(postfix).append(sep);
				
			newName.append(getFullClassName(cls));
			return newName.ToString();
		}

		public static string
		getFullClassName ( SciClass		cls)
		{
			// The cast to SciScope throws if the class is not a scope.
			if   (((SciScope)cls).isDeleted())
				return deletedText();
			
			LanguageHelper helper	= LanguageHelperAccess.getLanguageHelper(cls);
			string		sep		= helper.getFqnSeparator();
			string		param	= helper.getParametersDelimiter();
			string		lAngle	= helper.getGenericParamsLeftBracket();
			string		rAngle	= helper.getGenericParamsRightBracket();
			
			StringBuffer name = new StringBuffer(cls.getName());
			// Each enclosing class name is prepended, so the result is relative to the namespace
			// and nested names read outer first, e.g. "Outer.Inner".
			for (SciClass container = cls.getContainingClass(); container != null; container = container.getContainingClass()) {
				name.insert(0, sep);
				name.insert(0, container.getName());
			}
			
			if (cls is SciTemplateInstantiation){
				name.append(lAngle);
				
				SciTemplateInstantiation ti = (SciTemplateInstantiation)cls;
				SciTemplateSpecializedParameterEnumeration enm = ti.getSpecializedParameters();
				// The delimiter goes before every parameter except the first. For example, Map
				// with two arguments gives "Map<K, V>", using the helper's brackets and delimiter.
				for(bool first = true; enm.hasMoreElements(); ) {
					if(first)
						first = false;
					else
						name.append(param);
					                        
					SciTemplateSpecializedParameter spec = enm.nextSpecializedParameter();
						
					// Assumes every specialized value is a SciType; any other value makes the cast
					// throw.
					name.append(((SciType)spec.getValue()).getCanonicalText());
				}
				name.append(rAngle);
			}
			return name.ToString();
		}
		
		public static string
		getNamespaceToImport ( SciClass		cls)
		{
			// Always joins with '.', whatever separator the language helper uses for names.
			StringBuffer @namespace = new StringBuffer(cls.getContainingNamespace().getQualifiedName());
			string postfix = getNamespacePostfix(cls);
			if (StringImpl.length(postfix) > 0)
				@namespace.append('.').append(postfix);
			
			return @namespace.ToString();
		}
		
		public static string
		getNamespacePostfix ( SciObject		obj)
		{
			SciNamespaceDeclaration decl = getContainingNamespaceDeclaration(obj);
			return getNamespaceDeclPostfix(decl, obj.getProject());
		}
		
		public static string
		getNamespaceDeclPostfix ( SciNamespaceDeclaration	decl,  SciProject	proj)
		{
			string postfix;
			// A Delphi project with no namespace declaration gets "Unit1" only when it is
			// Delphi.NET, otherwise no postfix. The cast assumes the helper of a Delphi project is
			// a SciDelphiHelper.
			if (decl == null && "delphi".Equals(proj.getLanguage()))
			{
				// IDE cannot generate the postfix, 
				// but proj may still be classified as Delphi.NET.
				SciDelphiHelper ourDelphiHelper = (SciDelphiHelper)proj.getLanguageHelper();
				postfix = (!ourDelphiHelper.isDelphiDotNet(proj)) ? "" : "Unit1";
			} else
				postfix = proj.getLanguageHelper().getNamespaceDeclPostfix(decl);
			// A single leading '.' is stripped so callers can add their own separator. For
			// example, ".Unit1" becomes "Unit1".
			if (StringImpl.length(postfix) > 0 && StringImpl.startsWith(postfix, "."))
				postfix = StringImpl.substring(postfix, 1, StringImpl.length(postfix));
			return postfix;
		}
		
		public static SciNamespaceDeclaration
		getNamespaceDeclarationToPaste ( SciNamespace		nsp)
		{
			SciNamespaceDeclaration result = null;
			if (nsp != null) {
				SciNamespaceDeclarationEnumeration nspDecls = nsp.declarations();
				// Only the first declaration is used when a namespace is declared in several
				// places.
				if (nspDecls != null && nspDecls.hasMoreElements()) 
				    result = nspDecls.nextSciNamespaceDeclaration();
			}
			return result;
		}
		
		public static SciNamespaceDeclaration
		getContainingNamespaceDeclaration ( SciObject		obj)
		{
			SciScope scope = obj.getContainingScope();
			while (scope != null && ! (scope is SciNamespaceDeclaration))
				scope = scope.getContainingScope();
			// Null when the object is not inside any namespace declaration.
			return scope is SciNamespaceDeclaration ? (SciNamespaceDeclaration)scope : null;
		}
		
		public static string
		deletedText() {
			return I18n.getInstance().loadString("deletedElement");
		}

		/// <summary>
		/// Returns the uppermost(Outermost) class containing the given member
		/// or the class if it contains no outer classes.
		/// </summary>
		/// <param name="mem">Member to be checked.</param>
		/// <returns>The uppermost class or given class if no containing class.</returns>
		public static SciClass
		getUppermostContainingClass(SciMember mem) {
			
			return getUppermostContainingClass(mem.getContainingClass());
		}
		
		/// <summary>
		/// Returns the uppermost(Outermost) class containing the given class
		/// or the class if it contains no outer classes.
		/// </summary>
		/// <param name="cls">Class to be checked.</param>
		/// <returns>The uppermost class or given class if no containing class.</returns>
		public static SciClass
		getUppermostContainingClass(SciClass cls) {
		
			SciClass highest = cls;
			// Throws if cls is null, which includes a member with no containing class.
			SciClass container = highest.getContainingClass();
			
			while (container != null) {
				highest = container;
				container = highest.getContainingClass();
			}
			
			return highest;
		}
		
		/// <summary>
		/// Returns true if inner is contained by outer
		/// </summary>
		/// <param name="inner">Inner class</param>
		/// <param name="outer">Containing class?</param>
		/// <returns>True or false.</returns>
		public static bool
		isContainedIn(SciClass inner, SciClass outer) {
			SciClass cls = inner;
			if (outer == null)
				return false;
			
			while (cls != null) {
				// Compares by reference, and a class counts as contained in itself.
				if (cls == outer) {
					return true;
				}
				cls = cls.getContainingClass();
			}
			return false;
		}

		/// <summary>
		/// returns anonymous class instantiated by the reference of the passed reference is part. null if
		/// the passed reference is not used in an instantiation context
		/// </summary>
		/// <param name="sciReference">An SciReference of interest.</param>
		/// <returns>An anonymous class associated with the reference.</returns>
		public static SciClass
		getAnonymousClass(SciReference sciReference) {
			if (!(sciReference is SciExpression))
				return null;
			
			SciExpression expr = (SciExpression)sciReference;
			expr = expr.getParent();
			if (expr == null)
				return null;
			// Matches only the shape reference → parenthesised arguments → new expression.
			// Anything else gives null.
			if (expr.getKind() != com.elrevia.tg.sci.SciExpressionKind.PARENTHESES)
				return null;
			
			expr = expr.getParent();
			if (expr == null)
				return null;
			
			if (!(expr is SciNewExpression))
				return null;
			
			// Resolved through the Java helper, whatever the language of the reference.
			SciLanguageHelper helper = SciModelAccess.getModel().getLanguageHelper("java");
			
			if (helper is SciJavaHelper)
				return ((SciJavaHelper)helper).getAnonymousClass((SciNewExpression)expr);
			
			return null;
		}
		
		/// <summary>
		/// Ruturns a containing class of the passed object, including the case
		/// when obj is in a partial class</summary>
		/// <param name="obj">An object of interest.</param>
		/// <returns>The containing class of obj.</returns>
		public static SciClass
		getContainingClass(SciObject obj) {
			
			SciScope scope = obj.getContainingScope();
			while (scope != null) {
				if (scope is SciClass)
					return (SciClass)scope;
				// A class part resolves to its full class, so members of a partial class report
				// the same class.
				if (scope is SciClassPart)
					return ((SciClassPart)scope).getCorrespondingClass();
				scope = ((SciObject)scope).getContainingScope();
			}
			// This point is reached only when the scope is null, so it always returns null.
			return scope is SciClass ? (SciClass)scope : null;
		}
		
		/// <summary>
		/// Returns the top level expression of the given object.
		/// </summary>
		/// <param name="exp">SciObject whose top level expression is of interest.</param>
		/// <returns>The top level expression.</returns>
		public static SciExpression
		getTopLevelExpression(SciExpression exp) {
			
			while (exp.getParent() != null) {
				exp = exp.getParent();
			}
			
			return exp;
		}
		
		/// <summary>
		/// Returns the member containing the passed expression
		/// </summary>
		public static SciMember
		getContainingMember(SciExpression exp) {
			exp = getTopLevelExpression(exp);
			// The top-level expression's owner is checked first. Otherwise the search falls back
			// to the general scope walk.
			SciObject owner = exp.getOwner();
			if (owner is SciMember)
				return (SciMember)owner;
			
			return getContainingMember((SciObject)exp);
		}

		/// <summary>
		/// Returns the member containing the passed object
		/// </summary>
		public static SciMember
		getContainingMember(SciObject exp) {
			SciScope scope = exp.getContainingScope();
			// When the scope is a statement rather than a code block, no block is held until a
			// code block is met further up.
			if (scope is SciCodeBlock || scope is SciStatement) {
				SciCodeBlock block = scope as SciCodeBlock;
				scope = scope.getContainingScope();
				// Statements are passed through, and the outermost code block seen is kept so its
				// owner can be the member.
				while (scope is SciCodeBlock || scope is SciStatement) {
					if (scope is SciCodeBlock)
						block = (SciCodeBlock)scope;
					scope = scope.getContainingScope();
				}
				SciObject owner = block != null ? block.getOwner() : null;
				if (owner is SciMember)
					return (SciMember)owner;
			} else if (scope is SciClass) {
				SciObject owner = getOwner(exp);
				// Inside a class but outside a body, the owner chain is climbed to the nearest
				// member.
				while (owner != null && ! (owner is SciMember))
					owner = getOwner(owner);
				if (owner is SciMember)
					return (SciMember)owner;
			}
			return null;
		}
		public static SciTextPositions
		getSafePositions ( SciObject	obj)
		{
			try {
				SciTextPositions pos = obj.getPositions();
				// Positions at 0..0 are treated as unset and fall through to the owner's start
				// offset. A real element spanning only offset 0 is therefore treated the same way.
				if (pos != null && (pos.getStartOffset() != 0 || pos.getEndOffset() != 0))
					return pos;
				if (obj is SciReference) {
					SciObject owner = ((SciReference)obj).getOwner();
					if (owner != null) {
						SciTextPositions ownerPos = owner.getPositions();
						if (ownerPos != null) {
							int start = ownerPos.getStartOffset();
							if (start >= 0)
								return new OffsetTextPositions(start);
						}
					}
				}
				// Returned when nothing usable is found. Its start and end offsets are -1, so
				// isValid rejects it and getIndent returns its default.
				return EMPTY_POSITIONS;
			} catch (System.Exception e) {
				Logger.getLogger().warning(ThrowableWrapper.wrapThrowable(e));
				return EMPTY_POSITIONS;
			}
		}

        public static readonly SciTextPositions EMPTY_POSITIONS =
        new EmptyTextPositions();

		/**
 * Returns the signature of the member in its presentable form, or the plain
 * signature if the language helper gives none.
 */
public static string
getPresentableSignature(SciMember member) {
    SciLanguageHelper helper = member.getProject().getLanguageHelper();
    string defaultString = member.getSignature();
    if (helper == null) {
        return defaultString;
    }
    // The raw signature is kept whenever the helper gives no presentable form.
    string res = helper.convertMemberSignatureToPresentableForm(member.getSignature(), member.getContainingClass());
    return res != null ? res : defaultString;
}

		/**
 * Returns function that gets the given expression as an argument. If any
 * definition or resulting function doesn't exist returns null.
 * 
 * @param expr expression to get function from
 * @return resulting function
 */
        
        
        
		public static SciFunction
		getFunction ( SciFunctionCallExpression		expr)
		{
			SciExpression function = expr.getFunction();
			SciReference @ref = null;
			// For a.b(...), the member part b is resolved. A bare name is resolved directly, and
			// other callee forms give null.
			if (function is SciMemberAccessExpression) {
				SciMemberAccessExpression narrower = (SciMemberAccessExpression)function;
				SciExpression member = narrower.getMemberExpression();
				if (member is SciReference)
					@ref = (SciReference)member;
			} else if (function is SciReferenceExpression)
				@ref = (SciReferenceExpression)function;
			
			if (@ref != null) {
				SciElement	el = @ref.getReferencedElement();
				if (el is SciFunction)
					return (SciFunction)el;
			}
			
			return null;
		}
        
        public static bool
		isLocalVariable ( SciElement    element)
		{
			return element != null
				&& element.getKind() == com.elrevia.tg.sci.SciElementKind.LOCAL_VARIABLE;
		}
        
        public static bool
		isMultipleDeclaration ( SciDeclarationStatement	stmt)
		{
			SciElementEnumeration	enm = stmt.elements();
			// True only when the statement declares two or more elements.
			if (enm.hasMoreElements()) {
				enm.nextElement();
				if (enm.hasMoreElements())
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returnd the indent of the given object.  That is the spaces that
		/// preceed an object on a specific line.
		/// </summary>
		/// <param name="obj">Whose indent is of intereset.</param>
		/// <param name="defaultValue">The default return value.</param>
		/// <returns>Indent of the given method.</returns>
		public static string
		getIndent(SciObject obj, string defaultValue) {
			
			if (obj != null) {
				SciTextPositions pos = obj.getPositions();
				if (pos != null) {
					int start = pos.getStartOffset();
					if (start >= 0) {
						string text = obj.getContainingFile().getText();
						StringBuffer spaces = new StringBuffer();
						// Scans backwards from just before the start up to the previous line
						// break. Only spaces and tabs are kept, and any other characters on that
						// line are skipped rather than ending the scan. For example, "\n\tx = foo"
						// with obj at foo gives "\t " (the tab, then the space before foo).
						for (int i = start - 1; i >= 0; i--) {
							char ch = StringImpl.charAt(text, i);
							if (ch == '\r' || ch == '\n')
								break;
							if (ch == ' ' || ch == '\t')
								spaces.insert(0, ch);
						}
						return spaces.ToString();
					}
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// Gets the topmost containging attribute or null if there is none.
		/// </summary>
		/// 
		/// <param name="ref">SciReference whose containing attribute is sought.</param>
		/// <returns>The containing attribute or null if neither in an attribute rnot a section.</returns>
		public static SciNetAttribute
		getContainingAttribute(SciReference @ref) {
			SciObject owner = getTopLevelOwner(@ref);
			if (owner is SciNetAttribute)
				return (SciNetAttribute)owner;
			return null;
		}

		/// <summary>
		/// Returns an owner of the passed attribute (if the passed attribute belongs to the section)
		/// Note. If attribute has no owner since it is used via fqn, the method returns null.
		/// If attribute is not contained by a section and is not visible, the methods returns null.
		/// </summary>
		/// <param name="attr">An attribute whose owner we are interested in.</param>
		/// <returns>An owner of the passed attribute.</returns>
		public static SciObject
		getAttributeOwner(SciNetAttribute attr) {
			SciObject owner = attr.getOwner();
			while (owner != null) {
				// Attribute sections are passed through to their owner. The walk stops at an
				// element or class part, and any other owner gives null.
				if (owner is SciElement || owner is SciClassPart)
					break;
				else if (owner is SciNetAttributeSection)
					owner = ((SciNetAttributeSection)owner).getOwner();
				else
					return null;
			}
			return owner;
		}

		/// <summary>
		/// Gets the topmost owner of the passed object among the following:
		/// <ul> 
		/// <li> SciRoutine    </li>
		/// <li> SciMember     </li>
		/// <li> SciClass . </li> 
		/// <li> SciFile .  </li> 
		/// <li> SciNetAttribute</li> 
		/// <li> SciInitializer</li> 
		/// </ul>
		/// </summary>
		/// <param name="obj">The object whose top owner is sought.</param>
		/// <returns>The top owner.</returns>
		public static SciObject
		getTopLevelOwner(SciObject obj) {
			SciObject owner = null;
			owner = getOwner(obj);
			while (owner != null) {
				if (owner is SciRoutine) {
					break;
				} else if (owner is SciMemberDefinition) {
					// A member definition resolves to its member, and the search stops there.
					owner = ((SciMemberDefinition)owner).getMember();
					break;
				} else if (owner is SciInitializer) {
					break;
				} else if (owner is SciFile) {
					break;
				} else if (owner is SciClass) {
					break;
				} else if (owner is SciNetAttribute) {
					break;
				}
				owner = getOwner(owner);
			}
			
			// Owners that live inside a code block, such as local routines, are resolved again
			// from that block, so the result is the outermost such owner.
			if (owner != null && owner.getContainingScope() is SciCodeBlock)
				return getTopLevelOwner(owner.getContainingScope());

			return owner;
		}
		
		/// <summary>
		/// Return an array of visibilities for passed array of sci elements
		/// </summary>
		/// <param name="elements">Elements to get visibilities for.</param>
		/// <param name="defaultVisibility">visibility returned as the single array element 
		/// if no elements are passed</param>
		/// <returns> array of the visibilities of all passed elements. Elements of this array
		/// are sorted using natural order. Resulting array contains the single default visibility if no
		/// elements are passed 
		/// </returns>
		private static Visibility[]
		collectVisibility(SciElement[] elements, Visibility defaultVisibility) {
			Visibility[] localElements;

			// With no elements, the default is the single entry, so getMax and getMin both return
			// it.
			if (elements == null || elements.Length == 0)
			{
				localElements = new Visibility [1];
				localElements[0] = defaultVisibility;
				return localElements;
			}
			localElements = new Visibility[elements.Length];
			for (int i = 0; i < elements.Length; ++i) {
				localElements[i] = Visibility.getVisibililtyByElement(elements[i]);
			}
			
			// Sort the array of visibilities.
			Util.sort(localElements);
			return localElements;
		}
		
		/// <summary>
		/// Return a maximum visibilityamong the local visibility of the passed element(s)
		/// </summary>
		/// <param name="elements">Elements to get visibilities for.</param>
		/// <param name="defaultVisibility">visibility returned if no elements are passed</param>
		/// <returns>Max visibility for the passed elements.</returns>
		public static Visibility 
		getMaxVisibility(SciElement[] elements, Visibility defaultVisibility) {
			Visibility[] localElements = collectVisibility(elements, defaultVisibility);
			return localElements[localElements.Length - 1];
		}
		
		/// <summary>
		/// Return a minimum visibility among the local visibility of the passed element
		/// </summary>
		/// <param name="elements">Elements to get visibilities for.</param>
		/// <param name="defaultVisibility">visibility returned if no elements are passed</param>
		/// <returns>Min visibility</returns>
		public static Visibility 
		getMinVisibility(SciElement[] elements, Visibility defaultVisibility) {
			Visibility[] localElements = collectVisibility(elements, defaultVisibility);
			return localElements[0];
		}
		
		/// <summary>
		/// Check if the element is an operator.
		/// </summary>
		/// <param name="element">SciElement to check.</param>
		/// <returns>True if element is an operator.</returns>
		public static bool
		isOperator(SciElement element) {
			return element.hasProperty(com.elrevia.tg.sci.SciProperty.OPERATOR);
		}		

		/// <summary>
		/// Returns true if the given class declares no constructors at all
		/// (C# elements of kind 2 always qualify), false otherwise.
		/// </summary>
		/// <param name="cls">SciClass to check.</param>
		/// <returns>True if cls can be created with a default constructor.</returns>
		public static bool
		hasDefaultConstructor(SciClass cls) {
			// C# classes of kind 2 are accepted without checking their constructors. Everything
			// else qualifies only when it declares no constructor at all.
			if ("csharp".Equals(cls.getLanguage()) && cls.getKind() == 2)
				return true;
			SciOperationEnumeration operations = cls.operations();
			while (operations.hasMoreElements()) {
				SciOperation operation = operations.nextSciOperation();
				if (operation.getKind() == com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR)
					return false;
			}
			return true;
		}
		
		/**
		 * @return true if the given element is accessible from the given reference via fqn, e.g. fqn = reference text
		 */
		public static bool
		isReferencedViaFqn ( SciElement	refEl,  SciReference	@ref)
		{
			string fqn = refEl.getQualifiedName();
			// The qualified name must equal the canonical form of the reference text.
			bool ret = fqn.Equals(LanguageHelperAccess.getLanguageHelper(@ref).getCanonicalPrimitiveType(@ref.getReferenceText()));
			if (ret) {
				SciTextPositions pos = @ref.getPositions();
				// A reference with no text span cannot be trusted on its text alone, so it counts
				// only when the owner's declaration text contains the name.
				if (pos == null || (pos.getStartOffset() == pos.getEndOffset())) {
					ret = false;
					SciObject owner = @ref.getOwner();
					if (owner is SciElement) {
						string text = ((SciElement)owner).getDeclarationText();
						if (text != null) {
							if (TextUtils.containsName(text, fqn, true, @ref.getLanguage()))
								ret = true;
						}
					}
				}
			}
			return ret;
		}

		/// <returns> true if the passed element is the parameter of the catch block, false otherwise</returns>
		public static bool
		isCatchParameter ( SciElement	element)
		{
			if (element.getKind() == com.elrevia.tg.sci.SciElementKind.PARAMETER) {
				SciScope scope = element.getContainingScope();
				// A parameter whose scope is a code block rather than a routine is treated as a
				// catch parameter.
				if (scope is SciCodeBlock)
					return true;
			}
			return false;
		}

		/// <returns> true if the given position is valid, false otherwise</returns>
		public static bool
		isValid ( SciTextPositions	pos)
		{
			if (pos == null)
				return false;
			int startOffset = pos.getStartOffset();
			int endOffset = pos.getEndOffset();
			// A zero-length range counts as invalid, so positions from OffsetTextPositions never
			// pass this check.
			return startOffset >= 0 && endOffset >= 0 && endOffset > startOffset;
		}
		
		/// <returns> true if the given positions are the same for two given objects</returns>
		public static bool
		areSamePositions ( SciObject	obj1,  SciObject	obj2)
		{
			if (obj1 == null || obj2 == null)
				return false;
			SciTextPositions pos1 = obj1.getPositions();
			SciTextPositions pos2 = obj2.getPositions();
			if (pos1 == null || pos2 == null)
				return false;
			return pos1.getStartOffset() == pos2.getStartOffset() && pos1.getEndOffset() == pos2.getEndOffset();
		}

		/// <summary>
		/// Returns true if the positions of the inner SciObject are contained by the positions of the given outer SciObject.
		/// </summary>
		/// <param name="inner">The object assumed to be the inner.</param>
		/// <param name="outer">The object assumed to be the outer.</param>
		/// <returns>True if the positions of inner are contained by the positions of outer</returns>
		public static bool
		containedByPositions(SciObject inner, SciObject outer) {
			if (inner == null || outer == null)
				return false;
			SciFile file1 = inner.getContainingFile();
			SciFile file2 = outer.getContainingFile();
			// Files are compared by qualified name, because offsets are meaningful only within the
			// same file.
			if (file1 == null || file2 == null || !file1.getQualifiedName().Equals(file2.getQualifiedName()))
				return false;
			SciTextPositions pos1 = inner.getPositions();
			SciTextPositions pos2 = outer.getPositions();
			if (pos1 == null || pos2 == null)
				return false;
			// Bounds are inclusive on both ends, so equal ranges count as contained.
			return pos1.getStartOffset() >= pos2.getStartOffset() && pos1.getEndOffset() <= pos2.getEndOffset();
		}
		
		/// <summary> 
		/// GoTo statement labels has not container scope, but has containing file. so we can't detect if
		/// 'object' is located in the body or not. That's why equals in side of two cases.
		/// </summary>
		public static bool
		isInBody(SciObject  obj) {
			SciScope scope = obj.getContainingScope();
			if (scope is SciCodeBlock || scope is SciStatement) {
				return true;
			}
			// An object with no containing scope is not in a body.
			if (scope == null)
				return false;
			scope = scope.getContainingScope();
			if (scope is SciCodeBlock || scope is SciStatement) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Check if an object is in the Field Initializer or not.
		/// </summary>
		/// <param name="obj">SciObject to check.</param>
		/// <returns>True if object is in the filed initializer.</returns>
		public static bool
		isInFieldInitializer(SciObject obj) {
			return getAttributeWithInitializer(obj) != null;
		}

		/// <summary>
        /// Returns the nearest attribute with non-null initializer containing the passed object,
        /// or null, if there are no such attributes.
		/// </summary>
		/// <param name="obj">An object being checked.</param>
		/// <returns>Nearest containing attribute or null if no such attribute.</returns>
		public static SciAttribute
		getAttributeWithInitializer(SciObject obj) {
			SciObject lastOwner = null;
            // Move up the tree until we find the attribute or another element.
            while (obj is SciReference || obj is SciExpression) {
				if (obj is SciExpression) {
					lastOwner = ((SciExpression)obj).getOwner();
				} else if (obj is SciReference) {
					lastOwner = ((SciReference)obj).getOwner();
				}
				if (lastOwner is SciAttribute) {
					SciAttribute attribute = (SciAttribute)lastOwner;
                    SciExpression init = ((SciVariable)attribute).getInitialValue();
                    // Must lie within the initializer's text span, not just be owned by the
                    // attribute.
                    if (init != null && containedByPositions(obj, init)) {
                        return attribute;
                    } else {
                        // Hitting the owning attribute ends the search whether or not it matches.
                        break;
                    }
                } else if (lastOwner is SciElement) {
					break;
				}
                obj = lastOwner;
			}
			return null;
		}
		
		/// <summary>
		/// Check if an object is in constraint or not.
		/// </summary>
		/// <param name="obj">SciObject to check.</param>
		/// <returns>True if object is in the constraint.</returns>
		public static bool
		isInConstraint(SciObject obj) {
			return getConstraintOwner(obj) != null;
		}
		
		/// <summary>
		/// Return the constraint containing the parameter of the passed object.
		/// </summary>
		/// <param name="obj">SciObject to check.</param>
		/// <returns>Constraint containing the parameter.</returns>
		public static SciTemplate
		getConstraintOwner(SciObject obj) {
			SciObject lastOwner = getOwner(obj);
			while (lastOwner != null) {
				if (lastOwner is SciTemplateConstraint) {
					break;
				}
				lastOwner = getOwner(lastOwner);
			}
			if (lastOwner is SciTemplateConstraint) {
				// The owner of the constrained template parameter is returned, not the constraint
				// itself.
				return ((SciTemplateConstraint)lastOwner).getTemplateParameter().getOwner();
			}
			return null;
		}

		/// <summary>
		/// isInImplementsList retruns true if the passed reference is contained into the templated 
		/// member spcifier
		/// </summary>
		/// <param name="ref">Reference for which to check.</param>
		/// <returns>True if refernce is in the implements list.</returns>
		public static bool
		isInImplementsList(SciReference @ref) {
			return @ref.getOwner() is SciInterfaceMemberSpecifier;
		}
		
		/// <summary>
		/// Returns true if the passed Sci type is fake semiautomatically generated by the IDE
		/// </summary>
		/// <param name="type">SciType to check.</param>
		/// <returns>True if type is fake.</returns>
		public static bool
		isVBTypeFake(SciType type) {
			// A VB type with empty reference text is treated as generated rather than written in
			// source.
			return type != null && 
				"vbnet".Equals(type.getLanguage()) && 
				"".Equals(type.getReferenceText());
		}

		/** @returns true if the reference or any of its containing references is an inline type
		 */
		public static bool
		isInlineType ( SciReference	@ref)
		{
			return LanguageHelperAccess.getLanguageHelper(@ref).isInlineType(@ref);
		}

		/**
		 * @returns true if the given contains any inline type, e.g. the given ref is contained
		 * into an array element ref which is an inline type of the containing ref
		 */
		public static bool
		isContainedInInlineType ( SciReference	@ref)
		{
			SciObject owner = getOwner(@ref);
			while (owner != null) {
				if (owner is SciReference) {
					if (isInlineType((SciReference)owner)) {
						return true;
					}
				}
				owner = getOwner(owner);
			}
			return false;
		}
		
		/** 
		 * @returns true if the passed expression can be replaced by variable, false otherwise (Ex. expression statement)
		 */
		public static bool
		canBeReplacedByVar ( SciExpression	expr)
		{
			if (expr.getOwner() is SciExpressionStatement)
				return false;
			return true;
		}
		
		/** @param properties int[]*/
        public static void
		resetProperties ( SciElement	element,  int[]	properties)
		{
			for (int i = 0; i < properties.Length; i++) {
				resetProperty(element, properties[i]);
			}
		}

		/** @param property int */
		public static void
		resetProperty ( SciElement	element,  int	property)
		{
			// A property is cleared only if it is set and the element allows clearing it, so
			// unsettable properties are left unchanged.
			if (element.hasProperty(property))
				if (element.canSetProperty(property, false))
					element.setProperty(property, false);
		}
		
		public static int
		getLineNumber ( SciObject	obj)
		{
			// Throws if the file or positions are null; the start offset is taken as-is, so the
			// empty positions (-1) give line 1.
			return getLineNumber(obj.getContainingFile().getText(), obj.getPositions().getStartOffset());
		}
		
		public static int
		getLineNumber ( string	text,  int	start)
		{
			int res = 1;
			// Counts only '\n' before the offset, so CRLF text counts once per line and a lone
			// '\r' never starts a new line. For example, "a\nb\nc" with start 4 gives line 3.
			for (int index = 0; index < start; ++index)
				if (StringImpl.charAt(text, index) == '\n')
					++res;
			return res;
		}

        /// <summary>
        /// Stands for "no position": both offsets are -1. Only the offsets are supported; the line
        /// and column getters throw.
        /// </summary>
        public class EmptyTextPositions : SciTextPositions  {
            
            public virtual int getStartOffset()
            {
                return -1;
            }

            public virtual int getEndOffset()
            {
                return -1;
            }

            public virtual int getEndColumn()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

        }
        /// <summary>
        /// A zero-length position at a single offset, with start equal to end. isValid returns
        /// false for it because it requires end &gt; start.
        /// </summary>
        public class OffsetTextPositions : SciTextPositions
        {
            public readonly int offset;

            public virtual int getStartOffset()
            {
                return offset;
            }

            public virtual int getEndOffset()
            {
                return offset;
            }

            public virtual int getEndColumn()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine()
            {
                throw new RuntimeException("The method or operation is not implemented.");
            }

            public OffsetTextPositions(int startOffset)
            {
                offset = startOffset;
            }

        } 



    }
	
	
}
