/*
 * Two actions lay out the whole active diagram: FullLayoutAction calls layout(false) and
 * FullLayoutForPrintingAction calls layout(true), and their code is otherwise the same. Both are
 * offered only for a reference collection subject. While layout runs they show a progress
 * indicator labeled with the PI.Layout string and a wait cursor. Any exception is logged to the
 * global log under DiagramBasics instead of being passed on.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using Elrevia.Together.OpenAPI3.Resources;
using System.Windows.Forms;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// 
  /// </summary>
  internal class FullLayoutAction : BaseDiagramAction
  {
    /// <summary>
    /// 
    /// </summary>
    public FullLayoutAction(ActionInitializer initializer)
      : base(initializer)
    {
    }

    #region IAction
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
    /// Does nothing when no diagram is active, and returns false in every case.
    /// </summary>
    public override bool Apply(IActionContext context)
    {
      bool result = false;

      try
      {
        IDiagramDrawing diagramElement = DiagramDrawingManagerAccess.Manager.ActiveDiagram;
        if (null != diagramElement)
        {
          // The progress indicator is started before the layout and stopped after it. The wait
          // cursor is set only when a view is active and is restored under the same condition.
          IIdeProgress progress = IdeCoreAccess.IdeProgressIndicator.Start(false, 1, null, 0, true);
          progress.Label = ResourcesAccess.ResManager.CoreResourceProvider().GetString("PI.Layout");

          IDiagramView diagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
          if (null != diagramView)
          {
            diagramView.Cursor = Cursors.WaitCursor;
          }
          diagramElement.layout(false);
          progress.Stop();
          if (null!=diagramView)
            diagramView.Cursor = Cursors.Default;
        }
      }
      catch (Exception e)
      {
        // The exception is logged and swallowed, so the caller sees only the false result.
        Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.TraceException("DiagramBasics", this, e);
      }

      return result;
    }
    #endregion
  }

  /// <summary>
  /// 
  /// </summary>
  internal class FullLayoutForPrintingAction : BaseDiagramAction
  {
    /// <summary>
    /// 
    /// </summary>
    public FullLayoutForPrintingAction(ActionInitializer initializer)
      : base(initializer)
    {
    }

    #region IAction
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
    /// Same flow as FullLayoutAction.Apply, and it likewise returns false.
    /// </summary>
    public override bool Apply(IActionContext context)
    {
      bool result = false;

      try
      {
        IDiagramDrawing diagramElement = DiagramDrawingManagerAccess.Manager.ActiveDiagram;
        if (null != diagramElement)
        {
          IIdeProgress progress = IdeCoreAccess.IdeProgressIndicator.Start(false, 1, null, 0, true);
          progress.Label = ResourcesAccess.ResManager.CoreResourceProvider().GetString("PI.Layout");

          IDiagramView diagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
          if (null != diagramView)
          {
            diagramView.Cursor = Cursors.WaitCursor;
          }
          // This is the only difference from FullLayoutAction: layout is called with true.
          diagramElement.layout(true);
          progress.Stop();
          if (null != diagramView)
            diagramView.Cursor = Cursors.Default;
        }
      }
      catch (Exception e)
      {
        Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.TraceException("DiagramBasics", this, e);
      }

      return result;
    }
    #endregion
  }
}
