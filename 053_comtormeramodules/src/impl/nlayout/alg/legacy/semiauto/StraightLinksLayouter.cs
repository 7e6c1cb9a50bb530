/*
 * Lays out links as straight lines. Injections are assigned in strong mode and applied. If
 * removeCycles then reports a change, the assignment is redone in weak mode. Finally the lines are
 * registered and the edges are passed to Straightener, which replaces runs of bends with direct
 * shortcuts. Self-loops with a dragged point are handed to an inner orthogonal layouter that
 * shares the same optioner and lines manager.
 */
using com.ms.vjsharp.cor;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
using java.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto
{
  [JavaFlags(48)]
  public sealed class StraightLinksLayouter : LinksLayouter
  {
    private Straightener straightener;
    private OrthogonalLinksLayouter orthogonalLayouter;

    public StraightLinksLayouter(Optioner optioner, LinesManager linesManager, bool transponate)
      : base(optioner, linesManager, transponate)
    {
      this.straightener = new Straightener(((LinksLayouter)this).myOptioner, ((LinksLayouter)this).myLinesManager);
      // Self-loops cannot be drawn as one straight line, so their dragged-point layout goes
      // through this orthogonal layouter.
      this.orthogonalLayouter = new OrthogonalLinksLayouter(((LinksLayouter)this).myOptioner, ((LinksLayouter)this).myLinesManager, transponate);
    }

    public override void doLayout(Vertex[] vertices, Edge[] edges)
    {
      this.myVertices = vertices;
      this.myEdges = edges;
      this.removeCycles();
      this.myInjectionsAssigner.start(this.myVertices, this.myEdges);
      this.myInjectionsAssigner.setStrongMode();
      this.myInjectionsAssigner.assignInjections();
      this.makeInjections();
      // removeCycles returns true when it changed something. Only then is the weaker injection
      // pass repeated.
      if (this.removeCycles())
      {
        this.myInjectionsAssigner.setWeakMode();
        this.myInjectionsAssigner.assignInjections();
        this.makeInjections();
      }
      this.removeCycles();
      this.addToLinesManager();
      this.straightener.straighten(this.myEdges);
    }

    public override void layoutEdgeWithSelectedPoint(Edge edge, Vertex[] vertices, Edge[] edges)
    {
      this.myVertices = vertices;
      this.myEdges = edges;
      if (edge.vertex1 == edge.vertex2)
      {
        this.orthogonalLayouter.layoutEdgeWithSelectedPoint(edge, this.myVertices, this.myEdges);
      }
      else
      {
        this.myInjectionsAssigner.start(this.myVertices, this.myEdges);
        Point selectedPoint = (Point)edge.getSelectedPoint();
        int pointCount = edge.getPointCount();
        int index = 0;
        while (index < pointCount && edge.getPointAt(index) != selectedPoint)
          ++index;
        if (index == pointCount)
          throw new RuntimeException("SSTLL001");
        // Dragging the point next to an end marks that end as changed, so the injection assignment
        // can move it.
        if (index == 1)
          edge.srcChange = true;
        if (index == pointCount - 2)
          edge.dstChange = true;
        this.myInjectionsAssigner.setStrongMode();
        this.myInjectionsAssigner.assignInjections();
        this.makeInjections(edge);
        if (!this.removeCycles())
          return;
        this.myInjectionsAssigner.setWeakMode();
        this.myInjectionsAssigner.assignInjections();
        this.makeInjections(edge);
      }
    }

    /// <summary>
    /// Only the first and last points are replaced by the injection points. Interior bends are
    /// kept, and an empty route receives just the two ends.
    /// </summary>
    public override void changeInjections(Edge e)
    {
      int pointCount = e.getPointCount();
      Point point1;
      if (e.srcInject != -1)
        point1 = e.getSrcInjectionPoint();
      else
        point1 = e.getPointAt(0);
      Point point2;
      if (e.dstInject != -1)
        point2 = e.getDstInjectionPoint();
      else
        point2 = e.getPointAt(pointCount - 1);
      if (pointCount == 0)
      {
        e.addPoint(point1);
        e.addPoint(point2);
      }
      else
      {
        e.setPointAt(0, point1);
        e.setPointAt(pointCount - 1, point2);
      }
    }
  }
}
