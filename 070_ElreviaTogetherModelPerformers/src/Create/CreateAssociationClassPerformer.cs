/*
 * Creates association classes as new class types in the code parent and registers them under the
 * AssociationClass node metaclass. Before commit, the entity is bound, its class doc comment is
 * tagged, and then template properties are applied.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateAssociationClassPerformer : CreateClassPerformer
	{
		protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentClass, Entity template)
		{
			UniqueNameDescriptor result = null;
			SciElement element = SciUtils.AddNewType(parentClass, this.GetElementKind(), template);
			if (element != null)
				result = SciUinDescriptorAdapter.CreateNodeUNDescriptor("AssociationClass", element.Name, element);
			return result;
		}

		protected override void BeforeCommit(Entity newEntity, Entity template)
		{
			this.bindModelElement(newEntity);

			// Make sure we set the metaclass to "AssociationClass".
			SciClass classElement = SciUtils.FindCodeElement(newEntity) as SciClass;
			// The doc comment tag is written only when the entity resolves to a class. A non-class
			// element is left untagged, and template properties are still applied.
			if (classElement != null)
				SciUtils.SetDocCommentProperty(classElement, "$metaclass", "AssociationClass");

			this.setPropertiesFromTemplate(newEntity, template);
		}
	}
}
