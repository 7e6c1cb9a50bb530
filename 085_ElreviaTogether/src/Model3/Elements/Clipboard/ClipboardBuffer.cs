/*
 * Records the bookkeeping of a paste: the ids of outgoing links and of shortcuts in the order they
 * were added, and a two-way map between an original id and the id of the copy created from it.
 * Lookups never throw on a miss; each getter returns -1 for an out-of-range index or an unknown
 * id. setCreatedId writes both maps, so they stay paired, and a repeated key overwrites the
 * earlier entry.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.Model3.Elements.Clipboard
{
    internal class ClipboardBuffer : IClipboardBuffer
    {
        public void addOutgoingLink(int id)
        {
            outgoingLinks.Add(id);
        }

        public int OutgoingLinkCount
        {
            get
            {
                return outgoingLinks.Count;
            }
        }

        public int getOutgoingLinkAt(int index)
        {
            if (index >= 0 && index < OutgoingLinkCount)
            {
                return (int)outgoingLinks[index];
            }
            return -1;
        }

        /// <summary>
        /// Example: setCreatedId(5, 12) then setCreatedId(5, 20) gives getCreatedId(5) = 20 and
        /// getOriginId(20) = 5, but getOriginId(12) still returns 5 because the earlier reverse
        /// entry is never removed.
        /// </summary>
        public void setCreatedId(int oldId, int newId)
        {
            if (createdIds.ContainsKey(oldId))
            {
                createdIds[oldId] = newId;
            }
            else
            {
                createdIds.Add(oldId, newId);
            }
            if (originIds.ContainsKey(newId))
            {
                originIds[newId] = oldId;
            }
            else
            {
                originIds.Add(newId, oldId);
            }
        }

        public int getCreatedId(int oldId)
        {
            if (createdIds.ContainsKey(oldId))
            {
                return (int)createdIds[oldId];
            }
            return -1;
        }

        public int getOriginId(int newId)
        {
            if (originIds.ContainsKey(newId))
            {
                return (int)originIds[newId];
            }
            return -1;
        }

        public int ShortcutCount
        {
            get
            {
                return shortcuts.Count;
            }
        }

        public int getShortcutAt(int index)
        {
            if (index >= 0 && index < ShortcutCount)
            {
                return (int)shortcuts[index];
            }
            return -1;
        }

        public void addShortcut(int id)
        {
            shortcuts.Add(id);
        }
          
        /// <summary>
        /// These lists are untyped ArrayLists that accept duplicates, so the index getters unbox
        /// the stored ints with a cast.
        /// </summary>
        private System.Collections.ArrayList outgoingLinks = new System.Collections.ArrayList();

        private System.Collections.ArrayList shortcuts = new System.Collections.ArrayList(); 
  
        private System.Collections.Hashtable createdIds = new System.Collections.Hashtable();  

        private System.Collections.Hashtable originIds = new System.Collections.Hashtable();
    }
}
