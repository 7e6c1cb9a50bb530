/*
 * Drives the introduce-attribute refactoring. init inspects the selection and picks one of two
 * changers: a variable changer when the selection is a local variable or a reference to one,
 * otherwise an expression changer. It then sets which options the parameters expose.
 * checkParameters, getProblems and _refactor all use that changer, so init must run before them.
 */
namespace com.elrevia.refactoring.plugins.introduce
{
	using System;
	using RefactoringException = com.elrevia.refactoring.service.RefactoringException;
	using RefactoringWorkerBase = com.elrevia.refactoring.plugins.@base.RefactoringWorkerBase;
	using PreviewInfoNode = com.elrevia.refactoring.service.PreviewInfoNode;
	using ProblemList = com.elrevia.refactoring.service.ProblemList;
	using I18n = com.elrevia.refactoring.service.I18n;
	using SciObject = com.elrevia.tg.sci.SciObject;
	using SciVariable = com.elrevia.tg.sci.SciVariable;
	using SciTools = com.elrevia.refactoring.plugins.util.sci.SciTools;
	using UiUtils = com.elrevia.refactoring.service.ui.UiUtils;
	using SciExpression = com.elrevia.tg.sci.SciExpression;
	using ReferenceSearcher = com.elrevia.refactoring.plugins.searcher.references.ReferenceSearcher;
	using ReferenceSearchResults = com.elrevia.refactoring.plugins.searcher.references.ReferenceSearchResults;
	using SciElement = com.elrevia.tg.sci.SciElement;
	using SelectedExpressionSearcher = com.elrevia.refactoring.plugins.searcher.selection.SelectedExpressionSearcher;
	using SciCodeBlock = com.elrevia.tg.sci.SciCodeBlock;
	using SciClass = com.elrevia.tg.sci.SciClass;
	using SciGenericFactoryException = com.elrevia.tg.sci.SciGenericFactoryException;
	using EditorSearcher = com.elrevia.refactoring.plugins.searcher.editor.EditorSearcher;
	using Problem = com.elrevia.refactoring.service.Problem;
	using SciExpressionEnumeration = com.elrevia.tg.sci.enums.SciExpressionEnumeration;
	using SciReferenceExpression = com.elrevia.tg.sci.SciReferenceExpression;
	using SciReference = com.elrevia.tg.sci.SciReference;

	public class IntroduceAttributeWorker : RefactoringWorkerBase
	{
		public IntroduceAttributeWorker(IntroduceAttributeParameters @params) : base(@params)
		{
		}

		public virtual IntroduceAttributeParameters getIAParameters()
		{
			return (IntroduceAttributeParameters)this.getParameters();
		}

		public override PreviewInfoNode createPreviewRoot()
		{
			return null;
		}

		/// <summary>
		/// Preview is not offered, which matches createPreviewRoot returning null.
		/// </summary>
		public override bool canPreview()
		{
			return false;
		}

		public override bool _canRefactor()
		{
			return this.checkParameters();
		}

		/// <summary>
		/// The name must first be a valid identifier for the project's language and then pass the
		/// changer's own clash check; this relies on init having set the changer.
		/// </summary>
		public override bool checkParameters()
		{
			if (!this.getProject().getLanguageHelper().isValidIdentifier(this.getIAParameters().getName()))
				return false;
			return this.changer.checkParameters(this.getIAParameters().getName());
		}

		/// <summary>
		/// An empty selection, with start equal to end, counts as a match. Otherwise the selected
		/// text is trimmed and compared exactly with the element's name, so selecting " total "
		/// matches a variable named total but selecting "total + 1" does not.
		/// </summary>
		private bool selectionMatchesName(SciElement sciElement)
		{
			IntroduceAttributeParameters ap = this.getIAParameters();
			if (ap.getSelStart() == ap.getSelEnd())
				return true;
			string text = com.ms.vjsharp.lang.StringImpl.trim(com.ms.vjsharp.lang.StringImpl.substring((ap.getFile()).getText(), ap.getSelStart(), ap.getSelEnd()));
			return text.Equals(sciElement.getName());
		}
		
		public override void init()
		{
			IntroduceAttributeParameters ap = this.getIAParameters();
			// The object at the selection start is tried first; a local variable there is used
			// directly only when the selection is empty or spells its name, and the parameter name
			// is prefilled with that name.
			SciObject editorObject = EditorSearcher.getInstance().getEditorObject(ap.getFile(), ap.getSelStart());
			if (editorObject is SciVariable && SciTools.isLocalVariable((SciElement)editorObject) && this.selectionMatchesName((SciElement)editorObject))
			{
				SciVariable var = (SciVariable)editorObject;
				this.getIAParameters().setName(var.getName());
				this.changer = this.createVariableChanger(var);
			}
			else
			{
				// Otherwise the selected expression is looked up; finding none is an error, and an
				// expression that simply references a local variable is still handled as that
				// variable.
				SelectedExpressionSearcher selectedExpressionSearcher = new SelectedExpressionSearcher();
				SciExpression sciExpression = selectedExpressionSearcher.search(ap.getFile(), ap.getSelStart(), ap.getSelEnd(), false);
				if (sciExpression == null)
					throw new RefactoringException(I18n.getInstance().loadString("IntroduceAttribute.selectionShould"));
				SciVariable sciVariable = this.getReferencedLocalVariable(sciExpression);
				if (sciVariable != null)
					this.changer = this.createVariableChanger(sciVariable);
				else
					this.changer = this.createExpressionChanger(sciExpression);
			}
			if (this.changer != null)
			{
				// Replace option, in order of precedence: forced on and locked, left editable, or
				// forced off and locked, depending on what the changer reports.
				if (this.changer.shouldAlwaysReplace())
				{
					this.getIAParameters().setReplace(true);
					this.getIAParameters().setReplaceEnabled(false);
				}
				else if (this.changer.canReplace())
				{
					this.getIAParameters().setReplaceEnabled(true);
				}
				else
				{
					this.getIAParameters().setReplaceEnabled(false);
					this.getIAParameters().setReplace(false);
				}
				// Static option follows the same three-way scheme: forced static, optional, or
				// forbidden.
				if (this.changer.shouldBeStatic())
				{
					this.getIAParameters().setStaticEnabled(false);
					this.getIAParameters().setStatic(true);
				}
				else if (this.changer.canBeStatic())
				{
					this.getIAParameters().setStaticEnabled(true);
				}
				else
				{
					this.getIAParameters().setStaticEnabled(false);
					this.getIAParameters().setStatic(false);
				}
				// Initialization placement is offered only when the changer has an expression and
				// reports that it references no locals.
				this.getIAParameters().setInitializationEnabled(this.changer.getExpression() != null && !this.changer.referencesLocal());
			}
		}

		private IntroduceAttributeChangerBase createVariableChanger(SciVariable sciVariable)
		{
			// References are searched with a dummy progress indicator, and the results are handed
			// to the changer for later usage replacement.
			ReferenceSearcher referenceSearcher = new ReferenceSearcher(UiUtils.getDummyProgressIndicator());
			referenceSearcher.search(sciVariable);
			return new IntroduceAttributeChangerVar(sciVariable, referenceSearcher.getResults());
		}

		private IntroduceAttributeChangerBase createExpressionChanger(SciExpression sciExpression)
		{
			// A missing topmost code block and a missing containing class are both reported with
			// the same localized error.
			SciCodeBlock topMostCodeBlock = com.elrevia.refactoring.plugins.util.sci.SciTools.getTopMostCodeBlock(sciExpression);
			if (topMostCodeBlock == null)
				throw new RefactoringException(I18n.getInstance().loadString("IntroduceAttribute.cant.found.containingClass"));
			SciClass codeBlockContainingClass = com.elrevia.refactoring.plugins.util.sci.SciTools.getCodeBlockContainingClass(topMostCodeBlock);
			if (codeBlockContainingClass == null)
				throw new RefactoringException(I18n.getInstance().loadString("IntroduceAttribute.cant.found.containingClass"));
			ExpressionSearcher es = new ExpressionSearcher();
			// Occurrences of the expression are searched in the topmost code block when
			// initialization is in the current method, and in the whole containing class
			// otherwise; the choice is read from the parameters at init time, where it is still
			// the default unless set earlier.
			if (this.getIAParameters().getInitialization() == IntroduceAttributeParameters.Initialization.CURRENT_METHOD)
				es.search(sciExpression, topMostCodeBlock);
			else
				es.search(sciExpression, codeBlockContainingClass);
			return new IntroduceAttributeChangerExpr(sciExpression, es);
		}

		public override void _refactor()
		{
			IntroduceAttributeParameters p = this.getIAParameters();
			try
			{
				// Final is never requested and no anchor is given; factory failures during the
				// change are rethrown as RefactoringException with their localized message.
				this.changer.change(p.getName(), p.isReplace(), false, p.isStatic(), p.getVisibility(), p.getInitialization(), null);
			}
			catch (SciGenericFactoryException e)
			{
				throw new RefactoringException(e.getLocalizedMessage());
			}
		}

		/// <summary>
		/// Returns the referenced element only when the expression is a reference expression whose
		/// target is a local variable; any other expression yields null.
		/// </summary>
		private SciVariable getReferencedLocalVariable(SciExpression sciExpression)
		{
			if (sciExpression is SciReferenceExpression)
			{
				SciElement referencedElement = ((SciReference)((SciReferenceExpression)sciExpression)).getReferencedElement();
				if (com.elrevia.refactoring.plugins.util.sci.SciTools.isLocalVariable(referencedElement))
					return (SciVariable)referencedElement;
			}
			return null;
		}

		/// <summary>
		/// Adds one error per usage that cannot be replaced by a variable, giving the usage text,
		/// its file name and its line number.
		/// </summary>
		private void addReplacementProblems(ProblemList problemList)
		{
			SciExpressionEnumeration sciExpressionEnumeration = this.changer.getUsages();
			while (sciExpressionEnumeration.hasMoreElements())
			{
				SciExpression sciExpression = sciExpressionEnumeration.nextSciExpression();
				if (!com.elrevia.refactoring.plugins.util.sci.SciTools.canBeReplacedByVar(sciExpression))
				{
					problemList.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("IntroduceRefactoring.CantReplace.brief", sciExpression.getText(), sciExpression.getContainingFile().getName(), new java.lang.Integer(SciTools.getLineNumber(sciExpression))), I18n.getInstance().loadString("IntroduceRefactoring.CantReplace.full")));
				}
			}
		}

		public override void prepare()
		{
		}

		public override ProblemList getProblems()
		{
			// Replacement problems are appended to the base list, so they are reported together
			// with the base checks.
			ProblemList problemList = base.getProblems();
			this.addReplacementProblems(problemList);
			return problemList;
		}

		public override string getName()
		{
			return I18n.getInstance().loadString("IntroduceAttribute.name");
		}

		public override string getDescription()
		{
			return I18n.getInstance().loadString("IntroduceAttribute.description");
		}

		private IntroduceAttributeChangerBase changer;
	}
}
