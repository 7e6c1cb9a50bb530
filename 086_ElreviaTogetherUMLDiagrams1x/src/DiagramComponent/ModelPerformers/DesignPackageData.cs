/*
 * Declares metadata for the design namespace package kind and lets it hold components, subsystems
 * and notes as children.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    internal class DesignPackageData : NodeMetaData
    {
        public DesignPackageData()
            : base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace")
        {
            addChild("Component");
            addChild("Subsystem");
            addChild("Note");
        }
    }
}
