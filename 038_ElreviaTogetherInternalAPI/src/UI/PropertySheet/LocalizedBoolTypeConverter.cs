using System;
using System.ComponentModel;
using System.Globalization;

using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	/// <summary>
	/// Converts a bool property to string and vice versa and populate properties with bol drop down values.
	/// </summary>
	public class LocalizedBoolTypeConverter: TypeConverter
	{
		/// <summary>
		/// Returns whether this converter can convert an object of a specified type to the type of this converter, using a specified context.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <param name="sourceType">Type sourceType.</param>
		/// <returns>True If it's a string, false otherwise.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Only strings are accepted, matching the drop-down entries produced by
			// GetStandardValues.
			return (typeof(string) == sourceType);
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <param name="destinationType">Type destinationType.</param>
		/// <returns>True If it's a string, false otherwise.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return (typeof(string) == destinationType);
		}

		/// <summary>
		/// Converts the given localized string to a bool, using the specified context.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <param name="culture">Culture Info.</param>
		/// <param name="value">Value.</param>
		/// <returns>True if value was converted to true, false if value is anything else</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string val2 = value as string;
			if ( val2 != null )
			{
				// Exact, case-sensitive match against the current "OptionValue.True" text; any
				// other string, including a different casing, converts to false.
				string sTrue = ResourcesAccess.ResManager.CoreResourceProvider().GetString("OptionValue.True");
				return (sTrue == val2);
			}
			// Non-string values go to the base converter, which throws NotSupportedException for
			// them.
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <param name="culture">Culture info.</param>
		/// <param name="value">Value to convert.</param>
		/// <param name="destinationType">Type of destinationType.</param>
		/// <returns>The localized text for a bool value, otherwise the value itself.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// value must not be null, because GetType is called on it directly.
			if ( typeof(bool) == value.GetType() )
			{
				bool bVal     = (bool)value;
				string sTrue  = ResourcesAccess.ResManager.CoreResourceProvider().GetString("OptionValue.True");
				string sFalse = ResourcesAccess.ResManager.CoreResourceProvider().GetString("OptionValue.False");
				if ( bVal == false )
					return sFalse;
				else
					return sTrue;
			}
			// Non-bool values come back unchanged, not converted to destinationType.
			return value;
		}

		/// <summary>
		/// Returns true if this object supports a standard set of values that can be picked from a list, using the specified context.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <returns>Boolean</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns true if the collection of standard values returned from GetStandardValues is an exclusive list of possible values, 
		/// using the specified context.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <returns>True if GetStandardValues supports exclusivley standard values, false otherwise.</returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive, so the grid offers only the two drop-down entries and no free text.
			return true;
		}      
  
		/// <summary>
		/// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext.</param>
		/// <returns>TypeConverter.StandardValuesCollection.</returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string sTrue  = ResourcesAccess.ResManager.CoreResourceProvider().GetString("OptionValue.True");
			string sFalse = ResourcesAccess.ResManager.CoreResourceProvider().GetString("OptionValue.False");
			
			// True is listed before False. The texts are read again on each call, so the list
			// follows the current resources.
			TypeConverter.StandardValuesCollection svc = new TypeConverter.StandardValuesCollection(new string[]{sTrue,sFalse});
			
			return svc;
		}
	}
}
