/*
 * Declares depth-first, breadth-first and topological traversals of a Graph. Each comes in two
 * forms: one returns a Traverse to iterate later, and the other takes a GraphApplicableFunction
 * and returns nothing. Depth-first and breadth-first start from a list of vertex ids, while
 * topological takes only the graph.
 */
namespace com.tormera.modules.nlayout.graph.structure
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface TraversalCenter
	{
        /// <summary>
        /// The bool order argument matches Traverse.POST_ORDER (true) and Traverse.PRE_ORDER
        /// (false).
        /// </summary>
        com.tormera.modules.nlayout.graph.structure.Traverse getDeepFirstTraversal(com.tormera.modules.nlayout.graph.Graph graph, java.util.List startVertexIds, bool order);

        void applyDeepFirstTraversal(com.tormera.modules.nlayout.graph.Graph graph, java.util.List startVertexIds, com.tormera.modules.nlayout.graph.structure.GraphApplicableFunction actor, bool order);

        com.tormera.modules.nlayout.graph.structure.Traverse getBreathFirstTraversal(com.tormera.modules.nlayout.graph.Graph graph, java.util.List startVertexIds);

        void applyBreathFirstTraversal(com.tormera.modules.nlayout.graph.Graph graph, java.util.List startVertexIds, com.tormera.modules.nlayout.graph.structure.GraphApplicableFunction actor);

        com.tormera.modules.nlayout.graph.structure.Traverse getTopologicalTraversal(com.tormera.modules.nlayout.graph.Graph graph);

        void applyTopologicalTraversal(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.structure.GraphApplicableFunction actor);
    }
}
