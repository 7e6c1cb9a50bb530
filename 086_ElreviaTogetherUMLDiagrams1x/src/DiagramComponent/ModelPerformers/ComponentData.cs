/*
 * Declares the metadata for components. It permits outgoing dependency links to subsystems or
 * components and note links to notes, registers a dependency self link, and allows nested
 * components.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    
    public class ComponentData : NodeMetaData
    {
        public ComponentData()
            : base("Component", "Component")
        {
            addOutgoing("rc:design:DependencyLink", new string[] { "Subsystem", "Component" });
            addOutgoing("Note Link", new string[] { "Note" });
            addSelfLink("rc:design:DependencyLink");
            addChild("Component");
        }
    }
}
