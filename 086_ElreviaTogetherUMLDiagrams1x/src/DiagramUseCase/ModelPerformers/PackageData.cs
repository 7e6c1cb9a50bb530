/*
 * Declares that plain-namespace packages may contain actors, use cases, system boundaries and
 * notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers {

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

class PackageData : NodeMetaData {
  public PackageData() : base ("mf:Namespace", "mt:Namespace", "Package", "rc:Namespace") { 
    // valid descendants
      addChild("Actor");
      addChild("Use Case");
      addChild("System Boundary");
      addChild("Note");
  }
}
}
