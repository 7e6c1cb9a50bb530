/*
 * Lays out the inner substructure of one selected top-level diagram node that owns child diagram
 * elements, and shows a wait cursor on the active view while the layout runs. IsApplicable answers
 * false for every context. Apply resolves the selection for the context's diagram through the
 * OpenAPI diagram manager and filters it with GetSelectedDiagNodesWithoutContainer. It then passes
 * only the first qualifying node to layoutInnerSubstructure on the drawing manager's active
 * diagram. Exceptions are traced to the global log and swallowed.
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
    internal class LayoutInnerSubstructureAction : BaseDiagramAction
    {
        public LayoutInnerSubstructureAction( AbstractAction.ActionInitializer initializer)
            : base(initializer, true)
        {
        }
        
        public override bool IsApplicable( IActionContext context )
        {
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
                    IDiagramView currentDiagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
                    if ( currentDiagramView != null )
                    {
                        currentDiagramView.Cursor = Cursors.WaitCursor;
                    }
                    // The selection is read through context.Diagram, while the layout runs on the
                    // drawing manager's active diagram.
                    ICollection validatedDiagElementsList = this.GetSelectedNodesWithoutContainer( context.Diagram );
                    if ( validatedDiagElementsList != null && validatedDiagElementsList.Count > 0 )
                    {
                        // Only the first node in enumeration order is laid out. For example, with
                        // two qualifying nodes selected, the second is ignored.
                        IEnumerator dEnumerator = validatedDiagElementsList.GetEnumerator();
                        // Count > 0 guarantees that this MoveNext succeeds, so Current is valid.
                        dEnumerator.MoveNext();
                        // The cast yields a non-null node here because the filter keeps only
                        // IDiagramNode instances.
                        diagram.layoutInnerSubstructure( dEnumerator.Current as IDiagramNode );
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
        /// Returns null when no diagram is given. Otherwise it fetches that diagram's selection
        /// from the OpenAPI diagram manager and filters it.
        /// </summary>
        private ICollection GetSelectedNodesWithoutContainer( ReferenceCollection diag )
        {
            if ( diag == null ) return null;
            IDiagramSelection diagSelection = Elrevia.Together.OpenAPI3.Diagram.DiagramManagerAccess.Manager.getDiagram( diag ) as IDiagramSelection;
            return GetSelectedDiagNodesWithoutContainer( diagSelection.SelectedDiagramElements );
        }
        
        /// <summary>
        /// Builds a new list of the selected elements that are nodes, have a null grandparent and
        /// have an ElementContainer holding at least one diagram element. Returns null for null
        /// input and an empty list when nothing qualifies.
        /// </summary>
        private static ICollection GetSelectedDiagNodesWithoutContainer( ICollection diagEl )
        {
            if ( diagEl == null ) return null;
            ArrayList result = new ArrayList();
            foreach ( IDiagramElement de in diagEl )
            {
                // The && operators short-circuit, so Parent and ElementContainer are dereferenced
                // only for nodes. An element with a non-null Parent.Parent, or with an empty
                // container, is dropped.
                if ( de is IDiagramNode && de.Parent.Parent == null && de.ElementContainer != null && de.ElementContainer.getDiagramElements().Count > 0 )
                {
                    result.Add( de );
                }
            }
            return result;
        }
        #endregion
    }
}
