/*
 * Reroutes the links tied to the chosen subjects on the active diagram. A subject qualifies when
 * the active diagram draws it, it is not a link and its diagram element is movable. Apply walks
 * every subject in the context. A link contributes its own ID, and any other element contributes
 * the IDs of all links in which it participates. The combined list goes to routeLinks in one call
 * under a wait cursor. Exceptions are traced and swallowed.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    class RouteSelLinksAction : BaseDiagramAction
    {
        public RouteSelLinksAction( AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }
        
        public override bool IsApplicable( IActionContext context )
        {
            if ( base.IsApplicable( context ) )
            {
                IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.ActiveDiagram;
                IDiagramElement de = diagram.getDiagramElement( context.Subject.getUniqueName().getID() );
                // Links are rejected here, so the subject must be a drawn, movable element that is
                // not itself a link.
                if (de != null && !DEUtil.IsLink(context.Subject as Elrevia.Together.OpenAPI3.Model.Elements.Reference) && de.Movable)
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
                    Application.DoEvents();
                    IDiagramView currentDiagramView = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
                    if ( currentDiagramView != null )
                    {
                        currentDiagramView.Cursor = Cursors.WaitCursor;
                    }

                    // GetSubjects covers the whole multi-selection, not only context.Subject.
                    IElementEnumerator enumerator = context.GetSubjects();
                    System.Collections.ArrayList parEl = new System.Collections.ArrayList();
                    while ( enumerator.MoveNext() )
                    {
                        Element subject = enumerator.CurrentElement;
                        
                        // A link subject adds its own ID directly.
                        if (LinkHelper.IsLink(subject))
                        {
                            parEl.Add(subject.getUniqueName().getID());
                        }
                        else
                        {
                            // Participant links are looked up on the context's diagram by the
                            // subject's unique-name ID.
                            IIdEnumerator linksEnumarator = context.Diagram.getLinkReferencesByParticipant(subject.getUniqueName().getID());
                            while (linksEnumarator.MoveNext())
                            {
                                // For example, if nodes A and B are both joined by link L, the
                                // lookup for B finds L already in the list and skips it.
                                if(!parEl.Contains(linksEnumarator.CurrentId))
                                    parEl.Add(linksEnumarator.CurrentId);
                            }
                        }
                    }
                    // An empty list is still passed when no subject has any links.
                    diagram.routeLinks(parEl);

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
