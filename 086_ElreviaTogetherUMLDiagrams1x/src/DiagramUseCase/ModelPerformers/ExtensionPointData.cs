namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

/// <summary>
/// An extension point is a leaf inside a use case.
/// </summary>
public class ExtensionPointData : NodeMetaData {
  public ExtensionPointData() : base("Extension Point", "Extension Point") {
    // no valid descendants, links or other elements.
  }
}
}
