/*
 * Builds a default three-segment orthogonal route for an edge between two nodes that sit flush
 * against each other. The nodes must share one face and be aligned on the same lateral start. The
 * single method measures how the nodes' x and y extents overlap to pick the touching face. It then
 * fetches free attach points on both nodes and links them with a detour placed 25 units outside
 * the aligned side. Every case that doesn't fit yields null.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge
{
	
	using Vertex = com.tormera.modules.nlayout.graph.Vertex;
	using Edge = com.tormera.modules.nlayout.graph.Edge;
	using com.tormera.modules.nlayout.util;
	
	using com.tormera.modules.nlayout.geometry;
	
	using BoxInfo = com.tormera.modules.nlayout.geometry.BoxInfo;
	using LayoutAccess = com.tormera.modules.nlayout.LayoutAccess;


    /// <summary>
    /// Edge body for nodes that touch; it adds a route builder to the inherited simple body.
    /// </summary>
    public class ShortEdgeBody : SimpleEdgeBodyImpl
	{
        public ShortEdgeBody(Edge parentEdge, java.util.List bodyStructure)
            : base(parentEdge, bodyStructure)
		{
		}
		
        /// <summary>
        /// Returns a list of three segment objects, or null when the nodes are degenerate, not
        /// touching on exactly one face, or not aligned within DELTA.
        /// </summary>
        public virtual java.util.ArrayList calculateDefaultBodyForShortEdge(Edge edge)
		{
			bool HORIZONTAL = true;
			int DELTA = 1;

            Vertex sourceNode = (Vertex)edge.getStart();
            Vertex targetNode = (Vertex)edge.getEnd();
			
			// This check runs before any pooled objects are fetched, so the early return needs no
			// cleanup.
			if (sourceNode.getDescriptor().getWidth() <= DELTA || sourceNode.getDescriptor().getHeight() <= DELTA || targetNode.getDescriptor().getWidth() <= DELTA || targetNode.getDescriptor().getHeight() <= DELTA)
			{
				return null;
			}

            ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
            // Both segments are borrowed from the shared object manager and handed back in the
            // finally block, including on every null return inside the try.
            LineSegment horizontalIntersection = (LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(LineSegment)));
            // Overlap of the two x extents; a length above DELTA means the boxes lie one above the
            // other.
            LineSegment.getIntersectionTo(sourceNode.getDescriptor().getX(),
                                        sourceNode.getDescriptor().getX() + sourceNode.getDescriptor().getWidth(),
                                        targetNode.getDescriptor().getX(),
                                        targetNode.getDescriptor().getX() + targetNode.getDescriptor().getWidth(),
                                        horizontalIntersection);
            LineSegment verticalIntersection = (LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(LineSegment)));
            LineSegment.getIntersectionTo(sourceNode.getDescriptor().getY(),
                                        sourceNode.getDescriptor().getY() + sourceNode.getDescriptor().getHeight(),
                                        targetNode.getDescriptor().getY(),
                                        targetNode.getDescriptor().getY() + targetNode.getDescriptor().getHeight(),
                                        verticalIntersection);

            try
            {
                bool noHorizontalIntersection = horizontalIntersection == null || horizontalIntersection.getLength() <= DELTA;
                bool noVerticalIntersection = verticalIntersection == null || verticalIntersection.getLength() <= DELTA;

                // Exactly one axis must overlap. Overlapping on both axes means the boxes
                // intersect, and overlapping on neither means they are diagonal, so both cases
                // give null.
                if (! (noHorizontalIntersection ^ noVerticalIntersection))
                {
                    // both conditions fail or hold simultanuously renders a nullzero result
                    return null;
                }

                bool horizontalIntersectionPresent = !noHorizontalIntersection;
                // With x overlap the nodes are stacked, so their order is decided by y; otherwise
                // it is decided by x.
                bool sourceBeforeTarget = (horizontalIntersectionPresent == HORIZONTAL)
                ? sourceNode.getDescriptor().getY() < targetNode.getDescriptor().getY()
                : sourceNode.getDescriptor().getX() < targetNode.getDescriptor().getX();

                bool vertical = !sourceBeforeTarget;
                sbyte sourceBorder;
                int patternIndex = 6;
                int sourceLateration;
                int targetLateration;
                int sourceCoordinate;
                int targetCoordinate;

                // Lateration holds the aligned side, x or y. Coordinate holds the facing borders:
                // the source's far edge and the target's near edge when the source comes first.
                if (horizontalIntersectionPresent == HORIZONTAL)
                {
                    sourceBorder = 18;
                    sourceLateration = sourceNode.getDescriptor().getX();
                    targetLateration = targetNode.getDescriptor().getX();
                    if (sourceBeforeTarget)
                    {
                        sourceCoordinate = sourceNode.getDescriptor().getY() + sourceNode.getDescriptor().getHeight();
                        targetCoordinate = targetNode.getDescriptor().getY();
                    }
                    else
                    {
                        sourceCoordinate = sourceNode.getDescriptor().getY();
                        targetCoordinate = targetNode.getDescriptor().getY() + targetNode.getDescriptor().getHeight();
                    }
                }
                else
                {
                    sourceBorder = 12;
                    sourceLateration = sourceNode.getDescriptor().getY();
                    targetLateration = targetNode.getDescriptor().getY();
                    if (sourceBeforeTarget)
                    {
                        sourceCoordinate = sourceNode.getDescriptor().getX() + sourceNode.getDescriptor().getWidth();
                        targetCoordinate = targetNode.getDescriptor().getX();
                    }
                    else
                    {
                        sourceCoordinate = sourceNode.getDescriptor().getX();
                        targetCoordinate = targetNode.getDescriptor().getX() + targetNode.getDescriptor().getWidth();
                    }
                }

                // Example: a source at x 10, y 0, 50 by 20 and a target at x 10, y 20, 50 by 20
                // overlap on x and meet only at y 20. The laterations are 10 and 10 and the
                // coordinates 20 and 20, so the check passes.
                if ((System.Math.Abs(sourceLateration - targetLateration) > DELTA) || (System.Math.Abs(sourceCoordinate - targetCoordinate) > DELTA))
                {
                    return null;
                }

                java.util.ArrayList newSegmentsCollection = new java.util.ArrayList(3);

                java.awt.Point sourcePoint = OrthogonalEdgeRepresentationUtil.getNextFreeAttachPoint((Vertex)edge.getStart(), null, sourceCoordinate, sourceBorder, patternIndex, vertical);

                // The target gets the opposite orientation flag to the source, and the same border
                // code.
                java.awt.Point targetPoint = OrthogonalEdgeRepresentationUtil.getNextFreeAttachPoint((Vertex)edge.getEnd(), null, targetCoordinate, sourceBorder, patternIndex, vertical ^ HORIZONTAL);

                int intermediateDist = 25;
                // If both attach points lie on their faces, the subtracted distances are 0 and the
                // example gives min(10, 10) - 25 = -15. That is a detour line at x = -15, left of
                // both nodes.
                int tempLimes = System.Math.Min(sourceLateration - System.Math.Abs(sourceCoordinate - BoxInfo.getPointCoordinate(sourcePoint, horizontalIntersectionPresent ^ HORIZONTAL)), targetLateration - System.Math.Abs(targetCoordinate - BoxInfo.getPointCoordinate(targetPoint, horizontalIntersectionPresent ^ HORIZONTAL))) - intermediateDist;

                // Only the lateral coordinate is replaced, so each first and last segment stays
                // axis-parallel with its attach point.
                java.awt.Point sourcePoint2 = (horizontalIntersectionPresent != HORIZONTAL) ? new java.awt.Point(sourcePoint.x, tempLimes) : new java.awt.Point(tempLimes, sourcePoint.y);

                java.awt.Point targetPoint2 = (horizontalIntersectionPresent != HORIZONTAL) ? new java.awt.Point(targetPoint.x, tempLimes) : new java.awt.Point(tempLimes, targetPoint.y);

                newSegmentsCollection.add(new EdgeSegmentLineImpl(sourcePoint, sourcePoint2));
                // Copying the corner points gives each segment its own Point object, so moving one
                // segment's end won't drag its neighbour.
                newSegmentsCollection.add(new EdgeSegmentLineImpl(new java.awt.Point(sourcePoint2), targetPoint2));
                newSegmentsCollection.add(new EdgeSegmentLineImpl(new java.awt.Point(targetPoint2), targetPoint));

                return newSegmentsCollection;

            }
            finally
            {
                // Returns the borrowed segments to the pool whatever the outcome.
                objectManager.addObject(horizontalIntersection);
                objectManager.addObject(verticalIntersection);
            }
        }
	}
}
