/*
 * Routes an edge's body as an orthogonal loop out of and back into its start vertex, around that
 * vertex's bottom-right corner. getDefaultBody builds a five-point prototype at the corner. It
 * repeatedly moves the prototype's ends onto free attach points and tests the result by routing
 * trial edges in a shared static scratch graph, then turns the points into four segments.
 * updateBodyQuietly keeps the part of an existing skeleton that lies outside the vertex and
 * re-attaches its ends. validateLoopOnVertexResize shifts a loop by how far the sides it touches
 * moved, and borrowed geometry objects go back to the object manager after use.
 */
using com.ms.vjsharp.util;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.util;

using ArrayList = java.util.ArrayList;
using Class = java.lang.Class;
using List = java.util.List;
using Math = java.lang.Math;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;
using StringBuffer = java.lang.StringBuffer;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
	public class LoopBody:SimpleEdgeBodyImpl
	{
		/// <summary>
		/// Created lazily by getTempGraph and shared by every LoopBody; checkProtoCorrectness adds
		/// its dummy vertices here and deletes them again.
		/// </summary>
		private static Graph ourTempGraph;

		public LoopBody(Edge parentEdge, List bodyStructure)
            : base(parentEdge, bodyStructure)
		{
		}

		public override void  calculateDefaultBodyQuietly()
		{
                LoopBody _enclosingInstance = this;
                // The current body is cleared first, then replaced by the newly computed default
                // body.
                reset(null);

                reset(_enclosingInstance.getDefaultBody());
        }

		private List getDefaultBody()
		{
            #region logging

            LoopBody _enclosingInstance = this;
            Vertex vertex = (Vertex) myParentEdge.getStart();
            Vertex.Descriptor vdescr = vertex.getDescriptor();
            StringBuffer msgBuf = LoggingCenter.createBuffer(LoggingCenter.getLoopBodyLogger(), 0);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "calculate deafult body for loop edge", msgBuf);
            LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), msgBuf);

            #endregion

            List defaultBody = new ArrayList();
            ObjectManager objManager = LayoutAccess.getUtilManager().getObjectManager();
            Rectangle vrect =(Rectangle) objManager.getObject(Class.FromType(typeof(Rectangle)));
            Point	rbCorner =(Point)objManager.getObject(Class.FromType(typeof(Point)));
            Rectangle areaBounds;
            // For a compound vertex, the bounds of its area are used instead of its own position
            // and size.
            if (vdescr.isCompound())
            {
                areaBounds = vdescr.getArea().getBounds();
                vrect.setBounds(areaBounds.x, areaBounds.y, areaBounds.width, areaBounds.height);
            }
            else
                vrect.setBounds(vdescr.getX()  , vdescr.getY() , vdescr.getWidth() , vdescr.getHeight());
            // rbCorner is the bottom-right corner of the vertex box, and both prototype ends start
            // there.
            rbCorner.move(vrect.x + vrect.width, vrect.y + vrect.height);

            #region logging

            LoggingCenter.appendToBuffer("rb-corner = ", rbCorner, msgBuf);

            #endregion

            double percentage = 0.03;
            int defaultDistance = 16;
			Point requiredDistances =(Point)objManager.getObject(Class.FromType(typeof(Point)));
            // Each required distance is 3% of the box side, but at least 16: a width of 800 gives
            // 24, while a height of 100 gives 3, which is raised to 16.
            requiredDistances.move(Math.max(Utilities.doubleToInt(vrect.width * percentage), defaultDistance),Math.max(Utilities.doubleToInt(vrect.height * percentage), defaultDistance));

            #region logging

            LoggingCenter.appendToBuffer("requiredDistances = ", requiredDistances, msgBuf);

            #endregion

			// The five points are start, inner start, inner corner, inner end and end.
			Point[] bodyProto = new Point[5];
			for (int i=0;i<bodyProto.Length;i++)	bodyProto[i] =(Point)objManager.getObject(Class.FromType(typeof(Point)));
		    try
		    {
                bodyProto[0].move(rbCorner.x, rbCorner.y);
                bodyProto[4].move(rbCorner.x, rbCorner.y);

                bool changed = true;
                bool attemptIsQuiteCorrect = false;
                // Each round moves the ends and rebuilds the inner points, then checks them. The
                // loop stops when the attach points no longer change, or on the round after a
                // passing check, when changed is forced to false.
                while (changed)
                {
                    changed = (!attemptIsQuiteCorrect) ? _enclosingInstance.moveProtoToFreeAttachPoints(bodyProto, vertex, vrect, rbCorner, requiredDistances) : false;

                    #region logging

                    LoggingCenter.appendToBuffer("protoChanged = " + (changed ? "true" : "false"), msgBuf);

                    #endregion

                    if (!changed) break;

                    #region logging

                    LoggingCenter.appendToBuffer("new bodyProto = ", (msgBuf != null) ? CollectionUtil.printArray(bodyProto, "\n") : "", msgBuf);

                    #endregion

                    attemptIsQuiteCorrect = _enclosingInstance.checkProtoCorrectness(bodyProto, vertex);

                    #region logging

                    LoggingCenter.appendToBuffer("->attamptIsQuiteCorrect = " + (attemptIsQuiteCorrect ? "true" : "false"), msgBuf);

                    #endregion

                }
                _enclosingInstance.fillBody(bodyProto, defaultBody);
   		    }
    	    finally
    	    {
    	        // Every pooled object goes back to the object manager even if an exception is
    	        // thrown; defaultBody holds only the copies made in fillBody.
    	        objManager.addObject(rbCorner);                
                objManager.addObject(vrect);
                rbCorner = null;
                objManager.addObject(requiredDistances);
                requiredDistances = null;

		for (int i = 0; i < bodyProto.Length; i++)
		{
		    objManager.addObject(bodyProto[i]);
		    bodyProto[i] = null;
		}
			    #region logging

			    LoggingCenter.appendToBuffer("->defaultBody = ", defaultBody, msgBuf);
                LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), msgBuf);
                LoggingCenter.getLoopBodyLogger().log(0, LoggingCenter.clearBuffer(msgBuf));

			    #endregion
		    }
            return defaultBody;

		}
		private void  fillBody(Point[] bodyProto, List destinationBody)
		{
			// Joins each point to the next, so five points give four segments; the new Point
			// copies keep the segments apart from the pooled prototype points.
			for (int i = 0; i < bodyProto.Length - 1; i++)
				destinationBody.add(new EdgeSegmentLineImpl(new Point(bodyProto[i]), new Point(bodyProto[i + 1])));
		}
		private bool moveProtoToFreeAttachPoints(Point[] bodyProto, Vertex vertex, Rectangle vrect, Point rbCorner, Point requiredDistances)
		{
			Point start = bodyProto[0];
			Point end = bodyProto[4];
			Point start1 = OrthogonalEdgeRepresentationUtil.getNextFreeAttachPoint(vertex, vrect, start.y, 14, requiredDistances.y, false);
			Point end1 = OrthogonalEdgeRepresentationUtil.getNextFreeAttachPoint(vertex, vrect, end.x, 16, requiredDistances.x, false);

			// Returning false when neither end moved is what ends the loop in getDefaultBody.
			if (start1.y == start.y && end1.x == end.x)
				return false;
			// Example: with rbCorner (200,150), start1 (200,120) and end1 (170,150), distance is
			// max(30,30)+25 = 55, giving innerStart (255,120), innerEnd (170,205) and innerCenter
			// (255,205).
			int distance = Math.max(rbCorner.y - start1.y, rbCorner.x - end1.x)+25;//ADDED 25 !!!
			start.move(start1.x, start1.y);
			end.move(end1.x, end1.y);
			Point innerStart = bodyProto[1];
			Point innerCenter = bodyProto[2];
			Point innerEnd = bodyProto[3];

			innerStart.move(start.x + distance, start.y);
			innerEnd.move(end.x, end.y + distance);
			innerCenter.move(innerStart.x, innerEnd.y);

			return true;
		}
		/// <summary>
		/// Routes a scratch edge from a zero-size dummy vertex to a copy of the loop's vertex, once
		/// from the inner start and once from the inner end, and compares the first core segments.
		/// If they intersect, the attempt is rejected; otherwise the prototype ends move to the in
		/// points of those segments.
		/// </summary>
		private bool checkProtoCorrectness(Point[] bodyProto, Vertex vertex)
		{
            LoopBody _enclosingInstance = this;
			Graph graph = _enclosingInstance.getTempGraph();
			
            // A copy is used so the real vertex is left untouched; constraint 8 is cleared only on
            // the copy.
            Vertex vertexI = new VertexImpl((GraphElementId) null);
            vertexI.getDescriptor().readFrom(vertex.getDescriptor());
            ((ConstraintSet) vertexI.getDescriptor().getConstraints()).setConstraint(8, false);
           
			graph.addDummyVertex(vertexI);
			
			Vertex firstV = new VertexImpl((GraphElementId) null);
			firstV.getDescriptor().setPosition(bodyProto[1]);
			firstV.getDescriptor().setSize(0,0);
			graph.addDummyVertex(firstV);
			
			Edge aEdgeI = new EdgeImpl((GraphElementId) null, (GraphElement) firstV, (GraphElement) vertexI, (Edge.Constraints) null, (List) null);
			graph.addDummyEdge(aEdgeI);
			
			aEdgeI.calculateDefaultBody();
			EdgeSegmentLine firstSegmentI = aEdgeI.getBody().getFirstCoreSegment();
			
			// The same edge is reused, and its body is reset before recalculating so the second
			// segment comes from the new position.
			firstV.getDescriptor().setPosition(bodyProto[3]);

    		aEdgeI.getBody().reset(null);
			aEdgeI.calculateDefaultBody();
			EdgeSegmentLine lastSegmentI = aEdgeI.getBody().getFirstCoreSegment();
		
			// Both dummy vertices are deleted from the shared graph before the result is decided.
			graph.deleteStar(firstV.getId(), null);
			graph.deleteStar(vertexI.getId(), null);

			ObjectManager objManager = LayoutAccess.getUtilManager().getObjectManager();
			PlaneSegment fseg =(PlaneSegment)objManager.getObject(Class.FromType(typeof(PlaneSegment)));
			fseg.setBoundPoints(firstSegmentI.getOutPoint(), firstSegmentI.getInPoint());
			
			PlaneSegment lseg =(PlaneSegment)objManager.getObject(Class.FromType(typeof(PlaneSegment)));
			lseg.setBoundPoints(lastSegmentI.getOutPoint(), lastSegmentI.getInPoint());
			Point p = PlaneSegment.getIntersection(fseg, lseg);
			objManager.addObject(fseg);
			fseg = null;
			objManager.addObject(lseg);
			lseg = null;
			if (p != null)
				return false;
			bodyProto[0].move(firstSegmentI.getInPoint().x, firstSegmentI.getInPoint().y);
			bodyProto[4].move(lastSegmentI.getInPoint().x, lastSegmentI.getInPoint().y);
			return true;
		}

		/// <summary>
		/// updateStart is ignored, so updating either end rebuilds the whole loop body.
		/// </summary>
		public override void  updateOneEndQuietly(bool updateStart)
		{
					LoopBody _enclosingInstance = this;
					_enclosingInstance.updateBodyQuietly();
		}

		private void  updateBodyQuietly()
		{
			// With at most one core segment, or with boolean constraint 128 set on the parent
			// edge, the body is recalculated from scratch instead of adapted.
			if (getCoreSegmentsAmount() <= 1 || myParentEdge.getDescriptor().getConstraints().getBoolConstraint(128))
			{
				calculateDefaultBody();//OVERRIDDEN SEMANTICS
				return ;
			}
            ObjectManager objManager = LayoutAccess.getUtilManager().getObjectManager();
            Rectangle boxLimit = myParentEdge.getStart().getBoundsTo((Rectangle)objManager.getObject(Class.FromType(typeof(Rectangle))));

            SimpleEdgeBody body = myParentEdge.getBody();
            // The template is captured before separateSceleton so that completeBody can apply it
            // again at the end.
            List template = body.getTemplateTo((List)objManager.getObject(Class.FromType(typeof(ArrayList))));
			body.separateSceleton();

			List aFree =(List)objManager.getObject(Class.FromType(typeof(ArrayList)));
			List skeletonSegments =(List)objManager.getObject(Class.FromType(typeof(ArrayList)));
			
			CollectionUtil.appendToList(skeletonSegments, body.coreSegments(true));
			
			Point skStartPoint = ((EdgeSegmentLine) skeletonSegments.get(0)).getOutPoint();
			// Tracks whether the previous valid segment ended inside the vertex box, starting from
			// the skeleton's first point.
			bool sklePointInside = skStartPoint != null && boxLimit.contains(skStartPoint);
			bool completed = false;
			// Keeps the first run of consecutive valid segments that stay clear of the box; once
			// the run has started, the next segment that fails the test ends the scan. Invalid
			// segments skip the try block, so they do not update sklePointInside.
			for (int i = 0; i < skeletonSegments.size(); i++)
			{
				EdgeSegmentLine segment = (EdgeSegmentLine) skeletonSegments.get(i);
				if (!(segment.isValid())) continue;
                Point p1 = segment.getOutPoint(), p2 = segment.getInPoint();
				bool p2Inside = boxLimit.contains(p2);
				try
				{
					// The sign test compares p1 with the top edge and p2 with the bottom edge:
					// with the box at y 0..100, p1.y -10 and p2.y 120 give 10 * -20 < 0. The
					// horizontal test works the same way on x.
					bool p1p2NearVerticalLeftEdge = 
						segment.isVertical() && ((boxLimit.y - p1.y)*(boxLimit.y + boxLimit.height - p2.y) < 0) && p1.x >= boxLimit.x && p1.x <= boxLimit.x + boxLimit.width;
					bool p1p2NearHorizontalTopEdge = 
						segment.isHorizontal() && ((boxLimit.x - p1.x)*(boxLimit.x + boxLimit.width - p2.x) < 0) && p1.y >= boxLimit.y && p1.y <= boxLimit.y + 
                        boxLimit.height;
					if (p2Inside || sklePointInside || p1p2NearVerticalLeftEdge || p1p2NearHorizontalTopEdge)
					{
						if (completed)
							break;
						continue;
					}
					aFree.add(segment);
					completed = true;
				}
				finally
				{
					// This runs in finally, so the continue and break paths also record whether
					// this segment ended inside.
					sklePointInside = p2Inside;
				}
			}
			if (aFree.size() != 0)
			{
				// Two zero-length segments are added at each end of the kept run, at its first out
				// point and its last in point, before both ends are updated and reduceBodyQuietly
				// runs.
				Point invalidPoint = ((EdgeSegmentLine) aFree.get(0)).getOutPoint();
				aFree.add(0, new EdgeSegmentLineImpl(new Point(invalidPoint), new Point(invalidPoint)));
				aFree.add(0, new EdgeSegmentLineImpl(new Point(invalidPoint), new Point(invalidPoint)));
                invalidPoint = ((EdgeSegmentLine) aFree.get(aFree.size() - 1)).getInPoint();
                aFree.add(new EdgeSegmentLineImpl(new Point(invalidPoint), new Point(invalidPoint)));
                aFree.add(new EdgeSegmentLineImpl(new Point(invalidPoint), new Point(invalidPoint))); 
                reset(aFree);
                base.updateOneEndQuietly(true);
                base.updateOneEndQuietly(false);
				EdgesUtil.getEdgeRepresentationUtil(myParentEdge).reduceBodyQuietly(myParentEdge, true);
			}
			else
			{
				// No segment clear of the box was found, so the default body is used instead.
				myParentEdge.getBody().calculateDefaultBody();
			}
            // The template is reapplied in both branches, then the pooled lists and rectangle are
            // handed back.
            myParentEdge.getBody().completeBody(template);
            objManager.addObject(skeletonSegments);
            objManager.addObject(aFree);
            objManager.addObject(template);
            objManager.addObject(boxLimit);
        }

        /// <summary>
        /// Deltas of vertical sides go to x and all others to y, and on each axis the larger
        /// magnitude wins. For example, fD 3 and lD -7 on vertical sides give (-7, 0), while a
        /// vertical fD 10 with a horizontal lD -4 give (10, -4).
        /// </summary>
        public static  void  validateLoopOnVertexResize(Rectangle oldShape , Rectangle newShape, Edge loop)
        {
            sbyte fSide = getSegmentSide(loop.getBody().getFirstCoreSegment(), oldShape, true);
            sbyte lSide = getSegmentSide(loop.getBody().getLastCoreSegment(), oldShape, false);
            int fD = BoxInfo.getSideConstantCoordinateValue(newShape, fSide) - BoxInfo.getSideConstantCoordinateValue(oldShape, fSide);
            int lD = BoxInfo.getSideConstantCoordinateValue(newShape, lSide) - BoxInfo.getSideConstantCoordinateValue(oldShape, lSide);
            int xd = 0, yd = 0;
            if (BoxInfo.sideIsValid(fSide) && BoxInfo.sideIsVertical(fSide))
            {
                if (Math.abs(xd) < Math.abs(fD))
                    xd = fD;
            }
            else
                if (Math.abs(yd) < Math.abs(fD))
                yd = fD;
            if (BoxInfo.sideIsValid(lSide) && BoxInfo.sideIsVertical(lSide))
            {
                if (Math.abs(xd) < Math.abs(lD))
                    xd = lD;
            }
            else
                if (Math.abs(yd) < Math.abs(lD))
                yd = lD;

            loop.applyParallelTranslation(xd, yd);
        }
        
		/// <summary>
		/// If both ends are inside, returns the side whose constant coordinate is nearest the out
		/// point for the start, or the in point for the end. Otherwise returns the first side in
		/// SIDES order that the segment crosses, or 77 if none does.
		/// </summary>
		private static sbyte getSegmentSide(EdgeSegmentLine segment, Rectangle vrect, bool start)
		{
            Point insidePoint;
            if (vrect.contains(segment.getOutPoint()) && vrect.contains(segment.getInPoint()))
            {
                // inside!
                insidePoint = !start ? segment.getInPoint() : segment.getOutPoint();
                // minSide stays 14 only if SIDES is empty, since any distance is below
                // int.MaxValue.
                int minDistance = int.MaxValue;
                sbyte minSide = 14;
              for (int i = 0; i < BoxInfo.SIDES.Length; i++)
              {
                      sbyte checkSide = BoxInfo.SIDES[i];
                      bool constantCoordinate = BoxInfo.getSideConstantCoordinate(checkSide);
                      int distance = Math.abs(BoxInfo.getPointCoordinate(insidePoint, constantCoordinate) - BoxInfo.getSideConstantCoordinateValue(vrect, checkSide));
                    if (distance < minDistance)
                      {
                          minDistance = distance;
                          minSide = checkSide;
                      }
                  }
                  return minSide;
            }
             // one is inside, another is outside, or they are both outside - do the same!
            ObjectManager objManager = LayoutAccess.getUtilManager().getObjectManager();
            PlaneSegment skeletonLine =(PlaneSegment)objManager.getObject(Class.FromType(typeof(PlaneSegment)));
            skeletonLine.setBoundPoints(segment.getOutPoint(), segment.getInPoint());
            PlaneSegment sideLine =(PlaneSegment)objManager.getObject(Class.FromType(typeof(PlaneSegment)));
            Point A =(Point)objManager.getObject(Class.FromType(typeof(Point)));
            Point B =(Point)objManager.getObject(Class.FromType(typeof(Point)));
            // A and B are pooled points held by sideLine; getSideTo resets the line to each side
            // in turn.
            sideLine.setBoundPoints(A, B);
            try
            {
                for (int i = 0; i < BoxInfo.SIDES.Length; i++)
                {
                    sbyte currentSide = BoxInfo.SIDES[i];
                    BoxInfo.getSideTo(vrect, currentSide, sideLine);
                    Point intersectionPt = PlaneSegment.getIntersection(sideLine, skeletonLine);
                    if (intersectionPt != null)
                        return currentSide;
            }
            }
            finally
            {
                objManager.addObject(sideLine);
                objManager.addObject(A);
                objManager.addObject(B);
            }
            return 77;
        }
		/// <summary>
		/// Built once with its own id generator and reused by all LoopBody instances.
		/// </summary>
		private Graph getTempGraph()
		{
			if (ourTempGraph == null)
			{
                IdGenerator idGen = LayoutAccess.getLayoutFactoryManager().getIdentificationFactory().createIdGenerator();
			    ourTempGraph = new GraphImpl(idGen.getWhiteId());
			    ourTempGraph.setIdGenerator(idGen);
			}
			return ourTempGraph;
		}

		public override string ToString()
		{
			// Prefixes the base description with "[loop] ".
			return "[loop] " + base.ToString();
		}
	}
}
