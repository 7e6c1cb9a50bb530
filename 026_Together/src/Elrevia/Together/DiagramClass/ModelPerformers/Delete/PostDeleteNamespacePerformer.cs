using Elrevia.Together.DesignModel.UMLExtensions;
using Elrevia.Together.DiagramClass;
using Elrevia.Together.Model.Exceptions;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.UMLExtensions;
using Elrevia.SCI;
using Elrevia.Together.UMLDiagrams1x;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Delete {

  /// <summary>
  /// Deliberately leaves the base post-delete step empty, so deleting a namespace triggers no
  /// follow-up work here.
  /// </summary>
  public class PostDeleteNamespacePerformer : BasicPostDeletePerformer {
    override protected void PostDelete (Entity entity) {
    }
  }
}
