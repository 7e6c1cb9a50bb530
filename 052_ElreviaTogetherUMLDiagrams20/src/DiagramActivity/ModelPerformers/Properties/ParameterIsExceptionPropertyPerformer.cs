/*
 * Allows @is_exception to be set to True only when @direction is "out"; setting False needs only
 * the base check.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class ParameterIsExceptionPropertyPerformer : BooleanPropertyPerformer
	{
		public ParameterIsExceptionPropertyPerformer() : base("@is_exception")
		{}
		
		protected override bool CanSetValue (Element element, string propName, string propValue, Element template)
		{
			bool can = false;

			if(base.CanSetValue(element, propName, propValue, template))
			{
				// For example, a parameter with @direction "in" or "inout" cannot become an
				// exception.
				if(bool.TrueString == propValue)
				{
					can = ((PropertyMap)element).getPropertyValue("@direction") ==
						"out";
				}
				else
				{
					can = true;
				}
			}
			
			return can;
		}
	}
}
