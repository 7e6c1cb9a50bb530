using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// This class provides a mapping <keys><->values, where iterator returns elements
	/// in the same order as they were added.
	/// </summary>
	public class LinkedHashtable : Hashtable {

		/// <summary>
		/// Keeps the insertion order of keys beside the base table; keys and base entries must
		/// always change together.
		/// </summary>
		private ArrayList keys = new ArrayList();
		
		/// <summary>
		/// Constructor. Creates an empty instance of <code>LinkedHashtable</code>.
		/// </summary>
		public LinkedHashtable() {
		}

		/// <summary>
		/// Constructor. Creates a new instance of <code>LinkedHashtable</code>
		/// containing all of the mappings in <code>table</code>. 
		/// </summary>
		/// <param name="table">The table whose mappings are to be added to the new table. </param>
		public LinkedHashtable(LinkedHashtable table) : this() {
			AddAll(table);
		}
		/// <summary>
		/// Adds all of the mappings in <code>table</code> to this
		/// instance of <code>LinkedHashtable</code>.
		/// </summary>
		/// <param name="table">The table whose mappings are to be added.</param>
		public void AddAll(LinkedHashtable table) {
			foreach (object key in table.Keys) {
				Add(key, table[key]);
			}
		}
		/// <summary>
		/// Adds the mapping for <code>key</code> and value <code>null</code>
		/// to this instance of <code>Hashtable</code>. 
		/// </summary>
		/// <param name="key">The object to use as the key</param>
		public void Add(Object key) {
			Add(key, null);
		}
		/// <summary>
		/// Adds the mapping for <code>key</code> to <code>value</code>
		/// to this instance of <code>Hashtable</code>.
		/// </summary>
		/// <param name="key">The object to use as the key.</param>
		/// <param name="val">The object to use as the value.</param>
		public override void Add(Object key, Object val) {
			// Unlike Hashtable.Add, a duplicate key is ignored silently and its old value is kept.
			if (!Contains(key)) {
				keys.Add(key);
				base.Add(key, val);
			}
		}
		/// <summary>
		/// Gets and sets the value associated with the given key.
		/// </summary>
		public override Object this[Object key] {
			get {
				return base[key];
			}
			set {
				if (!Contains(key)) {
					keys.Add(key);
				}
				// Setting an existing key keeps its original position in the order.
				base[key] = value;
			}
		}
		
		/// <summary>
		/// Removes all mappings from this hashtable, leaving it empty.
		/// </summary>
		public override void Clear() {
			keys.Clear();
			base.Clear();
		}

		/// <summary>
		/// Removes any mapping for this object key from this table.
		/// </summary>
		/// <param name="o">The object key to remove.</param>
		public override void Remove(Object o) {
			base.Remove(o);
			keys.Remove(o);
		}
		/// <summary>
		/// Returns a collection the keys contained in this <code>LinkedHashtable</code>.
		/// </summary>
		public override System.Collections.ICollection Keys {
			get {
				// Returns the live order list, so changes made through it bypass the base table.
				return keys;
			}
		}
		/// <summary>
		/// Gets a collection containing the values added to this table.
		/// </summary>
		public override System.Collections.ICollection Values {
			get {
				ArrayList list = new ArrayList();
				foreach (Object key in keys) {
					list.Add(this[key]);
				}
				return list;
			}
		}
		/// <summary>
		/// Returns an enumerator over the entries in the order they were added.
		/// </summary>
		public override IDictionaryEnumerator GetEnumerator() {
			System.Collections.Specialized.OrderedDictionary ordered = new System.Collections.Specialized.OrderedDictionary();
			foreach (Object key in keys) {
				ordered.Add(key, base[key]);
			}
			return ordered.GetEnumerator();
		}
		/// <summary>
		/// Copies the entries to <code>array</code> in the order they were added.
		/// </summary>
		public override void CopyTo(Array array, int arrayIndex) {
			foreach (Object key in keys) {
				array.SetValue(new DictionaryEntry(key, base[key]), arrayIndex++);
			}
		}
	} // end of class LinkedHashtable
} // end of namespace Elrevia.Together.InternalAPI.Util
