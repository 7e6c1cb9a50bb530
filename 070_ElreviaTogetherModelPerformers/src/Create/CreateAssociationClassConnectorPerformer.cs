/*
 * Builds an AssociationClassConnectorAspect link descriptor for the parent's code element, or
 * returns null when the parent has no code element.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateAssociationClassConnectorPerformer : SciCreateLinkPerformer
	{
		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			UniqueNameDescriptor result = null;

			SciElement destinationElement = SciUtils.FindCodeElement(parent);
			if (destinationElement != null)
			{
				// The same element is passed as both link ends, and its name becomes the
				// descriptor name.
				result = SciUinDescriptorAdapter.CreateLinkUNDescriptor("AssociationClassConnectorAspect",
					destinationElement.Name, destinationElement, destinationElement);
			}
			return result;
		}
	}
}
