using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// The essay of implementing a MultivalueHashTable: keys can contain multiple values.
	/// </summary>
	public class MultivalueHashtable {
		/// <summary>
		/// Each key maps either to one value directly or, once it has two or more, to a Hashset of
		/// them.
		/// </summary>
		private Hashtable hashTable = new Hashtable();
		
		/// <summary>
		/// Removes all entries from the table.
		/// </summary>
		public void Clear() {
			hashTable.Clear();
		}
		
		/// <summary>
		/// Checks whether a relationship exists.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The value.</param>
		/// <returns><code>true</code> if a relationship for the specified key and value exists, else <code>false</code>.</returns>
		public bool contains(object key, object val) {
			if (key == null || val == null) {
				return false;
			}
			bool contained = false;
			object val2 = hashTable[key];
			if (val2 != null) {
				// && binds tighter than ||, so this is "set contains val" or "single stored value
				// equals val".
				if (val2 is Hashset && (val2 as Hashset).Contains(val) || val2.Equals(val)) {
					contained = true;
				}
			}
			return contained;
		}

		/// <summary>
		/// Checks whether a value exists in this multivalue hashtable.
		/// </summary>
		/// <param name="val">The value.</param>
		/// <returns><code>true</code> if a value exists, <code>false</code> else.</returns>
		public bool containsValue(object val) {
			if (val == null) {
				return false;
			}
			bool contained = false;
			foreach(object key in hashTable.Keys) {
				object val2 = hashTable[key];
				if (val2 != null) {
					if (val2 is Hashset && (val2 as Hashset).Contains(val) || val2.Equals(val)) {
						contained = true;
						break;
					}
				}
			}
			return contained;
		}
		/// <summary>
		/// Associates a value with a key. A key can have multiple values associated.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The value to be associated with the key.</param>
		public void addValue(object key, object val) {
			if (key == null || val == null) {
				return;
			}
			object object1 = hashTable[key];
			if (object1 == null) {
				// The first value is stored bare; the set is only created when a second value
				// arrives.
				hashTable.Add(key, val);
			} else {
				Hashset hm = object1 as Hashset;
				if (hm == null) {
					hm = new Hashset();
					hm.Add(object1);
					hashTable[key] = hm;
				}
				hm.Add(val);
			}
		}

		/// <summary>
		/// Removes a key with its associated values.
		/// </summary>
		/// <param name="key">The key.</param>
		public void removeKey(object key) {
			hashTable.Remove(key);
		}

		/// <summary>
		/// Removes a value from a key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="val">The value to be removed.</param>
		public void removeValue(object key, object val) {
			if (key == null) {
				return;
			}
			object obj1 = hashTable[key];
			if (obj1 == null) {
				return;
			}
			Hashset hm = obj1 as Hashset;
			if (hm != null) {
				hm.Remove(val);
				// When one value is left it is stored bare again, so the single and many forms
				// stay consistent; a set is never left empty.
				if (hm.Count == 1) {
					// only one value is left, flatten the internal storage
					IEnumerator e = hm.GetEnumerator();
					while (e.MoveNext()) {
						hashTable[key] = e.Current;
						return;
					}
				}
			} else {
				if (obj1.Equals(val)) {
					// is the single value; remove the key
					hashTable.Remove(key);
				}
			}
		}

		/// <summary>
		/// Removes a value from all keys.
		/// </summary>
		/// <param name="val">The value.</param>
		public void removeValues(object val) {
			// Keys are copied first because removeValue changes the table during the loop.
			ArrayList list = new ArrayList(hashTable.Keys);
			foreach(object key in list) {
				removeValue(key, val);
			}
		}

		/// <summary>
		/// Returns the first value for a key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The first value for the key.</returns>
		public object getFirstValue(object key) {
			object result = null;
			object object1 = hashTable[key];
			if (object1 != null) {
				Hashset hm = object1 as Hashset;
				if (hm != null) {
					IEnumerator e = hm.GetEnumerator();
					// Hash order applies, so "first" is any one of the key's values, not the first
					// added.
					e.MoveNext();
					result = e.Current;
				} else {
					result = object1;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns all values for a key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The collection of values for the specified key.</returns>
		public ICollection getValueCollection(object key) {
			ArrayList values = new ArrayList();
			object object1 = hashTable[key];
			if (object1 != null) {
				Hashset hm = object1 as Hashset;
				if (hm != null) {
					values.AddRange(hm);
				} else {
					values.Add(object1);
				}
			}
			return values;
		}

		/// <summary>
		/// Returns an enumerator over all values associated with a key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The enumerator of all values associated with a specified key.</returns>
		public IEnumerator getValueEnumerator(object key) {
			return getValueCollection(key).GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator over all the keys.
		/// </summary>
		/// <returns>An enumerator.</returns>
		public IEnumerator getKeyEnumerator() {
			return hashTable.Keys.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator over all keys with the given value.
		/// </summary>
		/// <param name="val">The value.</param>
		/// <returns>An enumerator.</returns>
		public IEnumerator getKeyEnumerator(Object val) {
			ArrayList list = new ArrayList();
			foreach (object key in hashTable.Keys) {
				object vals = hashTable[key];
				if (vals != null) {
					Hashset vals1 = vals as Hashset;
					if (vals1 != null) {
						if (vals1.Contains(val)) {
							list.Add(key);
						}
					} else {
						if (vals.Equals(val)) {
							list.Add(key);
						}
					}
				}
			}
			return list.GetEnumerator();
		}

		/// <summary>
		/// Returns the number of keys.
		/// </summary>
		/// <returns>The number of keys.</returns>
		public int getKeyCount() {
			return hashTable.Count;
		}

		/// <summary>
		/// Returns the keys contained in the table.
		/// </summary>
		/// <returns>The set of keys.</returns>
		public ICollection getKeys() {
			// This is the live key collection of the inner table, not a copy.
			return hashTable.Keys;
		}

		/// <summary>
		/// Returns the number of values associated with the given key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The number of values associated with the specified key.</returns>
		public int getValueCount(object key) {
			int result = 0;
			object object1 = hashTable[key];
			if (object1 != null) {
				Hashset hm = object1 as Hashset;
				if (hm != null) {
					result = hm.Count;
				} else {
					result = 1;
				}
			}
			return result;
		}
	} // end of class MultivalueHashtable
} // end of namespace Elrevia.Together.InternalAPI.Util
