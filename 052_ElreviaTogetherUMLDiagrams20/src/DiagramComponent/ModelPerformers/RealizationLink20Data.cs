/*
 * Registers link metadata for Realization20, passing that name as both constructor arguments.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers
{
  internal class RealizationLink20Data : LinkMetaData
  {
    public RealizationLink20Data() :
      base("Realization20", "Realization20")
    {}
  }
}
