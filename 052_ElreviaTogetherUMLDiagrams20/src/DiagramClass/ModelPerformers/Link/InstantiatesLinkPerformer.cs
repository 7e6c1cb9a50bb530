/*
 * Reconnects an instantiates link and keeps the container's @classifier entries in step. After the
 * base performer changes the ends, the entry naming the old destination is cleared and an entry
 * for the new destination is appended.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Link
{
	internal class InstantiatesLinkPerformer : DMLinkPerformer
	{
		protected override bool SetParticipants(Entity link, Entity newSource, Entity newDestination)
		{
			// If either the link or its container has no design-model element, false is returned
			// without calling the base performer.
			IDSElement dsLink = DMPerformerUtil.FindDSElement(link);
			if (dsLink == null) return false;
			IDSElement dsContainer = DMPerformerUtil.FindDSElement(((Element) link).getParent());
			if (dsContainer == null) return false;
			// The old destination is read before the base call, so it still names the end that is
			// being replaced.
			Entity originalDestination = ((OpenAPI3.Model.Elements.Link) link).Destination as Entity;
			bool result = base.SetParticipants(link, newSource, newDestination);
			// If the base call fails or either destination is null, the @classifier entries are
			// left untouched.
			if (result && (originalDestination != null) && (newDestination != null))
			{
				string destinationName = originalDestination.getPropertyValue("$qualified_name");
				foreach (IDSProperty classifier in dsContainer.GetProperties("@classifier"))
				{
					if (classifier.Value == destinationName)
					{
						classifier.Value = null;
						break;
					}
				}
				string newDestName = newDestination.getPropertyValue("$qualified_name");
				dsContainer.addProperty("@classifier", newDestName);

			}
			return result;
		}
	}
}
