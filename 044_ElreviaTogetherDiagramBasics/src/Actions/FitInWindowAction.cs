/*
 * Fits the active diagram view to its window, and is offered only when the subject is a reference
 * collection.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// Fit in window of the current <c>DiagramView</c>.
  /// </summary>
  internal class FitInWindowAction : BaseDiagramAction
  {
    /// <summary>
    /// 
    /// </summary>
    public FitInWindowAction(ActionInitializer initializer)
      : base(initializer)
    {
    }

    #region Implementation
    public override bool IsApplicable(IActionContext objContext)
    {
      bool applicable = false;

      if (base.IsApplicable(objContext))
      {
        applicable = objContext.Subject is ReferenceCollection;
      }

      return applicable;
    }

    /// <summary>
    /// The fitting happens here in PostApply, and only when a diagram view is active. Apply is left
    /// to the base class.
    /// </summary>
    public override void PostApply(IActionContext context)
    {
      IDiagramView diagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
      if (diagramView != null)
      {
        diagramView.fitInWindow();
      }
    }
    #endregion
  }
}
