/*
 * Accepts a generalization link's references only when both ends sit directly under the given
 * reference collection.
 */
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Util;
using Elrevia.Together.DiagramBasics;
using Elrevia.Together.ModelBasics.BasicUpdaters;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.DiagramClass.Update
{
	public class GeneralizationLinkReferenceUpdater : LinkReferenceUpdater
	{
		public override bool isValidParticipantAndParentReferences(
			Entity origin, ReferenceCollection refColl, 
			Reference sourceRef, Reference destRef,
			ref Reference parentRef)
		{
			if(sourceRef.getParentReference()==refColl && destRef.getParentReference()==refColl)
			{
				// The source reference becomes the link's parent.
				parentRef = sourceRef;
				return true;
			}
			return false;
		}
	}
}
