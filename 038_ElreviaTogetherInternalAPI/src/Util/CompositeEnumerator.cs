using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// The class for composite <code>Enumerator</code>s. 
	/// </summary>
	public class CompositeEnumerator : IEnumerator {
		/// <summary>
		/// Holds the child enumerators in insertion order; count is the index of the one in use.
		/// </summary>
		private ArrayList enumerators = new ArrayList();
		private int count = 0;
		private IEnumerator GetEnumerator() {
			if (count >= enumerators.Count) {
				return null;
			}
			return enumerators[count] as IEnumerator;
		}

#region IEnumerator

		/// <summary>
		/// Moves to the next element of the collection.
		/// </summary>
		/// <returns>true when the enumerator has successfully moved to the next element; false if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext() {
			// When a child is exhausted this moves on to the following children until one
			// yields an element or none remain.
			IEnumerator en = GetEnumerator();
			if (en == null) {
				return false;
			}
			if (en.MoveNext()) {
				return true;
			} else {
				// move next enumerator
				count++;
				return MoveNext();
			}
		}

		/// <summary>
		/// Retrieves the object in the collection at the current position of the enumerator.
		/// </summary>
		/// <value>The current object from the collection.</value>
		public Object Current {
			get {
				// Past the last child GetEnumerator returns null, so reading Current there throws.
				return GetEnumerator().Current;
			}
		}

		/// <summary>
		/// Resets the enumerator to the first element of the collection.
		/// </summary>
		public void Reset() {
			// Resets each child from the current one back to the first, leaving count at 0.
			IEnumerator en = GetEnumerator();
			if (en != null) {
				en.Reset();
			}
			if (count > 0) {
				count--;
				Reset();
			}
		}

#endregion IEnumerator

		/// <summary>
		/// Adds new enumerator to this composite.
		/// </summary>
		/// <param name="enumerator">The enumerator that will be added.</param>
		public void AddEnumerator(IEnumerator enumerator) {
			enumerators.Add(enumerator);
		}

	} // end of class CompositeEnumerator
} // end of namespace Elrevia.Together.InternalAPI.Util
