/*
 * Gathers the metaclass names of model elements as string constants that callers compare element
 * types against or pass to queries. The struct has no fields, state or methods. Every member is a
 * public const, and C# copies its value into each calling assembly at compile time, so a changed
 * value reaches callers only once they are recompiled. The older values are spaced words, the 2.0
 * block mostly ends in "20", and the interaction block mostly starts with "SD20_". Several names
 * share one value, so a match by string cannot tell them apart.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{

/// <summary>
/// Metaclass is a structure wrapping all available Together OpenAPI
/// metaclasses into a series of constants.
/// Metaclass is the ultimate instrument for model queries, structure
/// analysis etc. Any advanced query should take this structure for
/// element type comparison. For example:
/// <code>
/// all elements = model.findEntityCollection(Metaclass.MODEL).
///     query( Metaclass.CLASS ).
///     query( Metaclass.ATTRIBUTE ).elements();
/// </code>
/// </summary>
public struct Metaclass
{
	/// <summary>
	/// The <code>MODEL</code> metaclass describes model top-level collections and also the
	/// model itself
	/// </summary>
	public const String  MODEL = "Model";
	public const String  PROJECT = "Project";
	public const String  PACKAGE = "Package";
	public const String  CLASS = "Class";
	public const String  INTERFACE = "Interface";
	/// <summary>
	/// The <code>ATTRIBUTE</code> metaclass describes model attribute
	/// </summary>
	public const String  ATTRIBUTE = "Attribute";
	public const String  OPERATION = "Operation";
	/// <summary>
	/// Most older link values end in a space and "Link", like this one. LINK_REDEFINES,
	/// LINK_DESIGN_PATTERN, LINK_TRANSITION and LINK_OBJECTFLOW do not, so a suffix test on " Link"
	/// misses them.
	/// </summary>
	public const String  LINK_GENERALIZATION = "Generalization Link";
	public const String  LINK_IMPLEMENTATION = "Implementation Link";
	public const String  LINK_DEPENDENCY = "Dependency Link";
	/// <summary>
	/// This holds the same string as LINK_REDEFINES_20 further down, so an element matches both
	/// names. Using both as case labels in one switch fails to compile as a duplicate label.
	/// </summary>
	public const String LINK_REDEFINES = "RedefinesLink20";
	public const String  NOTE = "Note";
	public const String  LINK_NOTE = "Note Link";
	public const String  OBJECT = "Object";
	public const String  LINK_ASSOCIATION = "Association Link";
	public const String  DIAGRAM_CLASS = "Class Diagram";
	/// <summary>
	/// The value is "Package Diagram", not "Class Diagram". Comparisons go by the value, so this
	/// constant matches elements whose metaclass string is "Package Diagram".
	/// </summary>
	public const String  DIAGRAM_CLASSDEFAULT = "Package Diagram";
	public const String  ACTOR = "Actor";
	public const String  USECASE = "Use Case";
	public const String  EXTENSIONPOINT = "Extension Point";
	public const String  SYSTEMBOUNDARY = "System Boundary";
	public const String  LINK_EXTENDS = "Extends Link";
	public const String  LINK_INCLUDES = "Includes Link";
	public const String  DIAGRAM_USECASE = "Use Case Diagram";
	public const String  STATE = "State";
	public const String  START = "Start State";
	public const String  END = "End State";
	public const String  HISTORY = "History";
	public const String  INTERNAL_TRANSITION = "Internal Transition";
	public const String  DEFERRED_EVENT = "Deferred Event";
	/// <summary>
	/// The value is "Synchronization Bar" and shares no word with the name, so a search of
	/// metaclass strings for "Fork" or "Join" will not find it.
	/// </summary>
	public const String  FORKJOIN = "Synchronization Bar";
	public const String  DIAGRAM_STATECHART = "State Diagram";
	public const String  ACTIVITY = "Activity";
	public const String  DECISION = "Decision";
	public const String  SIGNALRECEIPT = "Signal Receipt";
	public const String  SIGNALSEND = "Signal Sending";
	public const String  SWIMLANE = "Swimlane";
	public const String  LINK_TRANSITION = "Transition";
	public const String  LINK_OBJECTFLOW = "Object Flow";
	public const String  DIAGRAM_ACTIVITY = "Activity Diagram";
	public const String  SUBSYSTEM = "Subsystem";
	public const String  COMPONENT = "Component";
	public const String  DIAGRAM_COMPONENT = "Component Diagram";
	public const String  NODE = "Node";
	public const String  DIAGRAM_DEPLOYMENT = "Deployment Diagram";
	public const String  ACTIVATION = "Activation";
	/// <summary>
	/// The value is "Conditional Block", not a form of the constant's name.
	/// </summary>
	public const String  STATEMENTBLOCK = "Conditional Block";
	public const String  LINK_MESSAGE = "Message Link";
	public const String  LINK_RETURN = "Return Link";
	public const String  LINK_COLLABORATION = "Collaboration Link";
	public const String  INTERACTION_CONTAINER = "Interaction Container";
	public const String  INTERACTION_CONTAINER_LINK = "Interaction Container Link";
	public const String  DIAGRAM_INTERACTION = "Interaction Diagram";
	public const String  PATTERN = "Pattern";
	public const String  LINK_PATTERN = "Pattern Link";
	public const String LINK_DESIGN_PATTERN = "DesignPatternLink";
	public const String LINK_SUPPORTS = "Supports Link";

// ================= 2.0 meta-classes =======================

	/// <summary>
	/// The <code>DIAGRAM_STATECHART_20</code> metaclass is the UML 2.0 away to designate a State 
	/// Diagram
	/// </summary>
	public const String DIAGRAM_STATECHART_20 = "StateDiagram20";
	/// <summary>
	/// The older constant DIAGRAM_ACTIVITY never equals this one, and the same goes for the other
	/// diagram pairs. Code that accepts both kinds of diagram has to test each value.
	/// </summary>
	public const String DIAGRAM_ACTIVITY_20 = "ActivityDiagram20";
	public const String DIAGRAM_COMPONENT_20 = "ComponentDiagram20";
	public const String DIAGRAM_DEPLOYMENT_20 = "DeploymentDiagram20";
	public const String DIAGRAM_USECASE_20 = "UseCaseDiagram20";
  public const String DIAGRAM_COMPOSITE_STRUCTURE_20 = "CompositeStructureDiagram20";
	public const String DIAGRAM_CLASS_20 = "ClassDiagram20";
	public const String DIAGRAM_SEQUENCE_20 = "SequenceDiagram20";
	public const String DIAGRAM_COMMUNICATION_20 = "CommunicationDiagram20";
	public const String LINK_GENERALIZATION_20 = "Generalization20";
	public const String LINK_ASSOCIATION_20 = "KernelAssociation20";
	public const String LINK_DEPENDENCY_20 = "Dependency20";
	public const String LINK_IMPLEMENTATION_20 = "Implementation20";
	public const String LINK_REALIZATION_20 = "Realization20";
	public const String PROPERTY_20 = "Property20";
	public const String OPERATION_20 = "Operation20";
	public const String ACTOR_20 = "Actor20";
	public const String USECASE_20 = "UseCase20";
	public const String EXTENSION_POINT_20 = "ExtensionPoint20";
	public const String SUBJECT_CLASSIFIER_20 = "UseCaseClassifier20";
	/// <summary>
	/// The name ends in _20 but the value has no "20". The same holds for STATE_MACHINE_20,
	/// ACTIVITY_PARTITION_20, CONNECTION_POINT_REFERENCE_20, ENUMERATION_20, ENUMERATION_LITERAL_20
	/// and DATA_TYPE_20, so a test for values ending in "20" skips all of them.
	/// </summary>
	public const String BEHAVIOR_20 = "Behavior";
	/// <summary>
	/// This value starts with a lowercase letter, as do LINK_EFFECT, LINK_CONTAINED_NODE_20,
	/// LINK_SUBMACHINE, LINK_ENTRY and LINK_EXIT. The == operator and string.Equals without options
	/// compare ordinally, so "ClassifierBehavior" would not match.
	/// </summary>
	public const String LINK_BEHAVIOR_CLASSIFIER_20 = "classifierBehavior";
	public const String LINK_EXTENDS_20 = "Extend20";
	public const String LINK_INCLUDES_20 = "Include20";
	public const String STATE_20 = "State20";
  public const String STATE_MACHINE_20 = "StateMachine";
  public const String PSEUDO_STATE_20 = "PseudoState20";
  public const String REGION_20 = "Region20";
	public const String INTERNAL_TRANSITION_20 = "InternalTransition20";
	public const String FINAL_20 = "FinalState20";
	public const String LINK_TRANSITION_20 = "TransitionLink20";
  public const String CONNECTION_POINT_REFERENCE_20 = "ConnectionPointReference";
	public const String LINK_EFFECT = "effect";
	public const String ACTIVITY_20 = "Activity20";
	public const String ACTIVITY_PARTITION_20 = "ActivityPartition";
	public const String LINK_CONTAINED_NODE_20 = "containedNode";
	public const String ACTIVITY_PARAMETER_20 = "ActivityParameterNode20";
	public const String ACTION_20 = "Action20";
	public const String ACTIVITY_INITIAL_20 = "InitialNode20";
	public const String ACTIVITY_FINAL_20 = "ActivityFinalNode20";
	public const String ACTIVITY_DESICION_20 = "DecisionNode20";
	public const String ACTIVITY_MERGE_20 = "MergeNode20";
	public const String ACTIVITY_FORK_20 = "ForkNode20";
	public const String ACTIVITY_JOIN_20 = "JoinNode20";
	public const String ACTIVITY_FLOW_FINAL_20 = "FlowFinalNode20";
	public const String LINK_CONTROL_FLOW_20 = "ControlFlow20";
	public const String INPUT_PIN_20 = "InputPin20";
	public const String OUTPUT_PIN_20 = "OutputPin20";
	public const String VALUE_PIN_20 = "ValuePin20";
	public const String LINK_OBJECT_FLOW_20 = "ObjectFlow20";
	public const String DATASTORE_20 = "DataStoreNode20";
	public const String CENTRAL_BUFFER_20 = "CentralBufferNode20";
	public const String INSTANCE_SPECIFICATION_20 = "InstanceSpecification20";
	public const String SLOT_20 = "Slot20";
	public const String ACCEPT_EVENT_ACTION_20 = "AcceptEventAction20";
	public const String ACCEPT_TIME_EVENT_ACTION_20 = "AcceptTimeEventAction20";
	public const String SEND_SIGNAL_ACTION_20 = "SendSignalAction20";
    /// <summary>
    /// The value adds "Anonymous" in front of the name's wording, so "ObjectNode20" is not a valid
    /// spelling of this metaclass.
    /// </summary>
    public const String OBJECT_NODE_20 = "AnonymousObjectNode20";
	public const String ENUMERATION_20 = "Enumeration";
	public const String ENUMERATION_LITERAL_20 = "EnumerationLiteral";
    public const String DATA_TYPE_20 = "DataType";
	public const String NODE_20 = "Node20";
	public const String DEVICE_20 = "Device20";	
	public const String EXECUTION_ENVIRONMENT_20 = "ExecutionEnvironment20";	
	public const String DEPLOYMENT_SPECIFICATION_20 = "DeploymentSpecification20";	
	public const String ARTIFACT_20 = "Artifact20";
	public const String LINK_DEPLOYMENT_20 = "Deployment20";
	public const String LINK_COMMUNICATION_PATH_20 = "CommunicationPath20";
	public const String LINK_MANIFESTATION_20 = "Manifestation20";
	public const String COMPONENT_20 = "Component20";
	public const String INTERFACE_20 = "Interface20";
	public const String PORT_20 = "Port20";
  public const String LINK_REQUIRED_INTERFACE_20 = "RequiredInterface20";
	public const String LINK_CONNECTOR_20 = "Connector20";
  public const String LINK_PROVIDED_INTERFACE_20 = "ProvidedInterface20";
  public const String CLASS_20 = "Class20";
  public const String COLLABORATION_20 = "Collaboration20";
	public const String COLLABORATION_OCCURRENCE_20 = "CollaborationOccurrence20";
	public const String PART_20 = "Part20";
	public const String LINK_OWNING_CLASSIFIER_20 = "CollaborationOccurrenceOwningClassifierLink20";
	/// <summary>
	/// Unlike its neighbours, this value is a colon-separated string ending in "+type". It matches
	/// only when passed whole; a piece split at the colons is a different string.
	/// </summary>
	public const String LINK_COLLABORATION_OCCURRENCE_TYPE_20 = "UML20:Collaborations:CollaborationOccurrence:+type";
	public const String LINK_INSTANTIATES_20 = "InstantiatesLink20";
	public const String LINK_ROLE_BINDING_20 = "RoleBindingLink20";
	public const String LINK_COLLABORATION_ROLE_20 = "CollaborationRoleLink20";
	public const String LINK_ENTRY_ACTIVITY = "EntryActivityLink";
	public const String LINK_EXIT_ACTIVITY = "ExitActivityLink";
	public const String LINK_DO_ACTIVITY = "DoActivityLink";
	public const String LINK_SUBMACHINE = "submachine";
	public const String LINK_ENTRY = "entry";
	public const String LINK_EXIT = "exit";
	public const String LINK_SELECTION_BEHAVIOR = "SelectionBehaviorLink";
	public const String LINK_TRANSFORMATION_BEHAVIOR = "TransformationBehaviorLink";
	public const String LINK_TYPE = "TypeLink";
	public const String LINK_RAISED_EXCEPTION = "RaisedExceptionLink";
    public const String LINK_CONSTRAINT = "ConstraintLink";

    /// <summary>
    /// This is the same string as LINK_TO_CONTEXT in the interaction block, and
    /// LINK_STATEMACHINE_SPECIFICATION equals LINK_TO_SPECIFICATION. Each pair is interchangeable
    /// in comparisons and cannot appear twice as case labels in one switch.
    /// </summary>
    public const String LINK_STATEMACHINE_CONTEXT = "SD20_Interaction_LinkToContext";
    public const String LINK_STATEMACHINE_SPECIFICATION = "SD20_Interaction_LinkToSpecification";
	
	public const String ASSOCIATION_CLASS = "AssociationClass";
	public const String ASSOCIATION_CLASS_LINK_ASPECT = "AssociationClassLinkAspect";
	public const String LINK_ASSOCIATION_CLASS_CONNECTOR_ASPECT = "AssociationClassConnectorAspect";
  public const String CONSTRAINT = "Constraint";
  public const String LINK_SEMANTIC = "SemanticLink";
  public const String VALUE_SPECIFICATION = "ValueSpecification";
	public const String LINK_ASSOCIATION_END = "AssociationEnd";
  public const String PARAMETER = "Parameter";
  /// <summary>
  /// This value differs from PARAMETER's "Parameter", so a comparison against one never matches
  /// elements that carry the other.
  /// </summary>
  public const String PARAMETER_OLD = "mod_shapeParameter";
  public const String LINK_DEFINING_FEATURE_20 = "DefiningFeatureLink20";
  public const String LINK_REDEFINES_20 = "RedefinesLink20";
  public const String LINK_SUBSETS_20 = "SubsetsLink20";
  public const String LINK_CLIENT_SUBSETS_20 = "ClientSubsetsLink20";
  public const String LINK_SUPPLIER_SUBSETS_20 = "SupplierSubsetsLink20";

// ======================== Interaction Diagram ==========================

    public const String COMBINED_FRAGMENT = "SD20_CombinedFragment";
    /// <summary>
    /// Every value in this block except LINK_FROM_DIAGRAM_TO_INTERACTION starts with "SD20_". A
    /// prefix test on "SD20_" therefore covers all of them but that one.
    /// </summary>
    public const String EXECUTION_OCCURENCE = "SD20_ExecutionSpecification";
    public const String INT_INVOCATION_OCCURENCE = "SD20_Int_InvocationSpecification";
    public const String INT_MESSAGE_ARGUMENT = "SD20_Int_Message_Argument";
    public const String INT_MOUNTING_LINK = "SD20_Int_MountingLink";
    public const String INT_MOUNTING_REGION = "SD20_Int_MountingRegion";
    public const String INTERACTION = "SD20_Interaction";
    public const String INTERACTION_CONSTRAINT = "SD20_InteractionConstraint";
    public const String INTERACTION_OCCURENCE = "SD20_InteractionUse";
    public const String INTERACTION_OPERAND = "SD20_InteractionOperand";
    public const String LIFELINE = "SD20_Lifeline";
    public const String MESSAGE = "SD20_Message";
    /// <summary>
    /// The part after the prefix is lowercase here, unlike its neighbours. An ordinal comparison
    /// against "SD20_Return" fails.
    /// </summary>
    public const String RETURN = "SD20_return";
    public const String COMMUNICATION = "SD20_Int_CommunicationLink";
    public const String STATE_INVARIANT = "SD20_StateInvariant";
    public const String ACTION_EXECUTION_SPECIFICATION = "SD20_ActionExecutionSpecification";
    public const String OPERATOR_HOLDER = "SD20_Int_OperatorHolder";

    /// <summary>
    /// This value starts with DIAGRAM_SEQUENCE_20's value "SequenceDiagram20" rather than "SD20_".
    /// </summary>
    public const String LINK_FROM_DIAGRAM_TO_INTERACTION = "SequenceDiagram20_LinkToInteraction";
    /// <summary>
    /// Each link value below starts with another constant's value followed by "_LinkTo". This one
    /// starts with STATE_INVARIANT's value, the next two with LIFELINE's, and LINK_TO_INTERACTION
    /// with INTERACTION_OCCURENCE's. A StartsWith test against such an element value therefore also
    /// matches these links, and only whole-string comparison separates them.
    /// </summary>
    public const String LINK_TO_STATE_OR_REGION = "SD20_StateInvariant_LinkToStateOrRegion";
    public const String LINK_TO_DECOMPOSITION = "SD20_Lifeline_LinkToDecomposition";
    public const String LINK_TO_CONNECTABLE_ELEMENT = "SD20_Lifeline_LinkToConnectableElement";
    public const String LINK_TO_SIGNATURE_NAMED_ELEMENT = "SD20_Message_LinkToSignatureNamedElement";
    public const String LINK_TO_CONTEXT = "SD20_Interaction_LinkToContext";
    public const String LINK_TO_SPECIFICATION = "SD20_Interaction_LinkToSpecification";
    /// <summary>
    /// INTERACTION_OCCURENCE's value "SD20_InteractionUse" is a prefix of this string.
    /// LINK_TO_CONTEXT and LINK_TO_SPECIFICATION start with INTERACTION's "SD20_Interaction", which
    /// is also a prefix of "SD20_InteractionUse". A StartsWith test on "SD20_Interaction" thus
    /// matches all of them.
    /// </summary>
    public const String LINK_TO_INTERACTION = "SD20_InteractionUse_LinkToInteraction";
} //  /public struct Metaclass

}
