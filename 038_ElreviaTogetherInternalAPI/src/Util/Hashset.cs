using System;
using System.Collections;
using System.Text;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// This class implements the concept of a hashset: a hashset can only contain one entry
	/// per equal entry. 
	/// <p> The implementation of Hashset is based on Hashtable.</p>
	/// </summary>
	public class Hashset : ICollection {
		private Hashtable hashElements;
		/// <summary>
		/// Class constructor.
		/// </summary>
		public Hashset() : this(10, 1.0f) { }
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="capacity">An intial capacity of the hashset.</param> 
		public Hashset(int capacity) : this(capacity, 1.0f) { }
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="capacity">An intial capacity of the hashset.</param>
		/// <param name="loadFactor">A load factor.</param>
		public Hashset(int capacity, float loadFactor) {
			hashElements = new Hashtable(capacity, loadFactor);
		}
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="collection">The collection of objects.</param>
		public Hashset(ICollection collection):this(10) {
			if (collection != null) {
				IEnumerator i = collection.GetEnumerator();
				while (i.MoveNext()) {
					Add(i.Current);
				}
			}
		}

		#region ICollection Members
		/// <summary>
		/// Gets a value indicating wether access to the <code>Hashset</code> is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized {
			get {
				return hashElements.IsSynchronized;
			}
		}
		/// <summary>
		/// Gets the number of elements contained in this set.
		/// </summary>
		public int Count {
			get {
				return hashElements.Count;
			}
		}
		/// <summary>
		/// Copies this <code>Hashset</code> elements to <code>Array</code>.
		/// </summary>
		/// <param name="array">The <code>Array</code> to copy to.</param>
		/// <param name="index">The index in <code>Array</code> from which to copy.</param>
		public void CopyTo(Array array, int index) {
			// Copies the keys in hash order, so the array order is not the insertion order.
			hashElements.Keys.CopyTo(array, index);
		}
		/// <summary>
		/// Gets an object that can be used to synchronize access to the <code>Hashset</code>.
		/// </summary>
		public object SyncRoot {
			get {
				return hashElements.SyncRoot;
			}
		}
		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Gets an <code>IEnumerator</code> for the set as unmodifiable <code>Collection</code>.
		/// </summary>
		/// <returns>An <code>IEnumerator</code> object that can be used to iterate through the collection.</returns>
		public IEnumerator GetEnumerator() {
			return hashElements.Keys.GetEnumerator();
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Adds the specified object to the set.
		/// </summary>
		/// <param name="obj">The object.</param>
		public void Add(object obj) {
			// Adding an equal object again only replaces the stored entry, so Count is unchanged.
			if (obj != null) {
				hashElements[obj] = obj;
			}
		}
		/// <summary>
		/// Adds a range of objects to the current set.
		/// </summary>
		/// <param name="collection">The collection of objects.</param>
		public void AddRange(ICollection collection) {
			if (collection != null) {
				IEnumerator iEnum = collection.GetEnumerator();
				while (iEnum.MoveNext()) {
					Add(iEnum.Current);
				}
			}
		}
		/// <summary>
		/// Removes the specified object from the set.
		/// </summary>
		/// <param name="obj">The object.</param>
		public void Remove(object obj) {
			if (obj != null) {
				hashElements.Remove(obj);
			}
		}
		/// <summary>
		/// Removes all the objects from the set.
		/// </summary>
		public void Clear() {
			hashElements.Clear();
		}
		/// <summary>
		/// Clones current set in the new instance of <code>Hashset</code> class.
		/// Uses <code>AddRange</code> method to add objects from the current set in
		/// the new set.
		/// </summary>
		/// <returns>The new instance of <code>Hashset</code> class that contains all objects from the old one.</returns>
		public Hashset Clone() {
			return new Hashset(this);
		}
		/// <summary>
		/// Convert current set to array.
		/// </summary>
		/// <param name="type">Type of object returned by enumerator.</param>
		/// <returns>The new array of objects.</returns>
		public Array ToArray(Type type) {
			Array array = Array.CreateInstance(type, hashElements.Keys.Count);
			hashElements.Keys.CopyTo(array, 0);
			return array;
		}
		/// <summary>
		/// Removes a range of objects from the set.
		/// </summary>
		/// <param name="collection">The collection of objects.</param>
		public void RemoveRange(ICollection collection) {
			if (collection != null) {
				IEnumerator iEnum = collection.GetEnumerator();
				while (iEnum.MoveNext()) {
					Remove(iEnum.Current);
				}
			}
		}
		/// <summary>
		/// Checks whether the specified obj is in the set.
		/// </summary>
		/// <param name="obj">The checked object.</param>
		public bool Contains(object obj) {
			// null is never a member, so Contains(null) is always false.
			return obj != null ? hashElements.ContainsKey(obj) : false;
		}
		/// <summary>
		/// Converts current set to printable string.
		/// </summary>
		/// <returns>The converted string.</returns>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			int size = hashElements.Count;
			// Output shape is "[count = 2 {a,b}", with no closing square bracket.
			sb.Append("[count = " + size + " {");
			int i = 0;
			IEnumerator iEnum = hashElements.Keys.GetEnumerator();
			while (iEnum.MoveNext()) {
				sb.Append(iEnum.Current.ToString());
				if (++i < size) {
					sb.Append(",");
				}
			}
			sb.Append("}");
			return sb.ToString();
		}

		#endregion

		#region Public static methods
		/// <summary>
		/// Calculates the intersection of two sets.
		/// </summary>
		/// <param name="set1">The first set.</param>
		/// <param name="set2">The second set.</param>
		/// <returns>The intersection of two given sets, i.e. set of objects that are contained in both sets.</returns>
		public static Hashset Intersect(Hashset set1, Hashset set2) {
			// The second loop adds nothing the first has not added; the result holds each shared
			// member once.
			Hashset result = new Hashset();
			IEnumerator iEnum = set1.GetEnumerator();
			while (iEnum.MoveNext()) {
				if (set2.Contains(iEnum.Current)) {
					result.Add(iEnum.Current);
				}
			}
			iEnum = set2.GetEnumerator();
			while (iEnum.MoveNext()) {
				if (set1.Contains(iEnum.Current)) {
					result.Add(iEnum.Current);
				}
			}
			return result;
		}

		/// <summary>
		/// Calculates the subtraction of two sets.
		/// </summary>
		/// <param name="set1">The first set.</param>
		/// <param name="set2">The second set.</param>
		/// <returns>The subtraction of two given sets, i.e. set1-set2.</returns>
		public static Hashset Subtract(Hashset set1, Hashset set2) {
            // Copies set1 first so that neither input is changed.
            Hashset result = new Hashset(set1);
			result.RemoveRange(set2);
			return result;
		}

		/// <summary>
		/// Calculates the sum of two sets.
		/// </summary>
		/// <param name="set1">The first set.</param>
		/// <param name="set2">The second set.</param>
		/// <returns>The result of the operation is the set containing all members of two given sets.</returns>
		public static Hashset Add(Hashset set1, Hashset set2) {
            Hashset result = new Hashset(set1);
			result.AddRange(set2);
			return result;
		}
		#endregion Public static methods
	} // end of class Hashset
} // end of namespace Elrevia.Together.InternalAPI.Util
