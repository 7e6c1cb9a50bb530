/*
 * Places child vertices relative to their parent vertex in a nested layout graph. It handles three
 * kinds of child: label vertices, side-affixed vertices that sit on one side of the parent's
 * border, and plain children. Descriptor constraints decide the kind: boolean constraints mark a
 * vertex as side-affixed, predefined or a label. Float constraint 0 holds a side code, 1 an
 * alignment factor across that side, and 2 a fraction along it. positionSideAffixedVertex snaps
 * one vertex to a side and scans along the border until it clears its attached siblings;
 * stretchSideAffixedVertices rescales them after the parent is resized;
 * repositionSideAffixedVerticesAccordingToIncEdges moves them toward where external edges arrive.
 * Scratch rectangles, points and lists come from the shared ObjectManager and are handed back with
 * addObject before each call ends.
 */
namespace com.tormera.modules.impl.nlayout.graph {
	using System;
	
	/// <summary>
	/// Holds no per-instance data, so one shared instance serves every caller; all inputs come from
	/// the vertices, descriptors and graphs passed in.
	/// </summary>
	public class VertexUtil {
		
		/// <summary>
		/// Side code used as the "no side" result when no side matches or none is stored in float
		/// constraint 0, and compared against before falling back to another way of picking a side.
		/// </summary>
		private const sbyte NONE_SIDE = 77;
		
		/// <summary>
		/// Created on the first getVertexUtil call and reused afterwards.
		/// </summary>
		private static VertexUtil instance = null;
		
		
		/// <summary>
		/// Private, so getVertexUtil is the only way to obtain an instance.
		/// </summary>
		private VertexUtil() {
		}
		
		
		/// <summary>
		/// Lazily creates the instance on first use and returns that same object on every later
		/// call.
		/// </summary>
		public static VertexUtil getVertexUtil() {
			if (instance == null) {
				instance = new VertexUtil();
			}
			return instance;
		}
		
		
		/// <summary>
		/// True when boolean constraint 2 is set; a null descriptor counts as not side-affixed.
		/// </summary>
		public virtual bool isSideAffixed(com.tormera.modules.nlayout.graph.Vertex.Descriptor vertexDescriptor) {
			if (vertexDescriptor == null) {
				return false;
			}
			return (vertexDescriptor.getConstraints().getBoolConstraint(2));
		}
		
		
		/// <summary>
		/// Predefined vertices are a subset of side-affixed ones: both boolean constraint 2 and
		/// constraint 16 must be set.
		/// </summary>
		public virtual bool isPredefined(com.tormera.modules.nlayout.graph.Vertex.Descriptor vertexDescriptor) {
			if (vertexDescriptor == null) {
				return false;
			}
			com.tormera.modules.nlayout.graph.Vertex.Constraints vertexConstraints = vertexDescriptor.getConstraints();
			return (vertexConstraints.getBoolConstraint(2) != false) && (vertexConstraints.getBoolConstraint(16) != false);
		}
		
		
		/// <summary>
		/// A label needs constraint 1 set and constraint 2 clear, so a vertex can never be both a
		/// label and side-affixed.
		/// </summary>
		public virtual bool isVertexLabel(com.tormera.modules.nlayout.graph.Vertex.Descriptor vertexDescriptor) {
			if (vertexDescriptor == null) {
				return false;
			}
			com.tormera.modules.nlayout.graph.Vertex.Constraints vertexConstraints = vertexDescriptor.getConstraints();
			return (vertexConstraints.getBoolConstraint(2) == false) && (vertexConstraints.getBoolConstraint(1) != false);
		}
		
		
		/// <summary>
		/// Centres the label horizontally under its parent and puts it 10 units below the parent's
		/// bottom edge. Example: parent x=100, width=80, y=50, height=40 and label width 30 give
		/// newX=100+40-15=125 and newY=50+40+10=100. The label is then translated by the difference
		/// from its current position. A null label or a label with no parent is left as is.
		/// </summary>
		public virtual void positionVertexLabel(com.tormera.modules.nlayout.graph.Vertex vertexLabel) {
			if (vertexLabel == null) {
				return;
			}
			com.tormera.modules.nlayout.graph.Vertex vertex = vertexLabel.getParent();
			if (vertex == null) {
				return;
			}
			com.tormera.modules.nlayout.graph.Vertex.Descriptor d1 = vertex.getDescriptor();
			com.tormera.modules.nlayout.graph.Vertex.Descriptor d2 = vertexLabel.getDescriptor();
			int newX = d1.getX() + (d1.getWidth() / 2) - (d2.getWidth() / 2);
			int newY = d1.getY() + d1.getHeight() + 10;
			vertexLabel.applyParallelTranslation(newX - d2.getX(), newY - d2.getY());
		}
		
		
		/// <summary>
		/// The checks run in this order because a vertex is tested as a label first, then as
		/// side-affixed; anything else is placed at a fixed offset of (10, 10) from its parent's
		/// origin.
		/// </summary>
		public virtual void positionChild(com.tormera.modules.nlayout.graph.Vertex child, com.tormera.modules.nlayout.graph.GraphSubset update) {
			if (isVertexLabel(child.getDescriptor())) {
					positionVertexLabel(child);
			}
			else if (isSideAffixed(child.getDescriptor())) {
					// Passing null for the graph makes positionSideAffixedVertex look up the
					// child's own parent graph; includeInterior is false, so the child's own
					// children are not counted when checking overlaps.
					positionSideAffixedVertex(child, null, false, update);
			}
			else {
				com.tormera.modules.nlayout.graph.Vertex parent = child.getParent();
				int dx = 10, dy = 10;
				int parentX = 0, parentY = 0;
				// When the parent is the graph itself, the offset is taken from (0, 0) instead of
				// from a parent descriptor.
				if ((((object) parent) is com.tormera.modules.nlayout.graph.Graph) == false) {
					parentX = parent.getDescriptor().getX();
					parentY = parent.getDescriptor().getY();
				}
				int newX = parentX + dx;
				int newY = parentY + dy;
					child.applyParallelTranslation(newX - child.getDescriptor().getX(), newY - child.getDescriptor().getY());
			}
		}
		
		
		/// <summary>
		/// An explicit parentGraph argument wins; only when it is null is the vertex's own parent
		/// graph used. A null vertex yields null, which callers treat as "nothing to do".
		/// </summary>
		private com.tormera.modules.nlayout.graph.Graph resolveParentGraph(com.tormera.modules.nlayout.graph.Vertex vertex, com.tormera.modules.nlayout.graph.Graph parentGraph) {
			if (vertex == null) {
				return null;
			}
			if (parentGraph == null) {
				parentGraph = vertex.getParentGraph();
			}
			return parentGraph;
		}
		
		
		/// <summary>
		/// Moves a side-affixed vertex so that it touches one side of its parent without
		/// overlapping attached side-affixed siblings. It first checks whether the vertex is
		/// already attached and clear, then picks a side and a clamped start point. It steps along
		/// that side in both directions, then onto further sides, and finally moves the vertex and
		/// its successors to the last tested bounds.
		/// </summary>
		public virtual void positionSideAffixedVertex(com.tormera.modules.nlayout.graph.Vertex saVertex, com.tormera.modules.nlayout.graph.Graph parentGraph, bool includeInterior, com.tormera.modules.nlayout.graph.GraphSubset update) {
			// Vertices that are not side-affixed are ignored, so callers may pass any child.
			if (isSideAffixed(saVertex.getDescriptor()) == false) {
				return;
			}
			parentGraph = resolveParentGraph(saVertex, parentGraph);
			if (parentGraph == null) {
				return;
			}
			com.tormera.modules.nlayout.graph.Vertex parentVertex = saVertex.getParent();
			// A vertex with no parent vertex, or whose parent is the graph itself, has no parent
			// border to attach to.
			if (parentVertex == null || ((object) parentVertex.getId()).Equals((object) parentGraph.getId())) {
				return;
			}
			// Predefined vertices get a fixed position from their constraints instead of the
			// overlap search below.
			if (isPredefined(saVertex.getDescriptor())) {
				normalizePredefinedSaVertex(saVertex, parentVertex);
					return;
			}
			// The buffer collects a log record that is written once in the finally block, so early
			// returns inside the try still produce a log entry.
			java.lang.StringBuffer buffer = LoggingCenter.createBuffer(LoggingCenter.getConstraintedVertexPositioningLogger(), 0);
				LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "position side-affixed vertex", buffer);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), buffer);
			LoggingCenter.appendToBuffer("[in]--> sa-vertex = ", saVertex, buffer);
			LoggingCenter.appendToBuffer("[in]--> parent vertex = ", parentVertex, buffer);
			LoggingCenter.appendToBuffer("[in]--> includeInterior = " + (includeInterior ? "true" : "false"), buffer);
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			// Scratch objects fetched below are obtained with savedObjects as a second argument;
			// the finally block hands back everything in this list and then the list itself.
			java.util.List savedObjects = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			com.tormera.modules.nlayout.graph.GraphUtil gUtil = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil();
			try {
				com.tormera.modules.nlayout.graph.Vertex.Constraints saVertexConstraints = saVertex.getDescriptor().getConstraints();
				float relativeAlign = saVertexConstraints.getFloatConstraint(1);
				java.awt.Rectangle parent = parentVertex.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), savedObjects));
				java.awt.Rectangle sa = saVertex.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), savedObjects));
				// Interior bounds matter only when the vertex has children of its own; otherwise
				// includeInterior is forced to false and only the vertex's own rectangle is
				// tested.
				includeInterior = (includeInterior && (parentGraph.getChildren(saVertex.getId()).size() != 0)) ? true : false;
				java.awt.Rectangle includingSaBound = includeInterior?(java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), savedObjects):null;
				if (includeInterior) {
					// includingSaBound becomes the cumulative bounds of the vertex's children,
					// then grows to cover the vertex too, so the whole group is what must avoid
					// siblings.
					gUtil.calculateCumulativeBounds(parentGraph.getChildren(saVertex.getId()).iterator(), includingSaBound);
					includingSaBound.add(sa);
				}
				// previousRects gathers the obstacles: one rectangle per attached sibling, each
				// including that sibling's children.
				java.util.List previousRects = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)), savedObjects);
				java.util.List children = parentGraph.getChildren(parentVertex.getId());
				bool intersectingIsHigh = false;
				java.awt.Rectangle childBound = (java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), savedObjects);
				for (int i = 0;i < children.size(); i++) {
					com.tormera.modules.nlayout.graph.Vertex current = (com.tormera.modules.nlayout.graph.Vertex) children.get(i);
					// A sibling is an obstacle only if it is side-affixed, is not this vertex, and
					// is currently attached to the parent's border; detached siblings are expected
					// to move themselves later.
					if ((isSideAffixed(current.getDescriptor()) == false) || ((object) current.getId()).Equals((object) saVertex.getId()) || (isValidForAffix(current) == false)) {
						continue;
					}
					java.awt.Rectangle currentRect = current.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), savedObjects));
					java.util.List currenctChildren = parentGraph.getChildren(current.getId());
					// childBound is reused for every sibling; it is refilled by
					// calculateCumulativeBounds before each use.
					if (currenctChildren.size() != 0) {
						gUtil.calculateCumulativeBounds(currenctChildren.iterator(), childBound);
						currentRect.add(childBound);
					}
					previousRects.add(currentRect);
					// Records whether the vertex (or its group) already overlaps any obstacle;
					// once true it stays true for the rest of the loop.
					intersectingIsHigh = intersectingIsHigh || ((includeInterior?includingSaBound:sa).intersects(currentRect) != false);
				}
				LoggingCenter.appendToBuffer("vertex is alreay intersects with brothers =  " + (intersectingIsHigh ? "true" : "false"), buffer);
				bool attached = isAttached(sa, parent, relativeAlign);
					LoggingCenter.appendToBuffer("vertex is alreay attached =  " + (attached ? "true" : "false"), buffer);
				// Already attached with no overlap means the current position is kept; the finally
				// block still logs and returns the scratch objects.
				if (attached && (intersectingIsHigh == false)) {
					return ;
				}
				// The side comes from float constraint 0, then from the nearest side by distance,
				// and finally defaults to side 18 if both give NONE_SIDE.
				sbyte currentSide = (sbyte) com.ms.vjsharp.util.Utilities.floatToInt(saVertexConstraints.getFloatConstraint(0));
				if (currentSide == NONE_SIDE) {
						currentSide = getNearestSide(sa, parent, relativeAlign);
				}
				if (currentSide == NONE_SIDE) {
						currentSide = 18;
				}
				LoggingCenter.appendToBuffer("attach side = ", com.tormera.modules.nlayout.geometry.BoxInfo.getSideName(currentSide), buffer);
				com.tormera.modules.nlayout.geometry.LineSegment saSide = com.tormera.modules.nlayout.geometry.BoxInfo.getSideLineTo(sa, currentSide, (com.tormera.modules.nlayout.geometry.LineSegment) objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.LineSegment)), savedObjects));
				// parentSide is the parent's border segment on the chosen side; the same object is
				// later reused as output storage when other sides are fetched.
				com.tormera.modules.nlayout.geometry.PlaneSegment parentSide = com.tormera.modules.nlayout.geometry.BoxInfo.getSideTo(parent, currentSide, (com.tormera.modules.nlayout.geometry.PlaneSegment) objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.geometry.PlaneSegment)), savedObjects));
				int sideCoordinate = com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(parent, currentSide);
				int saSideCenterCoordinate = com.ms.vjsharp.util.Utilities.floatToInt(saSide.getCenter());
				java.awt.Point attachPoint = (java.awt.Point) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)), savedObjects);
				// The centre of the vertex's side is clamped so the vertex stays within the
				// parent's side. Example: a vertical side from y=0 to y=100, vertex height 20 and
				// centre 95 give max(95, 10)=95 and then min(95, 90)=90. When the side is shorter
				// than the vertex, the min wins and the point sits at end minus half.
				if (com.tormera.modules.nlayout.geometry.BoxInfo.sideIsVertical(currentSide)) {
					int halfHight = sa.height / 2;
					attachPoint.move(sideCoordinate, System.Math.Min(System.Math.Max(saSideCenterCoordinate, parentSide.getStartPoint().y + halfHight), parentSide.getEndPoint().y - halfHight));
				}
				else {
					int halfWidth = sa.width / 2;
					attachPoint.move(System.Math.Min(System.Math.Max(saSideCenterCoordinate, parentSide.getStartPoint().x + halfWidth), parentSide.getEndPoint().x - halfWidth), sideCoordinate);
				}
				int offset = 6;
				// tempStorage starts as a copy of the vertex bounds and is moved by each tested
				// point; after the search it holds the target position.
				java.awt.Rectangle tempStorage = (java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), savedObjects);
				tempStorage.setBounds(sa);
				// tsIntl mirrors includingSaBound and is shifted in step with tempStorage, so the
				// group rectangle follows each tested position.
				java.awt.Rectangle tsIntl = includeInterior?(java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)), savedObjects):null;
				if (includeInterior) {
					tsIntl.setBounds(includingSaBound);
				}
				// The stepper yields candidate points between two endpoints; it gets the object
				// manager and savedObjects so any objects it fetches are returned with the rest.
				com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper ptsIter = (com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper) objectManager.getObject(java.lang.Class.FromType(typeof(com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper)), savedObjects);
				ptsIter.configure(objectManager, savedObjects);
				sbyte counterSide = currentSide;
				sbyte counterCurrentSide = currentSide;
				java.awt.Point firstAttemptPoint = null;
				// The first scan goes from the clamped point toward one end of the side, which
				// getAlternativePoint picks with first=true.
				java.awt.Point secondAttemptPoint = getAlternativePoint(parentSide, counterSide, true);
				ptsIter.reset(attachPoint, secondAttemptPoint, offset);
				java.awt.Point foundPoint = calculateAttachPoint(ptsIter, counterSide, previousRects, tempStorage, tsIntl, relativeAlign);
				if (foundPoint == null) {
					// If that direction is blocked, the scan restarts at the clamped point and
					// goes toward the opposite end.
					firstAttemptPoint = getAlternativePoint(parentSide, counterCurrentSide, false);
					ptsIter.reset(attachPoint, firstAttemptPoint, offset);
					foundPoint = calculateAttachPoint(ptsIter, counterCurrentSide, previousRects, tempStorage, tsIntl, relativeAlign);
				}
				if (foundPoint == null) {
					java.awt.Point tempPoint = secondAttemptPoint;
					// The next scan continues from where the first direction ended onto the side
					// that getSideDirectlyLeft returns with inInverse=true. getSideTo writes that
					// side into parentSide.
					counterSide = getSideDirectlyLeft(counterSide, true);
					secondAttemptPoint = getAlternativePoint(com.tormera.modules.nlayout.geometry.BoxInfo.getSideTo(parent, counterSide, parentSide), counterSide, true);
					ptsIter.reset(tempPoint, secondAttemptPoint, offset);
					foundPoint = calculateAttachPoint(ptsIter, counterSide, previousRects, tempStorage, tsIntl, relativeAlign);
				}
				if (foundPoint == null) {
					java.awt.Point tempPoint = firstAttemptPoint;
					// Mirrors the previous step for the other direction, starting from the end of
					// the second scan and moving onto the side returned with inInverse=false.
					counterCurrentSide = getSideDirectlyLeft(counterCurrentSide, false);
					firstAttemptPoint = getAlternativePoint(com.tormera.modules.nlayout.geometry.BoxInfo.getSideTo(parent, counterCurrentSide, parentSide), counterCurrentSide, false);
					ptsIter.reset(tempPoint, firstAttemptPoint, offset);
					foundPoint = calculateAttachPoint(ptsIter, counterCurrentSide, previousRects, tempStorage, tsIntl, relativeAlign);
				}
				// A fifth scan advances one more side in the inInverse=true direction; at most
				// five segments are tried in total.
				if (foundPoint == null) {
					java.awt.Point tempPoint = secondAttemptPoint;
					counterSide = getSideDirectlyLeft(counterSide, true);
					secondAttemptPoint = getAlternativePoint(com.tormera.modules.nlayout.geometry.BoxInfo.getSideTo(parent, counterSide, parentSide), counterSide, true);
					ptsIter.reset(tempPoint, secondAttemptPoint, offset);
					foundPoint = calculateAttachPoint(ptsIter, counterSide, previousRects, tempStorage, tsIntl, relativeAlign);
				}
				LoggingCenter.appendToBuffer("tempStorage = " + tempStorage, buffer);
				// The shift is taken from tempStorage even when no point was found, so the vertex
				// then ends at the last position tested.
				int shiftX = tempStorage.x - saVertex.getDescriptor().getX();
				int shiftY = tempStorage.y - saVertex.getDescriptor().getY();
				LoggingCenter.appendToBuffer("shiftX = " + shiftX, buffer);
				LoggingCenter.appendToBuffer("shiftY = " + shiftY, buffer);
				// Moves the vertex together with its successors in the graph and records the
				// change in update.
				gUtil.moveWithSuccessors(saVertex.getId(), parentGraph, shiftX, shiftY, update);
			}
			finally {
				LoggingCenter.appendToBuffer("result = ", saVertex.getDescriptor(), buffer);
				LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), buffer);
				LoggingCenter.getConstraintedVertexPositioningLogger().log(0, LoggingCenter.clearBuffer(buffer));
				// Hands back every scratch object collected in savedObjects, then the list itself,
				// on every exit path including the early return.
				objectManager.addAllObjects(savedObjects.iterator());
				objectManager.addObject(savedObjects);
			}
		}
		
		
		/// <summary>
		/// Places a predefined side-affixed vertex at a fixed spot on its parent's side. Along the
		/// side the position is begin + extent * float constraint 2, plus one full extent when
		/// sideIsFar is true. Across the side it uses the side's constant coordinate. Example with
		/// a side that is not far: parent begin 100, extent 200 and fraction 0.25 give 150. The
		/// side comes straight from float constraint 0 with no fallback.
		/// </summary>
		private void normalizePredefinedSaVertex(com.tormera.modules.nlayout.graph.Vertex saVertex, com.tormera.modules.nlayout.graph.Vertex parentVertex) {
			if (parentVertex == null) {
				return;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle prevBounds = (java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			java.awt.Rectangle newBounds = (java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			java.awt.Point attachPoint = (java.awt.Point) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Point)));
			saVertex.getBoundsTo(prevBounds);
			parentVertex.getBoundsTo(newBounds);
			com.tormera.modules.nlayout.graph.Vertex.Constraints saVertexConstraints = saVertex.getDescriptor().getConstraints();
			float normalizeAlign = saVertexConstraints.getFloatConstraint(2);
			float relativeAlign = saVertexConstraints.getFloatConstraint(1);
			sbyte currentSide = (sbyte) com.ms.vjsharp.util.Utilities.floatToInt(saVertexConstraints.getFloatConstraint(0));
			bool variableCoordinate = com.tormera.modules.nlayout.geometry.BoxInfo.getSideVariableCoordinate(currentSide);
			// myRangeBegin and myRange are the parent's position and size reduced by
			// getPointCoordinate with the side's variable-coordinate flag.
			int myRangeBegin = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(newBounds.x, newBounds.y, variableCoordinate);
			int myRange = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(newBounds.width, newBounds.height, variableCoordinate);
			int saCoordinate = com.ms.vjsharp.util.Utilities.floatToInt(((myRange * normalizeAlign) + myRangeBegin) + ((com.tormera.modules.nlayout.geometry.BoxInfo.sideIsFar(currentSide))?myRange:0));
			com.tormera.modules.nlayout.geometry.BoxInfo.setPointCoordinate(attachPoint, saCoordinate, variableCoordinate);
			// The other component of attachPoint is set from the parent's side line, using the
			// inverted flag.
			com.tormera.modules.nlayout.geometry.BoxInfo.setPointCoordinate(attachPoint, com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(newBounds, currentSide), (variableCoordinate == false));
			normalizeSaVertexBounds(prevBounds, currentSide, attachPoint, relativeAlign);
			// Only the vertex itself is translated here; its children are not moved.
			saVertex.applyParallelTranslation(prevBounds.x - saVertex.getDescriptor().getX(), prevBounds.y - saVertex.getDescriptor().getY());
			// The three scratch objects taken at the start are handed back to the object manager.
			objectManager.addObject(prevBounds);
			objectManager.addObject(newBounds);
			objectManager.addObject(attachPoint);
		}
		
		
	/// <summary>
	/// Walks the stepper's points in order. For each point it repositions saBounds as
	/// normalizeSaVertexBounds would place the vertex at that point, then tests it against every
	/// rectangle in prevBounds. It returns the first point with no intersection. saBounds and
	/// interiorSaBounds are changed in place, so the caller sees the last tested position.
	/// </summary>
	private java.awt.Point calculateAttachPoint(com.tormera.modules.impl.nlayout.util.PlaneSegmentStepper pts, sbyte side, java.util.List prevBounds, java.awt.Rectangle saBounds, java.awt.Rectangle interiorSaBounds, float relativeAlign) {
			while (pts.hasNext()) {
				java.awt.Point planePoint = (java.awt.Point) pts.next();
				int prevX = saBounds.x;
				int prevY = saBounds.y;
				normalizeSaVertexBounds(saBounds, side, planePoint, relativeAlign);
				if (interiorSaBounds != null) {
					// The interior rectangle is moved by the same delta as saBounds, which keeps
					// their relative offset fixed across steps.
					interiorSaBounds.translate(saBounds.x - prevX, saBounds.y - prevY);
				}
				bool scannedOk = true;
				for (int i = 0;i < prevBounds.size(); i++) {
					java.awt.Rectangle current = (java.awt.Rectangle) prevBounds.get(i);
					// When interior bounds exist, the whole group is tested rather than the vertex
					// alone.
					if (com.tormera.modules.nlayout.geometry.BoxInfo.boxesIntersect(current, (interiorSaBounds != null)?interiorSaBounds:saBounds)) {
						scannedOk = false;
						break;
					}
				}
				if (scannedOk) {
					return planePoint;
				}
			}
			// An exhausted stepper gives null, but saBounds keeps the last tested position.
			return null;
		}
		
		
	/// <summary>
	/// Picks which end of a side segment to step toward. Sides 12 and 14 use the reverse end order
	/// of the other sides. first=true asks for the end the scan tries first.
	/// </summary>
	private java.awt.Point getAlternativePoint(com.tormera.modules.nlayout.geometry.PlaneSegment side, sbyte sideName, bool first) {
			if (first == true) {
				return ((sideName != 12) && (sideName != 14))?side.getStartPoint():side.getEndPoint();
			}
			return ((sideName != 12) && (sideName != 14))?side.getEndPoint():side.getStartPoint();
		}
		
		
	/// <summary>
	/// With inInverse=true the sides cycle 12→14→16→18→12; with false the cycle runs backwards,
	/// 12→18→16→14→12. Any other code yields NONE_SIDE.
	/// </summary>
	private sbyte getSideDirectlyLeft(sbyte side, bool inInverse) {
			if (side == 12) {
				return (inInverse != true)?(sbyte) 18:(sbyte) 14;
			}
			if (side == 14) {
				return (inInverse != true)?(sbyte) 12:(sbyte) 16;
			}
			if (side == 16) {
				return (inInverse != true)?(sbyte) 14:(sbyte) 18;
			}
			if (side == 18) {
				return (inInverse != true)?(sbyte) 16:(sbyte) 12;
			}
			return NONE_SIDE;
		}
		
		
		/// <summary>
		/// Moves storage so the vertex is centred on the point along the side and offset across it
		/// by the alignment factor. On a vertical side, y = point.y - height/2. If the side is not
		/// far, x = point.x - width*align; if it is far, x = point.x + width*(align-1). Example:
		/// width 20 and align 0.5 give x = point.x - 10 in both cases; align 0 puts x at point.x
		/// when not far and at point.x - 20 when far.
		/// </summary>
		private void normalizeSaVertexBounds(java.awt.Rectangle storage, sbyte side, java.awt.Point constantSideCoordinateOwner, float relativeAlign) {
			bool backward = com.tormera.modules.nlayout.geometry.BoxInfo.sideIsFar(side);
			if (com.tormera.modules.nlayout.geometry.BoxInfo.sideIsVertical(side)) {
				storage.y = constantSideCoordinateOwner.y - (storage.height / 2);
				storage.x = com.ms.vjsharp.util.Utilities.floatToInt(constantSideCoordinateOwner.x + (((storage.width * (relativeAlign - ((backward == false)?0:1)))) * ((backward == false)?- 1:1)));
			}
			else {
				storage.x = constantSideCoordinateOwner.x - (storage.width / 2);
				storage.y = com.ms.vjsharp.util.Utilities.floatToInt(constantSideCoordinateOwner.y + (((storage.height * (relativeAlign - ((backward == false)?0:1)))) * ((backward == false)?- 1:1)));
			}
		}
		
		
		/// <summary>
		/// Tests whether the inspected bounds lie on one given side of the parent. First, the
		/// inspected extent along the side must lie within the parent's extent, checked at both
		/// ends. Then the inspected side line must equal the parent's side line shifted by the
		/// alignment factor times the inspected size.
		/// </summary>
		private bool isAttachedBoundToSide(java.awt.Rectangle inspectedBounds, java.awt.Rectangle parentBounds, sbyte side, float relativeAlign) {
			bool properSide = com.tormera.modules.nlayout.geometry.BoxInfo.sideIsHorizontal(side)?(com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(parentBounds.x, parentBounds.x + parentBounds.width, inspectedBounds.x) && com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(parentBounds.x, parentBounds.x + parentBounds.width, inspectedBounds.x + inspectedBounds.width)):(com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(parentBounds.y, parentBounds.y + parentBounds.height, inspectedBounds.y) && com.tormera.modules.nlayout.geometry.LineSegment.segmentContainsPoint(parentBounds.y, parentBounds.y + parentBounds.height, inspectedBounds.y + inspectedBounds.height));
			if (properSide == false) {
				return false;
			}
			int inspectedLine = com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(inspectedBounds, side);
			// The shift is subtracted when sideIsFar is false and added when it is true.
			int parentLine = com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(parentBounds, side) + ((com.ms.vjsharp.util.Utilities.floatToInt(relativeAlign * com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(inspectedBounds.width, inspectedBounds.height, com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinate(side)))) * ((!com.tormera.modules.nlayout.geometry.BoxInfo.sideIsFar(side))?- 1:1));
			// The absolute difference can only be zero or more, so this requires an exact match; a
			// one-unit gap counts as not attached.
			return (System.Math.Abs(parentLine - inspectedLine)<=0);
		}
		
		
	/// <summary>
	/// Checks the sides in the order 18, 12, 14, 16 and stops at the first match.
	/// </summary>
	private bool isAttached(java.awt.Rectangle inspectedBounds, java.awt.Rectangle parentBounds, float relativeAlign) {
			return (((isAttachedBoundToSide(inspectedBounds, parentBounds, 18, relativeAlign) || isAttachedBoundToSide(inspectedBounds, parentBounds, 12, relativeAlign)) || isAttachedBoundToSide(inspectedBounds, parentBounds, 14, relativeAlign)) || isAttachedBoundToSide(inspectedBounds, parentBounds, 16, relativeAlign))?true:false;
		}
		
		
		/// <summary>
		/// Reports whether a vertex is currently attached to its parent's border, using its own
		/// float constraint 1 as alignment; a null vertex or a vertex without a parent is never
		/// valid.
		/// </summary>
		private bool isValidForAffix(com.tormera.modules.nlayout.graph.Vertex vertex) {
			if (vertex == null) {
				return false;
			}
			com.tormera.modules.nlayout.graph.Vertex parentVertex = vertex.getParent();
			if (parentVertex == null) {
				return false;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle parentBounds = parentVertex.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
			java.awt.Rectangle saBounds = vertex.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
			bool result = isAttached(saBounds, parentBounds, vertex.getDescriptor().getConstraints().getFloatConstraint(1));
			// Both scratch rectangles are returned before the result is given back.
			objectManager.addObject(parentBounds);
			objectManager.addObject(saBounds);
			return result;
		}
		
		
		/// <summary>
		/// Scores each of the four sides and returns the side with the lowest score. Each score is
		/// the distance from the parent's side line to the inspected shape's aligned line, plus how
		/// far the shape's centre lies outside the parent's range along that side
		/// (LineSegment.getDistance). Array slots are filled by getIndexBySide, and the loop maps
		/// each index back with getSideByIndex.
		/// </summary>
		public virtual sbyte getNearestSide(java.awt.Rectangle inspectedShape, java.awt.Rectangle parentShape, float sideRelativeAlign) {
			int[] distances = new int[4];
			int isCenterX = inspectedShape.x + (inspectedShape.width / 2);
			int isCenterY = inspectedShape.y + (inspectedShape.height / 2);
			// For this side the aligned line is x + align*width; the centre y is measured against
			// the parent's vertical range.
			distances[com.tormera.modules.nlayout.geometry.BoxInfo.getIndexBySide(18)] = System.Math.Abs(parentShape.x - (inspectedShape.x + com.ms.vjsharp.util.Utilities.floatToInt(sideRelativeAlign * inspectedShape.width))) + com.ms.vjsharp.util.Utilities.floatToInt(System.Math.Abs(com.tormera.modules.nlayout.geometry.LineSegment.getDistance(parentShape.y, parentShape.y + parentShape.height, isCenterY)));
			distances[com.tormera.modules.nlayout.geometry.BoxInfo.getIndexBySide(12)] = System.Math.Abs(parentShape.y - (inspectedShape.y + com.ms.vjsharp.util.Utilities.floatToInt(sideRelativeAlign * inspectedShape.height))) + com.ms.vjsharp.util.Utilities.floatToInt(System.Math.Abs(com.tormera.modules.nlayout.geometry.LineSegment.getDistance(parentShape.x, parentShape.x + parentShape.width, isCenterX)));
			// For side 14 the aligned line is measured from the right edge (x + width -
			// align*width) and compared to the parent's right edge.
			distances[com.tormera.modules.nlayout.geometry.BoxInfo.getIndexBySide(14)] = System.Math.Abs(inspectedShape.x + inspectedShape.width - com.ms.vjsharp.util.Utilities.floatToInt(sideRelativeAlign * inspectedShape.width) - (parentShape.x + parentShape.width)) + com.ms.vjsharp.util.Utilities.floatToInt(System.Math.Abs(com.tormera.modules.nlayout.geometry.LineSegment.getDistance(parentShape.y, parentShape.y + parentShape.height, isCenterY)));
			distances[com.tormera.modules.nlayout.geometry.BoxInfo.getIndexBySide(16)] = System.Math.Abs(inspectedShape.y + inspectedShape.height - com.ms.vjsharp.util.Utilities.floatToInt(sideRelativeAlign * inspectedShape.height) - (parentShape.y + parentShape.height)) + com.ms.vjsharp.util.Utilities.floatToInt(System.Math.Abs(com.tormera.modules.nlayout.geometry.LineSegment.getDistance(parentShape.x, parentShape.x + parentShape.width, isCenterX)));
			sbyte result = 18;
			int minValue = System.Int32.MaxValue;
			// The comparison is strict, so on a tie the side with the lower index wins.
			for (sbyte currentIndex = 0;currentIndex < distances.Length; currentIndex ++) {
				if (minValue > distances[currentIndex]) {
					minValue = distances[currentIndex];
					result = com.tormera.modules.nlayout.geometry.BoxInfo.getSideByIndex(currentIndex);
				}
			}
			return result;
		}
		
		
		/// <summary>
		/// Sorts the side-affixed vertices of a list into four buckets indexed by getIndexBySide;
		/// other vertices are skipped. Buckets are added to, not cleared.
		/// </summary>
		private void fillSaVerticesBySides(java.util.List saVertices, java.awt.Rectangle parentBounds, java.util.List[] result) {
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle expectedSaBound = (java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			for (int i = 0;i < saVertices.size(); i ++) {
				com.tormera.modules.nlayout.graph.Vertex current = (com.tormera.modules.nlayout.graph.Vertex) saVertices.get(i);
				if (isSideAffixed(current.getDescriptor()) == false) {
					continue;
				}
				current.getBoundsTo(expectedSaBound);
				float relativeAlign = current.getDescriptor().getConstraints().getFloatConstraint(1);
				// Precedence for the side: the side the vertex is exactly attached to, then the
				// side stored in float constraint 0, then the nearest side by distance.
				sbyte side = calculateSideByAlign(expectedSaBound, parentBounds, relativeAlign);
				if (side == NONE_SIDE) {
					side = (sbyte) com.ms.vjsharp.util.Utilities.floatToInt(current.getDescriptor().getConstraints().getFloatConstraint(0));
				}
				if (side == NONE_SIDE) {
					side = getNearestSide(expectedSaBound, parentBounds, relativeAlign);
				}
				result[com.tormera.modules.nlayout.geometry.BoxInfo.getIndexBySide(side)].add(current);
			}
			objectManager.addObject(expectedSaBound);
		}
		
		
		/// <summary>
		/// Four lists from the object manager, one per side index; finalizeSidesHandler must be
		/// called to hand them back.
		/// </summary>
		private java.util.List[] createSidesHandler(com.tormera.modules.nlayout.util.ObjectManager objectManager) {
			java.util.List[] result = new java.util.List[4];
			result[0] = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			result[1] = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			result[2] = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			result[3] = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			return result;
		}
		
		
		/// <summary>
		/// Hands back each list and clears its slot, so the array can no longer reach the returned
		/// lists.
		/// </summary>
		private void finalizeSidesHandler(com.tormera.modules.nlayout.util.ObjectManager objectManager, java.util.List[] sidesHandler) {
			for (int i = 0;i < sidesHandler.Length; i ++) {
				objectManager.addObject(sidesHandler[i]);
				sidesHandler[i] = null;
			}
		}
		
		
		/// <summary>
		/// For each side-affixed child of the parent, sorts its incident edges into internal and
		/// external by their nearest common predecessor. The child is moved to where the first
		/// usable external edge meets it. Remaining external edges are updated, and internal edges
		/// get a recomputed default body. Children with no usable edge fall back to
		/// positionSideAffixedVertex with interior bounds included.
		/// </summary>
		public virtual void repositionSideAffixedVerticesAccordingToIncEdges(com.tormera.modules.nlayout.graph.Vertex parentVertex, com.tormera.modules.nlayout.graph.Graph parentGraph, com.tormera.modules.nlayout.graph.GraphSubset updated) {
			parentGraph = resolveParentGraph(parentVertex, parentGraph);
			if (parentGraph == null) {
				return;
			}
			java.lang.StringBuffer buffer = LoggingCenter.createBuffer(LoggingCenter.getConstraintedVertexPositioningLogger(), 0);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "VertexUtil::reposition sa-children according to inc edges", buffer);
			LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), buffer);
			LoggingCenter.appendToBuffer("[in] --> parent vertex = ", parentVertex, buffer);
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			com.tormera.modules.nlayout.graph.GraphUtil graphUtil = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil();
			java.util.List saChildren = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
			getSideAffixedChildren(parentVertex, parentGraph, saChildren);
			// The list text is built only when buffer is non-null, so nothing is printed when
			// createBuffer returns no buffer.
			LoggingCenter.appendToBuffer(" sa-children = ", (buffer != null)?com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(saChildren, com.tormera.modules.impl.nlayout.util.ObjectPrinter.IdedElementPrinter.getPrinter()):"", buffer);
			java.util.List internalEdges = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			java.util.List externalEdges = (java.util.List) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
			java.awt.Rectangle parentBounds = (java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			java.awt.Rectangle saVertexBounds = (java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle)));
			parentVertex.getBoundsTo(parentBounds);
			// saVertexBounds, internalEdges and externalEdges are shared across iterations; the
			// bounds are refilled and the lists cleared for each child.
			for (int saIndex = 0;saIndex < saChildren.size(); saIndex ++) {
				com.tormera.modules.nlayout.graph.Vertex current = (com.tormera.modules.nlayout.graph.Vertex) saChildren.get(saIndex);
				LoggingCenter.appendToBuffer("\ncur child = ", current, buffer);
				current.getBoundsTo(saVertexBounds);
				java.util.Iterator gedges = parentGraph.getIncidentEdges(current.getId()).iterator();
				// A child with no incident edges is repositioned only if it is not already
				// attached to the parent's border.
				if (gedges.hasNext() == false) {
					if (isValidForAffix(current) == false) {
						positionSideAffixedVertex(current, parentGraph, true, updated);
					}
					continue;
				}
				while (gedges.hasNext()) {
					com.tormera.modules.nlayout.graph.Edge ge = (com.tormera.modules.nlayout.graph.Edge) gedges.next();
					// An edge is internal when its nearest common predecessor with this child is
					// the parent vertex; any other ancestor makes it external.
					com.tormera.modules.nlayout.graph.Vertex candidateForParent = graphUtil.getNearestCommonPredecessor(current, ge);
					((((object) candidateForParent.getId()).Equals((object) parentVertex.getId()) != false)?internalEdges:externalEdges).add(ge);
				}
				LoggingCenter.appendToBuffer("external edges = ", (buffer != null)?com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(externalEdges, com.tormera.modules.impl.nlayout.util.ObjectPrinter.IdedElementPrinter.getPrinter()):"", buffer);
				LoggingCenter.appendToBuffer("internal edges = ", (buffer != null)?com.tormera.modules.impl.nlayout.util.CollectionUtil.printList(internalEdges, com.tormera.modules.impl.nlayout.util.ObjectPrinter.IdedElementPrinter.getPrinter()):"", buffer);
				bool first = true;
				// Without external edges, an unattached child is placed by the overlap search.
				if (externalEdges.size() != 0) {
					first = true;
				}
				else if (isValidForAffix(current) == false) {
					positionSideAffixedVertex(current, parentGraph, true, updated);
				}
				for (int extIndex = 0;extIndex < externalEdges.size(); extIndex ++) {
					com.tormera.modules.nlayout.graph.Edge externalEdge = (com.tormera.modules.nlayout.graph.Edge) externalEdges.get(extIndex);
					// Only the first external edge that gives a non-null attach point sets the
					// position; first then turns false and later edges are only updated.
					if (first) {
						java.awt.Point guide = com.tormera.modules.impl.nlayout.graph.edge.EdgesUtil.getAttachPointTo(externalEdge, current);
						LoggingCenter.appendToBuffer("guide - external edge : ", externalEdge, buffer);
						LoggingCenter.appendToBuffer("guide from external edge : ", guide, buffer);
						// An edge with no attach point is skipped and first stays true, so the
						// next external edge is tried as the guide.
						if (guide == null) {
							continue;
						}
						// The side is the side of the parent's bounds that the guide point lies
						// on, and the child is aligned to that point on that side.
						sbyte attachSide = com.tormera.modules.nlayout.geometry.BoxInfo.getSidePointBelongs(parentBounds, guide);
						float relativeAlign = current.getDescriptor().getConstraints().getFloatConstraint(1);
						normalizeSaVertexBounds(saVertexBounds, attachSide, guide, relativeAlign);
						int shiftX = saVertexBounds.x - current.getDescriptor().getX();
						int shiftY = saVertexBounds.y - current.getDescriptor().getY();
						current.applyParallelTranslation(shiftX, shiftY);
						// The child's direct children are shifted by the same amount so they keep
						// their place relative to it.
						graphUtil.applyParallelTranslation(parentGraph.getChildren(current.getId()).iterator(), shiftX, shiftY);
						first = false;
					}
					else if (externalEdge.validate()) {
						// Edges after the guide are updated only when validate() returns true.
						CascadeUpdater.update(externalEdge, null, updated);
					}
				}
				// No external edge gave a guide point, so the child is placed by the overlap
				// search instead.
				if (first) {
					positionSideAffixedVertex(current, parentGraph, true, updated);
				}
				for (int intIndex = 0;intIndex < internalEdges.size(); intIndex ++) {
					com.tormera.modules.nlayout.graph.Edge internalEdge = (com.tormera.modules.nlayout.graph.Edge) internalEdges.get(intIndex);
					// Internal edges get a fresh default body and are then updated through
					// CascadeUpdater.
					internalEdge.calculateDefaultBody();
					CascadeUpdater.update(internalEdge, null, updated);
				}
				if (updated != null) {
					// The repositioned child is recorded in the updated subset when one was given.
					updated.addTo(current, 1);
				}
				LoggingCenter.appendToBuffer("--> positionined child: ", current.getDescriptor(), buffer);
				internalEdges.clear();
				externalEdges.clear();
			}
			LoggingCenter.appendToBuffer(LoggingCenter.getEndSymbol(), buffer);
			LoggingCenter.getConstraintedVertexPositioningLogger().log(0, LoggingCenter.clearBuffer(buffer));
			// All scratch lists and rectangles go back to the object manager once every child is
			// processed.
			objectManager.addObject(internalEdges);
			objectManager.addObject(externalEdges);
			objectManager.addObject(saChildren);
			objectManager.addObject(parentBounds);
			objectManager.addObject(saVertexBounds);
		}
		
		
		/// <summary>
		/// Appends the parent's direct side-affixed children to the caller's list without clearing
		/// it first; nothing is added when no parent graph can be resolved.
		/// </summary>
		public virtual void getSideAffixedChildren(com.tormera.modules.nlayout.graph.Vertex parentVertex, com.tormera.modules.nlayout.graph.Graph parentGraph, java.util.List sideAffixedChildren) {
			parentGraph = resolveParentGraph(parentVertex, parentGraph);
			if (parentGraph == null) {
				return ;
			}
			java.util.List children = parentGraph.getChildren(parentVertex.getId());
			for (int i = 0;i < children.size(); i ++) {
				com.tormera.modules.nlayout.graph.Vertex current = (com.tormera.modules.nlayout.graph.Vertex) children.get(i);
				if (isSideAffixed(current.getDescriptor())) {
					sideAffixedChildren.add(current);
				}
			}
		}
		
		
		// this method layout side-affixed vertices of a parent vertex, when a last one was changed it's shape
		public virtual com.tormera.modules.nlayout.graph.GraphSubset stretchSideAffixedVertices(com.tormera.modules.nlayout.graph.Vertex parentVertex, com.tormera.modules.nlayout.graph.Graph parentGraph, java.awt.Rectangle oldParentShape, com.tormera.modules.nlayout.graph.GraphSubset updated) {
			// Lays out the side-affixed children again after the parent changes shape. Children
			// are sorted by side against oldParentShape, then each group is moved proportionally
			// onto the new shape. A new GraphSubsetImpl is created when updated is null, and that
			// subset is returned.
			parentGraph = resolveParentGraph(parentVertex, parentGraph);
			if (updated == null) {
				updated = new GraphSubsetImpl();
			}
			// All children are passed on; fillSaVerticesBySides drops those that are not
			// side-affixed.
			java.util.List saChildren = parentGraph.getChildren(parentVertex.getId());
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle newParentShape = parentVertex.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
			java.util.List[] sidesHandler = createSidesHandler(objectManager);
			try {
				// Sides are judged against the old shape because the children are still placed
				// relative to it.
				fillSaVerticesBySides(saChildren, oldParentShape, sidesHandler);
				for (sbyte side = 0;side < sidesHandler.Length; side ++) {
					stretchSaVerticesAtSide(sidesHandler[side], com.tormera.modules.nlayout.geometry.BoxInfo.getSideByIndex(side), oldParentShape, newParentShape, updated);
				}
				return updated;
			}
			finally {
				// The side lists and the new-shape rectangle are handed back even if stretching
				// throws.
				finalizeSidesHandler(objectManager, sidesHandler);
				sidesHandler = null;
				objectManager.addObject(newParentShape);
				newParentShape = null;
			}
		}
		
		
		/// <summary>
		/// Keeps each vertex's relative position along its side as the parent resizes and snaps it
		/// to the new side line. Each (x, y) or (width, height) pair is reduced to one value
		/// through getPointCoordinate with onVariable. An empty or missing list does nothing.
		/// </summary>
		private void stretchSaVerticesAtSide(java.util.List saVertices, sbyte side, java.awt.Rectangle prevBounds, java.awt.Rectangle newBounds, com.tormera.modules.nlayout.graph.GraphSubset update) {
			if (com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(saVertices)) {
				return ;
			}
			com.tormera.modules.nlayout.graph.GraphUtil graphUtil = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getGraphUtil();
			bool onVariable = com.tormera.modules.nlayout.geometry.BoxInfo.getSideVariableCoordinate(side);
			for (int i = 0;i < saVertices.size(); i ++) {
				com.tormera.modules.nlayout.graph.Vertex current = (com.tormera.modules.nlayout.graph.Vertex) saVertices.get(i);
				// Predefined vertices are placed from their stored fraction rather than scaled.
				if (isPredefined(current.getDescriptor())) {
					normalizePredefinedSaVertex(current, current.getParent());
					continue;
				}
				int currentX = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(current.getDescriptor().getX(), current.getDescriptor().getY(), onVariable);
				int newHeight = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(prevBounds.width, prevBounds.height, onVariable);
				// newHeight holds the old parent's extent. ratio = (position - old begin) / old
				// extent, and the new position = ratio * new extent + new begin. Example: old
				// begin 0 and extent 100 with position 40 give 0.4; new begin 10 and extent 200
				// give 90. A zero old extent uses ratio 1, placing the vertex at the new end.
				double x = (newHeight == 0)?1:(((double) (currentX - com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(prevBounds.x, prevBounds.y, onVariable))) / ((double) newHeight));
				int newx = com.ms.vjsharp.util.Utilities.doubleToInt((x * com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(newBounds.width, newBounds.height, onVariable)) + com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(newBounds.x, newBounds.y, onVariable));
				int saVertexUpdatedWidth = com.tormera.modules.nlayout.geometry.BoxInfo.getPointCoordinate(current.getDescriptor().getWidth(), current.getDescriptor().getHeight(), onVariable == false);
				bool far = com.tormera.modules.nlayout.geometry.BoxInfo.sideIsFar(side);
				// oside is the new side line shifted by the alignment factor times the vertex size
				// across the side, subtracted when the side is not far and shifted by (align-1)
				// times the size when it is far.
				int oside = com.tormera.modules.nlayout.geometry.BoxInfo.getSideConstantCoordinateValue(newBounds, side) + ((com.ms.vjsharp.util.Utilities.floatToInt((current.getDescriptor().getConstraints().getFloatConstraint(1) - ((far == false)?0:1)) * saVertexUpdatedWidth)) * ((far == false)?- 1:1));
				int newX, newY;
				// The scaled value moves the coordinate along the side, and oside fixes the
				// coordinate across it; onVariable decides which one is x.
				if (onVariable == false) {
					newY = current.getDescriptor().getY() + (newx - currentX);
					newX = oside;
				}
				else {
					newX = current.getDescriptor().getX() + (newx - currentX);
					newY = oside;
				}
				// Moves the vertex with its successors by the difference from its current position
				// and records the change in update.
				graphUtil.moveWithSuccessors(current.getId(), current.getParentGraph(), newX - current.getDescriptor().getX(), newY - current.getDescriptor().getY(), update);
			}
		}
		
		
		/// <summary>
		/// Returns the first side in BoxInfo.SIDES that the bounds are exactly attached to, or
		/// NONE_SIDE when none matches.
		/// </summary>
		private sbyte calculateSideByAlign(java.awt.Rectangle inspectedBounds, java.awt.Rectangle parentBounds, float relativeAlign) {
			for (int i = 0;i < com.tormera.modules.nlayout.geometry.BoxInfo.SIDES.Length; i ++) {
				sbyte current = com.tormera.modules.nlayout.geometry.BoxInfo.SIDES[i];
				if (isAttachedBoundToSide(inspectedBounds, parentBounds, current, relativeAlign)) {
					return current;
				}
			}
			return NONE_SIDE;
		}
		
		
		/// <summary>
		/// Returns side 18 when either vertex is null; otherwise returns the exactly attached side,
		/// which can be NONE_SIDE when the vertex touches no side.
		/// </summary>
		public virtual sbyte getAttachSide(com.tormera.modules.nlayout.graph.Vertex saVertex, com.tormera.modules.nlayout.graph.Vertex parentVertex) {
			if ((saVertex == null) || (parentVertex == null)) {
				return 18;
			}
			com.tormera.modules.nlayout.util.ObjectManager objectManager = com.tormera.modules.nlayout.LayoutAccess.getUtilManager().getObjectManager();
			java.awt.Rectangle parent = parentVertex.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
			java.awt.Rectangle sa = saVertex.getBoundsTo((java.awt.Rectangle) objectManager.getObject(java.lang.Class.FromType(typeof(java.awt.Rectangle))));
			sbyte directSide = calculateSideByAlign(sa, parent, saVertex.getDescriptor().getConstraints().getFloatConstraint(1));
			objectManager.addObject(parent);
			objectManager.addObject(sa);
			return directSide;
		}
	}
}
