/*
 * Reads the @effect property for display and maps any stored value outside create, delete, read
 * and update to undefined.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams20.DiagramActivity;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class EffectPropertyPerformer : PropertiesPerformer
	{		
        protected override string GetValue(Element element, string propName)
        {
            Entity entity = element as Entity;
            
            // if not entity than it is a Category and shouldn't have effect property
            if (entity == null)
            {
                // An element that is not an Entity has no effect, so an empty string is shown.
                return "";
            }

            string value = "";
            // Any property name other than @effect falls through and returns an empty string.
            switch (propName)
            {
                case "@effect":
                    value = base.GetValue(element, propName);
                    // The comparison is exact, so a stored "Create", an empty string or null all
                    // display as "undefined".
                    if (value != "create" &&
                        value != "delete" &&
                        value != "read" &&
                        value != "update")
                    {
                        value = "undefined";
                    }
                    break;
           }
            return value;
        }
	}
}
