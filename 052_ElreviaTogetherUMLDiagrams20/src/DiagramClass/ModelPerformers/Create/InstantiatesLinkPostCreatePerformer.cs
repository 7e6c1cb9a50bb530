/*
 * After an instantiates link is created, records its destination's qualified name twice in the
 * design model: once as the link's cached base name and once as an extra @classifier property on
 * the parent.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Create
{
	internal class InstantiatesLinkPostCreatePerformer : BasicPostCreatePerformer
	{
		protected override void PostCreate(OpenAPI3.Model.Elements.Entity parent, OpenAPI3.Model.Elements.Entity child, OpenAPI3.Model.Elements.Entity template)
		{
            IDSElement dsChild = DMPerformerUtil.FindDSElement(child);
            dsChild.setProperty("@mod__cachedBaseName", ((OpenAPI3.Model.Elements.Link) child).Destination.getPropertyValue("$qualified_name"));
            IDSElement dsParent = DMPerformerUtil.FindDSElement(parent);
            // addProperty appends, so each new link adds one more @classifier entry to the parent;
            // the pre-delete and relink performers later clear the matching entry.
            dsParent.addProperty("@classifier", ((OpenAPI3.Model.Elements.Link)child).Destination.getPropertyValue("$qualified_name"));
		}
	}
}
