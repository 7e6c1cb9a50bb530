/*
 * Builds and holds a record of how one edge meets one side of a vertex's box: the attach
 * coordinate along that side, the matching coordinate of the next point on the edge (the guide
 * point), the slope between the two points, and a guide case taken from the sign of a distance to
 * the side segment. The static factory returns null unless the edge's end at that vertex lies
 * exactly on the given side. Otherwise it borrows an instance from the ObjectManager pool,
 * recording the borrow in borrowedObjects, and fills it through the private setters. clear()
 * resets the record for reuse.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.util;
using java.awt;
using java.lang;
using java.util;
using List = java.util.List;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
  [JavaFlags(32)]
  public class IncidentEdgeInfo
  {
    private Edge edge_;
    private GraphElementId incidencedVertexId_;
    private int attachPoint_;
    private int guidePoint_;
    private double tg_;
    private sbyte edgeCase_;

    public IncidentEdgeInfo()
    {
    }

    public static IncidentEdgeInfo createInfoIfAttachIsValid(Edge edge, GraphElementId mainVertexId, Rectangle mainVertexShape, sbyte mainAttachSide, LineSegment mainAttachSideSegment, ObjectManager objectManager, List borrowedObjects)
    {
      // Null comes back for a null edge, an empty body, a body with no core segments or an invalid
      // end segment, so callers must handle a null result.
      if (edge == null || edge.getBody().isEmpty())
        return null;
      SimpleEdgeBody body = edge.getBody();
      int coreSegmentsAmount = body.getCoreSegmentsAmount();
      if (coreSegmentsAmount < 1)
        return null;
      Point point1;
      Point point2;
      // point1 is always the end at the main vertex and point2 the next point away from it. For
      // the first core segment that is its out point and in point; for the last core segment the
      // order is reversed.
      if (edge.startsWith(mainVertexId))
      {
        EdgeSegmentLine firstCoreSegment = body.getFirstCoreSegment();
        if (!firstCoreSegment.isValid())
          return null;
        point1 = firstCoreSegment.getOutPoint();
        point2 = firstCoreSegment.getInPoint();
      }
      else
      {
        EdgeSegmentLine lastCoreSegment = body.getLastCoreSegment();
        if (!lastCoreSegment.isValid())
          return null;
        point1 = lastCoreSegment.getInPoint();
        point2 = lastCoreSegment.getOutPoint();
      }
      // The tolerance passed is 0, so only a point lying exactly on the side is accepted.
      if (!BoxInfo.pointBelongToSide(mainVertexShape, mainAttachSide, point1, 0))
        return null;
      IncidentEdgeInfo obj = (IncidentEdgeInfo) objectManager.getObject(Class.FromType(typeof (IncidentEdgeInfo)), borrowedObjects);
      obj.setEdge(edge);
      obj.setIncidencedVertexId(mainVertexId);
      // Both the attach point and the guide point keep only the coordinate that varies along the
      // side, so the two values can be compared directly.
      bool sideVariableCoordinate = BoxInfo.getSideVariableCoordinate(mainAttachSide);
      obj.setAttachPoint(BoxInfo.getPointCoordinate(point1, sideVariableCoordinate));
      obj.setTG(SimpleLinearAttacher.getInstance().getTG(point1, point2));
      obj.setGuidePoint(BoxInfo.getPointCoordinate(point2, sideVariableCoordinate));
      // Only the sign of the distance is used: zero gives case 1, negative gives case 0 and
      // positive gives case 2.
      float distance = mainAttachSideSegment.getDistance((float) BoxInfo.getPointCoordinate(point2, BoxInfo.getSideVariableCoordinate(mainAttachSide)));
      if ((double) distance == 0.0)
        obj.setGuideCase((sbyte) 1);
      else if ((double) distance < 0.0)
      {
        obj.setGuideCase((sbyte) 0);
      }
      else
      {
        obj.setGuideCase((sbyte) 2);
      }
      return obj;
    }

    /// <summary>
    /// int.MinValue and negative infinity mark the numeric fields as unset while the object sits in
    /// the pool.
    /// </summary>
    public virtual void clear()
    {
      this.edge_ = (Edge) null;
      this.incidencedVertexId_ = (GraphElementId) null;
      this.guidePoint_ = this.attachPoint_ = int.MinValue;
      this.tg_ = double.NegativeInfinity;
    }

    public virtual Edge getEdge()
    {
      return this.edge_;
    }

    /// <summary>
    /// Edge and vertex id have private setters, so only the factory assigns them.
    /// </summary>
    private void setEdge(Edge newEdge)
    {
      this.edge_ = newEdge;
    }

    private void setIncidencedVertexId(GraphElementId newIncVertexId)
    {
      this.incidencedVertexId_ = newIncVertexId;
    }

    public virtual int getAttachPoint()
    {
      return this.attachPoint_;
    }

    public virtual void setAttachPoint(int attachPoint)
    {
      this.attachPoint_ = attachPoint;
    }

    public virtual int getGuidePoint()
    {
      return this.guidePoint_;
    }

    public virtual void setGuidePoint(int guidePoint)
    {
      this.guidePoint_ = guidePoint;
    }

    public virtual sbyte getGuideCase()
    {
      return this.edgeCase_;
    }

    public virtual void setGuideCase(sbyte guideCase)
    {
      this.edgeCase_ = guideCase;
    }

    public virtual double getTG()
    {
      return this.tg_;
    }

    public virtual void setTG(double tg)
    {
      this.tg_ = tg;
    }

    public override string ToString()
    {
      // Multi-line debug text; the guide case is shown by its name from
      // SimpleLinearAttacher.getEdgeCaseName.
      return new StringBuffer().append("\nincidence info: \n edge = ").append((object) this.edge_).append("\n\t inc vertex id = ").append((object) this.incidencedVertexId_).append("\n\t attach paint = ").append(this.attachPoint_).append("\n\t guide paint = ").append(this.guidePoint_).append("\n\t tg (slope ration) = ").append(this.tg_).append("\n\t edge case = ").append(SimpleLinearAttacher.getEdgeCaseName(this.edgeCase_)).append("\n").ToString();
    }

    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
    public virtual object MemberwiseClone()
    {
      // The copy is shallow: the clone shares the same Edge and GraphElementId objects as the
      // original.
      ObjectImpl.clone((object) this);
      return base.MemberwiseClone();
    }
  }
}
