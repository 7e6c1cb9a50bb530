/*
 * Allows deletion only when the entity's parent exists and is already deleted, and the base check
 * also agrees.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class DeleteDefaultDiagramPerformer : DMDeletePerformer
	{
		protected override bool CanDelete(Entity entity)
		{
			return ((entity.getParent() != null) && entity.getParent().isDeleted() && base.CanDelete(entity));
		}
	}
}
