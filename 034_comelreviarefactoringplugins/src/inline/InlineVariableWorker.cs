/*
 * Replaces each usage of a variable with the text of the value it is given, then removes its
 * declaration. init runs first and picks one of two cases. In the local case the variable has an
 * initial value. Otherwise the selection must sit on an assignment, and the statement owning that
 * assignment supplies the value. init also records the reference search results and checks where
 * the variable is altered. getProblems then marks usages passed as out or ref, either ignoring
 * them or narrowing the window of usages to inline. Finally _refactor rewrites the relevant
 * references through one TextualChanger and commits it.
 */
using System.Collections;
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.searcher;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace com.elrevia.refactoring.plugins.inline
{
	public class InlineVariableWorker : com.elrevia.refactoring.plugins.@base.RefactoringWorkerBase
	{
		/// <summary>
		/// Codes matched against getKind() of statements and expressions; the last two are matched
		/// against the result of getParameterPassingMode() in getProblems.
		/// </summary>
		private const int DECLARATION_STATEMENT_KIND = 12;
		private const int EXPRESSION_STATEMENT_KIND = 13;
		private const int ASSIGNMENT_EXPRESSION_KIND = 1;
		private const int PARAMETER_PASSING_OUT = 2;
		private const int PARAMETER_PASSING_REF = 3;
		
		/// <summary>
		/// Reference search results from init, iterated again by checkUsageType, getProblems and
		/// _refactor.
		/// </summary>
		private ReferenceSearchResults result;
		/// <summary>
		/// Statement holding the value: the declaration in the local case, otherwise the statement
		/// owning the selected assignment; checkIsLoopVar accepts null.
		/// </summary>
		private SciStatement declarationStatement;
		/// <summary>
		/// Out/ref usages collected by getProblems in the local case; null until getProblems runs,
		/// and IsRelevantReference treats null as empty.
		/// </summary>
		private java.util.ArrayList ignoredReferences;
		/// <summary>
		/// Starts true in the constructor and stays true when the variable has an initial value;
		/// init sets it to false for the assignment-based case.
		/// </summary>
		private bool local;
		private int occurencesCount;
		/// <summary>
		/// Window for the non-local case: a reference must start after fieldRefsStartPosition (the
		/// selection start) and end before fieldRefsEndPosition, which stays -1 while no later
		/// change bounds it.
		/// </summary>
		private int fieldRefsStartPosition = - 1;
		private int fieldRefsEndPosition = - 1;
		
		public InlineVariableWorker(InlineVariableParameters parameters):base(parameters)
		{
			this.local = true;
		}
		
		public override PreviewInfoNode createPreviewRoot()
		{
			return null;
		}
		
		public override bool canPreview()
		{
			return false;
		}
		
		public override void  init()
		{
			var varInQuestion = VARIABLE;
			// With no initial value, the value must come from an assignment under the selection.
			// The code walks from the reference, to its assignment expression, to the statement
			// owning it; any other shape aborts.
			if (varInQuestion.getInitialValue() == null)
			{
				var decFile = SELECTION_PARAMS.getFile();
				if (decFile == null)
				{
					throw new RefactoringException(I18n.getInstance().loadString("InlineVariable.noInitializer.message", varInQuestion.getName()));
				}
				local = false;
				// The selection start later excludes the selected reference, and everything before
				// it, from inlining.
				fieldRefsStartPosition = SELECTION_PARAMS.getPositions().getStartOffset();
				var selectedObj = decFile.getObjectAtPosition(fieldRefsStartPosition);
				if (!(selectedObj is SciReference))
				{
					throw new RefactoringException(I18n.getInstance().loadString("InlineVariable.selectionShould", varInQuestion.getName()));
				}
				selectedObj = ((SciReference) selectedObj).getOwner();
				if (!(selectedObj is SciExpression) || ((SciExpression) selectedObj).getKind() != ASSIGNMENT_EXPRESSION_KIND)
				{
					throw new RefactoringException(I18n.getInstance().loadString("InlineVariable.noInitializer.message", varInQuestion.getName()));
				}
				selectedObj = ((SciExpression) selectedObj).getOwner();
				if (!(selectedObj is SciStatement))
				{
					throw new RefactoringException(I18n.getInstance().loadString("InlineVariable.noInitializer.message", varInQuestion.getName()));
				}
				declarationStatement = (SciStatement) selectedObj;
			}
			else
			{
				declarationStatement = new DeclarationSearcher().search(varInQuestion);
			}
			checkIsLoopVar(declarationStatement);
			var referenceSearcher = new ReferenceSearcher(UiUtils.getDummyProgressIndicator());
			referenceSearcher.search(varInQuestion);
			result = referenceSearcher.getResults();
			var exprBeforeChange = result.getReferences();
			
			// A variable with no usages has nothing to inline, so the refactoring stops here.
			if (!exprBeforeChange.hasMoreElements())
			{
				throw new RefactoringException(I18n.getInstance().loadString("InlineVariable.noUsages.message", varInQuestion.getName()));
			}
			
			// Must follow the search: it reads result and sets the non-local end bound before the
			// count is stored on the parameters.
			checkUsageType(result);
			InlineVariableParameters param = (InlineVariableParameters) getParameters();
			param.setOccurecnesCount(getOccurencesCount());
		}
		
		/// <summary>
		/// Rejects three cases: a value statement declaring several variables, an expression
		/// statement whose expression is not an assignment, and any statement owned directly by a
		/// loop. Other statement kinds pass unchecked.
		/// </summary>
		private void checkIsLoopVar(SciStatement st)
		{
			if (st != null)
			{
				switch (st.getKind())
				{
					case DECLARATION_STATEMENT_KIND: 
						if (SciTools.isMultipleDeclaration((SciDeclarationStatement) st))
						{
							throw new RefactoringException(I18n.getInstance().loadString("InlineVariableIntroduceField.multydecl"));
						}
						break;
					
					case EXPRESSION_STATEMENT_KIND: 
						SciExpression e = ((SciExpressionStatement) st).getExpression();
						if (e == null || e.getKind() != ASSIGNMENT_EXPRESSION_KIND)
						{
							throw new RefactoringException(I18n.getInstance().loadString("InlineVariable.noInitializer.message", VARIABLE.getName()));
						}
						break;
					
				}
				var obj = st.getOwner();
				if (obj is SciLoopStatement)
				{
					throw new RefactoringException(I18n.getInstance().loadString("InlineVariableIntroduceField.loopvar"));
				}
			}

		}
		
		/// <summary>
		/// The first pass rejects any altered usage in the local case. In the non-local case it
		/// keeps, as fieldRefsEndPosition, the earliest start of an altering expression (the
		/// reference's owner) after the value statement. For example, changes at 300 and 200 after
		/// a statement at 100 leave the bound at 200. The second pass subtracts each reference
		/// IsRelevantReference rejects, so it must come after the first.
		/// </summary>
		private void  checkUsageType(ReferenceSearchResults searchResult)
		{
			occurencesCount = searchResult.getUsagesCount();
			var references = searchResult.getReferences();
			while (references.hasMoreElements())
			{
				var ref_ = references.nextSciReference();
				// A split reference is checked through the reference it came from.
				if (ref_ is SplitReference)
				{
					ref_ = ((SplitReference) ref_).getOriginalReference();
				}
				if (ref_ is SciReferenceExpression && ChangeMatcher.isExpressionChanged((SciReferenceExpression) ref_))
				{
					if (local)
					{
						throw new RefactoringException(I18n.getInstance().loadString("InlineVariable.altered.message", VARIABLE.getName()));
					}
					else
					{
						int pos = ref_.getOwner().getPositions().getStartOffset();
						if (pos > declarationStatement.getPositions().getStartOffset())
						{
							if (fieldRefsEndPosition < 0)
							{
								fieldRefsEndPosition = pos;
							}
							else if (fieldRefsEndPosition > pos)
							{
								fieldRefsEndPosition = pos;
							}
						}
					}
				}
			}
			references = searchResult.getReferences();
			while (references.hasMoreElements())
			{
				if (!IsRelevantReference(references.nextSciReference()))
				{
					occurencesCount -= 1;
				}
			}
		}
		
		/// <summary> Getting occurences count.
		/// 
		/// </summary>
		private int getOccurencesCount()
		{
			return occurencesCount;
		}
		
		/// <summary>
		/// Null and any expression with fewer than two operands count as simple; two or more
		/// operands make it compound, which _refactor uses to decide on parentheses.
		/// </summary>
		private bool IsNameReferenceExpression(SciExpression expr)
		{
			if (expr != null)
			{
				SciExpressionEnumeration operands = expr.operands();
				if (operands.hasMoreElements())
				{
					operands.nextElement();
					if (operands.hasMoreElements())
					{
						return false;
					}
				}
			}
			return true;
		}
		
		public override void  _refactor()
		{
			var vc = VARIABLE;
			var exprBeforeChange = EXPRESSION_BEFORE_CHANGE;
			var isNameRefExpression = IsNameReferenceExpression(exprBeforeChange);
			var exprText = EXPRESSION_TEXT;
			var change = new TextualChanger();
			var references = result.getReferences();
			// Recounted because getProblems may have ignored references or narrowed the window
			// since init counted them.
			occurencesCount = result.getUsagesCount();
			while (references.hasMoreElements())
			{
				var refer = references.nextSciReference();
				if (!IsRelevantReference(refer))
				{
					occurencesCount -= 1;
					continue;
				}
				else
				{
					if (refer is SplitReference)
					{
						refer = ((SplitReference) refer).getOriginalReference();
					}
					if (refer is SciReferenceExpression)
					{
						// Parentheses are added only when both the inlined value and the
						// expression around the reference are compound. Inlining a + b for x in x
						// * 2 gives (a + b) * 2, while inlining a single name adds none.
						bool needEncl = !isNameRefExpression && !IsNameReferenceExpression(((SciReferenceExpression) refer).getParent());
						change.changeTextInBody(refer, !needEncl ? exprText : '(' + exprText + ')');
					}
				}
			}
			// In the local case every usage has to be rewritten. In the non-local case
			// occurencesCount equals the usage count minus one, which means every usage except
			// the selected assignment is rewritten. The assignment
			// statement is only blanked when no reference was ignored.
			if (local ? occurencesCount == result.getUsagesCount() : occurencesCount == (result.getUsagesCount() - 1))
			{
				if (!local && declarationStatement != null)
				{
					if (ignoredReferences == null || ignoredReferences.isEmpty())
					{
						change.changeTextInBody(declarationStatement, "");
					}
				}
				// Removes the variable's declaration through the language helper; a value
				// statement that is not a declaration is passed as null.
				LanguageHelper lngHelper = LanguageHelperAccess.getLanguageHelper(vc);
				SciVariable[] vars = new SciVariable[]{vc};
				lngHelper.deleteVariableDeclaration(vars, !(declarationStatement is SciDeclarationStatement) ? null : (SciDeclarationStatement) declarationStatement, change, false);
			}
			change.commit();
		}
		
		/// <summary>
		/// Value to inline: the variable's initializer, or the right-hand side of the assignment in
		/// declarationStatement, which init set for the non-local case.
		/// </summary>
		private SciExpression EXPRESSION_BEFORE_CHANGE
		{
			get
			{
               
				if (local)
				{
					return VARIABLE.getInitialValue();
				}
				else
				{
					return ((SciAssignmentExpression) ((SciExpressionStatement) declarationStatement).getExpression()).getRValue();
				}
			}
			
		}
		
		private string EXPRESSION_TEXT
		{
			get
			{
               
				return EXPRESSION_BEFORE_CHANGE.getText();
			}
			
		}
		
		/// <summary>
		/// In the non-local case only references strictly after the selection and ending before the
		/// bound count. With the selection at 100 and the bound at 200, a reference at 150-155 is
		/// kept. A reference at 100 (the selected target) or at 198-203 is not.
		/// </summary>
		private bool IsRelevantReference(SciReference @ref)
		{
			if (ignoredReferences != null && ignoredReferences.contains(@ref))
			{
				return false;
			}
			if (!local)
			{
				var pos = @ref.getPositions();
				if (pos.getStartOffset() <= fieldRefsStartPosition || (-1 != fieldRefsEndPosition && pos.getEndOffset() >= fieldRefsEndPosition))
				{
					return false;
				}
			}
			return true;
		}
		
		public override bool _canRefactor()
		{
			return true;
		}
		
		public override void  prepare()
		{
		}
		
		/// <summary>
		/// Rebuilds ignoredReferences on each call and inspects references passed as out or ref,
		/// but only when the project's language helper is a SciNetHelper. In the local case each
		/// such usage is ignored and reported as an error. In the non-local case the earliest one
		/// after the selection lowers fieldRefsEndPosition, so it and all later usages are left as
		/// they are.
		/// </summary>
		public override ProblemList getProblems()
		{
			var problemList = base.getProblems();
			ignoredReferences = new java.util.ArrayList();
			var languageHelper = EXPRESSION_BEFORE_CHANGE.getProject().getLanguageHelper();
			if (languageHelper is SciNetHelper)
			{
				var netHelper = (SciNetHelper) languageHelper;
				var references = result.getReferences();
				while (references.hasMoreElements())
				{
					var refer = references.nextSciReference();
					if (refer is SplitReference)
					{
						refer = ((SplitReference) refer).getOriginalReference();
					}
					if (refer is SciExpression)
					{
						var paraPassMode = netHelper.getParameterPassingMode((SciExpression) refer);
						if (PARAMETER_PASSING_OUT == paraPassMode || PARAMETER_PASSING_REF == paraPassMode)
						{
							var refererExpr = ((SciExpression) refer).getOwner();
							if (local)
							{
								ignoredReferences.add(refer);
								problemList.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("InlineVariable.UsedInRefParam.brief", refererExpr.getText()), I18n.getInstance().loadString("InlineVariable.UsedInRefParam.full", refer.getReferenceText(), refererExpr.getText())));
							}
							else
							{
								var start = refer.getPositions().getStartOffset();
								if (start > fieldRefsStartPosition && (fieldRefsEndPosition < 0 || start < fieldRefsEndPosition))
								{
									fieldRefsEndPosition = start;
								}
							}
						}
					}
				}
			}
			return problemList;
		}
		
		public override string getName()
		{
			return I18n.getInstance().loadString("InlineVariable.name");
		}
		
		public override string getDescription()
		{
			var iv = VARIABLE;
			return I18n.getInstance().loadString("InlineVariable.description", iv.getName());
		}
		
		private SciVariable VARIABLE
		{
			get
			{
				return ((InlineVariableParameters) getParameters()).getVariable();
			}
			
		}
		
		private InlineVariableParameters SELECTION_PARAMS
		{
			get
			{
				return (InlineVariableParameters) getParameters();
			}
			
		}
	}
}
