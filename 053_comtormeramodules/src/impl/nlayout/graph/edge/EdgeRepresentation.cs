/*
 * Declares building and editing an edge's body: computing a default body, reporting its default
 * core segment count, bending a segment, moving a point, and quietly reducing the body.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge
{
	public interface EdgeRepresentation
    {
        void calculateDefaultBody( com.tormera.modules.nlayout.graph.Edge edge );
        int getDefaultCoreSegmentsAmount();

        bool bend( com.tormera.modules.nlayout.graph.Edge edge, java.awt.Point bendPoint, int segmentNo );

        bool movePoint( com.tormera.modules.nlayout.graph.Edge edge, java.awt.Point actionPoint, int movedElementNo );

        bool reduceBodyQuietly( com.tormera.modules.nlayout.graph.Edge edge, bool sceletonIsAlreadySeparated );
    }

}
