/*
 * Models a Delphi with statement as a parametrized statement. The parameter is the first
 * expression of the with-list, taken from a DelphiExpressionList built once from its node. The
 * body is converted from its node by the statement factory, or is an Empty statement when there is
 * no body node. Position lookups check the parameter, then a non-Empty body, and otherwise return
 * the with statement. VisitReferences and VisitExpressions cover the parameter and the body, while
 * Accept visits only the body.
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
	/// Summary description for DelphiStatementWith.
	/// </summary>
	internal class DelphiStatementWith : DelphiStatementBase, SciParametrizedStatement, com.elrevia.tg.sci.SciParametrizedStatement
	{
		public DelphiStatementWith(
			IEnumerable /*IDelphiNode*/ labelsNodes, 
			IDelphiNode node, 
            IDelphiNode expressionsListNode, 
			IDelphiNode statementNode, 
			StatementCreationContext context) 
			: base(labelsNodes, node, context)
		{
			this.expressionsListNode = expressionsListNode;
			this.statementNode = statementNode;
		}

		internal override SciObject ObjectAtPosition(int offset)
		{
			// ParameterObject yields only the first with-expression, so only offsets inside that
			// expression are searched here.
			DelphiExpressionBase expr = AsSciParametrizedStatement.ParameterObject as DelphiExpressionBase;

			if (DelphiStatementBase.ContainsPosition(expr, offset))
			{
				return expr.ObjectAtPosition(offset);
			}

			DelphiStatementBase block = AsSciParametrizedStatement.BodyStatement as DelphiStatementBase;

			// An Empty body carries the with statement's own positions and would match any offset,
			// so it is excluded.
			if (block != null
				&& ((SciStatement) block).Kind != SciStatementKind.Empty
				&& DelphiStatementBase.ContainsPosition(block, offset))
			{

				return block.ObjectAtPosition(offset);
			}

			return this;
		}

		object SciStatement.Accept(SciStatementVisitor visitor)
		{
			//
			// Do not visit parameter  since it was visited in VisitReferences
			//
			VisitorWithCheck.Accept(AsSciParametrizedStatement.BodyStatement, visitor);

			return null;
		}

		public override void VisitReferences(SciReferenceVisitor visitor)
		{
			SciObject parameter = AsSciParametrizedStatement.ParameterObject;

			// The parameter is visited either as a whole expression list or as a single
			// expression, depending on its runtime type.
			if (parameter is SciExpressionList)
			{
				VisitorWithCheck.VisitReferences(parameter as SciExpressionList, visitor);
			}
			else
			{
				VisitorWithCheck.VisitReferences(parameter as SciExpression, visitor);
			}

			VisitorWithCheck.VisitReferences(AsSciParametrizedStatement.BodyStatement, visitor);
		}

		public override void VisitExpressions(SciExpressionVisitor visitor)
		{
			// Only the parameter in its SciExpression form is passed to the visitor, followed by
			// the body's expressions.
			VisitorWithCheck.Accept(AsSciParametrizedStatement.ParameterObject as SciExpression, visitor);

			VisitorWithCheck.VisitExpressions(AsSciParametrizedStatement.BodyStatement, visitor);
		}

		#region SciParametrizedStatement Members

		SciObject SciParametrizedStatement.ParameterObject
		{
			get 
			{
				// The expression list is built once and cached. The parameter itself is picked
				// from that list again on every read.
				if ( expressionsList == null)
				{
					expressionsList = new DelphiExpressionList
						(
						NodeHelper,
						new ExpressionCreationContext(this),
						expressionsListNode
						);
				}

				SciExpression expr = null;

				// Index 0 selects the first expression of the with-list. For `with A, B do`, that
				// is A.
				expr = ImplUtils.GetNthExpression(expressionsList.Expressions, 0);

				return expr;
			}
		}


		SciStatement SciParametrizedStatement.BodyStatement
		{
			get 
			{
				if ( sciStatementBody == null)
				{
					// With no body node, an Empty statement sharing the with statement's positions
					// is built and cached, just like a converted body.
					if ( statementNode == null)
					{
						sciStatementBody = new DelphiStatementGeneric
							(
							null,
							null,
							SciStatementKind.Empty,
							AsSciStatement.Positions,
							new StatementCreationContext(this)
							);
					}
					else 
					{
						// The body node is converted by the statement factory, with this with
						// statement as the owning context.
						sciStatementBody = (SciStatement) NodeHelper.ConvertStatementNode(
							statementNode,
							DelphiStatementFactory.Instance,
							new StatementCreationContext(this)
							);
					}
				}
				return sciStatementBody;
			}
		}

		SciStatementKind SciStatement.Kind
		{
			get { return SciStatementKind.With; }
		}

		#endregion

		private SciParametrizedStatement AsSciParametrizedStatement
		{
			get { return this; }
		}

		private SciObject AsSciObject
		{
			get { return this; }
		}

		// -------------
		// [JSci]
		// ------------

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParametrizedStatement.getParameterObject()
		{
			return AsSciParametrizedStatement.ParameterObject as com.elrevia.tg.sci.SciObject;
		}

		com.elrevia.tg.sci.SciStatement com.elrevia.tg.sci.SciParametrizedStatement.getBodyStatement()
		{
			return AsSciParametrizedStatement.BodyStatement as com.elrevia.tg.sci.SciStatement;
		}

		// --------------------------------------------------------
		// data members
		// --------------------------------------------------------

		IDelphiNode expressionsListNode;
		IDelphiNode statementNode;

		SciExpressionList expressionsList;
		SciStatement sciStatementBody;
	}
}
