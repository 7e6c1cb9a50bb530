/*
 * Replaces an edge's body with one made of horizontal and vertical segments only. attach first
 * gives the edge a body: a full edge goes to the linear attacher from EdgesUtil, and a semi-edge
 * with one vertex end gets one from a temporary dummy edge. If any line segment of that body is
 * still oblique, the first segment becomes a guide line. LineDetails then works out which side of
 * the start and end boxes that guide crosses. calculateOrthogonalBodyStruct turns this into a path
 * with one or two bends, which is written back into the body and reduced. Rectangles, LineDetails,
 * points and lists are borrowed from the shared ObjectManager pool and handed back with addObject
 * after use. getOrthInstance keeps one shared instance.
 */
using com.tormera.modules.nlayout.identification;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.util;
using java.awt;
using java.lang;
using java.util;
using List = java.util.List;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
  public class SimpleOrthogonalAttacher : SimpleLinearAttacher
  {
    private static SimpleOrthogonalAttacher orthAttacher_;

    [JavaFlags(4)]
    public SimpleOrthogonalAttacher()
    {
      // The pool can only create and clear LineDetails once its guardian is registered. The check
      // stops a second instance from registering it again.
      ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
      if (objectManager.classIsGuarded(Class.FromType(typeof (SimpleOrthogonalAttacher.LineDetails))))
        return;
      objectManager.registerGuardian(SimpleOrthogonalAttacher.LineDetails.GUARDIAN, Class.FromType(typeof (SimpleOrthogonalAttacher.LineDetails)));
    }

    public override void attach(Edge edge)
    {
      SimpleOrthogonalAttacher orthogonalAttacher = this;
      if (edge == null)
        return;
      List list1 = null;
      // Only semi-edges are built here. A full edge gets its body from the attacher that EdgesUtil
      // returns, and then goes through the same orthogonality check below.
      if (false == edge.isSemi())
      {
        EdgesUtil.getEdgeAttacher(true).attach(edge);
      }
      else
      {
        // Which branch runs depends on which end is a vertex. When both ends are edges,
        // calculateFullSemiEdgeBodyStruct supplies the structure.
        if (edge.startIsVertex())
          list1 = orthogonalAttacher.calculateDetachedEdgeBodyStruct(edge, true);
        else if (edge.endIsVertex())
          list1 = orthogonalAttacher.calculateDetachedEdgeBodyStruct(edge, false);
        else
          list1 = orthogonalAttacher.calculateFullSemiEdgeBodyStruct(edge);
        edge.getBody().reset(list1);
      }
      // A body whose line segments are all already horizontal or vertical is left exactly as it
      // is.
      if (orthogonalAttacher.orthogonalBodyIsValid(edge.getBody()))
        return;
      // The first segment is cast to a line and serves as the guide from which the attach sides
      // and bends are derived.
      EdgeSegmentLine edgeSegmentLine = (EdgeSegmentLine) edge.getBody().getSegmentWithNo(0);
      ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
      Rectangle startBox = orthogonalAttacher.getBox(edge, true, (Rectangle) objectManager.getObject(Class.FromType(typeof (Rectangle))));
      Rectangle endBox = orthogonalAttacher.getBox(edge, false, (Rectangle) objectManager.getObject(Class.FromType(typeof (Rectangle))));
      SimpleOrthogonalAttacher.LineDetails lineDetails = (SimpleOrthogonalAttacher.LineDetails) objectManager.getObject(Class.FromType(typeof (SimpleOrthogonalAttacher.LineDetails)));
      lineDetails.init(startBox, endBox, edgeSegmentLine);
      List list2 = orthogonalAttacher.calculateOrthogonalBodyStruct(edge, edgeSegmentLine, lineDetails);
      // The boxes and LineDetails go back to the pool here whatever the result, so nothing may
      // keep them after this point.
      objectManager.addObject(startBox);
      objectManager.addObject(endBox);
      objectManager.addObject(lineDetails);
      if (list2 == null)
        return;
      edge.getBody().reset(list2);
      // The new structure is passed to the orthogonal representation util for reduction.
      EdgeRepresentationManager.getOrthogonalEdgeRepresentationUtil().reduceBodyQuietly(edge, true);
    }

    /// <summary>
    /// Fills the caller's rectangle instead of allocating one. An end that is not a vertex becomes
    /// a zero-size box at the body's first or last point. A compound vertex uses the bounds of its
    /// area, and any other vertex uses its own bounds.
    /// </summary>
    private Rectangle getBox(Edge edge, bool fromStart, Rectangle result)
    {
      GraphElement graphElement = !fromStart ? edge.getEnd() : edge.getStart();
      if (!(fromStart ? edge.startIsVertex() : edge.endIsVertex()))
      {
        result.setSize(0, 0);
        Point point = !fromStart ? edge.getBody().getLastCoreSegment().getInPoint() : edge.getBody().getFirstCoreSegment().getOutPoint();
        result.setLocation(point);
      }
      else
      {
        Vertex vertex = (Vertex) graphElement;
        if (vertex.getDescriptor().isCompound())
        {
          Rectangle bounds = vertex.getDescriptor().getArea().getBounds();
          result.setBounds(bounds);
        }
        else
          vertex.getBoundsTo(result);
      }
      return result;
    }

    /// <summary>
    /// Builds a body for a semi-edge with a temporary graph. A zero-size dummy vertex stands in for
    /// the edge end, and a dummy full edge joins the real vertex to it. That edge's default body is
    /// computed and its structure copied. The vertex's constraints are then restored and the dummy
    /// star deleted, so only the copied list outlives the call.
    /// </summary>
    private List calculateDetachedEdgeBodyStruct(Edge edge, bool edgesStartIsVertex)
    {
      SimpleOrthogonalAttacher orthogonalAttacher = this;
      Vertex rigidPortVertex = orthogonalAttacher.createRigidPortVertex(edge);
      rigidPortVertex.setParent(edge.getParent());
      Graph parentGraph = edge.getParentGraph();
      parentGraph.addDummyVertex(rigidPortVertex);
      Vertex vertex = (Vertex) (!edgesStartIsVertex ? edge.getEnd() : edge.getStart());
      Vertex.Constraints constraints = vertex.getDescriptor().getConstraints();
      // While the default body is computed, the vertex carries a fresh constraint set holding only
      // the bool value of constraint 8. The originals are put back at the restore line below, and
      // that must happen before returning.
      vertex.getDescriptor().setConstraints(new VertexImpl.ConstraintsImpl());
      vertex.getDescriptor().getConstraints().setConstraint(8, constraints.getBoolConstraint(8));
      // The copy keeps the original direction: vertex to port when the semi-edge starts at the
      // vertex, port to vertex otherwise. Its constraints are a copy of the semi-edge's.
      Edge copy = new EdgeImpl(null, (!edgesStartIsVertex ? rigidPortVertex : vertex), (!edgesStartIsVertex ? vertex : rigidPortVertex), (Edge.Constraints) (object) edge.getDescriptor().getConstraints().getCopy(), null);
      parentGraph.addDummyEdge(copy);
      copy.calculateDefaultBody();
      List structureCopy = copy.getBody().getStructureCopy();
      vertex.getDescriptor().setConstraints(constraints);
      parentGraph.deleteStar(rigidPortVertex.getId(), null);
      return structureCopy;
    }

    private List calculateFullSemiEdgeBodyStruct(Edge edge)
    {
      return null;
    }

    /// <summary>
    /// Places the port on the edge-end of the semi-edge, at the point nearest the vertex's centre.
    /// For a vertex at x=10, y=20 with width 40 and height 30, that centre is (30,35). If there is
    /// no vertex or no nearest point is found, the port falls back to (0,0).
    /// </summary>
    private Vertex createRigidPortVertex(Edge semiEdge)
    {
      Vertex location = !semiEdge.startIsVertex() ? (Vertex) (object) semiEdge.getEnd() : (Vertex) (object) semiEdge.getStart();
      Edge graphElement = semiEdge.endIsVertex() ? (Edge) (object) semiEdge.getStart() : (Edge) (object) semiEdge.getEnd();
      Point pt = new Point(0, 0);
      Point point = pt;
      if (location != null)
      {
        point = EdgeRepresentationAuxiliaryUtils.getClosestPointOnEdge(graphElement, new Point(location.getDescriptor().getX() + location.getDescriptor().getWidth() / 2, location.getDescriptor().getY() + location.getDescriptor().getHeight() / 2));
        if (point == null)
          point = pt;
      }
      VertexImpl vertexImpl = new VertexImpl(null, new Point(point), new Dimension(0, 0));
      vertexImpl.setParent(semiEdge.getParent());
      return vertexImpl;
    }

    /// <summary>
    /// A null body counts as valid. Only segments of type 5 are checked, and they are cast to
    /// lines. The first one that is neither vertical nor horizontal makes the result false.
    /// </summary>
    private bool orthogonalBodyIsValid(SimpleEdgeBody orthogonalBody)
    {
      if (orthogonalBody == null)
        return true;
      for (int index = 0; index < orthogonalBody.getSegmentsAmount(); ++index)
      {
        EdgeSegment edgeSegment = orthogonalBody.getSegmentWithNo(index);
        if (edgeSegment != null && edgeSegment.getType() == 5)
        {
          EdgeSegmentLine edgeSegmentLine = (EdgeSegmentLine) edgeSegment;
          if (false == OrthogonalEdgeRepresentationUtil.segmentIsVertical(edgeSegmentLine) && false == OrthogonalEdgeRepresentationUtil.segmentIsHorizontal(edgeSegmentLine))
            return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Builds the orthogonal path from the guide line's out point to its in point. flag1 is always
    /// true and serves only as an XOR operand: a coordinate selector XOR true picks the other axis.
    /// </summary>
    private List calculateOrthogonalBodyStruct(Edge edge, EdgeSegmentLine guideLine, SimpleOrthogonalAttacher.LineDetails lineDetails)
    {
      bool flag1 = true;
      StringBuffer stringBuffer = LoggingCenter.createBuffer(LoggingCenter.getOrthogonalAttachLogger(), 0);
      LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), "calculate orthogonal body ", stringBuffer);
      LoggingCenter.appendToBuffer(LoggingCenter.getStartSimbol(), stringBuffer);
      LoggingCenter.appendToBuffer("[in] --> edge = ", edge, stringBuffer);
      LoggingCenter.appendToBuffer("[in] --> guideLine = ", guideLine, stringBuffer);
      LoggingCenter.appendToBuffer("[in] --> lineDetails = ", lineDetails, stringBuffer);
      ArrayList arrayList = new ArrayList();
      // An empty list comes back for an invalid guide line or for details without both boxes. In
      // that case the edge's body is reset to that empty list.
      if (guideLine == null || false == guideLine.isValid() || (lineDetails == null || false == lineDetails.isValid()))
        return arrayList;
      // Each flag is set only when that end is a vertex whose constraint 8 is true. Those ends
      // have their port moved onto the middle of the attach side below.
      bool flag2 = edge.startIsVertex() && ((Vertex) edge.getStart()).getDescriptor().getConstraints().getBoolConstraint(8);
      bool flag3 = edge.endIsVertex() && ((Vertex) edge.getEnd()).getDescriptor().getConstraints().getBoolConstraint(8);
      LoggingCenter.appendToBuffer(new StringBuffer().append(".. startIsCircularVertex = ").append(flag2).ToString(), stringBuffer);
      LoggingCenter.appendToBuffer(new StringBuffer().append(".. endIsCircularVertex = ").append(flag3).ToString(), stringBuffer);
      Point outPoint = guideLine.getOutPoint();
      Point inPoint = guideLine.getInPoint();
      // A guide line that is already axis-parallel is returned as the only segment, as the same
      // object rather than a copy.
      if (OrthogonalEdgeRepresentationUtil.segmentIsVertical(guideLine) || OrthogonalEdgeRepresentationUtil.segmentIsHorizontal(guideLine))
      {
        arrayList.add(guideLine);
        return arrayList;
      }
      // These are the fixed coordinates of each attach side, such as the x of a vertical side. The
      // two-bend case puts its middle leg halfway between them.
      int sideConstantCoordinateValue1 = BoxInfo.getSideConstantCoordinateValue(lineDetails.getStartBox(), lineDetails.getStartAttachSide());
      int sideConstantCoordinateValue2 = BoxInfo.getSideConstantCoordinateValue(lineDetails.getEndBox(), lineDetails.getEndAttachSide());
      LoggingCenter.appendToBuffer(new StringBuffer().append(".. startAttachSideMainCoord = ").append(sideConstantCoordinateValue1).ToString(), stringBuffer);
      LoggingCenter.appendToBuffer(new StringBuffer().append(".. endAttachSideMainCoord = ").append(sideConstantCoordinateValue2).ToString(), stringBuffer);
      ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
      LineSegment lineSegment = (LineSegment) objectManager.getObject(Class.FromType(typeof (LineSegment)));
      // The out point is moved onto the side's fixed coordinate. Its other coordinate is set to
      // the side's centre, taken from the side line written into lineSegment.
      if (flag2)
      {
        bool sideConstantCoordinate = BoxInfo.getSideConstantCoordinate(lineDetails.getStartAttachSide());
        BoxInfo.getSideLineTo(lineDetails.getStartBox(), lineDetails.getStartAttachSide(), lineSegment);
        BoxInfo.setPointCoordinate(outPoint, sideConstantCoordinateValue1, sideConstantCoordinate);
        BoxInfo.setPointCoordinate(outPoint, Utilities.floatToInt(lineSegment.getCenter()), sideConstantCoordinate ^ flag1);
        LoggingCenter.appendToBuffer(".. startPort (coorcted with circular vert)= ", outPoint, stringBuffer);
      }
      if (flag3)
      {
        bool sideConstantCoordinate = BoxInfo.getSideConstantCoordinate(lineDetails.getEndAttachSide());
        BoxInfo.getSideLineTo(lineDetails.getEndBox(), lineDetails.getEndAttachSide(), lineSegment);
        BoxInfo.setPointCoordinate(inPoint, sideConstantCoordinateValue2, sideConstantCoordinate);
        BoxInfo.setPointCoordinate(inPoint, Utilities.floatToInt(lineSegment.getCenter()), sideConstantCoordinate ^ flag1);
        LoggingCenter.appendToBuffer(".. endPort (coorcted with circular vert)= ", inPoint, stringBuffer);
      }
      sbyte startAttachSide = lineDetails.getStartAttachSide();
      sbyte endAttachSide = lineDetails.getEndAttachSide();
      // When both sides share the same verticality, the path gets two bends. Example with vertical
      // sides at fixed x 100 and 200, out (100,40) and in (200,90): the middle coordinate is 150,
      // the bends are (150,40) and (150,90), and the path runs horizontal, vertical, horizontal.
      if (BoxInfo.sideIsVertical(startAttachSide) == BoxInfo.sideIsVertical(endAttachSide))
      {
        LoggingCenter.appendToBuffer(".... create body with two bends (verticality is the same) ", stringBuffer);
        int num = (sideConstantCoordinateValue1 + sideConstantCoordinateValue2) / 2;
        LoggingCenter.appendToBuffer(new StringBuffer().append(".. midMainCoord = ").append(num).ToString(), stringBuffer);
        Point point1;
        Point point2;
        if (BoxInfo.sideIsVertical(lineDetails.getStartAttachSide()))
        {
          point1 = new Point(num, outPoint.y);
          point2 = new Point(num, inPoint.y);
        }
        else
        {
          point1 = new Point(outPoint.x, num);
          point2 = new Point(inPoint.x, num);
        }
        LoggingCenter.appendToBuffer(".. firstAddedPoint = ", point1, stringBuffer);
        LoggingCenter.appendToBuffer(".. secondAddedPoint = ", point2, stringBuffer);
        // Each segment gets its own Point copies, so consecutive segments share no Point instance.
        arrayList.add(new EdgeSegmentLineImpl(new Point(outPoint), point1));
        arrayList.add(new EdgeSegmentLineImpl(new Point(point1), point2));
        arrayList.add(new EdgeSegmentLineImpl(new Point(point2), new Point(inPoint)));
      }
      else
      {
        LoggingCenter.appendToBuffer(".... create body with one bend (verticality is different) ", stringBuffer);
        Point point;
        // When verticality differs, there is one bend. With a vertical start side, out (100,40)
        // and in (200,90), the bend is (200,40): the path leaves horizontally and enters the end
        // vertically.
        if (BoxInfo.sideIsVertical(startAttachSide))
          point = new Point(inPoint.x, outPoint.y);
        else
          point = new Point(outPoint.x, inPoint.y);
        LoggingCenter.appendToBuffer(".. theOnlyBend = ", point, stringBuffer);
        arrayList.add(new EdgeSegmentLineImpl(new Point(outPoint), point));
        arrayList.add(new EdgeSegmentLineImpl(new Point(point), new Point(inPoint)));
      }
      LoggingCenter.appendToBuffer("[out] <-- orthogonalBody = ", arrayList, stringBuffer);
      // The buffered log is written only on this path; the early returns above log nothing.
      LoggingCenter.getOrthogonalAttachLogger().log(0, LoggingCenter.clearBuffer(stringBuffer));
      return arrayList;
    }

    [JavaFlags(8)]
    public static SimpleOrthogonalAttacher getOrthInstance()
    {
      // Created lazily on first call and shared after that.
      if (SimpleOrthogonalAttacher.orthAttacher_ == null)
        SimpleOrthogonalAttacher.orthAttacher_ = new SimpleOrthogonalAttacher();
      return SimpleOrthogonalAttacher.orthAttacher_;
    }

    /// <summary>
    /// Pooled holder for the two boxes, the guide line and the attach sides derived from them.
    /// GUARDIAN lets the ObjectManager create and clear instances.
    /// </summary>
    [JavaFlags(42)]
    private class LineDetails
    {
      private Rectangle startBox_;
      private Rectangle endBox_;
      private EdgeSegmentLine initialGuideLine_;
      private sbyte startAttachSide_;
      private sbyte endAttachSide_;
      public static readonly ObjectManager.Guardian GUARDIAN = new SimpleOrthogonalAttacher.LineDetails.LineDetailsGuardian();

      public LineDetails()
      {
      }

      /// <summary>
      /// The boxes and guide must be stored before init() runs, because init reads them.
      /// </summary>
      public virtual void init(Rectangle startBox, Rectangle endBox, EdgeSegmentLine guideLine)
      {
        this.startBox_ = startBox;
        this.endBox_ = endBox;
        this.initialGuideLine_ = guideLine;
        this.init();
      }

      /// <summary>
      /// Each box's attach side comes from where the extended guide line crosses it. The value 77
      /// is replaced by 18 for both ends.
      /// </summary>
      public virtual void init()
      {
        SimpleOrthogonalAttacher.LineDetails lineDetails = this;
        Point intersection = lineDetails.getIntersection(true);
        this.startAttachSide_ = lineDetails.calculateAttachSide(this.startBox_, intersection);
        if (this.startAttachSide_ == 77)
          this.startAttachSide_ = 18;
        Point point = lineDetails.getIntersection(false);
        this.endAttachSide_ = lineDetails.calculateAttachSide(this.endBox_, point);
        if (this.endAttachSide_ != 77)
          return;
        this.endAttachSide_ = 18;
      }

      /// <summary>
      /// Returns the crossing of the extended guide line with one box, or null if there is none.
      /// The line is built from points at ratios −0.2 and 1.2 along the guide from out to in, so it
      /// reaches past both endpoints. With two crossings, the one nearer the opposite end of the
      /// guide is chosen. Example: for a start box spanning x 0..50 and a guide going to x=200, the
      /// crossing at x=50 wins.
      /// </summary>
      private Point getIntersection(bool forStart)
      {
        Rectangle rectangle = !forStart ? this.endBox_ : this.startBox_;
        ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
        PlaneLine planeLine = (PlaneLine) objectManager.getObject(Class.FromType(typeof (PlaneLine)));
        Point point1 = (Point) objectManager.getObject(Class.FromType(typeof (Point)));
        Point point2 = (Point) objectManager.getObject(Class.FromType(typeof (Point)));
        double precisionRatio = 0.2;
        GraphicalUtil.inPoint(this.initialGuideLine_.getOutPoint(), this.initialGuideLine_.getInPoint(), -precisionRatio, point1);
        GraphicalUtil.inPoint(this.initialGuideLine_.getOutPoint(), this.initialGuideLine_.getInPoint(), 1.0 + precisionRatio, point2);
        planeLine.setGeneratrixPoints(point1, point2);
        List list = (List) objectManager.getObject(Class.FromType(typeof (ArrayList)));
        planeLine.getIntersectionsWithRect(rectangle, list);
        try
        {
          if (com.tormera.modules.impl.nlayout.util.CollectionUtil.listIsEmpty(list))
            return null;
          if (1 == list.size())
            return (Point) list.@get(0);
          Point ptA1 = (Point) list.@get(0);
          Point ptA2 = (Point) list.@get(1);
          Point point3 = !forStart ? this.initialGuideLine_.getOutPoint() : this.initialGuideLine_.getInPoint();
          return (double) GraphicalUtil.distance(point3, ptA1) < (double) GraphicalUtil.distance(point3, ptA2) ? ptA1 : ptA2;
        }
        finally
        {
          // The finally block returns the list, both points and the line to the pool on every
          // path, including the null return.
          objectManager.addObject(list);
          objectManager.addObject(point1);
          objectManager.addObject(point2);
          objectManager.addObject(planeLine);
        }
      }

      /// <summary>
      /// A null shape or point gives 18. A point on the left or right edge that is also on the top
      /// edge gives 12, and one on the bottom edge gives 16. Otherwise BoxInfo picks the side, and
      /// if it returns 77 the lookup is retried with the argument 4. A second 77 becomes 18.
      /// </summary>
      private sbyte calculateAttachSide(Rectangle shape, Point intersection)
      {
        if (shape == null || intersection == null)
          return 18;
        if (intersection.x == shape.x || intersection.x == shape.x + shape.width)
        {
          if (intersection.y == shape.y)
            return 12;
          if (intersection.y == shape.y + shape.height)
            return 16;
        }
        sbyte pointBelongsSide = BoxInfo.getSidePointBelongs(shape, intersection);
        if (pointBelongsSide != 77)
          return pointBelongsSide;
        sbyte pointBelongsSide2 = BoxInfo.getSidePointBelongs(shape, intersection, 4);
        return pointBelongsSide2 == 77 ? (sbyte) 18 : pointBelongsSide2;
      }

      public virtual sbyte getStartAttachSide()
      {
        return this.startAttachSide_;
      }

      public virtual sbyte getEndAttachSide()
      {
        return this.endAttachSide_;
      }

      public virtual Rectangle getStartBox()
      {
        return this.startBox_;
      }

      public virtual Rectangle getEndBox()
      {
        return this.endBox_;
      }

      /// <summary>
      /// Valid only when both boxes are set. The guide line and attach sides are not checked.
      /// </summary>
      public virtual bool isValid()
      {
        int num;
        if (this.startBox_ != null)
          num = this.endBox_ == null ? 0 : 1;
        else
          num = 0;
        return num != 0;
      }

      public override string ToString()
      {
        ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
        // The StringBuffer is borrowed from the pool and handed back only after its text has been
        // copied into str.
        StringBuffer stringBuffer = (StringBuffer) objectManager.getObject(Class.FromType(typeof (StringBuffer)));
        stringBuffer.append("\n\tstart box: ").append(this.startBox_);
        stringBuffer.append("\n\tend box: ").append(this.endBox_);
        stringBuffer.append("\n\tattach sides (start, end): ").append(BoxInfo.getSideName(this.startAttachSide_));
        stringBuffer.append(",  ").append(BoxInfo.getSideName(this.endAttachSide_));
        stringBuffer.append("\n\tguideLine: ").append(this.initialGuideLine_).append("\n");
        string str = stringBuffer.ToString();
        objectManager.addObject(stringBuffer);
        return str;
      }

      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
      public virtual object MemberwiseClone()
      {
        ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }

      [JavaFlags(32)]
      public class LineDetailsGuardian : ObjectManager.Guardian
      {
        /// <summary>
        /// Drops references to the boxes and guide line and puts 77 back into both attach sides, so
        /// a reused instance carries nothing over from its last edge.
        /// </summary>
        public virtual void clear(object o)
        {
          SimpleOrthogonalAttacher.LineDetails lineDetails = (SimpleOrthogonalAttacher.LineDetails) o;
          lineDetails.startBox_ = null;
          lineDetails.endBox_ = null;
          lineDetails.initialGuideLine_ = null;
          lineDetails.startAttachSide_ = 77;
          lineDetails.endAttachSide_ = 77;
        }

        public virtual object create()
        {
          // Supplies fresh instances to the ObjectManager pool.
          return new SimpleOrthogonalAttacher.LineDetails();
        }

        public LineDetailsGuardian()
        {
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
          ObjectImpl.clone(this);
          return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
          return ObjectImpl.jloToString(this);
        }
      }
	}
  }
}
