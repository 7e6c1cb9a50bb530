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

		/// <summary>
		/// An association link's $link_type, as its property editor offers it.
		/// </summary>
		public class LinkType
		{
			public const string ASSOCIATION = "association";
			public const string AGGREGATION = "aggregation";
			public const string COMPOSITION = "composition";
		}

		/// <summary>
		/// Whether an association link is drawn directed.
		/// </summary>
		public class LinkDirected
		{
			public const string AUTOMATIC = "automatic";
			public const string DIRECTED = "directed";
			public const string UNDIRECTED = "undirected";
		}
	}
}
