/*
 * Builds a two-way index of which members reference which other members. processClass registers a
 * class in _cachedServers and then walks each member's references through ClientReferenceVisitor,
 * which passes each reference that resolves to a member on to processMemRef. A link is recorded
 * only if the referenced member's class was registered by then, so references into classes
 * processed later are dropped. getClients and getServers read the two maps, optionally following
 * links transitively. clear empties all three collections.
 */
using System;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;

namespace com.elrevia.refactoring.plugins.util.sci
{
	public class CrossRef
	{
		/// <summary>
		/// Members that reference server; with deep, also the members that reference those, and so
		/// on.
		/// </summary>
		public virtual SciMemberSet getClients(SciMember server, bool deep)
		{
			return getRefs(server, _serverToClients, deep);
		}
		
		public virtual SciMemberSet getServers(SciMember client, bool deep)
		{
			return getRefs(client, _clientToServers, deep);
		}
		
		/// <summary>
		/// Returns a fresh copy, so callers cannot change the stored set. A key with no entry
		/// yields the single shared EMPTY instance instead.
		/// </summary>
		private static SciMemberSet getRefs(SciMember key, java.util.Map map, bool deep)
		{
			SciMemberSet refs = (SciMemberSet) map.get(key);
			if (refs == null)
			{
				return SciMemberSet.EMPTY;
			}
			SciMemberSet ret = new SciMemberSet();
			SciMemberEnumeration iter = refs.elements();
			while (iter.hasMoreElements())
			{
				ret.add(iter.nextSciMember());
			}
			if (deep)
			{
				addRefs(ret, refs, map);
			}
			return ret;
		}
		
		/// <summary>
		/// Depth-first closure in which only members not yet in allRefs are added and then
		/// expanded, so cycles end. Example: with A→{B} and B→{A,C}, getRefs(A) starts with {B}.
		/// Expanding B adds A and C, and expanding A finds B already present. The result {B,A,C}
		/// includes the key itself because of the cycle.
		/// </summary>
		private static void  addRefs(SciMemberSet allRefs, SciMemberSet refs, java.util.Map map)
		{
			SciMemberEnumeration iter = refs.elements();
			while (iter.hasMoreElements())
			{
				SciMember element = iter.nextSciMember();
				SciMemberSet newRefs = (SciMemberSet) map.get(element);
				if (newRefs != null)
				{
					SciMemberSet refsToBeAdded = new SciMemberSet();
					SciMemberEnumeration iter1 = newRefs.elements();
					while (iter1.hasMoreElements())
					{
						SciMember newElement = iter1.nextSciMember();
						if (!allRefs.contains(newElement))
						{
							refsToBeAdded.add(newElement);
							allRefs.add(newElement);
						}
					}
					if (!refsToBeAdded.isEmpty())
					{
						addRefs(allRefs, refsToBeAdded, map);
					}
				}
			}
		}
		public virtual void  clear()
		{
			_clientToServers.clear();
			_serverToClients.clear();
			_cachedServers.clear();
		}
		
		public virtual void  processClass(SciClass cls)
		{
			// The class is registered before its members are walked, so references between members
			// of the same class are recorded.
			_cachedServers.add(cls);
			SciMemberEnumeration members = cls.members();
			while (members.hasMoreElements())
			{
				SciMember member = members.nextSciMember();
				processClient(member);
			}
		}

		/// <summary>
		/// Bound to one client member; it forwards each resolved member reference to the owning
		/// CrossRef.
		/// </summary>
		public class ClientReferenceVisitor : SciReferenceVisitor
		{
			private CrossRef _crossRef;
			
			public readonly SciMember client;
			
			public virtual System.Object visitReference(SciReference ref_Renamed)
			{
				SciElement referenced = ref_Renamed.getReferencedElement();
				// Unresolved references, and references to elements that are not SciMember, are
				// skipped.
				if (referenced != null && (referenced is SciMember))
				{
					_crossRef.processMemRef(client, ref_Renamed, (SciMember) referenced);
				}
				return null;
			}
			public ClientReferenceVisitor(CrossRef enclosingInstance, SciMember client)
			{
				this._crossRef = enclosingInstance;
				this.client = client;
			}
		}

		public virtual void  processClient(SciMember member)
		{
			member.visitReferences(new ClientReferenceVisitor(this, member));
		}
		
		/// <summary>
		/// The reference itself is not used; only the server's containing class is checked against
		/// the registered classes.
		/// </summary>
		public virtual void  processMemRef(SciMember client, SciReference ref_Renamed, SciMember server)
		{
			CrossRef enclosingInst = this;
			if (_cachedServers.contains(server.getContainingClass()))
			{
				enclosingInst.record(client, server);
			}
		}
		
		/// <summary>
		/// Get-or-create: a missing key gets a new empty set stored in the map, so later adds go
		/// into the map's own set.
		/// </summary>
		private static SciMemberSet getSet(java.util.Map map, SciElement key)
		{
			SciMemberSet set_Renamed = (SciMemberSet) map.get(key);
			if (set_Renamed == null)
			{
				set_Renamed = new SciMemberSet();
				map.put(key, set_Renamed);
			}
			return set_Renamed;
		}
		
		private void  record(SciMember client, SciMember server)
		{
			// Both directions are written together, so getClients and getServers stay mirror
			// images.
			SciMemberSet set_Renamed = getSet(_clientToServers, client);
			set_Renamed.add(server);
			SciMemberSet map = getSet(_serverToClients, server);
			map.add(client);
		}
		
		public virtual void  dump()
		{
		}
		
		private void  dump(java.util.Map links, System.String label)
		{
		}
		public CrossRef()
		{
			_clientToServers = new java.util.HashMap();
			_serverToClients = new java.util.HashMap();
			_cachedServers = new java.util.HashSet();
		}
		
		/// <summary>
		/// Maps each client member to the set of members it references.
		/// </summary>
		private java.util.Map _clientToServers;
		/// <summary>
		/// Reverse of _clientToServers: each server member maps to the members that reference it.
		/// </summary>
		private java.util.Map _serverToClients;
		/// <summary>
		/// Classes passed to processClass; only references into these are recorded.
		/// </summary>
		private java.util.Set _cachedServers;
	}
}
