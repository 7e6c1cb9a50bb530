/*
 * Creates association ends as association links that are owned by the association class.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateAssociationEndPerformer : CreateAssociationLinkPerformer
	{
		protected override Entity GetParent(Entity parent)
		{
			// The association class identifier is extracted from the parent's unique identifier
			// and looked up in the model.
			string uin = UniqueNameUtil.extractAssociationClassUin(parent.getUniqueName().getUin());
			// Null when no element is found or it is not an Entity. The base Create then makes no
			// new field, and it returns null unless the template supplied an element.
			Entity result = ModelAccess.getInstance().findElement(uin) as Entity;
			return result;
		}
		protected override void BeforeCommit(Entity newEntity, Entity template)
		{
			// Set the metaclass to "AssociationEnd", to enable Build Modelers to see that this
			//   new class is actually an AssociationEnd.
			bindModelElement(newEntity);

			// Only a field is tagged AssociationEnd in its doc comment; other elements skip the
			// tag.
			SciField classElement = SciUtils.FindCodeElement(newEntity) as SciField;
			if (classElement != null)
				SciUtils.SetDocCommentProperty(classElement, "$metaclass", "AssociationEnd");

			this.setPropertiesFromTemplate(newEntity, template);
		}
	}//CreateAssociationEndPerformer
}
