using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;

using com.tormera.modules.impl.nlayout;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.@event;

namespace com.tormera.modules.nlayout {
    /// <summary>
    /// Stateless layout helpers.
    /// </summary>
    public interface LayoutUtil {

        /**
         * Calculate the weight coefficient for the given edge and its actual description of itself.
         */
        double calculateWeightCoefficient(Edge.Info edgeInfo,
                                          com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelInfo);

        /**
         * The space is taked in account here.
         */
        Point findFreePlace(LayoutManager context, Rectangle rectToBePlaced);

        /**
         * Layout graph from scratch.<br>
         *
         * Initial topollogical sorting is invoked thrice.<br>
         * Initial Gate Computation is invoked once.<br>
         * Initial Path Searching is invoked once.<br>
         *
         * Sorting the arrays of node and edges by a heuristic<br>
         * with respect to selected portions of particular edges <nobr>-- which?</nobr><br>
         *
         * Rerouting edges:<br>
         *
         * 1. Place the edge on the outside of area.<br>
         * 2. Make sorting of the array of edges with respect<br>
         *    to summary lenths of the edge halves.<br>
         * 3. Do a certain iterations of Gate Compuitation and Path Searching.<br>
         *    It imitates the real process of growing the nets which route the edges<br>
         *    between the nodes that universe tells us to connect.<br>
         *
         * Optimize bends:<br>
         *
         * Use processEdges() method to do straightening of
         * each edge which is processed.<br>
         *
         * Attach call additional icons to a new node.<br>
         *
         * The line L is considered as the axis which partitions<br>
         * the area into two equal kinds. The nodes and edges are<br>
         * placed at this axis.
         */
        InfoStore layoutGraph(Graph graph,
                              int startX,
                              int stratY);

        /// <summary>
        /// Lays out a single edge between its start and end elements.
        /// </summary>
        Edge.Info layoutEdge(com.tormera.modules.nlayout.graph.Edge.Info info,
                             GraphElement.Info start,
                             GraphElement.Info end,
                             BodyPredictionRequest request);
	}
}
