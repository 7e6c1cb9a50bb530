/*
 * Reroutes an edge body so that it goes around a shape when an end vertex is side-affixed to that
 * shape, instead of passing through it. bendShapesAround picks the case: one affixed end goes to
 * bendShapeAroundAffixedSide, two go to bendShapeAroundBetweenAffixedSides, and any other case
 * returns false. The one-end path copies the current segments and cuts the ones that cross the
 * shape. It then adds a straight, three-segment or four-segment route from the vertex centre to
 * the cut point, replaces the body and updates its ends through the base class. Temporary
 * rectangles, lists and geometry objects come from the shared ObjectManager and are handed back in
 * finally blocks.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge
{
	
	using com.tormera.modules.impl.nlayout.util;
	using com.tormera.modules.nlayout;
	using com.tormera.modules.nlayout.geometry;
	using com.tormera.modules.nlayout.graph;
	using com.tormera.modules.nlayout.graph.edge;
	using com.tormera.modules.nlayout.identification;
	using com.tormera.modules.nlayout.util;
	using System;
	/// <summary>
	/// Edge body that adds shape-avoiding bends on top of SimpleEdgeBodyImpl; construction and end
	/// updates pass straight to the base class.
	/// </summary>
	public class SmartEdgeBody:SimpleEdgeBodyImpl
	{
		/// <param name="parentEdge">
		/// </param>
		/// <param name="bodyStructure">
		/// </param>
		public SmartEdgeBody(com.tormera.modules.nlayout.graph.Edge parentEdge, java.util.List bodyStructure):base(parentEdge, bodyStructure)
		{
		}
		/// <param name="updateStart">
		/// </param>
		public override void  updateOneEndQuietly(bool updateStart)
		{
			base.updateOneEndQuietly(updateStart);
		}
		/// <returns>
		/// </returns>
		public virtual bool bendShapesAround()
		{
			// An end counts as a shape only when it is a Vertex whose descriptor VertexUtil
			// reports as side-affixed; short-circuit && ensures the Vertex casts run only after
			// startIsVertex or endIsVertex succeeds.
			bool isStartShape = this.myParentEdge.startIsVertex() && VertexUtil.getVertexUtil().isSideAffixed(((Vertex) this.myParentEdge.getStart()).getDescriptor()), isEndShape = this.myParentEdge.endIsVertex() && VertexUtil.getVertexUtil().isSideAffixed(((Vertex) this.myParentEdge.getEnd()).getDescriptor());
			GraphElementId twoSideAffixedShapesParentId = this.myParentEdge.getParent().getId();
			// If an affixed end's parent shape has the same id as the edge's own parent, no
			// rerouting is done, even when the other end qualifies.
			if ((isStartShape && this.myParentEdge.getStart().getParent().getId().Equals((System.Object) twoSideAffixedShapesParentId)) || (isEndShape && this.myParentEdge.getEnd().getParent().getId().Equals((System.Object) twoSideAffixedShapesParentId)))
			
				return false;
			
			if (isStartShape && isEndShape)
				return this.bendShapeAroundBetweenAffixedSides();
			
			// Exactly one end is affixed; the flag tells the helper which end to bend.
			if (isStartShape ^ isEndShape)
				return this.bendShapeAroundAffixedSide(isStartShape);
			
			// Reached only when neither end is side-affixed.
			return false;
		}
		/// <param name="startVertex">
		/// </param>
		/// <returns>
		/// </returns>
		private bool bendShapeAroundAffixedSide(bool startVertex)
		{
			// invert is never reassigned, so invert ^ flag selects the coordinate on the axis
			// opposite to the one conjugateSegmentIsVertical selects.
			bool invert = true;
			java.lang.StringBuffer buf = LoggingCenter.createBuffer(LoggingCenter.getEdgeBodyCalculationLogger(), 0);
			ObjectManager om = LayoutAccess.getUtilManager().getObjectManager();
			// Pooled rectangle filled with the parent shape's descriptor bounds; it and the other
			// pooled objects are handed back in the finally block.
			java.awt.Rectangle shapeToBendAround = (java.awt.Rectangle) om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			Vertex saVertex = (Vertex) (startVertex? this.myParentEdge.getStart():this.myParentEdge.getEnd());
			Vertex saShape = saVertex.getParent();
			shapeToBendAround.setBounds(saShape.getDescriptor().getX(), saShape.getDescriptor().getY(), saShape.getDescriptor().getWidth(), saShape.getDescriptor().getHeight());
			java.awt.Rectangle saVertexRectangle = saVertex.getBoundsTo((java.awt.Rectangle) om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
			LoggingCenter.appendToBuffer(((System.String) LoggingCenter.getStartSimbol()), buf);
			LoggingCenter.appendToBuffer(((System.String) "edge : "), this.myParentEdge, buf);
			LoggingCenter.appendToBuffer(((System.String) ("starts with : " + (startVertex ? "true" : "false"))), buf);
			LoggingCenter.appendToBuffer(((System.String) "shape to avoid"), shapeToBendAround, buf);
			LoggingCenter.appendToBuffer(((System.String) "sa-vertex shape"), saVertexRectangle, buf);
			// Centre of the affixed vertex, using integer division: a 10x7 box at (20,30) gives
			// (25,33).
			java.awt.Point saVertexPointToBendInto = new java.awt.Point(saVertexRectangle.x + saVertexRectangle.width / 2, saVertexRectangle.y + saVertexRectangle.height / 2);
			sbyte saVertexSide = VertexUtil.getVertexUtil().getAttachSide(saVertex, saShape);
			bool conjugateSegmentIsVertical = BoxInfo.getSideVariableCoordinate(saVertexSide);
			LineSegment intersectionSegment = (LineSegment) om.getObject(java.lang.Class.FromType(typeof(LineSegment)));
			java.util.List bendArea = (java.util.List) om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			// The body itself is replaced only near the end of the method, so returning false
			// leaves it unchanged.
			CollectionUtil.appendToList(bendArea, this.segments(true));
			try
			{
				java.awt.Point lastPaintPoint = null;
				//removes unnecessary segments
				if (startVertex)
				{
					// Scanning downward, each crossing segment truncates the list from itself to
					// the end, and a lower crossing overwrites lastPaintPoint. The result keeps
					// only the segments before the lowest-index crossing, with lastPaintPoint as
					// that segment's in point. With crossings at 4 and 2 in six segments, two
					// segments remain.
					for (int i = bendArea.size() - 1; i > - 1; i--)
					{
						EdgeSegmentLine segment = (EdgeSegmentLine) bendArea.get(i);
						if (segment.intersectsWithRectangle(shapeToBendAround))
						{
							lastPaintPoint = segment.getInPoint();
							for (int j = bendArea.size() - 1; j >= i; j--)
							{
								bendArea.remove(j);
							}
						}
					}
				}
				else
				{
					// The net effect is that everything up to the last crossing is dropped, and
					// lastPaintPoint ends as that segment's out point. With crossings at 1 and 3
					// in six segments, the first crossing removes two, the rescan removes two
					// more, and two remain.
					for (int i = 0; i < bendArea.size(); i++)
					{
						EdgeSegmentLine segment = (EdgeSegmentLine) bendArea.get(i);
						if (segment.intersectsWithRectangle(shapeToBendAround))
						{
							lastPaintPoint = segment.getOutPoint();
							// Removes segments 0 through i from the front, then rescans from the start.
							for (int j = i; j >= 0; j--)
							{
								bendArea.remove(0);
							}
							i = -1;
						}
					}
				}
				LoggingCenter.appendToBuffer(((System.String) "cleared body "), bendArea, buf);
				LoggingCenter.appendToBuffer(((System.String) "last paint "), lastPaintPoint, buf);
				// No segment crosses the shape, so there is nothing to bend; the finally block
				// still logs and returns the pooled objects.
				if (null == lastPaintPoint)
				{
					return false;
				}
				//returns segment to bend around on.
				sbyte conjugateSide = LineSegment.segmentContainsPoint(((float) shapeToBendAround.x), ((float) (shapeToBendAround.x + shapeToBendAround.width)), ((float) lastPaintPoint.x)) ? (sbyte) (lastPaintPoint.y >= shapeToBendAround.y?BoxInfo.BOTTOM_SIDE:BoxInfo.TOP_SIDE):(LineSegment.segmentContainsPoint(((float) shapeToBendAround.y), ((float) (shapeToBendAround.y + shapeToBendAround.height)), ((float) lastPaintPoint.y))?(sbyte) (lastPaintPoint.x >= shapeToBendAround.x?BoxInfo.RIGHT_SIDE:BoxInfo.LEFT_SIDE):(sbyte) BoxInfo.COMMON_WRONG);
				// conjugateSide, computed just above, is the shape side facing the cut point. With
				// the shape at (0,0,100,50), point (40,60) lies in the x range with y >= 0, giving
				// BOTTOM; (150,20) gives RIGHT; (150,80) gives COMMON_WRONG. The comparisons use
				// the shape's top and left edges, not its centre. An empty list here means no old
				// segment survived the cut.
				bool isGoUpAndDown = bendArea.size() == 0;
				// Divisor for how far the new bend points move from the vertex centre: a third of
				// the distance held in neighbourStep.
				int step = 3;
				// Sides on different axes: the route runs vertex centre, first temp point, second
				// temp point, cut point, forming a three-segment dogleg.
				if (!(BoxInfo.sideIsVertical(saVertexSide) == BoxInfo.sideIsVertical(conjugateSide)))
				{
					// orthogonal sides
					java.awt.Point firstTempPoint = new java.awt.Point(0, 0);
					java.awt.Point secondTempPoint = new java.awt.Point(0, 0);
					int saVertexPaintCoordinate = BoxInfo.getPointCoordinate(saVertexPointToBendInto, conjugateSegmentIsVertical);
					BoxInfo.setPointCoordinate(firstTempPoint, saVertexPaintCoordinate, conjugateSegmentIsVertical);
					BoxInfo.setPointCoordinate(secondTempPoint, BoxInfo.getPointCoordinate(lastPaintPoint, conjugateSegmentIsVertical), conjugateSegmentIsVertical);
					int neighbourCoordinate = BoxInfo.getPointCoordinate(saVertexPointToBendInto, invert ^ conjugateSegmentIsVertical);
					// The sign is +1 when the vertex's attach side is far and -1 otherwise.
					int neighbourDirection = BoxInfo.sideIsFar(saVertexSide)?1:- 1;
					bool isConjugateSegmentMovingInside = BoxInfo.sideIsFar(conjugateSide);
					int newTempPointsCoordinate;
					// Distance from the vertex centre to the shape's far edge when the cut side is
					// far, or to its near edge otherwise, measured on the
					// conjugateSegmentIsVertical axis.
					int neighbourStep = isConjugateSegmentMovingInside?BoxInfo.getPointCoordinate(shapeToBendAround.x + shapeToBendAround.width, shapeToBendAround.y + shapeToBendAround.height, conjugateSegmentIsVertical) - saVertexPaintCoordinate:saVertexPaintCoordinate - BoxInfo.getPointCoordinate(shapeToBendAround.x, shapeToBendAround.y, conjugateSegmentIsVertical);
					// Multiplication happens before division and the result truncates toward zero:
					// coordinate 200, direction -1 and step 61 give 200 + (-61)/3 = 180.
					newTempPointsCoordinate = neighbourCoordinate + neighbourDirection * neighbourStep / step;
					BoxInfo.setPointCoordinate(firstTempPoint, newTempPointsCoordinate, invert ^ conjugateSegmentIsVertical);
					BoxInfo.setPointCoordinate(secondTempPoint, newTempPointsCoordinate, invert ^ conjugateSegmentIsVertical);
					// Inserting at index 0 in reverse leaves the new segments ordered vertex,
					// first, second, cut point ahead of the kept ones; the end-vertex case appends
					// them in the opposite direction.
					if (startVertex)
					{
						bendArea.add(0, new EdgeSegmentLineImpl(secondTempPoint, new java.awt.Point(lastPaintPoint)));
						bendArea.add(0, new EdgeSegmentLineImpl(firstTempPoint, new java.awt.Point(secondTempPoint)));
						bendArea.add(0, new EdgeSegmentLineImpl(saVertexPointToBendInto, new java.awt.Point(firstTempPoint)));
					}
					else
					{
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(lastPaintPoint), secondTempPoint));
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(secondTempPoint), firstTempPoint));
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(firstTempPoint), saVertexPointToBendInto));
					}
				}
				else if (saVertexSide == conjugateSide)
				{
					// Both on the same side: one straight segment joins the vertex centre and the
					// cut point.
					if (startVertex)
					{
						bendArea.add(0, new EdgeSegmentLineImpl(new java.awt.Point(saVertexPointToBendInto), new java.awt.Point(lastPaintPoint)));
					}
					else
					{
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(lastPaintPoint), new java.awt.Point(saVertexPointToBendInto)));
					}
					//same side for affixed vertex and bendAround shape.
				}
				else
				{
					//goes U.P. or D.OWN  The point where to start to bend around.
					int saVertexPaintCoordinate = BoxInfo.getPointCoordinate(saVertexPointToBendInto, conjugateSegmentIsVertical);
					// Opposite sides: a four-segment U route passes around the shape through the
					// first, second and third points.
					int lastPaintPointCoordinate = BoxInfo.getPointCoordinate(lastPaintPoint, conjugateSegmentIsVertical);
					java.awt.Point intersectionSegmentFirstPoint = new java.awt.Point(0, 0), intersectionSegmentSecondPoint = new java.awt.Point(0, 0), intersectionSegmentThirdPoint = new java.awt.Point(0, 0);
					BoxInfo.setPointCoordinate(intersectionSegmentFirstPoint, saVertexPaintCoordinate, conjugateSegmentIsVertical);
					BoxInfo.setPointCoordinate(intersectionSegmentThirdPoint, BoxInfo.getPointCoordinate(lastPaintPoint, invert ^ conjugateSegmentIsVertical), invert ^ conjugateSegmentIsVertical);
					int shapeUpCoordinate = BoxInfo.getPointCoordinate(shapeToBendAround.x, shapeToBendAround.y, conjugateSegmentIsVertical);
					int shapeDownCoordinate = BoxInfo.getPointCoordinate(shapeToBendAround.x + shapeToBendAround.width, shapeToBendAround.y + shapeToBendAround.height, conjugateSegmentIsVertical);
					// leftHand and rightHand sum the distances of the vertex centre and the cut
					// point to the shape's near and far edges on this axis; the comparison decides
					// whether getFarSide or getCloseSide picks the side to pass.
					int leftHand = (System.Math.Abs(saVertexPaintCoordinate - shapeUpCoordinate) + System.Math.Abs(lastPaintPointCoordinate - shapeUpCoordinate));
					int rightHand = (System.Math.Abs(saVertexPaintCoordinate - shapeDownCoordinate) + System.Math.Abs(lastPaintPointCoordinate - shapeDownCoordinate));
					sbyte farSide = leftHand >= rightHand?BoxInfo.getFarSide(BoxInfo.sideIsVertical(saVertexSide) ^ invert):BoxInfo.getCloseSide(BoxInfo.sideIsVertical(saVertexSide) ^ invert);
					bool newPointIsFarIfGreater = BoxInfo.sideIsFar(farSide);
					int thirdSegmentFirstCoordinate = BoxInfo.getPointCoordinate(saVertexPointToBendInto, conjugateSegmentIsVertical ^ invert);
					int neighbourDirection = BoxInfo.sideIsFar(saVertexSide)?1:- 1;
					//if near side then -1.
					int neighbourStep = newPointIsFarIfGreater?BoxInfo.getPointCoordinate(shapeToBendAround.x + shapeToBendAround.width, shapeToBendAround.y + shapeToBendAround.height, conjugateSegmentIsVertical) - saVertexPaintCoordinate:saVertexPaintCoordinate - BoxInfo.getPointCoordinate(shapeToBendAround.x, shapeToBendAround.y, conjugateSegmentIsVertical);
					// Same one-third offset as in the dogleg case, written to the first and second
					// points on the other axis.
					int thirdCoordinate1 = thirdSegmentFirstCoordinate + neighbourDirection * neighbourStep / step;
					BoxInfo.setPointCoordinate(intersectionSegmentFirstPoint, thirdCoordinate1, invert ^ conjugateSegmentIsVertical);
					BoxInfo.setPointCoordinate(intersectionSegmentSecondPoint, thirdCoordinate1, invert ^ conjugateSegmentIsVertical);
					int halfSegmentLength = (leftHand >= rightHand)?(rightHand) / 2:(leftHand / 2);
					// With the shape spanning 0..100, vertex coordinate 30 and cut coordinate 80,
					// leftHand is 110 and rightHand 90. If the chosen side is far, the route runs
					// at 100 + 90/2 = 145, half the smaller sum beyond the edge.
					int thirdSegmentLastCoordinate = (!newPointIsFarIfGreater?shapeUpCoordinate - halfSegmentLength:shapeDownCoordinate + halfSegmentLength); //more great segment crossCoordinate - half smallest length.
					BoxInfo.setPointCoordinate(intersectionSegmentSecondPoint, thirdSegmentLastCoordinate, conjugateSegmentIsVertical);
					BoxInfo.setPointCoordinate(intersectionSegmentThirdPoint, thirdSegmentLastCoordinate, conjugateSegmentIsVertical);
					// As in the dogleg case, the new segments run vertex, first, second, third,
					// cut point for a start end, and in reverse for an end-vertex end.
					if (startVertex)
					{
						bendArea.add(0, new EdgeSegmentLineImpl(intersectionSegmentThirdPoint, new java.awt.Point(lastPaintPoint)));
						bendArea.add(0, new EdgeSegmentLineImpl(intersectionSegmentSecondPoint, new java.awt.Point(intersectionSegmentThirdPoint)));
						bendArea.add(0, new EdgeSegmentLineImpl(intersectionSegmentFirstPoint, new java.awt.Point(intersectionSegmentSecondPoint)));
						bendArea.add(0, new EdgeSegmentLineImpl(saVertexPointToBendInto, new java.awt.Point(intersectionSegmentFirstPoint)));
					}
					else
					{
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(lastPaintPoint), intersectionSegmentThirdPoint));
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(intersectionSegmentThirdPoint), intersectionSegmentSecondPoint));
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(intersectionSegmentSecondPoint), intersectionSegmentFirstPoint));
						bendArea.add(new EdgeSegmentLineImpl(new java.awt.Point(intersectionSegmentFirstPoint), saVertexPointToBendInto));
					}
				}
				// addAll copies the segment references into the body, so bendArea itself can go
				// back to the pool in the finally block.
				this.myBodySegments.clear();
				this.myBodySegments.addAll(bendArea);
				// If nothing of the old body survived, both ends are refreshed; otherwise only the
				// bent end is.
				if (isGoUpAndDown)
				{
					base.updateOneEndQuietly(true);
					base.updateOneEndQuietly(false);
				}
				else
				{
					base.updateOneEndQuietly(startVertex);
				}
				EdgesUtil.getEdgeRepresentationUtil(this.myParentEdge).reduceBodyQuietly(this.myParentEdge, true);
				return true;
			}
			finally
			{
				// Runs on every exit, including return false: closes and flushes the log buffer
				// and hands the four pooled objects back.
				LoggingCenter.appendToBuffer(((System.String) LoggingCenter.getEndSymbol()), buf);
				LoggingCenter.getEdgeBodyCalculationLogger().log(0, LoggingCenter.clearBuffer(buf));
				om.addObject(shapeToBendAround);
				om.addObject(saVertexRectangle);
				om.addObject(bendArea);
				om.addObject(intersectionSegment);
			}
		}
		/// <returns>
		/// </returns>
		private bool bendShapeAroundBetweenAffixedSides()
		{
			SmartEdgeBody that = this;
			ObjectManager om = LayoutAccess.getUtilManager().getObjectManager();
			// Objects fetched with this list as the second argument are handed back through it in
			// the finally block, along with the list itself.
			java.util.List tempEdgeSegmentList = (java.util.List) om.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			try
			{
				java.awt.Rectangle startVertexShapeBounds = (java.awt.Rectangle) om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), tempEdgeSegmentList);
				this.myParentEdge.getStart().getParent().getBoundsTo(startVertexShapeBounds);
				java.awt.Rectangle endVertexShapeBounds = (java.awt.Rectangle) om.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), tempEdgeSegmentList);
				this.myParentEdge.getEnd().getParent().getBoundsTo(endVertexShapeBounds);
				java.util.List bendArea = (java.util.List) om.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), tempEdgeSegmentList);
				CollectionUtil.appendToList(bendArea, this.segments(true));
				java.awt.Point bendAreaFirstPoint = null, bendAreaLastPoint = null;
				int intersectionSegmentsFirstIndex = - 1, intersectionSegmentsLastIndex = - 1;
				// Records the first and last segments crossing either shape: the first one's out
				// point and the last one's in point bound the stretch that is cut.
				for (int i = 0; i < bendArea.size(); i++)
				{
					EdgeSegmentLine segment = (EdgeSegmentLine) bendArea.get(i);
					if (segment.intersectsWithRectangle(startVertexShapeBounds) || segment.intersectsWithRectangle(endVertexShapeBounds))
					{
						if (null == bendAreaFirstPoint)
						{
							bendAreaFirstPoint = segment.getOutPoint();
							intersectionSegmentsFirstIndex = i;
						}
						bendAreaLastPoint = segment.getInPoint();
						intersectionSegmentsLastIndex = i;
					}
				}
				// No segment crosses either shape, so false is returned.
				if (null == bendAreaFirstPoint)
				{
					return false;
				}
				// Removing at the same index repeatedly drops the whole range: crossings at
				// indices 2 and 5 remove four segments, each taken from index 2.
				for (int i = intersectionSegmentsFirstIndex; i <= intersectionSegmentsLastIndex; i++)
				{
					bendArea.remove(intersectionSegmentsFirstIndex);
				}
				PlaneSegment intersectionPlaneSegment = (PlaneSegment) om.getObject(java.lang.Class.FromType(typeof(PlaneSegment)), tempEdgeSegmentList);
				intersectionPlaneSegment.setBoundPoints(bendAreaFirstPoint, bendAreaLastPoint);
				java.util.List insertionSegments = (java.util.List) om.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), tempEdgeSegmentList);
				// Both calls fill the same insertionSegments list with points where the line
				// through the bound points meets each shape.
				that.updateInsertionSegmentsForShape(intersectionPlaneSegment.getStartPoint(), intersectionPlaneSegment.getEndPoint(), startVertexShapeBounds, insertionSegments);
				that.updateInsertionSegmentsForShape(intersectionPlaneSegment.getStartPoint(), intersectionPlaneSegment.getEndPoint(), endVertexShapeBounds, insertionSegments);
			}
			finally
			{
				om.addAllObjects(tempEdgeSegmentList.iterator());
				om.addObject(tempEdgeSegmentList);
			}
			return true;
		}
		/// <param name="shape">
		/// </param>
		/// <param name="list">
		/// </param>
		private void  updateInsertionSegmentsForShape(java.awt.Point startPoint, java.awt.Point endPoint, java.awt.Rectangle shape, java.util.List list)
		{
			ObjectManager om = LayoutAccess.getUtilManager().getObjectManager();
			PlaneLine intersectionPlaneLine = (PlaneLine) om.getObject(java.lang.Class.FromType(typeof(PlaneLine)));
			// The line through startPoint and endPoint is intersected with the rectangle, and the
			// results are put into list.
			intersectionPlaneLine.setGeneratrixPoints(startPoint, endPoint);
			intersectionPlaneLine.getIntersectionsWithRect(shape, list);
			// Drops null entries and points outside the shape's x or y range; i-- keeps the index
			// on the element that shifted into the removed slot. The scan covers the whole list,
			// so points added by an earlier call for another shape are checked against this shape
			// too.
			for (int i = 0; i < list.size(); i++)
			{
				java.awt.Point pt = (java.awt.Point) list.get(i);
				if (null == pt)
				{
					list.remove(i);
					i--;
					continue;
				}
				if (!(LineSegment.segmentContainsPoint(((float) shape.x), ((float) (shape.x + shape.width)), ((float) pt.x)) && LineSegment.segmentContainsPoint(((float) shape.y), ((float) (shape.y + shape.height)), ((float) pt.y))))
				{
					list.remove(i);
					i--;
				}
			}
			// The pooled line goes back to the ObjectManager once the list is filtered.
			om.addObject(intersectionPlaneLine);
		}
		/// <returns>
		/// </returns>
		public override System.String ToString()
		{
			// Prefixes the base class's text to mark this body as the smart variant.
			return "[smart] " + base.ToString();
		}
	}
}
