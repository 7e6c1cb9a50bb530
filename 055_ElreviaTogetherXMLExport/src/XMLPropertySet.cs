namespace Elrevia.Together.XMLExport
{
	/// <summary>
	/// The names of the model properties the export reads (in no file of the part; the names are
	/// the model's own, as the performers and the exporter's ignore list give them).
	/// </summary>
	public class XMLPropertySet
	{
		public const string NAME = "$name";
		public const string LANGUAGE = "$language";
		public const string IMPORTED = "$imported";
		public const string VISIBILTY = "@visibility";
		public const string TYPE = "$type";
		public const string TYPE2 = "$typeName";
		public const string SHORT_TYPENAME = "$shortType";
		public const string TYPE_REFERENCED_ELEMENT = "$TypeRefElement";
		public const string RETURN_TYPE = "$ReturnTypeName";
		public const string RETURN_TYPE_REFERENCED_ELEMENT = "$ReturnTypeRefElement";
		public const string PARAMETERS = "$Parameters";
		public const string PARAM_MULTIPLICITY = "@multiplicity";
		public const string PARAM_DIRECTION = "@direction";
		public const string PARAM_DEFAULTVALUE = "$default";
		public const string INITIAL_VALUE = "$InitialValue";
		public const string ATTR_IS_ORDERED = "@isOrdered";
		public const string FULL_NAME = "$qualified_name";
		public const string LIBRARY_PACKAGE = "$libraryImport";
		public const string SHORTCUT = "$shortcutReference";
		public const string REQUIREMENT = "requirement";
	}
}
