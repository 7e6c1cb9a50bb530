namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Constant values defined for class diagram properties.
	/// </summary>
	public struct ClassDiagramProperties
	{
		/// <summary>
		/// A constant for Abstract-property.
		/// </summary>
		public const string ABSTRACT = "$property.abstract";

		/// <summary>
		/// A constant for Associates-property.
		/// </summary>
		public const string ASSOCIATES = "$property.associates";

		/// <summary>
		/// A constant for Attribute Stereotype-property.
		/// </summary>
		public const string ATTRIBUTE_STEREOTYPE = "$property.attribute_stereotype";

		/// <summary>
		/// A constant for Class Extends-property.
		/// </summary>
		public const string CLASS_EXTENDS = "$property.class_extends";

		/// <summary>
		/// A constant for Class Implements-property.
		/// </summary>
		public const string CLASS_IMPLEMENTS = "$property.class_implements";

		/// <summary>
		/// A constant for Class Stereotype-property.
		/// </summary>
		public const string CLASS_STEREOTYPE = "$property.class_stereotype";

		/// <summary>
		/// A constant for Const-property.
		/// </summary>
		public const string CONST = "$property.const";

		/// <summary>
		/// A constant for Declared-property.
		/// </summary>
		public const string DECLARED = "$property.declared";

		/// <summary>
		/// A constant for Default-property.
		/// </summary>
		public const string DEFAULT = "$property.default";

		/// <summary>
		/// A constant for Extern-property.
		/// </summary>
		public const string EXTERN = "$property.extern";

		/// <summary>
		/// A constant for File-property.
		/// </summary>
		public const string FILE = "$property.file";

		/// <summary>
		/// A constant for Getter-property.
		/// </summary>
		public const string GETTER = "$property..getter";

		/// <summary>
		/// A constant for Method Handles-property.
		/// </summary>
		public const string METHOD_HANDLES = "$property.method_handles";

		/// <summary>
		/// A constant for Method Implements-property.
		/// </summary>
		public const string METHOD_IMPLEMENTS = "$property.method_implements";

		/// <summary>
		/// A constant for Must Inherit-property.
		/// </summary>
		public const string MUST_INHERIT = "$property.mustinherit";

		/// <summary>
		/// A constant for Must Override-property.
		/// </summary>
		public const string MUST_OVERRIDE = "$property.mustoverride";

		/// <summary>
		/// A constant for Initial-property.
		/// </summary>
		public const string INITIAL = "$property.initial";

		/// <summary>
		/// A constant for Initial VB-property.
		/// </summary>
		public const string INITIAL_VB = "$property.initial_vb";

		/// <summary>
		/// A constant for Enum Value-property.
		/// </summary>
		public const string INITIAL_ENUM_VALUE = "$property.initial_enum_value";

		/// <summary>
		/// A constant for Enum Value VB-property.
		/// </summary>
		public const string INITIAL_ENUM_VALUE_VB = "$property.initial_enum_value_vb";

		/// <summary>
		/// A constant for Class Inherits-property.
		/// </summary>
		public const string CLASS_INHERITS = "$property.class.inherits";

		/// <summary>
		/// A constant for Interface Inherits-property.
		/// </summary>
		public const string INTERFACE_INHERITS = "$property.interface.inherits";

		/// <summary>
		/// A constant for Input-property.
		/// </summary>
		public const string INPUT = "$property.input";

		/// <summary>
		/// A constant for Interface Extends-property.
		/// </summary>
		public const string INTERFACE_EXTENDS = "$property.interface_extends";

		/// <summary>
		/// A constant for New-property.
		/// </summary>
		public const string NEW = "$property.new";

		/// <summary>
		/// A constant for Not Inheritable-property.
		/// </summary>
		public const string NOTINHERITABLE = "$property.notinheritable";

		/// <summary>
		/// A constant for Not Overridable-property.
		/// </summary>
		public const string NOTOVERRIDABLE = "$property.notoverridable";

		/// <summary>
		/// A constant for Operation Stereotype-property.
		/// </summary>
		public const string OPERATION_STEREOTYPE = "$property.operation_stereotype";

		/// <summary>
		/// A constant for Output-property.
		/// </summary>
		public const string OUTPUT = "$property.output";

		/// <summary>
		/// A constant for Overloads-property.
		/// </summary>
		public const string OVERLOADS = "$property.overloads";

		/// <summary>
		/// A constant for Override-property.
		/// </summary>
		public const string OVERRIDE = "$property.override";

		/// <summary>
		/// A constant for Overrides-property.
		/// </summary>
		public const string OVERRIDES = "$property.overrides";

		/// <summary>
		/// A constant for Overridable-property.
		/// </summary>
		public const string OVERRIDABLE = "$property.overridable";

		/// <summary>
		/// A constant for Parameters-property.
		/// </summary>
		public const string PARAMS = "$property.params";

		/// <summary>
		/// A constant for Parameters VB-property.
		/// </summary>
		public const string PARAMS_VB = "$property.params_vb";

		/// <summary>
		/// A constant for Path-property.
		/// </summary>
		public const string PATH = "$property.path";

		/// <summary>
		/// A constant for Persistent-property.
		/// </summary>
		public const string PERSISTENT = "$property.persistent";

		/// <summary>
		/// A constant for Post Condition-property.
		/// </summary>
		public const string POSTCONDITION = "$property.postcondition";

		/// <summary>
		/// A constant for Pre Condition-property.
		/// </summary>
		public const string PRECONDITION = "$property.precondition";

		/// <summary>
		/// A constant for Read Only-property.
		/// </summary>
		public const string READONLY = "$property.readonly";

		/// <summary>
		/// A constant for Read Write Access-property.
		/// </summary>
		public const string READWRITE_ACCESS = "$proeprty.read_write_access";

		/// <summary>
		/// A constant for Return Type-property.
		/// </summary>
		public const string RETURN_TYPE = "$property.return_type";

		/// <summary>
		/// A constant for Return Type VB-property.
		/// </summary>
		public const string RETURN_TYPE_VB = "$property.return_type_vb";

		/// <summary>
		/// A constant for Sealed-property.
		/// </summary>
		public const string SEALED = "$property.sealed";

		/// <summary>
		/// A constant for Semantics-property.
		/// </summary>
		public const string SEMANTICS = "$property.semantics";

		/// <summary>
		/// A constant for Setter-property.
		/// </summary>
		public const string SETTER = "$property.setter";

		/// <summary>
		/// A constant for Shadows-property.
		/// </summary>
		public const string SHADOWS = "$property.shadows";

		/// <summary>
		/// A constant for Shared-property.
		/// </summary>
		public const string SHARED = "$property.shared";

		/// <summary>
		/// A constant for Static-property.
		/// </summary>
		public const string STATIC = "$property.static";

		/// <summary>
		/// A constant for Static Ro-property.
		/// </summary>
		public const string STATIC_RO = "$property.static_ro";

		/// <summary>
		/// A constant for Time-property.
		/// </summary>
		public const string TIME = "$property.time";

		/// <summary>
		/// A constant for Type-property.
		/// </summary>
		public const string TYPE = "$property.type";

		/// <summary>
		/// A constant for Virtual-property.
		/// </summary>
		public const string VIRTUAL = "$property.virtual";

		/// <summary>
		/// A constant for AsCircle-property.
		/// </summary>
		public const string ASCIRCLE = "$property.asCircle";

		/// <summary>
		/// A constant for Visibility-property.
		/// </summary>
		public const string VISIBILITY = "$property.visibility";

		/// <summary>
		/// A constant for Visibility2-property.
		/// </summary>
		public const string VISIBILITY2 = "$property.visibility2";

		/// <summary>
		/// A constant for Volatile-property.
		/// </summary>
		public const string VOLATILE = "$property.volatile";

		/// <summary>
		/// A constant for WithEvents-property.
		/// </summary>
		public const string WITHEVENTS = "$property.withevents";

	} // of struct
} // of namespace
