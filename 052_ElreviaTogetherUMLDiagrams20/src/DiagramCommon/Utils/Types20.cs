using System.Collections;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils {
  ///<summary>Holds lists of UML 2.0 metaclasses.</summary>
  internal class Types20 {
    /// <summary>Types which can be visualized as nested elements.</summary>
    internal static string[] VISUALIZE_INNER_NODE_TYPES = new string[] {
      "rc:design:Interface20",
      "rc:design:Class20",
      "rc:design:AssociationClass20",
      "rc:design:Operation20",
      "rc:design:Constructor20",
      "rc:design:Attribute20",
      "rc:design:Namespace20"
    };
    /// <summary>Types which support serialization as ownedBehavior or can have state transitions as diagram elements.</summary>
    internal static string[] VISUALIZE_OWNEDBEHAVIOR = new string[] {
      "Activity20",
      "SD20_Interaction",
      "StateMachine"
    };
    /// <summary>Metaclasses which can have physical representations in a diagram.</summary>
    internal static string[] PHYSICAL_TYPES = new string[] {
      "Activity20",
      "Actor20",
      "Artifact20",
      "KernelAssociation20",
      "rc:design:AssociationClass20",
      "rc:design:Class20",
      "Collaboration20",
      "CommunicationPath20",
      "Component20",
      "DataType",
      "DeploymentSpecification20",
      "Device20",
      "Enumeration",
      "ExecutionEnvironment20",
      "SD20_Interaction",
      "rc:design:Interface20",
      "Node20",
      "StateMachine",
      "UseCase20"
    };
    /// <summary>Metaclasses which can have physical representations in an internal structure diagram.</summary>
    internal static string[] INTSTRUCTURE_PHYSICAL_TYPES = new string[] {
      "Activity20",
      "Actor20",
      "rc:design:AssociationClass20",
      "rc:design:Class20",
      "Collaboration20",
      "Component20",
      "Device20",
      "ExecutionEnvironment20",
      "SD20_Interaction",
      "Node20",
      "StateMachine",
      "UseCase20"
    };
    /// <summary>Types supported in UML 2.0 deployment diagram.</summary>
    internal static string[] DEPLOYMENT_PHYS_TYPES = new string[] {
      "Activity20",
      "Actor20",
      "Artifact20",
      "rc:design:AssociationClass20",
      "rc:design:Class20",
      "Component20",
      "DataType",
      "DeploymentSpecification20",
      "Device20",
      "Enumeration",
      "ExecutionEnvironment20",
      "SD20_Interaction",
      "Node20",
      "StateMachine",
      "UseCase20"
    };
    /// <summary>Targets of a generalization from a use case diagram's classifier: the classifiers shown on diagrams.</summary>
    internal static string[] GENERALIZATION20 = PHYSICAL_TYPES;
    /// <summary>Targets of an association from a use case diagram's classifier: the classifiers shown on diagrams.</summary>
    internal static string[] ASSOCIATION20 = PHYSICAL_TYPES;
    /// <summary>Classifiers a classifier may extend (its generalization's targets).</summary>
    internal static string[] ExtendsableClassifier = GENERALIZATION20;
    /// <summary>Behaviors a classifier's behavior may be: those kept as owned behavior.</summary>
    internal static string[] ClassifierBehavior = VISUALIZE_OWNEDBEHAVIOR;
    /// <summary>Targets of a generalization from a deployment diagram's node, artifact or communication path.</summary>
    internal static string[] EEndtType = GENERALIZATION20;
    /// <summary>Targets of an association from a deployment diagram's element.</summary>
    internal static string[] EKernelAssociationType = ASSOCIATION20;
    /// <summary>Targets of a node's classifier-behavior link.</summary>
    internal static string[] EUseCaseCompositionType = ClassifierBehavior;
    /// <summary>Elements an artifact or deployment specification may manifest: the deployment diagram's types.</summary>
    internal static string[] EManifestationType = DEPLOYMENT_PHYS_TYPES;
    /// <summary>Classifiers a state machine's context may be: the classifiers shown on diagrams.</summary>
    internal static string[] COMMON_CLASSIFIER = PHYSICAL_TYPES;
    /// <summary>Behaviors and actions a state's or transition's activity may be.</summary>
    internal static string[] BehaviorOrAction = new string[] {
      "Activity20",
      "SD20_Interaction",
      "StateMachine",
      "Action20",
      "AcceptEventAction20",
      "AcceptTimeEventAction20",
      "SendSignalAction20"
    };
    /// <summary>Types supported in Class 2.0 diagram.</summary>
    internal static string[] CLASS_DIAGRAM_TYPES = new string[] {
      "rc:design:AssociationClass20",
      "rc:design:Class20",
      "DataType",
      "Enumeration",
      "rc:design:Interface20"
    };
    /// <summary>The targets the class and activity metadata read under these names (given by their link
    /// kinds: generalization, association, type link).</summary>
    internal static string[] i = GENERALIZATION20, f = GENERALIZATION20, c = ASSOCIATION20, h = CLASS_DIAGRAM_TYPES;

    /// <summary>Types which can be contained in an InstanceSpecification element 'slot' compartment.</summary>
    internal static string[] ALLOWED_SLOT_TYPES;
    /// <summary>Types which can be contained in InstanceSpecification as second-level attributes.</summary>
    internal static string[] ALLOWED_DESTINSTDEPENDENCY_TYPES;
    /// <summary>Types which can be visualized as inner nodes.</summary>
    internal static string[] INNER_NODE_TYPES;

    /// <summary>Static initializer. Adjusts UML 2.0 type restrictions.</summary>
    static Types20() {
      // Static fields initialise before this constructor runs, so PHYSICAL_TYPES is already filled
      // when it is copied.
      ArrayList al = new ArrayList(PHYSICAL_TYPES);
      al.Add("Constraint");
      al.Add("rc:design:Namespace20");
      al.Add("InstanceSpecification20");
      al.Add("ValueSpecification");
      // Slot types are the physical types plus four more kinds.
      ALLOWED_SLOT_TYPES = (string[])al.ToArray(typeof(string));

      // Physical types plus instance specifications.
      ArrayList al2 = new ArrayList(PHYSICAL_TYPES);
      al2.Add("InstanceSpecification20");
      ALLOWED_DESTINSTDEPENDENCY_TYPES = (string[])al2.ToArray(typeof(string));

      // Built from the slot list, so ALLOWED_SLOT_TYPES must be assigned before this point.
      ArrayList al3 = new ArrayList(ALLOWED_SLOT_TYPES);
      // The slot list already holds this type, so the result contains it twice.
      al3.Add("rc:design:Namespace20");
      al3.Add("ExtensionPoint20");
      al3.Add("Parameter");
      al3.Add("Part20");
      al3.Add("CollaborationOccurrence20");
      al3.Add("rc:design:Attribute20");
      al3.Add("rc:design:Constructor20");
      al3.Add("rc:design:Operation20");
      al3.Add("AnonymousObjectNode20");
      al3.Add("CentralBufferNode20");
      al3.Add("DataStoreNode20");
      al3.Add("ActivityParameterNode20");
      al3.Add("OutputPin20");
      al3.Add("InputPin20");
      al3.Add("ValuePin20");
      al3.Add("Action20");
      al3.Add("ActivityFinalNode20");
      al3.Add("FlowFinalNode20");
      al3.Add("ForkNode20");
      al3.Add("InitialNode20");
      al3.Add("JoinNode20");
      al3.Add("MergeNode20");
      al3.Add("DecisionNode20");
      al3.Add("Port20");
      al3.Add("State20");
      al3.Add("Region20");
      al3.Add("rc:pseudostate:choice");
      al3.Add("rc:pseudostate:deephistory");
      al3.Add("rc:pseudostate:entryPoint");
      al3.Add("rc:pseudostate:exitPoint");
      al3.Add("rc:pseudostate:fork");
      al3.Add("rc:pseudostate:initial");
      al3.Add("rc:pseudostate:join");
      al3.Add("rc:pseudostate:junction");
      al3.Add("rc:pseudostate:shallowhistory");
      al3.Add("rc:pseudostate:terminate");
      // ArrayList.Remove drops only the first match. "Constraint" appears once, so inner nodes
      // never include it.
      al3.Remove("Constraint");
      INNER_NODE_TYPES = (string[])al3.ToArray(typeof(string));
    }
  }
}
