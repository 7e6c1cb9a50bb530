/*
 * Creates association class link aspects only from a template that carries an attached code
 * element. Without such an element, Create returns null.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateAssociationClassLinkAspectPerformer : CreateClassPerformer
	{

		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{
			UniqueNameDescriptor result = null;
			SciElement aspect = this.getAttachedSciElement(template);
			if (aspect != null)
				result = SciUinDescriptorAdapter.CreateAssociationClassLinkAspectUNDescriptor(aspect, parent.getUniqueName().getUin());
			return result;
		}

		protected override void bindModelElement(Entity entity)
		{
			// Binding links the entity's code element back to its unique name through the helper,
			// and is skipped when no element is found.
			SciElement sciElement = SciUtils.FindCodeElement(entity);
			if (sciElement != null)
				((SciHelperEx)SciHelperAccess.SciHelper).setLinkedDescriptor(sciElement, entity.getUniqueName());

		}

	}
}
