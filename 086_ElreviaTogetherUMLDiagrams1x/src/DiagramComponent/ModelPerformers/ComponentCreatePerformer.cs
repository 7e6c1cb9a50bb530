/*
 * Creates component nodes. It refuses to create them inside a parent stereotyped "interface" and
 * names interface components from a localized resource string.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers;

using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.ModelBasics.DesignPerformers;

using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers {
    public class ComponentCreatePerformer : DMCreateNodePerformer {
    	private static string NAME_BASE_interface = "default_name_interface";
    	
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template) {
			bool canCreate = base.CanCreate(parent, childMetaclass, template);
			// A parent that is a ReferenceCollection skips the stereotype check and keeps the base
			// result.
			if(canCreate && !(parent is ReferenceCollection)) {
				string stereotype = parent.getPropertyValue("@stereotype");
				canCreate = !(stereotype != null && stereotype.Equals("interface"));
			}
			return canCreate;
		}

        protected override string generateNewElementName(IDSElement dsElement, string sShapetype, Entity template) {
			string useFor = sShapetype;

			string elem_stereotype = getTemplateElementProperty(template, "@stereotype");

			// An interface template swaps the shape type for a localized name base looked up by
			// resource key. Every other template keeps the shape type as the base.
			if (elem_stereotype != null && "interface" == elem_stereotype) {
				useFor = ResourcesAccess.ResManager.CallerResourceProvider().GetString(NAME_BASE_interface);
			}

			return base.generateNewElementName(dsElement, useFor, template);
		}

    }
}
