/*
 * Models a whole Delphi case statement as a compound statement whose code block is one flat
 * sequence. Each selector adds one DelphiStatementCase per label, followed by its statement node.
 * An else part adds a Default marker statement, then each of its nested statements. The selector
 * expression is converted lazily from its own node. Position lookups try the selector first and
 * then the code block, and synthesized Empty statements are replaced by the switch itself.
 * Visitors handle the selector before the block.
 */
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
	/// <summary>
	/// Summary description for DelphiStatementCompoundSwitch.
	/// </summary>
	internal class DelphiStatementCompoundSwitch : DelphiStatementCompound, SciSwitchStatement, com.elrevia.tg.sci.SciSwitchStatement
	{
		/// <summary>
		/// The selector list and the else node are only stored here. The block is assembled later
		/// in createCodeBlock.
		/// </summary>
		public DelphiStatementCompoundSwitch
			(
			IEnumerable /*IDelphiNode*/ labelsNodes,
			IDelphiNode node,
            IDelphiNode expression,
			IEnumerable caseSelectorsList,
			IDelphiNode elseStatementNode,
			StatementCreationContext context
			)
			: base
			(
			labelsNodes,
			node,
			null,
			context
			)
		{
			expressionNode = expression;
			this.caseSelectorsList = caseSelectorsList;
			this.elseStatementNode = elseStatementNode;
		}

		SciStatementKind SciStatement.Kind
		{
			get { return SciStatementKind.Case; }
		}

		private void OnElseStatement(IDelphiNode node)
		{
			nodes.Add(node);
		}

		protected override SciCodeBlock createCodeBlock()
		{
			// A new list is filled each time the block is created and then handed to
			// SourceCodeBlock.
			nodes = new ArrayList();

			foreach (IDelphiNode caseSelector in caseSelectorsList)
			{
				IEnumerable caseList =null;
				IDelphiNode stmt = null;

				// Splits one selector into its label expressions and its statement. stmt stays
				// null when the selector has no statement.
				NodeHelper.GetCaseSelector(caseSelector, out caseList, out stmt);

				foreach (IDelphiNode caseExpr in caseList)
				{
					// Each label becomes its own case statement. For example, `1, 2: X;` adds two
					// DelphiStatementCase entries and then X's node.
					nodes.Add(new DelphiStatementCase(caseExpr, new StatementCreationContext(this)));
				}

				// The selector's statement goes in as a raw IDelphiNode, so the list mixes built
				// statements with nodes.
				if (stmt != null)
				{
					nodes.Add(stmt);
				}
			}
			if (elseStatementNode  != null)
			{
				// A Default statement with no node, sharing this statement's positions, marks
				// where the else branch starts. The else statements then follow it the same way a
				// selector's statement follows its labels.
				nodes.Add(
					new DelphiStatementGeneric
					(
						null,
						null,
						SciStatementKind.Default,
						AsSciStatement.Positions,
						new StatementCreationContext(this)
					));
                // OnElseStatement appends each nested statement of the else part in the order the
                // enumeration reports it.
                NodeHelper.EnumerateNestedStatements(elseStatementNode, new DelphiNodesVisitor(this.OnElseStatement));
			}

			// The file, scope and body block passed here come from the base statement and its
			// creation context.
			return new SourceCodeBlock(
				file, 
				scope, 
				Node, 
				this,
				context.BodyBlock, 
				nodes, 
				false);
		}

		SciExpression SciSwitchStatement.Expression
		{
			get 
			{
				if ( expression == null)
				{
					expression = (SciExpression) NodeHelper.ConvertExpressionNode(
                        expressionNode,
						DelphiExpressionFactory.Instance,
						new ExpressionCreationContext(this)
						);
				}
				return expression;
			}
		}

		internal override SciObject ObjectAtPosition(int offset)
		{
			DelphiExpressionBase expr = AsSciSwitchStatement.Expression as DelphiExpressionBase;

			SciObject result =null;

			// The selector expression is searched only when it actually contains the offset.
			if (DelphiStatementBase.ContainsPosition(expr, offset))
			{
				result = expr.ObjectAtPosition(offset);
			}

			// If the selector gives nothing, the base compound lookup searches the case labels and
			// statements of the code block.
			result = result ?? base.ObjectAtPosition(offset);

			//
			// Do not report synthesised statements back to test suite
			//
			if (result as SciStatement != null && ((result as SciStatement).Kind == SciStatementKind.Empty))
			{
				result = this;
			}
			return result;
		}

		// --------------------------------------------------------

		public override void VisitReferences(SciReferenceVisitor visitor)
		{
			// References in the selector expression are visited first, then those in every
			// statement of the code block.
			VisitorExpressionToReference.VisitReferences(
				AsSciSwitchStatement.Expression, 
				visitor,
				null);

			VisitorWithCheck.VisitReferences(((SciCompoundStatement) this).CodeBlock, visitor);
		} 

		public override void VisitExpressions(SciExpressionVisitor visitor)
		{
			// The visitor is called directly on the selector expression before the block's
			// expressions are walked.
			visitor(AsSciSwitchStatement.Expression);
			VisitorWithCheck.VisitExpressions(((SciCompoundStatement) this).CodeBlock, visitor);
		}


		// --------------------------------------------------------

		private SciSwitchStatement AsSciSwitchStatement
		{
			get { return this; }
		}

		// -------------
		// [JSci]
		// ------------

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciSwitchStatement.getExpression()
		{
			return AsSciSwitchStatement.Expression as com.elrevia.tg.sci.SciExpression;
		}

		// --------------------------------------------------
		// ------------------- data members -----------------
		// ---------- 
		
		private IDelphiNode expressionNode;
		private IEnumerable caseSelectorsList;
		private IDelphiNode elseStatementNode;
		private ArrayList nodes;
		SciExpression expression;

		// -------------------
	}
}
