namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using System.Drawing;
  using System.Windows.Forms;
  using Elrevia.Together.DrawingSurface;
  using Elrevia.Together.DrawingSurface.Shapes.Link;
  using Elrevia.Together.DrawingSurface.Tools;
  using Elrevia.Together.OpenAPI3.Model.Elements;

  /// <summary>
  /// Drags the source or destination end of a link onto another node; the model's link then
  /// connects that node, when it accepts it. Data: the end's handle and the link.
  /// </summary>
  public class BaseRouteLinkTool : BaseTool {
    protected IDiagramLink link;
    protected bool source;
    private Point fixedPoint;
    private Point lastPoint;
    private bool lineDrawn;
    private IDiagramElement node;

    public override void setData(params object[] data) {
      IHandle handle = data[0] as IHandle;
      link = data[1] as IDiagramLink;
      source = handle != null && "Route_Link_Source" == handle.Type;
    }

    protected IDiagramDrawing Diagram {
      get { return (DrawingView as IDiagramView).Diagram; }
    }

    public override void MouseDown(MouseEventArgs evt) {
      base.MouseDown(evt);
      Point[] points = link.LinkShape.getPointArray();
      // the line is drawn from the point next to the dragged end
      fixedPoint = source ? points[1] : points[points.Length - 2];
    }

    public override void MouseDrag(MouseEventArgs evt) {
      eraseLine();
      lastPoint = new Point(evt.X, evt.Y);
      DrawingView.getViewGraphics().DrawXORLine(Pens.Black, fixedPoint, lastPoint);
      lineDrawn = true;
      IDiagramElement found = findNode(evt.X, evt.Y);
      HighlightUtil.highlightNode(DrawingView as IDiagramView, found, node);
      node = found;
    }

    public override void MouseUp(MouseEventArgs evt) {
      base.MouseUp(evt);
      deactivate();
      IDiagramElement target = findNode(evt.X, evt.Y);
      Link model = link.ElementEntity as Link;
      if (target == null || model == null) {
        return;
      }
      Entity src = source ? target.ElementEntity : link.Source.ElementEntity;
      Entity dst = source ? link.Destination.ElementEntity : target.ElementEntity;
      try {
        if (model.canSetParticipants(src, dst)) {
          model.setParticipants(src, dst);
        }
      } catch (VetoException) {
      }
    }

    public override void deactivate() {
      eraseLine();
      HighlightUtil.removeHighlidht(DrawingView as IDiagramView, node);
      node = null;
      base.deactivate();
    }

    private IDiagramElement findNode(int x, int y) {
      IDiagramElement found = Diagram.findElement(Diagram.RootDiagramNode, x, y);
      return found is IDiagramNode && found != Diagram.RootDiagramNode && found.ElementEntity != null && canRouteLink(found) ? found : null;
    }

    /// <summary>Whether the dragged end may go to this node (086's association class connector
    /// route tool lets it go nowhere).</summary>
    protected virtual bool canRouteLink(IDiagramElement node) {
      return true;
    }

    private void eraseLine() {
      if (lineDrawn) {
        DrawingView.getViewGraphics().DrawXORLine(Pens.Black, fixedPoint, lastPoint);
        lineDrawn = false;
      }
    }
  }
}
