/*
 * Finds link entities in a model tree and checks whether a given element takes part in them as
 * source or destination. CollectLinks walks an entity's children and gathers links into a
 * Hashtable used as a set. The FindLinksWithParticipant overloads then filter that set with
 * HasParticipant, or, in the metaclass overload, hand the search to a registered
 * ILinkSearchProvider. The provider list is static and shared by every caller.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.OpenAPI3.Model.Utils.Enums;



namespace Elrevia.Together.OpenAPI3.Model.Utils {

	public class LinkHelper {

		/// <summary>
		/// Registered link search providers, kept in registration order; the search loop reads it
		/// from the end, so the newest applicable provider wins.
		/// </summary>
		private static System.Collections.ArrayList list = new System.Collections.ArrayList();



		public static bool IsLink(Element element) {

			// A Reference is judged by the entity it points to, so a link and its references give
			// the same answer.
			Entity entity = (element is Reference) ? ((Reference)element).getEntity() : element as Entity;

			// The link test goes by the "$registrationClass" property's meta info; the entity must
			// have category "Category_Link".
			MetaInfo info = ModelAccess.getInstance().getMetaInfo(entity.getPropertyValue("$registrationClass"));

			if ((info != null) && ("Category_Link" == info.TheMetaCategory)) return true;

			return false;

		}



		/// <summary>

		/// 判断是否是自关联

		/// </summary>

		public static bool IsSelfLink(Entity entity) {

			Element source = entity.Source;

			Element destination = entity.Destination;



			// A link that lacks either end is never counted as a self link.
			if ((source != null) && (destination != null) && source.Equals(destination)) {

				return true;

			}

			return false;

		}



		public static EntityEnumeration FindLinksWithParticipant(Entity rootParent, Element participant) {

			Hashtable links = new Hashtable();

			System.Collections.ArrayList listLinks = new System.Collections.ArrayList();

			// The whole subtree is searched, because throughChilds is passed as true.
			CollectLinks(rootParent, links, true);

			// Links are Hashtable keys, so the order of the result is not defined.
			System.Collections.IEnumerator iLinks = links.Keys.GetEnumerator();

			while (iLinks.MoveNext()) {

				Entity link = iLinks.Current as Entity;

				if (HasParticipant(link, participant)) {

					listLinks.Add(link);

				}

			}

			return EnumerationConverter.CreateEntityEnumeration(listLinks);

		}
		public static EntityEnumeration FindLinksWithParticipant(Entity rootParent, Entity participant, bool needOutgoing, bool throughChilds) {

			return FindLinksWithParticipant(rootParent, participant, needOutgoing, throughChilds, false);

		}

		public static EntityEnumeration FindLinksWithParticipant(Entity rootParent, string participantUin, string linkMetaclass) {

			// Walking backwards makes a provider registered later override one registered earlier
			// for the same metaclass.
			for (int i = list.Count - 1; i >= 0; i--) {

				ILinkSearchProvider provider = list[i] as ILinkSearchProvider;

				if (provider.isApplicable(linkMetaclass)) {

					EntityEnumeration linksByParticipantUin = provider.findLinks(rootParent, participantUin, true, true, false);

					return linksByParticipantUin;

				}

			}

			// Null, not an empty enumeration, when no provider accepts the metaclass.
			return null;

		}



		public static EntityEnumeration FindLinksWithParticipant(Entity rootParent, Entity participant, bool needOutgoing, bool throughChilds, bool throughParticipantChilds) {

			System.Collections.Hashtable links = new System.Collections.Hashtable();

			System.Collections.ArrayList listLinks = new System.Collections.ArrayList();

			CollectLinks(rootParent, links, throughChilds);

			System.Collections.IEnumerator iLinks = links.Keys.GetEnumerator();

			while (iLinks.MoveNext()) {

				Entity link = iLinks.Current as Entity;

				// Substitute also tests the participant's descendants when
				// throughParticipantChilds is set, so one link can be added once per matching
				// descendant.
				Substitute(link, participant, listLinks, needOutgoing, throughParticipantChilds);

			}

			return EnumerationConverter.CreateEntityEnumeration(listLinks);

		}



		private static void Substitute(Entity parent, Entity element, System.Collections.IList links, bool needOutgoing, bool throughParticipantChilds) {

			if (HasParticipant(parent, element)) {

				// With needOutgoing false, a link whose parent has the same ID as the participant
				// is dropped. For example, a link stored under class 7 with participant 7 is
				// skipped, while one stored under package 3 is kept.
				if (needOutgoing || (parent.getParent().getUniqueName().getID() != element.getUniqueName().getID())) {

					links.Add(parent);

				}



			}

			// The link stays fixed and only the participant side descends, so each child of the
			// participant is tried against this same link.
			if (throughParticipantChilds) {

				EntityEnumeration children = element.children();

				while (children.hasMoreElements()) {

					Entity child = children.next();

					Substitute(parent, child, links, needOutgoing, throughParticipantChilds);

				}

			}

		}





		public static void CollectLinks(Entity entity, Hashtable links, bool throughChilds) {

			// Library-imported entities are neither scanned nor descended into.
			if (entity.getPropertyValue("$libraryImport") != null) return;



			EntityEnumeration children = entity.children();

			while (children.hasMoreElements()) {

				Entity child = children.next();

				// Deleted children are skipped together with their whole subtree.
				if (!child.isDeleted()) {

					if (!links.Contains(entity) && IsLink(child)) {

						// Only the keys matter; the null value just marks membership.
						links.Add(child, null);

					}

					if (throughChilds) {

						CollectLinks(child, links, throughChilds);

					}

				}

			}

		}



		public static bool HasParticipant(Entity link, Element participant) {

			// A null participant never matches, even a link with a missing end.
			if (participant != null) {

				if (participant.Equals(link.Source) || participant.Equals(link.Destination)) {

					return true;

				}

			}

			return false;

		}



		public static void registerLinkSearchProvider(ILinkSearchProvider provider) {

			// Removing before adding moves an already registered provider to the end, which gives
			// it the highest priority.
			if (list.Contains(provider)) {

				list.Remove(provider);

			}

			list.Add(provider);

		}

	}

}
