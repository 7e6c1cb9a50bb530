/*
 * Declares string constants grouped into structs that have no instance fields, so each struct is
 * only a named scope reached as Type.NAME. One public struct holds keys starting with
 * '$property.common.'. Two small public structs hold '$property.note.' and '$editor.object.' keys.
 * The remaining structs hold sets of value strings such as link types, visibility levels and
 * stereotypes. C# copies const values into every assembly that compiles against them, so a changed
 * public string reaches other assemblies only after they are rebuilt, while the internal structs
 * are visible only inside this assembly.
 */
namespace Elrevia.Together.UMLDiagrams1x.Common.Properties {
	/// <summary>
	/// Each value is '$property.common.' plus a lowercase suffix, usually the constant name in
	/// lowercase: NAME gives 'name', CLIENT_ROLE gives 'client_role' and TYPE2 gives 'type2'. Other
	/// structs reuse these constant names for different strings; ClassDiagramProperties.TYPE, for
	/// example, is '$property.type'.
	/// </summary>
	public struct CommonProperties {
		public const string NAME = "$property.common.name";
		/// <summary>
		/// NAME_RO is the NAME key plus '_ro'. ClassDiagramProperties pairs CONST_RO and STATIC_RO
		/// the same way, so each pair differs only by that ending.
		/// </summary>
		public const string NAME_RO = "$property.common.name_ro";
		public const string FOREGROUNDCOLOR = "$property.common.foregroundcolor";
		public const string BACKGROUNDCOLOR = "$property.common.backgroundcolor";
		public const string AUTHOR = "$property.common.author";
		public const string SINCE = "$property.common.since";
		public const string VERSION = "$property.common.version";
		public const string ALIAS = "$property.common.alias";
		public const string NAMESPACE = "$property.common.namespace";
		public const string PACKAGE = "$property.common.package";
		public const string DIAGRAM_STEREOTYPE = "$property.common.diagram_stereotype";
		/// <summary>
		/// CLIENT and SUPPLIER begin two mirrored groups. For each CLIENT_X there is a SUPPLIER_X
		/// whose value differs only in 'client' versus 'supplier', as in 'client_role' and
		/// 'supplier_role'. Keep the pairs in step when adding a key.
		/// </summary>
		public const string CLIENT = "$property.common.client";
		public const string SUPPLIER = "$property.common.supplier";
		public const string LABEL = "$property.common.label";
		public const string CLIENT_CARDINALITY = "$property.common.client_cardinality";
		public const string CLIENT_QUALIFIER = "$property.common.client_qualifier";
		public const string CLIENT_ROLE = "$property.common.client_role";
		public const string CLIENT_NAVIGABLE = "$property.common.client_navigable";
		public const string CLIENT_DERIVED = "$property.common.client_derived";
		public const string CLIENT_UNION = "$property.common.client_union";
		public const string CLIENT_REDEFINES = "$property.common.client_redefines";
		public const string CLIENT_SUBSETS = "$property.common.client_subsets";
		public const string SUPPLIER_CARDINALITY = "$property.common.supplier_cardinality";
		public const string SUPPLIER_QUALIFIER = "$property.common.supplier_qualifier";
		public const string SUPPLIER_ROLE = "$property.common.supplier_role";
		public const string SUPPLIER_NAVIGABLE = "$property.common.supplier_navigable";
		public const string SUPPLIER_DERIVED = "$property.common.supplier_derived";
		public const string SUPPLIER_UNION = "$property.common.supplier_union";
		public const string SUPPLIER_REDEFINES = "$property.common.supplier_redefines";
		public const string SUPPLIER_SUBSETS = "$property.common.supplier_subsets";
		/// <summary>
		/// These three are key strings. The strings in LinkTypeValues and LinkDirectedValues below
		/// start with 'link.' instead, so none of them equals a key here.
		/// </summary>
		public const string AGGREGATION_KIND = "$property.common.aggregation_kind";
		public const string LINK_TYPE = "$property.common.link_type";
		public const string DIRECTED = "$property.common.directed";
		public const string ASSOCIATED_CLASS = "$property.common.associated_class";
		public const string STEREOTYPE = "$property.common.stereotype";
		public const string EXPLANATION = "$property.common.explanation";
		public const string LINK_STEREOTYPE = "$property.common.link_stereotype";
		public const string SEND_TIME = "$property.common.send_time";
		public const string RECEIVE_TIME = "$property.common.receive_time";
		/// <summary>
		/// CONSTRAINT ('constraint') and CONSTRAINTS ('constraints') differ by one letter and are
		/// separate keys.
		/// </summary>
		public const string CONSTRAINT = "$property.common.constraint";
		public const string QNAME = "$property.common.qname";
		/// <summary>
		/// This is a second client group: multiplicity, visibility, unique and ordered. The
		/// SUPPLIER_ group from SUPPLIER_MULTIPLICITY on mirrors it by the same prefix rule.
		/// </summary>
		public const string CLIENT_MULTIPLICITY = "$property.common.client_multiplicity";
		public const string CLIENT_VISIBILITY = "$property.common.client_visibility";
		public const string CLIENT_UNIQUE = "$property.common.client_unique";
		public const string CLIENT_ORDERED = "$property.common.client_ordered";
		public const string DESCRIPTION = "$property.common.description";
		public const string SUPPLIER_MULTIPLICITY = "$property.common.supplier_multiplicity";
		public const string SUPPLIER_VISIBILITY = "$property.common.supplier_visibility";
		public const string SUPPLIER_UNIQUE = "$property.common.supplier_unique";
		public const string SUPPLIER_ORDERED = "$property.common.supplier_ordered";
		/// <summary>
		/// VISIBILITY, MULTIPLICITY, CARDINALITY, ROLE and QUALIFIER are the unprefixed forms of
		/// the end keys above, such as 'role' beside 'client_role' and 'supplier_role'.
		/// </summary>
		public const string VISIBILITY = "$property.common.visibility";
		public const string MULTIPLICITY = "$property.common.multiplicity";
		public const string TYPE = "$property.common.type";
		public const string TYPE2 = "$property.common.type2";
		public const string CARDINALITY = "$property.common.cardinality";
		public const string ROLE = "$property.common.role";
		public const string QUALIFIER = "$property.common.qualifier";
		public const string ATTRIBUTE_STEREOTYPE = "$property.common.attribute_stereotype";
		/// <summary>
		/// CONSTRAINT_LANGUAGE joins its parts with an underscore ('constraint_language'), whereas
		/// the language keys below use a dot.
		/// </summary>
		public const string CONSTRAINT_LANGUAGE = "$property.common.constraint_language";
		public const string CUSTOM_PROPERTY = "$property.common.custom_property";
		public const string CONSTRAINTS = "$property.common.constraints";
		public const string NAMESPACE_FOLDER = "$property.common.namespace_folder";
		public const string PRECONDITION = "$property.common.precondition";
		public const string POSTCONDITION = "$property.common.postcondition";
		/// <summary>
		/// Each of these four keys is its base key plus '.language'. For example,
		/// '$property.common.precondition' becomes '$property.common.precondition.language', and
		/// 'ownedrule' becomes 'ownedrule.language'.
		/// </summary>
		public const string PRECONDITION_LANGUAGE = "$property.common.precondition.language";
		public const string POSTCONDITION_LANGUAGE = "$property.common.postcondition.language";
		public const string OWNED_RULE = "$property.common.ownedrule";
		public const string OWNED_RULE_LANGUAGE = "$property.common.ownedrule.language";
	}
	
	/// <summary>
	/// These are two internal value strings sharing the prefix 'Ocl.Constraint.Language.', one
	/// ending in 'Ocl' and one in 'Text'.
	/// </summary>
	internal struct ConstraintLanguagesValues {
		public const string OCL = "Ocl.Constraint.Language.Ocl";
		public const string TEXT = "Ocl.Constraint.Language.Text";
	}
	
	/// <summary>
	/// These are internal value strings under 'link.directed.'. DIRECTED here is
	/// 'link.directed.directed', which is a different string from CommonProperties.DIRECTED
	/// ('$property.common.directed').
	/// </summary>
	internal struct LinkDirectedValues {
		public const string AUTOMATIC = "link.directed.automatic";
		public const string DIRECTED = "link.directed.directed";
		public const string UNDIRECTED = "link.directed.undirected";
	}
	
	/// <summary>
	/// These are internal value strings under 'link.type.': association, aggregation and
	/// composition.
	/// </summary>
	internal struct LinkTypeValues {
		public const string ASSOCIATION = "link.type.association";
		public const string AGGREGATION = "link.type.aggregation";
		public const string COMPOSITION = "link.type.composition";
	}
	
	/// <summary>
	/// These are public keys under '$property.note.': TEXT and TEXTONLY, whose values differ only
	/// by the 'only' ending.
	/// </summary>
	public struct NoteProperties {
		public const string TEXT = "$property.note.text";
		public const string TEXTONLY = "$property.note.textonly";
	}
	
	/// <summary>
	/// These public keys use the '$editor.object.' prefix rather than '$property.', for persistence
	/// and stereotype.
	/// </summary>
	public struct ObjectPropertyEditors {
		public const string OBJECT_PERSISTANCE = "$editor.object.persistence";
		public const string OBJECT_STEREOTYPE = "$editor.object.stereotype";
	}
	
	/// <summary>
	/// These are internal value strings under 'parameterDirection.': in, inout, out and return,
	/// plus undefined as a fifth value.
	/// </summary>
	internal struct ParameterDirection {
		public const string UNDEFINED = "parameterDirection.undefined";
		public const string IN = "parameterDirection.in";
		public const string INOUT = "parameterDirection.inout";
		public const string OUT = "parameterDirection.out";
		public const string RETURN = "parameterDirection.return";
	}
	
	/// <summary>
	/// These are public value strings under 'Persistence.', with a capital P: transient, static and
	/// persistence.
	/// </summary>
	public struct PersistenceValues {
		public const string TRANSIENT = "Persistence.transient";
		public const string STATIC = "Persistence.static";
		public const string PERSISTENCE = "Persistence.persistence";
	}
	
	/// <summary>
	/// Each value is 'Stereotype.' plus a suffix kept exactly as written, with mixed case and
	/// hyphens, as in 'Stereotype.dataManagement', 'Stereotype.IDL' and 'Stereotype.mi-detail'. An
	/// ordinal comparison matches only that exact spelling. STEREOTYPE here is
	/// 'Stereotype.stereotype', which is unrelated to CommonProperties.STEREOTYPE.
	/// </summary>
	public struct StereotypeValues {
		public const string ACCESS = "Stereotype.access";
		public const string APPLICATION = "Stereotype.application";
		public const string ABSTRACT_FACTORY = "Stereotype.abstractfactory";
		public const string ACTOR = "Stereotype.actor";
		public const string BECOMES = "Stereotype.becomes";
		public const string BIND = "Stereotype.bind";
		public const string BOUNDARY = "Stereotype.boundary";
		public const string CALL = "Stereotype.call";
		public const string COMPILATION = "Stereotype.compilation";
		public const string CONSTRUCTOR = "Stereotype.constructor";
		public const string CONTAINER = "Stereotype.container";
		public const string CONTROL = "Stereotype.control";
		public const string COMMUNICATE = "Stereotype.communicate";
		public const string DATA_MANAGEMENT = "Stereotype.dataManagement";
		public const string DERIVE = "Stereotype.derive";
		public const string DESCRIPTION = "Stereotype.description";
		public const string DESTRUCTOR = "Stereotype.destructor";
		public const string DOCUMENT = "Stereotype.document";
		public const string ENTITY = "Stereotype.entity";
		public const string ENUMERATION = "Stereotype.enumeration";
		public const string EVENT = "Stereotype.event";
		public const string EXCEPTION = "Stereotype.exception";
		public const string EXECUTABLE = "Stereotype.executable";
		public const string EXTERNAL = "Stereotype.external";
		public const string FACADE = "Stereotype.facade";
		public const string FACTORY = "Stereotype.factory";
		public const string FILE = "Stereotype.file";
		public const string FRAMEWORK = "Stereotype.framework";
		public const string FRIEND = "Stereotype.friend";
		public const string HUMAN_INTERACTION = "Stereotype.humanInteraction";
		public const string IDL = "Stereotype.IDL";
		public const string IMPLEMENTATION_CLASS = "Stereotype.implementationClass";
		public const string IMPORT = "Stereotype.import";
		public const string INCLUDE = "Stereotype.include";
		public const string INFORMATION = "Stereotype.information";
		public const string INSTANCEOF = "Stereotype.instanceOf";
		public const string INSTANTIATE = "Stereotype.instantiate";
		public const string INTERFACE = "Stereotype.interface";
		public const string LIBRARY = "Stereotype.library";
		public const string METACLASS = "Stereotype.metaclass";
		public const string MERGE = "Stereotype.merge";
		public const string MI_DETAIL = "Stereotype.mi-detail";
		public const string MOMENT_INTERVAL = "Stereotype.moment-interval";
		public const string PAGE = "Stereotype.page";
		public const string PARTY = "Stereotype.party";
		public const string PLACE = "Stereotype.place";
		public const string PLUG_IN_POINT = "Stereotype.plug-in-point";
		public const string POWERTYPE = "Stereotype.powertype";
		public const string PROBLEM_DOMAIN = "Stereotype.problemDomain";
		public const string PROCESS = "Stereotype.process";
		public const string PROPERTY = "Stereotype.property";
		public const string QUERY = "Stereotype.query";
		public const string REFINE = "Stereotype.refine";
		public const string ROLE = "Stereotype.role";
		public const string RUNTIME = "Stereotype.runTime";
		public const string SEND = "Stereotype.send";
		public const string STEREOTYPE = "Stereotype.stereotype";
		public const string STRUCT = "Stereotype.struct";
		public const string SYSTEM = "Stereotype.system";
		public const string SUBSYSTEM = "Stereotype.subsystem";
		public const string SUPPORTS = "Stereotype.supports";
		public const string SYSTEM_INTERCATION = "Stereotype.systemInteraction";
		public const string TABLE = "Stereotype.table";
		public const string TEST_COMPONENT = "Stereotype.testComponent";
		public const string THING = "Stereotype.thing";
		public const string THREAD = "Stereotype.thread";
		public const string TRACE = "Stereotype.trace";
		public const string TYPE = "Stereotype.type";
		public const string UPDATE = "Stereotype.update";
		public const string UNION = "Stereotype.union";
		public const string USE = "Stereotype.use";
		public const string UTILITY = "Stereotype.utility";
		public const string VISITOR = "Stereotype.visitor";
		public const string WORKER = "Stereotype.worker";
		public const string CASE_WORKER = "Stereotype.caseworker";
		public const string INTERNAL_WORKER = "Stereotype.internalworker";
		public const string MANAGER = "Stereotype.manager";
		public const string DATABASE = "Stereotype.database";
	}
	
	/// <summary>
	/// These are public value strings under 'Synchronization.': call, synchronous, asynchronous,
	/// wait and nowait. CALL here is 'Synchronization.call', a different string from
	/// StereotypeValues.CALL.
	/// </summary>
	public struct SynchronizationValues {
		public const string CALL = "Synchronization.call";
		public const string SYNCHRONOUS = "Synchronization.synchronous";
		public const string ASYNCHRONOUS = "Synchronization.asynchronous";
		public const string WAIT = "Synchronization.wait";
		public const string NOWAIT = "Synchronization.nowait";
	}
	
	/// <summary>
	/// These are internal value strings under 'visibility.': public, protected, package and
	/// private, plus undefined.
	/// </summary>
	internal struct Visibility {
		public const string PUBLIC = "visibility.public";
		public const string PROTECTED = "visibility.protected";
		public const string PACKAGE = "visibility.package";
		public const string PRIVATE = "visibility.private";
		public const string UNDEFINED = "visibility.undefined";
	}
}
