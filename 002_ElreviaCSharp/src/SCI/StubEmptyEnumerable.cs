using System;
using System.Collections;

namespace Elrevia.CSharp.SCI
{
	/**
	 * Implements an empty IEnumerable and IEnumerator objects.
	 * The implementation is <I>singleton</I> and there is a single instance
	 * (available via the <CODE>GetInstance</CODE> property) which can be used
	 * whenever you need this functionality.
	 */
	public class StubEmptyEnumerable : IEnumerable
	{
		/// <summary>
		/// The enumerator has no state, so one shared instance can be handed out to every caller.
		/// </summary>
		private class EmptyEnumerator : IEnumerator
		{
			void IEnumerator.Reset()
			{
			}

			object IEnumerator.Current
			{
				get {
					// With no elements there is never a valid Current, matching what IEnumerator
					// requires before MoveNext or after MoveNext returns false.
					throw new InvalidOperationException();
				}
			}

			bool IEnumerator.MoveNext()
			{
				return false;
			}
		}

		/**
		 * Prevents the public instantiation of this class.
		 */
		private StubEmptyEnumerable()
		{
		}

		/**
		 * Returns the instance of the empty IEnumerable object.
		 * @return  An instance of the <CODE>StubEmptyEnumerable</CODE> class.
		 */
		public static IEnumerable GetInstance
		{
			get
			{
				return theInstance;
			}
		}

		/**
		 * Returns the empty enumerator. This methods always returns the same
		 * enumerator instance.
		 * @return  An instance of the IEnumerator type.
		 */
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Every call returns the same enumerator; since MoveNext is always false, sharing it
			// between callers does no harm.
			return emptyEnumerator;
		}

		/**
		 * Stores the single instance.
		 */
		private static StubEmptyEnumerable theInstance = new StubEmptyEnumerable();

		/**
		 * Stores the empty IEnumerator instance.
		 */
		private static IEnumerator emptyEnumerator = new EmptyEnumerator();

	} // of StubEmptyEnumerable
}
