/*
 * Declares interface metadata. An interface may hold operations, properties, events, indexers and
 * pure attributes, but no nested types and no plain attributes.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class InterfaceData : NodeMetaData {

    public InterfaceData () : base("mf:Classifier", "mt:Interface", "Interface", "rc:Interface") {
      addChild("rc:Operation");
      addChild("rc:Property");
      addChild("rc:Event");
      addChild("rc:Indexer");
      addChild("rc:pure:Attribute");
      // Generalization and implementation links from an interface may only end on another
      // interface.
      addOutgoing("rc:sc:GeneralizationLink", new string[] {"rc:Interface"});
      addOutgoing("rc:sc:ImplementationLink", new string[] {"rc:Interface"});
      // Association links and both dependency kinds reach the same targets that ClassData allows
      // for them.
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Interface", "rc:Class", "rc:Struct", "rc:Delegate", "rc:Enum", "rc:AssociationClass"});
      addOutgoing("rc:design:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("rc:sc:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("Note Link", new string[] {"Note"});
    }
  }
}
