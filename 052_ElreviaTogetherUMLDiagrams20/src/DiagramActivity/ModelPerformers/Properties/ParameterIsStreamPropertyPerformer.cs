using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class ParameterIsStreamPropertyPerformer : BooleanPropertyPerformer
	{
		public ParameterIsStreamPropertyPerformer() : base("@is_stream")
		{}
		
		protected override bool CanSetValue (Element element, string propName, string propValue, Element template)
		{
			bool can = false;
			
			if(base.CanSetValue(element, propName, propValue, template))
			{
				// Setting True is refused while @isReentrant on the owning activity is True; setting False
				// needs only the base check.
				if(bool.TrueString == propValue)
				{
					Entity parent = ((Entity)ModelSearchHelper.GetEntity(element)).getParent();
					can = ((PropertyMap)parent).getPropertyValue("@isReentrant") !=
						bool.TrueString;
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
