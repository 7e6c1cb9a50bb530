using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.UI.Properties
{
	/// <summary>
	/// Converts the type of a property to and from another representation.
	/// </summary>
	internal class PropertyTypeConverter : TypeConverter
	{
		private IProperty m_property;
		private Element m_element;
		/// <summary>
		/// Built on the first GetStandardValues call and reused, so later changes to the property's
		/// values are not picked up by this instance.
		/// </summary>
		private StandardValuesCollection m_standardValuesCollection;

		/// <summary>
		/// Initializes an instance of PropertyTypeConverter class
		/// </summary>
		/// <param name="property">Associated property.</param>
		/// <param name="element">Associated element.</param>
		public PropertyTypeConverter(IProperty property, Element element)
		{
			this.m_property = property;
			this.m_element = element;
		}

		/// <summary>
		/// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context.
		/// </summary>
		/// <param name="context">Context class.</param>
		/// <returns>True if StandardValuesSuported attribute is set, false otherwise.</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// Attributes is a flag set; only this bit is tested, and other flags on the property
			// do not affect the result.
			return (m_property.Attributes & PropertySheetAttribute.StandardValuesSuported) != 0;
		}

		/// <summary>
		/// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context
		/// </summary>
		/// <param name="context">Context class.</param>
		/// <returns>Collection of standard values for the data type this type converter is designed for</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The list is built once per converter instance.
			if (m_standardValuesCollection == null)
			{
				ArrayList arrayList = new ArrayList();
				string[] standartValues = m_property.GetValues();
				// A null result from GetValues gives an empty collection rather than null.
				if (standartValues != null)
				{
					for (int i = 0; i < standartValues.Length; i++)
					{
						arrayList.Add(standartValues[i]);
					}
				}

				m_standardValuesCollection = new StandardValuesCollection(arrayList);
			}
			return m_standardValuesCollection;
		}
		
		/// <summary>
		/// Returns whether the collection of standard values returned from GetStandardValues is an exclusive list using the specified context 
		/// </summary>
		/// <param name="context">Context class.</param>
		/// <returns>True if StandardValuesExclusive attribute is set, false otherwise.</returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return (m_property.Attributes & PropertySheetAttribute.Exclusive) != 0;
		}

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter using the context
		/// </summary>
		/// <param name="context">Context class.</param>
		/// <param name="sourceType">Type of the object we're checking for</param>
		/// <returns>True if object can be converted, false otherwise</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Only text typed into the grid can be converted; every other source type is refused.
			return typeof(string).Equals(sourceType);
		}

		/// <summary>
		/// Converts the given value to the type of this converter 
		/// </summary>
		/// <param name="context">Context class.</param>
		/// <param name="culture">Culture info.</param>
		/// <param name="val">Value to convert</param>
		/// <returns>Converted value or empty string</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
		{
			// Null becomes an empty string, so this conversion never returns null.
			if (val == null)
			{
				return "";
			}
			// Any non-null input, not only a string, is turned into text with ToString.
			return val.ToString();
		}

		/// <summary>
		/// Returns whether this object supports properties, using the specificated context
		/// </summary>
		/// <param name="context">Context class.</param>
		/// <returns>True if there are child properties</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			IProperty[] childProperties = m_property.GetChildProperties();
			// A null list and an empty list both count as having no children, so no expander is
			// shown.
			bool supported = childProperties != null && childProperties.Length > 0;
			return supported;
		}

		/// <summary>
		/// Returns a PropertyDescriptorCollection for the type  of the component
		/// </summary>
		/// <param name="context">Context.</param>
		/// <param name="value">Property value.</param>
		/// <param name="attributes">Property attributes.</param>
		/// <returns>Properties descriptor collection.</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptor[] pd = null;

			IProperty[] childProperties = m_property.GetChildProperties();
			if (childProperties != null)
			{
				pd = new PropertyDescriptor[childProperties.Length];
				for (int i = 0; i < childProperties.Length; i++)
				{
					// Every child descriptor is bound to the same element as this property.
					pd[i] = ElementTypeConverter.CreateElementDescriptor(m_element, childProperties[i]);
				}
			}

			// The grid needs a collection, never null, so a property without children gets an
			// empty one.
			if (pd == null)
			{
				pd = new PropertyDescriptor[0];
			}
		   
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(pd);
			return pdc;
		}
	}
}
