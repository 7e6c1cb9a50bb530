/*
 * Produces the operands of a Delphi set or array expression by converting the stored operand nodes
 * into expressions in enumeration order.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;


using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;//Node


namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class DelphiExpressionSetOrArray : DelphiExpressionBase
	{
		IEnumerable	operandNodes;
		public DelphiExpressionSetOrArray(IDelphiNode node, ExpressionCreationContext context, IEnumerable operandNodes) : base(node, context)
		{
			this.operandNodes = operandNodes;
			base._kind = SciExpressionKind.SetOrArrayExpression;
		}

		protected override IEnumerable GetOperands
		{
			get
			{
				ArrayList operandList = new ArrayList();
				// The list is rebuilt and each node converted again on every call. Null nodes are
				// dropped, so operand positions can differ from node positions.
				foreach(IDelphiNode nextOperakedNode in operandNodes)
				{
					if(null == nextOperakedNode)continue;
					operandList.Add(NodeHelper.ConvertExpressionNode(nextOperakedNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext(this)));
				}
				return operandList;
			}
		}
	}
}
