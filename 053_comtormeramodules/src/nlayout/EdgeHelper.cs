/*
 * Builds edges in a parent graph from Edge.Info descriptions, reads their location parameters
 * under reshape instructions, and validates a newly created edge.
 */
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.nlayout
{
	public interface EdgeHelper {
        /** Create a new Edge from description */
        Edge createEdgeFromInfo( Graph parentGraph,
                         Edge.Info edgeInfo );

        Edge scanEdgeLocationParametersFromInfo( Graph parentGraph,
                                         Edge.Info edgeInfo,
                                         ReshapeInstructions.Edge instructions,
                                         MutableBoolean causeUpdate );

        /// <summary>
        /// Takes the edge just created, and edgeCausedUpdate is a mutable flag the implementation
        /// can set.
        /// </summary>
        void validateEdge( Edge justCreatedEdge,
                   MutableBoolean edgeCausedUpdate );
	}
}
