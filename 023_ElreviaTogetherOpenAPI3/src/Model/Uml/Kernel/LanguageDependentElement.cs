/*
 * Constants for the LanguageDependentElement metaclass: its name and a single-valued, writable
 * string property "$language" with the default text "null", shared through properties.LANGUAGE.
 */
using Elrevia.Together.OpenAPI3.Model.Metainfo;

namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    public class LanguageDependentElement
	{
		public const string METACLASS = "LanguageDependentElement";
		public const string LANGUAGE = "$language";

		#region Nested type: LANGUAGEPropertyData

		private class LANGUAGEPropertyData : PropertyData
		{
			internal LANGUAGEPropertyData()
				: base(LANGUAGE, TYPE, false, false, "null", false)
			{
			}
			private static readonly PropertyType TYPE = PropertyType.STRING_TYPE;
		}

		#endregion

		#region Nested type: properties

		public class properties
		{
			public static readonly PropertyData LANGUAGE = new LANGUAGEPropertyData();
		}

		#endregion
	}
}
