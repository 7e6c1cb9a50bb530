using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Together.OpenAPI3.Notify
{
	/// <summary>
	/// Carried as Message in NotificationEventArgs for diagram notices. Id is fixed at construction
	/// and is not checked, so it may be null.
	/// </summary>
	public class DiagramEventInfo
	{
		/// <summary>
		/// Create an instance of the Notification Info entity
		/// </summary>
		/// <param name="Id"></param>
		public DiagramEventInfo(string Id)
		{
			// Stored as given, with no null or empty check.
			myId = Id;
		}

		/// <summary>
		/// The ID of the associated UIN
		/// </summary>
		public string Id
		{
			get
			{
				return this.myId;
			}
		}
		
		// Members (private)
		private readonly string myId;
	}

	/// <summary>
	/// Message payload for configuration-change notices.
	/// </summary>
	public class ConfigEventInfo
	{
		/// <summary>
		/// Create an instance of the Configuration Event Info entity
		/// </summary>
		/// <param name="PropertiesNames"></param>
		public ConfigEventInfo(System.Collections.Specialized.StringCollection PropertiesNames)
		{
			// The collection is kept by reference, so later edits by the caller show through
			// Names.
			propertiesNames = PropertiesNames;
		}

		/// <summary>
		/// The option values of the modified properties
		/// </summary>
		public System.Collections.IEnumerator Options
		{
			get
			{
				// Options always returns null. Callers must not enumerate it.
				return null;
			}
		}

		/// <summary>
		/// The names of the modified properties
		/// </summary>
		public System.Collections.Specialized.StringCollection Names
		{
			get
			{
				return this.propertiesNames;
			}
		}
		
		// Members (private)
		private readonly System.Collections.Specialized.StringCollection propertiesNames ;
	}

	/// <summary>
	/// Instance of the NotificationManager on the top of ServiceProvider
	/// </summary>
	public class NotificationDispatcher
	{
		public static INotificationDispatcher Instance
		{
			get
			{
				// Resolves on each call, with no caching. It returns null if the provider has no
				// INotificationDispatcher or returns an object of a different type.
				return Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(INotificationDispatcher)) as INotificationDispatcher;
			}
		}

	}

	/// <summary>
	/// Notification Event Args
	/// </summary>
	public class NotificationEventArgs : System.EventArgs
	{
		/// <summary>
		/// All three fields are set once in the constructor, and the class offers only read access
		/// to them.
		/// </summary>
		private EVENT_CATEGORY myCategory;
		private object myMessage;
		private object myInfo;
		
		/// <summary>
		/// Create an instance of the Event Args
		/// </summary>		
		public NotificationEventArgs(EVENT_CATEGORY Category, object Message, object Info)
		{
			myCategory = Category;
			myMessage = Message;
			myInfo = Info;
		}
		

		/// <summary>
		/// The category of the event
		/// </summary>
		public EVENT_CATEGORY Category
		{
			get
			{
				return this.myCategory;
			}
		}

		/// <summary>
		/// An article of the event, always one of the type DiagramEventInfo or
		/// ConfigEventInfo or OptionEventInfo or LanguageEventInfo (e.g myCategory= {Diagram} -> {Message = DiagramInfoEvent} 
		/// </summary>
		public object Message
		{
			get
			{
				return this.myMessage;
			}
		}

		/// <summary>
		/// Additional information
		/// </summary>
		public object Info
		{
			get
			{
				return this.myInfo;
			}
		}

		/// <summary>
		/// Each part goes on its own line. A null Message or Info shows as an empty string.
		/// </summary>
		public override string ToString()
		{
			return String.Format("Category {0}\nMessage {1}\nInfo {2}", myCategory, myMessage, myInfo);
		}
	}

}


namespace Elrevia.Together.OpenAPI3.Properties
{
	public class PropertySet
	{
		/// <summary>
		/// Type of the relationship associated with a relationship element
		/// </summary>
		public const string LINK_TYPE = "@link";

		/// <summary>
		/// The abstract modifier
		/// </summary>
		public const string ABSTRACT    = "$abstract";
		
		/// <summary>
		/// The name of the model element
		/// </summary>
		public const string NAME = "$name";

		/// <summary>
		/// The name of the element's type as it is persisted
		/// </summary>
		public const string TYPENAME = "$typeName";
		
		/// <summary>
		/// The "official" name of the element's type
		/// </summary>
		public const string SHORT_TYPENAME = "$shortType";

		/// <summary>
		/// Determines the visibility of a feature or element
		/// </summary>
		public const string VISIBILITY = "@visibility";

		/// <summary>
		/// Property that determines stereotype of an element, message or a return type
		/// </summary>
		public const string STEREOTYPE = "@stereotype";

		/// <summary>
		/// Alias of an element
		/// </summary>
		public const string ALIAS = "Alias";

		/// <summary>
		/// Property for determinig if an operation or attribute is static
		/// </summary>
		public const string STATIC = "@Static";

		/// <summary>
		/// Gets author of the element
		/// </summary>
		public const string AUTHOR = "@author"; 

		/// <summary>
		/// Gets/sets hyperlink for <see cref="PROVIDED_INTERFACE"/>, <see cref="REQURED_INTERFACE"/>
		/// </summary>
		public const string HYPERLINK = "@url";

		/// <summary>
		/// Attribute is readonly
		/// </summary>
		public const string READONLY = "$ReadOnly";
		/// <summary>
		/// READONLY and READONLY_MODIFIER are separate keys with separate stored values.
		/// </summary>
		public const string READONLY_MODIFIER = "$ReadOnlyModifier";

		/// <summary>
		/// The name of the return type in form "[<typename>] *".
		/// It has the "[]" suffix if it is a collection.
		/// The "*" suffix means zero or more references to the type.
		///</summary>
		public const string RETURN_TYPENAME = "$ReturnTypeName";

		/// <summary>
		/// The type or its base type
		/// </summary>
		public const string RETURN_TYPE_REFERENCED_ELEMENT = "$ReturnTypeRefElement";

		/// <summary>
		/// The alias of the type of a relationship as it is displayed in the 
		/// Properties window
		/// </summary>
		public const string TYPE_REFERENCED_ELEMENT = "$TypeRefElement";
		/// <summary>
		/// INITIALVALUE and CONSTRUCTOR_INITIALIZER are also separate keys.
		/// </summary>
		public const string INITIALVALUE = "$InitialValue";
		public const string CONSTRUCTOR_INITIALIZER = "$constructorInitializer";

		/// <summary>
		/// Override modifier
		/// </summary>
		public const string OVERRIDE = "$Override";	

		/// <summary>
		/// Operation virtual modifier
		/// </summary>
		public const string VIRTUAL = "$Virtual";

		
		/// <summary>
		/// Constant modifier
		/// </summary>
		public const string CONST = "$Const";
		
		
		/// <summary>
		/// Sealed modifier
		/// </summary>
		public const string SEALED = "$Sealed";

		
		/// <summary>
		/// The name of a property getter
		/// </summary>
		public const string GETTER = "$Getter";

		/// <summary>
		/// The name of a property setter
		/// </summary>
		public const string SETTER	= "$Setter";

		/// <summary>
		/// The body of an operation
		/// </summary>
		public const string BODY = "$Body";

		/// <summary>
		/// The body of a property getter in Delphi
		/// </summary>
		public const string GETTER_BODY = "$GetterBody";

		/// <summary>
		/// The body of a property setter in Delphi
		/// </summary>
		public const string SETTER_BODY = "$SetterBody";

		/// <summary>
		/// The inheritance relations for the diagram element
		/// </summary>
		public const string EXTENDS = "$Extends";

		/// <summary>
		/// The name of the interface that the lifeline implements
		/// </summary>
		public const string IMPLEMENTS = "$Implements";

		/// <summary>
		/// The list of parameters of a method
		/// </summary>
		public const string PARAMETERS = "$Parameters";

		/// <summary>
		/// Indicates whether an element is a source code or not
		/// </summary>
		public const string IS_SOURCE = "$isSourceCode";
		
		/// <summary>
		/// File name
		/// </summary>
		public const string FILE = "$file";

		/// <summary>
		/// library package
		/// </summary>
		public const string LIBRARY_PACKAGE = "$libraryImport";

		/// <summary>
		/// Component type
		/// </summary>
		public const string COMPONENT_TYPE = "$type";

		/// <summary>
		/// Diagram options in form ID="value";ID="value";ID="value"...
		/// </summary>
		public const string DIAGRAM_OPTIONS = "@__options";

		/// <summary>
		/// Explanation of an element
		/// </summary>
		public const string EXPLANATION = "$explanation";

		/// <summary>
		/// Namespace where an element is declared
		/// </summary>
		public const string NAMESPACE = "$Namespace";

		/// <summary>
		/// It keeps extends text
		/// </summary>
		public const string EXTENDS_TEXT = "$ExtendsText";

		/// <summary>
		/// It keeps implements text
		/// </summary>
		public const string IMPLEMENTS_TEXT = "$ImplementsText";

		/// <summary>
		/// It keeps method implements text
		/// </summary>
		public const string METHOD_IMPLEMENTS = "$MethodImplementsText";

		/// <summary>
		/// It keeps method handles text
		/// </summary>
		public const string METHOD_HANDLES = "$MethodHandlesText";

		/// <summary>
		/// Value is HM_COMPONENT, HM_DATABASE, HM_FILE, HM_EXECUTABLE, HM_TABLE,
		/// HM_WINDOW, HM_DIALOG, HM_FRAME
		/// </summary>
		public const string PERSISTENCE	= "$persistence";

		/// <summary>
		/// Indicates whether the local class is persistent or not.
		/// Attribute of a UML class.
		/// </summary>
		public const string PERSISTENT = "@persistent";

		/// <summary>
		/// Version information
		/// </summary>
		public const string VERSION = "@Version";

		/// <summary>
		/// Sinc information
		/// </summary>
		public const string SINCE = "@Since";

		/// <summary>
		/// Package in which an element is included
		/// </summary>
        public const string PACKAGE = "$Package";

		/// <summary>
		/// Client of an association
		/// </summary>
		public const string CLIENT = "$Client";

		/// <summary>
		/// Supplier of an association
		/// </summary>
		public const string SUPPLIER = "$Supplier";

		/// <summary>
		/// It keeps whether the method is isQuery or not
		/// </summary>
		public const string IS_QUERY = "@isQuery";


		/// <summary>
		/// Gets internal ID of a relation
		/// </summary>
		public const string LABEL = "@label"; 

		/// <summary>
		/// Gets referenced element of a relation
		/// </summary>
		public const string ASSOCIATEDCLASS = "@associationAsClass";

		/// <summary>
		/// Client role
		/// </summary>
		public const string CLIENT_ROLE = "@clientRole";
		
		/// <summary>
		/// The number of client's elements
		/// </summary>
		public const string CLIENT_CARDINALITY = "@clientCardinality";
		
		/// <summary>
		/// Indicates if the client's elements are in a specific order
		/// </summary>
		public const string CLIENT_IS_ORDERED = "@clientIsOrdered";
		
		/// <summary>
		/// Indicates if the client's elements are unique or not
		/// </summary>
		public const string CLIENT_IS_UNIQUE = "@clientIsUnique";
		

		/// <summary>
		/// Visibility of data
		/// </summary>
		public const string CLIENT_VISIBILITY = "@clientVisibility";
		
		/// <summary>
		/// Navigability of a client role
		/// </summary>
		public const string CLIENT_NAVIGABLE = "@clientNavigability";
		
		/// <summary>
		/// Indicates if the association's client is derived from the others
		/// </summary>
		public const string CLIENT_IS_DERIVED = "@clientIsDerived";
		
		
		/// <summary>
		/// Redefines feature value of a client role
		/// </summary>
		public const string CLIENT_REDEFINES = "@clientRedefines";
		
		/// <summary>
		/// Subsets feature value of a client role
		/// </summary>
		public const string CLIENT_SUBSETS = "@clientSubsets";
		
		/// <summary>
		/// Qualifier name
		/// </summary>
		public const string CLIENT_QUALIFIER = "@$clientQualifier";

		/// <summary>
		/// Keeps if client role is marked as a derived union
		/// </summary>
		public const string CLIENT_IS_UNION = "@clientIsDerivedUnion";
		
		

        #region Supplier properties

		/// <summary>
		/// Indicates if the supplier's elements are in a specific order
		/// </summary>
		public const string SUPPLIER_IS_ORDERED = "@supplierIsOrdered";
		
		/// <summary>
		/// Indicates if the supplier's elements are unique or not
		/// </summary>
		public const string SUPPLIER_IS_UNIQUE = "@supplierIsUnique";
		
		/// <summary>
		/// Supplier role
		/// </summary>
		public const string SUPPLIER_ROLE = "@supplierRole";
		
		/// <summary>
		/// The number of supplier's elements
		/// </summary>
		public const string SUPPLIER_CARDINALITY = "@supplierCardinality";
			
		/// <summary>
		/// Qualifier name
		/// </summary>
		public const string SUPPLIER_QUALIFIER = "@$supplierQualifier";
		
		/// <summary>
		/// Visibility of data
		/// </summary>
		public const string SUPPLIER_VISIBILITY = "@supplierVisibility";
		
		/// <summary>
		/// Navigability of a supplier role
		/// </summary>
		public const string SUPPLIER_NAVIGABLE = "@supplierNavigability";
		
		/// <summary>
		/// Indicates if the association's supplier is derived from the others
		/// </summary>
		public const string SUPPLIER_IS_DERIVED = "@supplierIsDerived";
		
		/// <summary>
		/// Redefies feature value of a supplier role
		/// </summary>
		public const string SUPPLIER_REDEFINES = "@supplierRedefines";
		
		/// <summary>
		/// Subsets feature value of a supplier role
		/// </summary>
		public const string SUPPLIER_SUBSETS = "@supplierSubsets";

		/// <summary>
		/// Keeps if supplier role is marked as a derived union
		/// </summary>
		public const string SUPPLIER_IS_UNION = "@supplierIsDerivedUnion";
		#endregion 

		/// <summary>
		/// Boolean property to determine whether a relation has arrow on or off
		/// </summary>
		public const string DIRECTED = "@directed";

		/// <summary>
		/// Gets or sets condition
		/// </summary>
		public const string CONDITION = "$condition";
	
		#region Message properties

		/// <summary>
		/// Event name
		/// </summary>
		public const string EVENT_NAME = "$event_name";
	
		/// <summary>
		/// Event arguments
		/// </summary>
		public const string EVENT_ARGUMENTS = "$event_arguments";

		/// <summary>
		/// Message guard condition
		/// </summary>
		public const string GUARD_CONDITION = "$guard_condition";

		/// <summary>
		/// Message action expression
		/// </summary>
		public const string ACTION_EXPRESSION = "$action_expression";

		/// <summary>
		/// Message signal sign
		/// </summary>
		public const string SEND_CLAUSE	= "$send_clause";
		/// <summary>
		/// Two separate keys: one for the send time and one for the receive time of a message.
		/// </summary>
		public const string SEND_TIME = "$send_time";
		public const string RECEIVE_TIME = "$receive_time";

		#endregion

		/// <summary>
		/// Gets or sets element constraint
		/// </summary>
		public const string CONSTRAINT = "$constraint";

		/// <summary>
		/// Gets/sets whether to show class as a circle
		/// </summary>
		public const string CIRCLEVIEW = "$circleView";

		/// <summary>
		/// Gets/sets whether to show class as a circle - backward compatibility
		/// </summary>
		public const string CIRCLEVIEW_OLD = "showCircle";

		/// <summary>
		/// Gets/sets whether to show role class as a part
		/// </summary>
		public const string VIEW_AS_CLASS = "view_as_class";

		#region Message properties - continued

		/// <summary>
		/// Lifeline execution time
		/// </summary>
		public const string EXECUTION_TIME = "@ExecutionTime";

		/// <summary>
		/// Message sequence number
		/// </summary>
		public const string SEQUENCE_NUMBER = "@SequenceNumber";

		/// <summary>
		/// Indicates whether a message is a creation one or not
		/// </summary>
		public const string CREATION = "@Creation";

		/// <summary>
		/// Indicates whether a message is a destruction one or not
		/// </summary>
		public const string DESTRUCTION = "@Destruction";

		/// <summary>
		/// Message arguments
		/// </summary>
		public const string ARGUMENTS	= "@Arguments";

		/// <summary>
		/// Return value
		/// </summary>
		public const string RETURN = "@Return";

		/// <summary>
		/// Return message arrow
		/// </summary>
		public const string RETURN_ARROW = "@ReturnArrow";

		/// <summary>
		/// Indicates whether a message is an iteration one or not
		/// </summary>
		public const string ITERATION = "@Iteration";

		/// <summary>
		/// Indicates whether a messages is synchronized or not
		/// </summary>
		public const string SYNCHRONIZATION = "@Synchronization";

		/// <summary>
		/// Indicates whether a message is delivered nonatomicaly (over several threats)
		/// </summary>
		public const string NONATOMIC_DELIVERY = "@NonatomicDelivery";

		/// <summary>
		/// Lifeline name
		/// </summary>
		public const string OPERATION = "@Operation";

		/// <summary>
		/// Lifeline UiqueId
		/// </summary>
		public const string OPERATION_ID = "@OperationId";

		/// <summary>
		/// Lifeline UiqueClass
		/// </summary>
		public const string OPERATION_CLASS = "@OperationClass";

		/// <summary>
		/// Branching anchor UID
		/// </summary>
		public const string BRANCHING_ANCHOR_UID = "@branchingAnchorUid";

		/// <summary>
		/// Old identifier
		/// </summary>
		public const string OLD_UIN = "@oldUIN";
		
		/// <summary>
		/// Chain number
		/// </summary>
		public const string CHAIN_NUMBER = "@ChainNumber";
		
		/// <summary>
		/// Order number
		/// </summary>
		public const string ORDER_NUMBER = "@OrderNumber";

		/// <summary>
		/// Order number
		/// </summary>
		public const string STMT_ORDER_NUMBER = "@StmtOrderNumber";
		
		/// <summary>
		/// Predecessor UiqueIdentifier
		/// </summary>
		public const string PREDECESSOR_UIN = "@PredecessorUin";

		/// <summary>
		/// Associated operation list of notes
		/// </summary>
		public const string ASSOCIATES = "@Associates";

		/// <summary>
		/// Tells whether the iteration is a new one or is a generic one
		/// </summary>
		public const string NEW	= "@New";

		/// <summary>
		/// Gets message parameters
		/// </summary>
		public const string PARAMS = "$Params";	 

		/// <summary>
		/// Gets value to act as text in UML extra label
		/// </summary>
		public const string UML_TEXT_PARAMS = "$UmlTextParams";	 

		/// <summary>
		/// Gets return value of operation
		/// </summary>
		public const string RETURNVALUE = "$ReturnValue";	

		/// <summary>
		/// Keeps Extern extra property of operation
		/// </summary>
		public const string EXTERN = "$Extern";
		#endregion

		/// <summary>
		/// Gets input of operation
		/// </summary>
		public const string INPUT = "@input";

		/// <summary>
		/// Gets output of operation
		/// </summary>
		public const string OUTPUT = "@output";

		/// <summary>
		/// Keeps time for operation
		/// </summary>
		public const string TIME = "@time";
	
		/// <summary>
		/// keeps pre conditions for operation
		/// </summary>
		public const string PRECONDITION = "@preconditions";

		/// <summary>
		/// keeps post conditions for operation
		/// </summary>
		public const string POSTCONDITION = "@postconditions";

		/// <summary>
		/// Keeps semantics for operation
		/// </summary>
		public const string SEMANTICS = "@semantics";

		/// <summary>
		/// Constructor modifier
		/// </summary>
		public const string CONSTRUCTOR	= "$Constructor";

		/// <summary>
		/// Destructor modifier
		/// </summary>
		public const string DESTRUCTOR	= "$Destructor";

		/// <summary>
		/// SdaProperties.INSTANTIATES repeats this string. The two must stay equal for both to
		/// reach the same stored property.
		/// </summary>
		public const string INSTANTIATES = "$Instantiates";

		/// <summary>
		/// Attribute that indicates whether a thread is concurrent
		/// </summary>
		public const string CONCURRENT = "$concurrent";
	
		/// <summary>
		/// Attribute that indicates whether a thread is active
		/// </summary>
		public const string ACTIVE = "$active";

		/// <summary>
		/// Attribute that indicates a multiple instance state of a class
		/// </summary>
		public const string MULTIINSTANCE = "$multiple_instance";
		
		/// <summary>
		/// Attribute that gets or sets stater
		/// </summary>
		public const string STATE = "$state";

		/// <summary>
		/// Keeps whether lifeline is destructed or not
		/// </summary>
		public const string DESTRUCTED = "@Destructed";

		/// <summary>
		/// Keeps whether lifeline is constructed or not
		/// </summary>
		public const string CONSTRUCTED = "@Constructed";


		#region Standard methods properties

		#region Sticky note properties
		/// <summary>
		/// Note's text
		/// </summary>
		public const string TEXT = "$note_text";
		
		/// <summary>
		/// Indicates whether a note is visible
		/// </summary>
		public const string TEXTONLY = "text_only";
		#endregion

	
		/// <summary>
		/// Attribute that holds the bounds of an element "left, top, width, height"
		/// </summary>
		public const string BOUNDS = "bounds";

		/// <summary>
		/// left component in bounds property
		/// </summary>
		public const string LEFT = "Left";

		/// <summary>
		/// top component in bounds property
		/// </summary>
		public const string TOP = "Top";

		/// <summary>
		/// width component in bounds property
		/// </summary>
		public const string WIDTH = "Width";

		/// <summary>
		/// height component in bounds property
		/// </summary>
		public const string HEIGHT = "Height";

		/// <summary>
		/// Attribute that holds the background color of an element "R, G, B"
		/// </summary>
		public const string BG_COLOR = "background_color";

		/// <summary>
		/// Attribute that holds the foreground color of an element "R, G, B"
		/// </summary>
		public const string FG_COLOR = "foreground_color"; 

		/// <summary>
		/// Attribute that holds the 3D look bit of an element
		/// </summary>
		public const string LOOK_3D	= "3Dlook";

		/// <summary>
		/// property that holds the font size of an element
		/// </summary>
		public const string FONT_SIZE = "@fontSize";

		/// <summary>
		/// property that holds the font name of an element
		/// </summary>
		public const string FONT_NAME = "@fontName"; 

		/// <summary>
		/// Attribute that determines whether an element's size is set by user and/or it is persisted
		/// </summary>
		public const string USER_SIZE = "UserSize";

		/// <summary>
		/// Attribute that determines whether an element's location is set by user and/or it is persisted
		/// </summary>
		public const string USER_LOCATION = "location_set_by_user";

		/// <summary>
		/// Attribute that holds link points of a link 
		/// </summary>
		public const string LINK_POINTS = "LinkPoints";
		#endregion
	
		/// <summary>
		/// Indicates whether an element is shortcut or not
		/// </summary>
		public const string SHORTCUT = "$imported"; 
		
		/// <summary>
		/// Indicates whether an element is currently visible or not
		/// </summary>
		public const string HIDDEN = "$hidden";

		/// <summary>
		/// Member order specified by a user
		/// </summary>
		public const string MEMBER_ORDER_NUMBER = "$member_order_number";

		/// <summary>
		/// Indicates whether an element has to be rebuilded or not
		/// </summary>
		public const string REBUILD_SHAPE = "$rebuild_shape";

		/// <summary>
		/// Path to the file or a directory.
		/// </summary>
		public const string PATH = "$Path";


        /// <summary>
		/// Property that determines a second stereotype of an element
		/// </summary>
		public const string STEREOTYPE2 = "@Stereotype2";

		/// <summary>
		/// Extended stereotype  (composition of level1 and level2 stereotypes i.e. 
		/// level1 {level2, level2}
		/// </summary>
		public const string EXTENDED_STEREOTYPE	= "$ExtStereotype";

		/// <summary>
		/// Property that gets connection's target class
		/// </summary>
		public const string TARGETCLASS	= "$target_class";

		/// <summary>
		/// Message view type: Synchronized or Asynchronized
		/// </summary>
		public const string VIEWTYPE = "@ViewType";

       /// <summary>
		/// Attribute that determines the  rank of a use case. values are "Low", 
		/// "Medium", "High"
		/// </summary>
		public const string RANK = "$rank";

		/// <summary>
		/// Part of the descriptor
		/// </summary>
		public const string NORMALFLOW  = "$normal_flow";

		/// <summary>
		/// Part of the descriptor
		/// </summary>
		public const string ALTERNATEFLOW = "$alternate_flow";

		#region message  data
		/// <summary>
		/// Event arguments
		/// </summary>
		public const string EVENTARGUMENTS = "$event_arguments";

		/// <summary>
		/// Guard condition
		/// </summary>
		public const string GUARDCONDITION	= "$guard_condition";

		/// <summary>
		/// Action expression
		/// </summary>
		public const string ACTIONEXPRESSION = "$action_expression";

		/// <summary>
		/// Send clause
		/// </summary>
		public const string SENDCLAUSE = "$send_clause";
		#endregion

		// Colaboration properties
		public const string EVENTNAME = "$name";

		/// <summary>
		/// Message signal sign
		/// </summary>
		public const string SYNCCONDITION = "@syncCondition";

		// Arrow property
		public const string ORIENTATION = "$orientation";

		/// <summary>
		/// Annotation view property
		/// </summary>
		public const string ANNOTATION_VIEW = "$annotation_view";

		/// <summary>
		/// The keys "$name", EVENTNAME, ACTIONEXPR and SIGNALSIGN all hold the same string as NAME,
		/// so they read and write one property. Renaming one of them splits what is stored under
		/// it.
		/// </summary>
		public const string DEEP = "$deep";

		/// <summary>
		/// Action expression property
		/// </summary>
		public const string ACTIONEXPR = "$name";

		/// <summary>
		/// Signal sign property
		/// </summary>
		public const string SIGNALSIGN = "$name";

		#region ACAL Action Diagram
		/// <summary>
		/// The type of an action statement
		/// </summary>
		public const string STATEMENT_TYPE = "@StatementType";

		/// <summary>
		/// Action text
		/// </summary>
		public const string STATEMENT_EXPRESSION = "@StatementExpression";

		public const string CALIBERRM_REQ = "@CaliberRmReq";

		public const string UN_DESCRIPTOR = "$UNDescriptor";

		/// <summary>
		/// UIN of an associated element
		/// </summary>
		/// <value>"$referencedUin"</value>
		public const string REFERENCED_UIN = "$referencedUin";
		#endregion

		#region Package

		/// <summary>
		/// Default diagram UIN
		/// </summary>
		public const string CONTAINING_VIEW = "$containingView";

		/// <summary>
		/// Programming language 
		/// </summary>
		public const string LANGUAGE = "$language";

		/// <summary>
		/// Declares a project's ownership of a model element. Thus, when a 
		/// user tries to modify such an element using PropertyWindow or 
		/// Quick Edit, the project containing this element will be opened.
		/// </summary>
		public const string NATIVE_PROJECT = "$native_project";
		#endregion Package
		
		/// <summary>
		/// Attribute that determines whether a variable is volatile or not
		/// </summary>
		public const string VOLATILE = "$volatile";
		
		/// <summary>
		/// Keeps withen events extra property
		/// </summary>
		public const string WITHEVENTS = "$withevents";

		/// <summary>
		/// Attribute for overloaded methods
		/// </summary>
		public const string OVERLOADS = "$overloads";

		/// <summary>
		/// Attribute that determines whether accessor accepts both reading and writing
		/// </summary>
		public const string READWRITE_ACCESS = "$readwriteaccess";
		
		/// <summary>
		/// Attribute that determines whether an element is default or not
		/// </summary>
		public const string DEFAULT	= "$default"; 

		/// <summary>
		/// Value of parameters
		/// </summary>
		public const string DEFAULT_VALUE = "defaultValue";
		
		/// <summary>
		/// Attribute that determines whether an element is a subroutine or not
		/// </summary>
		public const string ISSUBROUTINE = "$issubroutine";

		/// <summary>
		/// Attribute that determines whether an element is an operator or not
		/// </summary>
		public const string ISOPERATOR = "$isoperator";

		/// <summary>
		/// it holds a using list of namespace 
		/// </summary>
		public const string USING_LIST = "$usinglist";
		
		/// <summary>
		/// It holds attributes section text for Delphi class
		/// </summary>
		public const string ATTRIBUTES_SECTION_TEXT = "$attributesectionText";
		
		/// <summary>
		/// It holds attributes section text for Delphi class
		/// </summary>
		public const string ATTRIBUTE_SECTION =	"$attributesection";

		/// <summary>
		/// Keeps the default diagram name
		/// </summary>
		public const string DEFAULT_DIAGRAM	= "$defaultDiagram";

		/// <summary>
		/// Keeps a root namespace
		/// </summary>
		public const string ROOT_NAMESPACE = "$rootNamespace";

		public const string AUTO_HIDDEN = "$autohidden";

		/// <summary>
		/// Documentation comment associated with an element.
		/// </summary>
		public const string DOC_COMMENT = "@docComment";

		/// <summary>
		/// Gets documentation text
		/// </summary>
		public const string DESCRIPTION = "$description";

		/// <summary>
		/// it holds the required interface title
		/// </summary>
		public const string REQURED_INTERFACE = "required_interface";

		/// <summary>
		/// it holds the provided interface title
		/// </summary>
		public const string PROVIDED_INTERFACE = "provided_interface";

		/// <summary>
		/// it holds the expression identitfying the behavior of the classifier.
		/// </summary>
		public const string CLASSIFIER_BEHAVIOR = "classifier_behavior";

		#region State properties
		/// <summary>
		/// Type of a pseudo state
		/// </summary>
		public const string PSEUDOSTATE_KIND = "@$kind";

		/// <summary>
		/// Type of a pseudo state the connection point reference is referencing
		/// </summary>
		public const string CONNECTION_POINT_REFERENCE_KIND = "@referenced_pseudostate_kind";

		/// <summary>
		/// The name written out together with all its namespaces
		/// </summary>
		public const string QUALIFIED_NAME = "$qualified_name";

		/// <summary>
		/// Indicates whether state has regions or not
		/// </summary>
		public const string IS_COMPOSITE_STATE = "$isCompositeState";

		/// <summary>
		/// Indicates whether state has substates or not
		/// </summary>
		public const string IS_SIMPLE_STATE = "$isSimpleState";

		/// <summary>
		/// Indicates whether state parent is an Orthogonal state or not
		/// </summary>
		public const string IS_ORTHOGONAL_STATE = "$isOrthogonalState";

		/// <summary>
		/// Indicates whether state is Submachine state or not
		/// </summary>
		public const string IS_SUBMACHINE_STATE = "$isSubmachineState";
	
		/// <summary>
		/// It holds submachine
		/// </summary>
		public const string SUBMACHINE = "$Submachine";

		public const string STATEMACHINE_CONTEXT = "@statemachineContext";

		/// <summary>
		/// Entry behavior
		/// </summary>
		public const string ENTRY = "$Entry";

		/// <summary>
		/// Exit behavior
		/// </summary>
		public const string EXIT = "$Exit";
		#endregion

		public const string MOD_EXTENDS = "@mod__extends";

		public const string MOD_ABSTRACT = "@mod__abstract";

		public const string MOD_FINAL = "@mod__final";

		public const string STATEMACHINE_PARAMETERS = "@parameters";

		/// <summary>
		/// Behavior of activity
		/// </summary>
		public const string DO_ACTIVITY	= "$doActivity";

		/// <summary>
		/// Behavior of activity that must be executed on activity exit
		/// </summary>
		public const string EXIT_ACTIVITY = "$exitActivity";

		/// <summary>
		/// Behavior of activity that must be executed on activity entry
		/// </summary>
		public const string ENTRY_ACTIVITY = "$entryActivity";

		/// <summary>
		/// Indicates whether activity is readonly or not
		/// </summary>
		public const string IS_READ_ONLY_ACTIVITY = "@isReadOnlyActivity";

		/// <summary>
		/// Indicates whether activity must be executed by single run-to-completion step
		/// </summary>
		public const string IS_SINGLE_EXECUTION = "@isSingleExecution";
		
		/// <summary>
		/// Indicates whether activity initiates isolation
		/// </summary>
		public const string MUST_ISOLATE = "@mustIsolate";

		/// <summary>
		/// It holds effect
		/// </summary>
		public const string EFFECT = "@effect";

		/// <summary>
		/// It holds effect
		/// </summary>
		public const string TRANSITION_EFFECT = "@__effect";

		/// <summary>
		/// Maximum number of elements. Zero for unlimited.
		/// </summary>
		public const string UPPER_BOUND = "@upperBound";
		
		/// <summary>
		/// Type of multiple order
		/// </summary>
		public const string ORDERING = "@ordering";
		
		/// <summary>
		/// Type of a transition
		/// </summary>
		public const string TRANSITION_KIND	= "@transitionKind";

		/// <summary>
		/// It holds trigger
		/// </summary>
		public const string TRIGGER = "@__trigger";

		/// <summary>
		/// Gets guard
		/// </summary>
		public const string GUARD = "@guard";			

		/// <summary>
		/// Gets weight
		/// </summary>
		public const string WEIGHT = "@weight";			

		/// <summary>
		/// Indicates if connector is indirectly instantiated
		/// </summary>		
		public const string IS_INDIRECTLY_INSTANTIATED = "@isIndirectlyInstantiated";
		
		/// <summary>
		/// Kind of Connector
		/// </summary>
		public const string CONNECTOR_KIND = "@kind";
		
		/// <summary>
		/// Action text
		/// </summary>
		public const string ACTION_TEXT	= "@actionText";
		
		/// <summary>
		/// Indicates is behavior implementation for a feature or not
		/// </summary>
		public const string IS_SERVICE = "@isService";

		/// <summary>
		/// Indicates is behavior implementation for an operation or not
		/// </summary>
		public const string IS_BEHAVIOR	= "@isBehavior";

		/// <summary>
		/// Multiplicity of an element
		/// </summary>
		public const string MULTIPLICITY = "@multiplicity";

		/// <summary>
		/// Cardinality of an element
		/// </summary>
		public const string CARDINALITY = "@cardinality";

		/// <summary>
		/// Qualifier of an association role
		/// </summary>
		public const string QUALIFIER = "@qualifier";

		/// <summary>
		/// Model element
		/// </summary>
		public const string ROLE = "@role";

		/// <summary>
		/// Element type
		/// </summary>
		public const string TYPE = "$elementType";

		/// <summary>
		/// The key is spelled "$owningCLassifier" with a capital L. Lookups must use it exactly as
		/// written.
		/// </summary>
		public const string OWNING_CLASSIFIER = "$owningCLassifier";

		/// <summary>
		/// An attribute value that determines what value should be send to port: value or reference
		/// </summary>
		public const string IS_AGGREGATED_BY_REFERENCE = "@isAggregatedByReference";

		/// <summary>
		/// for memento purposes
		/// </summary>
		public const string REPRESENTATION = "@isRepresentation";
		
		/// <summary>
		/// for artefact deployment location
		/// </summary>
		public const string DEPLOYMENT_LOCATION = "@deploymentLocation";
		
		/// <summary>
		/// for artefact execution location
		/// </summary>
		public const string EXECUTION_LOCATION = "@executionLocation";

		/// <summary>
		/// 'document' filename 
		/// </summary>
		public const string DOCUMENT_FILENAME = "@filename";

		/// <summary>
		/// Indicates whether class is an interface or not
		/// </summary>
		public const string IS_INTERFACE = "mod__interface";

		/// <summary>
		/// Result of an method
		/// </summary>
		public const string THROWS = "@throws";

		public const string SPECIFICATION = "@specification";

		/// <summary>
		/// Attribute that determines the type of aggregation: composite, shared, 
		/// none
		/// </summary>
		public const string AGGREGATION_KIND = "@aggregationKind";

		/// <summary>
		/// Attribute that holds the type of the primitive type: integer, string and so on.
		/// </summary>
		public const string PRIMITIVE_TYPE = "@primitiveType";

		/// <summary>
		/// Attribute that holds a value of an attribute
		/// </summary>
		public const string VALUE = "@value";

		public const string SELECTION = "$selection";

		public const string TRANSFORMATION = "$transformation";

		/// <summary>
		/// Determines whether an instance is specified
		/// </summary>
		public const string IN_STATE = "$inState";

		/// <summary>
		/// determines whether a message multicasts
		/// </summary>
		public const string IS_MULTICAST = "@isMulticast";

		/// <summary>
		/// determines whether a message multireceives
		/// </summary>
		public const string IS_MULTIRECEIVE = "@isMultireceive";

		public const string IS_REENTRANT = "@isReentrant";

		public const string ACTIVITY_BODY = "@activityBody";

		public const string ACTIVITY_LANGUAGE = "@activityLanguage";

		public const string STATE_INVARIANT = "@stateInvariant";

		public const string INVARIANTS = "@invariants";

		public const string IS_UNIQUE = "@isUnique";

		public const string IS_ORDERED = "@isOrdered";

		public const string IS_DERIVED = "@isDerived";

		/// <summary>
		/// determine thether an element is a derived union of the others
		/// </summary>
		public const string IS_UNION = "@isDerivedUnion";

		public const string SUBSETS = "@subsets";

		public const string REDEFINES = "@redefines";

		public const string IS_DIMENSION = "@isDimension";

		public const string IS_EXTERNAL = "@isExternal";

		/// <summary>
		/// Determines whether an element is in specified partition (or contained elements are)
		/// </summary>
		public const string PARTITIONS = "@partitions";

		public const string REPRESENTS = "@represents";

		public const string PARAMETER_DIRECTION = "@direction";
		public const string IS_EXCEPTION = "@is_exception";
		public const string IS_STREAM = "@is_stream";
		public const string EXPANSION_KIND = "@expansion_kind";
		public const string IS_INTERRUPTING = "@isInterrupting";
		public const string IS_TESTED_FIRST = "@isTestedFirst";

		public const string PROFILE = "$profile";

		public const string INPLACE_STRING = "$inplace_string";

		/// <summary>
		/// CONSTRAINT_MACRO_BODY and CONSTRAINT_BODY differ only in the "$" or "@" prefix, so they
		/// are distinct properties.
		/// </summary>
		public const string CONSTRAINT_MACRO_BODY = "$body";

		public const string CONSTRAINT_BODY = "@body";

		public const string CONSTRAINT_MACRO_LANGUAGE = "$constraintMacroLanguage";

		public const string CONSTRAINT_LANGUAGE = "@language";

		/// <summary>
		/// Original name that was assigned to rename model element in  
		/// diagram editor. This information can be used to do not loose design work
		/// when model is rebuilt (saved/loaded etc.) 
		/// </summary>
		public const string ORIGINAL_NAME = "@originalName";

		/// <summary>
		/// Type of a link: ordinar, predicate or isSubject
		/// </summary>
		public const string SEMANTIC_LINK_TYPE = "@linkType";

		/// <summary>
		/// Absolute mapping of referencing uiuds
		/// </summary>
		public const string ABSOLUTE_INDEX = "@index";

		/// <summary>
		/// Original type of a formal parameter
		/// </summary>
		public const string ORIGINAL_PARAM_TYPE = "@paramType";

		/// <summary>
		/// Original number of a formal parameter in operation
		/// </summary>
		public const string ORIGINAL_PARAM_NUMBER = "@paramNumber";

		public const string REGISTRATION_CLASS = "$registrationClass";

		public const string BEHAVIOR = "$behavior";

		public const string NAMESPACE_FOLDER = "$namespaceFolder";

		/// <summary>
		/// boolean property, indication that model element is 
		/// referenced by a constraint
		/// </summary>
		public const string REF_CONSTRAINT = "@mod__constraintReferencedElement";

		/// <summary>
		/// It's reverse feature, such as attribute-operation or getter-setter
		/// </summary>
		public const string DEFINING_FEATURE = "@definingFeature";

		/// <summary>
		/// pure boolean extra property of general 
		/// </summary>
		public const string PURE = "$pure";

		public const string REQUIREMENT = "@__req";

		/// <summary>
		/// ReferencedProperty
		/// </summary>
		public const string REFERENCED_PROPERTY = "referenced_property";

		/// <summary>
		/// Presented as label of include link in cluster diagram
		/// </summary>
		public const string INCLUDE_LINK_LABEL = "includes";

		/// <summary>
		/// Associated with realization link in cluster diagram
		/// </summary>
		public const string REALIZATION_LINK_LABEL = "realization";

		/// <summary>
		/// Associated with deploy link in cluster diagram
		/// </summary>
		public const string DEPLOYMENT_LINK_LABEL = "deploy";

		/// <summary>
		/// Associated with manifestation link in cluster diagram
		/// </summary>
		public const string MANIFESTATION_LINK_LABEL = "manifestation";

		/// <summary>
		/// Presented as label of extends link in cluster diagram
		/// </summary>
		public const string EXTEND_LINK_LABEL = "extend";

		/// <summary>
		/// It holds whether field is thread safe
		/// </summary>
		public const string IS_THREAD_VAR = "threadvar";

		/// <summary>
		/// Setter reference
		/// </summary>
		public const string SETTER_REFERENCE =	"setterReference";

		/// <summary>
		/// Getter reference
		/// </summary>
		public const string GETTER_REFERENCE =	"getterReference";

		/// <summary>
		/// The generic text keys match SdaProperties.GENERIC_ARGUMENTS, which reuses
		/// "$generic_parameters_text".
		/// </summary>
		public const string NULLABLE = "$nullable";

		public const string GENERIC_PARAMETERS_TEXT = "$generic_parameters_text";

		public const string GENERIC_CONSTRAINTS_TEXT = "$generic_constraints_text";

		public const string GENERIC_PARAMETERS = "$generic_parameters";

		public const string GENERIC_CONSTRAINTS = "$generic_constraints";

		public const string VISIBILITY_SET = "$visibility_set";

		public const string VISIBILITY_GET = "$visibility_get";

		/// <summary>
		/// Keyword that reserved to know a current node set version (930-1.0.0607 cycle).
		/// Another approach for determine the correct node set version is using a flag generated by
		/// code generation utility.
		/// </summary>
		/// <value>Value of this constant is "nodesetVersion".</value>
		public const string NODESET_VERSION = "nodesetVersion";

		/// <summary>
		/// Keys for generic type parameters, kept apart by the "$g$" prefix.
		/// </summary>
		public class Generics
		{
			/// <summary>
			/// Type parameter of a generic classifier
			/// </summary>
			public const string PARAMETER_NAME = "$g$name";

			/// <summary>
			/// Type parameter value to substitute during instantiation 
			/// </summary>
			public const string PARAMETER_VALUE = "$g$spec";

			/// <summary>
			/// Type constraint of expected template actual parameter
			/// </summary>
			public const string CONSTRAINT_TEXT = "$g$constraint";

			public const string CONSTRAINT_REFERENCED_UIN = "$g$constraint_refuin";
		}

		/// <summary>
		/// A string marker that relates parameter modifier to element. 
		/// Non-empty value indicates parameter with modifier.
		/// </summary>
		public const string PARAM_MODIFIER_IN = "param_in";
		/// <summary>
		/// A string marker that relates parameter modifier to element. 
		/// Non-empty value indicates parameter with modifier.
		/// </summary>
		public const string PARAM_MODIFIER_OUT = "param_out";
		/// <summary>
		/// A string marker that relates parameter modifier to element. 
		/// Non-empty value indicates parameter with modifier.
		/// </summary>
		public const string PARAM_MODIFIER_REF = "param_ref";
		/// <summary>
		/// A string marker that relates parameter modifier to element. 
		/// Non-empty value indicates parameter with modifier.
		/// </summary>
		public const string PARAM_MODIFIER_BYVAL = "param_byval";

		/// <summary>
		/// Used to store the UIN of the owner's default diagram UIN
		/// </summary>
		public const string DEFAULT_DIAGRAM_UIN = "$defaultdiagram_uin";

		/// <summary>
		/// Indicates that the element has a mutable state. It is a key concept of
		/// rich diagrams.
		/// </summary>
		public const string MUTABLE = "$mutable";

		/// <summary>
		/// Keys used for in-place editing of association ends and roles. The two cardinality keys
		/// here have no "@" prefix, so they differ from PropertySet.CLIENT_CARDINALITY and
		/// SUPPLIER_CARDINALITY.
		/// </summary>
		public class Inplace
		{
			public const string ASSOCIATION_END_SUPPLIER = "$associationEndSupplierPropertiesInplace";

			public const string ASSOCIATION_ROLE_SUPPLIER = "$associationRoleSupplierInplace";

			public const string SUPPLIER_CARDINALITY = "supplierCardinality";

			public const string ASSOCIATION_END_CLIENT = "$associationEndClientPropertiesInplace";

			public const string ASSOCIATION_ROLE_CLIENT = "$associationRoleClientInplace";

			public const string CLIENT_CARDINALITY = "clientCardinality";
		}

		/// <summary>
		/// for class with modifier. Marked methods are called a constructors with 
		/// mandatory  arguments
		/// </summary>
		public const string EXPLICIT_CONSTRUCTOR = "$explicit";
	}
}

namespace Elrevia.Together.OpenAPI3.Resources
{
	public class ResourcesAccess
	{
		public static IResManager ResManager
		{
			get
			{
				// Resolved again on every call. Gives null when the provider does not register
				// IResManager.
				return Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(IResManager)) as IResManager;
			}
		}
	}
}

namespace Elrevia.Together.OpenAPI3.SCI
{
	/// <summary>
	/// Access to SCIHelper's public API. It is intended to substitute SCI2.SCIHelper
	/// until 930 ACAL integration is not done. 
	/// </summary>
	public class SciHelperAccess
	{
		/// <summary>
		/// A plain static slot with no guard. Any assignment replaces the helper, including null,
		/// and it is null until something sets it.
		/// </summary>
		private static SciHelper _sciHelper;

		public static SciHelper SciHelper 
		{ 
			get { return _sciHelper; }
			set { _sciHelper = value; }
		}
				
	}
}

namespace Elrevia.Together.OpenAPI3.SDA
{
	public class SdaConstants
	{
		/// <summary>
		/// Value is "SDA.DefaultConstructor". Keyword used  localy 
		/// Caption to use: "Don't create messages to default constructors"
		/// </summary>
		public const string DEFAULT_CONSTRUCTOR = "SDA.DefaultConstructor";
		public static string GetDefaultConstructorCaption() 
		{
			// Looks up the caption under the key DEFAULT_CONSTRUCTOR. It depends on the service
			// provider and on IResManager both being registered, and throws NullReferenceException
			// if either is missing.
			return Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString(DEFAULT_CONSTRUCTOR);
		}
	}


	public abstract class SdaModelAccess
	{
		/// <summary>
		/// Set at most once through Instance unless unsetInstance is called. It stays null until an
		/// implementation assigns itself, so readers of Instance must handle null.
		/// </summary>
		private static SdaModelAccess _instance;

		/// <summary>
		/// Build a SDA model. Currently, is needed to pass reference collections that only UML 
		/// classifier and collaboration are can own. 
		/// </summary>
		/// <param name="sequenceDiagram"></param>
		/// <returns></returns>
		public abstract SdaModel setupModel( Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection sequenceDiagram );

		/// <summary>
		/// Build a SDA model using existing CH diagram. The method is important because SDA model 
		/// for a new diagram are built under 'System' package using default SD name. In a case of existing 
		/// CH diagram UIN for a model collaboration diagram is generated automatically 
		/// </summary>
		/// <param name="sequenceDiagramParent"></param>
		/// <param name="baseName"></param>
		/// <returns></returns>
		public abstract SdaModel setupModel( Elrevia.Together.OpenAPI3.Model.Elements.Entity sequenceDiagramParent, string baseName );
		

		/// <summary>
		/// Gets the instance of the serializer
		/// </summary>
		/// <value></value>
		public static SdaModelAccess Instance 
		{
			get
			{
				return _instance;
			}
			set
			{
				// Only the first non-null assignment takes effect; later sets are ignored without
				// any error. A null set leaves the slot open, so the next value still wins.
				// unsetInstance is the only way to replace the instance.
				if ( _instance == null )
				{
					_instance = value;
				}
			}
		}

		/// <summary>
		/// Clears the slot so that a new instance can be set. It is reachable only from derived
		/// classes or this assembly.
		/// </summary>
		protected internal static void unsetInstance()
		{
			_instance = null;
		}
	}

	public class SdaProperties
	{
		/// <summary>
		/// These are static and not readonly or const, so any code can reassign them at run time.
		/// Each value matches the PropertySet key of the same meaning.
		/// </summary>
		public static string STEREOTYPE = "@stereotype";
		public static string NAME = "$name";

		public static string RETURN = "@Return";
		public static string CREATION = "@Creation";
		public static string DESTRUCTION = "@Destruction";
		public static string NONATOMIC_DELIVERY = "@NonatomicDelivery";

		public static string PARAMETERS	= "@Arguments";
	
		/// <summary>
		/// Value is "@StatementExpression". To determine message condition
		/// </summary>
		public static string EXPRESSION = "@StatementExpression";

		/// <summary>
		/// Value is "@StatementExpression". To determine message condition
		/// </summary>
		public static string PARAMETER = "@StatementExpression";
	
		/// <summary>
		/// For instantiation - used for output format
		/// </summary>
		public static string GENERIC_ARGUMENTS = "$generic_parameters_text";

		public static string INSTANTIATES = "$Instantiates";
	}

	/// <summary>
	/// Auxiliary class that is used to setup model. Actually it used in SdaModel.completeModelSetup()
	/// Also this class is used in GARLETOR arrow builder and IconLoad
	/// </summary>
	public class StereotypeValues
	{
		/// <summary>
		/// A static field that can be reassigned, not a const.
		/// </summary>
		public static string ACTOR = "actor";
	}

}

namespace Elrevia.Together.OpenAPI3.Selection
{
	/// <summary>
	/// Base abstract context implementation with basic event support
	/// </summary>
	public abstract class AbstractSelectionContext: ISelectionContext
	{
		public abstract ISelection Selection
		{ get; }


		/// <summary>
		/// These do nothing by default. Derived contexts override them when they need to switch
		/// selection on or off.
		/// </summary>
		public virtual void EnableSelection() {}
		public virtual void DisableSelection() {}

		private event SelectionChangeHandler _selectionChanged; 
		public event SelectionChangeHandler SelectionChanged 
		{
			// Synchronized locks on this instance, so the add and remove accessors of all three
			// events serialize on the same object.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_selectionChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_selectionChanged -= value;
			}
		}

		/// <summary>
		/// Passes selectedDelta to handlers as given. Its meaning, whether the change or the whole
		/// selection, is up to the caller.
		/// </summary>
		public void FireSelectionChanged( Elrevia.Together.OpenAPI3.Model.Enums.IIdCollection selectedDelta )
		{
			// The null check and the invoke read the field separately. A remove on another thread
			// between the two reads can make the delegate null before the call.
			if ( _selectionChanged != null )
			{
				// Handlers run on the caller's thread in the order they subscribed. An exception
				// from one handler stops the handlers after it.
				_selectionChanged( this, selectedDelta );
			}
		}

		private event ContextActivateHandler _contextActivated; 
		public event ContextActivateHandler ContextActivated 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_contextActivated += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_contextActivated -= value;
			}
		}

		public void FireContextActivated()
		{
			if ( _contextActivated != null )
			{
				_contextActivated( this );
			}
		}

		private event ContextActivateHandler _contextDeactivated; 
		public event ContextActivateHandler ContextDeactivated 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_contextDeactivated += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_contextDeactivated -= value;
			}
		}

		public void FireContextDeactivated()
		{
			if ( _contextDeactivated != null )
			{
				_contextDeactivated( this );
			}
		}


	}

	/// <summary>
	/// GUI Manager access
	/// </summary>
	public class SelectionManagerAccess
	{
		public static ISelectionManager Manager
		{
			get
			{
				// Resolved again on every call. Gives null when the provider does not register
				// ISelectionManager.
				return Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(ISelectionManager)) as ISelectionManager;
			}
		}

	}
}





namespace Elrevia.Together.OpenAPI3.ServiceProvider
{

	#region TogetherServiceAttribute class
	/// <summary>
	/// AllowMultiple lets one assembly declare many services. Singleton and NeedStartup are only
	/// recorded here in ServiceDescription.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
	public class TogetherServiceAttribute : Attribute
	{
		public TogetherServiceAttribute(Type Service, Type Implementer, bool Singleton, bool NeedStartup)
		{
			// The parameter name reported is "Interface", not "Service", so exception text names a
			// parameter this constructor does not have.
			if ( Service == null )
				throw new ArgumentNullException("Interface");
			if ( Implementer == null )
				throw new ArgumentNullException("Implementer");
			// The single-interface form wraps Service into a one-item array, so Interfaces is
			// never null after construction.
			this.services = new Type[] {Service};
			this.description = new ServiceDescription(Implementer, Singleton, NeedStartup);
		}

		public TogetherServiceAttribute(Type Implementer, bool Singleton, bool NeedStartup, params Type[] Services)
		{
			// Only a null array is rejected. An empty array, or an array that holds null items, is
			// accepted as given.
			if ( Services == null )
				throw new ArgumentNullException("Interface");
			if ( Implementer == null )
				throw new ArgumentNullException("Implementer");
			// The caller's array is stored by reference and returned by Interfaces. Changes to it
			// afterwards change the registration.
			this.services = Services;
			this.description = new ServiceDescription(Implementer, Singleton, NeedStartup);
		}

		public Type[] Interfaces
		{
			get 
			{
				return services;
			}
		}

		public ServiceDescription Description
		{
			get 
			{
				return description;
			}
		}

		Type[] services;
		ServiceDescription description;
	}
	#endregion 

	#region ServiceDescription class
	public class ServiceDescription
	{
		public ServiceDescription( Type ImplementerType, bool Singleton, bool NeedStartup)
		{
			// ImplementerType is required. The two flags have no defaults and must always be
			// passed.
			if ( ImplementerType == null )
				throw new ArgumentNullException("ImplementerType");
			this.implementerType = ImplementerType;
			this.isSingleton= Singleton;
			this.needStartup = NeedStartup;
		}

		public Type ImplementerType
		{
			get 
			{
				return implementerType;
			}
		}

		public bool IsSingleton
		{
			get 
			{
				return isSingleton;
			}
		}
		
		public bool NeedStartup 
		{ 
			get 
			{
				return needStartup;
			}
		}

		private Type implementerType; 
		private bool isSingleton;
		private bool needStartup;
	}
	#endregion

	#region ServiceProvider class
	public abstract class ServiceProvider : IServiceProvider
	{
		public abstract object GetService(Type ServiceType);

		protected ServiceProvider()
		{
			// Each construction overwrites the static provider, so the most recently built
			// ServiceProvider becomes Instance. Until one is built, Instance is null, and every
			// accessor that calls Instance.GetService throws NullReferenceException.
			provider = this;
		}

		/// <summary>
		/// Gets the singleton instance of the provider
		/// </summary>
		public static IServiceProvider Instance
		{
			get
			{
				return provider;
			}
		}

		/// <summary>
		/// The one process-wide provider. The accessor classes for notifications, resources and
		/// selection all resolve their services through it.
		/// </summary>
		private static IServiceProvider provider;
	}
	#endregion

	#region TogetherPluginAttribute class
	/// <summary>
	/// Assembly-level and repeatable, so one assembly can register several plug-in types.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
	public class TogetherPluginAttribute : Attribute
	{
		public TogetherPluginAttribute(Type Plugin)
		{
			if ( Plugin == null )
				throw new ArgumentNullException("Plugin");
			this.plugin = Plugin;		
		}

		public Type Plugin
		{
			get 
			{
				return plugin;
			}
		}

		Type plugin;
	}
	#endregion
}  //namespace ServiceProvider


namespace Elrevia.Together.OpenAPI3.Utils
{
	public class BoundsUtil
	{
		/// <summary>
		/// Writes the rectangle as "X,Y,Width,Height" with no spaces, for example "10,20,100,50".
		/// createPositionsFromBounds reads this form back. The numbers use current-culture
		/// formatting, so the same culture is needed on both sides.
		/// </summary>
		public static string createBoundsFromPositions(System.Drawing.Rectangle bounds)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append(bounds.X.ToString() + ",");
			str.Append(bounds.Y.ToString() + ",");
			str.Append(bounds.Width.ToString() + ",");
			str.Append(bounds.Height.ToString());
		
			return str.ToString();
		}

		/// <summary>
		/// Parses the "X,Y,Width,Height" text written by createBoundsFromPositions back into a
		/// rectangle. Parsing uses the current culture, as the writer does.
		/// </summary>
		public static System.Drawing.Rectangle createPositionsFromBounds(string bounds)
		{
			// A null string gives Rectangle.Empty and never throws. A wrong count of parts also
			// ends as a zero rectangle, so callers cannot tell a missing value from a bad one.
			if(bounds == null) 
			{
				return System.Drawing.Rectangle.Empty;
			}

			int[] values = new Int32[4];
			string[] valueStrings = bounds.Split(',');
			
			// Any string that does not split into exactly four parts leaves every value at 0, so
			// the result is a zero rectangle, the same as Rectangle.Empty. A fifth part such as
			// "1,2,3,4,5" is therefore not ignored; it voids the whole string.
			if(valueStrings.Length == 4)
			{
				for(int i = 0; i < 4; i++)
				{
					try
					{
						// An empty part becomes -1, so ",10,20,30" gives X = -1, Y = 10, Width =
						// 20, Height = 30.
						values[i] = valueStrings[i].Length == 0 ? -1 :  Convert.ToInt32(valueStrings[i]);
					}
					catch(Exception)
					{
						// A part that does not parse as Int32 (for example "abc" or a value past
						// Int32 range) also becomes -1. A bad part does not stop the other parts
						// from being read.
						values[i] = -1;
					}
				}
			}
			return new System.Drawing.Rectangle(values[0], values[1], values[2], values[3]);	
		}
	}
}

namespace Elrevia.Together.OpenAPI3.Utils
{
	public class ColorUtils
	{
		/// <summary>
		/// Writes "R, G, B" with a comma and a space, for example "255, 128, 0". Alpha is dropped.
		/// getColorFromString reads this form back.
		/// </summary>
		public static string getColorString(System.Drawing.Color clr)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append(clr.R);
			str.Append(", ");
			str.Append(clr.G);
			str.Append(", ");
			str.Append(clr.B);
			return str.ToString();
		}

		/// <summary>
		/// Turns a known colour name or "R, G, B" text into a Color. It never throws on bad input:
		/// an unusable string gives Color.Empty.
		/// </summary>
		public static System.Drawing.Color getColorFromString(string cStr)
		{
            // Null, empty and all-blank strings give Color.Empty without being parsed.
            if(cStr == null || cStr.Trim().Length == 0)				
			return System.Drawing.Color.Empty;

            // Color.FromName is tried first so that a known colour name such as "Red" wins. For a
            // name it does not know it returns a colour with alpha 0, and that zero alpha is what
            // sends the text on to the "R, G, B" parse.
            System.Drawing.Color retVal = System.Drawing.Color.FromName(cStr);
            if(retVal.A == 0)
            {
				bool failed = false;
				string[] comp = cStr.Split(',');
				// Only exactly three comma-separated parts are read as "R, G, B", for example
				// "255, 128, 0". Spaces around each part are trimmed, so "255,128,0" parses too.
				if(comp.Length == 3)
				{
					int[] values = new Int32[3];
					for(int i = 0; i < 3; i++)
					{
						try
						{
							values[i] = Convert.ToInt32(comp[i].Trim());
						}
						catch(Exception)
						{
							values[i] = 0;
							failed = true;
							break;
						}
						// Each part must lie in 0..255. Color.FromArgb would throw on a value
						// outside that range, so such input is marked failed and never reaches it.
						if(values[i] < 0 || values[i] > 255)
						{
							failed = true;
							break;
						}
					}
					// FromArgb with three values gives alpha 255, so a parsed triple always passes
					// the alpha check below.
					if(!failed)
					  retVal = System.Drawing.Color.FromArgb(values[0], values[1], values[2]);	

				}
	
            }

			// Anything that was neither a known name nor a valid triple still has alpha 0 here and
			// comes back as Color.Empty. A known colour whose own alpha is 0 (Transparent, for
			// example) is also returned as Empty.
			if(retVal.A == 0)
			{
				return System.Drawing.Color.Empty;
			}
			return retVal;
		}

		/// <summary>
		/// Normalises colour text to "R, G, B". A known name comes back as its numbers, so "Red"
		/// gives "255, 0, 0", and input that does not parse gives "". A name such as "Transparent"
		/// also gives "", because getColorFromString returns Empty for it.
		/// </summary>
		public static string validateColorString(string cStr)
		{
			
			System.Drawing.Color color = getColorFromString(cStr);
			if(color.IsEmpty)
			{
				return "";
			}
			
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append(color.R.ToString());
			str.Append(", ");
			str.Append(color.G.ToString());
			str.Append(", ");
			str.Append(color.B.ToString());
			
			return str.ToString();
		}

		/// <summary>
		/// Returns the known colour name when the text resolves to one and otherwise returns the
		/// input unchanged. "255, 0, 0" comes back as given, because a colour built by FromArgb is
		/// not a named colour.
		/// </summary>
		public static string getColorName(string cStr)
		{
			System.Drawing.Color color = getColorFromString(cStr);
			// IsNamedColor holds only for colours made from a name, so a parsed "R, G, B" triple
			// keeps the caller's text.
			if(color.IsNamedColor)
			{
				return color.Name;
			}
			return cStr;
		}
	}
}

namespace Elrevia.Together.OpenAPI3.Actions
{
	/// <summary>
	///	Types of UI resources available for action implementation
	/// </summary>
	public enum ActionUIResource
	{
		/// <summary>
		/// The numbering starts at 0 and has no gaps. Code that uses these values as indexes relies
		/// on that order.
		/// </summary>
		MenuCaption = 0,
		MenuShortcut = 1,
		Hint = 2,
		ButtonText = 3,
		SmallImage = 4,
		LargeImage = 5,
		MenuImage = 6,
		Label = 7,
		Description = 8,
	}


	/// <summary>
	/// Flags that describe complellation areas in which action can be used
	/// flags are true for actions which are not plugin (plugins uses same resource IDs)
	/// </summary>
	public enum ActionUseArea
	{

		/// <summary>
		/// The values are bit flags, so areas can be combined with OR. The value 32 is not used by
		/// any member, so there is no flag for that bit.
		/// </summary>
		Undefined							= 0,
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InMainMenu
		/// </summary>
		InMainMenu							= 1,
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InDiagramContextMenu
		/// </summary>
		InDiagramContextMenu				= 2,
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InModelBrowserContextMenu
		/// </summary>
		InModelViewContextMenu				= 4, 
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InDiagramToolBar
		/// </summary>
		InDiagramToolBar					= 8,
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InModelBrowserToolBar
		/// </summary>
		InModelViewToolBar					= 16,
		
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InNewDiagramDialog
		/// </summary>
		InNewDiagramDialog					= 64,
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InTextEditorToolBar
		/// </summary>
		InTextEditor						= 128,
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.InPetals
		/// </summary>
		InPetals							= 256,
		/// <summary>
		/// ResouceManager->DescriptorInfo,  key = Command.Invisible
		/// </summary>
		Invisible							= 512
	}


	/// <summary>
	/// The kind of an action. Can be either universal or oriented on number of nodes
	/// or number of connections.
	/// </summary>
	public enum ActionKind
	{
		/// <summary>
		/// Not depend on selection (possilbly at the end of name - art of shocut text)
		/// </summary>
		Universal							= 0,
		/// <summary>
		/// Node on other hand only connection
		/// </summary> 
		NodeOriented						= 1,
		/// <summary>
		/// The values must stay as shown if they are stored or compared as numbers.
		/// </summary>
		LinkOriented						= 2,
	}


	/// <summary>
	/// Descriptor information type as entity 
	/// </summary>
	public enum  DescriptorInfoType
	{
		/// <summary>
		/// The values must stay as shown if they are stored or compared as numbers.
		/// </summary>
		Descriptor = 0,
		PriorityOnly = 1
	}


	/// <summary>
	/// Keys for values passed to an action. It is a struct holding only constants, so it is used by
	/// name and never as an instance.
	/// </summary>
	public struct ActionContextParameter
	{
		/// <summary>
		/// Value is "$usearea". Keyword to determine current UI region. 
		/// Value type is ActionContextParameter.ActionUseArea
		/// </summary> 
		public const string USE_AREA = "$usearea"; 

		/// <summary>
		/// Key for the diagram registration class of an action context.
		/// </summary>
		public const string DIAGRAM_REGISTRATION_CLASS = "$diagramRegistrationClass";

		/// <summary>
		/// Value is "$diagram". Description: Keyword to determine  current diagram. 
		/// Value type is ValueTypes.DiagramPanel  
		/// </summary>
		public const string	DIAGRAM	= "$diagram";

		/// <summary>
		/// Value is "$subject". Keyword to determine subject element for action.
		/// Value type is IEntity
		/// </summary>
		public const string	SUBJECT	= "$subject";

		/// <summary>
		/// Value is "$template". Keyword to determine template for PropertyWindow update. 
		/// Value type is IList of pairs
		/// </summary>
		public const string	TEMPLATE = "$template";

		/// <summary>
		/// Value is "$bounds". Keyword to determine default location of new diagram element
		/// Value type is java.awt.Rectangle 
		/// </summary>
		public const string	BOUNDS = "$bounds";

		/// <summary>
		/// Value is "$points". Keyword to determine points of new link
		/// Value type is ValueTypes.PointCollection 
		/// </summary>
		public const string	POINTS = "$points";			

		/// <summary>
		/// Value is "$subjects". Keyword to determine subject elements for action. 
		/// Value type is IList
		/// </summary>
		public const string	SUBJECTS = "$subjects";

		/// <summary>
		/// Value is "$findstate". Command States: started - finished - prepared  
		/// Indicates whether the find operation should produce user notification 
		/// after finish or not 
		/// </summary>
		public const string	FIND_STATE = "$findstate";     

		/// <summary>
		/// Value is "$findoptions". Indicates the options set by user to be 
		/// used in find operation(case sensitivity etc)  
		/// </summary>
		public const string	FIND_OPTIONS = "$findoptions";    

		/// <summary>
		/// Value is "$texttofind". Must be set by the caller of the command 
		/// in "prepared" state - contains the name of element to be opened 
		/// </summary>
		public const string	TEXT_TO_FIND = "$texttofind";    

		/// <summary>
		/// Value is "$result". Contains the model element found as a result 
		/// of a find operation (null if not found ) 
		/// </summary>
		public const string	RESULT = "$result"; 

	}
}
