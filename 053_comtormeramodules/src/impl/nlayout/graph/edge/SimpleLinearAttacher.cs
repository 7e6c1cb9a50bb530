/*
 * Computes one straight segment for an edge, running between the bounding boxes of its two
 * vertices, and picks the box sides and the positions along them so that the new line keeps clear
 * of the attach points of other edges at each vertex. attach drives the work. prepare classifies
 * how the boxes overlap and may swap the ends, collectIncidentEdges sorts the neighbouring edges
 * into left, center and right lists for each side, and one of attachOverlapping, attachFacing or
 * attachAngling fills attachSegment. The edge body is then replaced by that segment. All working
 * state lives in instance fields of a shared instance and in objects borrowed from the
 * ObjectManager, which cleanup returns and resets, so calls on one instance must not overlap.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge
{
    using LayoutAccess = com.tormera.modules.nlayout.LayoutAccess;
    using GraphElementId = com.tormera.modules.nlayout.identification.GraphElementId;
    using ObjectManager = com.tormera.modules.nlayout.util.ObjectManager;
    using BoxInfo = com.tormera.modules.nlayout.geometry.BoxInfo;
    using LineSegment = com.tormera.modules.nlayout.geometry.LineSegment;
    using ListUtil = com.tormera.modules.nlayout.geometry.ListUtil;
    using PlaneLine = com.tormera.modules.nlayout.geometry.PlaneLine;
    using PlaneSegment = com.tormera.modules.nlayout.geometry.PlaneSegment;
    using CollectionUtil = com.tormera.modules.impl.nlayout.util.CollectionUtil;
    using Edge = com.tormera.modules.nlayout.graph.Edge;
    using GraphElement = com.tormera.modules.nlayout.graph.GraphElement;
    using Graph = com.tormera.modules.nlayout.graph.Graph;
    using Vertex = com.tormera.modules.nlayout.graph.Vertex;
    using SimpleEdgeBody = com.tormera.modules.nlayout.graph.edge.SimpleEdgeBody;
    using EdgeSegmentLine = com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine;

    using Rectangle = java.awt.Rectangle;
    using Point = java.awt.Point;
    using List = java.util.List;
    using ArrayList = java.util.ArrayList;
    using Iterator = java.util.Iterator;
    using Class = java.lang.Class;
    using Math = java.lang.Math;
    using Utilities = com.ms.vjsharp.util.Utilities;

    //********************************************************
    //*   Implementation of EdgeAttacher for LinearEdge
    //********************************************************

    public class SimpleLinearAttacher : EdgeAttacher
    {
        /// <summary>
        /// Leaves the pool references empty; attach and checkAttach fill them at the start of each
        /// call.
        /// </summary>
        public SimpleLinearAttacher() {
            objectManager = null;
            pooledObjects = null;
        }

        /// <summary>
        /// Lazily creates the single shared instance. Every caller therefore shares the per-call
        /// fields that attach fills and cleanup clears.
        /// </summary>
        public static SimpleLinearAttacher getInstance() {
            if (instance == null) {
                instance = new SimpleLinearAttacher();
            }
            return instance;
        }

        /// <summary>
        /// Replaces the edge body with one straight segment between the two vertex boxes; when
        /// prepare rejects the edge, the body is left as it was.
        /// </summary>
        public virtual void attach(Edge edge) {
            objectManager = LayoutAccess.getUtilManager().getObjectManager();
            // Registers the guardian only once, so pooled IncidentEdgeInfo objects are built and
            // emptied by IncidentEdgeInfoGuardian.
            if (!objectManager.classIsGuarded(Class.FromType(typeof(IncidentEdgeInfo)))) {
                objectManager.registerGuardian(incidentInfoGuardian, Class.FromType(typeof(IncidentEdgeInfo)));
            }
            // Every object borrowed during this call is added to this list, so that cleanup can
            // hand them all back in one step.
            pooledObjects = (List) objectManager.getObject(Class.FromType(typeof(ArrayList)));
            try {
                // prepare returns false when the edge, its graph or either vertex is missing; the
                // finally block still runs cleanup.
                if (!prepare(edge)) {
                    return;
                }
                cutInvisibleSegments();
                collectIncidentEdges();
                // Both projections overlap means the boxes overlap; exactly one overlapping
                // projection means they face each other; neither means they sit diagonally.
                if (attachCase == CASE_INTERSECTING) {
                    attachOverlapping();
                } else if (attachCase == CASE_X_INTERSECTING || attachCase == CASE_Y_INTERSECTING) {
                    attachFacing();
                } else {
                    attachAngling();
                }

                // When prepare swapped the ends, the segment's start point lies on the edge's end
                // vertex. Exchanging the points back makes the body run from the edge's start to
                // its end.
                edge.getBody().reset(null);
                edge.getBody().addSegment(
                    new EdgeSegmentLineImpl(swapped ? attachSegment.getEndPoint() : attachSegment.getStartPoint(),
                    swapped ? attachSegment.getStartPoint() : attachSegment.getEndPoint()));
            } finally {
                // Runs in finally so that pooled objects go back and the fields are reset even
                // after an early return or an exception.
                cleanup();
            }
        }

        // Checks validity of attaching the edge to the given GraphElement.
        // ! Doesn`t check : possible duplication of edges !

        public virtual bool checkAttach(Edge edge, bool start) {
            // An edge with no core segments cannot be tested, so it is rejected before any pooled
            // object is borrowed.
            if (edge == null || edge.getBody().getCoreSegmentsAmount() < 1) {
                return false;
            }

            GraphElement graphElement = start ? edge.getStart() : edge.getEnd();
            objectManager = LayoutAccess.getUtilManager().getObjectManager();
            // This rectangle is borrowed without the pooledObjects list, because this method does
            // not run inside attach; it is returned explicitly in the finally block.
            Rectangle rect = graphElement.getBoundsTo((Rectangle) objectManager.getObject(Class.FromType(typeof(Rectangle))));
            try {
                if (rect == null) {
                    return false;
                }

                // For the start, the point tested is the out point of the first core segment; for
                // the end, it is the in point of the last core segment.
                Point point = start ?
                    edge.getBody().getFirstCoreSegment().getOutPoint() :
                    edge.getBody().getLastCoreSegment().getInPoint();
                if (point == null) {
                    return false;
                }

                // A tolerance of one unit is passed to each side test. The attach counts as valid
                // when the point lies on any of the four sides.
                int delta = 1;
                return BoxInfo.pointBelongToSide(rect, LEFT_SIDE, point, delta) ||
                    BoxInfo.pointBelongToSide(rect, TOP_SIDE, point, delta) ||
                    BoxInfo.pointBelongToSide(rect, RIGHT_SIDE, point, delta) ||
                    BoxInfo.pointBelongToSide(rect, BOTTOM_SIDE, point, delta);
            } finally {
                objectManager.addObject(rect);
            }
        }

        /**
         * Cuts these unvisible segments which appears
         * when one or two stop points are connected with vertices.
         * */
        private void cutInvisibleSegments() {
            // Clears only the outer ends of the body (the first core segment's out point and the
            // last core segment's in point) before the body is rebuilt.
            SimpleEdgeBody body = currentEdge.getBody();
            if (body == null) {
                return;
            }
            EdgeSegmentLine first = body.getFirstCoreSegment();
            if (first != null) {
                first.setOutPoint(null);
            }
            EdgeSegmentLine last = body.getLastCoreSegment();
            if (last != null) {
                last.setInPoint(null);
            }
        }

        /// <summary>
        /// Fills the per-call fields: the edge, the graph, both vertex boxes, the attach case, the
        /// two sides facing each other and their side lines. Returns false, before any case is
        /// chosen, when something needed is missing.
        /// </summary>
        private bool prepare(Edge ed) {
            if (ed == null) {
                return false;
            }
            Graph graph = ed.getParentGraph();
            if (graph == null) {
                return false;
            }
            currentEdge = ed;
            parentGraph = graph;

            // The cast fails when the start element is not a Vertex.
            Vertex vertex = (Vertex) currentEdge.getStart();
            if (vertex == null) {
                return false;
            }
            // Both bounds are pooled rectangles tracked in pooledObjects; they stay valid until
            // cleanup.
            startBounds = vertex.getBoundsTo((Rectangle) objectManager.getObject(Class.FromType(typeof(Rectangle)), pooledObjects));

            vertex = (Vertex) currentEdge.getEnd();
            if (vertex == null) {
                return false;
            }
            endBounds = vertex.getBoundsTo((Rectangle) objectManager.getObject(Class.FromType(typeof(Rectangle)), pooledObjects));

            // Reset on every call, because the shared instance still holds values from the
            // previous edge.
            swapped = false;
            commonSegment = null;

            // Each call returns the overlap of the two boxes' projections on one axis, or null,
            // with slivers filtered out by getIntersection.
            LineSegment xIntersection = getIntersection(true);
            LineSegment yIntersection = getIntersection(false);
            if (xIntersection != null && yIntersection != null) {
                attachCase = CASE_INTERSECTING;
            } else if (xIntersection != null && yIntersection == null) {
                attachCase = CASE_X_INTERSECTING;
                commonSegment = xIntersection;
                // With y growing downward, this swap makes startBounds the lower box, so that its
                // top side faces the bottom side of endBounds. For example, start y=50 and end
                // y=200 are swapped; start y=200 and end y=50 are kept.
                if (startBounds.y < endBounds.y) {
                    swapEnds();
                }
                startSide = TOP_SIDE;
                endSide = BOTTOM_SIDE;
            } else if (xIntersection == null && yIntersection != null) {
                attachCase = CASE_Y_INTERSECTING;
                commonSegment = yIntersection;
                // Makes startBounds the right-hand box, so that its left side faces the right side
                // of endBounds.
                if (startBounds.x < endBounds.x) {
                    swapEnds();
                }
                startSide = LEFT_SIDE;
                endSide = RIGHT_SIDE;
            } else {
                startSide = TOP_SIDE;
                endSide = BOTTOM_SIDE;
                // In the diagonal case startBounds is first made the lower box; its top side and
                // the upper box's bottom side are then used.
                if (startBounds.y < endBounds.y) {
                    swapEnds();
                }
                // A lower box left of the upper box gives a line rising to the right, from the
                // start's top-right corner to the end's bottom-left corner. Its slope value seeds
                // guideTangent for attachAngling.
                if (startBounds.x < endBounds.x) {
                    Point startCorner = BoxInfo.getCornerTo(startBounds, TOP_RIGHT_CORNER, null);
                    Point endCorner = BoxInfo.getCornerTo(endBounds, BOTTOM_LEFT_CORNER, null);
                    guideTangent = getTG(startCorner, endCorner);
                    attachCase = CASE_RIGHT_ANGLING;
                } else {
                    Point startCorner = BoxInfo.getCornerTo(startBounds, TOP_LEFT_CORNER, null);
                    Point endCorner = BoxInfo.getCornerTo(endBounds, BOTTOM_RIGHT_CORNER, null);
                    guideTangent = getTG(startCorner, endCorner);
                    attachCase = CASE_LEFT_ANGLING;
                }
            }

            // The side lines give the one-dimensional range along each chosen side in which attach
            // coordinates are measured.
            startSideLine = BoxInfo.getSideLineTo(startBounds, startSide, (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects));
            endSideLine = BoxInfo.getSideLineTo(endBounds, endSide, (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects));
            return true;
        }

        /// <summary>
        /// Returns the projection overlap along one axis, or null when it is only a sliver. A
        /// sliver touches an edge of either box, is at most DEFAULT_MIN_LINE_SIDE long and does not
        /// exactly cover either box. Example: start x 0..100 and end x 90..200 overlap in 90..100,
        /// which has length 10, touches both boxes and covers neither, so it is treated as no
        /// overlap.
        /// </summary>
        private LineSegment getIntersection(bool alongX) {
            LineSegment segment;
            if (alongX) {
                segment = BoxInfo.getBoxesXIntersectionTo(startBounds, endBounds,
                    (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects));
            } else {
                segment = BoxInfo.getBoxesYIntersectionTo(startBounds, endBounds,
                    (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects));
            }
            if (segment == null) {
                return null;
            }

            bool touchesBounds;
            if (alongX) {
                touchesBounds = segmentTouchesBounds(segment, startBounds.x, startBounds.width) ||
                    segmentTouchesBounds(segment, endBounds.x, endBounds.width);
            } else {
                touchesBounds = segmentTouchesBounds(segment, startBounds.y, startBounds.height) ||
                    segmentTouchesBounds(segment, endBounds.y, endBounds.height);
            }

            bool coversStart = segmentCoversBox(alongX, segment, startBounds);
            bool coversEnd = segmentCoversBox(alongX, segment, endBounds);
            // An overlap that exactly spans one box is kept however short it is, for instance when
            // a narrow box lies fully above a wide one.
            return touchesBounds && segment.getLength() <= DEFAULT_MIN_LINE_SIDE && !coversStart && !coversEnd ? null : segment;
        }

        /// <summary>
        /// True only when the segment's ends, converted with Utilities.floatToInt, equal the box's
        /// lower and upper edge in the coordinate that BoxInfo.getPointCoordinate selects for the
        /// axis flag.
        /// </summary>
        private bool segmentCoversBox(bool flag, LineSegment linesegment, Rectangle rectangle) {
            bool res = Utilities.floatToInt(linesegment.getMin()) == BoxInfo.getPointCoordinate(rectangle.x, rectangle.y, flag) &&
                Utilities.floatToInt(linesegment.getMax()) == BoxInfo.getPointCoordinate(rectangle.x + rectangle.width, rectangle.y + rectangle.height, flag);

            return res;
        }

        /// <summary>
        /// True when either end of the segment equals the lower edge i or the upper edge i + j. A
        /// zero extent never counts as touching.
        /// </summary>
        private bool segmentTouchesBounds(LineSegment posMin, int i, int j) {
            if (j == 0) {
                return false;
            }

            return Utilities.floatToInt(posMin.getMin()) == i ||
                Utilities.floatToInt(posMin.getMin()) == i + j ||
                Utilities.floatToInt(posMin.getMax()) == i ||
                Utilities.floatToInt(posMin.getMax()) == i + j;
        }

        /// <summary>
        /// swapped records the exchange so that attach and getStartVertex/getEndVertex can map the
        /// boxes back to the edge's real ends.
        /// </summary>
        private void swapEnds() {
            Rectangle result = startBounds;
            startBounds = endBounds;
            endBounds = result;
            swapped = true;
        }

        // Gets tangens of -guideness- angle
        public virtual double getTG(Point p1, Point p2) {
            PlaneLine pl = (PlaneLine) objectManager.getObject(Class.FromType(typeof(PlaneLine)));
            pl.setGeneratrixPoints(p1, p2);
            double angleCtg = Math.abs(pl.ctgPHY());
            objectManager.addObject(pl);
            return angleCtg;
        }

        /// <summary>
        /// For each end, splits the other incident edges into three lists indexed by guide case
        /// (LEFT_EDGE, CENTER_EDGE, RIGHT_EDGE) and sorts each list by attach point. The code below
        /// reads the first element of each list as the lowest attach point and the last as the
        /// highest.
        /// </summary>
        private void collectIncidentEdges() {
            List[] doList = new List[3];
            // getStartVertex respects swapped, so the start lists describe the vertex whose box is
            // startBounds.
            distributeIncidentEdges(getStartVertex().getId(), startBounds, startSide, startSideLine, parentGraph, doList);
            startLeftInfos = doList[0];
            startCenterInfos = doList[1];
            startRightInfos = doList[2];

            startLeftInfos = sortByAttachPoint(startLeftInfos);
            startCenterInfos = sortByAttachPoint(startCenterInfos);
            startRightInfos = sortByAttachPoint(startRightInfos);

            // The slots are cleared before the second call because distributeIncidentEdges only
            // creates a list for a null slot; otherwise the end vertex's infos would be appended
            // to the start lists.
            doList[0] = null;
            doList[1] = null;
            doList[2] = null;
            distributeIncidentEdges(getEndVertex().getId(), endBounds, endSide, endSideLine, parentGraph, doList);
            endLeftInfos = doList[0];
            endCenterInfos = doList[1];
            endRightInfos = doList[2];

            endLeftInfos = sortByAttachPoint(endLeftInfos);
            endCenterInfos = sortByAttachPoint(endCenterInfos);
            endRightInfos = sortByAttachPoint(endRightInfos);

            doList[0] = null;
            doList[1] = null;
            doList[2] = null;
        }

        private List sortByAttachPoint(List list) {
            // Sorts the list using its attach points as keys.
            int[] caseSorting = getAttachPoints(list);
            return LayoutAccess.getUtilManager().getSorter().sort(list, caseSorting, true);
        }

        /// <summary>
        /// Builds an IncidentEdgeInfo for each other edge at the vertex whose attach on this side
        /// is valid, and files it under list[guideCase]. Lists are created lazily, so a slot stays
        /// null when no edge falls into it.
        /// </summary>
        private void distributeIncidentEdges(GraphElementId id,
            Rectangle rect, sbyte side,
            LineSegment paramPosition, Graph graph, List[] list) {

            // Gets incident edges of the vertex
            List vert = graph.getIncidentEdges(id);
            // Removes the edge being laid out, so that it does not treat its own attach points as
            // obstacles.
            ListUtil.remove(vert, currentEdge);
            for (int j = 0; j < vert.size(); j++) {
                Edge ed = (Edge) vert.get(j);
                IncidentEdgeInfo info =
                    IncidentEdgeInfo.createInfoIfAttachIsValid(
                        ed, id, rect, side, paramPosition, objectManager, pooledObjects);
                // createInfoIfAttachIsValid yields null for edges that do not attach to this side;
                // they are ignored.
                if (info == null) {
                    continue;
                }

                int guideCase = info.getGuideCase();
                // guideCase is used directly as an index into the three-slot array.
                if (list[guideCase] == null) {
                    list[guideCase] = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);
                }
                list[guideCase].add(info);
            }
        }

        /// <summary>
        /// Used when the boxes overlap on both axes. Compares the distances between the two tops,
        /// the two bottoms, the two lefts and the two rights, and joins the closest pair. Vertical
        /// joins use the center of the x overlap; horizontal joins use the center of the y overlap.
        /// Example: start (0,0,100,100) and end (50,20,100,100) give tops 20, bottoms 20, lefts 50
        /// and rights 50, so the result is (75,0)-(75,20).
        /// </summary>
        private void attachOverlapping() {
            LineSegment xIntersection = BoxInfo.getBoxesXIntersectionTo(startBounds, endBounds,
                (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects));
            LineSegment yIntersection = BoxInfo.getBoxesYIntersectionTo(startBounds, endBounds,
                (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects));
            int distance;
            int startX = Utilities.floatToInt(xIntersection.getCenter());
            int startY;
            int endX = startX;
            startY = startBounds.y;
            int endY = endBounds.y;
            distance = Math.abs(startY - endY);
            int candidate = Math.abs(startBounds.y + startBounds.height - (endBounds.y + endBounds.height));

            // A strict less-than keeps the earlier candidate on ties, so the tops win over the
            // bottoms at equal distance.
            if (candidate < distance) {
                distance = candidate;
                startY = startBounds.y + startBounds.height;
                endY = endBounds.y + endBounds.height;
            }

            candidate = Math.abs(startBounds.x - endBounds.x);
            if (candidate < distance) {
                distance = candidate;
                endY = Utilities.floatToInt(yIntersection.getCenter());
                startY = endY;
                startX = startBounds.x;
                endX = endBounds.x;
            }

            candidate = Math.abs(startBounds.x + startBounds.width - (endBounds.x + endBounds.width));
            if (candidate < distance) {
                distance = candidate;
                endY = Utilities.floatToInt(yIntersection.getCenter());
                startY = endY;
                startX = startBounds.x + startBounds.width;
                endX = endBounds.x + endBounds.width;
            }

            setAttachSegment(new Point(startX, startY), new Point(endX, endY));
        }

        /// <summary>
        /// Clips the ascending gap list to the stretch between the highest left-neighbour attach
        /// point and the lowest right-neighbour attach point. Example: gaps [0,30] and [30,80] with
        /// the last left attach point at 40 become just [40,80].
        /// </summary>
        private void trimByNeighbours(List list, List list1, List list2) {
            // Check first segment
            if (!CollectionUtil.listIsEmpty(list1)) {
                int i = ((IncidentEdgeInfo) list1.get(list1.size() - 1)).getAttachPoint();

                for (int j = 0; j < list.size(); j++) {
                    LineSegment pos = (LineSegment) list.get(j);
                    if (pos.getMax() < i) {
                        // The j-- after a removal keeps the index on the element that moved into
                        // slot j.
                        list.remove(j--);
                    } else if (pos.getMin() < i) {
                        pos.setMin(i);
                        break;
                    }
                }
            }

            // Check last segment
            if (!CollectionUtil.listIsEmpty(list2)) {
                int i = ((IncidentEdgeInfo) list2.get(0)).getAttachPoint();

                for (int j = 0; j < list.size(); j++) {
                    LineSegment pos = (LineSegment) list.get(j);
                    if (pos.getMin() > i) {
                        list.remove(j--);
                    } else if (pos.getMax() > i) {
                        pos.setMax(i);
                        break;
                    }
                }
            }
        }

        private void attachFacing() {
            // Cutting the common range at each center neighbour's attach point yields the free
            // gaps between existing attachments on each side.
            ArrayList startSegments = splitSegment(commonSegment, getAttachPoints(startCenterInfos));
            ArrayList endSegments = splitSegment(commonSegment, getAttachPoints(endCenterInfos));

            // Neighbour trimming applies only when the facing sides are horizontal, that is, in
            // the top/bottom case.
            if (BoxInfo.sideIsHorizontal(startSide)) {
                trimByNeighbours(startSegments, startLeftInfos, startRightInfos);
                trimByNeighbours(endSegments, endLeftInfos, endRightInfos);
            }

            // Merges the gaps of both sides, so no piece contains an attach point from either side
            // inside it.
            ArrayList allSegments = intersectSegments(startSegments.iterator(), endSegments.iterator());

            int endSideLength = BoxInfo.getPointCoordinate(endBounds.width, endBounds.height,
                BoxInfo.getSideConstantCoordinate(endSide));
            int startSideLength = BoxInfo.getPointCoordinate(startBounds.width, startBounds.height,
                BoxInfo.getSideConstantCoordinate(startSide));

            // Sets the length threshold to one seventeenth of the shorter facing side, but at
            // least DEFAULT_MIN_LINE_SIDE. Example: sides of 170 and 340 give min(10, 20) = 10,
            // raised to 15.
            int maxLength = Math.max(DEFAULT_MIN_LINE_SIDE, Utilities.doubleToInt(Math.min(startSideLength / 17d, endSideLength / 17d)));

            if (allSegments.size() != 0) {
                LineSegment temp = (LineSegment) allSegments.get(0);
                float firstLength = temp.getLength();

                bool alongX = attachCase == CASE_X_INTERSECTING;
                bool tooShort;
                // A lone gap is also filtered when it is no longer than a third of the threshold
                // (integer division, so 15 gives 5) and covers neither box. Otherwise a lone gap
                // is kept whatever its length.
                if (allSegments.size() <= 1 && firstLength <= maxLength / 3 &&
                    !segmentCoversBox(alongX, temp, startBounds) && !segmentCoversBox(alongX, temp, endBounds)) {
                    tooShort = true;
                } else {
                    tooShort = false;
                }

                if (allSegments.size() > 1 || tooShort) {
                    removeShortSegments(allSegments, maxLength);
                }
            }

            if (allSegments.size() != 0) {
                // The center of the longest surviving gap gives one coordinate shared by both
                // sides, so the segment runs straight between the facing sides.
                int i = Utilities.floatToInt(getMaxLengthSegment(allSegments).getCenter());
                setAttachSegment(BoxInfo.getPointOnSide(startBounds, startSide, i),
                    BoxInfo.getPointOnSide(endBounds, endSide, i));

                return;
            }

            // Fallback when no gap survives: the line is placed just beyond the outermost attach
            // points, offset by this indent.
            int indent = 15;

            bool cutAtMin = true;
            bool cutAtMax = true;

            // Cutting at an end of the common range is skipped when that end coincides with the
            // matching end of the start side line.
            if (commonSegment.getMin() == startSideLine.getMin()) {
                cutAtMin = false;
            }
            if (commonSegment.getMax() == startSideLine.getMax()) {
                cutAtMax = false;
            }

            // Widens each range to cover the first right-neighbour and the last left-neighbour
            // attach points. The sentinels from getFirstAttachPoint and getLastAttachPoint leave
            // the range unchanged when those lists are empty.
            LineSegment startRange = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
            startRange.setBounds(Math.min(commonSegment.getMin(), getFirstAttachPoint(startRightInfos)),
                Math.max(commonSegment.getMax(), getLastAttachPoint(startLeftInfos)));

            LineSegment endRange = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
            endRange.setBounds(Math.min(commonSegment.getMin(), getFirstAttachPoint(endRightInfos)),
                Math.max(commonSegment.getMax(), getLastAttachPoint(endLeftInfos)));

            // These flags record whether neighbour attach points already reach past each end of
            // the common range on each side.
            bool startMinExtended = commonSegment.getMin() != startRange.getMin();
            bool startMaxExtended = commonSegment.getMax() != startRange.getMax();
            bool endMinExtended = commonSegment.getMin() != endRange.getMin();
            bool endMaxExtended = commonSegment.getMax() != endRange.getMax();

            // findObstacle supplies the nearest attach point beyond the common range, or a
            // side-line end when it finds none.
            int startLow = cutAtMin ?
                findObstacle(Utilities.floatToInt(commonSegment.getMin()), false, true) :
                Utilities.floatToInt(startSideLine.getMin());
            startRange.setMax(Math.max(startLow, startRange.getMax()));

            int startHigh = cutAtMax ?
                findObstacle(Utilities.floatToInt(commonSegment.getMax()), true, true) :
                Utilities.floatToInt(startSideLine.getMax());
            startRange.setMin(Math.min(startHigh, startRange.getMin()));

            int endLow = !cutAtMin ?
                findObstacle(Utilities.floatToInt(commonSegment.getMin()), false, false) :
                Utilities.floatToInt(endSideLine.getMin());
            endRange.setMax(Math.max(endLow, endRange.getMax()));

            int endHigh = !cutAtMax ?
                findObstacle(Utilities.floatToInt(commonSegment.getMax()), true, false) :
                Utilities.floatToInt(endSideLine.getMax());
            endRange.setMin(Math.min(endHigh, endRange.getMin()));

            // The low and high costs add up, for both sides, how far the range ends lie from the
            // obstacles; the cheaper direction is used when neither extension pattern decides.
            int lowCost = Utilities.floatToInt(Math.abs(endRange.getMin() - endLow) +
                Math.abs(startRange.getMin() - startLow));
            int highCost = Utilities.floatToInt(Math.abs(endHigh - endRange.getMax()) +
                Math.abs(startHigh - startRange.getMax()));

            // Extensions in opposite directions on the two sides pick the endpoints directly. This
            // segment is built with new and is not tracked in pooledObjects.
            if (startMaxExtended && endMinExtended) {
                attachSegment = new PlaneSegment(BoxInfo.getPointOnSide(startBounds, startSide, Utilities.floatToInt(Math.min(startRange.getMax() + indent, startHigh))),
                    BoxInfo.getPointOnSide(endBounds, endSide, Utilities.floatToInt(Math.max(endRange.getMin() - indent, endLow))));
            } else if (startMinExtended && endMaxExtended) {
                setAttachSegment(BoxInfo.getPointOnSide(startBounds, startSide, Utilities.floatToInt(Math.max(startRange.getMin() - indent, startLow))),
                    BoxInfo.getPointOnSide(endBounds, endSide, Utilities.floatToInt(Math.min(endRange.getMax() + indent, endHigh))));
            } else {
                // An extension on one side only rules out the matching direction by giving it the
                // largest possible cost.
                if ((startMinExtended && !endMaxExtended) || (!startMaxExtended && endMinExtended)) {
                    lowCost = int.MaxValue;
                }
                if ((startMaxExtended && !endMinExtended) || (!startMinExtended && endMaxExtended)) {
                    highCost = int.MaxValue;
                }

                // A strict greater-than sends ties, including both costs at int.MaxValue, to the
                // high side.
                if (lowCost > highCost) {
                    setAttachSegment(BoxInfo.getPointOnSide(startBounds, startSide, Utilities.floatToInt(Math.max(startRange.getMin() - indent, startLow))),
                        BoxInfo.getPointOnSide(endBounds, endSide, Utilities.floatToInt(Math.max(endRange.getMin() - indent, endLow))));
                } else {
                    setAttachSegment(BoxInfo.getPointOnSide(startBounds, startSide, Utilities.floatToInt(Math.min(startRange.getMax() + indent, startHigh))),
                        BoxInfo.getPointOnSide(endBounds, endSide, Utilities.floatToInt(Math.min(endRange.getMax() + indent, endHigh))));
                }
            }
        }

        /// <summary>
        /// Removes segments shorter than i; a segment of exactly length i stays.
        /// </summary>
        private void removeShortSegments(List list, int i) {
            for (int j = 0; j < list.size(); j++) {
                LineSegment linesegment = (LineSegment) list.get(j);
                if (linesegment.getLength() < i) {
                    list.remove(j--);
                }
            }
        }

        /// <summary>
        /// Returns the longest non-null segment, or null for a null list, an empty list or a list
        /// of nulls. Lengths are compared after Utilities.floatToInt, and the first segment of
        /// equal converted length wins.
        /// </summary>
        public static LineSegment getMaxLengthSegment(List segments) {
            if (segments == null) {
                return null;
            }

            LineSegment maxSeg = null;
            int length = int.MinValue;
            for (Iterator itr = segments.iterator(); itr.hasNext();) {
                LineSegment seg = (LineSegment) itr.next();
                if (seg == null) {
                    continue;
                }
                int currLen = Utilities.floatToInt(seg.getLength());
                if (maxSeg == null || currLen > length) {
                    maxSeg = seg;
                    length = currLen;
                }
            }

            return maxSeg;
        }

        /// <summary>
        /// The PlaneSegment is borrowed from the pool and tracked in pooledObjects, so it is only
        /// valid until cleanup.
        /// </summary>
        private void setAttachSegment(Point startPoint, Point endPoint) {
            attachSegment = (PlaneSegment) objectManager.getObject(Class.FromType(typeof(PlaneSegment)), pooledObjects);
            attachSegment.setBoundPoints(startPoint, endPoint);
        }

        /// <summary>
        /// Finds the nearest attach point below x (forward false) or above it (forward true) among
        /// the center neighbours that connect a different pair of elements. It falls back to the
        /// neighbour side lists and then to the side-line end.
        /// </summary>
        private int findObstacle(int x, bool forward, bool atStart) {
            ArrayList centerInfos = excludeParallelEdges(!atStart ? endCenterInfos : startCenterInfos);

            LineSegment linesegment = !atStart ? endSideLine : startSideLine;
            ArrayList before = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);
            ArrayList after = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);

            // excludeParallelEdges yields null for an empty list; splitByGuidePoint then leaves
            // both halves empty and the fallbacks are used.
            splitByGuidePoint(centerInfos, before, after, x);

            // Nearest point before the guide point
            if (!forward && before.size() != 0) {
                // The centers are sorted, so the last entry before the guide point is the closest
                // one below it.
                return ((IncidentEdgeInfo) before.get(before.size() - 1)).getAttachPoint();
            }

            // Nearest point after the guide point
            if (forward && after.size() != 0) {
                return ((IncidentEdgeInfo) after.get(0)).getAttachPoint();
            }

            List list;
            // Falls back to the side lists or to the side line bounds
            if (!forward) {
                list = !atStart ? endLeftInfos : startLeftInfos;
                return !CollectionUtil.listIsEmpty(list) ?
                    ((IncidentEdgeInfo) list.get(list.size() - 1)).getAttachPoint() :
                    Utilities.floatToInt(linesegment.getMin());
            }

            // The forward fallback reads the last entry of the right-neighbour list, or the side
            // line's maximum when that list is empty.
            List rightInfos = !atStart ? endRightInfos : startRightInfos;
            return !CollectionUtil.listIsEmpty(rightInfos) ?
                ((IncidentEdgeInfo) rightInfos.get(rightInfos.size() - 1)).getAttachPoint() :
                Utilities.floatToInt(linesegment.getMax());
        }

        /// <summary>
        /// Keeps, in their original order, the infos whose edge does not join the same two elements
        /// as the current edge. Returns null for a null or empty list.
        /// </summary>
        private ArrayList excludeParallelEdges(List list) {
            ArrayList arraylist = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);
            if (CollectionUtil.listIsEmpty(list)) {
                return null;
            }
            for (int i = 0; i < list.size(); i++) {
                IncidentEdgeInfo info = (IncidentEdgeInfo) list.get(i);
                if (!connectSameElements(currentEdge, info.getEdge())) {
                    arraylist.add(info);
                }
            }

            return arraylist;
        }

        /// <summary>
        /// Keeps only the infos whose edge joins the same two elements as the current edge, in
        /// either direction. Returns null for a null or empty list.
        /// </summary>
        private ArrayList selectParallelEdges(List list) {
            ArrayList arraylist = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);
            if (CollectionUtil.listIsEmpty(list)) {
                return null;
            }

            for (int i = 0; i < list.size(); i++) {
                IncidentEdgeInfo info = (IncidentEdgeInfo) list.get(i);
                if (connectSameElements(currentEdge, info.getEdge())) {
                    arraylist.add(info);
                }
            }

            return arraylist;
        }

        // Checks if two edges connect the same pair of elements

        private bool connectSameElements(Edge edge1, Edge ed) {
            // The pair is compared in both orientations, so edges A→B and B→A both count as
            // joining the same elements.
            GraphElementId id = edge1.getStart().getId();
            GraphElementId parent = edge1.getEnd().getId();
            GraphElementId uniqueId = ed.getStart().getId();
            GraphElementId objId = ed.getEnd().getId();

            if (id.Equals(uniqueId) && parent.Equals(objId) || id.Equals(objId) &&
                parent.Equals(uniqueId)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// int.MaxValue for an empty list lets a following Math.min ignore it.
        /// </summary>
        private int getFirstAttachPoint(List list) {
            if (CollectionUtil.listIsEmpty(list)) {
                return int.MaxValue;
            }

            return ((IncidentEdgeInfo) list.get(0)).getAttachPoint();
        }

        /// <summary>
        /// int.MinValue for an empty list lets a following Math.max ignore it.
        /// </summary>
        private int getLastAttachPoint(List list) {
            if (CollectionUtil.listIsEmpty(list)) {
                return int.MinValue;
            }

            return ((IncidentEdgeInfo) list.get(list.size() - 1)).getAttachPoint();
        }

        /// <summary>
        /// Used in the diagonal case. If edges joining the same two vertices already attach on the
        /// relevant side list, the new line is placed DEFAULT_MIN_LINE_SIDE beyond the outermost of
        /// them, but not past the nearest obstacle. Otherwise it uses midpoints of the free
        /// stretches.
        /// </summary>
        private void attachAngling() {
            ArrayList parallelStart = selectParallelEdges(
                attachCase != CASE_LEFT_ANGLING ? startRightInfos : startLeftInfos);

            if (!CollectionUtil.listIsEmpty(parallelStart)) {
                ArrayList parallelEnd = selectParallelEdges(
                    attachCase != CASE_RIGHT_ANGLING ? endRightInfos : endLeftInfos);
                int[] startPoints = getAttachPoints(parallelStart);
                int[] endPoints = getAttachPoints(parallelEnd);

                int startFirst = startPoints[0];
                int startLast = startPoints[startPoints.Length - 1];
                // When the end side has no parallel edge, both end references fall back to the
                // center of the end side line.
                int endFirst = endPoints != null ? endPoints[0] : Utilities.floatToInt(endSideLine.getCenter());
                int endLast = endPoints != null ? endPoints[endPoints.Length - 1] : endFirst;

                int startLowObstacle = getObstacleForAnglingCase(startFirst, false, true);
                int startHighObstacle = getObstacleForAnglingCase(startLast, true, true);
                int endLowObstacle = getObstacleForAnglingCase(endFirst, false, false);
                int endHighObstacle = getObstacleForAnglingCase(endLast, true, false);

                // Right angling goes below the lowest parallel point, left angling above the
                // highest. Example: startFirst 60 with a low obstacle at 30 gives max(30, 45) =
                // 45; with the obstacle at 50 it gives 50.
                int startCoord = (attachCase != CASE_LEFT_ANGLING) ? Math.max(startLowObstacle, startFirst - DEFAULT_MIN_LINE_SIDE) :
                    Math.min(startHighObstacle, startLast + DEFAULT_MIN_LINE_SIDE);
                int endCoord = (attachCase != CASE_LEFT_ANGLING) ? Math.max(endLowObstacle, endFirst - DEFAULT_MIN_LINE_SIDE) :
                    Math.min(endHighObstacle, endLast + DEFAULT_MIN_LINE_SIDE);

                attachSegment = new PlaneSegment(BoxInfo.getPointOnSide(startBounds, startSide, startCoord),
                    BoxInfo.getPointOnSide(endBounds, endSide, endCoord));

                return;
            }

            // The first pass uses the corner-based guideTangent from prepare. The slope between
            // the resulting points then replaces it.
            int startPoint = getAnglingAttachPoint(true);
            int endPoint = getAnglingAttachPoint(false);

            Point startOnSide = BoxInfo.getPointOnSide(startBounds, startSide, startPoint);
            Point endOnSide = BoxInfo.getPointOnSide(endBounds, endSide, endPoint);
            guideTangent = getTG(startOnSide, endOnSide);

            // Recomputed because splitByTangent compares each neighbour with guideTangent, so the
            // new value can move neighbours between the lower and upper groups and shift both
            // points.
            startPoint = getAnglingAttachPoint(true);
            endPoint = getAnglingAttachPoint(false);
            setAttachSegment(BoxInfo.getPointOnSide(startBounds, startSide, startPoint),
                BoxInfo.getPointOnSide(endBounds, endSide, endPoint));
        }

        /// <summary>
        /// Returns the midpoint of a free stretch on one side. In one half (start in left angling,
        /// end in right angling) the stretch runs from the side minimum, raised past left
        /// neighbours below the tangent, to the side center, lowered to the first center or
        /// upper-left neighbour. The other half mirrors this with right neighbours. Example: side
        /// 0..100 with no neighbours gives (0 + 50) / 2 = 25 or (50 + 100) / 2 = 75.
        /// </summary>
        private int getAnglingAttachPoint(bool atStart) {
            List leftInfos = !atStart ? endLeftInfos : startLeftInfos;
            List centerInfos = !atStart ? endCenterInfos : startCenterInfos;
            List rightInfos = !atStart ? endRightInfos : startRightInfos;
            LineSegment linesegment = !atStart ? endSideLine : startSideLine;

            float f, f1;
            if (atStart && attachCase == CASE_LEFT_ANGLING || !atStart && attachCase == CASE_RIGHT_ANGLING) {
                ArrayList lower = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);
                ArrayList upper = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);

                splitByTangent(leftInfos, lower, upper);

                f = linesegment.getMin();
                if (!CollectionUtil.listIsEmpty(lower)) {
                    f = Math.max(f, ((IncidentEdgeInfo) lower.get(lower.size() - 1)).
                        getAttachPoint());
                }

                f1 = linesegment.getCenter();
                if (!CollectionUtil.listIsEmpty(centerInfos)) {
                    f1 = Math.min(f1, ((IncidentEdgeInfo) centerInfos.get(0)).getAttachPoint());
                }

                if (!CollectionUtil.listIsEmpty(upper)) {
                    f1 = Math.min(f1, ((IncidentEdgeInfo) upper.get(0)).getAttachPoint());
                }
            } else {
                ArrayList lower = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);
                ArrayList upper = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);

                splitByTangent(rightInfos, lower, upper);

                f = linesegment.getCenter();
                if (!CollectionUtil.listIsEmpty(centerInfos)) {
                    f = Math.max(f, ((IncidentEdgeInfo) centerInfos.get(centerInfos.size() - 1)).
                        getAttachPoint());
                }

                if (!CollectionUtil.listIsEmpty(upper)) {
                    f = Math.max(f, ((IncidentEdgeInfo) upper.get(upper.size() - 1)).
                        getAttachPoint());
                }

                f1 = linesegment.getMax();
                if (!CollectionUtil.listIsEmpty(lower)) {
                    f1 = Math.min(f1, ((IncidentEdgeInfo) lower.get(0)).getAttachPoint());
                }
            }

            return Utilities.floatToInt((f + f1) / 2f);
        }

        /// <summary>
        /// Sends infos whose tangent is below guideTangent to list1 and the rest, including equal
        /// values, to list2, keeping their order. A null or empty source leaves both lists
        /// untouched.
        /// </summary>
        private void splitByTangent(List list, List list1, List list2) {
            if (CollectionUtil.listIsEmpty(list) || list1 == null || list2 == null) {
                return;
            }

            for (int i = 0; i < list.size(); i++) {
                IncidentEdgeInfo info = (IncidentEdgeInfo) list.get(i);
                if (info.getTG() < guideTangent) {
                    list1.add(info);
                } else {
                    list2.add(info);
                }
            }
        }

        /// <summary>
        /// Splits by guide point: strictly lower values go to arraylist1, equal or higher ones to
        /// arraylist2, keeping the sorted order that findObstacle relies on.
        /// </summary>
        private void splitByGuidePoint(ArrayList arraylist, ArrayList arraylist1, ArrayList arraylist2,
            int guidePoint) {
            if (CollectionUtil.listIsEmpty(arraylist) || arraylist1 == null ||
                arraylist2 == null) {
                return;
            }

            for (int i = 0; i < arraylist.size(); i++) {
                IncidentEdgeInfo info = (IncidentEdgeInfo) arraylist.get(i);
                if (info.getGuidePoint() < guidePoint) {
                    arraylist1.add(info);
                } else {
                    arraylist2.add(info);
                }
            }
        }

        // Returns point coordinate from a given point. Coordinate is either
        // x (true) or y (false).

        public virtual int getPointCoordinate(Point point, bool coordinate) {
            if (coordinate) {
                return point.x;
            }
            return point.y;
        }

        // Searches the lists in the given order for the nearest attach point
        // beyond the coordinate: above it if direction is true, below it otherwise.

        private IncidentEdgeInfo findNearestInfo(List ist, List ist1, List ist2, int i, bool flag) {
            IncidentEdgeInfo incidentedgeinfo = findNearestInfoIn(ist, i, flag);
            if (incidentedgeinfo != null) {
                return incidentedgeinfo;
            }

            incidentedgeinfo = findNearestInfoIn(ist1, i, flag);
            if (incidentedgeinfo != null) {
                return incidentedgeinfo;
            }

            incidentedgeinfo = findNearestInfoIn(ist2, i, flag);
            if (incidentedgeinfo != null) {
                return incidentedgeinfo;
            }

            return null;
        }

        /// <summary>
        /// Relies on ascending order. The forward scan returns the first attach point above coord,
        /// and the backward scan the last one below it; an attach point equal to coord is never
        /// returned.
        /// </summary>
        private IncidentEdgeInfo findNearestInfoIn(List list, int coord, bool flag) {
            if (CollectionUtil.listIsEmpty(list)) {
                return null;
            }
            if (flag) {
                for (int i = 0; i < list.size(); i++) {
                    IncidentEdgeInfo info = (IncidentEdgeInfo) list.get(i);
                    if (info.getAttachPoint() > coord) {
                        return info;
                    }
                }
            } else {
                for (int j = list.size() - 1; j > -1; j--) {
                    IncidentEdgeInfo info = (IncidentEdgeInfo) list.get(j);
                    if (info.getAttachPoint() < coord) {
                        return info;
                    }
                }
            }
            return null;
        }

        // Finds obstacle point in the case if angling. For more then one incidents.
        public virtual int getObstacleForAnglingCase(int guidePoint, bool direction, bool caseIsStart) {
            List rightInfos = !caseIsStart ? endRightInfos : startRightInfos;
            List centerInfos = !caseIsStart ? endCenterInfos : startCenterInfos;
            List leftInfos = !caseIsStart ? endLeftInfos : startLeftInfos;
            LineSegment segment = !caseIsStart ? endSideLine : startSideLine;

            IncidentEdgeInfo found = null;
            float position = segment.getCenter();
            if (direction) {
                found = findNearestInfo(leftInfos, centerInfos, rightInfos, guidePoint, direction);
                if (found == null) {
                    // Without a hit, a guide point beyond the center reaches the side end;
                    // otherwise the result stops at the center.
                    return Utilities.floatToInt((guidePoint > position) ? segment.getMax() : segment.getCenter());
                } else {
                    return Math.min(found.getAttachPoint(), Utilities.floatToInt(segment.getCenter()));
                }
            }

            found = findNearestInfo(rightInfos, centerInfos, leftInfos, guidePoint, direction);
            if (found == null) {
                return Utilities.floatToInt((guidePoint < position) ? segment.getMin() : segment.getCenter());
            } else {
                return Math.max(found.getAttachPoint(), Utilities.floatToInt(segment.getCenter()));
            }
        }

        /// <summary>
        /// Returns null for a null or empty list, and callers must handle that null.
        /// </summary>
        private int[] getAttachPoints(List list) {
            if (CollectionUtil.listIsEmpty(list)) {
                return null;
            }

            int[] ai = new int[list.size()];
            for (int i = 0; i < list.size(); i++) {
                IncidentEdgeInfo info = (IncidentEdgeInfo) list.get(i);
                ai[i] = info.getAttachPoint();
            }

            return ai;
        }

        /// <summary>
        /// Cuts the segment at each given point that lies inside it, giving consecutive pieces.
        /// Example: 0..100 with points 30 and 70 gives [0,30], [30,70] and [70,100]. A null or
        /// empty point array gives one copy of the whole segment. Points are taken in array order,
        /// so they are expected to ascend.
        /// </summary>
        private ArrayList splitSegment(LineSegment linesegment, int[] ai) {
            ArrayList arraylist = (ArrayList) objectManager.getObject(Class.FromType(typeof(ArrayList)), pooledObjects);

            if (ai == null || ai.Length == 0) {
                LineSegment s = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
                s.setBounds(linesegment.getMin(), linesegment.getMax());

                arraylist.add(s);
                return arraylist;
            }

            float f = linesegment.getMin();
            for (int i = 0; i < ai.Length; i++) {
                int j = ai[i];
                if (linesegment.segmentContainsPoint(j)) {
                    LineSegment s = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
                    s.setBounds(f, j);

                    arraylist.add(s);
                    f = j;
                }
            }

            // A last cut at the maximum still produces a zero-length final piece, because the test
            // uses less-or-equal.
            if (f <= linesegment.getMax()) {
                LineSegment s = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
                s.setBounds(f, linesegment.getMax());

                arraylist.add(s);
            }

            return arraylist;
        }

        /// <summary>
        /// Walks both ascending partitions together and emits a piece each time either partition
        /// reaches a boundary, so the result has the breakpoints of both. Example: cuts at 30 on
        /// one side and 60 on the other over 0..100 give 0..30, 30..60 and 60..100. The result list
        /// is created with new and is not pooled.
        /// </summary>
        private ArrayList intersectSegments(Iterator itr, Iterator itr1) {
            ArrayList arraylist = new ArrayList();

            if (!itr.hasNext() || !itr1.hasNext()) {
                return arraylist;
            }

            LineSegment ls = (LineSegment) itr.next();
            LineSegment ls1 = (LineSegment) itr1.next();
            float f = Math.max(ls.getMin(), ls1.getMin());
            while (ls != null && ls1 != null) {
                float f1, f2;
                // Segments that compare equal are copied once and both iterators advance.
                if (ls.Equals(ls1)) {
                    LineSegment ls2 = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
                    ls2.setBounds(ls.getMin(), ls.getMax());
                    arraylist.add(ls2);

                    ls = itr.hasNext() ? (LineSegment) itr.next() : null;
                    ls1 = itr1.hasNext() ? (LineSegment) itr1.next() : null;
                    if (ls != null && ls1 != null) {
                        f = Math.min(ls.getMin(), ls1.getMin());
                    }
                } else {
                    f1 = ls.getMax();
                    f2 = ls1.getMax();
                    if (f1 < f2) {
                        // The f != f1 check avoids emitting a zero-length piece when the cursor
                        // already sits at that boundary.
                        if (f != f1) {
                            LineSegment ls2 = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
                            ls2.setBounds(f, f1);
                            arraylist.add(ls2);
                            f = f1;
                        }

                        if (itr.hasNext()) {
                            ls = (LineSegment) itr.next();
                        } else {
                            ls = null;
                        }
                    } else {
                        if (f != f2) {
                            LineSegment ls2 = (LineSegment) objectManager.getObject(Class.FromType(typeof(LineSegment)), pooledObjects);
                            ls2.setBounds(f, f2);

                            arraylist.add(ls2);
                            f = f2;
                        }

                        ls1 = itr1.hasNext() ? (LineSegment) itr1.next() : null;
                    }
                }
            }

            return arraylist;
        }

        /// <summary>
        /// Maps back through swapped, so the returned vertex is the one whose box is startBounds.
        /// </summary>
        private Vertex getStartVertex() {
            if (swapped) {
                return (Vertex) currentEdge.getEnd();
            } else {
                return (Vertex) currentEdge.getStart();
            }
        }

        /// <summary>
        /// Maps back through swapped, so the returned vertex is the one whose box is endBounds.
        /// </summary>
        private Vertex getEndVertex() {
            if (swapped) {
                return (Vertex) currentEdge.getStart();
            } else {
                return (Vertex) currentEdge.getEnd();
            }
        }

        /// <summary>
        /// Returns every borrowed object and the tracking list itself to the pool, then resets the
        /// per-call fields to their sentinel values, so the next attach starts from a known state.
        /// </summary>
        private void cleanup() {
            objectManager.addAllObjects(pooledObjects.iterator());
            objectManager.addObject(pooledObjects);
            pooledObjects = null;
            currentEdge = null;
            parentGraph = null;
            attachSegment = null;
            startBounds = null;
            endBounds = null;
            startSideLine = null;
            endSideLine = null;
            startSide = UNKNOWN_SIDE;
            endSide = UNKNOWN_SIDE;
            swapped = false;
            attachCase = CASE_UNKNOWN;
            commonSegment = null;
            guideTangent = double.NegativeInfinity;
        }

        // returns string representation for case. Debug purpose only
        public static string getCaseName(sbyte aCase) {
            if (aCase == CASE_Y_INTERSECTING) {
                return "y_intersectig";
            } else if (aCase == CASE_X_INTERSECTING) {
                return "x_intersectig";
            } else if (aCase == CASE_LEFT_ANGLING) {
                return "left angling";
            } else if (aCase == CASE_RIGHT_ANGLING) {
                return "right angling";
            }
            return "unknown";
        }

        /// <summary>
        /// Maps the guide case indices used to file incident edges to labels.
        /// </summary>
        public static string getEdgeCaseName(sbyte edgeCase) {
            if (edgeCase == LEFT_EDGE) {
                return "left";
            } else if (edgeCase == CENTER_EDGE) {
                return "center";
            } else if (edgeCase == RIGHT_EDGE) {
                return "right";
            }
            return "unknown edge case";
        }

        /**
         * Pool guardian for IncidentEdgeInfo objects
         *
         */
        public class IncidentEdgeInfoGuardian : ObjectManager.Guardian {
            public IncidentEdgeInfoGuardian() {
            }

            /// <summary>
            /// Supplies new IncidentEdgeInfo objects to the pool; beforeGet and clear both empty an
            /// info, so it leaves and re-enters the pool blank.
            /// </summary>
            public virtual object create() {
                return new IncidentEdgeInfo();
            }

            public virtual void beforeGet(object obj) {
                ((IncidentEdgeInfo) obj).clear();
            }

            public virtual void clear(object obj) {
                ((IncidentEdgeInfo) obj).clear();
            }
        }

        /**
         * Reference to ObjectManager instance,
         * got at the beginning of attach and checkAttach.
         **/
        private ObjectManager objectManager;

        /// <summary>
        /// Shared instance created by getInstance.
        /// </summary>
        private static SimpleLinearAttacher instance;

        /// <summary>
        /// Edge being laid out by the current attach call; null between calls.
        /// </summary>
        private Edge currentEdge;

        private Graph parentGraph;

        /// <summary>
        /// Result segment from start box to end box, in box order; attach swaps its points back
        /// when swapped is set.
        /// </summary>
        private PlaneSegment attachSegment;

        /// <summary>
        /// Box at the start end after any swap, so it can belong to the edge's end vertex.
        /// </summary>
        private Rectangle startBounds;

        private Rectangle endBounds;

        /// <summary>
        /// Side line of startSide on startBounds, along which start attach coordinates are
        /// measured.
        /// </summary>
        private LineSegment startSideLine;

        private LineSegment endSideLine;

        /// <summary>
        /// Side constant of startBounds that faces the other box; set by prepare.
        /// </summary>
        private sbyte startSide;

        private sbyte endSide;

        /// <summary>
        /// True when prepare exchanged the boxes; reset by cleanup.
        /// </summary>
        private bool swapped;

        /// <summary>
        /// One of the CASE_ constants; chooses which attach method runs.
        /// </summary>
        private sbyte attachCase;

        /// <summary>
        /// Neighbour infos at the start side, grouped by guide case and sorted by attach point; may
        /// be null when empty.
        /// </summary>
        private List startLeftInfos;

        private List startCenterInfos;

        private List startRightInfos;

        /// <summary>
        /// The same three groupings for the end side.
        /// </summary>
        private List endLeftInfos;

        private List endCenterInfos;

        private List endRightInfos;

        /// <summary>
        /// Guide case indices, also used as slots in the arrays filled by distributeIncidentEdges.
        /// </summary>
        public const sbyte LEFT_EDGE = 0;

        public const sbyte CENTER_EDGE = 1;

        public const sbyte RIGHT_EDGE = 2;

        /// <summary>
        /// Overlap of the box projections on the facing axis; set only in the two facing cases.
        /// </summary>
        private LineSegment commonSegment;

        /// <summary>
        /// Slope value compared with each neighbour's getTG in splitByTangent; negative infinity
        /// after cleanup.
        /// </summary>
        private double guideTangent;

        /// <summary>
        /// Objects borrowed during one attach call, released together by cleanup.
        /// </summary>
        private List pooledObjects;

        private static ObjectManager.Guardian incidentInfoGuardian = new IncidentEdgeInfoGuardian();

        /// <summary>
        /// Minimum gap and offset length: used for the sliver test, the threshold floor and the
        /// spacing from parallel edges.
        /// </summary>
        private const int DEFAULT_MIN_LINE_SIDE = 15;

        /// <summary>
        /// Attach case values stored in attachCase.
        /// </summary>
        private const sbyte CASE_INTERSECTING = 0;

        private const sbyte CASE_Y_INTERSECTING = 1;

        private const sbyte CASE_LEFT_ANGLING = 2;

        private const sbyte CASE_X_INTERSECTING = 4;

        private const sbyte CASE_UNKNOWN = 7;

        private const sbyte CASE_RIGHT_ANGLING = 16;

        /// <summary>
        /// Corner and side codes passed to BoxInfo to select box corners and sides.
        /// </summary>
        private const sbyte TOP_LEFT_CORNER = 11;

        private const sbyte TOP_SIDE = 12;

        private const sbyte TOP_RIGHT_CORNER = 13;

        private const sbyte RIGHT_SIDE = 14;

        private const sbyte BOTTOM_RIGHT_CORNER = 15;

        private const sbyte BOTTOM_SIDE = 16;

        private const sbyte BOTTOM_LEFT_CORNER = 17;

        private const sbyte LEFT_SIDE = 18;

        private const sbyte UNKNOWN_SIDE = 77;
    } // End of class SimpleLinearAttacher
}

/**************************** End of file ******************************/
