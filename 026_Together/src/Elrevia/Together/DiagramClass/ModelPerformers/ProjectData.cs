/*
 * Declares project metadata under Category_Project. It lists the top-level kinds a project may
 * hold and, unlike the node metadata classes, declares no outgoing links.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class ProjectData : MetaData {

    public ProjectData () :  base("Category_Project", "mf:Project", "mt:Project", "Project", "Project", false) {
      addChild("rc:AssociationClass");
      addChild("rc:AssociationClassLinkAspect");
      addChild("rc:Class");
      addChild("rc:Interface");
      addChild("rc:Namespace");
      addChild("rc:Struct");
      addChild("rc:Enum");
      addChild("rc:Delegate");
      addChild("Constraint");
      addChild("Object");
      addChild("Note");
    }
  }
}
