/*
 * Routes selected edges as orthogonal polylines. doLayout runs a fixed pipeline: it drops bend
 * points that sit on a straight run, redirects edges that share a group at a target vertex to one
 * dummy vertex per group, assigns injection sides and rebuilds the edge ends, then restores the
 * real arrays and appends each dummy route onto its real edges. The four private fields carry
 * state from groupEdges to ungroupEdges, so ungroupEdges must run later in the same doLayout call.
 * layoutEdgeWithSelectedPoint handles one edge whose bend point was dragged: it aligns the
 * neighbouring points around that point and then fixes the end segments.
 */
using com.ms.vjsharp.cor;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
using java.lang;
using java.util;

namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto
{
  [JavaFlags(48)]
  public sealed class OrthogonalLinksLayouter : LinksLayouter
  {
    /// <summary>
    /// Holds one dummy vertex for each replaced group, filled by replaceGroupWithDummy.
    /// ungroupEdges treats an empty list as "no grouping happened" and does nothing.
    /// </summary>
    private Vector dummyVertices;
    private Vector dummyEdges;
    /// <summary>
    /// These are the vertex and edge arrays as they were before the dummies were appended.
    /// ungroupEdges puts them back.
    /// </summary>
    private Vertex[] originalVertices;
    private Edge[] originalEdges;

    public OrthogonalLinksLayouter(Optioner optioner, LinesManager linesManager, bool transponate)
      : base(optioner, linesManager, transponate)
    {
      this.dummyVertices = new Vector();
      this.dummyEdges = new Vector();

      this.originalVertices = (Vertex[])null;
      this.originalEdges = (Edge[])null;
    }

    public override void doLayout(Vertex[] vertices, Edge[] edges)
    {
      OrthogonalLinksLayouter linksLayouter = this;
      this.myVertices = vertices;
      this.myEdges = edges;
      // Points that sit in the middle of a straight run are removed first. Later steps read the
      // first two and last two points of a route, and they need to see real corners there.
      linksLayouter.removeStraightPoints();
      // Grouping can replace myVertices and myEdges with longer arrays that include the dummies.
      // The injections assigner is started only after this, so it works on the extended arrays.
      linksLayouter.groupEdges();
      this.myInjectionsAssigner.start(this.myVertices, this.myEdges);
      for (int index = 0; index < this.myEdges.Length; ++index)
      {
        Edge myEdge = this.myEdges[index];
        if (myEdge.isSelected())
        {
          // The direction of each end segment is recorded into srcWas and dstWas before
          // trimChangedEnds deletes any end points.
          linksLayouter.rememberEndDirection(myEdge, true);
          linksLayouter.rememberEndDirection(myEdge, false);
        }
      }
      linksLayouter.trimChangedEnds();
      this.myInjectionsAssigner.setStrongMode();
      this.myInjectionsAssigner.assignInjections();
      this.makeInjections();
      // Ungrouping runs after makeInjections, so the routes already built for the dummy edges can
      // be copied onto the real edges.
      linksLayouter.ungroupEdges();
      this.removeCycles();
      // A second pass is needed because appending a dummy route to a real edge can leave collinear
      // points where the two routes meet.
      linksLayouter.removeStraightPoints();
      this.addToLinesManager();
    }

    private void trimChangedEnds()
    {
      OrthogonalLinksLayouter linksLayouter = this;
      for (int index = 0; index < ((LinksLayouter)this).myEdges.Length; ++index)
      {
        Edge myEdge = ((LinksLayouter)this).myEdges[index];
        // Self-loops and Y-links are never trimmed. Only ends flagged srcChange or dstChange are
        // trimmed.
        if (myEdge.isSelected() && myEdge.vertex1 != myEdge.vertex2 && !myEdge.isYLink())
        {
          if (myEdge.srcChange)
            linksLayouter.trimEnd(myEdge, true);
          if (myEdge.dstChange)
            linksLayouter.trimEnd(myEdge, false);
        }
      }
    }

    /// <summary>
    /// Removes the end point at one end for as long as the end vertex reaches past the next point,
    /// measured along the end segment with nRectanglesSpace as margin. The method recurses on the
    /// shortened route. Example at the source end: point1 is (50,100) and point2 is (50,80). Then
    /// num1 = 0 and num2 = 20, so the test is getTop() &lt; 80 + space. With space 10 and top 85
    /// the test is true, so point 0 is deleted and the check repeats.
    /// </summary>
    private void trimEnd(Edge edge, bool source)
    {
      OrthogonalLinksLayouter linksLayouter = this;
      int index = edge.getPointCount();
      if (index <= 2)
      {
        // A route with two or fewer points has no corner left to keep, so it is cleared instead of
        // trimmed.
        edge.resetPoints();
      }
      else
      {
        bool flag = false;
        Point point1 = edge.getPointAt(!source ? index - 1 : 0);
        Point point2 = edge.getPointAt(!source ? index - 2 : 1);
        Vertex vertex = !source ? edge.vertex2 : edge.vertex1;
        int num1 = point1.x - point2.x;
        int num2 = point1.y - point2.y;
        if (num1 == 0)
        {
          if (num2 > 0)
            flag = vertex.getTop() < point2.y + this.myOptioner.nRectanglesSpace;
          else
            flag = vertex.getBottom() > point2.y - this.myOptioner.nRectanglesSpace;
        }
        else if (num2 == 0)
        {
          if (num1 > 0)
            flag = vertex.getLeft() < point2.x + this.myOptioner.nRectanglesSpace;
          else
            flag = vertex.getRight() > point2.x - this.myOptioner.nRectanglesSpace;
        }
        // A diagonal end segment (neither difference is zero) leaves flag false, so the recursion
        // stops there.
        if (!flag)
          return;
        edge.deletePointAt(!source ? index - 1 : 0);
        linksLayouter.trimEnd(edge, source);
      }
    }

    /// <summary>
    /// Each end comes from the injection point when an injection is assigned (code other than -1);
    /// otherwise the existing end point is used. Routes of at most two points are rebuilt from
    /// scratch. Longer routes keep their interior, and adjustInjection only moves their ends.
    /// </summary>
    public override void changeInjections(Edge edge)
    {
      OrthogonalLinksLayouter linksLayouter = this;
      int num1 = edge.getPointCount();
      Point point1;
      if (edge.srcInject != -1)
        point1 = edge.getSrcInjectionPoint();
      else
        point1 = edge.getPointAt(0);
      Point point2;
      if (edge.dstInject != -1)
        point2 = edge.getDstInjectionPoint();
      else
        point2 = edge.getPointAt(num1 - 1);
      // Both ends are read before resetPoints, because resetPoints clears the points they may have
      // come from.
      if (num1 <= 2)
      {
        edge.resetPoints();
        int srcInject = edge.srcInject;
        int dstInject = edge.dstInject;
        int num2;
        // Codes 3 and 4 are the ones alignNeighbour assigns when a point lies above or below the
        // vertex. Here they mean the end segment must be vertical.
        if (srcInject != 3 && srcInject != 4)
          num2 = 0;
        else
          num2 = 1;
        bool flag1 = num2 != 0;
        int num3;
        if (dstInject != 3 && dstInject != 4)
          num3 = 0;
        else
          num3 = 1;
        bool flag2 = num3 != 0;
        if (flag1)
        {
          if (flag2)
          {
            if (point1.x == point2.x)
            {
              edge.addPoint(point1);
              edge.addPoint(point2);
            }
            else
            {
              // When both ends are vertical and the x values differ, the route becomes a Z shape
              // with a horizontal middle at the average y. Example: (10,0) and (30,40) give
              // (10,0), (10,20), (30,20), (30,40).
              int num4 = (point1.y + point2.y) / 2;
              edge.addPoint(point1);
              edge.addPoint(new Point(point1.x, num4, edge));
              edge.addPoint(new Point(point2.x, num4, edge));
              edge.addPoint(point2);
            }
          }
          else
          {
            // A vertical source end with a horizontal target end needs only one corner, at (source
            // x, target y).
            edge.addPoint(point1);
            edge.addPoint(new Point(point1.x, point2.y, edge));
            edge.addPoint(point2);
          }
        }
        else if (!flag2)
        {
          if (point1.y == point2.y)
          {
            edge.addPoint(point1);
            edge.addPoint(point2);
          }
          else
          {
            // When both ends are horizontal, the Z shape is mirrored: the vertical middle sits at
            // the average x.
            int num4 = (point1.x + point2.x) / 2;
            edge.addPoint(point1);
            edge.addPoint(new Point(num4, point1.y, edge));
            edge.addPoint(new Point(num4, point2.y, edge));
            edge.addPoint(point2);
          }
        }
        else
        {
          edge.addPoint(point1);
          edge.addPoint(new Point(point2.x, point1.y, edge));
          edge.addPoint(point2);
        }
      }
      else
      {
        linksLayouter.adjustInjection(edge, true);
        linksLayouter.adjustInjection(edge, false);
      }
    }

    /// <summary>
    /// Moves one end point onto its injection point and then moves the neighbouring corner with it
    /// so the end segment stays axis-parallel. For a vertical end (code 3 or 4) the neighbour takes
    /// the injection x; otherwise it takes the injection y.
    /// </summary>
    private void adjustInjection(Edge edge, bool source)
    {
      int num1 = edge.getPointCount();
      Point injectionPoint = edge.getInjectionPoint(source);
      int num2 = !source ? edge.dstInject : edge.srcInject;
      int num3;
      if (num2 != 3 && num2 != 4)
        num3 = 0;
      else
        num3 = 1;
      bool flag = num3 != 0;
      Point point = edge.getPointAt(!source ? num1 - 2 : 1);
      edge.setPointAt(!source ? num1 - 1 : 0, injectionPoint);
      if (flag)
        point.x = injectionPoint.x;
      else
        point.y = injectionPoint.y;
    }

    private bool removeStraightPoints()
    {
      OrthogonalLinksLayouter linksLayouter = this;
      bool flag = false;
      for (int index = 0; index < ((LinksLayouter)this).myEdges.Length; ++index)
      {
        Edge myEdge = ((LinksLayouter)this).myEdges[index];
        if (myEdge.isSelected() && linksLayouter.removeStraightPoints(((LinksLayouter)this).myEdges[index]))
          flag = true;
      }
      return flag;
    }

    /// <summary>
    /// Deletes an interior point when its neighbours on both sides share its x, or share its y, so
    /// that it sits mid-run. Example: in (0,0), (0,5), (0,9) the middle point goes. The edge's
    /// selected point is never deleted, so a dragged bend survives.
    /// </summary>
    private bool removeStraightPoints(Edge edge)
    {
      bool flag = false;
      for (int index = 1; index < edge.getPointCount() - 1; ++index)
      {
        Point point1 = edge.getPointAt(index);
        if (edge.getSelectedPoint() != point1)
        {
          Point point2 = edge.getPointAt(index - 1);
          Point point3 = edge.getPointAt(index + 1);
          if (point2.x == point1.x)
          {
            if (point1.x != point3.x)
              continue;
          }
          else if (point2.y == point1.y)
          {
            if (point1.y != point3.y)
              continue;
          }
          else
            continue;
          edge.deletePointAt(index);
          // After a deletion the next point has shifted into the current slot, so that slot is
          // checked again.
          --index;
          flag = true;
        }
      }
      return flag;
    }

    /// <summary>
    /// Records 1 when the end segment is vertical (equal x) and 2 otherwise. Edges with fewer than
    /// two points record nothing.
    /// </summary>
    private void rememberEndDirection(Edge edge, bool source)
    {
      int index = edge.getPointCount();
      if (index < 2)
        return;
      Point point1 = edge.getPointAt(!source ? index - 1 : 0);
      Point point2 = edge.getPointAt(!source ? index - 2 : 1);
      int num1 = point1.x != point2.x ? 2 : 1;
      if (source)
        edge.srcWas = num1;
      else
        edge.dstWas = num1;
    }

    /// <summary>
    /// Clears every edge's group, calls Service.createEdgesGroups for each vertex, and then reads
    /// myGroup from the edges. Only groups with at least one selected member are replaced by a
    /// dummy. When no group has a selected member, the method returns with both dummy lists empty,
    /// and ungroupEdges then does nothing.
    /// </summary>
    private void groupEdges()
    {
      OrthogonalLinksLayouter linksLayouter = this;
      for (int index = 0; index < ((LinksLayouter)this).myEdges.Length; ++index)
        ((LinksLayouter)this).myEdges[index].myGroup = (EdgesGroup)null;
      for (int index = 0; index < ((LinksLayouter)this).myVertices.Length; ++index)
      {
        Vertex myVertex = ((LinksLayouter)this).myVertices[index];
        Service.createEdgesGroups(myVertex, -1);
      }
      bool flag = false;
      for (int index1 = 0; index1 < ((LinksLayouter)this).myEdges.Length; ++index1)
      {
        EdgesGroup myGroup = ((LinksLayouter)this).myEdges[index1].myGroup;
        if (myGroup != null)
        {
          Edge[] myEdges = myGroup.myEdges;
          int index2 = 0;
          for (; index2 < myEdges.Length && !myEdges[index2].isSelected(); ++index2)
            ;
          if (index2 != myEdges.Length)
          {
            myGroup.tempFlag = false;
            flag = true;
          }
          else
            myGroup.tempFlag = true;
        }
      }
      // The dummy lists are emptied on every call, so dummies from an earlier layout never carry
      // over.
      this.dummyVertices.removeAllElements();
      this.dummyEdges.removeAllElements();
      if (!flag)
        return;
      for (int index1 = 0; index1 < ((LinksLayouter)this).myEdges.Length; ++index1)
      {
        EdgesGroup myGroup = ((LinksLayouter)this).myEdges[index1].myGroup;
        if (myGroup != null && !myGroup.tempFlag)
        {
          linksLayouter.replaceGroupWithDummy(myGroup);
          // A group is reached once through each of its member edges. Setting tempFlag after the
          // first replacement stops the group from being replaced again.
          myGroup.tempFlag = true;
        }
      }
      linksLayouter.appendDummyVertices();
      linksLayouter.appendDummyEdges();
      linksLayouter.rebuildLinks();
      for (int index = 0; index < ((LinksLayouter)this).myEdges.Length; ++index)
        ((LinksLayouter)this).myEdges[index].myGroup = (EdgesGroup)null;
    }

    /// <summary>
    /// Restores the original arrays. Each edge whose target is a dummy is pointed back at the real
    /// target (tempVertex), and the dummy edge's route is appended to it. The points are appended
    /// as shallow clones, so no Point object is shared between edges. Finally the links are rebuilt
    /// for the restored arrays.
    /// </summary>
    private void ungroupEdges()
    {
      OrthogonalLinksLayouter linksLayouter = this;
      if (this.dummyVertices.size() == 0)
        return;
      ((LinksLayouter)this).myVertices = this.originalVertices;
      ((LinksLayouter)this).myEdges = this.originalEdges;
      for (int index1 = 0; index1 < ((LinksLayouter)this).myEdges.Length; ++index1)
      {
        Edge myEdge = ((LinksLayouter)this).myEdges[index1];
        if (myEdge.vertex2.isDummy)
        {
          Edge tempEdge = myEdge.vertex2.tempEdge;
          myEdge.vertex2 = myEdge.vertex2.tempVertex;
          for (int index2 = 0; index2 < tempEdge.getPointCount(); ++index2)
            myEdge.addPoint((Point)((Element)tempEdge.getPointAt(index2)).MemberwiseClone());
          myEdge.setSelected(true);
        }
      }
      linksLayouter.rebuildLinks();
    }

    /// <summary>
    /// Redirects every member of the group to one new dummy vertex placed on a horizontal line. It
    /// also creates a dummy edge from that vertex to the real target (group.vertex2), and this
    /// dummy edge later supplies the shared tail of the route. The dummy vertex and dummy edge are
    /// then queued for appending.
    /// </summary>
    private void replaceGroupWithDummy(EdgesGroup group)
    {
      Edge[] myEdges = group.myEdges;
      Vertex vertex1 = group.vertex2;
      Vertex vertex2 = new Vertex();
      Edge edge1 = new Edge();
      vertex2.isDummy = true;
      vertex2.tempVertex = vertex1;
      vertex2.tempEdge = edge1;
      vertex2.setX(-536870911);
      vertex2.setWidth(1073741823);
      vertex2.setHeight(0);
      edge1.vertex1 = vertex2;
      edge1.vertex2 = vertex1;
      int num1 = int.MaxValue;
      int num2 = int.MaxValue;
      for (int index = 0; index < myEdges.Length; ++index)
      {
        Edge edge2 = myEdges[index];
        int pointCount = edge2.getPointCount();
        // The y of the dummy line is picked first from the second-to-last point of a selected
        // member whose end vertices are not reshaped. Otherwise it is the candidate y nearest
        // outside the target's top or bottom. Example: top 100, bottom 140, candidates 170 and 60
        // give distances 30 and 40, so 170 wins. A y inside the vertex keeps the distance at
        // int.MaxValue, so it can never win.
        if (pointCount > 2)
        {
          int y = edge2.getPointAt(pointCount - 2).y;
          if (edge2.isSelected() && !edge2.vertex1.isReshaped() && !edge2.vertex2.isReshaped())
          {
            num1 = y;
            break;
          }
          else
          {
            int num3 = int.MaxValue;
            if (y > vertex1.getBottom())
              num3 = y - vertex1.getBottom();
            else if (y < vertex1.getTop())
              num3 = vertex1.getTop() - y;
            if (num3 < num2)
            {
              num2 = num3;
              num1 = y;
            }
          }
        }
      }
      // When no member had more than two points, the line is placed 30 below the target's bottom.
      if (num1 == int.MaxValue)
        num1 = vertex1.getBottom() + 30;
      vertex2.setY(num1);
      int num4 = int.MaxValue;
      for (int index = 0; index < myEdges.Length; ++index)
      {
        Edge edge2 = myEdges[index];
        int pointCount = edge2.getPointCount();
        if (pointCount != 0)
        {
          Point pointAt = edge2.getPointAt(pointCount - 1);
          // The shared x is the x of a member's last point that lies on the target's top or
          // bottom. A selected, non-reshaped member stops the search; otherwise the last such
          // point found is used.
          if (pointAt.y == vertex1.getTop() || pointAt.y == vertex1.getBottom())
          {
            num4 = pointAt.x;
            if (edge2.isSelected() && !edge2.vertex1.isReshaped() && !edge2.vertex2.isReshaped())
              break;
          }
        }
      }
      if (num4 != int.MaxValue)
      {
        Point e1 = new Point(num4, num1, edge1);
        Point e2 = new Point(num4, vertex1.getBottom(), edge1);
        edge1.addPoint(e1);
        edge1.addPoint(e2);
        if (vertex1.isReshaped())
          edge1.setSelected(true);
      }
      else
        edge1.setSelected(true);
      for (int index = 0; index < myEdges.Length; ++index)
      {
        Edge edge2 = myEdges[index];
        if (edge2.isProcessed())
        {
          edge2.removeFromLinesManager(((LinksLayouter)this).myLinesManager);
          edge2.unprocess();
        }
        edge2.vertex2 = (Vertex)vertex2;
        int pointCount = edge2.getPointCount();
        if (pointCount != 0)
        {
          Point pointAt1 = edge2.getPointAt(pointCount - 1);
          Point pointAt2 = edge2.getPointAt(pointCount - 2);
          // The tail of each member is cut so that its route ends on the dummy line. Example: the
          // route (0,0), (0,50), (40,50), (40,100) ends in a vertical segment. Its last two points
          // are deleted, and then the point at index 1 gets y set to the dummy y.
          if (pointAt1.x == pointAt2.x)
          {
            edge2.deletePointAt(pointCount - 1);
            edge2.deletePointAt(pointCount - 2);
            if (pointCount == 3)
              edge2.deletePointAt(0);
            else if (pointCount > 3)
              edge2.getPointAt(pointCount - 3).y = num1;
          }
          else
          {
            edge2.deletePointAt(pointCount - 1);
            if (pointCount == 2)
              edge2.deletePointAt(0);
            else
              edge2.getPointAt(pointCount - 2).y = num1;
          }
          // A member whose route is cut down to nothing is marked selected.
          if (edge2.getPointCount() == 0)
            edge2.setSelected(true);
        }
      }
      this.dummyVertices.addElement((object)vertex2);
      this.dummyEdges.addElement((object)edge1);
    }

    private void appendDummyVertices()
    {
      // The dummies are appended after the originals, so original indices stay valid. The old
      // array is kept for ungroupEdges.
      int length = ((LinksLayouter)this).myVertices.Length + this.dummyVertices.size();
      if (length < 0)
        throw new NegativeArraySizeException();
      Vertex[] verticesArray = new Vertex[length];
      for (int index = 0; index < ((LinksLayouter)this).myVertices.Length; ++index)
        verticesArray[index] = ((LinksLayouter)this).myVertices[index];
      for (int index = 0; index < this.dummyVertices.size(); ++index)
        verticesArray[((LinksLayouter)this).myVertices.Length + index] = (Vertex)this.dummyVertices.elementAt(index);
      this.originalVertices = ((LinksLayouter)this).myVertices;
      ((LinksLayouter)this).myVertices = verticesArray;
    }

    private void appendDummyEdges()
    {
      int length = ((LinksLayouter)this).myEdges.Length + this.dummyEdges.size();
      if (length < 0)
        throw new NegativeArraySizeException();
      Edge[] edgesArray = new Edge[length];
      for (int index = 0; index < ((LinksLayouter)this).myEdges.Length; ++index)
        edgesArray[index] = ((LinksLayouter)this).myEdges[index];
      for (int index = 0; index < this.dummyEdges.size(); ++index)
        edgesArray[((LinksLayouter)this).myEdges.Length + index] = (Edge)this.dummyEdges.elementAt(index);
      this.originalEdges = ((LinksLayouter)this).myEdges;
      ((LinksLayouter)this).myEdges = edgesArray;
    }

    /// <summary>
    /// Rebuilds the adjacency in two passes. The first pass counts links per vertex, counting a
    /// self-loop once. The second pass fills arrays of exactly that size, using Vertex.index as a
    /// write cursor that is reset to 0 here.
    /// </summary>
    private void rebuildLinks()
    {
      OrthogonalLinksLayouter linksLayouter = this;
      for (int index = 0; index < ((LinksLayouter)this).myVertices.Length; ++index)
      {
        Vertex myVertex = ((LinksLayouter)this).myVertices[index];
        myVertex.myNumberOfLinks = 0;
      }
      for (int index = 0; index < ((LinksLayouter)this).myEdges.Length; ++index)
      {
        Edge myEdge = ((LinksLayouter)this).myEdges[index];
        Vertex vertex1 = myEdge.vertex1;
        Vertex vertex2 = myEdge.vertex2;
        vertex1.myNumberOfLinks = vertex1.myNumberOfLinks + 1;
        if (vertex1 != vertex2)
          vertex2.myNumberOfLinks = vertex2.myNumberOfLinks + 1;
      }
      for (int index1 = 0; index1 < ((LinksLayouter)this).myVertices.Length; ++index1)
      {
        Vertex myVertex = ((LinksLayouter)this).myVertices[index1];
        Vertex vertex = myVertex;
        int myNumberOfLinks = myVertex.myNumberOfLinks;
        if (myNumberOfLinks < 0)
          throw new NegativeArraySizeException();
        Link[] linkArray = new Link[myNumberOfLinks];
        vertex.myLinks = linkArray;
        myVertex.index = 0;
      }
      for (int index = 0; index < ((LinksLayouter)this).myEdges.Length; ++index)
      {
        Edge myEdge = ((LinksLayouter)this).myEdges[index];
        Vertex vertex1 = myEdge.vertex1;
        Vertex vertex2 = myEdge.vertex2;
        if (vertex1.myLinks != null)
        {
          Link[] myLinks = vertex1.myLinks;
          int index1 = vertex1.index++;
          // The source side gets a link to the other end with direction 1, or 0 for a self-loop.
          // The target side gets direction -1.
          Link link = new Link((Vertex)vertex2, myEdge, vertex1 != vertex2 ? 1 : 0);
          myLinks[index1] = link;
        }
        if (vertex1 != vertex2 && vertex2.myLinks != null)
        {
          Link[] myLinks = vertex2.myLinks;
          int index1 = vertex2.index++;
          Link link = new Link((Vertex)vertex1, myEdge, -1);
          myLinks[index1] = link;
        }
      }
    }

    /// <summary>
    /// Relayouts one edge around its selected point. The point must be interior; an end point or a
    /// missing point throws. flag1 and flag2 say whether the segment entering and the segment
    /// leaving the selected point must be vertical. Each flag is read from the neighbouring segment
    /// one step further out, or from the injection code when that neighbour is an end.
    /// </summary>
    public override void layoutEdgeWithSelectedPoint(Edge edge, Vertex[] vertices, Edge[] edges)
    {
      OrthogonalLinksLayouter linksLayouter = this;
      this.myVertices = vertices;
      this.myEdges = edges;
      Point selectedPoint = (Point)edge.getSelectedPoint();
      int pointCount = edge.getPointCount();
      int index = 0;
      for (; index < pointCount; ++index)
      {
        if (edge.getPointAt(index) == selectedPoint)
          break;
      }
      if (index == pointCount)
        throw new RuntimeException("SORLL001");
      this.myInjectionsAssigner.start(this.myVertices, this.myEdges);
      this.myInjectionsAssigner.setWeakMode();
      this.myInjectionsAssigner.prepareInjections();
      if (index == 0)
        throw new RuntimeException("SORLL002");
      bool flag1;
      if (index == 1)
      {
        int srcInject = edge.srcInject;
        int num;
        if (srcInject != 3 && srcInject != 4)
          num = 0;
        else
          num = 1;
        flag1 = num != 0;
      }
      else
      {
        Point pointAt1 = edge.getPointAt(index - 1);
        Point pointAt2 = edge.getPointAt(index - 2);
        // The segment before the neighbour is horizontal, so the segment from the neighbour to the
        // selected point has to be vertical.
        flag1 = pointAt1.y == pointAt2.y;
      }
      if (index == pointCount - 1)
        throw new RuntimeException("SORLL003");
      bool flag2;
      if (index == pointCount - 2)
      {
        int dstInject = edge.dstInject;
        int num;
        if (dstInject != 3 && dstInject != 4)
          num = 0;
        else
          num = 1;
        flag2 = num != 0;
      }
      else
      {
        Point pointAt1 = edge.getPointAt(index + 1);
        Point pointAt2 = edge.getPointAt(index + 2);
        flag2 = pointAt1.y == pointAt2.y;
      }
      linksLayouter.alignNeighbour(edge, index, -1, flag1);
      // When both adjacent segments need the same orientation on a non-loop edge, moving the next
      // point cannot fix both. A corner is inserted instead. Example with flag2 true: the corner
      // (next.x, selected.y) gives a horizontal step followed by a vertical one.
      if (flag1 != flag2 || edge.vertex1 == edge.vertex2)
      {
        linksLayouter.alignNeighbour(edge, index, 1, flag2);
      }
      else
      {
        Point pointAt = edge.getPointAt(index + 1);
        Point point;
        if (flag2)
          point = new Point(pointAt.x, selectedPoint.y);
        else
          point = new Point(selectedPoint.x, pointAt.y);
        edge.insertPointAt(index + 1, point);
      }
      this.myInjectionsAssigner.assignInjections(false);
      // The end segments are fixed only when the selected point is next to an end, because only
      // then does an end segment touch it.
      if (edge.getSelectedPoint() == edge.getPointAt(1))
        linksLayouter.fixEndSegment(edge, true, flag1);
      if (edge.getSelectedPoint() == edge.getPointAt(edge.getPointCount() - 2))
        linksLayouter.fixEndSegment(edge, false, flag2);
      this.removeCycles();
    }

    /// <summary>
    /// Aligns the point next to pointIndex in the given direction by copying x (vertical) or y.
    /// When that neighbour is an end point, the method instead chooses the injection side from
    /// where the point lies relative to the end vertex. Example: left 100, right 200, top 50,
    /// bottom 90, point (150,20), vertical. The x is inside and the y is above, so the side becomes
    /// 3 with offset 50.
    /// </summary>
    private void alignNeighbour(Edge edge, int pointIndex, int direction, bool vertical)
    {
      Point point1 = edge.getPointAt(pointIndex);
      int pointCount = edge.getPointCount();
      if (pointIndex != (direction != -1 ? pointCount - 2 : 1))
      {
        Point pointAt = edge.getPointAt(pointIndex + direction);
        if (vertical)
          pointAt.x = point1.x;
        else
          pointAt.y = point1.y;
      }
      else
      {
        Vertex vertex = direction != -1 ? edge.vertex2 : edge.vertex1;
        int left = vertex.getLeft();
        int right = vertex.getRight();
        int top = vertex.getTop();
        int bottom = vertex.getBottom();
        int x = point1.x;
        int y = point1.y;
        int num1 = 0;
        if (x < left)
          num1 = -1;
        else if (x > right)
          num1 = 1;
        int num2 = 0;
        if (y < top)
          num2 = -1;
        else if (y > bottom)
          num2 = 1;
        int num3 = -1;
        // The offset stays -1 unless the point lies within the vertex span along the other axis.
        // In that case it is the distance from the left or top edge.
        int num4 = -1;
        if (vertical)
        {
          if (num1 < 0)
            num3 = 1;
          else if (num1 > 0)
          {
            num3 = 2;
          }
          else
          {
            num3 = num2 >= 0 ? 4 : 3;
            num4 = x - left;
          }
        }
        else if (num2 < 0)
          num3 = 3;
        else if (num2 > 0)
          num3 = 4;
        else
        {
          num3 = num1 >= 0 ? 2 : 1;
          num4 = y - top;
        }
        if (direction == -1)
        {
          edge.srcInject = num3;
          edge.srcOffset = num4;
        }
        else
        {
          edge.dstInject = num3;
          edge.dstOffset = num4;
        }
      }
    }

    /// <summary>
    /// Puts the end point on its injection point. When the injection side's orientation disagrees
    /// with the orientation required toward the selected point, a corner is inserted next to the
    /// end: at index 1 for the source, or just before the last point for the target.
    /// </summary>
    private void fixEndSegment(Edge edge, bool source, bool vertical)
    {
      int num1 = edge.getPointCount();
      Point injectionPoint = edge.getInjectionPoint(source);
      int num2 = !source ? edge.dstInject : edge.srcInject;
      int num3;
      if (num2 != 3 && num2 != 4)
        num3 = 0;
      else
        num3 = 1;
      bool flag = num3 != 0;
      Point pointAt = edge.getPointAt(!source ? num1 - 2 : 1);
      edge.setPointAt(!source ? num1 - 1 : 0, injectionPoint);
      if (flag)
      {
        if (vertical)
          return;
        edge.insertPointAt(!source ? num1 - 1 : 1, new Point(injectionPoint.x, pointAt.y));
      }
      else
      {
        if (!vertical)
          return;
        edge.insertPointAt(!source ? num1 - 1 : 1, new Point(pointAt.x, injectionPoint.y));
      }
    }
  }
}
