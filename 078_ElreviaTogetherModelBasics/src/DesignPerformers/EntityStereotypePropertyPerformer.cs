/*
 * Reads, checks and writes a multi-valued stereotype property through InplaceUtils. It does not
 * act on the given element but on the entity that ModelSearchHelper.GetEntity returns for it. All
 * three operations share one converter, taken from the property manager's
 * "$editor.link_stereotype" editor. Adding properties is refused, the property enumeration is
 * always empty, and the list of property names is one shared, empty, static list.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	public class EntityStereotypePropertyPerformer : Elrevia.Together.ModelBasics.BasicPerformers.BasicPropertyPerformer
	{
		/// <summary>
		/// Shared by all instances and fetched lazily by StereotypeConverter.
		/// </summary>
		private static IPropertyValueConverter myStereotypeConverter = null;
		/// <summary>
		/// Nothing here adds to this list, so PropertyNames returns the same empty collection for
		/// every element.
		/// </summary>
		private static ArrayList myPropNames = new ArrayList();

		protected override string GetValue( Element element, string propName )
		{
			return InplaceUtils.GetMultiPropertyValue( ModelSearchHelper.GetEntity( element ), propName, StereotypeConverter );
		}

		protected override bool CanSetValue( Element element, string propName, string propValue, Element aTemplate )
		{
			return InplaceUtils.CanSetMultiPropertyValue( ModelSearchHelper.GetEntity( element ), propName, propValue, StereotypeConverter );
		}
		
		protected override Property SetValue( Element element, string propName, string propValue, Element template )
		{
			return InplaceUtils.SetMultiPropertyValue( ModelSearchHelper.GetEntity( element ), propName, propValue, StereotypeConverter );
		}

		private static IPropertyValueConverter StereotypeConverter
		{
			get
			{
				// The editor is looked up only on first access; later accesses return the cached
				// converter.
				if ( myStereotypeConverter == null )
					myStereotypeConverter = PropertyManagerAccess.PropertyManager.GetEditor( "$editor.link_stereotype" ).Converter;
				return myStereotypeConverter;
			}
		}

		protected override Property AddProperty( Element element, string propName, string propValue )
		{
			// Together with CanAddProperty returning false, this means new stereotype properties
			// cannot be added through this performer.
			return null;
		}

		protected override bool CanAddProperty( Element element, string propName, string propValue )
		{
			return false;
		}

		protected override PropertyEnumeration Properties( Element element, string propName )
		{
			return EmptyEnumeration.getPropertyEnumeration();
		}
		
		protected override ICollection PropertyNames( Element element )
		{
			return myPropNames;
		}
	}//end EntityStereotypePropertyPerformer
}
