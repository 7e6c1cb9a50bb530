/*
 * Declares property metadata in the attribute family. A property may hold accessors and may start
 * association links to classifier or module kinds.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class PropertyData : NodeMetaData {

    public PropertyData () : base("mf:Attribute", "mt:Property", "Attribute", "rc:Property") {
      addChild("rc:Accessor");
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
    }
  }
}
