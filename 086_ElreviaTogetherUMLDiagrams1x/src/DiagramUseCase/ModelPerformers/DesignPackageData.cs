/*
 * Declares that design-namespace packages may contain actors, use cases, system boundaries and
 * notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

class  DesignPackageData : NodeMetaData {
  public DesignPackageData()  : base ("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace") { 
    // valid descendants
      addChild("Actor");
      addChild("Use Case");
      addChild("System Boundary");
      addChild("Note");
  }
}
}
