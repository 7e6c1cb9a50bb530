/*
 * Refuses to delete auto dependency links and allows deleting any other link without consulting
 * the base check.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class DesignDependencyLinkDeletePerformer : DMDeletePerformer
	{
		protected override bool CanDelete(Entity entity)  
		{
			return !SciUtils.IsAutoDependencyLink(entity);
		}
	}
}
