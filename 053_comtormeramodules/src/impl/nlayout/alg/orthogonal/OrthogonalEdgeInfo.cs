using System;
using static com.tormera.modules.impl.nlayout.alg.orthogonal.Lattice;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.impl.nlayout.alg.orthogonal
{
	/// <summary>
	/// Edge contains: 1. starting vertex, 2. ending vertex, 3. row with bend, 4. colomn with bend
	/// after start and end, the algorithm can determine bend
	/// edge body reflectes edge's bend or directness (of course, if edge is straight then row and colomn is null)
	/// </summary>
	public class OrthogonalEdgeInfo : Pair
	{
		
		/// Starting vertex of the edge
		/// 
		private OrthogonalVertexInfo edgeStartInfo;
		
		/// ending vertex of the edge
		/// 
		private OrthogonalVertexInfo edgeEndInfo;
		
		public static readonly ObjectManager.Guardian GUARDIAN;
		
		public OrthogonalEdgeInfo()
			: base(null, null)
		{
		}
		
		/// Creates edge body
		/// <param name="edge">- edge, for whivh body is built
		/// </param>
		public virtual void  createBody(Edge edge)
		{
			OrthogonalEdgeInfo edgeInfo = this;
			java.util.ArrayList list = new java.util.ArrayList();
			GraphElementFactory factory = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
			if (!edgeInfo.isStraight())
			{
				// The bend point takes its x from the bend column and its y from the bend row, so
				// despite their names row holds an x coordinate and colomn a y coordinate.
				int row = myColomn.getPosition();
				int colomn = myRow.getPosition();
				java.awt.Point linkingPoint = new java.awt.Point(row, colomn);
				ObjectManager utilManager = LayoutAccess.getUtilManager().getObjectManager();
				java.awt.Rectangle vertexBounds = edge.getStart().getBoundsTo((java.awt.Rectangle) utilManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
				java.awt.Rectangle endVertBounds = edge.getEnd().getBoundsTo((java.awt.Rectangle) utilManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
				// The third argument is true when the bend's x falls within the vertex's
				// horizontal extent; getOutPoint then leaves the vertex vertically rather than
				// horizontally.
				java.awt.Point startEdgePoint = edgeInfo.getOutPoint(vertexBounds, linkingPoint, LineSegment.segmentContainsPoint(vertexBounds.x, vertexBounds.x + vertexBounds.width, row));
				java.awt.Point endEdgePoint = edgeInfo.getOutPoint(endVertBounds, linkingPoint, LineSegment.segmentContainsPoint(endVertBounds.x, endVertBounds.x + endVertBounds.width, row));
				list.add(factory.createEdgeSegmentLine(startEdgePoint, linkingPoint));
				list.add(factory.createEdgeSegmentLine(new java.awt.Point(linkingPoint), endEdgePoint));
				// The body is reset before the null checks, so a missing boundary point is filled
				// in afterwards by updateStart or updateEnd on the already rebuilt body.
				edge.getBody().reset(list);
				if (startEdgePoint == null)
				{
					edge.updateStart();
				}
				if (endEdgePoint == null)
				{
					edge.updateEnd();
				}
				// Both rectangles taken from the object manager are handed back here, and only on
				// the bent path, because the straight path never takes any.
				utilManager.addObject(vertexBounds);
				utilManager.addObject(endVertBounds);
			}
			else
			{
				edge.getBody().calculateDefaultBody();
			}
		}
		
		private java.awt.Point getOutPoint(java.awt.Rectangle avBounds, java.awt.Point linkingPoint, bool isHorizFrom)
		{
			// The second point shares the bend's x (vertical line) or its y (horizontal line), so
			// the line through the two points runs along one axis from the bend towards the
			// vertex.
			java.awt.Point p = (!isHorizFrom)?new java.awt.Point(0, linkingPoint.y):new java.awt.Point(linkingPoint.x, 0);
			ObjectManager manager = LayoutAccess.getUtilManager().getObjectManager();
			// This first fetched object is discarded and only the second is used and returned to
			// the manager.
			manager.getObject(java.lang.Class.FromType(typeof(PlaneLine)));
			PlaneLine line = (PlaneLine) manager.getObject(java.lang.Class.FromType(typeof(PlaneLine)));
			line.setGeneratrixPoints(linkingPoint, p);
			java.util.ArrayList intersections = (java.util.ArrayList) manager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			line.getIntersectionsWithRect(avBounds, intersections);
			// Of all intersections with the vertex bounds, the one nearest the bend is kept; with
			// no intersections the method returns null.
			int minDistance = System.Int32.MaxValue;
			java.awt.Point min = null;
			for (int i = 0; i < intersections.size(); i++)
			{
				java.awt.Point intersection = (java.awt.Point) intersections.get(i);
				// Distance is truncated to an int, so two intersections less than one unit apart
				// compare equal and the first one found wins.
				int dist = com.ms.vjsharp.util.Utilities.doubleToInt(GraphicalUtil.distance(intersection, linkingPoint));
				if (dist < minDistance)
				{
					minDistance = dist;
					min = intersection;
				}
			}
			manager.addObject(line);
			manager.addObject(intersections);
			return min;
		}
		
		public override System.String ToString()
		{
			return base.ToString();
		}

		public virtual void  becomeStraight()
		{
			setColomn(null);
			setRow(null);
		}
		/// Checks whether edge body is straight or not
		/// 
		public virtual bool isStraight()
		{
			// Side effect: when the edge is straight this clears the stored bend, so any later
			// getRow or getColomn on this edge returns null.
			if (edgeStartInfo.getRow().Equals(edgeEndInfo.getRow()) || edgeStartInfo.getColomn().Equals(edgeEndInfo.getColomn()))
			{
				becomeStraight();
				return true;
			}
			return false;
		}
		
		public virtual bool isVertical()
		{
			if (edgeStartInfo.getColomn().Equals(edgeEndInfo.getColomn()))
			{
				becomeStraight();
				return true;
			}
			return false;
		}
		
		public virtual bool isHorizontal()
		{
			if (edgeStartInfo.getRow().Equals(edgeEndInfo.getRow()))
			{
				becomeStraight();
				return true;
			}
			return false;
		}
		/// Checks whether edge body deals with definite point
		/// <param name="rowNo/colomnNo"> - point to be tested (if it lies within edge body or not)
		/// </param>
		/// <returns> true if edge body deals with the point, false - otherwise
		/// </returns>
		public virtual bool bodyDealsWithPoint(int rowNo, int colomnNo)
		{
			OrthogonalEdgeInfo edgeInfo = this;
			if (edgeInfo.isStraight())
			{
				// Straight edge: if the rows differ it is vertical, so rowNo must lie between the
				// two row numbers and colomnNo must equal the shared column; otherwise the roles
				// are swapped.
				return (edgeStartInfo.getRow().getNo() != edgeEndInfo.getRow().getNo())?edgeInfo.checkElements(edgeStartInfo.getRow().getNo(), edgeEndInfo.getRow().getNo(), rowNo, edgeEndInfo.getColomn().getNo(), colomnNo):edgeInfo.checkElements(edgeStartInfo.getColomn().getNo(), edgeEndInfo.getColomn().getNo(), colomnNo, edgeEndInfo.getRow().getNo(), rowNo);
			}
			// A bent edge is tested as two axis-aligned legs through the bend, one from the start
			// vertex to the bend and one from the bend to the end vertex; a match on either leg
			// counts.
			bool result = ((edgeStartInfo.getRow().getNo() == getRow().getNo())?(edgeInfo.checkElements(edgeStartInfo.getColomn().getNo(), getColomn().getNo(), colomnNo, getRow().getNo(), rowNo) || edgeInfo.checkElements(getRow().getNo(), edgeEndInfo.getRow().getNo(), rowNo, getColomn().getNo(), colomnNo)):(edgeInfo.checkElements(edgeStartInfo.getRow().getNo(), getRow().getNo(), rowNo, getColomn().getNo(), colomnNo) || edgeInfo.checkElements(getColomn().getNo(), edgeEndInfo.getColomn().getNo(), colomnNo, getRow().getNo(), rowNo)));
			return result;
		}
		
		private bool checkElements(int sOuterBord, int eOuterBord, int elToCheck, int rowInView, int colomnInView)
		{
			// Bounds are ordered first so the range test works whichever end has the larger
			// number; both bounds are inclusive.
			if (sOuterBord > eOuterBord)
			{
				int tmp = sOuterBord;
				sOuterBord = eOuterBord;
				eOuterBord = tmp;
			}
			return (sOuterBord <= elToCheck && elToCheck <= eOuterBord && (rowInView == colomnInView));
		}
		
		public virtual void  setStartVertex(OrthogonalVertexInfo edgeStartInfo)
		{
			this.edgeStartInfo = edgeStartInfo;
		}
		
		public virtual void  setEndVertex(OrthogonalVertexInfo edgeEndInfo)
		{
			this.edgeEndInfo = edgeEndInfo;
		}
		/// definition of edge bend, according to the rule 
		public virtual void  calculateBend()
		{
			if (edgeStartInfo != null && edgeEndInfo != null)
			{
				// Vertices sharing a row or a column need no bend; otherwise the bend takes the
				// end vertex's row and the start vertex's column, for example start at row 2
				// column 5 and end at row 7 column 1 bends at row 7 column 5.
				if (edgeEndInfo.getRow().getNo() == edgeStartInfo.getRow().getNo() || edgeEndInfo.getColomn().getNo() == edgeStartInfo.getColomn().getNo())
				{
					setRow(null);
					setColomn(null);
				}
				else
				{
					setRow(edgeEndInfo.getRow());
					setColomn(edgeStartInfo.getColomn());
				}
			}
		}
		/// Searches for appropriate point, thet locates between start (end) vertex and bend 
		/// with this point edge will be linked to the vertex in future
		/// <param name="searchFromStart"> - if true, then point will be serched between bend and start vertex,
		/// if false then it will be serched between bend and end vertex
		/// </param>
		/// <param name="condition"> - it describes if concrete element (its number) locates in near layers or not
		/// </param>
		/// <param name="oprimizer"> - class, providing service of edge serching in fictive grid
		/// </param>
		/// <returns> appropriate point
		/// </returns>
		public virtual java.awt.Point getGoodPoint(bool searchFromStart, ClearHead.GridElementCondition condition, ClearHead oprimizer)
		{
			Pair start = (!searchFromStart)?edgeEndInfo:edgeStartInfo;
			Pair end = (!searchFromStart)?edgeStartInfo:edgeEndInfo;
			
			if (isStraight())
			{
				return getGoodPointOnSegment(start, end, condition, oprimizer);
			}
			else
			{
				java.awt.Point startPos;
				java.awt.Point endPos;
				// For a bent edge the leg nearest the chosen vertex is searched first; the far leg
				// is tried only when the near one yields nothing.
				startPos = getGoodPointOnSegment(start, this, condition, oprimizer);
				if (startPos == null)
				{
					endPos = getGoodPointOnSegment(this, end, condition, oprimizer);
					return endPos;
				}
				else
				{
					return startPos;
				}
			}
		}
		/// Searches point for edge (vertical or horizontal)
		/// <param name="start"> - start (end) vertex
		/// </param>
		/// <param name="end"> - end (start)vertex
		/// </param>
		/// <returns> appropriate point
		/// </returns>
		public virtual java.awt.Point getGoodPointOnSegment(Pair start, Pair end, ClearHead.GridElementCondition condition, ClearHead oprimizer)
		{
			java.awt.Point result = null;
			bool isVertical = true;
			// test is true when both ends share a row, so the walk runs along the columns;
			// getLatticeElement(test) then gives the fixed row or column.
			bool test = (start.getRow().Equals(end.getRow())?true:false);
			int bVal = start.getLatticeElement(!test).getNo();
			int eVal = end.getLatticeElement(!test).getNo();
			int val = end.getLatticeElement(test).getNo();
			if (!condition.checkGridElement(val, test))
				return null;
			bool inc = (bVal < eVal)?true:false;
			// The walk starts one step past the start element, so the start itself is never
			// checked, and it runs up to and including the end element.
			int i = bVal + ((!inc)?- 1:1);
			while (inc ? i <= eVal : i >= eVal)
			{
				// The step sits in finally so the counter still moves when the condition check
				// throws or the loop is left by return.
				try
				{
					if (condition.checkGridElement(i, test != isVertical))
					{
						int r = test != isVertical?i:val;
						int c = test != isVertical?val:i;
						// Points taken by other edges are skipped; this edge is passed so its own
						// occupation is not counted.
						if (!oprimizer.latticePointIsBusy(r, c, this))
						{
							return new java.awt.Point(r, c);
						}
					}
				}
				finally
				{
					if (inc)
						i++;
					else
						i--;
				}
			}
			return result;
		}

        /// <summary>
        ///  Shortens the edge's bend if necessary
        /// </summary>
        /// <param name="incidentVertexInfo">
        ///  - a vertex info contains incident vertex</param>
        /// <param name="incidentVertex">
        ///  - a vertex, contains new position for the bend</param>
        /// <param name="edge">
        ///  - edge, to be shorten</param>
        public virtual void verifyNearestBend(
            OrthogonalVertexInfo incidentVertexInfo, Vertex incidentVertex, Edge edge)
		{
			EdgeSegmentLine edgeSegment1 = (EdgeSegmentLine) edge.getBody().getSegmentWithNo(0);
			EdgeSegmentLine edgeSegment2 = (EdgeSegmentLine) edge.getBody().getSegmentWithNo(1);
			
			// The moved vertex shares the bend's row, so the bend and the adjoining segment ends
			// are moved to the vertex's y, and the core segment end next to that vertex is set to
			// its position.
			if (myRow.Equals(incidentVertexInfo.getRow()))
			{
				edgeSegment1.getInPoint().y = incidentVertex.getDescriptor().getY();
				edgeSegment2.getOutPoint().y = incidentVertex.getDescriptor().getY();
				java.awt.Point someSegPoint = edgeStartInfo.Equals(incidentVertexInfo) ? edge.getBody().getFirstCoreSegment().getOutPoint() : edge.getBody().getLastCoreSegment().getInPoint();
				someSegPoint.x = incidentVertex.getDescriptor().getX();
				someSegPoint.y = incidentVertex.getDescriptor().getY();
			}
			else if (myColomn.Equals(incidentVertexInfo.getColomn()))
			{
				edgeSegment1.getInPoint().x = incidentVertex.getDescriptor().getX();
				// edgeSegment2 can be null here because only this branch checks it; the row branch
				// and the start-side use of it below assume it exists.
				if (edgeSegment2 != null)
				{
					edgeSegment2.getOutPoint().x = incidentVertex.getDescriptor().getX();
				}
				java.awt.Point someSegPoint = edgeStartInfo.Equals(incidentVertexInfo) ? edge.getBody().getFirstCoreSegment().getOutPoint() : edge.getBody().getLastCoreSegment().getInPoint();
				someSegPoint.x = incidentVertex.getDescriptor().getX();
				someSegPoint.y = incidentVertex.getDescriptor().getY();
			}
			else
			{
				// The new bend keeps the fixed coordinate of the segment touching the moved
				// vertex, and a new segment from the vertex to that bend is added at the start or
				// end of the body.
				bool isHorizontal = (edgeStartInfo.Equals(incidentVertexInfo) && edgeSegment1.isHorizontal() || edgeEndInfo.Equals(incidentVertexInfo) && edgeSegment2.isHorizontal()) ? true : false;
                java.awt.Point newBend = null;
				if (isHorizontal)
				{
					newBend = new java.awt.Point(edgeSegment1.getInPoint().x, incidentVertex.getDescriptor().getY());
				}
				else
				{
					// vertical segment
					newBend = new java.awt.Point(incidentVertex.getDescriptor().getX(), edgeSegment1.getInPoint().y);
				}
				GraphElementFactory factory = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
				if (edgeStartInfo.Equals(incidentVertexInfo))
				{
					edgeSegment1.setOutPoint(newBend);
					EdgeSegmentLine newSeg1 = factory.createEdgeSegmentLine(new java.awt.Point(incidentVertex.getDescriptor().getX(), incidentVertex.getDescriptor().getY()), new java.awt.Point(newBend));
					edge.getBody().addSegment(0, newSeg1);
				}
				else
				{
					edgeSegment2.setInPoint(newBend);
					EdgeSegmentLine newSeg2 = factory.createEdgeSegmentLine(new java.awt.Point(newBend), new java.awt.Point(incidentVertex.getDescriptor().getX(), incidentVertex.getDescriptor().getY()));
					edge.getBody().addSegment(newSeg2);
				}
				
			}
		}
		static OrthogonalEdgeInfo()
		{
			GUARDIAN = new EdgeInfoGuardian();
		}

        /// <summary>
        /// Pool hooks: create builds a blank instance and clear drops every reference so a reused
        /// instance holds no stale rows, columns or vertices.
        /// </summary>
        public class EdgeInfoGuardian : ObjectManager.Guardian
        {
            public EdgeInfoGuardian()
            {
            }
            public virtual void  clear(System.Object o)
            {
                OrthogonalEdgeInfo ei = (OrthogonalEdgeInfo) o;
                ei.myRow = null;
                ei.myColomn = null;
                ei.edgeStartInfo = null;
                ei.edgeEndInfo = null;
            }
            
            public virtual System.Object create()
            {
                return new OrthogonalEdgeInfo();
            }
        }
    }
}
