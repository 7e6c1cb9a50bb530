using System;
using System.Collections;
namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Represents set of participants.
	/// </summary>
	public class DSParticipants : IDSParticipants
	{
		/// <summary>
		/// Maps a role name to an ArrayList of its participants; created on the first add, so null
		/// means none.
		/// </summary>
		private Hashtable rolesRegistry = null;
		
		public DSParticipants()
		{
			
		}

		/// <summary>
		/// Returns the number of participants registered.
		/// </summary>
		public int getCount()
		{
			int count		= 0;
			if (rolesRegistry != null)
			{
				IDictionaryEnumerator rolesEnumerator = rolesRegistry.GetEnumerator();
				
				while (rolesEnumerator.MoveNext())
				{
					// Total across all roles; the same element under two roles counts twice.
					ArrayList roleParticipants	= (ArrayList) rolesEnumerator.Value;
					count						+= roleParticipants.Count;
				}
			}
			return count;
		}
		
		/// <summary>
		/// Returns all roles.
		/// </summary>
		/// <returns>List of roles. List can be empty, but not null.</returns>
		public ArrayList getRoles()
		{
			ArrayList roles = new ArrayList();
			if (rolesRegistry != null)
			{
				IDictionaryEnumerator rolesEnumerator = rolesRegistry.GetEnumerator();
				while (rolesEnumerator.MoveNext())
				{
					string role		= (string) rolesEnumerator.Key;
					roles.Add(role);
				}
			}
			return roles;
		}
		
		/// <summary>
		/// Returns all participants.
		/// </summary>
		/// <returns>List of participants. 
		/// List can be empty, but not null.</returns>
		public ArrayList getParticipants()
		{
			ArrayList participants		= new ArrayList();
			if (rolesRegistry != null)
			{
				IDictionaryEnumerator rolesEnumerator = rolesRegistry.GetEnumerator();
				while (rolesEnumerator.MoveNext())
				{
					ArrayList roleParticipants
						= (ArrayList) rolesEnumerator.Value;
					for (int i = 0; i < roleParticipants.Count; i++)
					{
						participants.Add(roleParticipants[i]);
					}
				}
			}
			return participants;
		}
		
		/// <summary>
		/// Returns all participants fulfilling specified role.
		/// </summary>
		/// <param name="sRole">Role to be fulfill. 
		/// Cannot be null.</param>
		/// <returns>List of participants that fulfil specified role.
		/// List can be empty or null.</returns>
		public ArrayList getParticipants(string sRole)
		{
			ArrayList participants			= new ArrayList();
			if (rolesRegistry != null)
			{
				ArrayList roleParticipants		= rolesRegistry[sRole] as ArrayList;
				if (roleParticipants != null)
				{
					for (int i = 0; i < roleParticipants.Count; i++)
					{
						participants.Add(roleParticipants[i]);
					}
				}
			}
			return participants;
		}
		
		/// <summary>
		/// Returns true if specified participant exisits in this instance, otherwise returns false.
		/// </summary>
		/// <param name="sFQName">participant to be checked.</param>
		/// <returns>True or false</returns>
		public bool hasParticipant(string sFQName)
		{
			if (sFQName == null)
			{
				return false;
			}

			bool bResult        = false;
			ArrayList objItems  = getParticipants();
			for (int i = 0; i < objItems.Count; i++)
			{
				IDSParticipant objCurrent = objItems[i] as IDSParticipant;
				if (sFQName.Equals(objCurrent.getUid()))
				{
					bResult = true;
					break;
				}
			}
			return bResult;
		}
		
		/// <summary>
		/// Adds new participant into this instance of participants.
		/// </summary>
		/// <param name="sRole">Role that has to be fulfilled.
		/// cannot be null and must not empty.</param>
		/// <param name="sFQName">FQName of the participant.
		/// cannot be null and must not empty.</param>
		/// <returns>New Participant or previously exisiting one.</returns>
		public IDSParticipant Add(string sRole, string sFQName)
		{
			// Find matches by FQName, so adding the same name and role twice returns the existing
			// participant.
			IDSParticipant participant       = Find(sRole, sFQName);
			if (participant == null)
			{
				// Lazy initialization of roleRegistry.
				if (rolesRegistry == null)
				{
					rolesRegistry = new Hashtable();
				}
				
				participant = new DSParticipant(sFQName, sRole);
				ArrayList roleParticipants	= rolesRegistry[sRole] as ArrayList;
				if (roleParticipants == null)
				{
					roleParticipants	= new ArrayList();
					rolesRegistry[sRole]	= roleParticipants;
				}
				roleParticipants.Add(participant);
			}
			return participant;
		}

		/// <summary>
		/// Unlike Add, no duplicate check is made; the same uid can be registered twice under one
		/// role.
		/// </summary>
		public IDSParticipant AddByUID(string role, string uid)
		{
				IDSParticipant participant = new DSParticipant(null, role);
				participant.setUid( uid );

				// Lazy initialization of roleRegistry.
				if (rolesRegistry == null)
				{
					rolesRegistry = new Hashtable();
				}
				ArrayList roleParticipants	= rolesRegistry[role] as ArrayList;
				if (roleParticipants == null)
				{
					roleParticipants	= new ArrayList();
					rolesRegistry[role]	= roleParticipants;
				}
				roleParticipants.Add(participant);
				return participant;
		}



		/// <summary>
		/// Removes participant with specified name from the specified role in this instance.
		/// </summary>
		/// <param name="sRole">role to which the participant belongs.</param>
		/// <param name="sFQName">FQName of the participant to be removed.</param>
		/// <returns>False if no matches where found among the currently exisiting participants.
		/// Otherwise - True.</returns>
		public bool Remove(string sRole, string sFQName)
		{
			bool result             = false;
			if (rolesRegistry != null)
			{
				ArrayList roleParticipants	= rolesRegistry[sRole] as ArrayList;
				if (roleParticipants != null)
				{
					for (int i = 0; i < roleParticipants.Count; i++)
					{
						IDSParticipant current = roleParticipants[i] as IDSParticipant;
						// Matches by uid and removes only the first match in the role; an emptied
						// role is dropped from the registry.
						if (sFQName.Equals(current.getUid()))
						{
							roleParticipants.RemoveAt(i);
							if (roleParticipants.Count == 0)
							{
								rolesRegistry.Remove(sRole);
							}
							result = true;
							break;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Removes participant with specified name from currently exisitng set of participants.
		/// </summary>
		/// <param name="sFQName">FQName of the participant to be removed.</param>
		/// <returns></returns>
		public bool Remove(string sFQName)
		{
			bool result         = false;
			ArrayList roles     = this.getRoles();
			for (int i = 0; i < roles.Count; i++)
			{
				string role     = roles[i] as string;
				if (this.Remove(role, sFQName))
				{
					result = true;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Removes all exisitng participants.
		/// </summary>
		public void RemoveAll()
		{
			if (rolesRegistry != null)
				rolesRegistry.Clear();
		}

		/// <summary>
		/// Sets new Id to all participants with specified name
		/// </summary>
		/// <param name="sFQName">participant's FQName to set Id to.</param>
		/// <param name="nNewId">new Id</param>
		public void SetId(string sFQName, int nNewId)
		{
			// All matching participants in every role receive the Id, not just the first.
			ArrayList allParticipants   = this.getParticipants();
			for (int i = 0; i < allParticipants.Count; i++)
			{
				IDSParticipant current = allParticipants[i] as IDSParticipant;
				if (sFQName != null && sFQName.Equals(current.FQName))
				{
					current.setId(nNewId);
				}
			}
		}

		/// <summary>
		/// Tries to find the participant in the company of the specified role and name.
		/// </summary>
		/// <param name="sRole">Role to which the potential participant must belong.</param>
		/// <param name="sFQName">Participant's name.</param>
		/// <returns>The participant or return null if there is no such participant.</returns>
		private IDSParticipant Find(string sRole, string sFQName)
		{
			IDSParticipant result   = null;
			ArrayList roleParticipants  = this.getParticipants(sRole);
			for (int i = 0; i < roleParticipants.Count; i++)
			{
				IDSParticipant current = roleParticipants[i] as IDSParticipant;
				// A null name matches nothing, so participants added only by uid are never found
				// here.
				if (sFQName != null && sFQName.Equals(current.FQName))
				{
					result = current;
					break;
				}
			}
			return result;
		}
	}
}
