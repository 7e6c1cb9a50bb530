using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// After a property of an association class is set, the class and its link aspect (which shows
	/// the class's properties, AssociationClassLinkAspectPropertyPerformer) and the elements that
	/// show them are refreshed. Written from its callers (the class model provider, in the place
	/// of the refresh performer its attributes and operations use).
	/// </summary>
	public class AssociationClassPostPropertyPerformer : BasicPostPropertyPerformer
	{
		protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			if (entity == null)
				return;
			PerformerUtils.RefreshDepedantElements(entity);
			Entity linkAspect = ClassUtils.CollectAssociationClass(entity).LinkAspect;
			if (linkAspect != null)
				PerformerUtils.RefreshDepedantElements(linkAspect);
		}
	}
}
