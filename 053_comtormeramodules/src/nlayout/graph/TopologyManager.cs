/*
 * Answers connectivity questions about a graph: connected components in three forms, a spanning
 * forest, a spanning tree from a given root id, and a hierarchical spanning forest whose direction
 * a bool can invert.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface TopologyManager
	{
		java.util.List getConnectedComponents(com.tormera.modules.nlayout.graph.Graph graph);

		java.util.List getConnectedComponentsVertexContents(com.tormera.modules.nlayout.graph.Graph graph);

		java.util.List getConnectedComponentsRoots(com.tormera.modules.nlayout.graph.Graph graph);

		com.tormera.modules.nlayout.graph.Forest getSpanningTopologyForest(com.tormera.modules.nlayout.graph.Graph graph);

		com.tormera.modules.nlayout.graph.Tree getSpanningTree(com.tormera.modules.nlayout.graph.Graph graph,
			com.tormera.modules.nlayout.identification.GraphElementId rootId);

		com.tormera.modules.nlayout.graph.Forest getSpanningHierarchicalForest(com.tormera.modules.nlayout.graph.Graph graph,
			bool inverseHierarchy);
	}
}
