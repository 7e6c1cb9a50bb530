/*
 * Routes reads, checks and writes of one property to the entity that ModelSearchHelper.GetEntity
 * resolves for the element. A stored "undefined" is shown as null, and a null display value is
 * stored as "undefined". The performer refuses to add properties and lists neither properties nor
 * names.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.ModelBasics.BasicPerformers;
using System.Collections;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties
{
	internal class ObjectFlowLinkEffectPropertyPerformer : BasicPropertyPerformer
	{
		public ObjectFlowLinkEffectPropertyPerformer() {}

		protected override string GetValue(Element element, string propName)
		{
			// The value is read from the resolved entity, not from the element passed in.
			return GetDisplayValue( ((PropertyMap)ModelSearchHelper.GetEntity(element)).getPropertyValue(propName));
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			// A null display value is converted to "undefined" before the check, so the check sees
			// the value that SetValue would actually store.
			return ((Element)ModelSearchHelper.GetEntity(element)).canSetPropertyValue(propName, ConvertFromDisplay(propValue), template);
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			return ((Element)ModelSearchHelper.GetEntity(element)).setPropertyValue(propName, ConvertFromDisplay(propValue), template);
		}

		/// <summary>
		/// Together with the empty AddProperty, Properties and PropertyNames, this leaves the
		/// performer with only the one named value to get and set.
		/// </summary>
		protected override bool CanAddProperty(Element element, string propName, string propValue)
		{
			return false;
		}

		protected override Property AddProperty(Element element, string propName, string propValue)
		{
			return null;
		}

		protected override PropertyEnumeration Properties(Element element, string propName)
		{
			return EmptyEnumeration.getPropertyEnumeration();
		}

		protected override ICollection PropertyNames(Element element)
		{
			return EMPTY_STRING_COLLECTION;
		}
		
		private string GetDisplayValue(string val)
		{
			// The literal is the receiver, so a null val does not throw and is returned unchanged.
			if(("undefined".Equals(val)))
			{
				return null;
			}
			return val;
		}

		/// <summary>
		/// This is the inverse of GetDisplayValue, so null and "undefined" round-trip to each
		/// other.
		/// </summary>
		private string ConvertFromDisplay(string val)
		{
			if(val == null)
			{
				return "undefined";
			}
			return val;
		}
	}
}
