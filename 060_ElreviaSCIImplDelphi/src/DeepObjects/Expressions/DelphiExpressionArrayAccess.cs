/*
 * Builds the operand list for a Delphi indexed access such as a[i, j]: the target expression comes
 * first and each comma-separated index expression follows. The target and the index expressions
 * are converted from their parser nodes on first request and kept, so later calls rebuild only the
 * outer list. IsPropertyAccess reads the first operand of that list and, when it references a
 * property element, remembers the answer.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;


using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;//Node



namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class DelphiExpressionArrayAccess : DelphiExpressionBase
	{
		SciExpression	exp;
		IDelphiNode	targetExpressionNode;
		IDelphiNode	indicesExpressionNode;
		/// <summary>
		/// Set by the parser, or later by IsPropertyAccess once the target turns out to reference a
		/// property.
		/// </summary>
		bool isPropertyAccess;
		SciExpression	elementExpression;
		ArrayList	indicesExpressions;
		/// <summary>
		/// Stops IsPropertyAccess from repeating its lookup after a false answer; a true answer is
		/// kept in isPropertyAccess instead.
		/// </summary>
		bool		isPropertyCalulated = false;
		public DelphiExpressionArrayAccess(IDelphiNode node, ExpressionCreationContext context, IDelphiNode targetExpressionNode, IDelphiNode indicesExpressionNode, bool isPropertyAccess) : base(node, context)
		{
			this.targetExpressionNode= targetExpressionNode;
			this.indicesExpressionNode = indicesExpressionNode;			
			base._kind = SciExpressionKind.ArrayAccess;
			this.isPropertyAccess = isPropertyAccess;
		}

		public bool IsPropertyAccess
		{
			get{
				// A flag passed in from the parser wins; otherwise the answer is worked out once
				// and kept.
				if (isPropertyAccess) return true;
				if (isPropertyCalulated) return false;
				// The flag is set before the check; a true answer is kept in isPropertyAccess.
				isPropertyCalulated = true;
				SciExpression expr = ImplUtils.GetNthExpression(AsSciExpression.Operands, 0);
				if (null == expr) return false;
				if (expr is SciReferenceExpression)
				{
					SciElement element = ((expr as SciReferenceExpression).ReferencedElement);
					if (element == null) return false;
					isPropertyAccess = (element.Kind == SciElementKind.Property);
					return isPropertyAccess;
				}
				return false;// We don't know what it is..
			}
		}


		/// <summary>
		/// Hands each comma-separated index node to the visitor, which skips null nodes and appends
		/// one converted expression per index to addTo. Each conversion gets a creation context
		/// built from this expression.
		/// </summary>
		void BuildArrayDimensionsExpression(ArrayList addTo, IDelphiNode indicesNode)
		{
			NodeHelper.EnumerateCommaSeparatedNodesLR(indicesExpressionNode, new NodeToExpressionVisitor(new ExpressionCreationContext(this), addTo, NodeHelper).OnNode);
		}
		
		protected override IEnumerable GetOperands
		{
			get
			{
				if(null == elementExpression)
				{
					elementExpression = (SciExpression) NodeHelper.ConvertExpressionNode(targetExpressionNode, DelphiExpressionFactory.Instance, new ExpressionCreationContext(this));
				}
				
				ArrayList operandList = new ArrayList();
				operandList.Add(elementExpression);
				// Indices are converted only once. For a[i, j] the cached list holds i and j, and
				// each call returns a new list [a, i, j].
				if(indicesExpressions == null)
				{
					indicesExpressions = new ArrayList();
					BuildArrayDimensionsExpression(indicesExpressions, indicesExpressionNode);
				}
				operandList.AddRange(indicesExpressions);

				return operandList;
			}
		}

		class NodeToExpressionVisitor
		{
			ExpressionCreationContext context;
			ArrayList	addToList;
			INodeHelper	nodesHelper;

			public NodeToExpressionVisitor(ExpressionCreationContext context, ArrayList addToList, INodeHelper nodesHelper)
			{
				this.context = context;
				this.addToList = addToList;
				this.nodesHelper = nodesHelper;
			}

			public void OnNode(IDelphiNode node)
			{
				if (null == node)
					return;
				SciExpression exp = (SciExpression) nodesHelper.ConvertExpressionNode(node, DelphiExpressionFactory.Instance, context);
				addToList.Add(exp);
			}
		}
	}
}
