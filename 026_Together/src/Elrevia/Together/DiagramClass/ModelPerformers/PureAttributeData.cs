/*
 * Declares pure attribute metadata, which shares the attribute metaclass but has its own rc name.
 * It may start association links and sc dependency links, both to the same classifier and module
 * targets.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class PureAttributeData : NodeMetaData {

    public PureAttributeData () : base("mf:Attribute", "mt:Attribute", "Attribute", "rc:pure:Attribute", true) {
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("rc:sc:DependencyLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
    }
  }
}
