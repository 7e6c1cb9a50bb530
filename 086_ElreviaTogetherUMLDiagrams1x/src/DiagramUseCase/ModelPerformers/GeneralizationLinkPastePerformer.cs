namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers{

using Elrevia.Together.ModelBasics.DesignPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;

/// <summary>
/// Allows a pasted generalization link only into a container of the same metaclass as its target,
/// and only when that target is an Actor or a Use Case.
/// </summary>
class GeneralizationLinkPastePerformer : DMPasteLinkPerformer {
      protected override bool CanMove(Element element, Entity container, Entity template) {
        bool canMoveBase = false;

        // first, check if can 'move' BASE class, i.e. it should be move allowed
        if (base.CanMove(element, container, template)) {
            // GOAL: in this case for a Use Case or Actor, their parent should be same type
            Entity srcEnt = (element is Reference) ? ((Reference)element).getEntity() : element as Entity;

            // The element, or the entity behind a reference, is cast to Link here, so this assumes
            // it has a destination.
            string dstMetaclass = ((Link)srcEnt).Destination.getUniqueName().getMetaclass();
            string container_metaclass = container.getUniqueName().getMetaclass();
            // These string comparisons test by value, because == on two strings compares their
            // contents in C#.
            if ("Actor" == dstMetaclass || "Use Case" == dstMetaclass) {
                if (dstMetaclass == container_metaclass) {
                    canMoveBase = true;
                }
            }
        }
        return canMoveBase;
    }
}
}
