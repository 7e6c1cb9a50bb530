/*
 * Declares constructor metadata in the same source-code operation family as operations. Its only
 * outgoing link is an association to classifier or module kinds.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class ConstructorData : NodeMetaData {

    public ConstructorData () : base("mf:SourceCodeOperation", "mt:Constructor", "Operation", "rc:Constructor") {
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
    }
  }
}
