using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update
{
	/// <summary>
	/// Places a link whose source is a classifier or package at the top of a design class or
	/// package diagram as a note link is placed (NoteLinkReferenceUpdater), drawn from the source's
	/// reference, or, where the source (an inner classifier) has none on the diagram, from its
	/// nearest enclosing element that has one. Written from its callers (the class model provider
	/// registers it for the classifier kinds as the source).
	/// </summary>
	public class ClassLinkReferenceUpdater : NoteLinkReferenceUpdater
	{
		public override void resolveParticipantReferenceEntities(Entity origin, ReferenceCollection refColl, ref Entity source, ref Entity destination)
		{
			source = ShownEntity(origin.Source as Entity, refColl);
			destination = origin.Destination as Entity;
		}

		/// <summary>The entity, or its nearest parent with a reference in the diagram; the entity
		/// itself where none has one.</summary>
		protected static Entity ShownEntity(Entity entity, ReferenceCollection refColl)
		{
			for (Entity cur = entity; cur != null && (object)cur != (object)refColl.getParent(); cur = cur.getParent())
			{
				if (refColl.FindReferenceForOrigin(cur) != null)
					return cur;
			}
			return entity;
		}
	}

	/// <summary>
	/// The same for a link whose destination is a classifier or package: drawn to the destination's
	/// reference or its nearest enclosing element's. Written from its callers (the class model
	/// provider registers it for the classifier kinds as the destination).
	/// </summary>
	public class ClassifierToClassLinkReferenceUpdater : ClassLinkReferenceUpdater
	{
		public override void resolveParticipantReferenceEntities(Entity origin, ReferenceCollection refColl, ref Entity source, ref Entity destination)
		{
			source = origin.Source as Entity;
			destination = ShownEntity(origin.Destination as Entity, refColl);
		}
	}
}
