/*
 * Handles the $orientation property of a diagram reference. When the parent reference is an
 * ActivityPartition, the value is read from that parent; otherwise it is read through the base,
 * and a missing value becomes horizontal. Changes are allowed only when the parent reference is an
 * Activity20.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class OrientationPropertyPerformer : PropertyPerformer
	{
		public OrientationPropertyPerformer() : base("$orientation")
		{}

		protected override string GetValue(Element element, string propName)
		{
			string value = null;

			Reference reference = element as Reference;
			
			// A reference nested in a partition shows its partition's orientation rather than its
			// own.
			if(reference.getParentReference().getMetaInfo().TheRegistrationClass ==
				"ActivityPartition")
			{
				value = reference.getParentReference().getPropertyValue(propName);
			}
			else
			{
				value = base.GetValue(element, propName);
			}
			
			// A null from either source is shown as "horizontal".
			if(value == null)
			{
				value = "horizontal";
			}
			return value;
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool can = false;
			
			Reference reference = element as Reference;

			// Under any other parent, can stays false whatever value is requested.
			if(reference.getParentReference().getMetaInfo().TheRegistrationClass ==
				"Activity20")
			{
				can = base.CanSetValue(element, propName, propValue, template);
			}
			
			return can;
		}
	}
}
