namespace Elrevia.Together.OpenAPI3.Model.Utils.Propertypaths
{
	/// <summary>
	/// The property names of the model's code elements, as the property performers name them
	/// (<c>using static</c>); spelled as the same properties are in <c>PropertySet</c>.
	/// </summary>
	public class Elements
	{
		public const string PROP_NAME = "$name";
		public const string PROP_ALIAS = "Alias";
		public const string PROP_ASSOCIATES = "@Associates";
		public const string PROP_DOCCOMMENT = "@docComment";
		public const string PROP_STEREOTYPE = "@stereotype";
		public const string PROP_VISIBILITY = "@visibility";
		public const string PROP_LANGUAGE = "$language";
		public const string PROP_STATIC = "@Static";
		public const string PROP_NEW = "@New";
		public const string PROP_SEALED = "$Sealed";
		public const string PROP_EXTERN = "$Extern";
		public const string PROP_OVERRIDE = "$Override";
		public const string PROP_VIRTUAL = "$Virtual";
		public const string PROP_READONLY = "$ReadOnly";
		public const string PROP_PARAMS = "$Params";
		public const string PROP_BODY = "$Body";
		public const string PROP_BODY_GETTER = "$GetterBody";
		public const string PROP_BODY_SETTER = "$SetterBody";
		public const string PROP_INITIALVALUE = "$InitialValue";
		public const string PROP_OUTPUT = "@output";
		public const string PROP_PRECONDITIONS = "@preconditions";
		public const string PROP_POSTCONDITIONS = "@postconditions";
		public const string PROP_SEMANTICS = "@semantics";
		public const string PROP_SINCE = "@Since";
		/// <summary>The element's attribute sections (its code attributes) as text.</summary>
		public const string PROP_CODE = "$attributesectionText";
		public const string PROP_CLIENT = "$Client";
		public const string PROP_SUPPLIER = "$Supplier";
		public const string PROP_GENERIC_PARAMETERS = "$generic_parameters";
		public const string PROP_GENERIC_PARAMETERS_TEXT = "$generic_parameters_text";
	}
}
