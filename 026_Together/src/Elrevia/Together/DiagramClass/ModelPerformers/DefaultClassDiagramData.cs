/*
 * Declares metadata for the default package diagram. It may hold classifiers, namespaces and
 * nested diagrams of many kinds. Child kinds match only by the exact strings listed, so another
 * diagram kind is allowed here only if it is added to this list.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class DefaultClassDiagramData : DiagramMetaData {
    public DefaultClassDiagramData () : base ("mf:defaultDiagram", "mt:DefaultClassDiagram", "Package Diagram", "Package Diagram") {
      addChild("rc:AssociationClass");
      addChild("rc:AssociationClassLinkAspect");
      addChild("rc:Class");
      addChild("rc:Interface");
      addChild("rc:Delegate");
      addChild("rc:Enum");
      addChild("rc:Struct");
      addChild("rc:Namespace");
      addChild("Class Diagram");
      addChild("Activity Diagram");
      addChild("Component Diagram");
      addChild("Deployment Diagram");
      addChild("State Diagram");
      addChild("Use Case Diagram");
      addChild("rc:Sequence Diagram");
      addChild("rc:Collaboration Diagram");
    }
  }
}
