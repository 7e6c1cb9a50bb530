using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties.Inplace
{
	/// <summary>
	/// A slot's inplace text, "feature = value": its defining feature (its name while it has none)
	/// and its "@value"; an edit writes both back the same way. Written from its callers (the class
	/// 2.0 model provider; the slot's properties "@definingFeature" and "@value").
	/// </summary>
	internal class SlotInplacePropertyPerformer : BasicInplacePropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			Entity slot = ModelSearchHelper.GetEntity(element);
			if (slot == null)
				return null;
			string value = slot.getPropertyValue("@value");
			string text = FeatureName(slot);
			return value == null || value.Length == 0 ? text : text + " = " + value;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			Entity slot = ModelSearchHelper.GetEntity(element);
			return slot != null && propValue != null && CutInitialValue(propValue).Length > 0
				&& slot.canSetPropertyValue(FeatureProperty(slot), CutInitialValue(propValue), template);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Entity slot = ModelSearchHelper.GetEntity(element);
			slot.setPropertyValue(FeatureProperty(slot), CutInitialValue(propValue), template);
			slot.setPropertyValue("@value", GetInitialValue(propValue), template);
			return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, GetValue(element, propName), element);
		}

		private static string FeatureProperty(Entity slot)
		{
			string feature = slot.getPropertyValue("@definingFeature");
			return feature == null || feature.Length == 0 ? "$name" : "@definingFeature";
		}

		private static string FeatureName(Entity slot)
		{
			return slot.getPropertyValue(FeatureProperty(slot));
		}
	}
}
