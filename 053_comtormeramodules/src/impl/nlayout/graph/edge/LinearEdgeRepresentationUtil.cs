/*
 * Edits and simplifies straight-line edge bodies, where a body is a numbered list of segments and
 * only type 5 segments, used as EdgeSegmentLine with an out point and an in point, are changed.
 * bend splits a line at a new point and movePoint moves the joint of two neighbouring lines; both
 * then call reduceBodyQuietly. That method merges nearly collinear neighbours through
 * separateSceleton and reduce. It then repeatedly removes zero-length lines, cuts the body where a
 * line crosses the end or start box (or the other edge's core segments when there is no box), and
 * cuts out the piece between two crossing lines, restarting the scan after each change.
 */
using System;

namespace com.tormera.modules.impl.nlayout.graph.edge {
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/impl/nlayout/graph/edge/EdgeRepresentation;")]
	public class LinearEdgeRepresentationUtil : EdgeRepresentation {
		public virtual void calculateDefaultBody(com.tormera.modules.nlayout.graph.Edge edge) {
			EdgesUtil.getEdgeAttacher(true).attach(edge);
		}

		public virtual bool bend(com.tormera.modules.nlayout.graph.Edge edge, java.awt.Point bendPoint, int segmentNo) {
			// Returns false without change for a null edge or point, a negative segment number, or
			// an empty body.
			if (edge == null || bendPoint == null || segmentNo < 0) return false;
			com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = edge.getBody();
			if (body.isEmpty()) return false;

			com.tormera.modules.nlayout.graph.edge.EdgeSegment s = null;
			int i;
			// The search starts at segmentNo but may move forward to the first type 5 segment; the
			// new piece is inserted just before the line that is found.
			for (i = segmentNo; i < body.getSegmentsAmount(); i++) {
				s = body.getSegmentWithNo(i);
				if (s.getType() == 5) break;
			}
			// s stays null only when segmentNo is not below the segment count; if no type 5
			// segment is found from segmentNo on, the last segment checked is not a line and the
			// bend is refused.
			if (s == null || s.getType() != 5) return false;
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine line = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)s;

			// The found line now starts at the bend point, and the new line before it runs from the
			// old out point to the bend point, so the chain of segments stays connected.
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine newLine = new EdgeSegmentLineImpl(new java.awt.Point(line.getOutPoint()), new java.awt.Point(bendPoint));
			// Example: a line with out point (0,0) and in point (10,0), bent at (5,5), becomes a
			// new line (0,0)-(5,5) inserted at index i ahead of the old line, which now runs
			// (5,5)-(10,0).
			line.setOutPoint(bendPoint);
			body.addSegment(i, newLine);

			com.tormera.modules.nlayout.graph.edge.EdgeSegment firstCoreSegment = body.getFirstCoreSegment();
			com.tormera.modules.nlayout.graph.edge.EdgeSegment lastCoreSegment = body.getLastCoreSegment();

			// When the new line has become the first core segment, or the split line is the last
			// one, that end of the body is refreshed, with true for the first and false for the
			// last.
			if (firstCoreSegment.Equals(newLine)) ((SimpleEdgeBodyImpl)edge.getBody()).updateOneEnd(true);
			if (lastCoreSegment.Equals(line)) ((SimpleEdgeBodyImpl)edge.getBody()).updateOneEnd(false);

			// false makes reduceBodyQuietly save a template, separate the skeleton itself and
			// complete the body from the template afterwards.
			reduceBodyQuietly(edge, false);
			return true;
		}

		public virtual bool movePoint(com.tormera.modules.nlayout.graph.Edge edge, java.awt.Point actionPoint, int movedElementNo) {
			if (edge == null || actionPoint == null || movedElementNo < 0) return false;
			SimpleEdgeBodyImpl body = (SimpleEdgeBodyImpl)edge.getBody();
			if (body == null || body.isEmpty()) return false;

			// The moved point joins segment movedElementNo - 1, whose in point moves, and segment
			// movedElementNo, whose out point moves; a missing or invalid side is skipped, and the
			// result is true if either side moved.
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine line1 = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getSegmentWithNo(movedElementNo - 1);
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine line2 = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)body.getSegmentWithNo(movedElementNo);
			bool result = false;
			if (line1 != null && line1.isValid()) {
				line1.setInPoint(actionPoint);
				result = true;
			}
			if (line2 != null && line2.isValid()) {
				line2.setOutPoint(actionPoint);
				result = true;
			}

			com.tormera.modules.nlayout.graph.edge.EdgeSegment firstCoreSegment = body.getFirstCoreSegment();
			com.tormera.modules.nlayout.graph.edge.EdgeSegment lastCoreSegment = body.getLastCoreSegment();

			if (firstCoreSegment.Equals(line1)) body.updateOneEndQuietly(true);
			if (lastCoreSegment.Equals(line2)) body.updateOneEndQuietly(false);

			// true skips the template capture and completeBody, so only the reduction runs.
			reduceBodyQuietly(edge, true);
			return result;
		}

		public virtual int getDefaultCoreSegmentsAmount() {
			return 1;
		}

		/// <summary>
		/// The result is set only when two lines of the body cross and the piece between them is
		/// cut; empty-line removal and end-box cuts also restart the scan but leave the result
		/// unchanged.
		/// </summary>
		public virtual bool reduceBodyQuietly(com.tormera.modules.nlayout.graph.Edge edge, bool sceletonIsAlreadySeparated) {
			if (edge == null) return false;

			CompoundLinearEdgeAttacher attacher = CompoundLinearEdgeAttacher.getInstance();
			//Paint cover
			bool paintCovered = attacher.isCoveredCompletely(edge, true);
			if (!paintCovered && !edge.isLoop()) paintCovered = attacher.isCoveredCompletely(edge, false);

			java.util.List templatePoints = null;
			com.tormera.modules.nlayout.util.ObjectManager om = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body = edge.getBody();
			if (!sceletonIsAlreadySeparated) {
				templatePoints = body.getTemplateTo((java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList))));
				body.separateSceleton();
			}
			separateSceleton(edge.getBody());
			com.tormera.modules.nlayout.graph.Shape startBox = EdgeRepresentationAuxiliaryUtils.getVertexBox(edge.getStart(), edge.startIsVertex());
			com.tormera.modules.nlayout.graph.Shape endBox = EdgeRepresentationAuxiliaryUtils.getVertexBox(edge.getEnd(), edge.endIsVertex());
			java.util.List neighboorsOfStart = null;
			// A null box means the start is cast to an Edge, and that edge's core segments become
			// the list searched for crossings.
			if (startBox == null) {
				neighboorsOfStart = (java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
				com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(neighboorsOfStart, ((com.tormera.modules.nlayout.graph.Edge)edge.getStart()).getBody().coreSegments(true));
			}
			java.util.List neighboorsOfEnd = null;
			if (endBox == null) {
				neighboorsOfEnd = (java.util.List)om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
				com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(neighboorsOfEnd, ((com.tormera.modules.nlayout.graph.Edge)edge.getEnd()).getBody().coreSegments(true));
			}

			bool result = false;
			bool cycled = true;
			com.tormera.modules.nlayout.geometry.LineSegment pieceBounds = (com.tormera.modules.nlayout.geometry.LineSegment)om.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)));
			// Every change breaks out and restarts the scan from index 0, since removals shift
			// segment numbers; the loop ends after a full pass without change.
			while (cycled) {
				cycled = false;
				for (int i = 0; i < body.getSegmentsAmount(); i++) {
					com.tormera.modules.nlayout.graph.edge.EdgeSegment s = body.getSegmentWithNo(i);
					if (s == null || !s.isValid() || s.getType() != 5) continue;
					EdgeSegmentLineImpl line = (EdgeSegmentLineImpl)s;
					//empty segment
					if (segmentIsEmpty(line) && body.getSegmentsAmount() != 1) {
						pieceBounds.setBounds(i, i);
						body.removeSegments(pieceBounds, 5);
						cycled = true;
						break;
					}
					if (!paintCovered) {
						//Может ли данная линия пересекать конечную вершину ?
						java.awt.Point intersectionPointWithEnd = (endBox == null) ? getIntersectionWith(neighboorsOfEnd, line, true) : attacher.getIntersection(endBox, line, true);
						//setInPoint to point
						if (intersectionPointWithEnd != null) {
							// Line i is cut at the crossing with the end, and the bounds i + 1 to
							// the last index go to removeSegments: with 5 segments and i 2 these
							// are 3 to 4.
							line.setInPoint(intersectionPointWithEnd);
							pieceBounds.setBounds(i + 1, body.getSegmentsAmount() - 1);
							body.removeSegments(pieceBounds, 5);
							cycled = true;
							break;
						}
						//Может ли данная линия пересекать начальную вершину ?
						java.awt.Point intersectionPointWithStart = (startBox == null) ? getIntersectionWith(neighboorsOfStart, line, false) : attacher.getIntersection(startBox, line, false);
						//setOutPoint to point
						if (intersectionPointWithStart != null) {
							// Likewise, a crossing with the start moves the out point and passes
							// the bounds i - 1 and 0, given high to low.
							line.setOutPoint(intersectionPointWithStart);
							pieceBounds.setBounds(i - 1, 0);
							body.removeSegments(pieceBounds, 5);
							cycled = true;
							break;
						}
					}

					// Later lines are tried from the last one back toward i, so the farthest
					// crossing line is found first and the most segments are cut.
					for (int j = body.getSegmentsAmount() - 1; j > i; j--) {
						s = body.getSegmentWithNo(j);
						if (s == null || !s.isValid() || s.getType() != 5) continue;
						EdgeSegmentLineImpl line1 = (EdgeSegmentLineImpl)s;
						//После точкек пересечения
						java.awt.Point pointOfIntersection = EdgeRepresentationAuxiliaryUtils.getEdgeSegmentIntersectionUtil(line, line1, i, j);
						if (pointOfIntersection == null) continue;
						// Both lines are trimmed to the crossing, and the segments between them go
						// to removeSegments: for i 1 and j 4 the bounds are 3 and 2.
						line.setInPoint(pointOfIntersection);
						line1.setOutPoint(pointOfIntersection);
						pieceBounds.setBounds(j - 1, i + 1);
						body.removeSegments(pieceBounds, 5);
						cycled = true;
						break;
					}
					if (cycled) {
						result = true;
						break;
					}
				}
			}
			if (!sceletonIsAlreadySeparated) {
				edge.getBody().completeBody(templatePoints);
			}
			om.addObject(templatePoints);
			om.addObject(pieceBounds);
			om.addObject(neighboorsOfStart);
			om.addObject(neighboorsOfEnd);
			return result;
		}

		/// <summary>
		/// True when the out and in points have equal coordinates; both points must be non-null.
		/// </summary>
		public static bool segmentIsEmpty(com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment) {
			java.awt.Point p1 = segment.getOutPoint();
			java.awt.Point p2 = segment.getInPoint();
			return p1.x == p2.x && p1.y == p2.y;
		}

		private java.awt.Point getIntersectionWith(java.util.List template, EdgeSegmentLineImpl line, bool firstLineIsSnd) {
			com.tormera.modules.nlayout.util.ObjectManager om = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			com.tormera.modules.nlayout.geometry.PlaneSegment segment2 = (com.tormera.modules.nlayout.geometry.PlaneSegment)om.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.PlaneSegment)));
			com.tormera.modules.nlayout.geometry.PlaneSegment segment1 = (com.tormera.modules.nlayout.geometry.PlaneSegment)om.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.PlaneSegment)));
			segment1.setBoundPoints(line.getOutPoint(), line.getInPoint());
			java.awt.Point result = null;
			// Of all crossings between line and the template lines, the one nearest the out point
			// (firstLineIsSnd true) or the in point (false) is returned. Crossings that
			// pointDealsWithEnds reports for line's own ends are ignored, and null means no
			// crossing was found.
			java.awt.Point reference = !firstLineIsSnd ? line.getInPoint() : line.getOutPoint();
			// Holds the smallest distance so far, and the strict comparison keeps the earlier of
			// two equally near crossings.
			int maxDistance = int.MaxValue;
			for (int i = 0; i < template.size(); i++) {
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine s = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)template.get(i);
				segment2.setBoundPoints(s.getOutPoint(), s.getInPoint());
				java.awt.Point vertice = com.tormera.modules.nlayout.geometry.PlaneSegment.getIntersection(segment1, segment2);
				if (vertice == null || line.pointDealsWithEnds(vertice)) continue;
				int distance = com.ms.vjsharp.util.Utilities.doubleToInt(com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(reference, vertice));
				if (distance < maxDistance) {
					maxDistance = distance;
					result = vertice;
				}
			}
			om.addObject(segment1);
			om.addObject(segment2);
			return result;
		}

		private void separateSceleton(com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body) {
			// Two consecutive lines whose ctgPHY values differ by less than epsilon are merged, so
			// ctg values 1.0 and 1.05 merge; the scan restarts after each merge until a pass finds
			// none. A segment that is not a valid line resets oldCtg, so merging never spans it.
			double epsilon = 0.1;
			double ctg = double.NegativeInfinity;
			double oldCtg;
			bool cycled = true;

			com.tormera.modules.nlayout.util.ObjectManager om = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			com.tormera.modules.nlayout.geometry.PlaneLine line = (com.tormera.modules.nlayout.geometry.PlaneLine)om.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.PlaneLine)));
			while (cycled) {
				cycled = false;
				oldCtg = double.NegativeInfinity;
				ctg = double.NegativeInfinity;
				for (int i = 0; i < body.getSegmentsAmount(); i++) {
					com.tormera.modules.nlayout.graph.edge.EdgeSegment s = body.getSegmentWithNo(i);
					if (s == null || s.getType() != 5 || !s.isValid()) { oldCtg = double.NegativeInfinity; continue; }
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine line1 = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)s;
					line.setGeneratrixPoints(line1.getOutPoint(), line1.getInPoint());
					ctg = line.ctgPHY();
					// Infinite values are replaced by finite ones, because subtracting two
					// infinities of the same sign gives NaN and would never match; after
					// replacement their difference is 0, so such lines merge.
					if (ctg == double.NegativeInfinity) ctg = double.MinValue + 3;
					if (ctg == double.PositiveInfinity) ctg = double.MaxValue - 3;
					if (Math.Abs(oldCtg - ctg) < epsilon) {
						// oldCtg is set only by the valid line directly before, so segment i - 1
						// is that line and is joined with segment i.
						reduce(body, i - 1);
						cycled = true;
						break;
					}
					oldCtg = ctg;
				}
			}
			om.addObject(line);
		}

		/// <summary>
		/// Extends the segment at position to the in point of the next one and removes the next
		/// one, only if both are type 5; out (0,0) in (5,0) followed by out (5,0) in (9,0) becomes
		/// out (0,0) in (9,0).
		/// </summary>
		private void reduce(com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody body, int position) {
			com.tormera.modules.nlayout.graph.edge.EdgeSegment segmentFirst = body.getSegmentWithNo(position);
			com.tormera.modules.nlayout.graph.edge.EdgeSegment segmentSecond = body.getSegmentWithNo(position + 1);
			if (segmentFirst.getType() != 5
				|| segmentSecond.getType() != 5) return;
			((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)segmentFirst).setInPoint(((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)segmentSecond).getInPoint());
			body.removeSegment(position + 1);
		}

		public override string ToString() {
			return "Linear";
		}
	}
}
