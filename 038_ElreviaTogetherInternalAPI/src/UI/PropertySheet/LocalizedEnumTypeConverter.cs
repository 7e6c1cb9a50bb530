using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Resources;
using System.Collections;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	/// <summary>
	/// Converts an enum property to/from string (for localization purposes; use the full name of the Enum value) .
	/// Also provides standard values for Enum properties.
	/// </summary>
	public class LocalizedEnumTypeConverter: TypeConverter
	{
		/// <summary>Holds enum type</summary>
		protected Type m_EnumType;

		/// <summary>
		/// Initializes the LocalizedEnumTypeConverter
		/// </summary>
		/// <param name="EnumType">type of the enum</param>
		public LocalizedEnumTypeConverter(Type EnumType)
		{
			// The enum type is required; its full name forms the prefix of every resource key.
			if ( ( EnumType == null ) ) 
				throw new ArgumentNullException("EnumType");
			m_EnumType = EnumType;
		}
      
		/// <summary>
		/// Returns whether this converter can convert an object of a specified type to the type of this converter, using a specified context.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="sourceType">type of source</param>
		/// <returns>true if this is string</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Only strings are accepted, matching the localized drop-down entries.
			return (typeof(string) == sourceType);
		}

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.  </param>
		/// <param name="destinationType">destination type</param>
		/// <returns>True if this converter can perform the conversion, false otherwise. </returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return ( typeof(string) == destinationType );
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
		/// <param name="culture">The CultureInfo to use as the current culture </param>
		/// <param name="value">The Object to convert </param>
		/// <returns>The matching enum value; throws if the string matches no localized value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
							 
			string strVal = value as string;
			
			if ( strVal != null )
			{
				// The first name in Enum.GetNames order whose localized text matches wins, so
				// members sharing a text resolve to the earlier one.
				string[] sValues = Enum.GetNames(m_EnumType);
				foreach( string sVal in sValues)
				{
					if (strVal == GetString(m_EnumType,sVal))
						return Enum.Parse(m_EnumType,sVal);
				}
				// Text matching no member's localized text throws rather than falling back to a
				// default value.
				throw new Exception(strVal + " is not a valid value.");
			}
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
		/// <param name="culture">The CultureInfo to use as the current culture </param>
		/// <param name="value">The Object to convert </param>
		/// <param name="destinationType">The Type to convert the value parameter to </param>
		/// <returns>The localized text of an enum value, the value itself if it is a string, otherwise null.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			string strVal = null;
			
			// Detects enum instances by their direct base type; value must not be null.
			if ( typeof (System.Enum) == value.GetType().BaseType )
			{
				// Uses the value's own type for the key, not m_EnumType.
				strVal = GetString(value.GetType(),value.ToString());
			}
			else 
			{
				// Values that are neither enums nor strings give null.
				strVal = value as string;
			}
	
			return strVal;
		}

		/// <summary>
		/// Returns true if this object supports a standard set of values that can be picked from a list, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <returns>Always true.</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}


		/// <summary>
		/// Returns true if the collection of standard values returned from GetStandardValues is an exclusive list of possible values, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
		/// <returns>Always true.</returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context
		/// </summary>
		/// <param name="context">Context Information</param>
		/// <returns>Standard values for this type converter</returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
		   
			// context and its PropertyDescriptor must be set; the list is built only when the
			// declared property type is an enum.
			if ( typeof (System.Enum) == context.PropertyDescriptor.PropertyType.BaseType )
			{
				ArrayList list = new ArrayList();
				
				// The public static fields of an enum are exactly its members; the instance field
				// holding the value is excluded.
				FieldInfo[] aFieldInfos	= m_EnumType.GetFields(BindingFlags.Static | BindingFlags.Public);
				
				foreach ( FieldInfo fi in aFieldInfos )
				{
					list.Add(fi.Name);
				}

				ArrayList standardValues = new ArrayList(list.Count);
				string s;
				foreach(string item in list)
				{
					s=GetString(m_EnumType,item);
					// Members whose lookup returns null are left out, and because the list is
					// exclusive they cannot be picked in the grid.
					if(s!=null)
						standardValues.Add(s);
				}

				return new StandardValuesCollection(standardValues);
			}
			
			return base.GetStandardValues(context);
		}

		private string GetString(Type t,string name)
		{
			// Key is the enum's full name, a dot and the member name, e.g. "N.Color" and "Red"
			// give "N.Color.Red".
			return ResourcesAccess.ResManager.CoreResourceProvider().GetString(t.FullName + "." + name);
		}  
	}
}
