/*
 * Declares a rooted tree over GraphElementIds. Each node is added with its parent's id and a bind
 * edge id, which getBindEdgeId returns again when given that child's id. The root is set and read
 * separately, and nodes can be queried for parent, children, leaf and root status.
 * removeSubtreeWithNode and removeSubtree each take a child id and return a list.
 */
using com.tormera.modules.nlayout.identification;

namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface TreeStructure
	{

		void addNode(com.tormera.modules.nlayout.identification.GraphElementId nodeId, com.tormera.modules.nlayout.identification.GraphElementId parentNodeId, com.tormera.modules.nlayout.identification.GraphElementId bindEdgeId);

		void setRootId(com.tormera.modules.nlayout.identification.GraphElementId rootId);

		com.tormera.modules.nlayout.identification.GraphElementId getRootId();

		com.tormera.modules.nlayout.identification.GraphElementId getParentId(com.tormera.modules.nlayout.identification.GraphElementId nodeId);


        java.util.Iterator getChildrenIds(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

        com.tormera.modules.nlayout.identification.GraphElementId getBindEdgeId(com.tormera.modules.nlayout.identification.GraphElementId childId);
		
        java.util.List removeSubtreeWithNode(com.tormera.modules.nlayout.identification.GraphElementId removedChildId);

        java.util.List removeSubtree(com.tormera.modules.nlayout.identification.GraphElementId removedChildId);

		bool isEmpty();

		bool isLeaf(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

		bool isRoot(com.tormera.modules.nlayout.identification.GraphElementId nodeId);
	}
}
