/*
 * Serves the "@stereotype" property through the base property-performer hooks and lets a subclass
 * put an internal stereotype ahead of the stored ones. GetInternalStereotype returns null here, so
 * by default reads and writes go straight to the element's own "@stereotype" values. When a
 * subclass returns a value, GetValue prefers it, Properties lists it first, and the set and add
 * checks refuse to store that same value again.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;


namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	public class StereotypePropertyPerformer : BasicPropertyPerformer
	{
		/// <summary>
		/// This is the only name reported by PropertyNames, whatever propName is asked about.
		/// </summary>
		private static ArrayList propNames = new ArrayList(new string[]{"@stereotype"});

		#region IPropertyPerformer Members implementation

		protected override string GetValue(Element element, string propName)
		{
			string ret = GetInternalStereotype(element);
			if (ret == null)
			{
				ret = element.getPropertyValue("@stereotype");
			}
			
			return ret;
		}

		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			PropertyEnumeration propEnum = element.properties("@stereotype");
			string internStereotype = GetInternalStereotype(element);
			if (internStereotype != null)
			{
				ArrayList props = new ArrayList();
				// The adapter is named "stereotype" (the leading @ stripped) and comes before the
				// element's stored stereotype properties.
				props.Add(new PropertyAdapter("@stereotype".Substring(1), internStereotype, element));
				while (propEnum.hasMoreElements())
				{
					props.Add(propEnum.next());
				}
				propEnum = EnumerationConverter.CreatePropertyEnumeration(props);
			}
			
			return propEnum;
		}
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			string internStereotype = GetInternalStereotype(element);
			// String == compares values, so storing a copy of the internal stereotype is refused.
			if (internStereotype != null && internStereotype == propValue)
			{
				return false;
			}
			return element.canSetPropertyValue("@stereotype", propValue, template);
		}
		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			return element.setPropertyValue("@stereotype", propValue, template);
		}

		protected override bool CanAddProperty(Element element, string propName, string propValue)
		{
			string internStereotype = GetInternalStereotype(element);
			if (internStereotype != null && internStereotype == propValue)
			{
				return false;
			}
			return ((PropertyMap)element).canAddProperty("@stereotype", propValue);
		}
		protected override Property AddProperty(Element element, string propName, string propValue)
		{
			return ((PropertyMap)element).addProperty("@stereotype", propValue);
		}

		protected virtual string GetInternalStereotype(Element element)
		{
			return null;
		}
		protected override ICollection PropertyNames(Element element)
		{
			return propNames;
		}
		#endregion
	}
}
