/*
 * Represents a parenthesised Delphi expression. The inner node is converted to an expression on
 * first use and cached. It is the only operand, and its type is reported as the type of the whole
 * expression.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;


using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;//Node



namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class DelphiExpressionParenthesis : DelphiExpressionBase, SciExpression
	{
		SciExpression	exp;
		IDelphiNode	operandNode;
		public DelphiExpressionParenthesis(IDelphiNode node, ExpressionCreationContext context, IDelphiNode operandNode) : base(node, context)
		{
			this.operandNode= operandNode;
			base._kind = SciExpressionKind.Paranthesis;
		}

		private SciExpression Operand
		{
			get{
				if(null == exp)
				{
					exp = (SciExpression) NodeHelper.ConvertExpressionNode(operandNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext(this));
				}
				return exp;
			}
		}

		protected override IEnumerable GetOperands
		{
			get
			{
				// With no inner node the operand list is empty rather than holding a null entry.
				if (null == operandNode)
					return new SciExpression[] {};
				return new SciExpression[] {Operand};
			}
		}

		SciType SciExpression.Type
		{
			get
			{
				if(null==this.Operand)return null;
				return this.Operand.Type;
			}
		}
	}
}
