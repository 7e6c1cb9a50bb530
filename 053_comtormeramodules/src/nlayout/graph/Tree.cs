/*
 * A tree that is also a Graph, with an entry vertex as its root and navigation to parent, children
 * and siblings by vertex id. Nodes are added with their parent and the binding edge, and a subtree
 * can be removed with or without its top node.
 */
namespace com.tormera.modules.nlayout.graph
{
	/// <remarks>
	/// This interface describes graph structures applicable for layout tasks.
	/// </remarks>
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/Graph;")]
	public interface Tree : com.tormera.modules.nlayout.graph.Graph
	{
		com.tormera.modules.nlayout.graph.Vertex getEntryVertex();

		void setEntryVertex(com.tormera.modules.nlayout.graph.Vertex newEntryVertex);

		com.tormera.modules.nlayout.identification.GraphElementId getEntryVertexId();

		/// <summary>
		/// Each node is added with its parent and the edge that binds them; getBindEdge later
		/// returns that edge by child id.
		/// </summary>
		void  addNode(com.tormera.modules.nlayout.graph.Vertex vertex, com.tormera.modules.nlayout.graph.Vertex parent, com.tormera.modules.nlayout.graph.Edge bindEdge);

		com.tormera.modules.nlayout.identification.GraphElementId getParentId(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		com.tormera.modules.nlayout.graph.Vertex getParent(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		java.util.Iterator getChildrenIds(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		java.util.List getChildren(com.tormera.modules.nlayout.identification.GraphElementId vertexId);

		com.tormera.modules.nlayout.graph.Edge getBindEdge(com.tormera.modules.nlayout.identification.GraphElementId childId);

		bool isLeaf(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

		bool isRoot(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

		/// <summary>
		/// The sibling and child lookups return ids rather than vertices.
		/// </summary>
		com.tormera.modules.nlayout.identification.GraphElementId getLeftBrotherId(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

		com.tormera.modules.nlayout.identification.GraphElementId getRightBrotherId(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

		com.tormera.modules.nlayout.identification.GraphElementId getRightMostChildId(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

		com.tormera.modules.nlayout.identification.GraphElementId getLeftMostChildId(com.tormera.modules.nlayout.identification.GraphElementId nodeId);

		bool isEmpty();

		/// <summary>
		/// getDepth has a whole-tree form and a form measured from a given local root id.
		/// </summary>
		int getDepth();

		int getDepth(com.tormera.modules.nlayout.identification.GraphElementId localRootId);

		/// <summary>
		/// Both removals take the id of a child node and return a bool.
		/// </summary>
		bool removeSubtreeWithNode(com.tormera.modules.nlayout.identification.GraphElementId removedChildId);

		bool removeSubtree(com.tormera.modules.nlayout.identification.GraphElementId removedChildId);
	}
}
