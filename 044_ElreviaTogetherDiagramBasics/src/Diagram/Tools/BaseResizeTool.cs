namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using System.Windows.Forms;
  using Elrevia.Together.DrawingSurface;
  using Elrevia.Together.DrawingSurface.Tools;

  /// <summary>
  /// Resizes a node by one of its resize handles: the handle's own tool draws the outline and
  /// sets the node's bounds, within a diagram batch so that the diagram's document saves them.
  /// Data: the handle and the element.
  /// </summary>
  public class BaseResizeTool : BaseTool {
    protected IHandle handle;
    protected IDiagramElement element;

    public override void setData(params object[] data) {
      handle = data[0] as IHandle;
      element = data[1] as IDiagramElement;
    }

    protected IDiagramDrawing Diagram {
      get { return (DrawingView as IDiagramView).Diagram; }
    }

    public override void MouseDown(MouseEventArgs evt) {
      base.MouseDown(evt);
      handle.Tool.DrawingView = DrawingView;
      handle.Tool.MouseDown(evt);
    }

    public override void MouseDrag(MouseEventArgs evt) {
      handle.Tool.MouseDrag(evt);
    }

    public override void MouseUp(MouseEventArgs evt) {
      base.MouseUp(evt);
      Diagram.execute(new DiagramBatch(resize), evt);
    }

    private void resize(params object[] data) {
      handle.Tool.MouseUp((MouseEventArgs)data[0]);
      element.UserSize = true;
    }

    public override void deactivate() {
      handle.Tool.deactivate();
      base.deactivate();
    }
  }
}
