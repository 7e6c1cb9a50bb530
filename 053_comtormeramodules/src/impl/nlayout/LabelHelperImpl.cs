/*
 * Places the labels of a single graph edge so that they avoid nearby vertices, labels that are
 * already placed and, when the labels are narrow enough, the edge itself. positionLabels copies
 * the edge's core segments and may prepend an extra segment to a very short edge. It then sorts
 * the labels into fixed, weighted and grouped kinds and builds a control rectangle that selects
 * which vertices count as obstacles. For each group it walks a guide of points along the edge and
 * tries a candidate box at each step, pushing the guide outward and restarting when every step
 * collides. Weighted labels are placed last. All working objects are borrowed from a shared
 * ObjectManager, recorded in myBorrowedObjects and handed back in ReleaseAttributes.
 */
using System;

namespace com.tormera.modules.impl.nlayout
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/LabelHelper;")]
	public partial class LabelHelperImpl : com.tormera.modules.nlayout.LabelHelper
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.nlayout.graph.Edge myEdge;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.nlayout.graph.Graph myParentGraph;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.awt.Rectangle myControlRect;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.List myCoreSegments;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.List[][] myGroupedLabels;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.List[] myGuidePositions;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public int[] myCurrentGuideIndex;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.awt.Point[][] mySafeGuidesAndBeacons;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.List myShapesToControl;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.List myPositionedLabes;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.List myPositionedOrientedLabes;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.HashMap myWeightedLabels;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public int myReverseDirectionMark;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public int myTotalLabelWidth;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.nlayout.geometry.PlaneLine myAuxLine;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.awt.Rectangle myAuxShape;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const sbyte STEP_SIZE = (sbyte)10;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const sbyte DISTANCE_DELTA = (sbyte)3;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const sbyte DEPTH_BOTTOM = (sbyte)11;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly double INF_SQRT = System.Math.Sqrt(double.MaxValue);

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const sbyte FIRST_QUADRANT = (sbyte)1;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const sbyte SECOND_QUADRANT = (sbyte)2;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const sbyte THIRD_QUADRANT = (sbyte)3;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const sbyte FOURTH_QUADRANT = (sbyte)4;

		[com.ms.vjsharp.cor.JavaFlags(28)]
        public const int THRESHOLD_TOTAL_WIDTH = (int)122;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public com.tormera.modules.nlayout.util.ObjectManager myObjectManager;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.List myBorrowedObjects;

		[com.ms.vjsharp.cor.JavaFlags(4)]
        public java.lang.StringBuffer myLog;

		/// <summary>
		/// Entry point: computes positions and rotations for all labels of the edge and writes them
		/// into each label's descriptor. A null edge, an edge without labels or one without core
		/// segments returns without changes.
		/// </summary>
		public virtual void positionLabels(com.tormera.modules.nlayout.graph.Edge edge)
		{
            if (edge == null)
			{
				return;
			}
            myObjectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
            // Borrowed list that collects rectangles of placed non-oriented labels; it must exist
            // before the sorting loop adds group-8 bounds to it.
            myPositionedLabes = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myBorrowedObjects);
			java.util.List labels = edge.getLabels();
			if (com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(labels))
			{
				return;
			}
			java.util.Iterator coreSegments = edge.getBody().coreSegments(true);
			if (!coreSegments.hasNext())
			{
				return;
			}
            // Despite its name, AddControlRect only fetches the object manager and creates
            // myBorrowedObjects, which every later borrow registers into.
            AddControlRect();
            myLog = LoggingCenter.createBuffer(LoggingCenter.getLabelHelperLogger(), 0);
			try
			{
				// From here on the finally block guarantees the log is flushed and every borrowed
				// object is released, even if placement throws.
				myEdge = edge;
				LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), myLog);
				LoggingCenter.appendToBuffer("\n[in]edge = ", edge, myLog);
				LoggingCenter.appendToBuffer("\n[in]edge.start = ", edge.getStart(), myLog);
				LoggingCenter.appendToBuffer("\n[in]edge.end = ", edge.getEnd(), myLog);
                myParentGraph = myEdge.getParentGraph();
                // The segments are copied into an ArrayList because later code reads them by index
                // and AddReturnSegment may insert at the front.
                myCoreSegments = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
                com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(myCoreSegments, coreSegments);
				LoggingCenter.appendToBuffer("core segments = \n", (object)((object)myLog == null ? "_" : com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(myCoreSegments, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter())), myLog);
                // Short edges get an extra segment at the front, so guides and obstacle checks
                // have at least 56 units of path to work with.
                AddReturnSegment();
				LoggingCenter.appendToBuffer("core segments [validated] = \n", (object)((object)myLog == null ? "_" : com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(myCoreSegments, com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter())), myLog);
				// i ends as the largest width or height of any label. For labels of 40x12 and
				// 30x18 it becomes 40, and AppendControlRectSize pads the control rectangle by
				// that amount.
				int i = 0;
				for (int j = 0; j < labels.size(); j++)
				{
					com.tormera.modules.nlayout.graph.edge.Label label;
                    label = (com.tormera.modules.nlayout.graph.edge.Label)labels.get(j);
                    i = System.Math.Max(i, label.getDescriptor().getWidth());
                    i = System.Math.Max(i, label.getDescriptor().getHeight());
                    // Summed for the FindIntersectedFakeSegments threshold; for example, three
                    // labels 40 wide give 120, which stays below 122.
                    myTotalLabelWidth += label.getDescriptor().getWidth();
					com.tormera.modules.nlayout.graph.edge.Label.Constraints constraints = label.getDescriptor().getConstraints();
					// Float constraint 1 holds the label's kind; 8 and 2 are handled specially and
					// every other value is grouped by vertex index and side.
					sbyte group = (sbyte)com.ms.vjsharp.util.Utilities.floatToInt(constraints.getFloatConstraint(1));
					// Kind 8 keeps its current bounds and only becomes an obstacle for the labels
					// placed after it.
					if (group == 8)
					{
                        myPositionedLabes.add(label.getBoundsTo((java.awt.Rectangle)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects)));
					}
					else if (group == 2)
					{
                        // Kind 2 gets its own guide now, while myCoreSegments is complete, but it
                        // is placed only after all grouped labels.
                        AttachWeigthedLabel(label);
					}
					else
					{
						// Float constraint 0 picks the vertex index and bool constraint 4 picks
						// over (true) or under.
						int vertexType = GetVertexIndex((sbyte)com.ms.vjsharp.util.Utilities.floatToInt(constraints.getFloatConstraint(0)));
						int isOver = GetDirectionIndex(constraints.getBoolConstraint(4));
                        java.util.List group2 = myGroupedLabels[vertexType][isOver];
						if (group2 == null)
						{
                            group2 = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myBorrowedObjects);
                            myGroupedLabels[vertexType][isOver] = group2;
						}
						group2.add(label);
					}
				}
                // The order matters: the control rectangle needs the label size i, and the
                // obstacle list needs the control rectangle.
                PrintControlShapes();
                AppendControlRectSize(i);
				LoggingCenter.appendToBuffer("control rect = ", (object)myControlRect, myLog);
                AddAllShapesToAsControlled();
				LoggingCenter.appendToBuffer("shapes to control = \n ", (object)((object)myLog == null ? "" : com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(myShapesToControl, null)), myLog);
				// Each vertex index whose inner array exists gets a guide, even when both its over
				// and under lists are null.
				for (int k = 0; k < myGroupedLabels.Length; k++)
				{
                    java.util.List[] vertex = myGroupedLabels[k];
					if (vertex == null)
					{
						continue;
					}
                    CreateGuidePositions(k);
                    // The safe points are copied with setLocation, so later in-place shifts of the
                    // guide points do not move them.
                    mySafeGuidesAndBeacons[k][0] = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
                    mySafeGuidesAndBeacons[k][1] = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
                    mySafeGuidesAndBeacons[k][0].setLocation((java.awt.Point)myGuidePositions[k].get(0));
                    mySafeGuidesAndBeacons[k][1].setLocation((java.awt.Point)myGuidePositions[k].get(1));
                    PlaceLabelsAround(k);
				}
                // Weighted labels go last, so their collision tests already see every grouped
                // label.
                ProcessWeightedLabels();
			}
			finally
			{
				// Logs the final label state, then returns everything borrowed and clears the
				// per-run fields through ReleaseAttributes.
				LoggingCenter.appendToBuffer("--> [out] edge.labels = ", (object)((object)myLog != null ? com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(edge.getLabels(), com.tormera.modules.impl.nlayout.util.ObjectPrinter.NewLinePrinter.getPrinter()) : ""), myLog);
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), myLog);
				LoggingCenter.getLabelHelperLogger().log(0, LoggingCenter.clearBuffer(myLog));
                ReleaseAttributes();
			}
		}

        /// <summary>
        /// Places each weighted label on its own guide, first on the over side and, if that finds
        /// no clear spot, again on the under side. Group index 4 makes TraverseLabel start at guide
        /// index 0 and use fresh copies of the guide's first two points as the fallback. Iteration
        /// follows HashMap key order, not the edge's label order.
        /// </summary>
        private void ProcessWeightedLabels()
		{
			if (myWeightedLabels == null)
			{
				return;
			}
			LoggingCenter.appendToBuffer("weighted lebales", LoggingCenter.getPoints(), myLog);
			java.util.Iterator iter = myWeightedLabels.keySet().iterator();
			while (iter.hasNext())
			{
                com.tormera.modules.nlayout.graph.edge.Label label = (com.tormera.modules.nlayout.graph.edge.Label)iter.next();
                java.util.List guide = (java.util.List)myWeightedLabels.get(label);
                bool notApplied = TraverseLabel(label, guide, 4, true);
				if (notApplied)
				{
					// TraverseLabel ignores myCurrentGuideIndex for group 4, so this reset does
					// not change where the second pass starts.
					myCurrentGuideIndex[0] = 0;
                    TraverseLabel(label, guide, 4, false);
				}
			}
		}

        /// <summary>
        /// Adds segment lengths (truncated to int after each addition) and stops as soon as the
        /// total reaches 56. Otherwise it inserts at index 0 a segment that ends at the first
        /// segment's out point and is 56 units long, giving short edges room for guides and
        /// obstacle checks.
        /// </summary>
        private void AddReturnSegment()
		{
			int wholeLength = 0;
			for (int i = 0; i < myCoreSegments.size(); i++)
			{
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(i);
				wholeLength = com.ms.vjsharp.util.Utilities.doubleToInt(wholeLength + com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(segment.getOutPoint(), segment.getInPoint()));
				if (wholeLength >= 56)
				{
					return;
				}
			}
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine first = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(0);
			int firstLength = com.ms.vjsharp.util.Utilities.doubleToInt(com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(first.getOutPoint(), first.getInPoint()));
			java.awt.Point start = first.getOutPoint();
			java.awt.Point newIn = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
			java.awt.Point newOut = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
			newIn.setLocation(start);
			// A zero-length first segment has no direction, so the new start is placed 56 units
			// away along +y instead.
			if (firstLength == 0)
			{
				newOut.move(start.x, start.y + 56);
			}
			else
			{
				// For a first segment of length 20 the ratio is 2.8; passing it negated to inPoint
				// measures the new point backward from the out point along the first segment's
				// line.
				double ratio = 56d / firstLength;
				com.tormera.modules.nlayout.geometry.GraphicalUtil.inPoint(first.getOutPoint(), first.getInPoint(), -ratio, newOut);
			}
			// The new segment runs from newOut to newIn, and newIn is a copy of the old first out
			// point, so the path stays continuous.
			myCoreSegments.add(0, new com.tormera.modules.impl.nlayout.graph.edge.EdgeSegmentLineImpl(newOut, newIn));
		}

        /// <summary>
        /// Builds the guide for one weighted label. Float constraint 3, clamped to 0.05..0.95, is
        /// the fraction of the total path length where the label attaches. The segment containing
        /// that distance gives the attach point, and a second point 27 units further toward that
        /// segment's in point gives the beacon. A stepper fills the guide between the two points.
        /// </summary>
        private void AttachWeigthedLabel(com.tormera.modules.nlayout.graph.edge.Label label)
		{
			if (myWeightedLabels == null)
			{
				myWeightedLabels = (java.util.HashMap)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.HashMap)), myBorrowedObjects);
			}
            java.util.List guide = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myBorrowedObjects);
			float positionValue = label.getDescriptor().getConstraints().getFloatConstraint(3);
			// The guide list is entered into the map before it is filled; if no segment matches,
			// it stays empty.
			myWeightedLabels.put(label, guide);
			positionValue = System.Math.Max(positionValue, 0.05f);
			positionValue = System.Math.Min(positionValue, 0.95f);
			int vertexCount = myCoreSegments.size();
			int[] lengthArray = new int[vertexCount];
			int wholeLength = 0;
			for (int j = 0; j < vertexCount; j++)
			{
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine divider;
                divider = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(j);
                lengthArray[j] = com.ms.vjsharp.util.Utilities.doubleToInt(com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(divider.getOutPoint(), divider.getInPoint()));
				wholeLength += lengthArray[j];
			}
			// Example: segment lengths 40 and 60 give a total of 100; a constraint of 0.5 gives
			// 50. That is not below 40, so 40 is subtracted, and 10 < 60 attaches at 10/60 ≈ 0.17
			// of the second segment.
			int segmentLength = com.ms.vjsharp.util.Utilities.floatToInt(wholeLength * positionValue);
			LoggingCenter.appendToBuffer(" prepare weighted stppers", LoggingCenter.getPoints(), myLog);
			for (int i = 0; i < lengthArray.Length; i++)
			{
				LoggingCenter.appendToBuffer("attachSegmentNo = " + i, myLog);
				LoggingCenter.appendToBuffer("lengthOfWayFromStart = " + segmentLength, myLog);
				if (segmentLength < lengthArray[i])
				{
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine path;
                    path = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(i);
					double attachStepper = (double)segmentLength / lengthArray[i];
					LoggingCenter.appendToBuffer("attach position = " + java.lang.Double.toString(attachStepper), myLog);
					java.awt.Point attachGuide = com.tormera.modules.nlayout.geometry.GraphicalUtil.inPoint(path.getOutPoint(), path.getInPoint(), attachStepper, (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects));
					double lengthWQA = com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(attachGuide, path.getInPoint());
					double labelWayLength = 27;
					// The beacon ratio is 27 divided by the remaining distance to the segment's in
					// point, so the guide direction always follows the segment's own direction.
					java.awt.Point attachBeacon = com.tormera.modules.nlayout.geometry.GraphicalUtil.inPoint(attachGuide, path.getInPoint(), labelWayLength / lengthWQA, (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects));
                    com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper stepper = (com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper)), myBorrowedObjects);
                    // The stepper is borrowed from the pool, so it must be configured with the
                    // manager and borrow list before each use.
                    stepper.configure(myObjectManager, myBorrowedObjects);
					stepper.reset(attachGuide, attachBeacon, STEP_SIZE);
					com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(guide, stepper);
					LoggingCenter.appendToBuffer("guides = ", guide, myLog);
                    break;
				}
				segmentLength -= lengthArray[i];
			}
            PrepareMinDistanceSecure(guide);
		}

        /// <summary>
        /// Builds the guide points of one label group from the core segments. Even groups walk from
        /// one end of the edge toward its middle: group 0 walks forward over out points from the
        /// first segment, and group 2 walks backward over in points from the last. An odd group
        /// starts at the middle and goes both ways, storing the forward half first, then the
        /// backward half, with myReverseDirectionMark between them. Consecutive positions are
        /// expanded into stepper points spaced STEP_SIZE apart.
        /// </summary>
        private void CreateGuidePositions(int labelsGroup)
		{
            java.util.List guide = myGuidePositions[labelsGroup];
			if (guide == null)
			{
                guide = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myBorrowedObjects);
                myGuidePositions[labelsGroup] = guide;
			}
            com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper stepper = (com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper)), myBorrowedObjects);
            stepper.configure(myObjectManager, myBorrowedObjects);
			int vertexCount = myCoreSegments.size();
			if (labelsGroup % 2 == 0)
			{
                java.util.List posList = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myBorrowedObjects);
				int inc;
				if (labelsGroup != 0)
				{
					inc = 0;
				}
				else
				{
					inc = 1;
				}
				// Only group 0 walks forward; any other even group walks backward from the last
				// segment.
				bool positive = inc != 0;
				int position = !positive ? vertexCount - 1 : 0;
				// The count of positions is round(n/2), plus 1 when n is even. With 4 segments, 3
				// positions are taken. With 3 segments, 2 are taken, and the center of segment 1
				// is then added.
				int i = GetSegmentsHalf(vertexCount) + (vertexCount % 2 != 0 ? 0 : 1);
				int direction = !positive ? -1 : 1;
				int v = position;
				while (i > 0)
				{
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine divider;
                    divider = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(v);
                    java.awt.Point pos = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
					pos.setLocation(!positive ? divider.getInPoint() : divider.getOutPoint());
					posList.add(pos);
					v += direction;
					i += -1;
				}
				// For an odd segment count the walk ends with the midpoint of the last segment
				// visited, so the guide reaches the middle of the edge.
				if (vertexCount % 2 == 1)
				{
                    posList.add(BuildCenterOfPath((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(v - direction), (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects)));
				}
				for (int j = 0; j < posList.size() - 1; j++)
				{
					stepper.reset((java.awt.Point)posList.get(j), (java.awt.Point)posList.get(j + 1), STEP_SIZE);
					com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(guide, stepper);
				}
			}
			else
			{
				// The middle segment starts at n/2. For an even count, the longer of the two
				// central segments wins, with ties going to the upper one.
				int eSegmIndex = vertexCount / 2;
                java.util.List eSegmPositions1 = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myBorrowedObjects);
                java.util.List eSegmPositions2 = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), myBorrowedObjects);
				if (vertexCount % 2 == 0)
				{
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine lessOne;
                    lessOne = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(eSegmIndex - 1);
					com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine gratedOne;
                    gratedOne = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(eSegmIndex);
					if (com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(lessOne.getOutPoint(), lessOne.getInPoint()) > com.tormera.modules.nlayout.geometry.GraphicalUtil.distance(gratedOne.getOutPoint(), gratedOne.getInPoint()))
					{
						eSegmIndex--;
					}
				}
				// Starting at the middle segment, one list collects in points going toward the end
				// and the other collects out points going toward the start. With 3 segments: list
				// 1 holds the in points of segments 1 and 2, and list 2 holds the out points of
				// segments 1 and 0.
				for (int i = eSegmIndex, j = eSegmIndex; i < myCoreSegments.size() || j > -1; i++, j--)
				{
					if (i < myCoreSegments.size())
					{
						eSegmPositions1.add(((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(i)).getInPoint());
					}
					if (j > -1)
					{
						eSegmPositions2.add(((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(j)).getOutPoint());
					}
				}
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine center = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(eSegmIndex);
				java.awt.Point centerPos = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
                BuildCenterOfPath(center, centerPos);
				eSegmPositions1.add(0, centerPos);
				// Both halves begin at the middle segment's center; the second half gets its own
				// Point, because guide points are later moved in place.
				eSegmPositions2.add(0, new java.awt.Point(centerPos));
				for (int j = 0; j < eSegmPositions1.size() - 1; j++)
				{
					java.awt.Point a = (java.awt.Point)eSegmPositions1.get(j);
					java.awt.Point b = (java.awt.Point)eSegmPositions1.get(j + 1);
					stepper.reset(a, b, STEP_SIZE);
					com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(guide, stepper);
				}
                // Marks the last index of the forward half; TraverseLabel reads this to reverse
                // direction after it and to skip the pair that spans the jump between the halves.
                myReverseDirectionMark = guide.size() - 1;
				for (int j = 0; j < eSegmPositions2.size() - 1; j++)
				{
					java.awt.Point a = (java.awt.Point)eSegmPositions2.get(j);
					java.awt.Point b = (java.awt.Point)eSegmPositions2.get(j + 1);
					stepper.reset(a, b, STEP_SIZE);
					com.tormera.modules.impl.nlayout.util.CollectionUtil.appendToList(guide, stepper);
				}
                // Drops the first point the backward half appended, right after the mark.
                guide.remove(myReverseDirectionMark + 1);
			}
            PrepareMinDistanceSecure(guide);
		}

        /// <summary>
        /// Removes each point equal to the one before it; the index steps back after a removal so
        /// that runs of duplicates collapse to one. If exactly one point is left, that point is
        /// moved to the first core segment's out point and the segment's in point is appended, so
        /// callers can always read a position at index 0 and a beacon at index 1.
        /// </summary>
        private void PrepareMinDistanceSecure(java.util.List pointList)
		{
			int i;
			for (i = 0; i < pointList.size() - 1; i++)
			{
				java.awt.Point position = (java.awt.Point)pointList.get(i);
				java.awt.Point beacon = (java.awt.Point)pointList.get(i + 1);
				if (beacon.Equals(position))
				{
					pointList.remove(i + 1);
					i += -1;
				}
			}
			if (pointList.size() != 1)
			{
				return;
			}
			com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine divider = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(0);
			java.awt.Point p1 = (java.awt.Point)pointList.get(0);
            p1.setLocation(divider.getOutPoint());
			java.awt.Point p2 = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
			p2.setLocation(divider.getInPoint());
			pointList.add(p2);
		}

        /// <summary>
        /// Rounds half up: 3 segments give 2, 4 give 2 and 5 give 3.
        /// </summary>
        private int GetSegmentsHalf(int segmentsCount)
		{
			return java.lang.Math.round(segmentsCount / 2f);
		}

        /// <summary>
        /// Integer midpoint of the segment written into center, truncated by integer division, for
        /// example (3 + 6) / 2 = 4. Returns the same center object.
        /// </summary>
        private java.awt.Point BuildCenterOfPath(com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine path, java.awt.Point center)
		{
			center.x = (path.getOutPoint().x + path.getInPoint().x) / 2;
			center.y = (path.getOutPoint().y + path.getInPoint().y) / 2;
			return center;
		}

        /// <summary>
        /// Places the over and under labels of one group along its guide. When both sides are used,
        /// or group 1 has any labels, the under side gets a point-by-point copy of the guide. This
        /// is needed because PrecisePosition moves guide points in opposite directions for the two
        /// sides. In group 1 with only one side present, labels that find no spot on their side are
        /// retried on the other side.
        /// </summary>
        private void PlaceLabelsAround(int labelsGroup)
		{
            java.util.List[] vertexes = myGroupedLabels[labelsGroup];
            java.util.List guide = myGuidePositions[labelsGroup];
            java.util.List guide2 = null;
            java.util.List over = vertexes[GetDirectionIndex(true)];
            java.util.List under = vertexes[GetDirectionIndex(false)];
			int d;
			if (over == null)
			{
				d = 0;
			}
			else
			{
				d = 1;
			}
			bool overExists = d != 0;
			int d2;
			if (under == null)
			{
				d2 = 0;
			}
			else
			{
				d2 = 1;
			}
			bool underExists = d2 != 0;
			// The copy is needed whenever two passes may run over the same guide with opposite
			// isOver values.
			if (overExists && underExists != false || (overExists || underExists) && labelsGroup == 1)
			{
                guide2 = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
				for (int j = 0; j < guide.size(); j++)
				{
					java.awt.Point point = (java.awt.Point)guide.get(j);
					java.awt.Point submission = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
					submission.move(point.x, point.y);
					guide2.add(submission);
				}
			}
			else
			{
				guide2 = guide;
			}
			// The scratch line and box are borrowed once per run and reused for every candidate.
			if (myAuxLine == null)
			{
                myAuxLine = (com.tormera.modules.nlayout.geometry.PlaneLine)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.PlaneLine)), myBorrowedObjects);
			}
			if (myAuxShape == null)
			{
                myAuxShape = (java.awt.Rectangle)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects);
			}
			// Every group starts its search at the first guide point.
			myCurrentGuideIndex[labelsGroup] = 0;
			if (labelsGroup == 1 && overExists != underExists)
			{
				if (overExists && !underExists)
				{
                    // PrepareGroup returns the labels that were not placed; only those retry on
                    // the copied guide as under labels, from index 0.
                    java.util.List labels1 = PrepareGroup(over, guide, labelsGroup, true);
					if (labels1.size() != 0)
					{
						myCurrentGuideIndex[labelsGroup] = 0;
                        PrepareGroup(labels1, guide2, labelsGroup, false);
					}
				}
				else
				{
                    java.util.List labels2 = PrepareGroup(under, guide2, labelsGroup, false);
					if (labels2.size() != 0)
					{
						myCurrentGuideIndex[labelsGroup] = 0;
                        PrepareGroup(labels2, guide, labelsGroup, true);
					}
				}
			}
			else
			{
				if (overExists)
				{
                    PrepareGroup(over, guide, labelsGroup, true);
				}
				if (underExists)
				{
                    PrepareGroup(under, guide2, labelsGroup, false);
				}
			}
		}

        /// <summary>
        /// Runs TraverseLabel for each label of the list in order, sharing the group's advancing
        /// guide index, and collects the labels for which TraverseLabel reported no placement (its
        /// return value is true).
        /// </summary>
        private java.util.List PrepareGroup(java.util.List group, java.util.List guide, int labelsGroup, bool isOver)
		{
            java.util.List unappliedList = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			for (int i = 0; i < group.size(); i++)
			{
				com.tormera.modules.nlayout.graph.edge.Label label;
                label = (com.tormera.modules.nlayout.graph.edge.Label)group.get(i);
                bool appliedLabel = TraverseLabel(label, guide, labelsGroup, isOver);
				if (appliedLabel)
				{
					unappliedList.add(label);
				}
			}
			return unappliedList;
		}

        /// <summary>
        /// Searches one guide for a spot where the label's candidate box is clear. It starts at the
        /// group's saved index, or at 0 for group 3 and above. Each pair of neighboring guide
        /// points gives a position and a beacon that set the slope. After each failed try, the
        /// position is pushed STEP_SIZE outward. At the guide's end the search restarts from index
        /// 0 on the now-shifted guide, for at most 13 passes. Without a hit, the label is placed at
        /// the safe points regardless. Returns true when that fallback was used.
        /// </summary>
        private bool TraverseLabel(com.tormera.modules.nlayout.graph.edge.Label label, java.util.List guide, int labelsGroup, bool isOver)
		{
			LoggingCenter.appendToBuffer("....traverse label", LoggingCenter.getPoints(), myLog);
			LoggingCenter.appendToBuffer("-->[in] label = ", label, myLog);
			LoggingCenter.appendToBuffer("-->[in] group index = " + labelsGroup, myLog);
			LoggingCenter.appendToBuffer("-->[in] is over = " + (isOver ? "true" : "false"), myLog);
			LoggingCenter.appendToBuffer("-->[in] groups.size() = " + guide.size(), myLog);
			LoggingCenter.appendToBuffer("-->[in] myReverseMark = " + myReverseDirectionMark, myLog);
			LoggingCenter.appendToBuffer("-->[in] start index = " + (labelsGroup >= 3 ? 0 : myCurrentGuideIndex[labelsGroup]), myLog);
			bool oriented = label.getDescriptor().getConstraints().getBoolConstraint(1);
			java.awt.Point safePosition = null;
			java.awt.Point safeBeacon = null;
			// Groups below 3 reuse the per-group safe points saved in positionLabels; other groups
			// copy the first two guide points, so the guide must hold at least two.
			if (labelsGroup < 3)
			{
				safePosition = mySafeGuidesAndBeacons[labelsGroup][0];
				safeBeacon = mySafeGuidesAndBeacons[labelsGroup][1];
			}
			else
			{
				safePosition = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
				safeBeacon = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), myBorrowedObjects);
				safePosition.setLocation((java.awt.Point)guide.get(0));
				safeBeacon.setLocation((java.awt.Point)guide.get(1));
			}
			bool hasNotBeenApplied = true;
			int curDepth = 0;
			for (int i = labelsGroup < 3 ? myCurrentGuideIndex[labelsGroup] : 0; i < guide.size() - 1; i++)
			{
				LoggingCenter.appendToBuffer("## j = " + i, myLog);
				if (labelsGroup < 3)
				{
					// Saving i + 1 lets the next label of the same group resume after the pair
					// this label used or tested.
					myCurrentGuideIndex[labelsGroup] = i + 1;
				}
				int inc;
				// In group 1, pairs after the mark belong to the backward half, so ApplyLabel
				// computes their rotation from beacon to position.
				if (labelsGroup != 1 || i <= myReverseDirectionMark)
				{
					inc = 0;
				}
				else
				{
					inc = 1;
				}
				bool reverse = inc != 0;
				LoggingCenter.appendToBuffer("reverse = " + (reverse ? "true" : "false"), myLog);
				java.awt.Point position = (java.awt.Point)guide.get(i);
                java.awt.Point beacon = (java.awt.Point)guide.get(i + 1);
				LoggingCenter.appendToBuffer(".guide = ", position, myLog);
				LoggingCenter.appendToBuffer(".beacon = ", beacon, myLog);
                double tgSlopeRatio = GetTangentTrigonometricSlopeRatio(position, beacon);
				LoggingCenter.appendToBuffer("tgSlopeRatio = " + java.lang.Double.toString(tgSlopeRatio), myLog);
				bool slopeCase = IsY(tgSlopeRatio);
				LoggingCenter.appendToBuffer("slopeCase = ", com.tormera.modules.nlayout.geometry.BoxInfo.getCoordinateName(slopeCase), myLog);
				int io;
				// In group 1 with three or more points, the pair at the mark joins the end of the
				// forward half to the start of the backward half; no label is tried across that
				// gap.
				if (i != myReverseDirectionMark || labelsGroup != 1 || guide.size() < 3)
				{
					io = 0;
				}
				else
				{
					io = 1;
				}
				bool skipRule = io != 0;
				LoggingCenter.appendToBuffer("skip rule = " + (skipRule ? "true" : "false"), myLog);
				if (!skipRule)
				{
                    PlaceLabelAt(position, label, tgSlopeRatio, beacon, labelsGroup, isOver);
					LoggingCenter.appendToBuffer("--> placed label shape = ", (object)myAuxShape, myLog);
					// Oriented labels are tested as rotated polygons; the others are tested as
					// plain rectangles.
					bool intersects = !oriented ? findIntersectedShapes() : findIntersectedShapesOriented(position, beacon);
					LoggingCenter.appendToBuffer("intersects = " + (intersects ? "true" : "false"), myLog);
					if (!intersects)
					{
                        ApplyLabel(label, position, beacon, reverse);
						hasNotBeenApplied = false;
                        // After a successful placement, the used guide point is still pushed
                        // outward one step.
                        PrecisePosition(slopeCase, position, beacon, isOver);
						break;
					}
				}
				int rx = position.x;
				int ry = position.y;
                // Every tested or skipped position moves one STEP_SIZE away from the edge, so the
                // next pass tries further out.
                PrecisePosition(slopeCase, position, beacon, isOver);
				if (i == guide.size() - 2)
				{
					// The last beacon is never a position in the loop, so it is pushed here.
					// neutralP2 lies at ratio 2 along the original position-to-beacon line and
					// serves only to give PrecisePosition the direction.
					java.awt.Point neutralP = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)));
					neutralP.move(rx, ry);
					java.awt.Point neutralP2 = (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)));
					com.tormera.modules.nlayout.geometry.GraphicalUtil.inPoint(neutralP, beacon, 2d, neutralP2);
                    PrecisePosition(slopeCase, beacon, neutralP2, isOver);
					myObjectManager.addObject(neutralP);
					neutralP = null;
					myObjectManager.addObject(neutralP2);
					neutralP2 = null;
					// curDepth counts completed passes; the check fails through a depth of 11, so
					// at most 13 passes run before giving up.
					if (curDepth > 11)
					{
						i = guide.size();
						break;
					}
					// Set to -1 so that the loop increment restarts the scan at index 0.
					i = -1;
					curDepth++;
					LoggingCenter.appendToBuffer(".curDepth = " + curDepth, myLog);
				}
			}
			if (hasNotBeenApplied)
			{
                double tg = GetTangentTrigonometricSlopeRatio(safePosition, safeBeacon);
                // The fallback uses group 1 placement rules and no reverse direction, whatever the
                // label's real group.
                PlaceLabelAt(safePosition, label, tg, safeBeacon, 1, isOver);
                ApplyLabel(label, safePosition, safeBeacon, false);
			}
			LoggingCenter.appendToBuffer("--> has not been placed = " + (hasNotBeenApplied ? "true" : "false"), myLog);
			return hasNotBeenApplied;
		}

        /// <summary>
        /// Moves a guide point by STEP_SIZE, in place. When IsY held for the slope, it moves
        /// vertically: up for over labels and down for under labels (100 becomes 90 for over).
        /// Otherwise it moves horizontally: to the right when IsRightDirection for
        /// position-to-beacon equals isOver, and to the left otherwise.
        /// </summary>
        private void PrecisePosition(bool slopeCase, java.awt.Point position, java.awt.Point beacon, bool isOver)
		{
			bool x = true;
			if (slopeCase == x)
			{
				if (isOver)
				{
                    position.y = position.y - STEP_SIZE;
				}
				else
				{
                    position.y = position.y + STEP_SIZE;
				}
			}
			else
			{
                bool isRightDirection = IsRightDirection(beacon.x - position.x, beacon.y - position.y);
				if (isRightDirection == isOver)
				{
                    position.x = position.x + STEP_SIZE;
				}
				else
				{
                    position.x = position.x - STEP_SIZE;
				}
			}
			LoggingCenter.appendToBuffer("moved guide = ", position, myLog);
		}

        /// <summary>
        /// Commits the candidate in myAuxShape: sets the descriptor's position to the box's
        /// top-left corner and its rotation from the slope and quadrant of the guide pair, reversed
        /// in the backward half of group 1. It then records the result as an obstacle: a rotated
        /// polygon for oriented labels, the label's new bounds otherwise.
        /// </summary>
        private void ApplyLabel(com.tormera.modules.nlayout.graph.edge.Label label, java.awt.Point posision, java.awt.Point beacon, bool reverse)
		{
            label.getDescriptor().setPosition(myAuxShape.x, myAuxShape.y);
            double tg = !reverse ? GetTangentTrigonometricSlopeRatio(posision, beacon) : GetTangentTrigonometricSlopeRatio(beacon, posision);
			com.tormera.modules.nlayout.geometry.Rotation rotation = label.getDescriptor().getRotation();
			sbyte quadrant = !reverse ? GetQuadrant(beacon.x - posision.x, beacon.y - posision.y) : GetQuadrant(posision.x - beacon.x, posision.y - beacon.y);
            rotation.setCos(GetCosTFunction(tg, quadrant));
            rotation.setSin(GetSinTFunction(tg, quadrant));
			if (label.getDescriptor().getConstraints().getBoolConstraint(1))
			{
				if (myPositionedOrientedLabes == null)
				{
                    myPositionedOrientedLabes = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
				}
                myPositionedOrientedLabes.add(BuildRPoligon(myAuxShape, label.getDescriptor().getRotation()));
			}
			else
			{
                myPositionedLabes.add(label.getBoundsTo((java.awt.Rectangle)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects)));
			}
		}

        /// <summary>
        /// Builds a four-point polygon from the rectangle. The corner given by code 11 is the pivot
        /// and stays fixed; the corners given by codes 13, 15 and 17 are rotated about it. The
        /// polygon is recorded in myBorrowedObjects; the two temporary points are returned to the
        /// manager directly.
        /// </summary>
        private com.tormera.modules.impl.nlayout.graph.Polygon BuildRPoligon(java.awt.Rectangle shape, com.tormera.modules.nlayout.geometry.Rotation rotation)
		{
            com.tormera.modules.impl.nlayout.graph.Polygon oriShape = (com.tormera.modules.impl.nlayout.graph.Polygon)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.graph.Polygon)), myBorrowedObjects);
			java.awt.Point pivot = com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(shape, 11, (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point))));
			oriShape.addPoint(pivot.x, pivot.y);
			java.awt.Point p = com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(shape, 13, (java.awt.Point)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point))));
			com.tormera.modules.nlayout.geometry.GraphicalUtil.rotate(p, pivot, rotation);
			oriShape.addPoint(p.x, p.y);
			com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(shape, 15, p);
			com.tormera.modules.nlayout.geometry.GraphicalUtil.rotate(p, pivot, rotation);
			oriShape.addPoint(p.x, p.y);
			com.tormera.modules.nlayout.geometry.BoxInfo.getCornerTo(shape, 17, p);
			com.tormera.modules.nlayout.geometry.GraphicalUtil.rotate(p, pivot, rotation);
			oriShape.addPoint(p.x, p.y);
			myObjectManager.addObject(pivot);
			myObjectManager.addObject(p);
			return oriShape;
		}

		/// <summary>
		/// True when the candidate rectangle in myAuxShape overlaps any control vertex, any placed
		/// non-oriented label or, under the width threshold, any core segment.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public  virtual bool findIntersectedShapes()
		{
			for (int i = 0; i < myShapesToControl.size(); i++)
			{
				java.awt.Rectangle controlShape = (java.awt.Rectangle)myShapesToControl.get(i);
				if (com.tormera.modules.nlayout.geometry.BoxInfo.boxesIntersect(myAuxShape, controlShape))
				{
					return true;
				}
			}
			for (int i = 0; i < myPositionedLabes.size(); i++)
			{
				if (com.tormera.modules.nlayout.geometry.BoxInfo.boxesIntersect(myAuxShape, (java.awt.Rectangle)myPositionedLabes.get(i)))
				{
					return true;
				}
			}
			return FindIntersectedFakeSegments();
		}

		/// <summary>
		/// Returns false as soon as the labels' total width reaches THRESHOLD_TOTAL_WIDTH. Below
		/// that, any core segment crossing the candidate box, including a segment prepended by
		/// AddReturnSegment, counts as a collision.
		/// </summary>
		private bool FindIntersectedFakeSegments()
		{
			if (myTotalLabelWidth >= THRESHOLD_TOTAL_WIDTH)
			{
				return false;
			}
			for (int i = 0; i < myCoreSegments.size(); i++)
			{
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine toCon;
                toCon = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(i);
                if (toCon.intersectsWithRectangle(myAuxShape))
				{
					return true;
				}
			}
            return false;
		}

		/// <summary>
		/// Collision test for oriented labels: rotates the candidate box by the guide pair's angle
		/// and tests it against control vertices and other oriented label polygons. Placed
		/// non-oriented rectangles and the edge segments are not tested here. Returns false when
		/// there is nothing to test against or when the guide line is not valid.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
        public  virtual bool findIntersectedShapesOriented(java.awt.Point startGuide, java.awt.Point endGuide)
		{
			if (com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(myShapesToControl) && com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(myPositionedOrientedLabes))
			{
				return false;
			}
            myAuxLine.setGeneratrixPoints(startGuide, endGuide);
			if (!myAuxLine.isValid())
			{
				return false;
			}
			// This Rotation is borrowed outside myBorrowedObjects, so the finally block hands it
			// back directly.
			com.tormera.modules.nlayout.geometry.Rotation rotation = (com.tormera.modules.nlayout.geometry.Rotation)myObjectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.Rotation)));
			double tg = GetTangentTrigonometricSlopeRatio(startGuide, endGuide);
			sbyte quadrant = GetQuadrant(endGuide.x - startGuide.x, endGuide.y - startGuide.y);
			rotation.setCos(GetCosTFunction(tg, quadrant));
			rotation.setSin(GetSinTFunction(tg, quadrant));
			com.tormera.modules.impl.nlayout.graph.Polygon placedShape = BuildRPoligon(myAuxShape, rotation);
			try
			{
				for (int j = 0; j < myShapesToControl.size(); j++)
				{
					java.awt.Rectangle rext = (java.awt.Rectangle)myShapesToControl.get(j);
					if (placedShape.testIntersection(rext))
					{
						return true;
					}
				}
				if (myPositionedOrientedLabes != null)
				{
					for (int i = 0; i < myPositionedOrientedLabes.size(); i++)
					{
						com.tormera.modules.impl.nlayout.graph.Polygon vset;
                        vset = (com.tormera.modules.impl.nlayout.graph.Polygon)myPositionedOrientedLabes.get(i);
                        if (vset.getIntersection(placedShape) != null)
						{
							return true;
						}
					}
				}
				return false;
			}
			finally
			{
				myObjectManager.addObject(rotation);
			}
		}

        /// <summary>
        /// True for any tg below 1, and also for NaN, because a NaN comparison is false.
        /// </summary>
        static bool IsY(double tg)
        {
            //the slope ration is between 0 and 1 then return 'true'   
            return (!(tg >= 1));       
        }

        /// <summary>
        /// Returns the absolute value of ctgPHY for the line through the two points, so the result
        /// is never negative. Equal points return 0 and skip the degenerate line. It overwrites
        /// myAuxLine.
        /// </summary>
        private double GetTangentTrigonometricSlopeRatio(java.awt.Point position, java.awt.Point beacon)
		{
            if (position.Equals(beacon))
			{
				return 0;
			}
			myAuxLine.setGeneratrixPoints(position, beacon);
			return java.lang.Math.abs(myAuxLine.ctgPHY());
		}

        /// <summary>
        /// Computes the candidate top-left corner for a non-oriented label and stores the box in
        /// myAuxShape; oriented labels go to PlaceOrientedLabel instead. Group 1 centers the box on
        /// the position along one axis, group 3 anchors it at the position, and every other group
        /// picks one of eight cases from whether position.x &lt; beacon.x, IsRightDirection and
        /// isOver. Divisions by tg occur only where IsY is false, so tg is at least 1 there.
        /// </summary>
        private void PlaceLabelAt(java.awt.Point position, com.tormera.modules.nlayout.graph.edge.Label label, double tg, java.awt.Point beacon, int labelsGroup, bool isOver)
		{
			com.tormera.modules.nlayout.graph.edge.Label.Descriptor descriptor = label.getDescriptor();
			com.tormera.modules.nlayout.graph.edge.Label.Constraints labelConstrs = descriptor.getConstraints();
			bool xAsSlopeBasis = IsY(tg);
			if (labelConstrs != null && labelConstrs.getBoolConstraint(1))
			{
                PlaceOrientedLabel(position, label, tg, beacon, labelsGroup);
				return;
			}
			int deltaX = beacon.x - position.x;
			int deltaY = beacon.y - position.y;
			int x = descriptor.getX();
			int y = descriptor.getY();
			if (labelsGroup == 1)
			{
				if (!xAsSlopeBasis)
				{
					// Example: height 10, width 40, tg 2, position (100, 100), right direction,
					// over: y = 95 and x = 100 + 3 + 10 / 2 / 2 = 105 after truncation.
					y = position.y - descriptor.getHeight() / 2;
					x = position.x;
					bool rightDirection = IsRightDirection(deltaX, deltaY);
					if (rightDirection && isOver != false || !rightDirection && !isOver)
					{
                        x += DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg / 2);
					}
					else
					{
                        x -= DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg / 2) + descriptor.getWidth();
					}
				}
				else
				{
					// Example: width 40, height 10, tg 0.5, position (100, 100), over: x = 80 and
					// y = 100 - (3 + 10 + 10) = 77.
					x = position.x - descriptor.getWidth() / 2;
					y = position.y;
					if (isOver)
					{
                        y -= DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getWidth() * tg / 2) + descriptor.getHeight();
					}
					else
					{
                        y += DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getWidth() * tg / 2);
					}
				}
			}
			else if (labelsGroup == 3)
			{
				y = position.y;
				x = position.x;
				bool rightDirection = IsRightDirection(deltaX, deltaY);
				if (!xAsSlopeBasis)
				{
					if (rightDirection)
					{
                        x += DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg);
					}
					else
					{
                        x -= DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg) + descriptor.getWidth();
					}
				}
				else
				{
                    y -= DISTANCE_DELTA + descriptor.getHeight();
					if (!rightDirection)
					{
                        y -= com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getWidth() * tg);
					}
				}
			}
			else if (position.x < beacon.x)
			{
				bool direction = IsRightDirection(deltaX, deltaY);
				y = position.y;
				x = position.x;
				if (!xAsSlopeBasis)
				{
					if (direction && isOver != false)
					{
                        x += DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg);
					}
					else if (!direction && !isOver)
					{
                        x += DISTANCE_DELTA;
					}
					else if (direction && !isOver)
					{
                        x -= DISTANCE_DELTA + descriptor.getWidth();
					}
					else
					{
                        x -= DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg) + descriptor.getWidth();
					}
				}
				else if (direction && isOver != false)
				{
                    y -= DISTANCE_DELTA + descriptor.getHeight();
				}
				else if (!direction && !isOver)
				{
                    y += DISTANCE_DELTA;
				}
				else if (direction && !isOver)
				{
                    y += DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getWidth() * tg);
				}
				else
				{
                    y -= DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getWidth() * tg) + descriptor.getHeight();
				}
			}
			else
			{
				bool direction = IsRightDirection(deltaX, deltaY);
				if (!xAsSlopeBasis)
				{
					y = position.y - descriptor.getHeight();
					x = position.x;
					if (direction && isOver != false)
					{
                        x += DISTANCE_DELTA;
					}
					else if (!direction && !isOver)
					{
                        x += DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg);
					}
					else if (direction && !isOver)
					{
                        x -= DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getHeight() / tg) + descriptor.getWidth();
					}
					else
					{
                        x -= DISTANCE_DELTA + descriptor.getWidth();
					}
				}
				else
				{
					x = position.x - descriptor.getWidth();
					y = position.y;
					if (direction && isOver != false)
					{
                        y -= DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getWidth() * tg) + descriptor.getHeight();
					}
					else if (!direction && !isOver)
					{
                        y += DISTANCE_DELTA + com.ms.vjsharp.util.Utilities.doubleToInt(descriptor.getWidth() * tg);
					}
					else if (direction && !isOver)
					{
                        y += DISTANCE_DELTA;
					}
					else
					{
                        y -= DISTANCE_DELTA + descriptor.getHeight();
					}
				}
			}
            myAuxShape.x = x;
            myAuxShape.y = y;
			myAuxShape.width = descriptor.getWidth();
			myAuxShape.height = descriptor.getHeight();
		}

		/// <summary>
		/// True when deltaY is non-zero and GraphicalUtil.sign(deltaX) * GraphicalUtil.sign(deltaY)
		/// is not negative: (5, 3) and (0, 4) give true, while (5, -3) and (5, 0) give false.
		/// </summary>
		private bool IsRightDirection(int deltaX, int deltaY)
		{
			int inc;
			if (com.tormera.modules.nlayout.geometry.GraphicalUtil.sign(deltaX) * com.tormera.modules.nlayout.geometry.GraphicalUtil.sign(deltaY) < 0 || deltaY == 0)
			{
				inc = 0;
			}
			else
			{
				inc = 1;
			}
			return inc != 0;
		}

		/// <summary>
		/// Sorts a direction into one of four codes. Examples: (3, 0) gives 1, (0, -2) gives 2 and
		/// (-3, 0) gives 3; the remaining cases, including (0, 0) and (0, 5), give 4.
		/// </summary>
		private sbyte GetQuadrant(int dx, int dy)
		{
			if (dx > 0 && dy >= 0)
			{
				return FIRST_QUADRANT;
			}
			else if (dx >= 0 && dy < 0)
			{
				return SECOND_QUADRANT;
			}
			else if (dx < 0 && dy <= 0)
			{
				return THIRD_QUADRANT;
			}
			else
			{
				return FOURTH_QUADRANT;
			}
		}

        /// <summary>
        /// Computes the anchor corner of an oriented label before rotation. resultWidth is the part
        /// of the label width the anchor moves back by, and each quadrant, IsY and isOver
        /// combination applies its own cos and sin offsets with a 3-unit gap. Across these cases,
        /// the height term appears only for over labels in quadrants 1 and 2 and only for under
        /// labels in quadrants 3 and 4. The isOver argument of PlaceLabelAt is not used; bool
        /// constraint 4 is read again instead.
        /// </summary>
        private void PlaceOrientedLabel(java.awt.Point position, com.tormera.modules.nlayout.graph.edge.Label label, double tg, java.awt.Point beacon, int labelsGroup)
		{
			LoggingCenter.appendToBuffer("\n----place oriented label-----", myLog);
			com.tormera.modules.nlayout.graph.edge.Label.Descriptor descriptor = label.getDescriptor();
			com.tormera.modules.nlayout.graph.edge.Label.Constraints labelConstrs = descriptor.getConstraints();
			bool isOver = labelConstrs.getBoolConstraint(4);
			bool xAsSlopeBasis = IsY(tg);
			int deltaX = beacon.x - position.x;
			int deltaY = beacon.y - position.y;
			int x = position.x;
			int y = position.y;
			sbyte quadrant = GetQuadrant(deltaX, deltaY);
			LoggingCenter.appendToBuffer(".. quadrant = " + quadrant, myLog);
			double cosT = GetCosTFunction(tg, quadrant);
			double sinT = GetSinTFunction(tg, quadrant);
			LoggingCenter.appendToBuffer(".. tg, cos, sin: ( " + java.lang.Double.toString(tg) + ", " + java.lang.Double.toString(cosT) + ", " + java.lang.Double.toString(sinT) + ")", myLog);
			LoggingCenter.appendToBuffer(".. isOver = " + (isOver ? "true" : "false"), myLog);
			// Groups 0 and 2 shift the anchor almost a full width or almost none, depending on
			// guide direction; for example, width 50 in group 0 with position.x <= beacon.x gives
			// 49.5. Every other group uses half the width.
			double widthCoef = 0.5;
			if (labelsGroup == 0)
			{
				widthCoef = position.x <= beacon.x ? 0.99 : 0.01;
			}
			else if (labelsGroup == 2)
			{
				widthCoef = position.x <= beacon.x ? 0.01 : 0.99;
			}
			double resultWidth = descriptor.getWidth() * widthCoef;
			LoggingCenter.appendToBuffer(".. proportedWidth = " + java.lang.Double.toString(resultWidth), myLog);
			double resultHeight = descriptor.getHeight();
			LoggingCenter.appendToBuffer(".. height = " + java.lang.Double.toString(resultHeight), myLog);
			LoggingCenter.appendToBuffer("..mainPosition = " + position, myLog);
			LoggingCenter.appendToBuffer("..beacon = " + beacon, myLog);
			LoggingCenter.appendToBuffer(".. case:  " + (xAsSlopeBasis != true ? "y" : "x"), myLog);
			if (quadrant == FIRST_QUADRANT)
			{
				if (xAsSlopeBasis == true)
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x + (resultHeight * sinT - resultWidth * cosT));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultHeight * cosT + resultWidth * sinT + 3));
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - resultWidth * cosT);
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultWidth * sinT - 3));
					}
				}
				else
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x + (resultHeight * sinT - (resultWidth * cosT - 3)));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultHeight * cosT + resultWidth * sinT));
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - (resultWidth * cosT + 3));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - resultWidth * sinT);
					}
				}
			}
			else if (quadrant == SECOND_QUADRANT)
			{
				if (xAsSlopeBasis == true)
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - (resultWidth * cosT - resultHeight * sinT));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultHeight * cosT + resultWidth * sinT + 3));
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x + (resultWidth * sinT + 3));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y + resultWidth * cosT);
					}
				}
				else
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - (resultWidth * cosT - resultHeight * sinT - 3));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultHeight * cosT + resultWidth * sinT));
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - (resultWidth * cosT - 3));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - resultWidth * sinT);
					}
				}
			}
			else if (quadrant == THIRD_QUADRANT)
			{
				if (xAsSlopeBasis == true)
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - resultWidth * cosT);
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultWidth * sinT + 3));
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x + (resultHeight * sinT - resultWidth * cosT));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultHeight * cosT + resultWidth * sinT - 3));
					}
				}
				else
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - (resultWidth * cosT - 3));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - resultWidth * sinT);
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x + (resultHeight * sinT - (resultWidth * cosT + 3)));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultWidth * sinT + resultHeight * cosT));
					}
				}
			}
			else
			{
				if (xAsSlopeBasis == true)
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - resultWidth * cosT);
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultWidth * sinT + 3));
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x + (-resultWidth * cosT + resultHeight * sinT));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultHeight * cosT + (resultWidth * sinT - 3)));
					}
				}
				else
				{
					if (isOver)
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x - (resultWidth * cosT + 3));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - resultWidth * sinT);
					}
					else
					{
						x = com.ms.vjsharp.util.Utilities.doubleToInt(x + (-resultWidth * cosT + resultHeight * sinT + 3));
						y = com.ms.vjsharp.util.Utilities.doubleToInt(y - (resultHeight * cosT + resultWidth * sinT));
					}
				}
			}
            myAuxShape.x = x;
            myAuxShape.y = y;
            myAuxShape.width = descriptor.getWidth();
            myAuxShape.height = descriptor.getHeight();
			LoggingCenter.appendToBuffer("-- > myAuxShape = ", (object)myAuxShape, myLog);
			LoggingCenter.appendToBuffer("-------------- ", myLog);
		}

        /// <summary>
        /// Magnitude 1/sqrt(tg² + 1), negative in quadrants 3 and 4. Example: tg 1 gives 0.707, tg
        /// 0 gives 1. Tangents too large to square return 0.
        /// </summary>
        private double GetCosTFunction(double tgSlopeRatio, sbyte quadrant)
		{
			if (tgSlopeRatio > INF_SQRT)
			{
				return 0;
			}
			return 1 / java.lang.Math.sqrt(tgSlopeRatio * tgSlopeRatio + 1) * (quadrant != THIRD_QUADRANT && quadrant != FOURTH_QUADRANT ? 1 : -1);
		}

        /// <summary>
        /// Magnitude 1/sqrt(1/tg² + 1), negative in quadrants 2 and 3. Example: tg 1 gives 0.707;
        /// tg 0 makes 1/tg infinite and yields 0 without an exception. Tangents too large to square
        /// return 1 with no sign applied.
        /// </summary>
        private double GetSinTFunction(double tgSlopeRatio, sbyte quadrant)
		{
			if (tgSlopeRatio > INF_SQRT)
			{
				return 1;
			}
			return 1 / java.lang.Math.sqrt(1 / tgSlopeRatio / tgSlopeRatio + 1) * (quadrant != SECOND_QUADRANT && quadrant != THIRD_QUADRANT ? 1 : -1);
		}

        /// <summary>
        /// Builds myControlRect as the bounding box of all core segment endpoints and the start and
        /// end vertex boxes, then grows it by labelSize on every side. Example: bounds (0, 0, 100,
        /// 50) with labelSize 20 become (-20, -20, 140, 90).
        /// </summary>
        private void AppendControlRectSize(int labelSize)
		{
            myControlRect = (java.awt.Rectangle)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects);
			// This value only marks that no point has been added yet, so the first out point sets
			// the location instead of growing an empty box.
			int nonsense = -2147483641;
            myControlRect.setBounds(nonsense, nonsense, 0, 0);
			for (int i = 0; i < myCoreSegments.size(); i++)
			{
				com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine cs;
                cs = (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)myCoreSegments.get(i);
                if (myControlRect.x == nonsense)
				{
                    myControlRect.setLocation(cs.getOutPoint());
				}
				else
				{
                    myControlRect.add(cs.getOutPoint());
				}
                myControlRect.add(cs.getInPoint());
			}
            // Ends that are not vertices pass null and add nothing.
            AddLimitingShape(!myEdge.startIsVertex() ? null : ((com.tormera.modules.nlayout.graph.Vertex)myEdge.getStart()).getDescriptor());
            AddLimitingShape(!myEdge.endIsVertex() ? null : ((com.tormera.modules.nlayout.graph.Vertex)myEdge.getEnd()).getDescriptor());
            myControlRect.x = myControlRect.x - labelSize;
            myControlRect.y = myControlRect.y - labelSize;
            myControlRect.width = myControlRect.width + labelSize * 2;
            myControlRect.height = myControlRect.height + labelSize * 2;
		}

        /// <summary>
        /// Grows myControlRect to include the vertex's top-left and bottom-right corners.
        /// </summary>
        private void AddLimitingShape(com.tormera.modules.nlayout.graph.Vertex.Descriptor desc)
		{
			if (desc == null)
			{
				return;
			}
            myControlRect.add(desc.getX(), desc.getY());
            myControlRect.add(desc.getX() + desc.getWidth(), desc.getY() + desc.getHeight());
		}

        private void AddShapeToControl(java.awt.Rectangle shape)
		{
            // Vertices far from the edge are left out, which keeps every later intersection loop
            // short; the edge's own end vertices usually qualify, because the control rectangle
            // covers them.
            if (shape.intersects(myControlRect))
			{
				myShapesToControl.add(shape);
			}
		}

		/// <summary>
		/// Takes the bounds of every vertex of the parent graph that touches the control
		/// rectangle as a shape the labels must keep clear of.
		/// </summary>
		private void AddAllShapesToAsControlled()
		{
            // The rectangles come from the pool and are recorded in myBorrowedObjects, whether or
            // not they end up in the list.
            myShapesToControl = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), myBorrowedObjects);
			java.util.Iterator vertices = myParentGraph.vertices();
			while (vertices.hasNext())
			{
				AddShapeToControl(((com.tormera.modules.nlayout.graph.Vertex)vertices.next()).getBoundsTo((java.awt.Rectangle)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), myBorrowedObjects)));
			}
		}

		private void AddControlRect()
		{
            // Repeats the manager lookup done at the start of positionLabels; the list borrowed
            // here is itself returned last by ReleaseAttributes.
            myObjectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
            myBorrowedObjects = (java.util.List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
		}

        /// <summary>
        /// Maps constraint value 3 to index 0, 6 to index 2 and every other value to 1; these
        /// indices pick the inner arrays of myGroupedLabels and the guide groups.
        /// </summary>
        private int GetVertexIndex(sbyte vertexType)
		{
			if (vertexType == 3)
			{
				return 0;
			}
			else if (vertexType == 6)
			{
				return 2;
			}
			else
			{
                return 1;
			}
		}

		/// <summary>
		/// Over labels use slot 0 and under labels use slot 1 in each inner label array.
		/// </summary>
		private int GetDirectionIndex(bool overMode)
		{
			int group;
			if (overMode)
			{
				group = 0;
			}
			else
			{
				group = 1;
			}
			return group;
		}

		/// <summary>
		/// Logs the over and under lists of every group; does nothing when logging is off.
		/// </summary>
		private void PrintControlShapes()
		{
			if (myLog == null)
			{
				return;
			}
			LoggingCenter.appendToBuffer("-->---------", myLog);
			for (int i = 0; i < myGroupedLabels.Length; i++)
			{
                java.util.List[] vertexes = myGroupedLabels[i];
				if (vertexes == null)
				{
					LoggingCenter.appendToBuffer("group no " + i + " is null ", myLog);
					continue;
				}
				java.util.List over = vertexes[GetDirectionIndex(true)];
				java.util.List under = vertexes[GetDirectionIndex(false)];
				LoggingCenter.appendToBuffer("overs for " + i + " : ", (object)(!com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(over) ? "\n" + com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(over, null) : "no"), myLog);
				LoggingCenter.appendToBuffer("unders for " + i + " : ", (object)(!com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(under) ? "\n" + com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(under, null) : "no"), myLog);
			}
			LoggingCenter.appendToBuffer("---------<--", myLog);
		}

		/// <summary>
		/// Ends a run: returns every recorded object, then the record list, to the manager, and
		/// clears all per-run references. The arrays themselves are kept and only their slots
		/// emptied, so the next call reuses them; every inner array of myGroupedLabels and
		/// mySafeGuidesAndBeacons must therefore exist.
		/// </summary>
		private void ReleaseAttributes()
		{
			if (myObjectManager != null)
			{
                myObjectManager.addAllObjects(myBorrowedObjects.iterator());
                myObjectManager.addObject(myBorrowedObjects);
                myBorrowedObjects = null;
                myObjectManager = null;
			}
            myEdge = null;
            myParentGraph = null;
            myControlRect = null;
            myCoreSegments = null;
			for (int i = 0; i < myGroupedLabels.Length; i++)
			{
                java.util.List[] vertexes = myGroupedLabels[i];
				for (int j = 0; j < vertexes.Length; j++)
				{
                    vertexes[j] = null;
				}
			}
			for (int i = 0; i < myGuidePositions.Length; i++)
			{
                myGuidePositions[i] = null;
			}
			for (int i = 0; i < myCurrentGuideIndex.Length; i++)
			{
                myCurrentGuideIndex[i] = 0;
			}
			for (int i = 0; i < mySafeGuidesAndBeacons.Length; i++)
			{
				java.awt.Point[] a = mySafeGuidesAndBeacons[i];
				for (int j = 0; j < a.Length; j++)
				{
					a[j] = null;
				}
			}
            myShapesToControl = null;
            myPositionedLabes = null;
            myPositionedOrientedLabes = null;
            myWeightedLabels = null;
            // int.MaxValue makes any index compare as part of the forward half until a group-1
            // guide sets a real mark.
            myReverseDirectionMark = int.MaxValue;
            // Must be cleared, because positionLabels adds to it with += on every run.
            myTotalLabelWidth = 0;
            myAuxLine = null;
            myAuxShape = null;
            myLog = null;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// Runs ObjectImpl.clone on this object before returning the shallow copy made by
			// base.MemberwiseClone.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			// Delegates the text form to ObjectImpl.jloToString.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
