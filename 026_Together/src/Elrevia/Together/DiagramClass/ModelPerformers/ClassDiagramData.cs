/*
 * Declares class diagram metadata with a null first argument and no child rules.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class ClassDiagramData : DiagramMetaData {
    public ClassDiagramData () :  base (null, "mt:ClassDiagram", "Class Diagram", "Class Diagram") {}
  }
}
