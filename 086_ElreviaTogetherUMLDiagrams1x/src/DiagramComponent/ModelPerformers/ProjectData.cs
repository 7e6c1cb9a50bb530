/*
 * Declares project-level metadata under "Category_Project" so that components, subsystems and
 * notes can be added directly to a project.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    internal class ProjectData : MetaData
    {
        public ProjectData() 
            : base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
        {
            addChild("Component");
            addChild("Subsystem");
            addChild("Note");
        }
    }
}
