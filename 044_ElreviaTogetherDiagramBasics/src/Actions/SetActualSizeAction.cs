/*
 * Returns the active diagram view to its actual size through setActualSize. The action applies
 * only when the base check passes and the subject is a ReferenceCollection. When there is no
 * active view, Apply does nothing. This action uses no wait cursor and no exception logging.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.Diagram.Basics.Util;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    class SetActualSizeAction : BaseDiagramAction
    {
        public SetActualSizeAction( AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }
        
        public override bool IsApplicable( IActionContext objContext )
        {
            bool applicable = false;
            if ( base.IsApplicable( objContext ) )
            {
                applicable = objContext.Subject is ReferenceCollection;
            }
            return applicable;
        }


        #region AbstractAction implementation

        public override bool Apply( IActionContext context )
        {
            bool retValue = false;
            // The view comes from the drawing manager, not from the context.
            IDiagramView currentDiagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
            if ( currentDiagramView != null )
            {
                currentDiagramView.setActualSize();
            }
            return retValue;
        }
       #endregion
    }
}
