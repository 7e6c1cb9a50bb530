using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// A utility class implementing the <code>IDependenciesStorage</code> interface.
	/// </summary>
	public class DependenciesStorage : IDependenciesStorage {

		/// <summary>
		/// Maps each key to an inner Hashtable used as a set of values, so putting the same value
		/// twice keeps one copy.
		/// </summary>
		Hashtable keyMap = new Hashtable();

		#region IDependenciesStorage Members

		/// <summary>
		/// Gets enumeration of values for the specified key.
		/// </summary>
		/// <param name="key">The given key.</param>
		/// <returns>The enumerator of values for the specified key.</returns>
		public IIdEnumerator Get(int key) {
			// An unknown key gives an empty enumerator rather than null.
			ArrayList list = new ArrayList();
			Hashtable vals = keyMap[key] as Hashtable;
			if (vals != null) {
				list.AddRange(vals.Keys);
			}
			return new IdEnumerator(list);
		}

		/// <summary>
		/// Associtaes the specified value with the specified key in this storage.
		/// </summary>
		/// <param name="key">The key with which the specified value is to be associated.</param>
		/// <param name="val">A value to be associated with the specified key.</param>
		public void Put(int key, int val) {
			Hashtable vals = keyMap[key] as Hashtable;
			if (vals == null) {
				vals = new Hashtable();
				keyMap[key] = vals;
			}
			vals[val] = val;
		}

		/// <summary>
		/// Removes all values for the specified key from this storage.
		/// </summary>
		/// <param name="key">A key whose entries should be removed.</param>
		public void Remove(int key) {
			keyMap.Remove(key);
		}

		/// <summary>
		/// Removes a relation between key and value ids from this storage.
		/// </summary>
		/// <param name="key">The key of the relation to be removed.</param>
		/// <param name="val">The value of the related to be removed, paired with the key.</param>
		public void Remove(int key, int val) {
			Hashtable vals = keyMap[key] as Hashtable;
			if (vals != null) {
				vals.Remove(val);
				// The key is dropped once its last value goes, so no empty inner tables remain.
				if (vals.Keys.Count == 0) {
					keyMap.Remove(key);
				}
			}
		}

		#endregion IDependenciesStorage Members

	} // end of class DependenciesStorage
} // end of namespace Elrevia.Together.InternalAPI.Util
