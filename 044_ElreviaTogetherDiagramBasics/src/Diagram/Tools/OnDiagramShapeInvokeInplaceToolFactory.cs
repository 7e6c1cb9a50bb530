namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  /// <summary>
  /// Creates the in-place tool for the shape of a diagram (an element of Category_Diagram) on
  /// another diagram: its one text is the diagram's name, which is edited wherever the shape was
  /// clicked.
  /// </summary>
  public class OnDiagramShapeInvokeInplaceToolFactory : IToolFactory {
    internal OnDiagramShapeInvokeInplaceToolFactory() {
    }

    public ITool createTool() {
      return new OnDiagramShapeInvokeInplaceTool();
    }

    private class OnDiagramShapeInvokeInplaceTool : DefaultInvokeInplaceToolFactory.InvokeInplaceTool {
      protected override bool invoke() {
        return DiagramDrawingManagerAccess.Manager.InplaceEditorManager.ShowInplaceEditor(element.ElementReference);
      }
    }
  }
}
