/*
 * Finds where an edge's geometry meets a point or another edge segment, and rebuilds one end of an
 * edge's body. getClosestPointOnEdge runs the shared ClosestPointActor over the edge's segments,
 * and the actor measures each line through calculateClosestPoint. getEdgeSegmentIntersectionUtil
 * tries a crossing first and falls back to getOverlap, which relies on normalizeDirection.
 * updateOneEndQuietly gets a new end route from createEndBody, which lays a temporary dummy edge
 * in the graph. Geometry helpers are borrowed from the object manager and handed back after use.
 */
using System;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.identification;
using com.tormera.modules.nlayout.util;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;

namespace com.tormera.modules.impl.nlayout.graph.edge
{
public abstract class EdgeRepresentationAuxiliaryUtils {
 /// <summary>
 /// One actor instance shared by every call of getClosestPointOnEdge, so its state is reset by init
 /// on each call.
 /// </summary>
 private static EdgeSegmentActor closestPointActor;


 public static Point getClosestPointOnEdge(Edge insectedEdge,Point guide)
 {
  if (insectedEdge == null || insectedEdge.getBody().isEmpty())
  {
   return null;
  }
  EdgeSegmentActor actor = closestPointActor;
  // The order guide, edge must match the indices that ClosestPointActor.init reads.
  object[] initObjects = new object[] { guide, insectedEdge };
  actor.init(initObjects);
  EdgeSegmentActor.getProcessor().process(closestPointActor,insectedEdge.getBody().segments(true));
  return (Point)closestPointActor.getResult();
 }


 /// <summary>
 /// Borrows a PlaneSegment, spans it from the line's out point to its in point, writes the nearest
 /// point into storage and returns the distance before handing the segment back.
 /// </summary>
 private static double calculateClosestPoint(Point guide,EdgeSegmentLine line,Point storage)
 {
  ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
  PlaneSegment segment = (PlaneSegment)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneSegment)));
  segment.setBoundPoints(line.getOutPoint(),line.getInPoint());
  double distance = segment.calculateClosestPointOnSegment(guide,storage);
  objectManager.addObject(segment);
  return distance;
 }


 /// <summary>
 /// The indices are the two lines' positions in the edge body.
 /// </summary>
 public static Point getEdgeSegmentIntersectionUtil(EdgeSegmentLine first,EdgeSegmentLine second,int firstIndex,int secondIndex)
 {
  if (first == null || !first.isValid() || second == null || !second.isValid())
  {
   return null;
  }
  ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
  PlaneSegment firstSegment = (PlaneSegment)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneSegment)));
  PlaneSegment secondSegment = (PlaneSegment)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneSegment)));
  firstSegment.setBoundPoints(first.getOutPoint(),first.getInPoint());
  secondSegment.setBoundPoints(second.getOutPoint(),second.getInPoint());
  // For example, indices 3 and 4 share an end, so the crossing test is skipped for them; 3 and 6
  // take it.
  bool notAdjacent =  System.Math.Abs(firstIndex - secondIndex) > 1;
  Point intersection;
  if (notAdjacent)
  {
   intersection = PlaneSegment.getIntersection(firstSegment,secondSegment);
   if ((object)intersection != null)
   {
    return intersection;
   }
  }
  // The bounds are set again so the overlap test starts from each line's own out-to-in order.
  firstSegment.setBoundPoints(first.getOutPoint(),first.getInPoint());
  secondSegment.setBoundPoints(second.getOutPoint(),second.getInPoint());
  PlaneSegment storage = (PlaneSegment)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneSegment)));
  PlaneSegment overlap = getOverlap(firstSegment,secondSegment,storage);
  // && binds tighter than ||, so a degenerate overlap is rejected only for non-adjacent lines;
  // adjacent lines still yield its start point.
  if (overlap == null || overlap.isInane() && notAdjacent)
  {
   return null;
  }
  Point result = overlap.getStartPoint();
  objectManager.addObject(firstSegment);
  objectManager.addObject(secondSegment);
  objectManager.addObject(storage);
  return result;
 }

 /// <summary>
 /// Only collinear segments can overlap, and both inputs are reordered in place by
 /// normalizeDirection. For example, vertical spans y 0..10 and 5..20 give start 5 and end 10,
 /// while 0..3 and 5..20 give end 3 &lt; start 5 and so null.
 /// </summary>
 private static PlaneSegment getOverlap(PlaneSegment first,PlaneSegment second,PlaneSegment storage)
 {
  if (first == null || !first.isValid() || second == null || !second.isValid())
  {
   return null;
  }
  ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
  PlaneLine firstLine = (PlaneLine)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)));
  firstLine.setGeneratrixPoints(first.getStartPoint(),first.getEndPoint());
  PlaneLine secondLine = (PlaneLine)objectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)));
  secondLine.setGeneratrixPoints(second.getStartPoint(),second.getEndPoint());
  try
  {
   if (!firstLine.Equals(secondLine))
   {
    return null;
   }
   Point start;
   Point end;
   if (firstLine.isVertical())
   {
    normalizeDirection(first,false);
    normalizeDirection(second,false);
    start = first.getStartPoint().y <= second.getStartPoint().y ? second.getStartPoint() : first.getStartPoint();
    end = first.getEndPoint().y >= second.getEndPoint().y ? second.getEndPoint() : first.getEndPoint();
    if (end.y < start.y)
    {
     return null;
    }
   }
   else
   {
    normalizeDirection(first,true);
    normalizeDirection(second,true);
    start = first.getStartPoint().x <= second.getStartPoint().x ? second.getStartPoint() : first.getStartPoint();
    end = first.getEndPoint().x >= second.getEndPoint().x ? second.getEndPoint() : first.getEndPoint();
    if (end.x < start.x)
    {
     return null;
    }
   }
   // Copies of the points go into storage so that it shares no Point with the inputs.
   if (storage == null)
   {
    storage = new PlaneSegment(new Point(start),new Point(end));
   }
   else
   {
    storage.setBoundPoints(new Point(start),new Point(end));
   }
   return storage;
  }
  finally
  {
   // The borrowed lines go back in every case, including the early null returns.
   objectManager.addObject(firstLine);
   objectManager.addObject(secondLine);
  }
 }

 /// <summary>
 /// Swaps the ends so the start has the smaller x (horizontal) or y (vertical) coordinate.
 /// </summary>
 private static void normalizeDirection(PlaneSegment segment,bool horizontal)
 {
  Point start = segment.getStartPoint();
  Point end = segment.getEndPoint();
  if (horizontal && start.x > end.x || !horizontal && start.y > end.y)
  {
   segment.setBoundPoints(end,start);
  }
 }


 /// <summary>
 /// Rebuilds the start or end route of the edge while keeping its other core segments.
 /// </summary>
 public static void updateOneEndQuietly(Edge edge,bool startUpdateIsRequired)
 {
  if (edge == null)
  {
   return;
  }
  SimpleEdgeBody body = edge.getBody();
  // Unless constraint 64 is set, an edge with more than one core segment loses its outer core
  // segment at that end first.
  if (!edge.getDescriptor().getConstraints().getBoolConstraint(64) && body.getCoreSegmentsAmount() > 1)
  {
   body.removeSegment((EdgeSegment)(!startUpdateIsRequired ? body.getLastCoreSegment() : body.getFirstCoreSegment()));
  }
  EdgeSegmentLine coreSegment;
  if (startUpdateIsRequired)
  {
   coreSegment = body.getFirstCoreSegment();
   coreSegment.setOutPoint((Point)null);
  }
  else
  {
   coreSegment = body.getLastCoreSegment();
   coreSegment.setInPoint((Point)null);
  }
  java.util.List segments = createEndBody(edge,!startUpdateIsRequired ? coreSegment.getOutPoint() : coreSegment.getInPoint(),startUpdateIsRequired).getStructureCopy();
  if (startUpdateIsRequired)
  {
   int index;
   // Inserting at index 0 from the next-to-last element backwards keeps the new segments in their
   // original order ahead of the body.
   for (index = segments.size() - 2; index > -1; index += -1)
   {
    body.addSegment(0,(EdgeSegment)segments.get(index));
   }
   // The last new line is not copied; its out point becomes the core segment's out point, so the
   // joint lies on its route.
   EdgeSegmentLine lastLine = (EdgeSegmentLine)segments.get(segments.size() - 1);
   coreSegment.setOutPoint(lastLine.getOutPoint());
  }
  else
  {
   int index;
   // The first new line is skipped, and its in point joins the core segment instead.
   for (index = 1; index < segments.size(); index++)
   {
    body.addSegment((EdgeSegment)segments.get(index));
   }
   EdgeSegmentLine firstLine = (EdgeSegmentLine)segments.get(0);
   coreSegment.setInPoint(firstLine.getInPoint());
  }
 }


 /// <summary>
 /// Routes a temporary dummy edge between a zero-size anchor at position and the edge's terminal,
 /// oriented like the real edge, and returns its body.
 /// </summary>
 private static SimpleEdgeBody createEndBody(Edge edge,Point position,bool atStart)
 {
  Graph graph = edge.getParentGraph();
  Vertex anchor = new VertexImpl((GraphElementId)null);
  anchor.getDescriptor().setPosition(position);
  anchor.getDescriptor().setSize(0,0);
  anchor.setParent(edge.getParent());
  graph.addDummyVertex(anchor);
  bool endIsVertex = !atStart ? edge.endIsVertex() : edge.startIsVertex();
  Vertex terminal = null;
  Vertex.Constraints savedConstraints = null;
  Point closestPoint;
  if (endIsVertex)
  {
   terminal = (Vertex)(!atStart ? edge.getEnd() : edge.getStart());
   savedConstraints = terminal.getDescriptor().getConstraints();
   // The terminal vertex gets a fresh constraint set that keeps only constraint 8 during routing;
   // its own set is restored afterwards.
   terminal.getDescriptor().setConstraints(new VertexImpl.ConstraintsImpl());
   ((ConstraintSet)terminal.getDescriptor().getConstraints()).setConstraint(8,savedConstraints.getBoolConstraint(8));
  }
  else
  {
   // When the end attaches to another edge, the anchor is projected onto that edge and a zero-size
   // dummy vertex stands in as the terminal.
   closestPoint = getClosestPointOnEdge(!atStart ? (Edge)edge.getEnd() : (Edge)edge.getStart(),anchor.getPositionTo(null));
   terminal = new VertexImpl((GraphElementId)null);
   terminal.getDescriptor().setPosition(closestPoint);
   terminal.getDescriptor().setSize(0,0);
   graph.addDummyVertex(terminal);
  }
  // The dummy edge receives a copy of the real edge's constraints.
  Edge dummyEdge = new EdgeImpl((GraphElementId)null,(GraphElement)(!atStart ? anchor : terminal),(GraphElement)(!atStart ? terminal : anchor),(Edge.Constraints)edge.getDescriptor().getConstraints().getCopy(),(java.util.List)null);
  graph.addDummyEdge(dummyEdge);
  dummyEdge.getBody().calculateDefaultBody();
  if (!endIsVertex)
  {
   graph.deleteStar(terminal.getId(),null);
  }
  else
  {
   // The dummy terminal is deleted when it was created here; a real vertex just gets its saved
   // constraints back.
   terminal.getDescriptor().setConstraints(savedConstraints);
  }
  graph.deleteStar(anchor.getId(),null);
  return dummyEdge.getBody();
 }


 /// <summary>
 /// Returns null unless isVertex is set; a vertex with no area gets a shape built from its position
 /// and size.
 /// </summary>
 public static Shape getVertexBox(GraphElement mayBeVertex,bool isVertex)
 {
  if (!isVertex || mayBeVertex == null)
  {
   return null;
  }
  Vertex.Descriptor descriptor = ((Vertex)mayBeVertex).getDescriptor();
  Shape shape = descriptor.getArea();
  if (shape == null)
  {
   shape = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createShape(new Rectangle(descriptor.getX(),descriptor.getY(),descriptor.getWidth(),descriptor.getHeight()));
  }
  return shape;
 }

 /// <summary>
 /// Tracks the nearest point on an edge's valid line segments to the guide point, keeping it off
 /// the edge's outer quarters.
 /// </summary>
 public class ClosestPointActor : EdgeSegmentActor {
  private Point closestPoint;
  private double minDistance;
  private Point guide;
  private EdgeSegmentLine firstSegment;
  private EdgeSegmentLine lastSegment;


  public override void init(object[] initObjects)
  {
   guide = (Point)initObjects[0];
   Edge edge = (Edge)initObjects[1];
   closestPoint = null;
   // Starts at the largest int value, so the first measured distance replaces it.
   minDistance = 2.147483647E+09;
   firstSegment = edge.getBody().getFirstCoreSegment();
   lastSegment = edge.getBody().getLastCoreSegment();
  }


  public override bool checkCondition(EdgeSegment edgeSegment)
  {
   // Type 5 is EdgeSegmentImpl.LINE, so only complete line segments are measured.
   return edgeSegment != null && edgeSegment.getType() == 5 && edgeSegment.isValid();
  }


  public override void doAction(java.util.Iterator segs,EdgeSegment edgeSegment)
  {
   Point candidate = new Point(0,0);
   double distance = EdgeRepresentationAuxiliaryUtils.calculateClosestPoint(guide,(EdgeSegmentLine)edgeSegment,candidate);
   // Strict less-than means that among equal distances the earliest segment wins.
   if (distance < minDistance)
   {
    minDistance = distance;
    closestPoint = candidate;
   }
   keepAwayFromEnds(edgeSegment);
  }


  public override object getResult()
  {
   return closestPoint;
  }

  /// <summary>
  /// On the first core segment, for example one 40 long, a nearest point 6 from its out point is
  /// under the limit of 10 and is moved to the quarter point; the last segment is handled the same
  /// way at the 0.75 point near its in point.
  /// </summary>
  private void keepAwayFromEnds(EdgeSegment segment)
  {
   if (segment.Equals(firstSegment))
   {
    double distance = GraphicalUtil.distance(firstSegment.getOutPoint(),closestPoint);
    double limit = GraphicalUtil.distance(firstSegment.getOutPoint(),firstSegment.getInPoint()) * 0.25;
    if (distance < limit)
    {
     closestPoint = GraphicalUtil.inPoint(firstSegment.getOutPoint(),firstSegment.getInPoint(),0.25,null);
     minDistance = GraphicalUtil.distance(guide,closestPoint);
    }
   }
   if (segment.Equals(lastSegment))
   {
    double distance = GraphicalUtil.distance(lastSegment.getInPoint(),closestPoint);
    double limit = GraphicalUtil.distance(lastSegment.getOutPoint(),lastSegment.getInPoint()) * 0.25;
    if (distance < limit)
    {
     closestPoint = GraphicalUtil.inPoint(lastSegment.getOutPoint(),lastSegment.getInPoint(),0.75,null);
     minDistance = GraphicalUtil.distance(guide,closestPoint);
    }
   }
  }
 }

}
}
