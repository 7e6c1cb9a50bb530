/*
 * Marks every diagram element that is currently selected on the active diagram as hidden, by
 * saving a hidden design property on each element's reference, and then clears the selection.
 * Apply takes its elements from the live diagram selection, not from the context subjects. Any
 * exception is caught and traced to the global log under the DiagramBasics category and is not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal class HideAction : BaseDiagramAction
    {
        public HideAction( AbstractAction.ActionInitializer initializer ) : base( initializer )
        {
        }
        
        /// <summary>
        /// Returns true for every instance. Apply still reads its elements from the diagram
        /// selection, not from the subjects this flag admits.
        /// </summary>
        public override bool CanProcessSeveralSubjects
        {
            get { return true; }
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
                    // A null or empty selection skips both the hiding loop and the selection
                    // reset.
                    ICollection selectedSemElements = diagram.DiagramSelection.SelectedDiagramElements;
                    if ( selectedSemElements != null && selectedSemElements.Count > 0 )
                    {
                        foreach ( IDiagramElement diagramElement in selectedSemElements )
                        {
                            DesignPropUtil.SaveReferenceHiddenProperty( diagramElement.ElementReference, true );
                        }
                        // The selection is cleared only after every selected element has been
                        // marked hidden.
                        diagram.DiagramSelection.clearSelection();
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
