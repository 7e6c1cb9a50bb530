/*
 * Decides whether a pasted activity edge may move into a container: base.CanMove must pass, the
 * element must be an Entity, and ControlNodeUtils.ValidateActivityEdge must accept the container,
 * the edge's destination and the edge; any failed step returns false.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Paste
{
	internal class ActivityEdgePastePerformer : DMPasteLinkPerformer
	{
		protected override bool CanMove(Element element, Entity container, Entity template)
		{
			bool result = false;
			if (base.CanMove(element, container, template))
			{
				Entity edge = element as Entity;
				if (edge != null)
				{
					// The cast to Link throws InvalidCastException if the entity is not a Link;
					// Destination is read with as, so a destination that is not an Entity reaches
					// the validator as null.
					Entity target = ((Elrevia.Together.OpenAPI3.Model.Elements.Link)edge).Destination as Entity;
					result = ControlNodeUtils.ValidateActivityEdge(container, target, edge);
				}
			}
			return result;
		}
	}
}
