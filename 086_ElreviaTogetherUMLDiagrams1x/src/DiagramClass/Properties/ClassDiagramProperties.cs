/*
 * Public property keys, mostly '$property.' plus a lowercase suffix with no diagram segment,
 * unlike the '$property.common.' keys in CommonProperties. Constant names shared with that struct
 * give different strings: TYPE is '$property.type' here but '$property.common.type' there. As
 * public consts, these values are copied into every assembly compiled against them.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties {
	public struct ClassDiagramProperties {
		public const string ABSTRACT = "$property.abstract";
		public const string ASSOCIATES = "$property.associates";
		public const string ATTRIBUTE_STEREOTYPE = "$property.attribute_stereotype";
		public const string CLASS_EXTENDS = "$property.class_extends";
		public const string CLASS_IMPLEMENTS = "$property.class_implements";
		public const string CLASS_STEREOTYPE = "$property.class_stereotype";
		public const string CLASS_STEREOTYPE_SIMPLE = "$property.class_stereotype_simple";
		public const string ENUM_EXTENDS = "$property.enum_extends";
		/// <summary>
		/// CONST_RO, like STATIC_RO and VISIBILITY_DELPHI_NET_RO below, is its base key plus '_ro'.
		/// This is the same pairing CommonProperties uses for NAME_RO.
		/// </summary>
		public const string CONST = "$property.const";
		public const string CONST_RO = "$property.const_ro";
		public const string DECLARED = "$property.declared";
		public const string DEFAULT = "$property.default";
		public const string EXTERN = "$property.extern";
		public const string FILE = "$property.file";
		public const string GETTER = "$property..getter";
		public const string METHOD_HANDLES = "$property.method_handles";
		public const string METHOD_IMPLEMENTS = "$property.method_implements";
		public const string MUST_INHERIT = "$property.mustinherit";
		public const string MUST_OVERRIDE = "$property.mustoverride";
		public const string INITIAL = "$property.initial";
		public const string INITIAL_ENUM_VALUE = "$property.initial_enum_value";
		/// <summary>
		/// The two inherits keys join with a dot ('class.inherits', 'interface.inherits'), while
		/// the extends keys join with an underscore ('class_extends').
		/// </summary>
		public const string CLASS_INHERITS = "$property.class.inherits";
		public const string INTERFACE_INHERITS = "$property.interface.inherits";
		public const string INPUT = "$property.input";
		public const string INTERFACE_EXTENDS = "$property.interface_extends";
		public const string NEW = "$property.new";
		public const string NOTINHERITABLE = "$property.notinheritable";
		public const string NOTOVERRIDABLE = "$property.notoverridable";
		public const string OPERATION_STEREOTYPE = "$property.operation_stereotype";
		public const string OUTPUT = "$property.output";
		public const string OVERLOADS = "$property.overloads";
		public const string OVERRIDE = "$property.override";
		public const string OVERRIDES = "$property.overrides";
		public const string OVERRIDABLE = "$property.overridable";
		public const string PARAMS = "$property.params";
		public const string PATH = "$property.path";
		public const string PERSISTENT = "$property.persistent";
		/// <summary>
		/// These are '$property.precondition' and '$property.postcondition', separate from the
		/// same-named '$property.common.' keys.
		/// </summary>
		public const string POSTCONDITION = "$property.postcondition";
		public const string PRECONDITION = "$property.precondition";
		public const string READONLY = "$property.readonly";
		public const string READWRITE_ACCESS = "$proeprty.read_write_access";
		public const string RETURN_TYPE = "$property.return_type";
		public const string SEALED = "$property.sealed";
		public const string SEMANTICS = "$property.semantics";
		public const string SETTER = "$property.setter";
		public const string SHADOWS = "$property.shadows";
		public const string SHARED = "$property.shared";
		public const string STATIC = "$property.static";
		public const string STATIC_RO = "$property.static_ro";
		public const string TIME = "$property.time";
		public const string TYPE = "$property.type";
		public const string EVENT_TYPE = "$property.event_type";
		public const string VIRTUAL = "$property.virtual";
		public const string AS_CIRCLE = "$property.asCircle";
		public const string AS_CLASS = "$property.asClass";
		public const string CLASS_VISIBILITY = "$property.classVisibility";
		public const string VISIBILITY = "$property.visibility";
		/// <summary>
		/// '$property.visibility.delphi.net' extends the VISIBILITY key with dotted segments.
		/// VISIBILITY2 is a separate key, 'visibility2'.
		/// </summary>
		public const string VISIBILITY_DELPHI_NET = "$property.visibility.delphi.net";
		public const string VISIBILITY_DELPHI_NET_RO = "$property.visibility.delphi.net.ro";
		public const string VISIBILITY2 = "$property.visibility2";
		public const string VOLATILE = "$property.volatile";
		public const string WITHEVENTS = "$property.withevents";
		public const string ATTRIBUTES = "$property.attributes";
		/// <summary>
		/// The last five keys sit under '$property.class.': supplier qualifier, client qualifier,
		/// nullable, generic parameters and generic constraints.
		/// </summary>
		public const string SUPPLIER_QUALIFIER = "$property.class.supplier_qualifier";
		public const string CLIENT_QUALIFIER = "$property.class.client_qualifier";
		public const string NULLABLE = "$property.class.nullable";
		public const string GENERIC_PARAMETERS = "$property.class.generic_parameters";
		public const string GENERIC_CONSTRAINTS = "$property.class.generic_constraints";
	}
}
