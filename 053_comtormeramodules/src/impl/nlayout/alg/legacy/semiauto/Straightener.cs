/*
 * Straightens selected edges that have more than two points, no selected point and distinct end
 * vertices. It replaces a run of consecutive segments with one shortcut line, trying the longest
 * runs first. A shortcut is accepted only when the lines manager accepts it and it crosses no more
 * lines than the segments it replaces. The whole pass repeats until it changes nothing, and then
 * the cross permitter and flags are reset.
 */
using com.ms.vjsharp.cor;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
using java.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy.semiauto
{
  [JavaFlags(48)]
  public sealed class Straightener
  {
    private Optioner optioner;
    private LinesManager linesManager;
    private Geometer geometer;
    private Edge[] edges;
    private CountCrossPermitter crossPermitter;
    /// <summary>
    /// Both lines are reused as scratch objects on each attempt, so no Line is allocated per try.
    /// </summary>
    private Line shortcutLine;
    private Line segmentLine;

    public Straightener(Optioner optioner, LinesManager linesManager)
    {
      this.edges = (Edge[])null;
      this.crossPermitter = new CountCrossPermitter();
      this.shortcutLine = new Line(0, 0, 0, 0, (object)null);
      this.segmentLine = new Line(0, 0, 0, 0, (object)null);
      this.optioner = optioner;
      this.linesManager = linesManager;
      this.geometer = new Geometer(this.optioner);
    }

    public void straighten(Edge[] edges)
    {
      this.edges = edges;
      this.linesManager.setCrossPermitter(this.crossPermitter);
      bool flag = true;
      while (flag)
      {
        flag = false;
        for (int index = 0; index < this.edges.Length; ++index)
        {
          Edge edge = this.edges[index];
          if (edge.isSelected() && edge.getPointCount() > 2 && (edge.getSelectedPoint() == null && edge.vertex1 != edge.vertex2))
          {
            int pointCount = edge.getPointCount();
            bool changed = false;
            // The span covers index1 segments and runs from pointCount-1 down to 2, so single
            // segments are never tried. Example with 5 points: 0→4 first, then 0→3 and 1→4, then
            // the spans of two.
            for (int index1 = pointCount - 1; index1 > 1 && !changed; --index1)
            {
              for (int index2 = 0; index2 < pointCount - index1 && !changed; ++index2)
              {
                bool skip = false;
                if (edge.getSelectedPoint() != null)
                {
                  for (int index3 = index2 + 1; index3 < index2 + index1 && !skip; ++index3)
                  {
                    if (edge.getPointAt(index3) == edge.getSelectedPoint())
                      skip = true;
                  }
                }
                if (skip)
                  continue;
                Point pointAt1 = edge.getPointAt(index2);
                Point pointAt2 = edge.getPointAt(index2 + index1);
                this.shortcutLine.set(pointAt1.x, pointAt1.y, pointAt2.x, pointAt2.y, edge);
                for (int index3 = index2 + 1; index3 < index2 + index1 && !skip; ++index3)
                {
                  Point p = edge.getPointAt(index3);
                  // If mayCombine reports any interior point against the shortcut, this span is
                  // skipped.
                  if (this.geometer.mayCombine(p, this.shortcutLine))
                    skip = true;
                }
                if (skip)
                  continue;
                this.crossPermitter.maxCrossings = int.MaxValue;
                this.crossPermitter.crossCounter = 0;
                // This first check records the shortcut's crossing count. The existing segments
                // are then checked under flags 3855, and their combined count is compared against
                // it. An existing segment that fails the check throws.
                if (this.linesManager.isCorrect(this.shortcutLine))
                {
                  int crossCounter = this.crossPermitter.crossCounter;
                  this.crossPermitter.maxCrossings = int.MaxValue;
                  this.crossPermitter.crossCounter = 0;
                  this.linesManager.assignFlags(3855);
                  for (int index3 = index2; index3 < index2 + index1; ++index3)
                  {
                    Point pointAt3 = edge.getPointAt(index3);
                    Point pointAt4 = edge.getPointAt(index3 + 1);
                    Line line = new Line(pointAt3.x, pointAt3.y, pointAt4.x, pointAt4.y, edge);
                    if (!this.linesManager.isCorrect(line))
                      throw new RuntimeException("SSTRT001");
                  }
                  this.linesManager.assignFlags(0);
                  // A tie is settled in favour of the shortcut, because fewer points result.
                  if (crossCounter <= this.crossPermitter.crossCounter)
                  {
                    for (int index3 = index2; index3 < index2 + index1; ++index3)
                    {
                      Point pointAt3 = edge.getPointAt(index3);
                      Point pointAt4 = edge.getPointAt(index3 + 1);
                      this.segmentLine.set(pointAt3.x, pointAt3.y, pointAt4.x, pointAt4.y, edge);
                      this.linesManager.remove(this.segmentLine);
                      if (index3 != index2)
                        this.linesManager.remove(pointAt3);
                    }
                    // Each deletion shifts the next interior point into slot index2+1, so index1-1
                    // deletions there remove exactly the interior points. Example: span 3 from
                    // index 0 removes points 1 and 2.
                    for (int index3 = 1; index3 < index1; ++index3)
                      edge.deletePointAt(index2 + 1);
                    // A clone is added because shortcutLine is reused for the next attempt.
                    this.linesManager.add((Line)((Element)this.shortcutLine).MemberwiseClone());
                    flag = true;
                    // The same edge is processed again, since its point count has changed.
                    --index;
                    changed = true;
                  }
                }
              }
            }
          }
        }
      }
      this.linesManager.setCrossPermitter(null);
      this.linesManager.assignFlags(0);
    }
  }
}
