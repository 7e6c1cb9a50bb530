/*
 * Implements the Introduce Variable refactoring. init resolves the selected expression and rejects
 * it when its type is unknown or void. It then finds every matching occurrence in the outermost
 * enclosing code block and records two anchor statements. checkParameters tests the chosen name
 * against the names visible at the anchor in use, getProblems reports occurrences that cannot
 * become a variable, and _refactor writes a declaration before the anchor and puts the name in
 * place of the expression text. The searcher, anchors and checkers filled in by init are shared
 * state that these later calls read, so init must run first.
 */
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.searcher.selection;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.introduce
{
	public class IntroduceVariableWorker : RefactoringWorkerBase
	{
		/// <summary>
		/// Statement holding the earliest found occurrence, used as the anchor when all occurrences
		/// are replaced.
		/// </summary>
		private SciStatement firstStatement;

		/// <summary>
		/// Statement holding the selected expression itself, used as the anchor when only that
		/// expression is replaced.
		/// </summary>
		private SciStatement statement;

		private NameDupChecker firstStatementChecker;

		private NameDupChecker statementChecker;

		private ExpressionSearcher searcher;

		public IntroduceVariableWorker(IntroduceVariableParameters parameters) : base(parameters)
		{
			firstStatementChecker = new NameDupChecker(firstStatement);
			statementChecker = new NameDupChecker(statement);
		}

		public override PreviewInfoNode createPreviewRoot()
		{
			return null;
		}

		public override bool canPreview()
		{
			return false;
		}

		public virtual IntroduceVariableParameters getIVParameters()
		{
			return (IntroduceVariableParameters) getParameters();
		}

		public override void init()
		{
			SelectedExpressionSearcher selectionSearcher = new SelectedExpressionSearcher();
			IntroduceVariableParameters parameters = getIVParameters();
			SciExpression expr = selectionSearcher.search(parameters.getFile(), parameters.getSelStart(), parameters.getSelEnd(), false);
			if (expr == null) {
				throw new BadSelectionException(I18n.getInstance().loadString("IntroduceVariable.badContext"));
			}
			if (expr != null) {
				SciType type = expr.getType();
				if (type == null) {
					throw new RefactoringException(I18n.getInstance().loadString("Cant.recognize.expression.type"));
				}
				if (type.isVoid()) {
					throw new RefactoringException(I18n.getInstance().loadString("Expression.type.is.void"));
				}
			}
			// expr is never null here; a selection without an expression is rejected above.
			parameters.setExpr(expr);
			// Searching from the outermost block rather than the nearest one lets occurrences in
			// sibling and enclosing blocks of the same body be found.
			SciCodeBlock block = findOutermostBlock(expr);
			searcher = new ExpressionSearcher();
			searcher.search(expr, block);
			firstStatement = ExpressionStatementSearcher.findFirstStatement(expr, searcher.results());
			statement = ExpressionStatementSearcher.findStatement(expr);
			// The checkers are built from the anchors found just above, and each gathers its names
			// only on its first contains call.
			firstStatementChecker = new NameDupChecker(firstStatement);
			statementChecker = new NameDupChecker(statement);
			parameters.setOccurecnesCount(searcher.getResultsCount());
			bool occurrencesEnabled;
			// Replacing all occurrences is offered only when there are two or more, and is
			// withheld when the searcher reports a change and the expression is not an lvalue. For
			// example, 3 occurrences with isChanged true and a non-lvalue expression give false,
			// and a single occurrence always gives false.
			if (searcher.getResultsCount() > 1) {
				occurrencesEnabled = !(searcher.isChanged() && !ChangeMatcher.isExpressionLValue(expr));
			} else {
				occurrencesEnabled = false;
			}
			parameters.setOccurencesOptionEnabled(occurrencesEnabled);
		}

		private void addReplaceProblems(ProblemList problems)
		{
			SciExpressionEnumeration occurrences = searcher.results();
			while (occurrences.hasMoreElements()) {
				SciExpression occurrence = occurrences.nextSciExpression();
				if (!SciTools.canBeReplacedByVar(occurrence)) {
					problems.add(new Problem(Problem.Severity.ERROR, I18n.getInstance().loadString("IntroduceRefactoring.CantReplace.brief", occurrence.getText(), occurrence.getContainingFile().getName(), new java.lang.Integer(SciTools.getLineNumber(occurrence))), I18n.getInstance().loadString("IntroduceRefactoring.CantReplace.full")));
				}
			}
		}

		public override void _refactor()
		{
			IntroduceVariableParameters parameters = getIVParameters();
			SciExpression expr = parameters.getExpr();
			string name = parameters.getName();
			com.elrevia.refactoring.plugins.changer.TextualChanger changer = new com.elrevia.refactoring.plugins.changer.TextualChanger();
			// When all occurrences are replaced, the declaration goes before the first
			// occurrence's statement so every replaced use follows it.
			SciStatement anchor = !parameters.isReplace() ? statement : firstStatement;
			SciObject owner = anchor.getOwner();
			// If the anchor sits directly in a switch statement's block, the switch itself becomes
			// the anchor, so the declaration lands before the switch rather than among its
			// statements.
			if (owner is SciCodeBlock) {
				owner = ((SciCodeBlock) owner).getOwner();
				if (owner is SciSwitchStatement) {
					anchor = (SciSwitchStatement) owner;
				}
			}
			getLanguageHelper().createVariableDeclaration(changer, findOwnerElement(anchor), anchor, getTypeString(expr), name, expr.getText());
			// Occurrences that fail canReplace are skipped here; they are the same ones
			// getProblems reports as errors.
			if (parameters.isReplace()) {
				SciExpressionEnumeration occurrences = searcher.results();
				while (occurrences.hasMoreElements()) {
					SciExpression occurrence = occurrences.nextSciExpression();
					if (canReplace(occurrence)) {
						changer.changeTextInBody(occurrence, name);
					}
				}
			} else {
				changer.changeTextInBody(expr, name);
			}
			changer.commit();
		}

		/// <summary>
		/// Walks up the owner chain from obj until it reaches a SciElement, jumping from a member
		/// definition straight to its member, and returns null when the chain ends without one.
		/// </summary>
		private static SciElement findOwnerElement(SciObject obj)
		{
			SciObject owner = SciTools.getOwner(obj);
			while (owner != null && !(owner is SciElement)) {
				if (owner is SciMemberDefinition) {
					owner = ((SciMemberDefinition) owner).getMember();
				} else {
					owner = SciTools.getOwner(owner);
				}
			}
			if (owner is SciElement) {
				return (SciElement) owner;
			}
			return null;
		}

		private bool canReplace(SciExpression expr)
		{
			return SciTools.canBeReplacedByVar(expr);
		}

		public virtual string getTypeString(SciExpression expr)
		{
			SciType type = expr.getType();
			if (type == null) {
				throw new RefactoringException(I18n.getInstance().loadString("Cant.recognize.expression.type.ex", expr.getText()));
			}
			// The type is cast to a reference, and its referenced element must resolve and be a
			// class, or a RefactoringException naming the expression is thrown.
			SciElement element = ((SciReference) type).getReferencedElement();
			if (element == null) {
				throw new RefactoringException(I18n.getInstance().loadString("Cant.resolve.expression.type", expr.getText()));
			}
			if (!(element is SciClass)) {
				throw new RefactoringException(I18n.getInstance().loadString("Expression.type.isnt.class", expr.getText()));
			}
			// The short name comes from the imports collected at the expression, with the
			// qualified name as the fallback, and the language helper then adjusts it using the
			// type.
			ImportManager importManager = new ImportManager();
			importManager.collectImports(expr);
			string typeName = importManager.getShortName((SciClass) element);
			if (typeName == null) {
				typeName = element.getQualifiedName();
			}
			typeName = getLanguageHelper().getPrimitiveType(typeName);
			typeName = getLanguageHelper().decorateType(typeName, type);
			return typeName;
		}

		public override bool checkParameters()
		{
			IntroduceVariableParameters parameters = getIVParameters();
			string name = parameters.getName();
			if (!getProject().getLanguageHelper().isValidIdentifier(name)) {
				return false;
			}
			// This picks the same anchor that _refactor uses for the declaration, so the name is
			// checked where it will actually be declared.
			NameDupChecker checker = !parameters.isReplace() ? statementChecker : firstStatementChecker;
			return !checker.contains(name);
		}

		/// <summary>
		/// Climbs containing scopes while the parent is still a code block; an expression whose own
		/// scope is not a code block is rejected as a bad selection.
		/// </summary>
		private SciCodeBlock findOutermostBlock(SciExpression expr)
		{
			if (expr == null) {
				return null;
			}
			SciScope scope = ((SciObject) expr).getContainingScope();
			if (!(scope is SciCodeBlock)) {
				throw new BadSelectionException(I18n.getInstance().loadString("IntroduceVariable.badContext"));
			}
			while (((SciObject) scope).getContainingScope() is SciCodeBlock) {
				scope = ((SciObject) scope).getContainingScope();
			}
			return (SciCodeBlock) scope;
		}

		public override bool _canRefactor()
		{
			return true;
		}

		public override void prepare()
		{
		}

		public override ProblemList getProblems()
		{
			ProblemList problems = base.getProblems();
			addReplaceProblems(problems);
			return problems;
		}

		public override string getName()
		{
			return I18n.getInstance().loadString("IntroduceVariable.name");
		}

		public override string getDescription()
		{
			return I18n.getInstance().loadString("IntroduceVariable.description");
		}
	}
}
