/*
 * Registers the Use Case Diagram metaclass as diagram metadata with no extra rules.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

public class DiagramUseCaseData : DiagramMetaData {
  public DiagramUseCaseData() : base("Use Case Diagram", "Use Case Diagram") {
  }
}
}
