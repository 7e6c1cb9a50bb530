namespace Elrevia.Together.OpenAPI3.Properties
{
	/// <summary>
	/// The values that model properties take, a class of constants for each property.
	/// </summary>
	public partial class PropertiesValue
	{
		/// <summary>
		/// The source languages an element's $language names (the domains of persistent unique
		/// names).
		/// </summary>
		public class Language
		{
			public const string CSHARP = "csharp";
			public const string CPP = "cpp";
			public const string VBNET = "vbnet";
			public const string DELPHI = "delphi";
		}
	}
}
