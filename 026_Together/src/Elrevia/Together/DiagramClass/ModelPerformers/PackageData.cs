/*
 * Declares namespace node metadata. A namespace may hold nested namespaces, classifiers, modules,
 * constraints, objects and notes, and it may start design dependencies and note links. It declares
 * no sc dependency links and no association links.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class PackageData : NodeMetaData {
    public PackageData () : base("mf:Namespace", "mt:Namespace", "Package", "rc:Namespace") {
      addChild("rc:AssociationClass");
      addChild("rc:AssociationClassLinkAspect");
      addChild("rc:Class");
      addChild("rc:Interface");
      addChild("rc:Namespace");
      addChild("rc:Struct");
      addChild("rc:Enum");
      addChild("rc:Delegate");
      addChild("rc:Module");
      addChild("Constraint");
      addChild("Object");
      addChild("Note");
      addOutgoing("rc:design:DependencyLink", new string[] {"rc:Class", "rc:Interface", "Object", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Module", "rc:AssociationClass"});
      addOutgoing("Note Link", new string[] {"Note"});
    }
  }
}
