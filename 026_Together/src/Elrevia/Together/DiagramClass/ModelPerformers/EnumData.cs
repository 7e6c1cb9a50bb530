/*
 * Declares enum metadata: an enum holds only enum values and may start only note links and design
 * dependencies. Unlike ClassData, it has no sc dependency or association links.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class EnumData : NodeMetaData {

    public EnumData () : base("mf:Classifier", "mt:Enum", "Class", "rc:Enum") {
      addChild("rc:EnumValue");
      addOutgoing("Note Link", new string[] {"Note"});
      addOutgoing("rc:design:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
    }
  }
}
