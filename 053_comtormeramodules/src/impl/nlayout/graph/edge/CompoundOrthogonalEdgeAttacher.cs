using System;
using System.Collections;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
	
/// <summary> Use this attacher to attach a link between two vertices / edges with an orthogonal body.
/// <p>
/// If the end areas of the link overlap, the attaching is delegated
/// to <c>CompoundLinearEdgeAttacher</c>.
/// 
/// </summary>
/// <seealso cref="com.tormera.modules.impl.nlayout.graph.edge.CompoundLinearEdgeAttacher">
/// </seealso>
	
	public class CompoundOrthogonalEdgeAttacher:CompoundLinearEdgeAttacher
	{
		/// <summary>
		/// Matrix that resetMatrix uses for both directions, in the angle case and when the boxes
		/// share only a y-range; rotate(Point, int[]) reads its four entries.
		/// </summary>
		private static readonly int[] matrixARotate;
		
		/// <summary>
		/// Clockwise matrix chosen in doInitActions when the two end boxes share an x-range;
		/// matrixC is paired with it for the way back.
		/// </summary>
		private static readonly int[] matrixBRotate;
		
		/// <summary>
		/// Matrix used after routing to map the points back whenever matrixBRotate was applied on
		/// the way in.
		/// </summary>
		private static readonly int[] matrixC;
		
		/// <summary>
		/// Side keys handed to BoxInfo helpers; in the normalised frame the route leaves the
		/// start's SIDE_RIGHT and enters the end's SIDE_LEFT for a straight route or SIDE_TOP for a
		/// route with one bend.
		/// </summary>
		private const sbyte SIDE_TOP = 12;
		
		private const sbyte SIDE_RIGHT = 14;
		
		private const sbyte SIDE_LEFT = 18;
		
		// intersection points of the other edges incident to the start vertex
		internal java.util.List originalStartIncidentEdges;
		// intersection points of the other edges incident to the end vertex
		internal java.util.List originalEndIncidentEdges;
		
		/// <summary> let neighbour vertex be on right of me.
		/// Edges is linking with my start / end
		/// </summary>
		internal bool startIsInVRight;
		
		internal bool endIsInVRight;
		
		/// <summary> if reverseMark == true => start and end vertices are interchanged.
		/// Link is reversed by that process.
		/// </summary>
		internal bool reverseMark = false;
		
		/// <summary> mirror (only drawing) the link.</summary>
		internal bool mirrored = false;
		
		/// <summary> try to route preferably not though "nearly" intersected area (in order to
		/// generate more nice link)
		/// </summary>
		internal bool preferNonIntersectedArea = false;
		
		/// <summary>
		/// Pivot for every rotation and, through its y, the axis for every mirror; doInitActions
		/// sets it to the smallest x and the smallest y of the two end boxes.
		/// </summary>
		internal java.awt.Point rotPoint;
		
		/// <summary> Matrix to rotate edge in PI/2 clock wise order</summary>
		internal int[] matrixRotateClockWise;
		
		/// <summary> Transfer matrix from PI/2 clock wise order into down->up order</summary>
		internal int[] matrixRotateOrdinary;
		
		/// <summary>
		/// Set when the end boxes overlap along both axes; doInitActions then returns false and
		/// attach(Edge) passes the edge to the base attacher.
		/// </summary>
		internal bool overlapped = false;
		
		/// <summary>
		/// Range of y that the two end boxes share in the normalised frame, used to look for a
		/// straight route; null in the angle case, where the boxes share neither range.
		/// </summary>
		internal com.tormera.modules.nlayout.geometry.LineSegment scopeIntersection = null;

		/// <summary> store my points while not making final attach</summary>
		internal java.util.List myPoints;
		
		/// <summary>
		/// Shared instance handed out by getOrthInstance.
		/// </summary>
		private static CompoundOrthogonalEdgeAttacher theOne;
		
		/// <summary> Constructor for the CompoundOrthogonalEdgeAttacher object </summary>
		public CompoundOrthogonalEdgeAttacher():base()
		{
		}

		// -------------------------------------------------------------

		/// <summary> Main method. Attachs given edge, that is calculate edge's body </summary>
		/// <param name="edge">
		/// - edge (link) to attach
		/// </param>
		public override void  attach(com.tormera.modules.nlayout.graph.Edge edge)
		{
			// One log buffer per call; the finally block below flushes it to the edge-body logger,
			// and printList does nothing while it is null.
			myLog = LoggingCenter.createBuffer(LoggingCenter.getEdgeBodyCalculationLogger(), 0);
			LoggingCenter.appendToBuffer("\n--------attach------------------------", myLog);
			LoggingCenter.appendToBuffer("-->[in]\tedge = ", edge, myLog);
			LoggingCenter.appendToBuffer("[..] edge.start = ", edge.getStart(), myLog);
			LoggingCenter.appendToBuffer("[..] edge.end = ", edge.getEnd(), myLog);
			// Invalid input ends the call before initObjectManagement runs and before any state is
			// built.
			if (!commonInit(edge))
			{
				LoggingCenter.appendToBuffer("-> in data are not valid. exit.", myLog);
				return ;
			}
			
			initObjectManagement();
			
			// A false result has two meanings. If the end boxes overlap (overlapped is set), this
			// instance's fields are wiped and the base class does linear routing. If an end edge
			// has an empty body, the edge is left unchanged.
			if (!doInitActions())
			{
				if (overlapped)
				{
					LoggingCenter.appendToBuffer("-> The case has been recognized as 'overlapping'." + "\nCalculaion is delegeted to linear attacher", myLog);
					clear();
					base.attach(edge);
				}
				return ;
			}
			try
			{
				// prepareAttachData leaves myPoints and the end boxes back in drawing coordinates,
				// and attach() relies on that when it fits the tails to the shapes.
				prepareAttachData();
				attach();
				LoggingCenter.appendToBuffer("<--[out]\tedge.body = ", edge.getBody(), myLog);
			}
			finally
			{
				// Runs even if routing throws, so the log is always written and the shared
				// instance's fields are reset for the next edge.
				LoggingCenter.getEdgeBodyCalculationLogger().log(0, LoggingCenter.clearBuffer(myLog));
				clear();
			}
		}

        //************************************************************
        //***************************INIT*****************************
        //************************************************************


        // -------------------------------------------------------------

        /// <summary> see comments in cls: CompoundLinearEdgeAttacher</summary>
		public override bool doInitActions()
		{
			//  requirements :
			//  no crosses and intersection
			//  rotation by 90 degrees \ and / => clock direction and visa versa
			//  two :
			//  start point overlapped
			//  end point overlapped
			//  case 1: overlapped in right up corners
			//  case 2: overlapped in left down corners : interchange points
			LoggingCenter.appendToBuffer("-->>---- do Init Actions---------"+"\n", myLog);
			com.tormera.modules.nlayout.graph.Graph graph = myEdge.getParentGraph();
			// For edge ends these borrowed rectangles are kept and reshaped further down; for
			// vertex ends the field is replaced by the result of getBoundsTo.
			myStartApproximation = (java.awt.Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects);
			myEndApproximation = (java.awt.Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects);
			if ((myEdge.startIsVertex()))
			{
				// The guide of a vertex end is the centre of its box; e.g. a box at (10, 20) sized
				// 40 x 30 gives (30, 35).
				myStartApproximation = getBoundsTo((com.tormera.modules.nlayout.graph.Vertex)myEdge.getStart());
				myStartGuide = getPointFromOM(myStartApproximation.x + myStartApproximation.width / 2, myStartApproximation.y + myStartApproximation.height / 2);
			}
			if ((myEdge.endIsVertex()))
			{
				myEndApproximation = getBoundsTo((com.tormera.modules.nlayout.graph.Vertex)myEdge.getEnd());
				myEndGuide = getPointFromOM(myEndApproximation.x + myEndApproximation.width / 2, myEndApproximation.y + myEndApproximation.height / 2);
			}
			if (!myEdge.startIsVertex())
			{
				com.tormera.modules.nlayout.graph.Edge startEdge = (com.tormera.modules.nlayout.graph.Edge) myEdge.getStart();
				// An end on an edge with no body has nowhere to attach, so routing stops without
				// setting overlapped.
				if (startEdge.getBody().isEmpty())
				{
					return false;
				}
				// An end on another edge becomes a zero-size box at the point of that edge closest
				// to the opposite guide, so vertex ends and edge ends go through the same code
				// below.
				java.awt.Point startProjection = EdgeRepresentationAuxiliaryUtils.getClosestPointOnEdge(startEdge, myEndGuide);
				myStartApproximation.setBounds(startProjection.x, startProjection.y, 0, 0);
				myStartGuide = startProjection;
			}
			if (!myEdge.endIsVertex())
			{
				com.tormera.modules.nlayout.graph.Edge endEdge = (com.tormera.modules.nlayout.graph.Edge) myEdge.getEnd();
				if (endEdge.getBody().isEmpty())
				{
					return false;
				}
				java.awt.Point endProjection = EdgeRepresentationAuxiliaryUtils.getClosestPointOnEdge(endEdge, myStartGuide);
				myEndApproximation.setBounds(endProjection.x, endProjection.y, 0, 0);
				myEndGuide = endProjection;
			}
			LoggingCenter.appendToBuffer(".. start approximation = ", myStartApproximation, myLog);
			LoggingCenter.appendToBuffer(".. end approximation = ", myEndApproximation, myLog);
			LoggingCenter.appendToBuffer(".. start guide = ", myStartGuide, myLog);
			LoggingCenter.appendToBuffer(".. end guide = ", myEndGuide, myLog);
			// The two results choose the case below: both non-null means the boxes overlap, both
			// null is the angle case, and exactly one non-null is the side case.
			com.tormera.modules.nlayout.geometry.LineSegment intersectionX = com.tormera.modules.nlayout.geometry.BoxInfo.getBoxesXIntersectionTo(myStartApproximation, myEndApproximation, (com.tormera.modules.nlayout.geometry.LineSegment) myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)), myBorrowedObjects));
			com.tormera.modules.nlayout.geometry.LineSegment intersectionY = com.tormera.modules.nlayout.geometry.BoxInfo.getBoxesYIntersectionTo(myStartApproximation, myEndApproximation, (com.tormera.modules.nlayout.geometry.LineSegment) myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)), myBorrowedObjects));
			
			// Boxes that share ranges on both axes overlap, so no orthogonal route is tried.
			if (intersectionX != null && intersectionY != null)
			{
				overlapped = true;
				return false;
			}
			
			if ((myEdge.startIsVertex()))
			{
				// Crossing points are gathered only for vertex ends; for an edge end the list
				// stays null, and the rotate, mirror and side helpers accept that.
				originalStartIncidentEdges = calculateIncidences(graph, myEdge.getStart(), myStartApproximation);
			}
			if ((myEdge.endIsVertex()))
			{
				originalEndIncidentEdges = calculateIncidences(graph, myEdge.getEnd(), myEndApproximation);
			}
			printList(".. start incidences : \n", originalStartIncidentEdges, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
			printList(".. end incidences : \n", originalEndIncidentEdges, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
			
			// Top-left corner of the bounding box of both end boxes; it stays fixed under rotation
			// and mirroring.
			rotPoint = getPointFromOM(System.Math.Min(myStartApproximation.x, myEndApproximation.x), System.Math.Min(myStartApproximation.y, myEndApproximation.y));
			LoggingCenter.appendToBuffer(".. turnPoint = ", rotPoint, myLog);
			
			if (intersectionX == null && intersectionY == null)
			{
				//  special case of angle
				LoggingCenter.appendToBuffer(".. --> angle case", myLog);
				// The edge is reversed when the start guide lies right of the end guide, so that
				// swapStartEnd puts the left box first.
				reverseMark = (myStartGuide.x > myEndGuide.x) == true;
				LoggingCenter.appendToBuffer(".. reverseMark = " + (reverseMark ? "true" : "false"), myLog);
				LoggingCenter.appendToBuffer(".. --> no rotation ", myLog);
				// Apart from the swap and the mirror, the angle case keeps the drawing
				// orientation; matrixARotate serves both directions.
				resetMatrix();
				swapStartEnd();
				// mirror(true) flips only when the start box is not above the end box, so after
				// this call the start is the upper-left end.
				mirrored = mirror(true);
				LoggingCenter.appendToBuffer(".. --> mirrored : " + (mirrored ? "true" : "false"), myLog);
				scopeIntersection = null;
			}
			else
			{
				LoggingCenter.appendToBuffer(".. --> sider case", myLog);
				// metricSource defaults to the y-range, and its segment object is reused below to
				// hold scopeIntersection.
				com.tormera.modules.nlayout.geometry.LineSegment metricSource = intersectionY;
				if (intersectionX != null)
				{
					LoggingCenter.appendToBuffer(".. --> (pi / 4) rotation ", myLog);
					// Boxes that share an x-range get the clockwise matrix before routing and
					// matrixC afterwards.
					matrixRotateClockWise = matrixBRotate;
					matrixRotateOrdinary = matrixC;
					metricSource = intersectionX;
				}
				else
				{
					LoggingCenter.appendToBuffer(".. --> no rotation ", myLog);
					resetMatrix();
				}
				// The rotation comes before the reverse test and the mirror, so both are judged in
				// the rotated frame; prepareAttachData undoes them in the opposite order.
				rotate(matrixRotateClockWise);
				// In this case the box positions decide the reversal, not the guides.
				reverseMark = (myStartApproximation.x > myEndApproximation.x) == true;
				LoggingCenter.appendToBuffer(".. reverseMark = " + (reverseMark ? "true" : "false"), myLog);
				swapStartEnd();
				mirrored = mirror(true);
				LoggingCenter.appendToBuffer(".. --> mirrored : " + (mirrored ? "true" : "false"), myLog);
				// Recomputed from the transformed boxes and written into metricSource, because
				// rotation and mirroring have changed the coordinates that the earlier result
				// described.
				scopeIntersection = com.tormera.modules.nlayout.geometry.BoxInfo.getBoxesYIntersectionTo(myStartApproximation, myEndApproximation, metricSource);
				LoggingCenter.appendToBuffer(".. intersection = ", scopeIntersection, myLog);
				// E.g. a start box 60 high gives a limit of 20, so a shared range of length 20
				// sets the flag and a length of 21 clears it.
				preferNonIntersectedArea = ((scopeIntersection.getLength() <= myStartApproximation.height / 3) == true);
				LoggingCenter.appendToBuffer(".. preferNonIntersectedArea = " + (preferNonIntersectedArea ? "true" : "false"), myLog);
			}
			initRoutingCoordinates("turned and reversed ");
			
			return true;
		}
		
		/// <summary>
		/// Compound vertices are measured by the bounds of their descriptor area; other vertices
		/// fill a borrowed rectangle through their own getBoundsTo.
		/// </summary>
		private java.awt.Rectangle getBoundsTo(com.tormera.modules.nlayout.graph.Vertex vertex)
		{
			if (vertex.getDescriptor().isCompound())
			{
				return vertex.getDescriptor().getArea().getBounds();
			}
			return vertex.getBoundsTo((java.awt.Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects));
		}

		// -------------------------------------------------------------
		
		private void  initRoutingCoordinates(string msg)
		{
			LoggingCenter.appendToBuffer(msg, "\nstart : ", myLog);
			LoggingCenter.appendToBuffer("approximatopn = ", myStartApproximation, myLog);
			LoggingCenter.appendToBuffer("guide = ", myStartGuide, myLog);
			printList("incidences: \n", originalStartIncidentEdges, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
			LoggingCenter.appendToBuffer("end : ", myLog);
			LoggingCenter.appendToBuffer("approximatopn = ", myEndApproximation, myLog);
			LoggingCenter.appendToBuffer("guide = ", myEndGuide, myLog);
			printList("incidences: \n", originalEndIncidentEdges, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
			LoggingCenter.appendToBuffer("myIntersection = ", scopeIntersection, myLog);
		}
		
		/// <summary>
		/// Returns at once when no log buffer exists, so no list is formatted then.
		/// </summary>
		private void  printList(System.String text, java.util.List toBePrint, com.tormera.modules.impl.nlayout.util.ObjectPrinter printer)
		{
			if (myLog == null)
			{
				return ;
			}
			LoggingCenter.appendToBuffer(text, com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(toBePrint, printer), myLog);
		}
		
		/// <summary>
		/// Used when no rotation is needed: the same matrix serves on the way in and on the way
		/// back.
		/// </summary>
		private void  resetMatrix()
		{
			matrixRotateClockWise = matrixARotate;
			matrixRotateOrdinary = matrixARotate;
		}
		
		/// <summary>
		/// For each other edge touching this element, collects the points where its segments cross
		/// the given box; these points are the obstacles the route keeps clear of on each side.
		/// </summary>
		private java.util.List calculateIncidences(com.tormera.modules.nlayout.graph.Graph graph, com.tormera.modules.nlayout.graph.GraphElement current, java.awt.Rectangle area)
		{
			java.util.List incidentEdges = graph.getIncidentEdges(current.getId());
			// A single incident edge can only be myEdge, so there is nothing to avoid.
			if (incidentEdges.size() == 1)
			{
				// vertex is 'not interconnected'
				return java.util.Collections.EMPTY_LIST;
			}
			java.util.List result = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			for (int i = 0; i < incidentEdges.size(); i++)
			{
				com.tormera.modules.nlayout.graph.Edge otherIncident = (com.tormera.modules.nlayout.graph.Edge) incidentEdges.get(i);
				// Compared by id, so myEdge's own segments never count as obstacles.
				if ((otherIncident.getId()).Equals(myEdge.getId()))
				{
					// dot't add myEdge as incidence
					continue;
				}
				java.util.Iterator coreSegments = otherIncident.getBody().coreSegments(true);
				while (coreSegments.hasNext())
				{
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine seg = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) coreSegments.next();
					// At most one point is kept per segment, even when the segment crosses two
					// sides of the box.
					java.awt.Point point = intersect(area, seg);
					
					if (point != null)
					{
						result.add(point);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Only vertical and horizontal segments are considered; any other segment yields null.
		/// </summary>
		private java.awt.Point intersect(java.awt.Rectangle rect, com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine seg)
		{
			if (seg == null || !seg.isValid())
			{
				return null;
			}
			// A vertical segment within the box's x-range is tested against the top edge first and
			// then against the bottom edge; the first hit wins.
			if (seg.isVertical())
			{
				if (com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(rect.x, rect.x + rect.width, seg.getOutPoint().x))
				{
					if (com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(seg.getOutPoint().y, seg.getInPoint().y, rect.y))
					{
						return getPointFromOM(seg.getOutPoint().x, rect.y);
					}
					if (com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(seg.getOutPoint().y, seg.getInPoint().y, rect.y + rect.height))
					{
						return getPointFromOM(seg.getOutPoint().x, rect.y + rect.height);
					}
				}
			}
			else if (seg.isHorizontal() && com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(rect.y, rect.y + rect.height, seg.getOutPoint().y))
			{
				// A horizontal segment within the box's y-range is tested against the left edge
				// first and then against the right edge.
				if (com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(seg.getOutPoint().x, seg.getInPoint().x, rect.x))
				{
					return getPointFromOM(rect.x, seg.getOutPoint().y);
				}
				if (com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(seg.getOutPoint().x, seg.getInPoint().x, rect.x + rect.width))
				{
					return getPointFromOM(rect.x + rect.width, seg.getOutPoint().y);
				}
			}
			return null;
		}

		//************************************************************
		//**************************ATTACHING*************************
		//************************************************************

		// -------------------------------------------------------------

		/// <summary> Prepare <c>myPoints</c> list which contains routing points.</summary>
		private void  prepareAttachData()
		{
			LoggingCenter.appendToBuffer("\n-->>----- prepare attach data ---------", myLog);
			
			// Points are produced in the normalised frame, and the finally block transforms them
			// back whichever route is taken.
			myPoints = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			try
			{
				// right side
				java.util.List upstairs = getSortedIncidencesScope(originalStartIncidentEdges, myStartApproximation, SIDE_RIGHT);
				java.util.List scopeIn = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
				java.util.List downstairs = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
				// After the split, upstairs holds only the coordinates below the shared y-range,
				// scopeIn those inside it and downstairs those above it; when there is no shared
				// range nothing moves.
				splitSortedIncidencesFrom(upstairs, scopeIn, downstairs);
				printList(".. upper start right attaches : \n", upstairs, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
				printList(".. in    start right attaches : \n", scopeIn, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
				printList(".. lower start right attaches : \n", downstairs, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
				
				// A straight route needs a shared range of at least 9.
				if (scopeIntersection != null && scopeIntersection.getLength() >= 9)
				{
					LoggingCenter.appendToBuffer("\t.. Try to create straight body.", myLog);
					java.util.List left = getSortedIncidencesScope(originalEndIncidentEdges, myEndApproximation, SIDE_LEFT);
					printList(".. end left attaches : \n", left, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
					// A horizontal line fits only at a y that is free on both the start's right
					// side and the end's left side, so the obstacles of both sides are merged for
					// the search.
					com.tormera.modules.nlayout.util.MutableInteger commonPlace = findCommonFreePlace(scopeIn, left, scopeIntersection);
					if (commonPlace != null)
					{
						// Two points make one horizontal segment; returning here still runs the
						// finally block.
						myPoints.add(new java.awt.Point(com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(myStartApproximation, SIDE_RIGHT), commonPlace.getValue()));
						myPoints.add(new java.awt.Point(com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(myEndApproximation, SIDE_LEFT), commonPlace.getValue()));
						return ;
					}
					else
					{
						// When no straight place is free, the low end of the shared range becomes
						// an obstacle, so the bend search on upstairs is bounded there.
						addCoordinateTo(upstairs, getPooledInteger(com.ms.vjsharp.util.Utilities.floatToInt(scopeIntersection.getMin())));
					}
				}
				LoggingCenter.appendToBuffer("\n.. create body with one bend. ", myLog);
				printList(".. start right attaches : \n", upstairs, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
				java.util.List top = getSortedIncidencesScope(originalEndIncidentEdges, myEndApproximation, SIDE_TOP);
				printList(".. end top attaches : \n", top, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
				// The search starts from the highest coordinate and goes down, so the chosen y
				// lies as near the end box's level as the gaps allow.
				com.tormera.modules.nlayout.util.MutableInteger startAttachY = calculatePossibleStartAttachY(upstairs, false);
				LoggingCenter.appendToBuffer(".. startAttachY = ", startAttachY, myLog);
				// The same search, run from the smallest x of the end's top side upward, chooses
				// where the vertical leg comes down.
				com.tormera.modules.nlayout.util.MutableInteger endAttachX = calculatePossibleStartAttachY(top, true);
				LoggingCenter.appendToBuffer(".. endAttachX = ", endAttachX, myLog);
				// An L-shaped route: e.g. a start right side at x 100, startAttachY 40, endAttachX
				// 180 and an end top at y 90 give (100, 40), (180, 40), (180, 90).
				myPoints.add(new java.awt.Point(com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(myStartApproximation, SIDE_RIGHT), startAttachY.getValue()));
				myPoints.add(new java.awt.Point(endAttachX.getValue(), startAttachY.getValue()));
				myPoints.add(new java.awt.Point(endAttachX.getValue(), com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(myEndApproximation, SIDE_TOP)));
			}
			finally
			{
				printList("<-- [out] myPoints:\n", myPoints, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
				// The mirror is undone before the rotation because doInitActions applied them in
				// the other order; this also restores the end boxes and guides that attach() reads
				// later.
				if (mirrored)
				{
					mirror(false);
					printList("<-- [out] mirrored myPoints:\n", myPoints, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
				}
				// In the cases without rotation this is the same matrix that was used on the way
				// in.
				rotate(matrixRotateOrdinary);
				printList("<-- [out] turned myPoints:\n", myPoints, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
			}
		}
		
		/// <summary>
		/// Moves items out of the sorted fullList in place and keeps their order, so each target
		/// list stays sorted.
		/// </summary>
		private void  splitSortedIncidencesFrom(java.util.List fullList, java.util.List toBeSplitted, java.util.List restSplitted)
		{
			if (scopeIntersection == null)
			{
				return ;
			}
			for (int i = 0; i < fullList.size(); i++)
			{
				com.tormera.modules.nlayout.util.MutableInteger toBeSplittedBy = (com.tormera.modules.nlayout.util.MutableInteger) fullList.get(i);
				if (scopeIntersection.segmentContainsPoint(toBeSplittedBy.getValue()))
				{
					// remove(i--) keeps the index on the element that slid into the freed slot.
					toBeSplitted.add(fullList.remove(i--));
				}
				else if (toBeSplittedBy.getValue() > scopeIntersection.getMax())
				{
					restSplitted.add(fullList.remove(i--));
				}
			}
		}
		
		
		/// <summary>
		/// Finds a free coordinate between neighbouring obstacles in the sorted list. With
		/// fromStart it walks pairs from the lowest value up and places the result 9 past the lower
		/// value; otherwise it walks from the highest value down and places it 9 below the higher
		/// value. E.g. for [0, 10, 40], fromStart gives 19 and the other direction gives 31.
		/// </summary>
		private com.tormera.modules.nlayout.util.MutableInteger calculatePossibleStartAttachY(java.util.List upstairsAndScope, bool fromStart)
		{
			LoggingCenter.appendToBuffer("-->>>>------search for free place ", myLog);
			printList("\t --> [in] obstacles ", upstairsAndScope, null);
			LoggingCenter.appendToBuffer("\t --> [in] fromStart = " + (fromStart ? "true" : "false"), myLog);
			com.tormera.modules.nlayout.util.MutableInteger result = null;
			int possibleIndex = - 1;
			int possibleLength = System.Int32.MinValue;
			int increment = fromStart ? 1 : - 1;
			int index = fromStart ? 0 : upstairsAndScope.size() - 1;
			while (fromStart ? index < upstairsAndScope.size() - 1 : index > 0)
			{
				com.tormera.modules.nlayout.util.MutableInteger begin = (com.tormera.modules.nlayout.util.MutableInteger) upstairsAndScope.get(index);
				com.tormera.modules.nlayout.util.MutableInteger end = (com.tormera.modules.nlayout.util.MutableInteger) upstairsAndScope.get(index + increment);
				// Multiplying by the increment keeps the gap positive in both walk directions,
				// since the list is ascending.
				int contentLength = (end.getValue() - begin.getValue()) * increment;
				// tricky solution : in some cases it is necessary
				// have link very close to select area
				// else available space is too small
				// and link is placed failty
				if (contentLength >= 18)
				{
					// A gap of at least 18 leaves 9 on each side of the chosen point, and the
					// first such gap in walk order wins.
					result = getPooledInteger(begin.getValue() + 9 * increment);
					break;
				}
				else if (contentLength > possibleLength)
				{
					// Otherwise the largest gap so far is remembered; on a tie, the gap met first
					// is kept.
					possibleLength = contentLength;
					possibleIndex = index;
				}
				index += increment;
			}
			if (result == null)
			{
				// A single coordinate, as from a zero-size box of an edge end whose two side ends
				// coincide, yields that coordinate itself.
				if (possibleIndex == - 1 && upstairsAndScope.size() == 1)
				{
					possibleIndex = 0;
					possibleLength = 0;
				}
				com.tormera.modules.nlayout.util.MutableInteger begin = (com.tormera.modules.nlayout.util.MutableInteger) upstairsAndScope.get(possibleIndex);
				// Fallback to the midpoint of the largest gap; e.g. walking up from begin 10 with
				// length 15 gives 10 + 7 = 17.
				result = getPooledInteger(begin.getValue() + possibleLength / 2 * increment);
			}
			LoggingCenter.appendToBuffer("\t <-- [out] result = ", result, myLog);
			return result;
		}
		
		/// <summary>
		/// Merges the start-side obstacles inside the scope with the end-side obstacles up to the
		/// scope's upper end and with the scope's two ends. It then returns the centre of the
		/// widest gap of at least 9, or null when there is none.
		/// </summary>
		private com.tormera.modules.nlayout.util.MutableInteger findCommonFreePlace(java.util.List upstairs, java.util.List downstairs, com.tormera.modules.nlayout.geometry.LineSegment scope)
		{
			LoggingCenter.appendToBuffer(" -->>>> find common free place: ", myLog);
			printList("\t --> [in] upper [in scope] : ", upstairs, null);
			printList("\t --> [in] lower : ", downstairs, null);
			LoggingCenter.appendToBuffer("\t --> [in] scope = ", scope, myLog);
			
			java.util.List forSearch = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			com.tormera.modules.nlayout.geometry.ListUtil.addAll(forSearch, upstairs);
			for (int i = 0; i < downstairs.size(); i++)
			{
				com.tormera.modules.nlayout.util.MutableInteger obstacle = (com.tormera.modules.nlayout.util.MutableInteger) downstairs.get(i);
				// downstairs is ascending, so the first value past the scope ends the loop.
				if (obstacle.getValue() <= scope.getMax())
				{
					addCoordinateTo(forSearch, obstacle);
				}
				else
				{
					break;
				}
			}
			// The scope's ends are added as obstacles too, which closes the outermost gaps.
			addCoordinateTo(forSearch, getPooledInteger(com.ms.vjsharp.util.Utilities.floatToInt(scope.getMin())));
			addCoordinateTo(forSearch, getPooledInteger(com.ms.vjsharp.util.Utilities.floatToInt(scope.getMax())));
			printList(".. in scope: ", forSearch, null);
			int scopeCenter = com.ms.vjsharp.util.Utilities.floatToInt(scope.getCenter());
			LoggingCenter.appendToBuffer(".. scopeCenter = " + scopeCenter, myLog);
			int maxLength = System.Int32.MinValue;
			int finalIndex = - 1;
			int minDistFromCenter = System.Int32.MaxValue;
			for (int i = 0; i < forSearch.size() - 1; i++)
			{
				int begin = ((com.tormera.modules.nlayout.util.MutableInteger) forSearch.get(i)).getValue();
				int end = ((com.tormera.modules.nlayout.util.MutableInteger) forSearch.get(i + 1)).getValue();
				int possLength = end - begin;
				// Gaps below 9, or below the best width found so far, are skipped.
				if (possLength < 9 || possLength < maxLength)
				{
					continue;
				}
				else if (possLength > maxLength)
				{
					// greater
					maxLength = possLength;
					finalIndex = i;
				}
				else
				{
					// equal
					int distFromCenterAbsolutValue = System.Math.Abs(scopeCenter - (begin + possLength / 2));
					// Among gaps of equal width, the one whose midpoint is nearest the scope
					// centre wins.
					if (distFromCenterAbsolutValue < minDistFromCenter)
					{
						minDistFromCenter = distFromCenterAbsolutValue;
						finalIndex = i;
					}
				}
			}
			LoggingCenter.appendToBuffer(".. finalIndex = " + finalIndex, myLog);
			LoggingCenter.appendToBuffer(".. minDistFromCenter = " + minDistFromCenter, myLog);
			LoggingCenter.appendToBuffer(".. maxLength = " + maxLength, myLog);
			if (finalIndex != - 1)
			{
				int begin = ((com.tormera.modules.nlayout.util.MutableInteger) forSearch.get(finalIndex)).getValue();
				int end = ((com.tormera.modules.nlayout.util.MutableInteger) forSearch.get(finalIndex + 1)).getValue();
				int distFromCenter = (end - begin);
				// An odd gap rounds up: begin 100 and end 115 give 100 + 7 + 1 = 108.
				com.tormera.modules.nlayout.util.MutableInteger result = getPooledInteger(begin + distFromCenter / 2 + distFromCenter % 2);
				LoggingCenter.appendToBuffer("\t <-- [out] coordinate = ", result, myLog);
				return result;
			}
			
			return null;
		}
		
		/// <summary>
		/// Inserts into an ascending list and drops a value already present; e.g. adding 12 to [5,
		/// 20] gives [5, 12, 20], and adding 20 again changes nothing.
		/// </summary>
		private void  addCoordinateTo(java.util.List result, com.tormera.modules.nlayout.util.MutableInteger obstacle)
		{
			int i = 0;
			for (; i < result.size(); i++)
			{
				com.tormera.modules.nlayout.util.MutableInteger forCompare = (com.tormera.modules.nlayout.util.MutableInteger) result.get(i);
				if (obstacle.getValue() == forCompare.getValue())
				{
					return ;
				}
				if (obstacle.getValue() < forCompare.getValue())
				{
					break;
				}
			}
			// i is the index of the first larger element, or the size when none is larger, in
			// which case the value goes to the end.
			result.add(i, obstacle);
		}

        /// <summary> Collect the coordinates of the incidences that lie on the given side of the box.
        /// <p>
        /// The ends of the side are added too.
        /// 
        /// </summary>
        /// <param name="atSide">
        /// - side of the box (at start <see cref="myStartApproximation"/>,
        /// else <see cref="myEndApproximation"/>)
        /// </param>
        /// <param name="list">
        /// - list of incidence to be sorted and checked
        /// (<see cref="originalEndIncidentEdges"/>, <see cref="originalStartIncidentEdges"/>)
        /// </param>
        /// <returns> sorted list of <c>MutableInteger</c> coordinates along the side
        /// 
        /// </returns>
        private java.util.List getSortedIncidencesScope(java.util.List list, java.awt.Rectangle approximation, sbyte atSide)
		{
			// The list may be null, as for an edge end with no crossing points; the result still
			// holds the two end coordinates of the side.
			java.util.List result = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			// Says which coordinate of a point varies along this side; only that coordinate is
			// stored.
			bool addValueX = com.tormera.modules.nlayout.geometry.BoxInfo.getSideVariableCoordinate(atSide);
			for (int i = 0; list != null && i < list.size(); i++)
			{
				java.awt.Point incidence = (java.awt.Point) list.get(i);
				// Points that BoxInfo does not place on this side, with the allowance passed to
				// it, are left out.
				if (!com.tormera.modules.nlayout.geometry.BoxInfo.pointBelongToSide(approximation, atSide, incidence, 1))
				{
					continue;
				}
				addCoordinateTo(result, getPooledInteger(com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(incidence, addValueX)));
			}
			com.tormera.modules.nlayout.geometry.LineSegment apprCoord = com.tormera.modules.nlayout.geometry.BoxInfo.getSideLineTo(approximation, atSide, (com.tormera.modules.nlayout.geometry.LineSegment) myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)), myBorrowedObjects));
			// Adding the side's two ends means the result has at least one entry, so the gap
			// searches always have bounds.
			addCoordinateTo(result, getPooledInteger(com.ms.vjsharp.util.Utilities.floatToInt(apprCoord.getMin())));
			addCoordinateTo(result, getPooledInteger(com.ms.vjsharp.util.Utilities.floatToInt(apprCoord.getMax())));
			
			return result;
		}
		
		// -------------------------------------------------------------

		/// <summary> Return a pooled <c>MutableInteger</c> that holds the given coordinate.
		/// 
		/// </summary>
		/// <param name="coordinate">
		/// to be held
		/// </param>
		/// <returns> always not null
		/// </returns>
		private com.tormera.modules.nlayout.util.MutableInteger getPooledInteger(int coordinate)
		{
			// Taken from myObjectManager and recorded in myBorrowedObjects, like the other
			// temporary objects in this class.
			com.tormera.modules.nlayout.util.MutableInteger result = (com.tormera.modules.nlayout.util.MutableInteger) myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.util.MutableInteger)), myBorrowedObjects);
			result.setValue(coordinate);
			return result;
		}

		// -------------------------------------------------------------

		/// <summary> Main behavior </summary>
		public override void  attach()
		{
			// Expects myPoints from prepareAttachData in drawing coordinates, with at least two
			// entries; the tails may be moved or lengthened to meet the shapes before segments are
			// built.
			LoggingCenter.appendToBuffer("\n-->>--- attach-----------------------", myLog);
			java.awt.Point tryNewStart = createTailNewStart((java.awt.Point) myPoints.get(0), (java.awt.Point) myPoints.get(1), getScopeIdentificationArea(), myStartApproximation);
			LoggingCenter.appendToBuffer(".. possibleNewStart = ", tryNewStart, myLog);
			int length = myPoints.size();
			
			// Both tails are examined before either insertion into the list, so length - 1 and
			// length - 2 still refer to the original last two points.
			java.awt.Point tryNewEnd = createTailNewStart((java.awt.Point) myPoints.get(length - 1), (java.awt.Point) myPoints.get(length - 2), getScopeEndIdArea(), myEndApproximation);
			LoggingCenter.appendToBuffer(".. possibleNewEnd = ", tryNewEnd, myLog);
			if (tryNewStart != null)
			{
				// A returned point is put in front of the list; otherwise the first point may
				// already have been moved in place.
				myPoints.add(0, tryNewStart);
			}
			if (tryNewEnd != null)
			{
				myPoints.add(tryNewEnd);
			}
			printList(".. myPoints updated :\n", myPoints, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter());
			//-----------------------------------------------------
			// completely body data - lets do it
			java.util.List segments = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			// The body's existing segment objects are reused, taken from the back, before any new
			// ones are created.
			com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(segments, myEdge.getBody().coreSegments(true));
			java.util.List res = (java.util.List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			for (int index = 0; index < (myPoints.size() - 1); index++)
			{
				java.awt.Point start = (java.awt.Point) myPoints.get(index);
				java.awt.Point end = (java.awt.Point) myPoints.get(index + 1);
				
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment = (segments.size() == 0?new com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentLineImpl():(com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) segments.remove(segments.size() - 1));
				
				// With reverseMark the routing start is the edge's real end, so each segment is
				// flipped and put at the front; e.g. points P0, P1, P2 give the segments P2 to P1
				// and then P1 to P0.
				java.awt.Point realStart = (!reverseMark?start:end);
				java.awt.Point realEnd = (!reverseMark?end:start);
				segment.setOutPoint(realStart);
				segment.setInPoint(realEnd);
				res.add(!reverseMark?res.size():0, segment);
			}
			// Replaces the body's segments with the new list in one call.
			myEdge.getBody().reset(res);
		}

		// -------------------------------------------------------------

        /// <summary> Calculate new place for tail. Check if point is in intersection with extension
        /// line.
        /// 
        /// </summary>
        /// <param name="tailLast">
        /// link tail base point
        /// </param>
        /// <param name="tailSecondLast">
        /// link tail end point
        /// </param>
        /// <param name="source">
        /// source shape that contains link tail base point
        /// </param>
        /// <param name="approximation">
        /// link tail base point approximation
        /// </param>
        /// <returns> new point in front of <c>tailLast</c> if the extension line does not
        /// intersect the source, else <c>null</c> (<c>tailLast</c> is then moved onto the intersection)
        /// 
        /// </returns>
        private java.awt.Point createTailNewStart(java.awt.Point tailLast, java.awt.Point tailSecondLast, com.tormera.modules.nlayout.graph.Shape source, java.awt.Rectangle approximation)
		{
			// Returns null at once for an edge end, which has no shape, or when the tail already
			// ends inside the shape.
			if (source == null || pointBelongsToArea(source, tailLast))
			{
				return null;
			}
            // coef measures the box diagonal in units of the tail length; e.g. a diagonal of 50
            // and a tail of 25 give 2, so the parameters are -2 and 3 along the tail line.
            double diagonal = com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(approximation.x, approximation.y, approximation.x + approximation.width, approximation.y + approximation.height);
			double coef = diagonal / com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(tailLast, tailSecondLast);
			java.awt.Point projectionPoint = com.tormera.modules.nlayout.geometry.GraphicalUtil.inPoint(tailLast, tailSecondLast, - coef, getPointFromOM());
			java.awt.Point projectionPoint2 = com.tormera.modules.nlayout.geometry.GraphicalUtil.inPoint(tailLast, tailSecondLast, 1 + coef, getPointFromOM());
			
			// The lengthened tail line is cut against the shape, with tailLast passed as the
			// reference point.
			java.awt.Point intersection = getIntersection(source, generateLineUtil(projectionPoint, projectionPoint2, false), tailLast);
			if (intersection == null)
			{
				// If that line misses the shape, the line from tailLast toward the box centre is
				// tried, and its hit is returned as an extra point.
				java.awt.Point extenstionMid = getPointFromOM(approximation.x + approximation.width / 2, approximation.y + approximation.height / 2);
				java.awt.Point intersection2 = getIntersection(source, generateLineUtil(tailLast, extenstionMid, false), tailLast);
				return intersection2; // no intersection on the extension line: intersect towards the approximation center
			}
			// move tail base point onto the intersection
			if (tailLast.x == tailSecondLast.x)
			{
				// Only the coordinate along the tail changes, so the tail stays axis-parallel: a
				// vertical tail moves in y, any other tail moves in x.
				tailLast.y = intersection.y;
			}
			else
			{
				tailLast.x = intersection.x;
			}
			return null;
		}

        /// <summary>Returns start side geometry shape that contains start point</summary>
        private com.tormera.modules.nlayout.graph.Shape getScopeIdentificationArea()
		{
			// With reverseMark the first routed point belongs to the edge's end, so the end
			// vertex's area is used; an edge end gives null.
			return (!reverseMark?(!myEdge.startIsVertex()?null:((com.tormera.modules.nlayout.graph.Vertex) myEdge.getStart()).getDescriptor().getArea()):(!myEdge.endIsVertex()?null:((com.tormera.modules.nlayout.graph.Vertex) myEdge.getEnd()).getDescriptor().getArea()));
		}

        /// <summary>Returns end side geometry shape that contains end point</summary>
        private com.tormera.modules.nlayout.graph.Shape getScopeEndIdArea()
		{
			// Counterpart of getScopeIdentificationArea for the last routed point.
			return (!reverseMark?(!myEdge.endIsVertex()?null:((com.tormera.modules.nlayout.graph.Vertex) myEdge.getEnd()).getDescriptor().getArea()):(!myEdge.startIsVertex()?null:((com.tormera.modules.nlayout.graph.Vertex) myEdge.getStart()).getDescriptor().getArea()));
		}

		//************************************************************
		//****************************ROTATE**************************
		//************************************************************


		private void  swapStartEnd()
		{
			// for easier body routing process (swap start*** and end***)
			// Also interchange sides in start*** and end***
			if (!reverseMark)
			{
				// Does nothing unless reverseMark is set; myEdge itself is not changed, so
				// attach() uses reverseMark to restore the real direction.
				return ;
			}
			// swap start.* with end.*
			java.awt.Rectangle startArea = myStartApproximation;
			myStartApproximation = myEndApproximation;
			myEndApproximation = startArea;
			java.awt.Point startGuide = myStartGuide;
			myStartGuide = myEndGuide;
			myEndGuide = startGuide;
			java.util.List startProp = originalStartIncidentEdges;
			originalStartIncidentEdges = originalEndIncidentEdges;
			originalEndIncidentEdges = startProp;
			bool boolTemp = startIsInVRight;
			startIsInVRight = endIsInVRight;
			endIsInVRight = boolTemp;
		}
		
		/// <summary>
		/// With the flag true, the call flips only when the start box is not above the end box and
		/// reports whether it flipped; with false, it flips unconditionally, which undoes an
		/// earlier flip.
		/// </summary>
		private bool mirror(bool returnIfNotMirrored)
		{
			if (returnIfNotMirrored && myStartApproximation.y < myEndApproximation.y)
			{
				return false;
			}
			mirror(myStartApproximation, returnIfNotMirrored);
			mirror(myEndApproximation, returnIfNotMirrored);
			mirror(myStartGuide);
			mirror(myEndGuide);
			mirror(originalStartIncidentEdges);
			mirror(originalEndIncidentEdges);
			// myPoints is still null during doInitActions, so it is flipped only on the way back.
			mirror(myPoints);
			
			return true;
		}
		
		private void  mirror(java.util.List list)
		{
			if (list == null)
			{
				return ;
			}
			for (int i = 0; i < list.size(); i++)
			{
				mirror((java.awt.Point) list.get(i));
			}
		}

		// -------------------------------------------------------------
				
		/// <summary> Change y coordinate value to axis where special points are mirrored</summary>
		/// <param name="forMir">
		/// - point to be mirrored
		/// </param>
		private void  mirror(java.awt.Point forMir)
		{
			// Reflection about y = rotPoint.y: with rotPoint.y at 100, y 130 becomes 70, and
			// applying the reflection twice gives 130 again.
			forMir.y = forMir.y - 2 * (forMir.y - rotPoint.y);
		}
		
		private void  mirror(java.awt.Rectangle area, bool returnIfNotMirrored)
		{
			// A corner chosen by the flag is reflected and becomes the new location; width and
			// height are unchanged.
			java.awt.Point tPoint = com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(area, (!returnIfNotMirrored?((sbyte) 11):((sbyte) 17)), getPointFromOM());
			mirror(tPoint);
			
			area.setLocation(tPoint);
		}

		// -------------------------------------------------------------
		
		/// <summary> Common rotate</summary>
		private void rotate(int[] matrix)
		{
			// Everything that prepareAttachData or attach() reads later is transformed together,
			// so the data stay consistent with one another.
			rotate(myStartApproximation, matrix);
			rotate(myEndApproximation, matrix);
			rotate(myStartGuide, matrix);
			rotate(myEndGuide, matrix);
			rotate(originalStartIncidentEdges, matrix);
			rotate(originalEndIncidentEdges, matrix);
			rotate(myPoints, matrix);
		}

        /// <summary> Rotate according to rotPoint and matrix</summary>
        /// <param name="forRot">
        /// - point to be rotated. can not pe null
        /// </param>
        /// <param name="matrix">
        /// - transfer matrix, can not be null
        /// </param>
        private void rotate(java.awt.Point forRot, int[] matrix)
        {
            // Coordinates are taken relative to rotPoint, multiplied and shifted back; e.g. a
            // matrix {0, 1, -1, 0} would send offset (3, 5) to (-5, 3).
            forRot.x = forRot.x - rotPoint.x;
            forRot.y = forRot.y - rotPoint.y;
            int newX = forRot.x * matrix[0] + forRot.y * matrix[2];
            int newY = forRot.x * matrix[1] + forRot.y * matrix[3];
            forRot.x = newX + rotPoint.x;
            forRot.y = newY + rotPoint.y;
		}
		
		private void  rotate(java.awt.Rectangle area, int[] matrix)
		{
            java.awt.Point min = getPointFromOM(area.x, area.y);
            java.awt.Point max = getPointFromOM(area.x + area.width, area.y + area.height);
			rotate(min, matrix);
			rotate(max, matrix);
			// The rectangle is rebuilt from both rotated corners with add, so it becomes their
			// bounding box even when the rotation swapped which corner is smaller.
			area.setSize(0, 0);
			area.setLocation(min);
			area.add(max);
		}

        /// <summary> Rotate all points in given list</summary>
        /// <param name="points">
        /// - list of <c>Point</c> instances. points can be null
        /// or empty list
        /// </param>
        /// <param name="matrix">transfer matrix</param>
        /// <seealso cref="rotate(java.awt.Point, int[])">
        /// </seealso>
        private void rotate(java.util.List points, int[] matrix)
        {
            if (points == null)
            {
                return;
            }
            for (int i = 0; i < points.size(); i++)
            {
                rotate((java.awt.Point)points.get(i), matrix);
            }
		}
		public override void  clear()
		{
			// The base state is cleared first, then every per-call field here; overlapped is only
			// ever set to true elsewhere, so it must be reset here for the next edge.
			base.clear();
			originalStartIncidentEdges = null;
			originalEndIncidentEdges = null;
			startIsInVRight = false;
			endIsInVRight = false;
			preferNonIntersectedArea = false;
			rotPoint = null;
			matrixRotateClockWise = null;
			matrixRotateOrdinary = null;
			reverseMark = false;
			mirrored = false;
			scopeIntersection = null;
			overlapped = false;
			myPoints = null;
		}

		// -------------------------------------------------------------
		
		/// <summary>Gets orthInstance Property</summary>
		public static CompoundOrthogonalEdgeAttacher getOrthInstance()
		{
			// Created on first call and then shared, so all callers use one set of per-call
			// fields, which attach(Edge) resets at its end.
			if (theOne == null)
			{
				theOne = new CompoundOrthogonalEdgeAttacher();
			}
			return theOne;
		}
	}
}
