/*
 * Handles the in-place name shown as an element's external label. Reading and validating pass the
 * element to InplaceUtils as a Reference, while writing resolves the model entity and sets its
 * name or alias.
 */
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for NameOrAliasPropertyPerformer.
	/// </summary>
	public class NameOrAliasPropertyPerformer : ExternalLabelPropertyPerformer
	{
		protected override string InternalGetValue(Element element, string propName)
		{
			return InplaceUtils.getNameInplaceString(element as Reference);
		}

		protected override bool InternalCanSetValue(Element element,  string propName,
			string propValue, Element template)
		{
			return InplaceUtils.canSetNameInplaceString(element as Reference, propValue);
		}

		protected override Property InternalSetValue(Element element,
			string propName, string propValue, Element template)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			Elrevia.Together.InternalAPI.Util.InplaceUtils.SetNameOrAlias(entity, propValue, null);
			// After the edit, the result is the entity's Alias property, falling back to $name
			// when getProperty returns null for Alias.
			Property property = entity.getProperty("Alias");
			if (property == null)
				return entity.getProperty("$name");
			return property;
		}

		/// <summary>
		/// Every element handled here is reported as having an external label.
		/// </summary>
		protected override bool hasExternalLabel(Element element)
		{
			return true;
		}
	}
}
