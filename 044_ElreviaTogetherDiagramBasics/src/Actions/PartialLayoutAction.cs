/*
 * Runs a partial layout over the selected top-level nodes of a diagram, with a wait cursor on the
 * active view while it runs. IsApplicable requires more than one such node, while Apply proceeds
 * with at least one. Both methods build the same filtered list from the selection of the context's
 * diagram. The layout itself is requested on the drawing manager's active diagram. Exceptions are
 * traced to the global log and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    class PartialLayoutAction : BaseDiagramAction
    {
        public PartialLayoutAction( AbstractAction.ActionInitializer initializer)
            : base(initializer, true)
        {
        }
        
        public override bool IsApplicable( IActionContext context )
        {
            if ( !base.IsApplicable( context ) )
            {
                return false;
            }
            // For example, selecting two top-level nodes and one nested node gives a count of 2,
            // so the action applies. A single top-level node gives 1, and the action does not
            // apply.
            ICollection diagEl = this.GetSelectedNodesWithoutContainer( context.Diagram );
            return ( diagEl != null && diagEl.Count > 1 );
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
                    IDiagramView currentDiagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
                    if ( currentDiagramView != null )
                    {
                        currentDiagramView.Cursor = Cursors.WaitCursor;
                    }
                    // The list is rebuilt here rather than reused, so it reflects the selection at
                    // the moment the action runs.
                    ICollection validatedDiagElementsList = this.GetSelectedNodesWithoutContainer( context.Diagram );
                    if ( validatedDiagElementsList != null && validatedDiagElementsList.Count > 0 )
                    {
                        // The whole filtered collection is handed over in one call.
                        diagram.partialLayout( validatedDiagElementsList );
                    }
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
       
        /// <summary>
        /// Returns null for a null diagram. Otherwise the selection comes from the OpenAPI diagram
        /// manager for that diagram.
        /// </summary>
        private ICollection GetSelectedNodesWithoutContainer( ReferenceCollection diag )
        {
            if ( diag == null ) return null;
            IDiagramSelection diagSelection = Elrevia.Together.OpenAPI3.Diagram.DiagramManagerAccess.Manager.getDiagram( diag ) as IDiagramSelection;
            return GetSelectedDiagNodesWithoutContainer( diagSelection.SelectedDiagramElements );
        }
        
        /// <summary>
        /// Unlike the filter in the inner-substructure action, this one keeps every node whose
        /// grandparent is null and does not check whether the node contains child elements. Null
        /// input gives null, and no match gives an empty list.
        /// </summary>
        private static ICollection GetSelectedDiagNodesWithoutContainer( ICollection diagEl )
        {
            if ( diagEl == null ) return null;
            ArrayList result = new ArrayList();
            foreach ( IDiagramElement de in diagEl )
            {
                if ( de is IDiagramNode && de.Parent.Parent == null )
                {
                    result.Add( de );
                }
            }
            return result;

        }

        #endregion
    }
}
