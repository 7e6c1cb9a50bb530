/*
 * Converts property values to and from text in two ways. The persisted form uses invariant-culture
 * type converters and falls back to Base64 of binary-serialized objects or raw byte arrays. The
 * display form uses culture-sensitive conversion through the property type's converter.
 * StringToObject and the ObjectToString overloads are meant to round-trip one PropertyDescriptor's
 * value, while the Disp pair handles text shown to users.
 */
namespace Elrevia.ITE
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;

	public class DotNetUtils
	{
		/// <summary>
		/// A null or empty string always yields null. Otherwise the property's converter is tried
		/// first, then Base64 binary-formatted data for ISerializable types, then plain Base64 for
		/// byte arrays; any other type gets the raw string back.
		/// </summary>
		public static object StringToObject(PropertyDescriptor pd, string str)
		{
			object result;
			if (str == null || str.Length == 0)
				result = null;
			else
			{
				TypeConverter conv = pd.Converter;
				if (conv != null && conv.CanConvertFrom(typeof(string)))
					result = conv.ConvertFromInvariantString(str);
				else
				{
					if (pd.PropertyType.GetInterface("ISerializable", false) != null)
					{
						byte[] b = Convert.FromBase64String(str);
						MemoryStream ms = new MemoryStream(b);
						IFormatter frmt = new BinaryFormatter();
						result = frmt.Deserialize(ms);
						ms.Close();
					}
					else if (pd.PropertyType == typeof(Byte[]))
						result = Convert.FromBase64String(str);
					else
						result = str;
				}
			}
			return result;
		}

		public static string ObjectToString(TypeConverter conv, object obj)
		{
			string result;
			if (obj == null)
				result = string.Empty;
			else
			{
				// The converter is used only when it converts both to and from string, so the text
				// it writes can be read back by StringToObject with the same converter.
				if (conv != null && conv.CanConvertTo(typeof(string)) && conv.CanConvertFrom(typeof(string)))
					result = conv.ConvertToInvariantString(obj);
				else
				{
					// A null object gives an empty string, which StringToObject turns back into
					// null, so null round-trips.
					if (obj is ISerializable)
					{
						MemoryStream ms = new MemoryStream();
						IFormatter frmt = new BinaryFormatter();
						frmt.Serialize(ms, obj);
						result = Convert.ToBase64String(ms.ToArray());
						ms.Close();
					}
					else if (obj is Byte[])
						result = Convert.ToBase64String((Byte[])obj);
					else
						result = obj.ToString();
				}
			}
			return result;
		}

		public static string ObjectToString(PropertyDescriptor pd, object obj)
		{
			if (pd == null)
				return DotNetUtils.ObjectToString(obj);
			else
				return DotNetUtils.ObjectToString(pd.Converter, obj);
		}

		/// <summary>
		/// The converter comes from the object's runtime type, not from any declared property type.
		/// </summary>
		public static string ObjectToString(object obj)
		{
			if (obj == null)
				return string.Empty;
			else
				return DotNetUtils.ObjectToString(TypeDescriptor.GetConverter(obj.GetType()), obj);
		}

		/// <summary>
		/// Unlike StringToObject, this uses culture-sensitive ConvertFromString and the converter
		/// of the property type rather than pd.Converter. It returns null when that converter
		/// cannot read strings.
		/// </summary>
		public static object DispStringToObject(PropertyDescriptor pd, string str)
		{
			Type t = pd.PropertyType;
			object obj = null;
			TypeConverter conv = TypeDescriptor.GetConverter(t);
			if (conv != null && conv.CanConvertFrom(typeof(string)))
				obj = conv.ConvertFromString(str);
			return obj;
		}

		public static string ObjectToDispString(PropertyDescriptor pd, object obj)
		{
			Type t = pd.PropertyType;
			string s = string.Empty;
			TypeConverter conv = TypeDescriptor.GetConverter(t);
			// ToString is the fallback only when the converter cannot write strings; a null object
			// with no such converter gives an empty string.
			if (conv != null && conv.CanConvertTo(typeof(string)))
				s = conv.ConvertToString(obj);
			else if (obj != null)
				s = obj.ToString();
			return s;
		}
	}
}
