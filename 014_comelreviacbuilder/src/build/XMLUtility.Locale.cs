namespace com.elrevia.cbuilder.build
{
	public partial class XMLUtility
	{
		static XMLUtility()
		{
			serializerHash = new System.Collections.Hashtable();
		}

		/// <summary>
		/// The locale and content pairs of the array ([0], [2] ... locales, [1], [3] ... contents)
		/// whose locale's language is the given one; when none is and fallBack is set, the pairs
		/// with no locale, else the first pair.
		/// </summary>
		private static object[] getArrayOfLocale(object[] array, java.util.Locale locale, bool fallBack)
		{
			System.Collections.ArrayList result = new System.Collections.ArrayList();
			if (array == null)
				return new object[0];
			for (int i = 0; i + 1 < array.Length; i += 2)
				if (array[i] != null && array[i].ToString().StartsWith(locale.ToString().Split('_')[0]))
					result.AddRange(new object[] { array[i], array[i + 1] });
			if (result.Count == 0 && fallBack)
			{
				for (int i = 0; i + 1 < array.Length; i += 2)
					if (array[i] == null || array[i].ToString().Length == 0)
						result.AddRange(new object[] { array[i], array[i + 1] });
				if (result.Count == 0 && array.Length >= 2)
					result.AddRange(new object[] { array[0], array[1] });
			}
			return result.ToArray();
		}

		/// <summary>
		/// The contents of the locale and content pairs.
		/// </summary>
		private static string[] getContentsOfArray(object[] array)
		{
			if (array == null)
				return null;
			string[] contents = new string[array.Length / 2];
			for (int i = 0; i < contents.Length; i++)
				contents[i] = array[2 * i + 1] == null ? null : array[2 * i + 1].ToString();
			return contents;
		}
	}
}
