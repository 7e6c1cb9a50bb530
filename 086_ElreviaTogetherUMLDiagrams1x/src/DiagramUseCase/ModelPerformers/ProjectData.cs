/*
 * Lets the project itself hold actors, use cases, system boundaries and notes, using MetaData
 * rather than NodeMetaData.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    class ProjectData : MetaData {
        public ProjectData() : base("Category_Project", "mf:Project", "mt:Project", "Project", "Project") {
            addChild("Actor");
            addChild("Use Case");
            addChild("System Boundary");
            addChild("Note");
        }
    }
}
