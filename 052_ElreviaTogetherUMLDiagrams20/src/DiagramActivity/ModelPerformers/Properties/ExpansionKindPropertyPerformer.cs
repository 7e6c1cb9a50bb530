/*
 * Reads the @expansion_kind property for display and maps any stored value other than parallel,
 * iterative or stream to undefined.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams20.DiagramActivity;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class ExpansionKindPropertyPerformer : PropertiesPerformer
	{		
		protected override string GetValue(Element element, string propName)
		{
			Entity entity = element as Entity;

			// if not entity than it is a Category and shouldn't have expand property
			if (entity == null)
			{
				// A non-Entity element shows an empty string.
				return "";
			}

			string value = "";
            // Other property names fall through and return an empty string.
            switch (propName)
            {
                case "@expansion_kind":
                    value = base.GetValue(element, propName);
                    // Matching is exact, so for example "Parallel" or null becomes "undefined".
                    if (value != "parallel" &&
                        value != "iterative" &&
                        value != "stream")
                    {
                        value = "undefined";
                    }
                    break;
            }
			return value;
		}
	}
}
