/*
 * Builds vertices in a parent graph from Vertex.Info descriptions, optionally validating them and
 * avoiding overlaps, and reads vertex location parameters. It also reports whether an element has
 * been updated.
 */
using com.tormera.modules.impl.nlayout;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.identification;

namespace com.tormera.modules.nlayout {
public interface VertexHelper {
    /**
     * Create a new Vertex from description
     */
    Vertex createVertexFromInfoAndValidtae(Graph parentGraph,
                                           Vertex.Info vertexInfo,
                                           bool avoidOverlapping,
                                           bool placeNullPositionedVertexWithoutOverlapping);

	/// <summary>
	/// Unlike the validating method above, this one takes no overlap flags.
	/// </summary>
	Vertex createVertexFromInfo(Graph parentGraph, Vertex.Info vertexInfo);

    Vertex scanVertexLocationParametersFromInfo(Graph parentGraph,
                                                Vertex.Info vertexInfo,
                                                bool avoidOverlapping);

	/// <summary>
	/// Takes no arguments, so any answer it gives comes from state held by the implementation.
	/// </summary>
	bool hasElementBeenUpdated();
}
}
