/*
 * Represents a single label of a Delphi case statement as a statement object. Its expression is
 * converted from the label's own node on first use and then cached. Position lookups go through
 * that expression and fall back to the label itself. The .NET reference and expression visitors
 * walk only this expression, and the Java-style getters forward to the .NET members.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Statements
{
	/// <summary>
	/// Delphi case selector
	/// </summary>
	internal class DelphiStatementCase : DelphiStatementBase, SciCaseStatement, com.elrevia.tg.sci.SciCaseStatement, com.elrevia.tg.sci.SciStatement
	{
		/// <summary>
		/// No label nodes go to the base. The node passed in is the label expression itself, which
		/// the Expression property converts when first needed.
		/// </summary>
		public DelphiStatementCase(IDelphiNode node, StatementCreationContext context)
			: base(null, node, context)
		{
		}

		internal override SciObject ObjectAtPosition(int offset)
		{
			// Reading Expression forces the lazy conversion of Node. The cast expects the factory
			// to produce a DelphiExpressionBase.
			DelphiExpressionBase expr = AsSciCaseStatement.Expression as DelphiExpressionBase;

			SciObject result = expr.ObjectAtPosition(offset);

			// When the offset falls on the label but matches no sub-object inside it, the label
			// statement itself is the answer.
			if (result == null)
			{
				return this;
			}
			return result;
		}

		SciStatementKind SciStatement.Kind
		{
			get { return SciStatementKind.Case; }
		}

		public override void VisitReferences(SciReferenceVisitor visitor)
		{
			VisitorWithCheck.VisitReferences(AsSciCaseStatement.Expression, visitor);
		}

		public override void VisitExpressions(SciExpressionVisitor visitor)
		{
			VisitorWithCheck.Accept(AsSciCaseStatement.Expression, visitor);
		}

		#region SciCaseStatement Members

		SciExpression SciCaseStatement.Expression
		{
			get 
			{
				// The conversion runs once and is cached in expression, so later reads, visitors
				// and position lookups all share the same instance.
				if ( expression == null)
				{
					expression = (SciExpression) NodeHelper.ConvertExpressionNode
						(
						Node,
						DelphiExpressionFactory.Instance,
						new ExpressionCreationContext(this)
						);
				}
				return expression;
			}
		}

		/// <summary>
		/// A self-cast that lets the class reach its own explicitly implemented interface members.
		/// </summary>
		private SciCaseStatement AsSciCaseStatement
		{
			get { return this; }
		}

		#endregion

		SciExpression expression;

		#region JSci Members

		/// <summary>
		/// The Java-side kind is the numeric value of the .NET SciStatementKind, which is always
		/// Case for this class.
		/// </summary>
		int com.elrevia.tg.sci.SciStatement.getKind()
		{
			return (int) AsSciStatement.Kind;
		}

		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciStatement.getContainingBlock()
		{
			return AsSciStatement.ContainingBlock as com.elrevia.tg.sci.SciCodeBlock;

		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciStatement.getOwner()
		{
			return AsSciStatement.Owner as com.elrevia.tg.sci.SciObject;
		}

		object com.elrevia.tg.sci.SciStatement.accept(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");

		}

		void com.elrevia.tg.sci.SciStatement.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciStatement.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciStatement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciStatement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Returns the same cached expression as the .NET property, cast to the Java-side
		/// interface.
		/// </summary>
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciCaseStatement.getExpression()
		{
			return AsSciCaseStatement.Expression as com.elrevia.tg.sci.SciExpression;
		}

		#endregion
	}
}
