/*
 * Selects the diagram elements whose display box lies wholly inside the dragged area, skipping the
 * root node and any element that is hidden or can't be selected. With toggle set, the matches go
 * through addSelection; otherwise they go through setSelection.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using System.Collections;
  using Elrevia.Together.DrawingSurface.Tools;

  /// <summary>
  /// Selects the visible elements of the diagram that lie wholly inside the dragged rectangle.
  /// </summary>
  public class BaseSelectAreaTool : SelectAreaTool {
    protected override void PerformActionOnArea(bool toggle) {
      IDiagramDrawing diagram = (DrawingView as IDiagramView).Diagram;
      ArrayList inside = new ArrayList();
      foreach (IDiagramElement element in diagram.Elements) {
        // Contains needs the whole display box inside the area, so an element the rectangle only
        // crosses is left out.
        if (element != diagram.RootDiagramNode && element.Visible && element.Selectable
            && AbsoluteArea.Contains(element.DisplayBox)) {
          inside.Add(element);
        }
      }
      if (toggle) {
        diagram.DiagramSelection.addSelection(inside);
      } else {
        diagram.DiagramSelection.setSelection(inside);
      }
    }
  }
}
