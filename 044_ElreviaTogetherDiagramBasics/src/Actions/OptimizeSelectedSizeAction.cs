/*
 * Resizes the currently selected shapes of the active diagram through optimizeSelectedShapeSizes,
 * with a wait cursor on the active view while it runs. The action may process several subjects. A
 * subject is accepted only when the active diagram holds a diagram element for its unique-name ID
 * and that element is resizable. Apply ignores the context subjects and works from the diagram's
 * own selection. Exceptions are traced to the global log and swallowed.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    class OptimizeSelectedSizeAction : BaseDiagramAction
    {
        public OptimizeSelectedSizeAction( AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }
        
        public override bool CanProcessSeveralSubjects
        {
            get { return true; }
        }
        public override bool IsApplicable( IActionContext context )
        {
            if (base.IsApplicable(context) )
            {
                IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.ActiveDiagram;
                // The lookup uses the subject's unique-name ID on the active diagram. A subject
                // that is not drawn there yields null and is rejected.
                IDiagramElement de = diagram.getDiagramElement(context.Subject.getUniqueName().getID());
                if ( de != null
                  && ( de.Resizable ))
                {
                    return true;
                }
            }
            return false;
        }

        #region AbstractAction implementation

        public override bool Apply( IActionContext context )
        {
            bool retValue = false;
            try
            {
                IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.ActiveDiagram;
                if ( diagram != null )
                {
                    // DoEvents processes the pending window messages before the resize begins.
                    Application.DoEvents();
                    IDiagramView currentDiagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
                    if ( currentDiagramView != null )
                    {
                        currentDiagramView.Cursor = Cursors.WaitCursor;
                    }
                    // The drawing picks the shapes from its own selection; the context subjects
                    // are not passed in.
                    diagram.optimizeSelectedShapeSizes();
                    if ( currentDiagramView != null )
                    {
                        currentDiagramView.Cursor = Cursors.Default;
                    }
                }
            }
            catch ( System.Exception ex )
            {
                GlobalLog.Instance.TraceException( "DiagramBasics", this, ex );
            }
            return retValue;
        }
       #endregion
    }
}
