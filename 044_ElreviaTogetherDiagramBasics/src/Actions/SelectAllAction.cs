/*
 * Selects the shapes on the subject diagram by calling selectAll with the SkipLink,
 * SkipLinkAsModelElement and SkipReferencedPropertyElement checkers. The action applies only when
 * the base check passes and the subject is a ReferenceCollection. The selection is made in
 * PostApply on the drawing obtained for the real subject.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	/// <summary>
	/// SelectAllAction.
	/// </summary>
	class SelectAllAction : BaseDiagramAction
	{
        public SelectAllAction( AbstractAction.ActionInitializer initializer )
			: base(initializer)
		{ }

        /// <summary>
        /// Returns true for every instance.
        /// </summary>
        public override bool CanProcessSeveralSubjects
        {
            get { return true; }
        }        

        public override bool IsApplicable(IActionContext context)
        {
            bool applicable = false;
            if (base.IsApplicable(context))
            {
                applicable = context.Subject is ReferenceCollection;
            }
            return applicable;
        }

        public override void PostApply(IActionContext context)
        {
            // If the real subject is not a ReferenceCollection, or no drawing exists for it,
            // nothing is selected.
            ReferenceCollection diagram = GetRealSubject(context) as ReferenceCollection;
            if (diagram != null)
            {
                IDiagramDrawing diagRef = DiagramDrawingManagerAccess.Manager.getDiagram(diagram);
                if (diagRef != null)
                {
                    IDiagramSelection diagramSelection = diagRef.DiagramSelection;
                    diagramSelection.selectAll(new ApplicableShape[] { 
                        SkipLink.Checker, SkipLinkAsModelElement.Checker, SkipReferencedPropertyElement.Checker } );
                }
            }
        }
     }
	
}
