/*
 * Before an instantiates link is deleted, clears the parent's @classifier entry that names the
 * link's destination, undoing what the post-create performer added.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Delete
{
	internal class InstantiatesLinkPreDeletePerformer : BasicPreDeletePerformer
	{
		protected override void PreDelete(Entity link)
		{
			IDSElement dsParent = DMPerformerUtil.FindDSElement(((Element) link).getParent());
            if (dsParent == null) return;
            string destinationName = ((OpenAPI3.Model.Elements.Link) link).Destination.getPropertyValue("$qualified_name");
            // Only the first matching entry is cleared, and its value is set to null instead of
            // the property being removed, so a parent holding two identical entries keeps one of
            // them.
            foreach (IDSProperty classifier in dsParent.GetProperties("@classifier")) 
            {
                if (classifier.Value == destinationName)
                {
                    classifier.Value = null;
                    break;
                }
            }
		}
	}
}
