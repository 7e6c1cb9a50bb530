using System;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams20.DiagramActivity;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class ParameterDirectionPropertyPerformer : PropertiesPerformer
	{	
		protected override string GetValue(Element element, string propName)
		{
			// Non-entity elements get an empty value instead of a direction.
			Entity entity = element as Entity;

			// if not entity than it is a Category and shouldn't have expand property
			if (entity == null)
			{
				return "";
			}

			string value = "";
			value = base.GetValue(element, propName);
			// Any stored value other than inout, out or return, including null, reads as in, so in
			// is the default.
			if (value != "inout" &&
				value != "out" &&
				value != "return")
			{
				value = "in";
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

            // Null is refused and the base check must pass; values outside in, inout, return and
            // out are refused.
            if (propValue != null && (base.CanSetValue(element, propName, propValue, template)))
            {
	            switch (propValue)
	            {
					// In, inout and return are refused while @is_exception is True, so exception
					// parameters can only be out.
					case "in":
						can = !CanSetInFormalParameter(element) &&
							((PropertyMap)element).getPropertyValue("@is_exception") != bool.TrueString;
						break;
					case "inout":
						can = ((PropertyMap)element).getPropertyValue("@is_exception") != bool.TrueString;
						break;
					case "return":
						can = !CanSetReturnFormalParameter(element) &&
							((PropertyMap)element).getPropertyValue("@is_exception") != bool.TrueString;
						break;
					// Out is the only direction allowed for an exception parameter.
					case "out":
						can = !CanSetReturnFormalParameter(element);
						break;
				}
            }

            return can;
        }

		/// <summary>
		/// This helper always returns false, so its negation never blocks a direction.
		/// </summary>
		private bool CanSetInFormalParameter(Element element)
		{
			bool can = false;

			return can;
		}

		private bool CanSetReturnFormalParameter(Element element)
		{
			bool can = false;

			return can;
		}
	}
}
