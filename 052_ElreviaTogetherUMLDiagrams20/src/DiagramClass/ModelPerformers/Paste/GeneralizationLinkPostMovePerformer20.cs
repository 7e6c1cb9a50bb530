/*
 * Supplies a new GeneralizationLinkHelper to the inherited post-move performer; ModelProvider
 * shares one instance for Generalization20 and Implementation20.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Paste {
  internal class GeneralizationLinkPostMovePerformer20: GeneralizationLinkPostMovePerformer {

    public GeneralizationLinkPostMovePerformer20 (): base(new GeneralizationLinkHelper()) {}

  }
}
