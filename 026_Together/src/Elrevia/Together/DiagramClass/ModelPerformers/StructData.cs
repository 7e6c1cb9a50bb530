/*
 * Declares struct metadata. Its children match ClassData except that destructors are left out, and
 * its outgoing links match ClassData except that generalization and implementation are left out.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class StructData : NodeMetaData {

    public StructData () : base("mf:Classifier", "mt:Struct", "Class", "rc:Struct") {
      addChild("rc:AssociationClass");
      addChild("rc:AssociationClassLinkAspect");
      addChild("rc:Class");
      addChild("rc:Struct");
      addChild("rc:Interface");
      addChild("rc:Enum");
      addChild("rc:Delegate");
      addChild("rc:Attribute");
      addChild("rc:pure:Attribute");
      addChild("rc:Operation");
      addChild("rc:Operator");
      addChild("rc:Constructor");
      addChild("rc:Property");
      addChild("rc:Event");
      addChild("rc:Indexer");
      // With no generalization or implementation entries, a struct cannot start either of those
      // link kinds.
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:AssociationClass"});
      addOutgoing("rc:design:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("rc:sc:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("Note Link", new string[] {"Note"});
      // Association links may start and end on the same struct.
      addSelfLink("rc:sc:AssociationLink");
    }
  }
}
