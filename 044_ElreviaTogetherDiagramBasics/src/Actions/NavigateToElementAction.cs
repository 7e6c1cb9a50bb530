/*
 * Selects the model entity behind a diagram subject in the model view tree and brings up the model
 * explorer. The action is offered only for subjects that carry the $imported property. It is
 * enabled when the model view is model-centric (full or simplified), when the subject's meta
 * category is Category_Diagram, or when its metaclass is one of a fixed set of class, interface,
 * association-class and package kinds. The work itself happens in PostApply.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	class NavigateToElementAction : BaseDiagramAction 
	{
        public NavigateToElementAction( AbstractAction.ActionInitializer initializer )
			: base(initializer)
		{ }		

        public override bool IsApplicable(IActionContext context)
        {
           bool applicable = false;
           if (base.IsApplicable(context))
           {
             // The check is whether the $imported property is present; its value plays no part.
             applicable = context.Subject.hasProperty("$imported");
           }
           return applicable;
        }

        public override bool CanApply(IActionContext context)
        {
            bool isEnabled = false;

            MetaInfo metaInfo = context.Subject.getMetaInfo();         

            ModelViewType modelViewType =
              ModelViewAccess.GetInstance().ModelViewTree.ViewType;

            // In either model-centric view every subject is enabled. Otherwise diagrams qualify
            // through their meta category, and other subjects through the metaclass switch below.
            if (modelViewType == ModelViewType.ModelCentric
              || modelViewType == ModelViewType.ModelCentricSimplified
              || metaInfo.TheMetaCategory == "Category_Diagram")
            {
                isEnabled = true;
            }
            else
            {
              // A metaclass that is not listed falls through with isEnabled still false.
              switch (metaInfo.TheMetaclass)
              {
                case "Class":
                case "Interface":
                case "AssociationClass":
                case "Package":
                case "Class20":
                case "Interface20":
                    isEnabled = true;
                    break;

              }
            }
            return isEnabled;

        }

        public override void PostApply(IActionContext context)
        {
            // When no entity is found for the subject, nothing is selected and the explorer is not
            // shown.
            Entity entity = ModelSearchHelper.GetEntity(context.Subject);
            if (entity != null)
            {
              // The selection uses the entity's unique-name ID, so the tree highlights the model
              // entity rather than the diagram reference.
              ModelViewAccess.GetInstance().ModelViewTree.Selection.SetSelection(
                entity.getUniqueName().getID());
              IIdeService idService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
              idService.ShowModelExplorer(true);
            }
        }

     }
	
}
