namespace com.elrevia.cbuilder.build.toolset.xml
{
	/// <summary>
	/// Reads the localized texts of tool definition files.
	/// </summary>
	public class XMLUtility
	{
		/// <summary>
		/// Reads an object of the class from a tool definition, as the build's XMLUtility does.
		/// </summary>
		public static object deserialize(java.lang.Class aClass, System.IO.StreamReader reader)
		{
			return com.elrevia.cbuilder.build.XMLUtility.deserialize(aClass, reader);
		}

		/// <summary>
		/// The text for the current UI language, else the one with no language, else the first;
		/// "" when there is none.
		/// </summary>
		public static string getContentOfLocale(langStringType[] texts)
		{
			if (texts == null || texts.Length == 0)
				return "";
			string language = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			foreach (langStringType text in texts)
				if (text.lang != null && text.lang.StartsWith(language))
					return text.Value;
			foreach (langStringType text in texts)
				if (string.IsNullOrEmpty(text.lang))
					return text.Value;
			return texts[0].Value;
		}
	}
}
