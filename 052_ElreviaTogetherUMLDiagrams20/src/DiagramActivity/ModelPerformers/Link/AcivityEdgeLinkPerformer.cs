/*
 * Lets an activity edge be reconnected only when the base performer accepts the new participants
 * and ControlNodeUtils.ValidateActivityEdge also passes. That check counts existing edges on merge
 * and decision nodes while leaving this link out.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Link
{
	/// <summary>
	/// Presents LinkPerformer for Activity Edges
	/// </summary>
	internal class AcivityEdgeLinkPerformer : DMLinkPerformer
	{
		protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)
		{
			bool ret = false;
			if (base.CanSetParticipants(link, newSource, newDest))
			{
				ret = ControlNodeUtils.ValidateActivityEdge(newSource, newDest, link);
			}
			return ret;
		}

	}
}
