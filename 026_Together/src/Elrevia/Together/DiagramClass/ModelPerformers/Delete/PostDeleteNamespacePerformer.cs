/*
 * Overrides the post-delete step with an empty body, so this hook does no work after an entity is
 * deleted.
 */
using Elrevia.Together.DiagramClass;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Delete {

  public class PostDeleteNamespacePerformer : BasicPostDeletePerformer {
    override protected void PostDelete (Entity entity) {
    }
  }
}
