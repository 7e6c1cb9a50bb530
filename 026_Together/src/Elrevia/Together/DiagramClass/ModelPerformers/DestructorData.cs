/*
 * Declares destructor metadata in the source-code operation family. Its only outgoing link is an
 * association to classifier or module kinds.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class DestructorData : NodeMetaData {

    public DestructorData () : base("mf:SourceCodeOperation", "mt:Destructor", "Operation", "rc:Destructor") {
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
    }
  }
}
