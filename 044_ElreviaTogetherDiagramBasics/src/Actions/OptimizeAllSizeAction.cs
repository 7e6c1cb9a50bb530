/*
 * Resizes every shape on the active diagram through optimizeAllShapeSizes, with a wait cursor on
 * the active view during the call. The action applies only when the base applicability check
 * passes and the subject is a ReferenceCollection. Exceptions are traced to the global log under
 * DiagramBasics and are not rethrown.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal class OptimizeAllSizeAction : BaseDiagramAction
    {
        public OptimizeAllSizeAction( AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }
        
        public override bool IsApplicable( IActionContext objContext )
        {
            bool applicable = false;
            if ( base.IsApplicable( objContext ) )
            {
                // The subject must be the diagram itself as a ReferenceCollection, not an element
                // on it.
                applicable = objContext.Subject is ReferenceCollection;
            }
            return applicable;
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
                    // DoEvents processes the pending window messages before the resize starts.
                    Application.DoEvents();
                    IDiagramView currentDiagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
                    if ( currentDiagramView != null )
                    {
                        currentDiagramView.Cursor = Cursors.WaitCursor;
                    }
                    // This works on the drawing's whole shape set; the context subject is not
                    // consulted.
                    diagram.optimizeAllShapeSizes();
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
