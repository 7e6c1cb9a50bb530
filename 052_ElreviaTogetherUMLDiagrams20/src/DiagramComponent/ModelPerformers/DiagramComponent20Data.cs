/*
 * Supplies diagram metadata for the ComponentDiagram20 kind, passing that name as both constructor
 * arguments.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class DiagramComponent20Data : DiagramMetaData
  {
    public DiagramComponent20Data() :
      base("ComponentDiagram20", "ComponentDiagram20")
    {}
  }
}
