using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>
	/// Base of the property performers (registered as "CProperty" or "ReferenceProperty"): hands
	/// the model's property actions (085's PerformerLauncher) to the members a subclass overrides.
	/// data[0] is the element, data[1] the property's name, data[2] its value, data[3] the template.
	/// </summary>
	public abstract class BasicPropertyPerformer : IPerformer
	{
		public static readonly ICollection EMPTY_STRING_COLLECTION = new string[0];

		public virtual object Perform(PerformerAction nAction, params object[] data)
		{
			Element element = data.Length > 0 ? data[0] as Element : null;
			string propName = data.Length > 1 ? data[1] as string : null;
			string propValue = data.Length > 2 ? data[2] as string : null;
			Element template = data.Length > 3 ? data[3] as Element : null;
			switch (nAction)
			{
				case PerformerAction.GET_PROPERTY:
					return GetValue(element, propName);
				case PerformerAction.PROPERTY_GETALL:
					return Properties(element, propName);
				case PerformerAction.GET_ALL_PROPERTY_NAMES:
					return PropertyNames(element);
				case PerformerAction.PROPERTY_REMOVED:
					return GetInternalPropertyNames(element);
				case PerformerAction.CAN_SET_PROPERTY_VALUE:
					return CanSetValue(element, propName, propValue, template);
				case PerformerAction.SET_PROPERTY:
					return SetValue(element, propName, propValue, template);
				case PerformerAction.CAN_ADD_PROPERTY:
					return CanAddProperty(element, propName, propValue);
				case PerformerAction.ADD_PROPERTY:
					return AddProperty(element, propName, propValue);
				case PerformerAction.CAN_REMOVE_PROPERTY:
				case PerformerAction.CAN_REMOVE_OBJECT:
				case PerformerAction.REMOVE_DERIVED_PROPERTY:
					return false;
			}
			return null;
		}

		protected virtual string GetValue(Element element, string propName)
		{
			return null;
		}

		/// <summary>
		/// The properties of this name, or with no name every property of PropertyNames that has
		/// a value.
		/// </summary>
		protected virtual PropertyEnumeration Properties(Element element, string propName)
		{
			ArrayList properties = new ArrayList();
			ICollection names = (propName == null || propName.Length == 0) ? PropertyNames(element) : new string[] { propName };
			foreach (string name in names)
			{
				string value = GetValue(element, name);
				if (value != null)
					properties.Add(new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(name, value, element));
			}
			return EnumerationConverter.CreatePropertyEnumeration(properties);
		}

		protected virtual ICollection PropertyNames(Element element)
		{
			return EMPTY_STRING_COLLECTION;
		}

		/// <summary>
		/// Names this performer keeps to itself: the model leaves them out of the element's
		/// properties.
		/// </summary>
		protected virtual ICollection GetInternalPropertyNames(Element element)
		{
			return EMPTY_STRING_COLLECTION;
		}

		protected virtual bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return false;
		}

		protected virtual Property SetValue(Element element, string propName, string propValue, Element template)
		{
			return null;
		}

		protected virtual bool CanAddProperty(Element element, string propName, string propValue)
		{
			return false;
		}

		protected virtual Property AddProperty(Element element, string propName, string propValue)
		{
			return null;
		}
	}
}
