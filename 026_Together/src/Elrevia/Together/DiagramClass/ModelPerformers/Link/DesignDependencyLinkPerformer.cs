/*
 * Refuses to change the source or destination of a link that SciUtils marks as an automatic
 * dependency. For any other link, the decision passes to the base class check.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.UMLExtensions;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.Link;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Link {

  public class DesignDependencyLinkPerformer : AutodependencyLinkPerformer {

    override protected bool CanSetParticipants (Entity link, Entity newSource, Entity newDest) {
      if (SciUtils.IsAutoDependencyLink ((Element)link))
        return false;
      return base.CanSetParticipants (link, newSource, newDest);
    }
  }
}
