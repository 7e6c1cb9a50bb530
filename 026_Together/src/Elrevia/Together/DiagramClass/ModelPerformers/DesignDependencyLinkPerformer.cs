/*
 * Prevents changing the source or destination of auto dependency links; other links fall through
 * to the base participant check.
 */
using Elrevia.Together.ModelPerformers.Link;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class DesignDependencyLinkPerformer : AutodependencyLinkPerformer
	{
		protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)  
		{
			if(SciUtils.IsAutoDependencyLink(link))
			{
				return false;
			}

			return base.CanSetParticipants(link, newSource, newDest);
		}
	}
}
