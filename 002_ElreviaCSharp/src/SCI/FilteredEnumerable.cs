using System.Collections;

namespace Elrevia.CSharp.SCI
{
	// The FilteredEnumerable class is the abstract base class for implementation
	// of the IEnumerable interface that provides filtered views into other
	// IEnumerables.

	internal abstract class FilteredEnumerable: IEnumerable
	{
		// enumerable is the IEnumerable we are an IEnumerable for.

		protected IEnumerable enumerable;

		// Include(obj) returns true if obj should be included

		protected abstract bool Include(object obj);

		// Constructor.

		protected FilteredEnumerable(IEnumerable enumerable)
		{
			this.enumerable = enumerable;
		}

		// The GetEnumerator() method from the IEnumerable interface.

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new FilteredEnumerator(this);
		}

		// The FilteredEnumerator class is an implementation of the IEnumerator
		// interface that describes the enumeration of a filtered view.

		private class FilteredEnumerator: IEnumerator
		{
			// parent is the FilteredEnumerable we are the enumerator for.

			private FilteredEnumerable parent;

			// enumerator is the IEnumerator describing the enumeration of
			// parent.enumerable

			private IEnumerator enumerator;

			// Constructor.

			internal FilteredEnumerator(FilteredEnumerable parent)
			{
				this.parent = parent;
				// The underlying enumerator is taken at construction, so each GetEnumerator call
				// gets an independent pass over the source.
				enumerator = parent.enumerable.GetEnumerator();
			}

			// The Current property from the IEnumerator interface.

			object IEnumerator.Current
			{
				get
				{
					// Only valid after MoveNext returned true; otherwise it forwards whatever the
					// underlying enumerator does.
					return enumerator.Current;
				}
			}

			// The MoveNext() method from the IEnumerator interface.

			bool IEnumerator.MoveNext()
			{
				// Skips excluded items until one passes Include or the source runs out; an
				// all-excluded source yields false on the first call.
				while (true)
				{
					if (!enumerator.MoveNext())
					{
						return false;
					}
					if (parent.Include(enumerator.Current))
					{
						break;
					}
				}
				return true;
			}

			// The Reset() method from the IEnumerator interface.

			void IEnumerator.Reset()
			{
				// Restarts the source only; the filter is stateless, so nothing else needs
				// resetting.
				enumerator.Reset();
			}
		}
	}
}
