namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using System.Drawing;
  using System.Windows.Forms;
  using Elrevia.Together.DrawingSurface;
  using Elrevia.Together.DrawingSurface.Tools;

  /// <summary>
  /// Creates the tool that the event handler takes when a selected element is clicked again: it
  /// gets the view, the element and the point released, and opens the in-place editor of the
  /// element's text at that point.
  /// </summary>
  public class DefaultInvokeInplaceToolFactory : IToolFactory {
    internal DefaultInvokeInplaceToolFactory() {
    }

    public ITool createTool() {
      return new InvokeInplaceTool();
    }

    internal class InvokeInplaceTool : BaseTool {
      protected IDiagramView view;
      protected IDiagramElement element;
      protected Point point;

      public override void setData(params object[] data) {
        view = data[0] as IDiagramView;
        element = data[1] as IDiagramElement;
        point = (Point)data[2];
      }

      public override void MouseUp(MouseEventArgs evt) {
        base.MouseUp(evt);
        if (element != null) {
          invoke();
        }
      }

      protected virtual bool invoke() {
        return DiagramDrawingManagerAccess.Manager.InplaceEditorManager.ShowInplaceEditor(view, element, point);
      }
    }
  }
}
