using System;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams20.DiagramActivity;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class OrderingPropertyPerformer : PropertiesPerformer
	{		
        protected override string GetValue(Element element, string propName)
        {
            // Non-entity elements get an empty value instead of an ordering.
            Entity entity = element as Entity;

            // if not entity than it is a Category and shouldn't have expand property
            if (entity == null)
            {
                return "";
            }

            // Property names other than @ordering yield an empty string.
            string value = "";
            switch (propName)
            {
                case "@ordering":
                    value = base.GetValue(element, propName);
                    // Any stored value other than ordered, lifo or unordered, including null,
                    // reads as fifo, so fifo is the default.
                    if (value != "ordered" &&
                        value != "lifo" &&
                        value != "unordered")
                    {
                        value = "fifo";
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Return true if we can change to the new value
        /// </summary>
        /// <param name="element">The model element</param>
        /// <param name="propName">Property name</param>
        /// <param name="propValue">The new value</param>
        /// <returns>True if we can to the new value</returns>
        protected override bool CanSetValue(Element element, String propName, String propValue, Element template)
        {
            bool can = false;

            // Only @ordering can be set here; any other name is refused.
            switch (propName)
            {
                case "@ordering":
                    // Null is refused, and the base check must pass before the value is checked.
                    if (propValue != null && (base.CanSetValue(element, propName, propValue, template)))
                    {
                        // Only the four values offered by OrderingEditor are accepted; any other
                        // text is refused even when the base allows it.
                        switch (propValue)
                        {
                            case "fifo":
                            case "lifo":
                            case "ordered":
                            case "unordered":
                                can = true;
                                break;
                            default:
                                can = false;
                                break;
                        }
                    }
                    break;
            }

            return can;
        }
	}
}
