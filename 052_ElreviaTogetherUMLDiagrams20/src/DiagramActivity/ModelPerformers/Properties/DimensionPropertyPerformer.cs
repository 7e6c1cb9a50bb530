/*
 * Decides when the @isDimension flag may be set. It may be set only to True, and only when the
 * element's parent is not an ActivityPartition.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class DimensionPropertyPerformer : BooleanPropertyPerformer
	{
		public DimensionPropertyPerformer() : base("@isDimension")
		{}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool can = false;
			Entity entity = ModelSearchHelper.GetEntity(element);

			// An element that resolves to no entity cannot take the flag.
			if (entity == null)
			{
				return false;
			}

			// Any value other than the exact True string, including False or null, leaves can
			// false.
			if (bool.TrueString == propValue)
			{
				can = entity.getParent().getUniqueName().getMetaclass() != "ActivityPartition";
			}

			return can;
		}
	}	
}
