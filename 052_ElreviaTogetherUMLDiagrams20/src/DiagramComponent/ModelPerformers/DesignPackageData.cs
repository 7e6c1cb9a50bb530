/*
 * Describes the design namespace node, which is shown as a package, and lists the four kinds it
 * takes as children. These are the same four kinds that ProjectData lists.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class DesignPackageData : NodeMetaData
  {
    public DesignPackageData() :
      base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace20")
    {
      addChild("Component20");
      addChild("rc:design:Interface20");
      addChild("InstanceSpecification20");
      addChild("Note");
    }
  }
}
