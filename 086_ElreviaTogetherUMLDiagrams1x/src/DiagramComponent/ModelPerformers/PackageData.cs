/*
 * Declares metadata for the plain namespace package kind, which may hold components, subsystems
 * and notes as children.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    internal class PackageData : NodeMetaData
    {
        public PackageData() 
            : base("mf:Namespace", "mt:Namespace", "Package", "rc:Namespace")
        {
            addChild("Component");
            addChild("Subsystem");
            addChild("Note");
        }
    }
}
