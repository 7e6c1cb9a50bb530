/*
 * Registers the "Component Diagram" diagram type, passing the same string twice to the base
 * metadata.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    
    public class DiagramComponentData : DiagramMetaData
    {
        public DiagramComponentData()
            : base("Component Diagram", "Component Diagram")
        {
        }
    }
}
