/*
 * Declares class node metadata: which member kinds and nested type kinds a class may hold, and
 * which links it may start. Each addOutgoing pairs a link kind with its allowed targets. The
 * design and sc dependency lists are identical, and both also admit Object and namespace targets.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class ClassData : NodeMetaData {
    public ClassData () : base ("mf:Classifier", "mt:Class", "Class", "rc:Class") {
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
      // Generalization targets leave out structs, enums and delegates, so a class can only extend
      // class-like or interface nodes.
      addOutgoing("rc:sc:GeneralizationLink", new string[] {"rc:Class", "rc:Interface", "rc:AssociationClass"});
      addOutgoing("rc:sc:ImplementationLink", new string[] {"rc:Interface", "rc:Class", "rc:AssociationClass"});
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:AssociationClass"});
      addOutgoing("rc:design:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("rc:sc:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("Note Link", new string[] {"Note"});
      // Self association lets a class associate with itself.
      addSelfLink("rc:sc:AssociationLink");
    }
  }
}
