/*
 * Groups participant IDs by role name in two levels of IndexedHashtable: the outer table maps a
 * role name to an inner table whose keys and values are both the ID. The first Add or Remove
 * creates the outer table, so Roles and getParticipants return null before then. Add refuses an ID
 * already under the role, and Remove drops a role once its last ID is gone.
 */
using Elrevia.Together.Model3.Utils;

namespace Elrevia.Together.Model3.Elements
{
	internal class ParticipantContainer
	{
		private IndexedHashtable _roleTable = null;
		
		public ParticipantContainer()
		{
		}
		
		public int ParticipantCount
		{
			get
			{
                int nCount = 0;
				if (_roleTable != null)
				{
					// Sums across roles, so an ID listed under two roles is counted twice.
					for (int i = 0; i < _roleTable.Count; i++)
					{
						IndexedHashtable role = (IndexedHashtable)_roleTable[i];
						nCount += role.Count;
					}
				}
				return nCount;
			}
			
		}
		public IndexedHashtable Roles
		{
			get
			{
				return _roleTable;
			}
			
		}
		
		public IndexedHashtable getParticipants(string sRole)
		{
			IndexedHashtable participants = null;
			if (_roleTable != null)
			{
				participants = (IndexedHashtable)_roleTable.Get(sRole);
			}
			return participants;
		}
		
		public bool Add(string sRole, int nId)
		{
            bool blnAdded = false;
			IndexedHashtable participants = GetParticipantsForRole(sRole);
			// An ID already present under this role makes Add return false and change nothing.
			if (participants.Get(nId) == null)
			{
                participants.Set(nId, nId);
                blnAdded = true;
			}
			return blnAdded;
		}
		
		public bool Remove(string sRole, int nId)
		{
            bool blnDeleted = false;
			IndexedHashtable participants = GetParticipantsForRole(sRole);
			if (participants.Get(nId) != null)
			{
				participants.Remove(nId);
                if (participants.Count == 0)
                {
                    _roleTable.Remove(sRole);
                }
                blnDeleted = true;
			}
			return blnDeleted;
		}
		
		public void  Clear()
		{
			if (_roleTable != null)
			{
				// Clear keeps the outer table object, so afterwards Roles returns an empty table
				// rather than null.
				_roleTable.Clear();
			}
		}
		
		private IndexedHashtable GetParticipantsForRole(string sRole)
		{
			IndexedHashtable participants = null;
			if (_roleTable == null)
			{
				_roleTable = new IndexedHashtable();
			}
			
			participants = (IndexedHashtable)_roleTable.Get(sRole);
			if (participants == null)
			{
				participants = new IndexedHashtable();
				_roleTable.Set(sRole, participants);
			}
			
			return participants;
		}
	}
}
