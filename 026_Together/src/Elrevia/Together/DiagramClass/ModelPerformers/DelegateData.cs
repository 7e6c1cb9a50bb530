/*
 * Declares delegate metadata: it allows no children, allows note links and design dependencies
 * outward, and allows association links that start and end on the same delegate.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class DelegateData : NodeMetaData {

    public DelegateData () : base("mf:Classifier", "mt:Delegate", "Class", "rc:Delegate") {
      addOutgoing("Note Link", new string[] {"Note"});
      addOutgoing("rc:design:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addSelfLink("rc:sc:AssociationLink");
    }
  }
}
