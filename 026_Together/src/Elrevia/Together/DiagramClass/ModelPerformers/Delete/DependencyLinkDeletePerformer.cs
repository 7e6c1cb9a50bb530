/*
 * Allows a dependency link to be deleted only when SciUtils does not report it as an automatic
 * dependency link. CanDelete is the only override, so every other deletion step stays with the
 * base performer.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DiagramClass.Properties;
using Elrevia.Together.DiagramClass.Util;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.Model;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Delete;
using Elrevia.Together.UMLDiagrams1x;

namespace Elrevia.Together.DiagramClass.ModelPerformers.Delete {

  public class DependencyLinkDeletePerformer : DMDeletePerformer {

    override protected bool CanDelete (Entity entity) {
      return !SciUtils.IsAutoDependencyLink (entity);
    }
  }
}
