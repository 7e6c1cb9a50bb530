/*
 * Produces the link descriptors for the children of a design-model diagram element. For each child
 * of the element's design-store counterpart, DoGet resolves the child's participants and looks up
 * its first Supplier participant in the model. It then adds a descriptor naming the queried entity
 * as Client and that element as Supplier. DMChildNodesPerformer skips the children that have
 * participants, so the two performers split a parent's children between them.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;

using System;
using System.Collections;

namespace Elrevia.Together.ModelBasics.DesignPerformers {

	public class DMChildLinksPerformerFactory : PerformerFactory {
		public Performer createPerformer() {
			return new DMChildLinksPerformer();
		}
	}

	public class DMChildLinksPerformer : BasicChildLinksPerformer {

		protected override void DoGet(Entity objEntity) {
			IDSDiagramElement dsDiagramElement = FindDSElement(objEntity) as IDSDiagramElement;
			if (dsDiagramElement == null) {
				return;
			}
			// The while loop below runs at most once, because every path through it ends in break.
			// A child with no Supplier, or whose Supplier is not in the model, yields no
			// descriptor.
			for (int index = 0; index < dsDiagramElement.ChildElementsCount; index++) {
				IDSDiagramElement childElement = dsDiagramElement.getChildElementAt( index );
				ResolveLinkParticipants( childElement );
				while (childElement.getParticipants().getCount() > 0) {
					ArrayList al = childElement.getParticipants().getParticipants("Supplier");
					if (al.Count < 1) {
						break;
					}
					IDSParticipant participant = al[0] as IDSParticipant;
					if (null == participant) {
						break;
					}
					Element obj = ModelAccess.getInstance().findElement(participant.Id);
					if (null == obj) {
						break;
					}
					// The Client is always the entity being queried and is never read from the
					// child's participants.
					int clientId = objEntity.getUniqueName().getID();
					int supplierId = obj.getUniqueName().getID();
					AddDescriptor(createDesignLinkDescriptor(childElement, clientId, supplierId));
					break;
				}
			}
		}

		/// <summary>
		/// Client and supplier are not passed on, so the descriptor carries only the metaclass and
		/// the name.
		/// </summary>
		protected override UniqueNameDescriptor ConstructLinkUNDescriptor(string sMetaclass, string sName, Element objClient, Element objSupplier) {
			return new UniqueNameDescriptorAdapter(sMetaclass, sName, null, null, false);
		}

		/// <summary>
		/// Returns null when either participant cannot be added. If adding "Client" fails,
		/// "Supplier" is not tried.
		/// </summary>
		protected UniqueNameDescriptor createDesignLinkDescriptor(IDSElement dsElement, int clientId, int supplierId) {
			UniqueNameDescriptor descriptor = new DesignUniqueNameDescriptorAdapter(dsElement);
			Participants participants = descriptor.getParticipants();
			bool result = participants.Add("Client", clientId);
			if (result) {
				result =  participants.Add("Supplier", supplierId);
			}
			if (!result) {
				return null;
			}
			return descriptor;
		}

	}
}
