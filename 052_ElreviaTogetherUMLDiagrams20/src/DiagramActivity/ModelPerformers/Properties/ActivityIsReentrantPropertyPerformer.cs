/*
 * Handles the @isReentrant boolean property of an activity and allows a change exactly when the
 * BooleanPropertyPerformer base check allows it.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class ActivityIsReentrantPropertyPerformer : BooleanPropertyPerformer
	{
		public ActivityIsReentrantPropertyPerformer() : base("@isReentrant")
		{}

		/// <summary>
		/// Returns true only when the base check passes and false otherwise, with no further
		/// condition.
		/// </summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool can = false;

			if(base.CanSetValue(element, propName, propValue, template))
			{
				can = true;
				
				return can;
			}
			
			return false;
		}
	}
}
