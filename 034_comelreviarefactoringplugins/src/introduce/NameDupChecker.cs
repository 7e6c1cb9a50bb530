/*
 * Decides whether a proposed variable name clashes with a name already in scope around an anchor
 * statement. The names are gathered once, on the first contains call, into a sorted set. In the
 * anchor's own block, declarations before the anchor count at top level only, while the anchor and
 * every later statement are searched in depth. Each enclosing block then adds its declarations
 * before the statement that owns the inner block, plus function parameters, a catch parameter or a
 * loop's initialization.
 */
using System.ComponentModel;

using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.introduce
{
	public class NameDupChecker
	{
		public class VariableCollector : SequentialVisitor
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private NameDupChecker owner;

			public override void processConceptVar(SciVariable var)
			{
				owner.names.add(var.getName());
				base.processConceptVar(var);
			}

			public VariableCollector(NameDupChecker owner)
			{
				this.owner = owner;
			}
		}

		private SciStatement anchor;

		private java.util.Set names;

		public NameDupChecker(SciStatement anchor)
		{
			this.anchor = anchor;
			names = null;
		}

		private void collectNames()
		{
			names = new java.util.TreeSet();
			// An anchor with no containing block leaves the set empty, so every name passes.
			SciCodeBlock block = anchor.getContainingBlock();
			if (block != null) {
				collectBlockNames(block, anchor, true);
				collectOuterNames(block);
			}
		}

		public virtual bool contains(string name)
		{
			if (names == null) {
				collectNames();
			}
			return names.contains(name);
		}

		private void collectBlockNames(SciCodeBlock block, SciStatement stopStatement, bool includeFollowing)
		{
			bool following = false;
			SciStatementEnumeration statements = block.statements();
			while (statements.hasMoreElements()) {
				SciStatement current = statements.nextSciStatement();
				// With includeFollowing true, the stop statement and all statements after it get
				// the deep search; with false, the loop ends before the stop statement.
				if (current == stopStatement) {
					if (includeFollowing) {
						following = true;
					} else {
						break;
					}
				}
				if (following) {
					addNestedNames(current);
				} else {
					addDeclaredNames(current);
				}
			}
			collectOuterNames(block);
		}

		private void collectOuterNames(SciCodeBlock block)
		{
			SciObject owner = block.getOwner();
			if (owner is SciStatement) {
				SciStatement ownerStatement = (SciStatement) owner;
				SciCodeBlock containingBlock = ownerStatement.getContainingBlock();
				collectBlockNames(containingBlock, ownerStatement, false);
			}
			if (owner is SciFunction) {
				SciParameterEnumeration parameters = ((SciFunction) owner).getParameterList().parameters();
				while (parameters.hasMoreElements()) {
					names.add(parameters.nextSciParameter().getName());
				}
			} else if (owner is SciCatchBlockStatement) {
				names.add(((SciCatchBlockStatement) owner).getParameter().getName());
			} else if (owner is SciLoopStatement) {
				SciStatement initialization = ((SciLoopStatement) owner).getInitialization();
				if (initialization != null) {
					addDeclaredNames(initialization);
				}
			}
		}

		private void addDeclaredNames(SciStatement statement)
		{
			if (statement is SciDeclarationStatement) {
				addDeclarationNames((SciDeclarationStatement) statement);
			}
		}

		private void addDeclarationNames(SciDeclarationStatement declaration)
		{
			SciElementEnumeration elements = declaration.elements();
			while (elements.hasMoreElements()) {
				names.add(elements.nextSciElement().getName());
			}
		}

		private void addNestedNames(SciStatement statement)
		{
			addDeclaredNames(statement);
			SequentialVisitor visitor = new NameDupChecker.VariableCollector(this);
			// StopException only ends the visit early, and names added before it stay in the set.
			try {
				visitor.processStatement(statement);
			} catch (SequentialVisitor.StopException) {
			}
		}
	}
}
