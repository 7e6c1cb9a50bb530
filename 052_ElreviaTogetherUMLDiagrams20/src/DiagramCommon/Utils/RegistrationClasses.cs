namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils {
  ///<summary>
  /// The UML 2.0 metaclasses, property names and metaclass-name resource keys the use case
  /// diagram's metadata, model and resource providers name (in no file before; written from
  /// those callers, with the names the module's own data and the other 2.0 modules register).
  ///</summary>
  internal class RegistrationClasses {
    internal const string ACTOR_20 = "Actor20";
    internal const string USECASE_20 = "UseCase20";
    internal const string SUBJECT_CLASSIFIER_20 = "UseCaseClassifier20";
    internal const string EXT_POINT_20 = "ExtensionPoint20";
    internal const string BEHAVIOR_20 = "Behavior";
    internal const string ACTIVITY_20 = "Activity20";
    internal const string INTERACTION_20 = "SD20_Interaction";
    internal const string INTERFACE_20 = "rc:design:Interface20";
    internal const string CONSTRAINT = "Constraint";
    internal const string NOTE = "Note";
    internal const string EXTENDS_20 = "Extend20";
    internal const string INCLUDES_20 = "Include20";
    internal const string BEHAVIORCLASSIFIER_20 = "classifierBehavior";
    internal const string ASSOCIATION20 = "KernelAssociation20";
    internal const string DIAGRAM_USECASE_20 = "UseCaseDiagram20";
    internal const string PBehavior = "$behavior";
    internal const string PCondition = "$condition";
    internal const string RES_REGISTRATIONCLASS_DIAGRAM_USECASE_20 = "RegistrationClass.DIAGRAM_USECASE_20";
    internal const string RES_REGISTRATIONCLASS_ACTOR_20 = "RegistrationClass.ACTOR_20";
    internal const string RES_REGISTRATIONCLASS_USECASE_20 = "RegistrationClass.USECASE_20";
    internal const string RES_REGISTRATIONCLASS_EXT_POINT_20 = "RegistrationClass.EXT_POINT_20";
    internal const string RES_REGISTRATIONCLASS_SUBJECT_CLASSIFIER_20 = "RegistrationClass.SUBJECT_CLASSIFIER_20";
    internal const string RES_REGISTRATIONCLASS_BEHAVIOR_20 = "RegistrationClass.BEHAVIOR_20";
    internal const string RES_REGISTRATIONCLASS_LINK_EXTENDS_20 = "RegistrationClass.LINK_EXTENDS_20";
    internal const string RES_REGISTRATIONCLASS_LINK_BEHAVIORCLASSIFIER_20 = "RegistrationClass.LINK_BEHAVIORCLASSIFIER_20";
    internal const string RES_REGISTRATIONCLASS_LINK_INCLUDES_20 = "RegistrationClass.LINK_INCLUDES_20";
  }

  ///<summary>
  /// The link metaclasses and diagram reference properties the use case module names (in no file
  /// before): the links as the other 2.0 modules' metadata register them, the properties as 086's
  /// modules read them.
  ///</summary>
  internal class DesignConstants {
    internal const string MCLinkMap = "Note Link";
    internal const string MCGeneralization = "Generalization20";
    internal const string MCImplementation = "Implementation20";
    internal const string MCAssociation = RegistrationClasses.ASSOCIATION20;
    internal const string MFBackgroundColor = "background_color";
    internal const string MFLabel = "@label";
  }

  ///<summary>The element property names the use case module names (in no file before).</summary>
  internal class MetaConstants {
    internal const string PName = "$name";
  }
}
