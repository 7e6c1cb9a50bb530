using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Places a note link's reference on a diagram: it joins the note's reference to the reference
	/// of the element the note is attached to, wherever these stand, and is itself drawn at the
	/// diagram's top.
	/// </summary>
	public class NoteLinkReferenceUpdater : ILinkReferenceUpdater
	{
		public void resolveParentAndParticipantReferences(Entity origin, ReferenceCollection refColl, ref Reference draftParent, Reference template)
		{
			draftParent = refColl;
		}

		public virtual void resolveParticipantReferenceEntities(Entity origin, ReferenceCollection refColl, ref Entity source, ref Entity destination)
		{
			source = origin.Source as Entity;
			destination = origin.Destination as Entity;
		}

		public bool isValidParticipantAndParentReferences(Entity origin, ReferenceCollection refColl, Reference sourceRef, Reference destRef, ref Reference parentRef)
		{
			parentRef = refColl;
			return sourceRef != null && destRef != null;
		}
	}
}
