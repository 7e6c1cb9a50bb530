/*
 * Supplies a SourceAbstractType whose syntax node is fixed at construction and returned unchanged
 * by GetNode.
 */
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source
{
	internal class NodedType : SourceAbstractType
	{
		private INode node;
		
		internal NodedType(INode n,SourceFile file,SourceObjectBase owner):base(file,owner)
		{	
			node = n;
		}

		protected override INode GetNode()
		{
			return node;
		}
		
	}
}
