/*
 * Keeps @isMulticast and @isMultireceive from both being True. Setting either one to True first
 * writes False to the other, and then stores the requested value through the base.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class MulticastPropertyPerformer : BooleanPropertyPerformer
	{
		/// <summary>
		/// The property name goes to the base, so one instance serves each of the two names.
		/// </summary>
		public MulticastPropertyPerformer(string propName) : base(propName)
		{}

		protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue(Element element,string propName,string propValue,Element template)
		{
			Property property = null;

			switch(propName)
			{
				case "@isMulticast":
					if( bool.TrueString == propValue)
					{
						((PropertyMap)element).setPropertyValue("@isMultireceive", bool.FalseString);
					}
					break;
				case "@isMultireceive":
					if( bool.TrueString == propValue)
					{
						((PropertyMap)element).setPropertyValue("@isMulticast", bool.FalseString);
					}
					break;
			}

			// The base store runs for every name and value. Setting False does not change the
			// other flag.
			property = base.SetValue(element, propName, propValue, template);
			
			return property;
		}
	}
}
