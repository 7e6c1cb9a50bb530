/*
 * Helpers that read parsed nodes: they flatten comma or parenthesis chains, read a node's section
 * visibility and reach the editable name at the left of a dotted name.
 */
using System.Collections;
namespace Elrevia.Delphi.SCI
{
	internal class NodeHelper
	{
		/// <summary>
		/// Walks down left operands and inserts each non-null right operand at the front, so
		/// ((A,B),C) yields [A,B,C] in source order.
		/// </summary>
		public static ArrayList DecomposeAncestory(Node ancestoryNode)
		{
			ArrayList retVal = new ArrayList();
			Node nodePtr = ancestoryNode;
			while (nodePtr != null)
			{
				if (nodePtr.kind == Node.Kind.Comma || nodePtr.kind == Node.Kind.Paren)
				{
					BinaryOp opNode = (BinaryOp)nodePtr;
					if (opNode.b != null)
						retVal.Insert(0, opNode.b);
					nodePtr = opNode.a;
				}
				else
				{
					retVal.Insert(0, nodePtr);
					break;
				}
			}
			return retVal;
		}

		public static Visibility GetVisibility(Node node)
		{
			// None when the node is not scoped or has no section.
			Visibility visibility = Visibility.None;
			ScopedNode sNode = node as ScopedNode;
			if (sNode != null && sNode.sectionNode != null)
				visibility = sNode.sectionNode.visibility;

			return visibility;
		}

		/// <summary>
		/// Searching down subtree for the part that is literally source text and might be edited.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public static Node FindSimpleName(Node node)
		{
			if (node == null)
				return null;
			// Follows the left operand of each Dot, so for A.B.C it reaches A; a non-Unresolved
			// result gives null.
			while (node.kind == Node.Kind.Dot)
			{
				BinaryOp binOp = (BinaryOp)node;
				node = binOp.a;
			}
			if (node.kind == Node.Kind.Unresolved)
				return node;

			return null;
		}

		public static SectionNode FindSection(AggregateNode classifierNode, SectionType sectionType, Visibility sectionVisibility)
		{
			return null;
		}

	}
}
