/*
 * After an instantiates link moves, the link destination's qualified name is cleared from the old
 * parent's DS element and added to the new parent's.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Paste {
  internal class InstantiatesLinkPostMovePerformer : BasicPostMovePerformer {

    public InstantiatesLinkPostMovePerformer () {}

    protected override void PostMove (Entity link, string oldUin, Entity oldParent, Reference parentReference) {
      // Nothing changes unless both the new and the old parent have DS elements.
      IDSElement newClient = DMPerformerUtil.FindDSElement(link.getParent() as Element);
      if (newClient == null) {
        return;
      }
      IDSElement oldClient = DMPerformerUtil.FindDSElement(oldParent);
      if (oldClient == null) {
        return;
      }
      string newQualifiedName = ((OpenAPI3.Model.Elements.Link)link).Destination.getPropertyValue("$qualified_name");
      // Only the first @classifier whose value equals the name is set to null. The name is added
      // to the new parent even when no match was found.
      foreach (IDSProperty prop in oldClient.GetProperties("@classifier")) {
        if (prop.Value == newQualifiedName) {
          prop.Value = null;
          break;
        }
      }
      newClient.addProperty("@classifier", newQualifiedName);
    }

  }
}
