/*
 * Declares what an association class node may contain and which links may start from it. It
 * repeats the rule lists of ClassData and adds one extra connector link. Each addChild names an
 * allowed child kind, and each addOutgoing pairs a link kind with the node kinds that link may end
 * on.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class AssociationClassData : NodeMetaData {
    public AssociationClassData () : base("mf:Classifier", "mt:Class", "AssociationClass", "rc:AssociationClass") {
      addChild("rc:AssociationClass");
      addChild("rc:AssociationClassLinkAspect");
      addChild("rc:Class");
      addChild("rc:Interface");
      addChild("rc:Struct");
      addChild("rc:Enum");
      addChild("rc:Delegate");
      addChild("rc:Attribute");
      addChild("rc:pure:Attribute");
      addChild("rc:Operation");
      addChild("rc:Operator");
      addChild("rc:Constructor");
      addChild("rc:Destructor");
      addChild("rc:Property");
      addChild("rc:Event");
      addChild("rc:Indexer");
      addOutgoing("rc:sc:GeneralizationLink", new string[] {"rc:Class", "rc:Interface", "rc:AssociationClass"});
      addOutgoing("rc:sc:ImplementationLink", new string[] {"rc:Interface", "rc:Class", "rc:AssociationClass"});
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:AssociationClass"});
      addOutgoing("rc:design:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("rc:sc:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("Note Link", new string[] {"Note"});
      // This link kind does not appear in ClassData and lets the association class connect only to
      // its link aspect node.
      addOutgoing("rc:sc:AssociationClassConnectorAspect", new string[] {"rc:AssociationClassLinkAspect"});
      // Association links may also start and end on the same node.
      addSelfLink("rc:sc:AssociationLink");
    }
  }
}
