using System.Collections;
using System;
using Elrevia.Together.OpenAPI3.Util.Helper;
using Elrevia.Common;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.OpenAPI3.Model.Utils
{
	/// <summary>
	/// Contains static util-methods for accessing links in the OpenAPI model.
	/// </summary>
	public class LinkProcessor
	{
		/// <summary>
		/// Returns all links which are contained in the passed entity. This method
		/// returns not only the direct childs but also all links which are contained in the
		/// sub-namespaces.
		/// </summary>
		public static EntityEnumeration GetAllLinks(Entity objEntity)
		{
			ArrayList result = new ArrayList();
			CollectLinks(objEntity, result);
			return EnumerationConverter.CreateEntityEnumeration(result);
		}

		#region Utility based
		/// <summary>
		/// Providers are searched from the last registered to the first, and the first applicable
		/// one answers alone.
		/// </summary>
		private static IList providers_ = new ArrayList();

		/// <summary>
		/// Finds the set of links with the passed participant. All links are returnd to where
		/// the passed object is participating. To compute the set of links the passed starting namespace
		/// and all its nested namespaces are searched.
		/// <p>
		/// Attention: The models are structured in hierarchical structure. Since a link can have
		/// more than 2 participants it must be located at common namespace. So all links
		/// are traversed in order to check which link is participating the passed object. The ownership 
		/// of the links is not evaluated. This is a difference to the behavior of <code>findLinks</code>.
		/// <p>
		/// <h3>Matching criteria</h3>
		/// In order to match an element with a link in which it can participate,
		/// some guideliness are used. To match the US Spelling of Element and Link
		/// the terms have to be exchanged in the text below.<br>
		/// A link matches an element if one of the following cases occur :
		/// <div style="margin-left:5mm">
		/// <p>
		/// <b>the element is a relationship by itself :</b><br>
		/// Nove, Links can
		/// be attached to links by basically instatiating it. In that case all 
		/// children (classifiers in classifier roles) are matched with all other children.
		/// E.g. Objectflow between two ObjectFlowNamespaces. So all source classifierroles 
		/// of one objectflow are associated to all client classifierroles. That means all children
		/// of the link can be reconnected (be attached to other links). 
		/// <br>
		/// Meaning of participant role in a link is undefined in that case. To distinguish inner
		/// namespace elements the "Originator" property will be set to the fqn of the originating
		/// link.
		/// <ul>
		/// <li> the link addresses relations per element :
		/// MessageLink, Decision, Signal in state machines.
		/// MessageLink does connect guard and effects respectivly.
		/// Decisions, junctions and signals connect guards or effects in a
		/// statemachine.</li>
		/// <li> the element addresses relations per relations :
		/// Links
		/// One note describes more than one node. So one note can appear
		/// as commented element in more than one note link.</li>
		/// <li> the element is a container element ns(*) :
		/// This create the special case that nested entries are returned
		/// as result to findLinks. So for a package all links are returned
		/// where any class within that package is commented by a note.
		/// These links are considered to participate in the passed element.</li>
		/// </ul>
		/// </div>
		/// </p>
		/// @param nsStartParent
		/// @param elParticipant
		/// @return the set of links with the passed participant.
		/// </summary>
		public static EntityEnumeration FindLinksWithParticipant(Entity objStartParent, Element objParticipant)
		{
			// When a provider applies, it handles the request fully with outgoing links and child
			// namespaces included, and the scan below is skipped.
			for (int i = providers_.Count-1; i >= 0; i--)
			{
				LinkSearchProvider provider = providers_[i] as LinkSearchProvider;
				// Passing a participant that is not an Entity gives isApplicable a null.
				if (provider.isApplicable(objParticipant as Entity))
				{
					return provider.findLinks(objStartParent, objParticipant as Entity,
						/*needsOutgoing*/ true, /*throughChilds*/ true, false);
				}
			}
			ArrayList alLinks	= new ArrayList();
			ArrayList linkNames	= new ArrayList();

			// get all links within the given namespace and all of its 
			// children namespaces.
			CollectLinks(objStartParent, alLinks);

			for (int iIndex = 0; iIndex < alLinks.Count; iIndex++)
			{
				Entity	 objCurrent		 = alLinks[iIndex] as Entity;

				// Matching ignores the participant's role. Ownership of the link is not considered
				// either.
				if (HasParticipant(objCurrent, objParticipant))
				{
					linkNames.Add(objCurrent);
				}
			}

			return EnumerationConverter.CreateEntityEnumeration(linkNames);
		}

		/// <summary>
		/// 
		/// Find links with participant having given role.
		/// <p>
		/// <h3>Matching criteria</h3>
		/// In order to match an element with a link in which it can participate,
		/// some guideliness are used. To match the US Spelling of Element and Link
		/// the terms have to be exchanged in the text below.<br>
		/// A link matches an element if one of the following cases occur :
		/// <div style="margin-left:5mm">
		/// <p>
		/// <b>the element is a relationship by itself :</b><br>
		/// Nove, Links can
		/// be attached to links by basically instatiating it. In that case all 
		/// children (classifiers in classifier roles) are matched with all other children.
		/// E.g. Objectflow between two ObjectFlowNamespaces. So all source classifierroles 
		/// of one objectflow are associated to all client classifierroles. That means all children
		/// of the link can be reconnected (be attached to other links). 
		/// <br>
		/// Meaning of participant role in a link is undefined in that case. To distinguish inner
		/// namespace elements the "Originator" property will be set to the fqn of the originating
		/// link.
		/// <ul>
		/// <li> the link participant's role :
		/// MessageLink, Signal in state machines.
		/// MessageLink does connect event ("trigger") and effect ("action") respectivly.
		/// Signals connect guards or effects in a statechart.</li>
		/// <li> the element addresses relations per relations :
		/// Links
		/// One note describes more than one node. So one note can appear
		/// as commented element in more than one note link.</li>
		/// <li> the element is a container element ns(*) :
		/// This create the special case that nested entries are returned
		/// as result to findLinks. So for a package all links are returned
		/// where any class within that package is commented by a note.
		/// These links are considered to participate in the passed element.</li>
		/// </ul>
		/// </div>
		/// </p>
		/// @param nsStartParent
		/// @param elParticipant
		/// @param role role of the participant to be found
		/// @return the set of links with the passed participant.
		/// </summary>
		public static EntityEnumeration FindLinksWithParticipant(Entity objStartParent, Element objParticipant, string role)
		{
			ArrayList alLinks	= new ArrayList();
			ArrayList linkNames	= new ArrayList();

			// get all links within the given entity and all of its 
			// children entities.
			CollectLinks(objStartParent, alLinks);

			// Only links that list the participant under exactly this role match.
			for (int iIndex = 0; iIndex < alLinks.Count; iIndex++)
			{
				Entity	 objCurrent		 = alLinks[iIndex] as Entity;
				if (HasParticipant(objCurrent, objParticipant, role))
				{
					linkNames.Add(objCurrent);
				}
			}

			return EnumerationConverter.CreateEntityEnumeration(linkNames);
		}

		/// <summary>
		/// Similar to the method <code>findLinksWithParticipant(EntityAccess, LType)</code>
		/// but enhanced in that in it's capabilities.
		/// <p>
		/// <h3>Matching criteria</h3>
		/// Dependency being a relationship by itself can reconnect all substructure.
		/// <p>
		/// Note links are only reconnected for 
		/// <div style="margin-left:5mm">
		/// <p>
		/// <ul>
		/// <li> classes (LipsClass), </li>
		/// <li> attributes (LipsAttribute), </li>
		/// <li> methods (LipsOperation), </li>
		/// <li> association ends (LipsAssociationEnd), </li>
		/// <li> packages (LipsPackage), </li>
		/// <li> use cases (LipsUseCase) </li>
		/// <li> actors (LipsActor) </li>
		/// <li> HTMLFragment</li>
		/// <li> BinaryFragment</li>
		/// </ul>
		/// </div>
		/// </p>
		/// This is because the method of projection cannot be applied to all elements.
		/// What about Notes refering to links? In this implementation they will not be
		/// reconnected.
		/// </p>
		/// 
		/// 
		/// @param rootParent the entity to search through, recursively.
		/// @param participant the entity (child of <code>rootParent</code> to search for in the participants
		/// @param needOutgoing ture iff outgoing links should be included
		/// @param throughChilds ture iff child entities should be queried too
		/// @return the enumeration of links within the given RootParent namespace that
		/// include the given entity as a participant.
		/// </summary>
		public static EntityEnumeration FindLinksWithParticipant(Entity rootParent, Entity participant, bool needOutgoing, bool throughChilds)
		{
			return FindLinksWithParticipant(rootParent, participant, needOutgoing, throughChilds, false);
		}

		/// <summary>
		/// Similar to the method <code>findLinksWithParticipant(EntityAccess, LType, boolean, boolean)</code>
		/// but enhanced in that in it's capabilities.
		/// 
		/// @param rootParent the entity to search through, recursively.
		/// @param participant the entity (child of <code>rootParent</code> to search for in the participants
		/// @param needOutgoing ture iff outgoing links should be included
		/// @param throughChilds ture iff child entities should be queried too
		/// @param throughParticipantChilds If true links of participants childs are included
		/// @return the enumeration of links within the given RootParent namespace that
		/// include the given entity as a participant.
		/// </summary>
		public static EntityEnumeration FindLinksWithParticipant(Entity rootParent, Entity participant, bool needOutgoing, bool throughChilds, bool throughParticipantChilds)
		{
			// The last registered provider that applies takes precedence over the generic scan.
			for (int i = providers_.Count-1; i >= 0; i--)
			{
				LinkSearchProvider provider = providers_[i] as LinkSearchProvider;
				if (provider.isApplicable(participant))
				{
					return provider.findLinks(rootParent, participant, needOutgoing, throughChilds, throughParticipantChilds);
				}
			}
			ArrayList alLinks	= new ArrayList();
			ArrayList linkNames	= new ArrayList();

			// get all links within the given entity and all of its 
			// children entities.
			CollectLinks(rootParent, alLinks, throughChilds);

			for (int iIndex = 0; iIndex < alLinks.Count; iIndex++)
			{
				Entity	 objCurrent		 = alLinks[iIndex] as Entity;
				add(objCurrent, participant, linkNames, needOutgoing, throughParticipantChilds);
			}

			return EnumerationConverter.CreateEntityEnumeration(linkNames);
		}

		private static void add(Entity objLink, Entity objAddingElement, IList alResult, bool needOutgoing, bool throughParticipantChilds)
		{
			if (LinkProcessor.HasParticipant(objLink, objAddingElement))
			{
				// When outgoing links are not wanted, a link is dropped if its parent has the same
				// unique ID as the participant.
				if (needOutgoing || objLink.getParent().getUniqueName().getID() != objAddingElement.getUniqueName().getID())
				{
					alResult.Add(objLink);
				}
			}

			// Descends through the participant's whole subtree, testing the same link against each
			// descendant.
			if (throughParticipantChilds)
			{
				// find all participants of the link
				EntityEnumeration enChildren = objAddingElement.children();
				while (enChildren.hasMoreElements())
				{
					Entity objCurrentChild = enChildren.next();
					add(objLink, objCurrentChild, alResult, needOutgoing, throughParticipantChilds);
				}
			}
		}

		/// <summary>
		/// Removes the passed element from the passed links.
		/// </summary>
		public static void RemoveParticipant(Entity objLink, Element objParticipant)
		{
			// Matches are gathered first and changed afterwards, so the participant enumeration is
			// never modified while it is being read.
			ArrayList al = new ArrayList();
			
			ParticipantEnumeration participants = objLink.getParticipants();
			while(participants.hasMoreElements())
            {
				Participant Participant = participants.next();
				Element eleChild = Participant.getElement();
				if(objParticipant.Equals(eleChild)) {
					al.Add(Participant);
				}
			}

			// Setting the element for the role to null detaches that participant.
			for(int i=0;i<al.Count;i++) {
				Participant participant = al[i] as Participant;
				((Link)objLink).setParticipant(participant.getRole(),participant.getElement(), null);
			}
		}

		public static void RemoveParticipant(Entity objLink, Element objParticipant, string sRole)
		{
			ArrayList al = new ArrayList();
			ParticipantEnumeration participants = objLink.getParticipants();
			while(participants.hasMoreElements()) {
				Participant Participant = participants.next();
				string role = Participant.getRole();
				Element eleChild = Participant.getElement();
				// A participant with a null role here throws NullReferenceException from
				// role.Equals.
				if(objParticipant.Equals(eleChild) && role.Equals(sRole)) {
					al.Add(Participant);
				}
			}

			for(int i=0;i<al.Count;i++) {
				Participant participant = al[i] as Participant;
				((Link)objLink).setParticipant(participant.getRole(),participant.getElement(), null);
			}
		}

		/// <summary>
		/// Removes all links with less than 2 children. The method is applied
		/// only on the entity itself and its child namespaces.
		/// @param mbParent
		/// </summary>
		public static void RemoveInvalidLinks(Entity objStartParent)
		{

		}

		#region Support and Utility
		/// <summary>
		/// Collects recursve all links beginning with the entity. The collected links are stored in the
		/// passed ArrayList. In contast to the createLinks which traverse all sub-links this
		/// method collects only recursive all links.
		/// <p>
		/// This method exists due performance reasons.
		/// </p>
		/// </summary>
		/// <returns> all links within the structure given by the root node
		/// using  Model.LINK as the  Element_Type.
		/// Note that static import eliminations cause links to return as well, they
		/// are simple transient shape copies of the original in fact.
		/// 
		/// @param entity  Entity to start the traversation from
		/// @param arrOut reference to the ArrayList of links
		/// </returns>
		public static void CollectLinks(Entity entity, ArrayList arrOut)
		{
			CollectLinks(entity, arrOut, true);
		}
		/// <summary>
		/// Collects recursve all links beginning with the entity. The collected links are stored in the
		/// passed ArrayList. In contast to the createLinks which traverse all sub-links this
		/// method collects only recursive all links.
		/// <p>
		/// This method exists due performance reasons.
		/// </p>
		/// </summary>
		/// <returns> all links within the structure given by the root node
		/// using  Model.LINK as the  Element_Type.
		/// Note that static import eliminations cause links to return as well, they
		/// are simple transient shape copies of the original in fact.
		/// 
		/// @param entity 		Entity to start the traversation from
		/// @param arrOut 		reference to the ArrayList of links
		/// @param throughChilds	if true child namespaces are querried too, otherwise
		/// 							only current Namespace
		/// </returns>
		public static void CollectLinks(Entity entity, ArrayList arrOut, bool throughChilds)
		{
            // filter out library entities
            if (entity.getPropertyValue("$libraryImport") != null)
            {
                return;
            }

			EntityEnumeration enChildren = entity.children();
			// collect direct links
			while (enChildren.hasMoreElements())
			{
				Entity objCurrentChild = enChildren.next();

                if(objCurrentChild.isDeleted()) {
                    continue;
                }
				// A child counts as a link once it has at least two participants. Children with
				// fewer are not returned.
				if (objCurrentChild.getParticipantCount() >= 2)
				{
					arrOut.Add(objCurrentChild);
				}
			}
			if(throughChilds)
			{
				// A second pass over the same enumeration, so all direct links come before any
				// nested ones.
				enChildren.Reset();
				while (enChildren.hasMoreElements())
				{
                    Entity child = enChildren.next();
                    if(child.isDeleted()) {
                        continue;
                    }
				
					// The two-argument overload is used here, so every deeper level is searched
					// recursively as well. Link children are descended into too.
					CollectLinks(child, arrOut);
				}
			}
		}
		#endregion

		/// <summary>
		/// Checks if the passed element is in any of the links.
		/// </summary>
		public static bool HasParticipant(Entity objLink, Element objParticipant)
		{
			bool result = false;
			ParticipantEnumeration en = objLink.getParticipants();
			while (en.hasMoreElements())
			{
				Participant eParticipant = en.next();
				Element eleChild = eParticipant.getElement();
				// Calling Equals on objParticipant means a null participant throws
				// NullReferenceException.
				if (objParticipant.Equals(eleChild))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		public static bool HasParticipant(Entity objLink, Element objParticipant, string role)
		{
			bool result = false;
			// Uses the role-filtered participant list, so a null or unknown role finds whatever
			// participants(role) returns.
			ElementEnumeration participants = objLink.participants(role);
			while (participants.hasMoreElements())
			{
				Element e = participants.next();
				if (objParticipant.Equals(e))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the role of the participant in the link. If the participant
		/// is not part of the link, <code>null</code> is returned.
		/// </summary>
		public static string GetParticipantRole(Entity objLink, Element objParticipant)
		{
			string result = null;
			ParticipantEnumeration participants = objLink.getParticipants();
			while (participants.hasMoreElements())
			{
				Participant participant = participants.next();
				Element eleChild = participant.getElement();
				if (objParticipant.Equals(eleChild))
				{
					result = participant.getRole();
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Retrieves the link participant with the given role. 
		/// </summary>
		/// <param name="entity">the link being queried</param>
		/// <param name="role">participant's role</param>
		/// <returns>the participant, if any was found with the given role, <code>null</code> otherwise</returns>
		public static Entity GetLinkParticipant(Entity entity, string role)
		{
			Entity result = null;
			ElementEnumeration participant = entity.participants(role);
			// Takes the first participant that is an Entity and skips any that are not.
			while (participant.hasMoreElements())
			{
				result = participant.next() as Entity;
                if(result != null) {
                    break;
                }
			}

			// The result goes through ModelSearchHelper.GetEntity even when it is null.
			return ModelSearchHelper.GetEntity(result);
		}

		public static void registerLinkSearchProvider(LinkSearchProvider provider)
		{
			// Registering again moves the provider to the end of the list, which gives it the
			// highest priority.
			if (providers_.Contains(provider))
			{
				providers_.Remove(provider);
			}
			providers_.Add(provider);
		}
		#endregion
	}
}
