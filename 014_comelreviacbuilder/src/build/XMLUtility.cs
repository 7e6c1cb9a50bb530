#pragma warning disable 109

namespace com.elrevia.cbuilder.build
{






using com.ms.vjsharp.lang;
using System.Xml.Serialization;
using System.Collections;

public partial class XMLUtility
{

	private static readonly System.Collections.Hashtable serializerHash;

	/// <summary>
	/// Private constructor - no instance should be created.
	/// </summary>
	private unsafe XMLUtility()
	{
	} //XMLUtility

	/// <summary>
	/// Deserialize an object of class clazz from textReader.  This method
	/// uses System.Xml.Serialization.XmlSerializer, and constructs an
	/// XmlSerializer object based on the class clazz.
	/// </summary>
	public static object deserialize(java.lang.Class aClass,
		System.IO.StreamReader reader)
	{
		if (reader != null)
		{
			try
			{
			  System.String className = aClass.getName();
			  // The cache is only read here and never written, so a new serializer is built on
			  // every call when the class is missing.
			  XmlSerializer serializer = (XmlSerializer)XMLUtility.serializerHash[className];
			  if(serializer == null)
				serializer = new XmlSerializer(System.Type.GetType(className, true, false));
			  System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(reader);
			  // With no resolver, external DTDs and entities are not fetched while the XML is
			  // read.
			  xmlReader.XmlResolver = null;
			  // Only significant whitespace is kept, so indentation between elements does not
			  // reach the deserializer.
			  xmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
			  xmlReader.Normalization = true;
			  return serializer.Deserialize(xmlReader);
			}
			catch (System.Exception e)
			{
				// Every failure, whether in parsing, type lookup or the data itself, comes out as
				// IllegalArgumentException carrying only the message. The inner exception and
				// stack trace are dropped.
				throw new java.lang.IllegalArgumentException(e.Message);
			}
		}
		else
		{
			// A null reader gives null, not an exception.
			return null;
		}
	} //deserialize


	/// <summary>
	/// Deserialize an object of class clazz from file.
	/// </summary>
	public static object deserialize(java.lang.Class aClass, java.io.File file)
	{
		// A file that is missing gives null, the same as a null file. Callers cannot tell this
		// apart from an empty result.
		if (file != null && file.exists())
		{
			System.IO.StreamReader reader = new System.IO.StreamReader(file.getAbsolutePath());
			try
			{
				return deserialize(aClass, reader);
			}
			finally
			{
				// The reader is closed even when deserialization throws.
				reader.Close();
			}
		}
		else
			return null;
	} //deserialize


	/// <summary>
	/// Serialize object to writer.  This method
	/// uses System.Xml.Serialization.XmlSerializer, and constructs an
	/// XmlSerializer object based on the object's given type.
	/// </summary>
	public static void  serialize(System.Object obj, System.IO.StreamWriter writer)
	{
		// A null object or null writer is ignored silently, and nothing is written.
		if (obj != null && writer != null)
		{
			try
			{
				// The serializer is built from the object's runtime class name, so a subclass is
				// written as that subclass.
				XmlSerializer serializer = new XmlSerializer(System.Type.GetType(ObjectImpl.getClass(obj).getName(), true, false));
				serializer.Serialize(writer, obj);
			}
			catch (System.Exception e)
			{
				throw new java.lang.IllegalArgumentException(e.Message);
			}
		}
	} //serialize


	/// <summary>
	/// Serialize object to file.
	/// </summary>
	public static void  serialize(System.Object obj, java.io.File file)
	{
		// The file is created or truncated only when both arguments are non-null.
		if (obj != null && file != null)
		{
			System.IO.StreamWriter writer = new System.IO.StreamWriter(file.getAbsolutePath());
			try
			{
				serialize(obj, writer);
			}
			finally
			{
				// The writer is closed on failure too, which can leave a partly written file
				// behind.
				writer.Close();
			}
		}
	} //serialize

	public static System.String [] getContentsOfLocale(System.Object[] array)
	{
		return getContentsOfLocale(array, java.util.Locale.getDefault());
	} //getContentsOfLocale

	public static System.String [] getContentsOfLocale(System.Object[] array, java.util.Locale locale)
	{
		// The true flag is the difference from getArrayOfLocales, which passes false.
		System.Object[] retArray = getArrayOfLocale(array, locale, true);
		return getContentsOfArray(retArray);
	} //getContentsOfLocale

	public static System.String  getContentOfLocale(System.Object[] array)
	{
		return getContentOfLocale(array, java.util.Locale.getDefault());
	}
	public static System.String  getContentOfLocale(System.Object[] array, java.util.Locale locale)
	{
		System.Object[] retArray = getArrayOfLocale(array, locale, true);
		return getContentOfArray(retArray);
	}

	public static System.Object[] getArrayOfLocales(System.Object[] array)
	{
		return getArrayOfLocales(array, java.util.Locale.getDefault());
	}
	public static System.Object[] getArrayOfLocales(System.Object[] array, java.util.Locale locale)
	{
		return getArrayOfLocale(array, locale, false);
	}

	/// <summary>
	/// Find the value in a PlatformStringType array that is for the platform given as a parameter.
	/// </summary>
	public static System.String  getPlatformItem(com.elrevia.cbuilder.build.toolset.xml.PlatformStringType [] strings, System.String  curPlatform)
	{
		// A null strings array throws here. An empty array falls through to the empty-string
		// result.
		for (int i = 0; i < strings.Length; i++)
		{
			com.elrevia.cbuilder.build.toolset.xml.PlatformStringType str = strings[i];
			// if str.platform matches curPlatform, return this string.
			if (StringImpl.equals(curPlatform, str.platform))
				return str.Value;
		}
		// otherwise, find the one without a platform and return it. There should be only one:
		for (int i = 0; i < strings.Length; i++)
		{
			com.elrevia.cbuilder.build.toolset.xml.PlatformStringType str = strings[i];
			// An entry with no platform acts as the fallback for any platform.
			if (str.platform == null)
				return str.Value;
		}
		// Otherwise, there is no platform match and there is no universal. Return the first item, or "" if there is none.
		return (strings.Length > 0 ? strings[0].Value : "");
	}

	/// <summary>
	/// Each cbuilder collection of resourcestrings is an array with an even number of entries
	/// The even numbered entries ([0], [2], etc) are locales, the odd ones are contents of the element
	/// This wants to return the contents for the locale of the current cbuilder.
	/// </summary>
	public static System.String  getContentOfArray(System.Object[] array)
	{
		System.String [] retArray = getContentsOfArray(array);
		// Null and empty both map to the empty string, so callers never get null back.
		if ((retArray == null) || (retArray.Length == 0))
		{
			return "";
		}
		else
		{
			return retArray[0];
		}
	}

	public virtual System.Object MemberwiseClone()
	{
		return base.MemberwiseClone();
	}

	public override System.String ToString()
	{
		return ObjectImpl.jloToString((System.Object) this);
	}
} // class XMLUtility
} // namespace com.elrevia.cbuilder.build
