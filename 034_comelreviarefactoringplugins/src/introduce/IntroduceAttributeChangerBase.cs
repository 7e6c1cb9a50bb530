using System;
using System.Collections;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
namespace com.elrevia.refactoring.plugins.introduce
{
	
	
	abstract public class IntroduceAttributeChangerBase
	{
		/// <summary>checks if the name can be used for the new attribute </summary>
		abstract public bool checkParameters(System.String name);
		/// <summary>return the usages of the expression </summary>
		abstract public SciExpressionEnumeration getUsages();
		/// <summary>returns the expression </summary>
		abstract public SciExpression getExpression();
		/// <summary>should the usages be replaced (according to SCI) </summary>
		abstract public bool shouldAlwaysReplace();
		abstract public bool canReplace();
		abstract public bool shouldBeStatic();

		private java.lang.Boolean referencesLocalsField = null;
		private java.lang.Boolean canBeStaticField = null;
		
		private TextualChanger textualChanger;
		private IList changes;
		private SciAttribute newAttribute;
		
		public IntroduceAttributeChangerBase()
		{
			textualChanger = new TextualChanger();
			changes = new System.Collections.ArrayList();
		}
		
		/// <summary> actual changes going on in here
		/// 
		/// </summary>
		/// <param name="name">the name  of the new attribute
		/// </param>
		/// <param name="declareFinal">declare the attribute as final?
		/// </param>
		/// <param name="declareStatic">declare the attribute as static?
		/// </param>
		/// <param name="visibility">the visibility fo the new attribute
		/// </param>
		/// <param name="anchor">this what we going to "paste after" 
		/// </param>
		/// <throws>RefactoringException </throws>
		/// <throws>SciGenericFactoryException </throws>
		abstract public void  doChange(System.String name, bool replace, bool declareFinal, bool declareStatic, Visibility visibility, IntroduceAttributeParameters.Initialization initialization, SciObject anchor);
		
		
		/// <summary> public interface for the changes going on
		/// 
		/// </summary>
		/// <param name="name">the name of the new attribute
		/// </param>
		/// <param name="replace">should the expressions in the usage list be replaced
		/// </param>
		/// <param name="declareFinal">will the attribute be final
		/// </param>
		/// <param name="declareStatic">will the attribute be static
		/// </param>
		/// <param name="visibility">the visibility of the attribute
		/// </param>
		/// <param name="initialization">at method, at constructore or inline
		/// </param>
		/// <param name="anchor">the object that anchors the change
		/// </param>
		/// <throws>com.elrevia.refactoring.service.RefactoringException 
		/// </throws>
		/// <throws>SciGenericFactoryException </throws>
		virtual public void  change(System.String name, bool replace, bool declareFinal, bool declareStatic, Visibility visibility, IntroduceAttributeParameters.Initialization initialization, SciObject anchor)
		{
			// The subclass only queues structural changes and textual edits; nothing touches the
			// source until performChangeImpl runs them in order.
			doChange(name, replace, declareFinal, declareStatic, visibility, initialization, anchor);
			performChangeImpl();
		}
		
		/// <summary> Analyzes expression for " canBeStatic " checkbox
		/// 
		/// </summary>
		virtual public bool canBeStatic()
		{
			// The result is computed once and cached; a null wrapper means not yet analysed, and a
			// missing expression counts as static-capable.
			if (canBeStaticField == null)
			{
				canBeStaticField = new java.lang.Boolean(true);
				SciExpression expr = getExpression();
				if (expr != null)
				{
					StaticChecker checker = new StaticChecker(getObjectClass(expr));
					if (!checker.canBeStatic(expr))
						canBeStaticField = new java.lang.Boolean(false);
				}
			}
			return canBeStaticField.booleanValue();
		}
		
		/// <summary> Returns true if  Expression has any references to local variables
		/// 
		/// </summary>
		virtual public bool referencesLocal()
		{
			// Cached like canBeStatic; the visitor can only flip the flag to true, so a missing
			// expression reports no local references.
			if (referencesLocalsField == null)
			{
				referencesLocalsField = new java.lang.Boolean(false);
				SciExpression expr = getExpression();
				if (expr != null)
				{
					expr.visitReferences(new LocalAnalyzer(this));
				}
			}
			return referencesLocalsField.booleanValue();
		}
		
		/// <summary> Returns the SciClass containing the object
		/// 
		/// </summary>
		/// <param name="obj">SciObject to use
		/// </param>
		virtual protected internal SciClass getObjectClass(SciObject obj)
		{
			// Walks outward until the first class or class part; a class part resolves to its
			// owning class, and null is returned if neither is found.
			for (SciScope scope = obj.getContainingScope(); scope != null; scope = ((SciObject) scope).getContainingScope())
			{
				if (scope is SciClass)
					return (SciClass) scope;
				else if (scope is SciClassPart)
					return ((SciClassPart) scope).getCorrespondingClass();
			}
			return null;
		}
		
		/// <summary> Enshures creation of the attribute
		/// 
		/// </summary>
		/// <param name="cls">the class that recieves this attribute
		/// </param>
		/// <param name="type">type of the new attribute
		/// </param>
		/// <param name="name">the name of the attribute
		/// </param>
		/// <param name="declareFinal">if final
		/// </param>
		/// <param name="declareStatic">if static 
		/// </param>
		/// <param name="visibility">the visibility of the attribute
		/// </param>
		/// <param name="anchor">an object for "paste" method of Container to anchor
		/// the place of the attribute creation
		/// </param>
		virtual protected internal void  makeAttribute(SciClass cls, SciType type, System.String name, bool declareFinal, bool declareStatic, Visibility visibility, SciObject anchor)
		{
			// Only queued here; the attribute object exists after ChangeImpl runs, and the queued
			// initialisation changes rely on it.
			changes.Add(new ChangeImpl(this, type, name, cls, declareFinal, declareStatic, visibility, anchor));
		}
		
		/// <summary> Replaces the usages with the given text, prefixing it with the
		/// this keyword where needed.
		/// 
		/// </summary>
		/// <param name="textToReplaceWith">text to replace with
		/// </param>
		virtual protected internal void  replaceUsages(System.String textToReplaceWith, SciExpressionEnumeration usages)
		{
			while (usages.hasMoreElements())
			{
				SciExpression expr = usages.nextSciExpression();
				
				// Once the this prefix is added, the changed text is kept for every later usage,
				// so the prefix is applied at most once.
				if (SciTools.doesNeedThisKeyword(textToReplaceWith, expr))
				{
					textToReplaceWith = LanguageHelperAccess.getLanguageHelper(expr).getThisKeyword() + "." + textToReplaceWith;
				}
				textualChanger.changeTextInBody(expr, textToReplaceWith);
			}
		}

		virtual protected internal void  makeInitialization(System.String attrName, SciClass cls, IntroduceAttributeParameters.Initialization initialization, SciExpression initExpr, SciObject anchor, bool declareStatic)
		{
			if (initialization == IntroduceAttributeParameters.Initialization.FIELD_DECLARATION)
			{
				// Runs after ChangeImpl in the queue because it sets the initial value on the
				// attribute that change creates.
				changes.Add(new ChangeImpl1(this, initExpr));
			}
			else if (initialization == IntroduceAttributeParameters.Initialization.CONSTRUCTOR)
			{
				SciOperationList constructors = new SciOperationList();
				SciOperationEnumeration opers = cls.operations();
				SciOperation opr;
				while (opers.hasMoreElements())
				{
					opr = (SciOperation) opers.nextElement();
					if (opr.getKind() == com.elrevia.tg.sci.SciElementKind.CONSTRUCTOR)
						constructors.add(opr);
				}
				
				LanguageHelper helper = LanguageHelperAccess.getLanguageHelper(cls.getLanguage());
				
				System.String exprText = makeInitialization2(attrName, initExpr, declareStatic, cls);
				// The statement is wrapped in method brackets so it can serve as a whole
				// constructor body, either new or replacing an empty one.
				System.String initializer = helper.getMethodLeftBracket() + TextUtils.NL + "\t" + exprText + TextUtils.NL + helper.getMethodRightBracket();
				// A class without constructors gets a new one holding only the initialisation.
				if (constructors.isEmpty())
				{
					changes.Add(new ChangeImpl2(this, helper, cls, initializer));
				}
				else
				{
					//append the attr initialization statement at the
					// end of each constructor.
					SciOperationEnumeration en = constructors.elements();
					while (en.hasMoreElements())
					{
						SciOperation constr = (SciOperation) en.nextElement();
						
						SciCodeBlock body = null;
						SciStatement last = null;
						// The language name is compared by string reference equality, not by
						// value.
						if (cls.getLanguage() == "delphi")
						{
							//in Delphi the constructor statements are taken from its first compound statement
							SciCodeBlock codeBlock = constr.getBody();
							SciStatementEnumeration stmts = codeBlock.statements();
							while (stmts.hasMoreElements())
							{
								SciStatement stmt = stmts.nextSciStatement();
								if (stmt is SciCompoundStatement)
								{
									body = ((SciCompoundStatement) stmt).getCodeBlock();
									break;
								}
							}
						}
						else
						{
							body = constr.getBody();
						}
						if (body != null)
						{
							SciStatementEnumeration stmts2 = body.statements();
							while (stmts2.hasMoreElements())
							{
								last = stmts2.nextSciStatement();
							}
						}
						// A constructor with no statements has its body replaced by the bracketed
						// initializer rather than having a line appended.
						if (last == null)
						{
							changes.Add(new ChangeImpl3(this, cls, initializer, constr));
						}
						else
						{
							// The new statement goes on its own line after the last statement,
							// copying that statement's indentation, or three tabs as a fallback.
							System.String text = TextUtils.NL + SciTools.getIndent(last, "\t\t\t") + exprText;
							textualChanger.insertTextInBody(last, text, false);
						}
					}
				}
				
			}
			else if (initialization == IntroduceAttributeParameters.Initialization.CURRENT_METHOD)
			{
				// Inserted before the anchor statement, so the trailing newline and indent keep
				// the anchor on its own correctly indented line.
				System.String text = makeInitialization2(attrName, initExpr, declareStatic, cls) + TextUtils.NL + SciTools.getIndent(anchor, "\t\t\t");
				textualChanger.insertTextInBody(anchor, text, true);
			}
		}
		
		/// <summary> make code for variable initializaion </summary>
		private System.String makeInitialization2(System.String left, SciExpression expr, bool declareStatic, SciClass cls)
		{
			LanguageHelper helper = LanguageHelperAccess.getLanguageHelper(cls.getLanguage());
			System.String right = helper.createVariableInitialization(left, expr.getText());
			// Static attributes are qualified with the class name, instance attributes with the
			// this keyword, so the assignment cannot bind to a same-named local.
			if (declareStatic)
			{
				return cls.getName() + helper.getFqnSeparator() + right;
			}
			else
				return helper.getThisKeyword() + helper.getFqnSeparator() + right;
		}
		
		/// <summary>performs the collected changes and commits the textual changes </summary>
		/// <throws>RefactoringException </throws>
		/// <throws>SciGenericFactoryException </throws>
		private void  performChangeImpl()
		{
			// Changes run in the order they were queued; textual edits are committed only after
			// all structural changes have been made.
			System.Collections.IEnumerator iter = changes.GetEnumerator();
			
			while (iter.MoveNext())
			{
				Change change = (Change) iter.Current;
				
				change.performChange();
			}
			
			textualChanger.commit();
		}

		/// <summary> Returns the textual changer associated with this instance.</summary>
		virtual public TextualChanger getTextualChanger()
		{
			return textualChanger;
		}
		
		public virtual System.Object Clone()
		{
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return GetType().FullName + '@' + (GetHashCode()).ToString("x");
		}
		/// <summary> A search for a reference to a local variable.</summary>
		private class LocalAnalyzer:SciReferenceVisitor
		{
			public virtual System.Object visitReference(SciReference reference)
			{
				SciElement referencedObject = reference.getReferencedElement();
				// Unresolved references are skipped; only an element of kind local variable sets
				// the flag.
				if (referencedObject != null && referencedObject.getKind() == com.elrevia.tg.sci.SciElementKind.LOCAL_VARIABLE)
				{
					// found a reference to a local variable
					Enclosing_Instance.referencesLocalsField = new java.lang.Boolean(true);
				}
				return null;
			}

			public virtual System.Object Clone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return GetType().FullName + '@' + (GetHashCode()).ToString("x");
			}
			private void  InitBlock(IntroduceAttributeChangerBase enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private IntroduceAttributeChangerBase enclosingInstance;
			public IntroduceAttributeChangerBase Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public LocalAnalyzer(IntroduceAttributeChangerBase enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
		}
		private class ChangeImpl:Change
		{
			private void  InitBlock(IntroduceAttributeChangerBase enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private IntroduceAttributeChangerBase enclosingInstance;
			public IntroduceAttributeChangerBase Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			private readonly SciType type;
			private readonly System.String name;
			private readonly SciClass cls;
			private readonly bool declareFinal;
			private readonly bool declareStatic;
			private readonly Visibility visibility;
			private readonly SciObject anchor;
			public ChangeImpl(IntroduceAttributeChangerBase enclosingInstance, SciType type, System.String name, SciClass cls, bool declareFinal, bool declareStatic, Visibility visibility, SciObject anchor)
			{
				InitBlock(enclosingInstance);
				this.type = type;
				this.name = name;
				this.cls = cls;
				this.declareFinal = declareFinal;
				this.declareStatic = declareStatic;
				this.visibility = visibility;
				this.anchor = anchor;
			}
			public virtual void  performChange()
			{
				// The declaration is created without an initial value; setInitialValue is applied
				// later by ChangeImpl1 when initialisation is at the declaration.
				System.String code = LanguageHelperAccess.getLanguageHelper(cls.getLanguage()).createVariableDeclaration(type.getCanonicalText(), name, null) + TextUtils.NL;
				
				SciMember newMember = cls.getProject().getGenericFactory().newMember(code, cls);
				// Stores the pasted attribute on the enclosing changer so that the later
				// initialisation changes can reach it.
				Enclosing_Instance.newAttribute = (SciAttribute) ((SciContainer) cls).paste(newMember, anchor, false);
				Enclosing_Instance.newAttribute.setType(type);
				
				if (declareFinal)
				{
					Enclosing_Instance.newAttribute.setProperty(com.elrevia.tg.sci.SciProperty.FINAL, true);
				}
				if (declareStatic)
				{
					Enclosing_Instance.newAttribute.setProperty(com.elrevia.tg.sci.SciProperty.STATIC, true);
				}
				// Visibility is always set, whereas final and static are only set when asked for.
				Enclosing_Instance.newAttribute.setProperty(visibility.getSciProperty(), true);
			}
			public virtual System.Object Clone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return GetType().FullName + '@' + (GetHashCode()).ToString("x");
			}
		}
		public class ChangeImpl1:Change
		{
			private void  InitBlock(IntroduceAttributeChangerBase enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private IntroduceAttributeChangerBase enclosingInstance;
			public IntroduceAttributeChangerBase Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public readonly SciExpression initExpr;
			public virtual void  performChange()
			{
				Enclosing_Instance.newAttribute.setInitialValue(initExpr);
			}
			public ChangeImpl1(IntroduceAttributeChangerBase enclosingInstance, SciExpression initExpr)
			{
				InitBlock(enclosingInstance);
				this.initExpr = initExpr;
			}
			public virtual System.Object Clone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return GetType().FullName + '@' + (GetHashCode()).ToString("x");
			}
		}
		public class ChangeImpl2:Change
		{
			private void  InitBlock(IntroduceAttributeChangerBase enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private IntroduceAttributeChangerBase enclosingInstance;
			public IntroduceAttributeChangerBase Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public readonly System.String initializer;
			public readonly SciClass cls;
			public readonly LanguageHelper helper;
			public virtual void  performChange()
			{
				System.String indent = "\t\t";
				SciMember newMember = helper.createConstructorFromText(cls, initializer, indent);
				
				SciOperation constr = (SciOperation) ((SciContainer) cls).paste(newMember, null, false);
				// Marks the constructor this plug-in added as compiler generated.
				constr.setProperty((int)Elrevia.SCI.SciProperty.Default_Constructor, true);
			}
			public ChangeImpl2(IntroduceAttributeChangerBase enclosingInstance, LanguageHelper helper, SciClass cls, System.String initializer)
			{
				InitBlock(enclosingInstance);
				this.helper = helper;
				this.cls = cls;
				this.initializer = initializer;
			}
			public virtual System.Object Clone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return GetType().FullName + '@' + (GetHashCode()).ToString("x");
			}
		}
		public class ChangeImpl3:Change
		{
			private void  InitBlock(IntroduceAttributeChangerBase enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private IntroduceAttributeChangerBase enclosingInstance;
			public IntroduceAttributeChangerBase Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public readonly System.String initializer;
			public readonly SciClass cls;
			public readonly SciOperation constr;
			public virtual void  performChange()
			{
				SciCodeBlock body = cls.getProject().getGenericFactory().newCodeBlock(initializer);
				constr.setBody(body);
			}
			public ChangeImpl3(IntroduceAttributeChangerBase enclosingInstance, SciClass cls, System.String initializer, SciOperation constr)
			{
				InitBlock(enclosingInstance);
				this.cls = cls;
				this.initializer = initializer;
				this.constr = constr;
			}
			public virtual System.Object Clone()
			{
				return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
				return GetType().FullName + '@' + (GetHashCode()).ToString("x");
			}
		}
		public interface Change
		{
			void  performChange();
		}
	}
}
