using System.Collections;

namespace Elrevia.CSharp.SCI
{
	// The EmptyEnumerable class is an implementation of the IEnumerable interface
	// that is always the empty enumeration.

	internal class EmptyEnumerable: IEnumerable
	{
		// The singleton instance returned by the Instance property.

		static IEnumerable instance;

		// Constructor. Declared private to prevent instance creation except from
		// inside this class.

		private EmptyEnumerable()
		{
		}

		// The GetEnumerator() method (members of IEnumerable) always returns an
		// empty enumerator.

		IEnumerator IEnumerable.GetEnumerator()
		{
			// A fresh enumerator per call, so separate loops over the shared instance never share
			// state.
			return new EmptyEnumerator();
		}

		// The Instance property returns the singleton instance of empty
		// enumerations. The singleton instance is lazily instantiated, i.e.
		// the first time the property gets the value.

		internal static IEnumerable Instance
		{
			get
			{
				// The lazy check is not locked; two threads may each create an instance, which is
				// harmless because instances hold no state.
				if (instance == null)
				{
					instance = new EmptyEnumerable();
				}
				return instance;
			}
		}

		// The EmptyEnumerator class is an implementation of the IEnumerator interface
		// that describes an empty enumeration.

		private class EmptyEnumerator: IEnumerator
		{
			// Constructor.

			internal EmptyEnumerator()
			{
			}

			// The Current property (members of IEnumerator) is always null.

			object IEnumerator.Current
			{
				get
				{
					// Current is never valid on an empty enumeration, so null is returned rather
					// than throwing.
					return null;
				}
			}

			// The MoveNext() method (members of IEnumerator) always returns false.

			bool IEnumerator.MoveNext()
			{
				return false;
			}

			// The Reset() method (members of IEnumerator) never does anything.

			void IEnumerator.Reset()
			{
			}
		}
	}
}
