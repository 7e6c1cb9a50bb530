/*
 * Declares subsystem metadata: outgoing dependency links to subsystems or components, note links
 * to notes, and a dependency self link. Subsystems, components and notes are allowed as children,
 * so unlike components, subsystems may also contain notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class SubsystemData : NodeMetaData
    {
        public SubsystemData()
            : base("Subsystem", "Subsystem")
        {
            addOutgoing("rc:design:DependencyLink", new string[] { "Subsystem", "Component" });
            addOutgoing("Note Link", new string[] { "Note" });
            addSelfLink("rc:design:DependencyLink");
            addChild("Subsystem");
            addChild("Component");
            addChild("Note");
        }
    }
}
