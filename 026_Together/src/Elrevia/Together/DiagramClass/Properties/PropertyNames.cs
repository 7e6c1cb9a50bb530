/*
 * Collects the string keys for class diagram element properties as constants on one struct, which
 * has no fields and serves only to group them. Some keys are written here as literal strings,
 * while the rest are copied from ClassDiagramProperties so the two sets cannot drift apart.
 * Because every member is const, each value is built into its callers when they compile, so
 * changing one here needs the callers rebuilt to see it.
 */
namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// The property names a language module lists for the class diagram's elements (058's property
	/// provider): the class diagram's own (ClassDiagramProperties), else 086's class diagram and common
	/// property names, as their providers register them. Written from its caller; in no file.
	/// </summary>
	public struct PropertyNames
	{
		/// <summary>
		/// Members set from ClassDiagramProperties carry whatever value that class declares, so
		/// both names always give the same key.
		/// </summary>
		public const string ABSTRACT = ClassDiagramProperties.ABSTRACT;
		/// <summary>
		/// Literal keys sit under "$property.common.", "$property.class." or plain "$property.", so
		/// a key's prefix does not follow from the member name. Compare against the full string.
		/// </summary>
		public const string ALIAS = "$property.common.alias";
		public const string ASSOCIATED_CLASS = "$property.common.associated_class";
		public const string ASSOCIATES = ClassDiagramProperties.ASSOCIATES;
		public const string AS_CIRCLE = "$property.asCircle";
		public const string ATTRIBUTES = "$property.attributes";
		public const string ATTRIBUTE_STEREOTYPE = ClassDiagramProperties.ATTRIBUTE_STEREOTYPE;
		public const string AUTHOR = "$property.common.author";
		/// <summary>
		/// BACKGROUND_COLOR and FOREGROUND_COLOR keys have no separator between the words, unlike
		/// the underscored keys around them.
		/// </summary>
		public const string BACKGROUND_COLOR = "$property.common.backgroundcolor";
		public const string CLASS_EXTENDS = ClassDiagramProperties.CLASS_EXTENDS;
		public const string CLASS_GENERIC_PARAMETERS = "$property.class.generic_parameters";
		public const string CLASS_IMPLEMENTS = ClassDiagramProperties.CLASS_IMPLEMENTS;
		public const string CLASS_STEREOTYPE = ClassDiagramProperties.CLASS_STEREOTYPE;
		/// <summary>
		/// Has a literal key of its own, distinct from CLASS_STEREOTYPE, which comes from
		/// ClassDiagramProperties.
		/// </summary>
		public const string CLASS_STEREOTYPE_SIMPLE = "$property.class_stereotype_simple";
		public const string CLIENT = "$property.common.client";
		public const string CLIENT_CARDINALITY = "$property.common.client_cardinality";
		public const string CLIENT_QUALIFIER = "$property.class.client_qualifier";
		public const string CLIENT_ROLE = "$property.common.client_role";
		public const string CONSTRAINTS = "$property.common.constraints";
		public const string CONST_RO = "$property.const_ro";
		public const string CUSTOM_PROPERTY = "$property.common.custom_property";
		public const string DIAGRAM_STEREOTYPE = "$property.common.diagram_stereotype";
		public const string DIRECTED = "$property.common.directed";
		public const string FILE = ClassDiagramProperties.FILE;
		public const string FOREGROUND_COLOR = "$property.common.foregroundcolor";
		public const string GETTER = ClassDiagramProperties.GETTER;
		public const string INITIAL = ClassDiagramProperties.INITIAL;
		public const string INITIAL_ENUM_VALUE = ClassDiagramProperties.INITIAL_ENUM_VALUE;
		public const string INPUT = ClassDiagramProperties.INPUT;
		public const string INTERFACE_EXTENDS = ClassDiagramProperties.INTERFACE_EXTENDS;
		public const string LABEL = "$property.common.label";
		public const string LINK_STEREOTYPE = "$property.common.link_stereotype";
		public const string LINK_TYPE = "$property.common.link_type";
		public const string NAME = "$property.common.name";
		public const string NAMESPACE = "$property.common.namespace";
		public const string NAMESPACE_FOLDER = "$property.common.namespace_folder";
		/// <summary>
		/// Read-only variants are separate keys, not a flag on the base key. NAME is
		/// "$property.common.name" while NAME_RO is "$property.common.name_ro";
		/// VISIBILITY_DELPHI_NET_RO follows the same pattern, and CONST_RO has no base partner
		/// here.
		/// </summary>
		public const string NAME_RO = "$property.common.name_ro";
		public const string OPERATION_STEREOTYPE = ClassDiagramProperties.OPERATION_STEREOTYPE;
		public const string OUTPUT = ClassDiagramProperties.OUTPUT;
		public const string OVERRIDE = ClassDiagramProperties.OVERRIDE;
		public const string PARAMS = ClassDiagramProperties.PARAMS;
		public const string PATH = ClassDiagramProperties.PATH;
		public const string PERSISTENT = ClassDiagramProperties.PERSISTENT;
		public const string POSTCONDITION = ClassDiagramProperties.POSTCONDITION;
		public const string PRECONDITION = ClassDiagramProperties.PRECONDITION;
		public const string SEALED = ClassDiagramProperties.SEALED;
		public const string SEMANTICS = ClassDiagramProperties.SEMANTICS;
		public const string SETTER = ClassDiagramProperties.SETTER;
		public const string SINCE = "$property.common.since";
		public const string STEREOTYPE = "$property.common.stereotype";
		public const string SUPPLIER = "$property.common.supplier";
		public const string SUPPLIER_CARDINALITY = "$property.common.supplier_cardinality";
		public const string SUPPLIER_QUALIFIER = "$property.class.supplier_qualifier";
		public const string SUPPLIER_ROLE = "$property.common.supplier_role";
		public const string TIME = ClassDiagramProperties.TIME;
		public const string VERSION = "$property.common.version";
		public const string VIRTUAL = ClassDiagramProperties.VIRTUAL;
		/// <summary>
		/// The visibility keys continue with dots, so ".ro" is appended rather than "_ro" as for
		/// NAME_RO.
		/// </summary>
		public const string VISIBILITY_DELPHI_NET = "$property.visibility.delphi.net";
		public const string VISIBILITY_DELPHI_NET_RO = "$property.visibility.delphi.net.ro";
	}
}
