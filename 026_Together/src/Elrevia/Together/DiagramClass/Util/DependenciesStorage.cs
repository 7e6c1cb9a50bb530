/*
 * Keeps a set of int values per int key, as a Hashtable whose values are inner Hashtables with the
 * stored values as their keys, so a repeated Put adds nothing. Get returns an empty enumeration
 * for an unknown key. Removing the last value of a key removes the key itself.
 */
using Elrevia.Together.OpenAPI3.Model.Enums;
using System.Collections;

namespace Elrevia.Together.DiagramClass.Util
{
    public class DependenciesStorage : IDependenciesStorage
    {

        /// <summary>
        /// Maps each key to an inner Hashtable used as a set; an inner table is never left empty by
        /// Remove(key, val).
        /// </summary>
        private Hashtable storage = new Hashtable();

        public IdEnumeration Get(int key)
        {
            ArrayList list = new ArrayList();

            // Hashtable's indexer yields null for an absent key, which the as-cast keeps as null.
            Hashtable idsHash = storage[key] as Hashtable;

            if (idsHash != null)
            {
                // Values come from Hashtable keys, so their order is not defined.
                list.AddRange(idsHash.Keys);
            }
            return OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreateIdEnumeration(list);
        }

        public void Put(int key, int val)
        {
            Hashtable idsHash = storage[key] as Hashtable;
            if (idsHash == null)
            {
                idsHash = new Hashtable();
                storage[key] = idsHash;
            }
            // Value is stored as both key and value; putting 5 twice under key 1 still leaves one
            // entry.
            idsHash[val] = val;
        }

        public void Remove(int key)
        {
            storage.Remove(key);
        }

        public void Remove(int key, int val)
        {
            Hashtable idsHash = storage[key] as Hashtable;

            if (idsHash != null)
            {
                idsHash.Remove(val);
                if (idsHash.Keys.Count == 0)
                {
                    storage.Remove(key);
                }
            }
        }
    }
}
