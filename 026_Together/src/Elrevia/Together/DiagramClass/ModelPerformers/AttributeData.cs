/*
 * Declares attribute node metadata. An attribute may only start association links, and those must
 * end on classifier or module kinds.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class AttributeData : NodeMetaData {

    public AttributeData () : base("mf:Attribute", "mt:Attribute", "Attribute", "rc:Attribute") {
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
    }
  }
}
