/*
 * Declares operator metadata in the source-code operation family. Its only outgoing link is an
 * association to classifier or module kinds.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class OperatorData : NodeMetaData {

    public OperatorData () : base("mf:SourceCodeOperation", "mt:Operator", "Operation", "rc:Operator") {
      addOutgoing("rc:sc:AssociationLink", new string[] {"rc:Class", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
    }
  }
}
