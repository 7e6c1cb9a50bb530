/*
 * A boolean property performer that reads its value from the element getSourceElement returns,
 * whenever that differs from the given element. The one-argument constructor uses propName as both
 * the outer and the inner property name.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	public class HiddenPropertyPerformer : BooleanPropertyPerformer
	{
		public HiddenPropertyPerformer( string propName ) : this( propName, propName )
		{
		}

		public HiddenPropertyPerformer( string propName, string innerPropName ) : base( propName, innerPropName )
		{
		}

		protected override string GetValue( Element element, string propName )
		{
			string ret = null;
			Element destElement = getSourceElement( element );
			// When the elements differ, the raw PropertyMap value of the other element is returned
			// instead of going through base.GetValue; the cast throws if that element is not a
			// PropertyMap.
			if ( destElement != element )
			{
				ret = ((PropertyMap)destElement).getPropertyValue( propName );
			}
			else
			{
				ret = base.GetValue( destElement, propName );
			}
			return ret;
		}
	}
}
