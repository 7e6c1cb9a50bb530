/*
 * Deletes the code element found for the entity, if there is one.
 */
using Elrevia.SCI;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.Model;
using Elrevia.Together.ModelPerformers.Delete;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Delete {

  internal class ScDependencyLinkDeletePerformer : SciDeletePerformer {
    override protected bool Delete (Entity entity) {
      // When no code element is found, nothing is deleted, yet Delete still returns true.
      SciElement codeElement = SciUtils.FindCodeElement (entity);
      if (codeElement != null)
        codeElement.Delete ();
      return true;
    }
  }
}
