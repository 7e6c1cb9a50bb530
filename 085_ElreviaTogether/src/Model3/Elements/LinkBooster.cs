/*
 * Indexes links by endpoint so that an element's incoming and outgoing links can be found without
 * scanning the model, and clears cached properties on the elements that a link change touches.
 * AddLink records a link's ID under its source's ID in one map and under its destination's ID in
 * the other, RemoveLink drops it again, and the Get methods turn stored IDs back into entities
 * through the model. The removal and update methods read the maps before changing them, so the far
 * endpoints' caches are cleared while the links are still indexed.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using System.Collections;

namespace Elrevia.Together.Model3.Elements
{
	class LinkBooster
	{
		IModelEx model;

		/// <summary>
		/// Source element ID to the IDs of the links leaving it.
		/// </summary>
		MultivalueHashtable outgoingMap = new MultivalueHashtable();
		/// <summary>
		/// Destination element ID to the IDs of the links arriving at it.
		/// </summary>
		MultivalueHashtable incomingMap = new MultivalueHashtable();

		public LinkBooster(IModelEx model) 
		{
			this.model = model;
		}

		public void RemoveSource(Entity source) {
			if (source != null) {
				((EntityImpl)source).ClearPropertyCache(null, true);

				// => entity cache of destination must be cleared if destination is an entity
				foreach (Entity link in GetOutgoingLinks(source)) {
					if(((EntityImpl)link).Destination!=null) {
						((EntityImpl) ((EntityImpl)link).Destination).ClearPropertyCache(null, true);
					}
				}

				outgoingMap.removeKey( source.getUniqueName().getID() );
			}
		}

		public void RemoveDestination(Entity destination) {
			if (destination != null) {
				((EntityImpl)destination).ClearPropertyCache(null, true);

				// => entity cache of source must be cleared if source is an entity
				foreach (Entity link in GetIncomingLinks(destination)) {
					if(((EntityImpl)link).Source!=null) {
						((EntityImpl) ((EntityImpl)link).Source).ClearPropertyCache(null, true);
					}
				}

				incomingMap.removeKey( destination.getUniqueName().getID() );
			}
		}

		public void UpdateDependant(Element participant) {
			if (participant != null) {
				// character of links may have changed (association vs. dependency vs. ...) => must clear everything on the outgoing links
				foreach (Entity link in GetOutgoingLinks(participant)) {
					((EntityImpl)link).ClearPropertyCache(null, true);
					if(((Link) link).Destination!=null) {
						((EntityImpl) ((Link)link).Destination).ClearPropertyCache(null, true);
					}
				}
				foreach (Entity link in GetIncomingLinks(participant)) {
					((EntityImpl)link).ClearPropertyCache(null, true);
					if(((Link) link).Source!=null) {
						((EntityImpl) ((Link)link).Source).ClearPropertyCache(null, true);
					}
				}

				// Recurses into an entity's children so that links attached to the children also
				// have their caches cleared.
				if (participant is EntityImpl) {
					foreach (EntityImpl attr in ((EntityImpl)participant).GetChildren()) {
						UpdateDependant(attr);
					}
				}
			}
		}

		public void AddLink(Entity link) {
			Element source = ((EntityImpl)link).Source;
			Element destination = ((EntityImpl)link).Destination;

			// A link without a source or without a destination is indexed only on the side it has,
			// so it can be found only from that endpoint.
			if (source != null) {
				outgoingMap.addValue( source.getUniqueName().getID(), ((Element)link).getUniqueName().getID() );
			}
			if (destination != null) {
				incomingMap.addValue( destination.getUniqueName().getID(), ((Element)link).getUniqueName().getID() );
			}
		}

		public void RemoveLink(Entity link) {
			outgoingMap.removeValues( ((Element)link).getUniqueName().getID() );
			incomingMap.removeValues( ((Element)link).getUniqueName().getID() );

			// link references are (can be) cached:
			if(((EntityImpl)link).Source!=null) {
				((EntityImpl) ((EntityImpl)link).Source).ClearPropertyCache(null, false);
			}
			if(((EntityImpl)link).Destination!=null) {
				((EntityImpl) ((EntityImpl)link).Destination).ClearPropertyCache(null, false);
			}
		}

		public ICollection GetIncomingLinks(Element destination) {
			IList links = new ArrayList();

			// IDs that the model no longer resolves, or resolves to something other than an
			// Entity, are skipped, so the result can hold fewer links than were added; when none
			// match, an empty list comes back.
			foreach (int linkID in incomingMap.getValueCollection( destination.getUniqueName().getID() ) ) {
				Entity link = model.findElement(linkID) as Entity;
				if (link != null) {
					links.Add(link);
				}
			}

			return links;
		}

		public ICollection GetOutgoingLinks(Element source) {
			IList links = new ArrayList();

			foreach (int linkID in outgoingMap.getValueCollection( source.getUniqueName().getID() ) ) {
				Entity link = model.findElement(linkID) as Entity;
				if (link != null) {
					links.Add(link);
				}
			}

			return links;
		}

	}
}
