/*
 * Declares object node metadata. An object may start note links and design dependencies to
 * classifiers, namespaces, modules or other objects.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class ObjectData : NodeMetaData {
    public ObjectData () :  base("Object") {
      addOutgoing("rc:design:DependencyLink", new string[] {
        "rc:Class",
        "rc:AssociationClass", 
        "rc:Interface",
        "rc:Namespace",
        "Object",
        "rc:Struct",
        "rc:Delegate",
        "rc:Module",
        "rc:Enum"
      });
      addOutgoing("Note Link", new string[] {"Note"});
    }
  }
}
