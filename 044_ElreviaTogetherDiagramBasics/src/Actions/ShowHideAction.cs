/*
 * Opens a dialog for the context diagram in which the user picks elements to hide or show, then
 * saves the hidden design property on each picked reference. The action is offered for a
 * ReferenceCollection, or for any reference that has child references. It is enabled only when the
 * reference has child references. Apply writes true for ToHideElements and false for
 * ToUnhideElements, and only after the dialog closes with OK. Exceptions are traced and swallowed.
 */
using System;

using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    class ShowHideAction : BaseDiagramAction
    {
        public ShowHideAction( AbstractAction.ActionInitializer initializer )
            : base(initializer)
        {
        }
        
        
        public override bool IsApplicable( IActionContext objContext )
        {
            bool applicable = false;
            if ( base.IsApplicable( objContext ) )
            {
                Reference rf = objContext.Subject as Reference;
                if ( rf != null )
                {
                    // A ReferenceCollection is offered even when it has no children; CanApply then
                    // decides whether it is enabled.
                    applicable = ( rf is ReferenceCollection || rf.references().hasMoreElements()  );
                }
            }
            return applicable;
        }

        public override bool CanApply( IActionContext objContext )
        {
            bool applicable = false;
            if ( base.CanApply( objContext ) )
            {
                Reference rf = objContext.Subject as Reference;
                if ( rf != null )
                {
                    // A ReferenceCollection without child references is shown but disabled.
                    applicable = rf.references().hasMoreElements();
                }
            }
            return applicable;
        }

        #region AbstractAction implementation

        public override bool Apply( IActionContext context )
        {
            bool retValue = false;
            try
            {               
                ReferenceCollection subDiagram = context.Diagram;
                if ( subDiagram != null )
                {
                    // The dialog receives the drawing for the context diagram and the subject as a
                    // Reference, which is null when the subject is not a Reference.
                    IDiagramDrawing drawingH = DiagramDrawingManagerAccess.Manager.getDiagram( subDiagram );
                    if ( drawingH != null )
                    {
                        ShowHideDialog showHideForm =
                            new ShowHideDialog( drawingH, context.Subject as Reference );
                        // Properties are written only on OK; any other dialog result leaves every
                        // reference unchanged.
                        if (showHideForm.ShowDialog() == System.Windows.Forms.DialogResult.OK )
                        {
                            // Hidden flags are saved first, then unhidden flags, each list in its
                            // own loop.
                            foreach ( Reference rfH in showHideForm.ToHideElements )
                            {
                                DesignPropUtil.SaveReferenceHiddenProperty( rfH, true );
                            }
                            foreach ( Reference rfU in showHideForm.ToUnhideElements )
                            {
                                DesignPropUtil.SaveReferenceHiddenProperty( rfU, false );
                            }
                            showHideForm.Dispose();
                        }

                    }
                }
            }
            catch ( System.Exception ex )
            {
                GlobalLog.Instance.TraceException(
                    "DiagramBasics", this, ex );
            }
            return retValue;
        }

        #endregion
    }
}
