/*
 * Selects the subject in the model view tree and brings up the model explorer. The action is
 * enabled when the base check passes, the real subject exists, and one of three conditions holds:
 * the tree shows diagram content, the subject is a ReferenceCollection, or its $isSourceCode
 * property equals Boolean.TrueString. PostApply chooses which ID to select depending on whether
 * the tree shows diagram content.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	/// <summary>
	/// SelectInModelViewAction.
	/// </summary>
	class SelectInModelViewAction : BaseDiagramAction 
	{
        public SelectInModelViewAction( AbstractAction.ActionInitializer initializer )
			: base(initializer)
		{ }		

        public override bool CanApply(IActionContext objContext)
        {
            bool applicable = false;
            if (base.CanApply(objContext))
            {
                Entity targetSubject = GetRealSubject(objContext);
                if ( targetSubject != null )
                {
                    applicable = 
                        ModelViewAccess.GetInstance().ModelViewTree.ShowDiagramContent
                        || targetSubject is ReferenceCollection
                        || targetSubject.getPropertyValue("$isSourceCode") == Boolean.TrueString;
                }
            }
            return applicable;
        }

        public override void PostApply(IActionContext context)
        {
            // A null subject means that nothing is selected and the explorer is not shown.
            Element subject = context.Subject;
            if (subject != null)
            {
                int id;
                // When the tree hides diagram content, a plain Reference is mapped to its entity's
                // ID, so a class shape on a diagram selects the class entity itself. A
                // ReferenceCollection, or any element that is not a Reference, keeps its own ID.
                if (ModelViewAccess.GetInstance().ModelViewTree.ShowDiagramContent == false
                    && subject is Reference 
                    && !(subject is ReferenceCollection))
                {
                    id = (subject as Reference).getEntity().getUniqueName().getID();
                }
                else
                {
                    id = subject.getUniqueName().getID();
                }
                ModelViewAccess.GetInstance().ModelViewTree.Selection.SetSelection(id);
                IIdeService idService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
                idService.ShowModelExplorer(true);
            }
        }
    }
}
