/*
 * Builds and edits the segment chains of orthogonal edges: default routing, bending a segment,
 * dragging the joint between two segments, and trimming the result. Edits end in
 * reduceBodyQuietly, which snaps segments into a connected axis-aligned chain, merges neighbours
 * of equal orientation, clips the chain at the end vertices' boxes and cuts out loops. Where a
 * helper path is needed, a zero-size or thin dummy vertex is added to the graph, a dummy edge
 * computes its default body, its points are copied, and the vertex is removed again with
 * deleteStar. Routes that borrow the static dummy vertex and edge must end with cleanToPools
 * before the next borrowing. Temporary lists, points and line segments come from the shared
 * ObjectManager and are handed back to it when done.
 */
using System;

namespace com.tormera.modules.impl.nlayout.graph.edge {
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/impl/nlayout/graph/edge/EdgeRepresentation;")]
	public class OrthogonalEdgeRepresentationUtil : EdgeRepresentation {
		/// <summary>
		/// Builds a default body for edge. When bool constraint 1 is set, it first tries to route
		/// the edge into the last segment of another edge ending at the same vertex. If the
		/// constraint is off or no partner is found, the attacher from
		/// EdgesUtil.getEdgeAttacher(false) computes the body instead. A null edge is ignored.
		/// </summary>
		public virtual void calculateDefaultBody(com.tormera.modules.nlayout.graph.Edge edge) {
			OrthogonalEdgeRepresentationUtil thisLocal = this;
			if (edge == null) {
				return ;
			}
			bool attached = false;
			if (edge.getDescriptor().getConstraints().getBoolConstraint(1)) {
				attached = thisLocal.calculateBodyWithEndAttachToIncomingEdge(edge);
			}
			if (!attached) {
				com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.getEdgeAttacher(false).attach(edge);
			}
		}
		
		/// <summary>
		/// Inserts a bend at bendPoint into segment segmentNo and returns whether the body was
		/// edited. Null inputs, a negative number, an empty body, a missing or invalid segment or
		/// an edge without a parent graph return false. A segment that is neither vertical nor
		/// horizontal is not bent: the whole body is recomputed and true is returned without
		/// reduction.
		/// </summary>
		public virtual bool bend(com.tormera.modules.nlayout.graph.Edge edge, java.awt.Point bendPoint, int segmentNo) {
			OrthogonalEdgeRepresentationUtil thisLocal = this;
			if (edge == null || bendPoint == null || segmentNo < 0) {
				return false;
			}
			com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = edge.getBody();
			if (body == null || body.isEmpty()) {
				return false;
			}
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine trackedSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getSegmentWithNo(segmentNo);
			if (trackedSegment == null || !(trackedSegment.isValid())) {
				return false;
			}
			com.tormera.modules.nlayout.graph.Graph parentGraph = edge.getParentGraph();
			if (parentGraph == null) {
				return false;
			}
			if (!trackedSegment.isVertical() && !trackedSegment.isHorizontal()) {
				edge.getBody().calculateDefaultBody();
				return true;
			}
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine firstSegment = body.getFirstCoreSegment();
			// The first core segment is rebuilt by routing: a default path from the start vertex
			// to a zero-size dummy vertex at bendPoint is computed, and its segments are spliced
			// in at segmentNo next to a new segment from bendPoint to p.
			if (trackedSegment.Equals(firstSegment)) {
				// p is where the bend meets the tracked line: bendPoint's x with the out point's y
				// for a horizontal segment, bendPoint's y with the out point's x for a vertical
				// one.
				java.awt.Point p = (!trackedSegment.isVertical())?new java.awt.Point(bendPoint.x, trackedSegment.getOutPoint().y):new java.awt.Point(trackedSegment.getOutPoint().x, bendPoint.y);
				trackedSegment.setOutPoint((java.awt.Point)null);
				com.tormera.modules.nlayout.graph.Vertex dummyVertex = getDummyVertex();
				dummyVertex.getDescriptor().setPosition(bendPoint.x, bendPoint.y);
				dummyVertex.getDescriptor().setSize(0, 0);
				parentGraph.addDummyVertex(dummyVertex);
				com.tormera.modules.impl.nlayout.graph.EdgeImpl edgeTemplate = getDummyEdge();
				new com.tormera.modules.impl.nlayout.graph.EdgeImpl((com.tormera.modules.nlayout.identification.GraphElementId)null, edge.getStart(), dummyVertex, (com.tormera.modules.nlayout.graph.Edge.Constraints)edge.getDescriptor().getConstraints().getCopy(), (java.util.List)null);
				// The shared dummy edge is wired from the edge's start to the dummy vertex and
				// given the edge's constraints before it computes its body.
				edgeTemplate.setStart(edge.getStart());
				edgeTemplate.setEnd(dummyVertex);
				edgeTemplate.getDescriptor().getConstraints().readFrom(edge.getDescriptor().getConstraints());
				parentGraph.addDummyEdge(edgeTemplate);
				edgeTemplate.getBody().calculateDefaultBody();
				trackedSegment.setOutPoint(p);
				body.addSegment(segmentNo, (com.tormera.modules.nlayout.graph.edge.EdgeSegment)new com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentLineImpl(new java.awt.Point(bendPoint), new java.awt.Point(p)));
				// Each segment of the dummy route is inserted at successive positions from
				// segmentNo onward, so the route keeps its order.
				java.util.Iterator iter = edgeTemplate.getBody().segments(true);
				for (int i = segmentNo; iter.hasNext(); ) {
					body.addSegment(i++, (com.tormera.modules.nlayout.graph.edge.EdgeSegment)iter.next());
				}
				// Removing the dummy vertex with its incident edges and resetting the shared
				// dummies must happen before getDummyVertex or getDummyEdge is used again.
				parentGraph.deleteStar(dummyVertex.getId(), null);
				thisLocal.cleanToPools();
			}
			else {
				// Any other segment gets a jog in place: two new segments through bendPoint, with
				// the tracked segment shortened to start at secondPoint. Example: a vertical
				// segment (10,0) to (10,100) bent at (30,50) gives firstPoint (30,0) and
				// secondPoint (10,50), so the chain runs through (30,0), (30,50), (10,50) and
				// (10,100).
				java.awt.Point outPoint = trackedSegment.getOutPoint();
				java.awt.Point firstPoint;
				java.awt.Point secondPoint;
				if (trackedSegment.isVertical()) {
					firstPoint = new java.awt.Point(bendPoint.x, outPoint.y);
					secondPoint = new java.awt.Point(outPoint.x, bendPoint.y);
				}
				else {
					firstPoint = new java.awt.Point(outPoint.x, bendPoint.y);
					secondPoint = new java.awt.Point(bendPoint.x, outPoint.y);
				}
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment1 = new com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentLineImpl(firstPoint, new java.awt.Point(bendPoint));
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment2 = new com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentLineImpl(new java.awt.Point(bendPoint), secondPoint);
				trackedSegment.setOutPoint(secondPoint);
				// Inserting segment2 first and then segment1 at the same index leaves segment1
				// ahead of segment2 when addSegment shifts later segments.
				body.addSegment(segmentNo, (com.tormera.modules.nlayout.graph.edge.EdgeSegment)segment2);
				body.addSegment(segmentNo, (com.tormera.modules.nlayout.graph.edge.EdgeSegment)segment1);
				// The nearest earlier type 5 segment is stretched to end at firstPoint so the
				// chain stays connected to the jog; with segmentNo 0 there is nothing to adjust.
				if (segmentNo > 0) {
					for (int i = segmentNo - 1; i >= 0; i--) {
						com.tormera.modules.nlayout.graph.edge.EdgeSegment aSegment = body.getSegmentWithNo(i);
						if (aSegment.getType() == 5) {
							((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)aSegment).setInPoint(firstPoint);
							break;
						}
					}
				}
			}
			// false: reduction saves the template and separates the skeleton itself.
			reduceBodyQuietly(edge, false);
			return true;
		}
		
		/// <summary>
		/// Null-safe: a null segment counts as neither vertical nor horizontal, here and in
		/// segmentIsHorizontal.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static bool segmentIsVertical(com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine lineSegment) {
			return (lineSegment != null && lineSegment.isVertical());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static bool segmentIsHorizontal(com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine lineSegment) {
			return (lineSegment != null && lineSegment.isHorizontal());
		}
		
		/// <summary>
		/// Moves the joint between segment movedElementNo - 1 and segment movedElementNo to
		/// actionPoint and returns whether anything changed. If only one of the two exists and is
		/// valid, just its end is moved and the method returns at once, without neighbour repair or
		/// reduction; if neither exists it returns false.
		/// </summary>
		public virtual bool movePoint(com.tormera.modules.nlayout.graph.Edge edge, java.awt.Point actionPoint, int movedElementNo) {
			OrthogonalEdgeRepresentationUtil thisLocal = this;
			if ((edge == null || edge.getBody().isEmpty()) || actionPoint == null || movedElementNo < 0) {
				return false;
			}
			com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = edge.getBody();
			// The segments two before and one after the joint are the neighbours whose ends must
			// follow the two moved segments.
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine prevCoreSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getSegmentWithNo(movedElementNo - 2);
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine firstSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getSegmentWithNo(movedElementNo - 1);
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine lastSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getSegmentWithNo(movedElementNo);
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine nextCoreSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getSegmentWithNo(movedElementNo + 1);
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine firstCoreSegment = body.getFirstCoreSegment();
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine lastCoreSegment = body.getLastCoreSegment();
			bool startIsEmpty = ((firstSegment == null || !(firstSegment.isValid())))?true:false;
			bool endIsEmpty = ((lastSegment == null || !(lastSegment.isValid())))?true:false;
			if (startIsEmpty && endIsEmpty) {
				return false;
			}
			if (!startIsEmpty && endIsEmpty) {
				firstSegment.setInPoint(actionPoint.x, actionPoint.y);
				return true;
			}
			if (startIsEmpty && !endIsEmpty) {
				lastSegment.setOutPoint(actionPoint.x, actionPoint.y);
				return true;
			}
			// To keep both moved segments axis-aligned, the far end of each moves with the joint:
			// a vertical segment takes actionPoint's x, a horizontal one its y. Example: a
			// vertical firstSegment (10,0) to (10,50) with the joint moved to (20,60) ends up
			// (20,0) to (20,60).
			java.awt.Point point = firstSegment.getOutPoint();
			if (firstSegment.isVertical()) {
				point.x = actionPoint.x;
			}
			else {
				if (firstSegment.isHorizontal()) {
					point.y = actionPoint.y;
				}
			}
			firstSegment.setInPoint(actionPoint);
			java.awt.Point point2 = lastSegment.getInPoint();
			if (lastSegment.isVertical()) {
				point2.x = actionPoint.x;
			}
			else {
				if (lastSegment.isHorizontal()) {
					point2.y = actionPoint.y;
				}
			}
			lastSegment.setOutPoint(actionPoint);
			// When the earlier neighbour is missing or is the first core segment, the start is
			// repaired: an unattached start segment is regrown by updateCardinality, otherwise the
			// neighbour's in point is copied from firstSegment's new out point. A neighbour deeper
			// in the chain is simply reconnected.
			if ((prevCoreSegment == null || prevCoreSegment.Equals(firstCoreSegment))) {
				if (!edge.getBody().startSegmentIsAttached(body)) {
					thisLocal.updateCardinality(edge, true);
				}
				else {
					if (prevCoreSegment != null) {
						prevCoreSegment.getInPoint().x = firstSegment.getOutPoint().x;
						prevCoreSegment.getInPoint().y = firstSegment.getOutPoint().y;
					}
				}
			}
			else {
				prevCoreSegment.setInPoint(firstSegment.getOutPoint());
			}
			// Same repair on the end side, using lastSegment's new in point.
			if ((nextCoreSegment == null || nextCoreSegment.Equals(lastCoreSegment))) {
				if (!edge.getBody().endSegmentIsAttached(body)) {
					thisLocal.updateCardinality(edge, false);
				}
				else {
					if (nextCoreSegment != null) {
						nextCoreSegment.getOutPoint().x = lastSegment.getInPoint().x;
						nextCoreSegment.getOutPoint().y = lastSegment.getInPoint().y;
					}
				}
			}
			else {
				nextCoreSegment.setOutPoint(lastSegment.getInPoint());
			}
			// true: the skeleton counts as already separated, so reduction neither saves nor
			// restores the template.
			reduceBodyQuietly(edge, true);
			return true;
		}
		
		/// <summary>
		/// Regrows the start or end part of edge's body by default routing. A fresh zero-size
		/// vertex is placed at the first core segment's in point (atStart) or the last core
		/// segment's out point, and a fresh edge with copied constraints runs between it and the
		/// real end vertex. Its body is merged with replenish, at position 0 for the start or
		/// appended for the end, then the vertex and its edges are removed. The edge must have a
		/// parent graph.
		/// </summary>
		private void updateCardinality(com.tormera.modules.nlayout.graph.Edge edge, bool atStart) {
			com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = edge.getBody();
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine coreSegment = ((!atStart)?body.getLastCoreSegment():body.getFirstCoreSegment());
			java.awt.Point attachPoint = ((!atStart)?coreSegment.getOutPoint():coreSegment.getInPoint());
			com.tormera.modules.nlayout.graph.Graph parentGraph = edge.getParentGraph();
			com.tormera.modules.nlayout.graph.Vertex additionalVertex = new com.tormera.modules.impl.nlayout.graph.VertexImpl((com.tormera.modules.nlayout.identification.GraphElementId)null, new java.awt.Point(attachPoint), new java.awt.Dimension(0, 0));
			parentGraph.addDummyVertex(additionalVertex);
			com.tormera.modules.nlayout.graph.Edge additionalEdge = new com.tormera.modules.impl.nlayout.graph.EdgeImpl((com.tormera.modules.nlayout.identification.GraphElementId)null, ((!atStart)?additionalVertex:edge.getStart()), ((!atStart)?edge.getEnd():additionalVertex), (com.tormera.modules.nlayout.graph.Edge.Constraints)edge.getDescriptor().getConstraints().getCopy(), (java.util.List)null);
			parentGraph.addDummyEdge(additionalEdge);
			additionalEdge.getBody().calculateDefaultBody();
			if (atStart) {
				edge.getBody().replenish(0, additionalEdge.getBody());
			}
			else {
				edge.getBody().replenish(additionalEdge.getBody());
			}
			parentGraph.deleteStar(additionalVertex.getId(), null);
		}
		
		/// <summary>
		/// Fixed at one core segment for this representation.
		/// </summary>
		public virtual int getDefaultCoreSegmentsAmount() {
			return 1;
		}
		
		/// <summary>
		/// Simplifies edge's body in place and returns true only if a loop between two segments was
		/// cut out. In order it snaps the chain, saves the template and separates the skeleton
		/// unless sceletonIsSeparated, merges neighbours of equal orientation, rescans until a full
		/// pass makes no change, and restores the template. A null or empty body returns false.
		/// </summary>
		public virtual bool reduceBodyQuietly(com.tormera.modules.nlayout.graph.Edge edge, bool sceletonIsSeparated) {
			OrthogonalEdgeRepresentationUtil thisLocal = this;
			if (edge == null || edge.getBody().isEmpty()) {
				return false;
			}
			thisLocal.checkClosePointsForRemoval(edge);
			com.tormera.modules.impl.nlayout.graph.edge.CompoundLinearEdgeAttacher attacher = com.tormera.modules.impl.nlayout.graph.edge.CompoundLinearEdgeAttacher.getInstance();
			bool cStartIsCovered = attacher.isCoveredCompletely(edge, true);
			// For a loop both ends sit on the same vertex, so the start result is reused.
			bool cEndIsCovered = ((!edge.isLoop())?attacher.isCoveredCompletely(edge, false):cStartIsCovered);
			com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = edge.getBody();
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.util.List cardinaliites = null;
			// The template taken before separation is put back by completeBody after reduction;
			// with sceletonIsSeparated true nothing is saved or restored.
			if (!sceletonIsSeparated) {
				cardinaliites = body.getTemplateTo((java.util.List)objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList))));
				body.separateSceleton();
			}
			thisLocal.removeEmptyHorizontalSegments(body);
			bool result = false;
			com.tormera.modules.nlayout.graph.Shape sbox = com.tormera.modules.impl.nlayout.graph.edge.EdgeRepresentationAuxiliaryUtils.getVertexBox(edge.getStart(), edge.startIsVertex());
			com.tormera.modules.nlayout.graph.Shape tbox = com.tormera.modules.impl.nlayout.graph.edge.EdgeRepresentationAuxiliaryUtils.getVertexBox(edge.getEnd(), edge.endIsVertex());
			// Pooled LineSegment used as an index range for removeSegments; the finally block
			// returns it.
			com.tormera.modules.nlayout.geometry.LineSegment indexSegment = (com.tormera.modules.nlayout.geometry.LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			try {
				// Every removal shifts indices, so each change breaks out and the scan restarts
				// from segment 0 until a pass finds nothing.
				for (bool foundIntersection = true; foundIntersection; ) {
					foundIntersection = false;
					for (int i = 0; i < body.getSegmentsAmount(); i++) {
						com.tormera.modules.nlayout.graph.edge.EdgeSegment esegment = body.getSegmentWithNo(i);
						if ((esegment == null || !(esegment.isValid()) || esegment.getType() != 5)) {
							continue;
						}
						com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine iSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)esegment;
						// A zero-length segment is dropped unless it is the only segment left.
						if (com.tormera.modules.impl.nlayout.graph.edge.LinearEdgeRepresentationUtil.segmentIsEmpty(iSegment) && body.getSegmentsAmount() != 1) {
							indexSegment.setBounds(i, i);
							body.removeSegments(indexSegment, 5);
							foundIntersection = true;
							break;
						}
						// If the end is not covered and the segment crosses the end vertex's box,
						// it is cut at the crossing and all later segments are dropped, so the
						// route stops at the box.
						java.awt.Point inPoint = (!cEndIsCovered)?attacher.getIntersection(tbox, iSegment, true):null;
						if (inPoint != null) {
							iSegment.setInPoint(inPoint);
							indexSegment.setBounds(i + 1, body.getSegmentsAmount() - 1);
							body.removeSegments(indexSegment, 5);
							foundIntersection = true;
							break;
						}
						// Likewise for the start box: the segment begins at the crossing and all
						// earlier segments are dropped.
						inPoint = (!cStartIsCovered)?attacher.getIntersection(sbox, iSegment, false):null;
						if (inPoint != null) {
							iSegment.setOutPoint(inPoint);
							indexSegment.setBounds(i - 1, 0f);
							body.removeSegments(indexSegment, 5);
							foundIntersection = true;
							break;
						}
						// Searches later segments from the last backwards, so the farthest one
						// crossing segment i wins; both are trimmed to the crossing and everything
						// between them is removed. Example: if segments 1 and 4 cross, segments 2
						// and 3 go.
						for (int j = body.getSegmentsAmount() - 1; j > i; j--) {
							esegment = body.getSegmentWithNo(j);
							if ((esegment == null || !(esegment.isValid()) || esegment.getType() != 5)) {
								continue;
							}
							com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine jSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)esegment;
							java.awt.Point p = com.tormera.modules.impl.nlayout.graph.edge.EdgeRepresentationAuxiliaryUtils.getEdgeSegmentIntersectionUtil(iSegment, jSegment, i, j);
							if (p == null) {
								continue;
							}
							iSegment.setInPoint(p);
							jSegment.setOutPoint(p);
							indexSegment.setBounds(j - 1, i + 1);
							body.removeSegments(indexSegment, 5);
							foundIntersection = true;
							break;
						}
						// Only this cut sets result; the earlier removals restart the scan through
						// their own break and leave result unchanged.
						if (foundIntersection) {
							result = true;
							break;
						}
					}
				}
				body = edge.getBody();
				if (cardinaliites != null) {
					body.completeBody(cardinaliites);
				}
				return result;
			}
			finally {
				objectManager.addObject(indexSegment);
				objectManager.addObject(cardinaliites);
			}
		}
		
		/// <summary>
		/// Makes the chain of valid type 5 segments connected and axis-aligned. Each segment's out
		/// point is set to the previous one's in point; a segment that is then diagonal gets its in
		/// point moved onto the axis of the smaller offset. Example: out (0,0), in (3,40) gives dx
		/// 3 &lt; dy 40, so in becomes (0,40) and the next segment starts there.
		/// </summary>
		private void checkClosePointsForRemoval(com.tormera.modules.nlayout.graph.Edge edge) {
			java.util.Iterator iter = edge.getBody().segments(true);
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine prevSegment = null;
			while (iter.hasNext()) {
				com.tormera.modules.nlayout.graph.edge.EdgeSegment anotherSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegment)iter.next();
				if (anotherSegment.getType() != 5) {
					continue;
				}
				if (!anotherSegment.isValid()) {
					continue;
				}
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine aSegment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)anotherSegment;
				if (prevSegment != null) {
					aSegment.getOutPoint().x = prevSegment.getInPoint().x;
					aSegment.getOutPoint().y = prevSegment.getInPoint().y;
				}
				int dx = System.Math.Abs(aSegment.getOutPoint().x - aSegment.getInPoint().x);
				int dy = System.Math.Abs(aSegment.getOutPoint().y - aSegment.getInPoint().y);
				if ((dx != 0 && dy != 0)) {
					if (dx < dy) {
						aSegment.getInPoint().x = aSegment.getOutPoint().x;
					}
					else {
						aSegment.getInPoint().y = aSegment.getOutPoint().y;
					}
				}
				prevSegment = aSegment;
			}
		}
		
		/// <summary>
		/// Merges consecutive type 5 segments of the same orientation: the earlier one is extended
		/// to the later one's in point and the later one removed. Segments for which the vertical
		/// and horizontal checks agree are skipped without resetting the previous segment, so two
		/// vertical segments around such a segment still merge. After each removal the list is
		/// rebuilt and scanned again.
		/// </summary>
		private void removeEmptyHorizontalSegments(com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody edgeBody) {
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.util.List list = (java.util.List)objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			bool wasChanges = true;
			while (wasChanges) {
				wasChanges = false;
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine prevSegment = null;
				bool prevIsVertical = false;
				list.clear();
				com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(list, edgeBody.segments(true));
				for (int i = 0; i < list.size(); i++) {
					com.tormera.modules.nlayout.graph.edge.EdgeSegment segment = (com.tormera.modules.nlayout.graph.edge.EdgeSegment)list.get(i);
					if (segment.getType() != 5) {
						continue;
					}
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine line = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)segment;
					bool isVertical = OrthogonalEdgeRepresentationUtil.segmentIsVertical(line);
					bool isHorizontal = OrthogonalEdgeRepresentationUtil.segmentIsHorizontal(line);
					if ((isVertical == isHorizontal)) {
						continue;
					}
					bool currIsVertical = isVertical;
					if ((prevSegment != null && prevIsVertical == currIsVertical)) {
						prevSegment.setInPoint(line.getInPoint());
						// removeSegment(i) relies on the list order matching the body's segment
						// numbers, since both come from segments(true).
						edgeBody.removeSegment(i);
						wasChanges = true;
						break;
					}
					prevSegment = line;
					prevIsVertical = currIsVertical;
				}
			}
			objectManager.addObject(list);
		}
		
		/// <summary>
		/// Returns the shared dummy vertex and edge to a blank state after a borrowing: ids
		/// cleared, constraints reset, edge body reset, parents detached. Constraint 64 is set
		/// false again after the reset to match how getDummyEdge creates the edge. Both dummies
		/// must already exist when this runs.
		/// </summary>
		private void cleanToPools() {
			dummyVertexInUse.getDescriptor().setId(null);
			dummyVertexInUse.getDescriptor().getConstraints().resetDefault();
			dummyVertexInUse.setParent(null);
			dummyEdgeInUse.getDescriptor().setId(null);
			com.tormera.modules.nlayout.graph.Edge.Constraints constraints = dummyEdgeInUse.getDescriptor().getConstraints();
			constraints.resetDefault();
			((com.tormera.modules.nlayout.util.ConstraintSet)constraints).setConstraint(64, false);
			dummyEdgeInUse.getBody().reset(null);
			dummyEdgeInUse.setParent((com.tormera.modules.nlayout.graph.Vertex)null);
		}
		
		/// <summary>
		/// Tries to route edge into the last core segment of another edge ending at the same
		/// target, returning false when there is no partner. The partner needs bool constraint 1,
		/// must end at target, and needs a valid last core segment and an attached end segment; the
		/// first match in incidence order is used. The new body runs from the start vertex along a
		/// helper route to a joining point on the partner's last segment, then to that segment's in
		/// point.
		/// </summary>
		private bool calculateBodyWithEndAttachToIncomingEdge(com.tormera.modules.nlayout.graph.Edge edge) {
			OrthogonalEdgeRepresentationUtil thisLocal = this;
			// Both ends are cast to Vertex, so edge must join two vertices here.
			com.tormera.modules.nlayout.graph.Vertex target = (com.tormera.modules.nlayout.graph.Vertex)edge.getEnd();
			com.tormera.modules.nlayout.graph.Graph parentGraph = target.getParentGraph();
			if (parentGraph == null) {
				return false;
			}
			java.util.List incidents = parentGraph.getIncidentEdges(target.getId());
			// Edge itself is among the incidents, so at least two are needed for a partner.
			if (incidents.size() <= 1) {
				return false;
			}
			int coreSegmentsAmount = 0;
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segmentToAttach = null;
			for (int i = 0; i < incidents.size(); i++) {
				com.tormera.modules.nlayout.graph.Edge anEdge = (com.tormera.modules.nlayout.graph.Edge)incidents.get(i);
				if ((anEdge.getId().Equals(edge.getId()))) {
					continue;
				}
				com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = anEdge.getBody();
				if (anEdge.getDescriptor().getConstraints().getBoolConstraint(1) && target.getId().Equals(anEdge.getEnd().getId())) {
					segmentToAttach = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getLastCoreSegment();
					if (segmentToAttach == null || segmentToAttach.isValid() == false) {
						segmentToAttach = null;
					}
					else {
						if (body.endSegmentIsAttached(null) == false) {
							segmentToAttach = null;
						}
						else {
							coreSegmentsAmount = body.getCoreSegmentsAmount();
							break;
						}
					}
				}
			}
			if (segmentToAttach == null) {
				return false;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Point cardinalityPoint = (java.awt.Point)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)));
			// The joining point is the partner's last segment's out point when it has more than
			// two core segments, else that segment's midpoint.
			if (coreSegmentsAmount > 2) {
				cardinalityPoint.x = segmentToAttach.getOutPoint().x;
				cardinalityPoint.y = segmentToAttach.getOutPoint().y;
			}
			else {
				com.tormera.modules.nlayout.geometry.GraphicalUtil.centerTo(segmentToAttach.getOutPoint(), segmentToAttach.getInPoint(), cardinalityPoint);
			}
			// Intervals each vertex covers on each axis, from its position and size.
			com.tormera.modules.nlayout.geometry.LineSegment startX = (com.tormera.modules.nlayout.geometry.LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			com.tormera.modules.nlayout.geometry.LineSegment startY = (com.tormera.modules.nlayout.geometry.LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			com.tormera.modules.nlayout.graph.Vertex.Descriptor startDescriptor = ((com.tormera.modules.nlayout.graph.Vertex)edge.getStart()).getDescriptor();
			startX.setBounds(startDescriptor.getX(), startDescriptor.getX() + startDescriptor.getWidth());
			startY.setBounds(startDescriptor.getY(), startDescriptor.getY() + startDescriptor.getHeight());
			com.tormera.modules.nlayout.geometry.LineSegment endX = (com.tormera.modules.nlayout.geometry.LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			com.tormera.modules.nlayout.geometry.LineSegment endY = (com.tormera.modules.nlayout.geometry.LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			com.tormera.modules.nlayout.graph.Vertex.Descriptor endDescriptor = target.getDescriptor();
			endX.setBounds(endDescriptor.getX(), endDescriptor.getX() + endDescriptor.getWidth());
			endY.setBounds(endDescriptor.getY(), endDescriptor.getY() + endDescriptor.getHeight());
			try {
				java.util.List points;
				// For a vertical partner segment the intervals go in as given; otherwise the X and
				// Y roles are swapped so getStraightPoints handles both cases alike.
				if (segmentToAttach.isVertical()) {
					points = thisLocal.getStraightPoints(cardinalityPoint, true, startX, startY, endX, endY, edge);
				}
				else {
					points = thisLocal.getStraightPoints(cardinalityPoint, false, startY, startX, endY, endX, edge);
				}
				points.add(cardinalityPoint);
				com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = edge.getBody();
				java.util.Iterator iter = body.coreSegments(true);
				java.util.List segments = (java.util.List)objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
				// Each point becomes the out point of a segment whose in point is the next point,
				// or the partner's in point for the last one; existing core segments are reused in
				// order and new ones made only when more are needed.
				for (int i = 0; i < points.size(); i++) {
					java.awt.Point p = (java.awt.Point)points.get(i);
					java.awt.Point outPoint = ((i < points.size() - 1)?(java.awt.Point)points.get(i + 1):segmentToAttach.getInPoint());
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment = null;
					if (iter.hasNext()) {
						segment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)iter.next();
					}
					else {
						segment = new com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentLineImpl();
					}
					segment.setOutPoint(p);
					segment.setInPoint(outPoint);
					segments.add(segment);
				}
				body.reset(segments);
				// The point list, its points and the segment list go back to the pool after reset.
				objectManager.addAllObjects(points.iterator());
				objectManager.addObject(points);
				objectManager.addObject(segments);
				return true;
			}
			finally {
				objectManager.addObject(startX);
				objectManager.addObject(startY);
				objectManager.addObject(endX);
				objectManager.addObject(endY);
			}
		}
		
		/// <summary>
		/// Produces the route points from the start vertex up to attachPoint, using the shared
		/// dummy vertex and edge as a routing helper. attachPointOnOrt is attachPoint's coordinate
		/// picked by !inX and is tested against startY and endY. Cases: the start vertex spans that
		/// coordinate; both vertices lie to one side of it while overlapping on the other axis; or
		/// neither. The dummy is deleted and the dummies cleaned before returning.
		/// </summary>
		private java.util.List getStraightPoints(java.awt.Point attachPoint, bool inX, com.tormera.modules.nlayout.geometry.LineSegment startX, com.tormera.modules.nlayout.geometry.LineSegment startY, com.tormera.modules.nlayout.geometry.LineSegment endX, com.tormera.modules.nlayout.geometry.LineSegment endY, com.tormera.modules.nlayout.graph.Edge edge) {
			bool xiLocal = true;
			OrthogonalEdgeRepresentationUtil thisLocal = this;
			com.tormera.modules.nlayout.graph.Graph parentGraph = edge.getParentGraph();
			int attachPointOnOrt = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(attachPoint, (!inX));
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.util.List points = (java.util.List)objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			com.tormera.modules.nlayout.graph.Vertex startVertex = (com.tormera.modules.nlayout.graph.Vertex)edge.getStart();
			com.tormera.modules.nlayout.graph.Vertex.Descriptor startVertexDescriptor = startVertex.getDescriptor();
			com.tormera.modules.nlayout.graph.Vertex additionalVertex = getDummyVertex();
			com.tormera.modules.impl.nlayout.graph.EdgeImpl additionalEdge = getDummyEdge();
			com.tormera.modules.nlayout.graph.Vertex.Descriptor additionalVertexDescriptor = additionalVertex.getDescriptor();
			// The start vertex spans the coordinate: route to a zero-size dummy at attachPoint,
			// leaving out the final in point because the caller appends attachPoint itself.
			if (startY.segmentContainsPoint((float)attachPointOnOrt)) {
				additionalVertexDescriptor.setPosition(attachPoint);
				additionalVertexDescriptor.setSize(0, 0);
				parentGraph.addDummyVertex(additionalVertex);
				thisLocal.addDummyEdgePointsTo(additionalEdge, startVertex, additionalVertex, parentGraph, points, false);
			}
			else {
				// Both distances have the same nonzero sign, so the coordinate lies beyond both
				// vertices, and they overlap on the other axis: the route detours past the side of
				// their combined span with the smaller overhang, by twice the overlap length
				// capped at 42.
				if (((com.tormera.modules.nlayout.geometry.GraphicalUtil.sign(endY.getDistance((float)attachPointOnOrt)) * com.tormera.modules.nlayout.geometry.GraphicalUtil.sign(startY.getDistance((float)attachPointOnOrt))) > 0 && startX.intersects(endX))) {
					com.tormera.modules.nlayout.geometry.LineSegment xIntersection = com.tormera.modules.nlayout.geometry.LineSegment.getIntersectionTo(startX, endX, (com.tormera.modules.nlayout.geometry.LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment))));
					float maxStart = java.lang.Math.max(startX.getMax(), endX.getMax());
					float minStart = java.lang.Math.min(startX.getMin(), endX.getMin());
					bool lOrGap = (xIntersection.getMin() - minStart < maxStart - xIntersection.getMax())?true:false;
					float longSegmentIndent = java.lang.Math.min(xIntersection.getLength(), 42f);
					objectManager.addObject(xIntersection);
					xIntersection = null;
					// Example: startX 0..100 and endX 50..200 overlap in 50..100, length 50, so
					// the indent is 42; the overhang below is 50 and above 100, so lOrGap is true
					// and extent is 0 - 84 = -84.
					int extent = com.ms.vjsharp.util.Utilities.floatToInt((!lOrGap)?maxStart + longSegmentIndent * 2f:minStart - longSegmentIndent * 2f);
					int additionalWOrH = 18;
					int verticesSizeOnRes = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(startVertexDescriptor.getWidth(), startVertexDescriptor.getHeight(), (!inX));
					int verticesPositionOnOrt = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(startVertexDescriptor.getX(), startVertexDescriptor.getY(), (!inX));
					// The 18-wide dummy ends at extent on the min side (-102 to -84 in the
					// example) or starts at it on the max side, taking the start vertex's position
					// and size on the other axis.
					int additionalVertexPosition = extent - ((!lOrGap)?0:additionalWOrH);
					additionalVertexDescriptor.setPosition(com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(additionalVertexPosition, verticesPositionOnOrt, (inX)), com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(additionalVertexPosition, verticesPositionOnOrt, (inX) ^ xiLocal));
					additionalVertexDescriptor.setSize(com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(additionalWOrH, verticesSizeOnRes, (inX)), com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(additionalWOrH, verticesSizeOnRes, (inX) ^ xiLocal));
					parentGraph.addDummyVertex(additionalVertex);
					thisLocal.addDummyEdgePointsTo(additionalEdge, startVertex, additionalVertex, parentGraph, points, true);
					// A last point at extent, level with attachPointOnOrt, carries the route from
					// the detour across to the attach line.
					java.awt.Point forwardedPoint = (java.awt.Point)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)));
					com.tormera.modules.nlayout.geometry.BoxInfo.setPointCoordinate(forwardedPoint, extent, (inX));
					com.tormera.modules.nlayout.geometry.BoxInfo.setPointCoordinate(forwardedPoint, attachPointOnOrt, (inX) ^ xiLocal);
					points.add(forwardedPoint);
				}
				else {
					// Otherwise an 18-thick dummy band touches the attach coordinate from the side
					// away from the start vertex's position and matches the start vertex on the
					// other axis; the route keeps its final in point.
					int additionalWOrH = 18;
					int verticesSizeOnRes = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(startVertexDescriptor.getWidth(), startVertexDescriptor.getHeight(), (inX));
					int verticesPositionOnOrt = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(startVertexDescriptor.getX(), startVertexDescriptor.getY(), (inX));
					int additionalVertexPosition = attachPointOnOrt - ((com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(startVertexDescriptor.getX(), startVertexDescriptor.getY(), (!inX)) <= attachPointOnOrt)?0:additionalWOrH);
					additionalVertexDescriptor.setPosition(com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(verticesPositionOnOrt, additionalVertexPosition, (inX)), com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(verticesPositionOnOrt, additionalVertexPosition, (!inX)));
					additionalVertexDescriptor.setSize(com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(verticesSizeOnRes, additionalWOrH, (inX)), com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(verticesSizeOnRes, additionalWOrH, (!inX)));
					parentGraph.addDummyVertex(additionalVertex);
					thisLocal.addDummyEdgePointsTo(additionalEdge, startVertex, additionalVertex, parentGraph, points, true);
				}
			}
			parentGraph.deleteStar(additionalVertex.getId(), null);
			thisLocal.cleanToPools();
			return points;
		}
		
		/// <summary>
		/// Points additionalEdge from vertex to additionalVertex, adds it to graph, routes it by
		/// default and appends each core segment's out point to points, plus the last segment's in
		/// point when considerInPoint is set.
		/// </summary>
		private void addDummyEdgePointsTo(com.tormera.modules.impl.nlayout.graph.EdgeImpl additionalEdge, com.tormera.modules.nlayout.graph.Vertex vertex, com.tormera.modules.nlayout.graph.Vertex additionalVertex, com.tormera.modules.nlayout.graph.Graph graph, java.util.List points, bool considerInPoint) {
			additionalEdge.setStart(vertex);
			additionalEdge.setEnd(additionalVertex);
			graph.addDummyEdge(additionalEdge);
			additionalEdge.calculateDefaultBody();
			java.util.Iterator iter = additionalEdge.getBody().coreSegments(true);
			while (iter.hasNext()) {
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)iter.next();
				points.add(segment.getOutPoint());
				if (considerInPoint && !(iter.hasNext())) {
					points.add(segment.getInPoint());
				}
			}
		}
		
		/// <summary>
		/// Finds a point on side sideNo of the vertex, walking up from guideCoordinate (direction
		/// true) or down, that keeps requiredDistance from attach points already on that side. The
		/// side's ends and the guide join the occupied coordinates and are sorted; the walk moves a
		/// neighbour past every coordinate closer than requiredDistance to it and returns
		/// minimalGap past the neighbour at the first wide enough gap, clamping to the side's end
		/// if none is found.
		/// </summary>
		public static java.awt.Point getNextFreeAttachPoint(com.tormera.modules.nlayout.graph.Vertex vertex, java.awt.Rectangle vertexBounds, int guideCoordinate, sbyte sideNo, int requiredDistance, bool direction) {
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			// Without given bounds the vertex bounds go into a pooled rectangle that the finally
			// block returns; given bounds stay with the caller.
			java.awt.Rectangle checkBounds = (vertexBounds == null)?vertex.getBoundsTo((java.awt.Rectangle)objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)))):vertexBounds;
			com.tormera.modules.nlayout.geometry.LineSegment vertexTopSide = com.tormera.modules.nlayout.geometry.BoxInfo.getSideLineTo(checkBounds, sideNo, (com.tormera.modules.nlayout.geometry.LineSegment)objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment))));
			// The array has three spare slots, index 0, the last and the one before it, filled
			// here with the side's min, max and the guide.
			int[] attachCoords = OrthogonalEdgeRepresentationUtil.getOccupiedPlacesOnVertexSideIn(vertex, checkBounds, sideNo);
			attachCoords[0] = com.ms.vjsharp.util.Utilities.floatToInt(vertexTopSide.getMin());
			attachCoords[attachCoords.Length - 1] = com.ms.vjsharp.util.Utilities.floatToInt(vertexTopSide.getMax());
			attachCoords[attachCoords.Length - 2] = guideCoordinate;
			com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getSorter().sort(attachCoords);
			try {
				// minimalGap is half requiredDistance with integer division, at least 1. Example,
				// direction true: side 0..100, occupied 40 and 48, guide 45, required 10: sorted
				// 0, 40, 45, 48, 100; the neighbour moves to 48, then 100 - 48 = 52 is wide
				// enough, giving 48 + 5 = 53.
				float minimalGap = java.lang.Math.max(1, requiredDistance / 2);
				if (direction) {
					int neighbourPoint = guideCoordinate;
					for (int i = 0; i < attachCoords.Length; i++) {
						int sidePoint = attachCoords[i];
						if (sidePoint < guideCoordinate) {
							neighbourPoint = sidePoint;
						}
						else {
							if (((sidePoint - neighbourPoint) < requiredDistance)) {
								neighbourPoint = sidePoint;
							}
							else {
								return com.tormera.modules.nlayout.geometry.BoxInfo.getPointOnSide(checkBounds, sideNo, com.ms.vjsharp.util.Utilities.floatToInt(neighbourPoint + minimalGap));
							}
						}
					}
					return com.tormera.modules.nlayout.geometry.BoxInfo.getPointOnSide(checkBounds, sideNo, com.ms.vjsharp.util.Utilities.floatToInt(java.lang.Math.min(neighbourPoint + minimalGap, vertexTopSide.getMax())));
				}
				else {
					// Mirror walk from the top: coordinates at or above the guide only move the
					// neighbour, lower ones are tested against it, and the answer lies minimalGap
					// below it.
					int neighbourPoint = guideCoordinate;
					for (int i = attachCoords.Length - 1; i >= 0; i--) {
						int sidePoint = attachCoords[i];
						if (sidePoint >= guideCoordinate) {
							neighbourPoint = sidePoint;
						}
						else {
							if (((neighbourPoint - sidePoint) < requiredDistance)) {
								neighbourPoint = sidePoint;
							}
							else {
								return com.tormera.modules.nlayout.geometry.BoxInfo.getPointOnSide(checkBounds, sideNo, com.ms.vjsharp.util.Utilities.floatToInt(neighbourPoint - minimalGap));
							}
						}
					}
					return com.tormera.modules.nlayout.geometry.BoxInfo.getPointOnSide(checkBounds, sideNo, com.ms.vjsharp.util.Utilities.floatToInt(java.lang.Math.max(neighbourPoint - minimalGap, vertexTopSide.getMin())));
				}
			}
			finally {
				objectManager.addObject(vertexTopSide);
				if (vertexBounds == null) {
					objectManager.addObject(checkBounds);
				}
			}
		}
		
		/// <summary>
		/// Collects attach points of incident edges on side sideNo of bounds, either accepted by
		/// pointBelongToSide with additionalSide 2 or closer than minimalDistanceFromSidePoint to
		/// the side line. An edge gives its start attach, end attach or both, depending on which
		/// ends are this vertex; null attaches are skipped. The result has length n + 3, with the n
		/// coordinates in slots 1..n and slots 0, n+1 and n+2 left 0 for the caller.
		/// </summary>
		private static int[] getOccupiedPlacesOnVertexSideIn(com.tormera.modules.nlayout.graph.Vertex vertex, java.awt.Rectangle bounds, sbyte sideNo) {
			bool xiLocal = true;
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			com.tormera.modules.nlayout.identification.GraphElementId id = vertex.getId();
			java.util.List edges = vertex.getParentGraph().getIncidentEdges(id);
			java.util.ArrayList attachEnds = (java.util.ArrayList)objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			int additionalSide = 2;
			java.util.ArrayList attachPoints = (java.util.ArrayList)objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			for (int i = 0; i < edges.size(); i++) {
				com.tormera.modules.nlayout.graph.Edge incident = (com.tormera.modules.nlayout.graph.Edge)edges.get(i);
				attachPoints.clear();
				com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = incident.getBody();
				if (body != null) {
					if (incident.startsWith(id)) {
						attachPoints.add(body.getStartAttach());
					}
					if (incident.endsWith(id)) {
						attachPoints.add(body.getEndAttach());
					}
				}
				if (attachPoints.size() == 0) {
					continue;
				}
				java.util.Iterator iter = attachPoints.iterator();
				while (iter.hasNext()) {
					java.awt.Point point = (java.awt.Point)iter.next();
					if (point == null) {
						continue;
					}
					if (com.tormera.modules.nlayout.geometry.BoxInfo.pointBelongToSide(bounds, sideNo, point, additionalSide)) {
						attachEnds.add(point);
					}
					else {
						int dist = OrthogonalEdgeRepresentationUtil.getPointToSideDistance(bounds, sideNo, point);
						if (dist < OrthogonalEdgeRepresentationUtil.minimalDistanceFromSidePoint) {
							attachEnds.add(point);
						}
					}
				}
			}
			bool XRes = com.tormera.modules.nlayout.geometry.BoxInfo.getSideVariableCoordinate(sideNo);
			int[] result = new int[attachEnds.size() + 2 + 1];
			for (int i = 0; i < attachEnds.size(); i++) {
				java.awt.Point p = (java.awt.Point)attachEnds.get(i);
				// The coordinate kept is x when the side's variable-coordinate flag is true, y
				// otherwise.
				result[i + 1] = ((XRes != xiLocal)?p.y:p.x);
			}
			objectManager.addObject(attachEnds);
			objectManager.addObject(attachPoints);
			return result;
		}
		
		/// <summary>
		/// Distance from attachPoint to the line of side sideNo: 18 and 14 compare x with bounds.x
		/// and bounds.x + width, 12 and 16 compare y with bounds.y and bounds.y + height. Any other
		/// sideNo gives 0, which the caller counts as near.
		/// </summary>
		private static int getPointToSideDistance(java.awt.Rectangle bounds, sbyte sideNo, java.awt.Point attachPoint) {
			switch (sideNo) {
				case 18:
				{
					return System.Math.Abs(bounds.x - attachPoint.x);
				}
				
				case 12:
				{
					return System.Math.Abs(bounds.y - attachPoint.y);
				}
				
				case 14:
				{
					return System.Math.Abs((bounds.x + bounds.width) - attachPoint.x);
				}
				
				case 16:
				{
					return System.Math.Abs((bounds.y + bounds.height) - attachPoint.y);
				}
				
				default:
				{
					return 0;
				}
			}
		}
		
		public override System.String ToString() {
			return "Orthogonal";
		}
		
		/// <summary>
		/// Lazily creates the single zero-size dummy vertex shared by every user of this class;
		/// each borrower must delete it from the graph and call cleanToPools when done.
		/// </summary>
		private static com.tormera.modules.nlayout.graph.Vertex getDummyVertex() {
			if (dummyVertexInUse == null) {
				dummyVertexInUse = new com.tormera.modules.impl.nlayout.graph.VertexImpl();
				dummyVertexInUse.getDescriptor().setSize(0, 0);
			}
			return dummyVertexInUse;
		}
		
		/// <summary>
		/// Lazily creates the shared dummy edge with constraint 64 set false, the same state
		/// cleanToPools restores.
		/// </summary>
		private static com.tormera.modules.impl.nlayout.graph.EdgeImpl getDummyEdge() {
			if (dummyEdgeInUse == null) {
				dummyEdgeInUse = new com.tormera.modules.impl.nlayout.graph.EdgeImpl();
				((com.tormera.modules.nlayout.util.ConstraintSet)dummyEdgeInUse.getDescriptor().getConstraints()).setConstraint(64, false);
			}
			return dummyEdgeInUse;
		}
	
		private static com.tormera.modules.nlayout.graph.Vertex dummyVertexInUse;
		
		private static com.tormera.modules.impl.nlayout.graph.EdgeImpl dummyEdgeInUse;
		
		/// <summary>
		/// Attach points closer than this to a side line count as occupying that side in
		/// getOccupiedPlacesOnVertexSideIn.
		/// </summary>
		private static int minimalDistanceFromSidePoint = 10;
	}
}
