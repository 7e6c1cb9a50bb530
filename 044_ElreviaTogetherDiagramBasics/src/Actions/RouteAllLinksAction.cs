/*
 * Reroutes every link on the active diagram by calling routeLinks with null, and shows a wait
 * cursor on the active view for the duration of the call. The action applies only when the base
 * check passes and the subject is a ReferenceCollection. Exceptions are traced to the global log
 * under DiagramBasics and swallowed.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    class RouteAllLinksAction : BaseDiagramAction
    {
        public RouteAllLinksAction( AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }
        
        public override bool IsApplicable( IActionContext objContext )
        {
            bool applicable = false;
            if ( base.IsApplicable( objContext ) )
            {
                applicable = objContext.Subject is Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection;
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
                    // DoEvents processes the pending window messages before routing starts.
                    Application.DoEvents();
                    IDiagramView currentDiagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
                    if ( currentDiagramView != null )
                    {
                        currentDiagramView.Cursor = Cursors.WaitCursor;
                    }
                    // Null is passed as the ID list here, whereas the selected-links action passes
                    // an explicit list of link IDs.
                    diagram.routeLinks( null );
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
