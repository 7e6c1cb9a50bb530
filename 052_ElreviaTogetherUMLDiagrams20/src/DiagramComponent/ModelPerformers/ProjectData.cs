/*
 * Describes the project category so that it accepts components, interfaces, instance
 * specifications and notes as children, matching DesignPackageData.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class ProjectData : MetaData
  {
    public ProjectData() :
      base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
    {
      addChild("Component20");
      addChild("rc:design:Interface20");
      addChild("InstanceSpecification20");
      addChild("Note");
    }
  }
}
