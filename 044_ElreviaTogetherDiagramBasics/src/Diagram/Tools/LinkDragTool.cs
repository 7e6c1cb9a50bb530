namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using System.Drawing;
  using Elrevia.Together.DrawingSurface;
  using Elrevia.Together.DrawingSurface.Shapes.Link;

  /// <summary>
  /// Moves the bend points of a link: by a bend point's handle that point alone, else (no handle)
  /// every bend point; the ends stay on their nodes. Data: the handle (or null) and the link.
  /// </summary>
  public class LinkDragTool : BaseDragTool {
    protected IDiagramLink link;
    protected int index = -1;
    private Point[] outline;

    public override void setData(params object[] data) {
      LazyLinkHandle handle = data[0] as LazyLinkHandle;
      index = handle != null ? handle.getIndex() : -1;
      link = data[1] as IDiagramLink;
    }

    private Point[] movedPoints(Point delta) {
      Point[] points = link.LinkShape.getPointArray();
      for (int i = 1; i < points.Length - 1; i++) {
        if (index < 0 || index == i) {
          points[i].Offset(delta.X, delta.Y);
        }
      }
      return points;
    }

    protected override void moveElements(params object[] data) {
      link.LinkShape.setPoints(movedPoints((Point)data[0]));
    }

    protected override void drawOutlines(Point delta) {
      outline = movedPoints(delta);
      drawLines(outline);
    }

    protected override void clearOutlines() {
      if (outline != null) {
        drawLines(outline);
        outline = null;
      }
    }

    private void drawLines(Point[] points) {
      for (int i = 1; i < points.Length; i++) {
        DrawingView.getViewGraphics().DrawXORLine(MovedPen, points[i - 1], points[i]);
      }
    }
  }
}
