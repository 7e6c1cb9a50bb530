/*
 * Builds the change that turns a local variable into an attribute of its class. The constructor
 * checks the variable and its declaration, then records the class, the declaration and whether the
 * surrounding member gives a static context. doChange later uses that state to create the
 * attribute, rewrite usages, place the initial value and delete the local declaration.
 * UsageEnumeration adapts the reference search results into the expression enumeration that usage
 * replacement and problem checks walk.
 */
namespace com.elrevia.refactoring.plugins.introduce
{
	using RefactoringException = com.elrevia.refactoring.service.RefactoringException;
	using I18n = com.elrevia.refactoring.service.I18n;
	using ReferenceSearchResults = com.elrevia.refactoring.plugins.searcher.references.ReferenceSearchResults;
	using DeclarationSearcher = com.elrevia.refactoring.plugins.searcher.DeclarationSearcher;
	using SciTools = com.elrevia.refactoring.plugins.util.sci.SciTools;
	using SciClass = com.elrevia.tg.sci.SciClass;
	using SciVariable = com.elrevia.tg.sci.SciVariable;
	using SciDeclarationStatement = com.elrevia.tg.sci.SciDeclarationStatement;
	using SciStatement = com.elrevia.tg.sci.SciStatement;
	using SciObject = com.elrevia.tg.sci.SciObject;
	using SciLoopStatement = com.elrevia.tg.sci.SciLoopStatement;
	using SciMember = com.elrevia.tg.sci.SciMember;
	using SciElement = com.elrevia.tg.sci.SciElement;
	using LanguageHelper = com.elrevia.refactoring.plugins.util.sci.LanguageHelper;
	using LanguageHelperAccess = com.elrevia.refactoring.plugins.util.sci.LanguageHelperAccess;
	using SciType = com.elrevia.tg.sci.SciType;
	using SciExpression = com.elrevia.tg.sci.SciExpression;
	using SciGenericFactoryException = com.elrevia.tg.sci.SciGenericFactoryException;
	using Visibility = com.elrevia.refactoring.plugins.util.sci.Visibility;
	using SciReferenceExpression = com.elrevia.tg.sci.SciReferenceExpression;
	using SciReference = com.elrevia.tg.sci.SciReference;
	using SciUtil = com.elrevia.tg.sci.SciUtil;
	using SciExpressionEnumeration = com.elrevia.tg.sci.enums.SciExpressionEnumeration;
	using SciReferenceEnumeration = com.elrevia.tg.sci.enums.SciReferenceEnumeration;
	using SplitReference = com.elrevia.refactoring.plugins.searcher.references.SplitReference;
	
	public class IntroduceAttributeChangerVar : IntroduceAttributeChangerBase
	{
		/// <summary>
		/// Wraps the variable's reference enumeration so callers can walk usages as expressions;
		/// the other accessors pass straight through to the wrapped enumeration.
		/// </summary>
		public class UsageEnumeration : SciExpressionEnumeration
		{
			private IntroduceAttributeChangerVar changer;

			public readonly SciReferenceEnumeration references;
			
			public virtual SciExpression nextSciExpression()
			{
				// Only this accessor unwraps a SplitReference to its original reference before the
				// cast, so expression callers get the reference itself; nextElement and
				// nextSciObject return the wrapped items unchanged.
				SciReference component = this.references.nextSciReference();
				if (component is SplitReference)
					component = ((SplitReference)component).getOriginalReference();
				return (SciExpression)component;
			}

			public virtual bool hasMoreElements()
			{
				return this.references.hasMoreElements();
			}

			public virtual object nextElement()
			{
				return this.references.nextElement();
			}

			public virtual SciObject nextSciObject()
			{
				return this.references.nextSciObject();
			}
			
			public UsageEnumeration(IntroduceAttributeChangerVar enclosingInstance, SciReferenceEnumeration references)
	        {
	        	this.changer = enclosingInstance;
	            this.references = references;
			}

			public virtual object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Throws before storing anything when the variable's type is unknown, since the attribute
		/// is created with that type. When no declaration is found, the multiple-declaration and
		/// loop checks are skipped and staticContext stays false.
		/// </summary>
		public IntroduceAttributeChangerVar(SciVariable var, ReferenceSearchResults searchResults)
		{
			this.staticContext = false;
			if (var.getType() == null)
				throw new RefactoringException(I18n.getInstance().loadString("IntroduceAttribute.cant.recognize.variable.type"));
			this.variable = var;
			this.searchResults = searchResults;
			this.variableClass = com.elrevia.refactoring.plugins.util.sci.SciTools.getLocalVarClass(var);
			this.declaration = new DeclarationSearcher().search(var);
			if (this.declaration != null)
			{
				// A declaration that declares several variables, or one owned by a loop statement,
				// is rejected with a localized error.
				if (com.elrevia.refactoring.plugins.util.sci.SciTools.isMultipleDeclaration(this.declaration))
					throw new RefactoringException(I18n.getInstance().loadString("InlineVariableIntroduceField.multydecl"));
				SciObject owner = this.declaration.getOwner();
				if (owner is SciLoopStatement)
					throw new RefactoringException(I18n.getInstance().loadString("InlineVariableIntroduceField.loopvar"));
				SciMember containingMember = com.elrevia.refactoring.plugins.util.sci.SciTools.getContainingMember(this.declaration);
				// staticContext is true only when a containing member exists and has property 7;
				// shouldBeStatic reports this value to the worker.
				this.staticContext = containingMember != null && ((SciElement)containingMember).hasProperty(7);
			}
		}

		public override SciExpression getExpression()
		{
			return this.variable.getInitialValue();
		}

		public override SciExpressionEnumeration getUsages()
		{
			return new IntroduceAttributeChangerVar.UsageEnumeration(this, this.searchResults.getReferences());
		}

		/// <summary>
		/// Usages of the local are always rewritten, because doChange removes its declaration; the
		/// worker locks the replace option on when this returns true.
		/// </summary>
		public override bool shouldAlwaysReplace()
		{
			return true;
		}

		public override bool canReplace()
		{
			return true;
		}

		/// <summary>
		/// The attribute is created first, then usages are rewritten to its name, then the initial
		/// value, if any, is placed according to the chosen initialization with the declaration
		/// passed along, and only last is the local declaration deleted, so the earlier steps still
		/// see it.
		/// </summary>
		public override void doChange(string attrName, bool replace, bool declareFinal, bool declareStatic, Visibility visibility, IntroduceAttributeParameters.Initialization initialization, SciObject anchor)
		{
			this.makeAttribute(this.variableClass, this.variable.getType(), attrName, declareFinal, declareStatic, visibility, anchor);
			if (replace)
				this.replaceUsages(attrName, this.getUsages());
			SciExpression initialValue = this.variable.getInitialValue();
			if (initialValue != null)
				this.makeInitialization(attrName, this.variableClass, initialization, initialValue, this.declaration, declareStatic);
			LanguageHelper languageHelper = com.elrevia.refactoring.plugins.util.sci.LanguageHelperAccess.getLanguageHelper(this.variable);
			SciVariable[] sciVariableArray = new SciVariable[] { this.variable };
			languageHelper.deleteVariableDeclaration(sciVariableArray, this.declaration, this.getTextualChanger(), false);
		}

		public override bool checkParameters(string name)
		{
			// A name is accepted only when the variable's class has no attribute of that name yet;
			// for example "count" fails if the class already declares count.
			return com.elrevia.tg.sci.SciUtil.findAttributeByName(this.variableClass, name) == null;
		}

		public override bool shouldBeStatic()
		{
			return this.staticContext;
		}

		private SciVariable variable;

		private ReferenceSearchResults searchResults;

		private SciClass variableClass;

		private SciDeclarationStatement declaration;
		
		private bool staticContext;
	}
}
