using System.Collections;

namespace Elrevia.CSharp.SCI
{
	// The ConcatenatedEnumerables class is an implementation of the IEnumerable
	// interface that enumerates a number of IEnumerables one after the other.

	internal class ConcatenatedEnumerables: IEnumerable
	{
		// enumerables are the IEnumerables we concatenate.

		private IEnumerable[] enumerables;

		// Constructor.

		internal ConcatenatedEnumerables(params IEnumerable[] enumerables)
		{
			this.enumerables = enumerables;
		}

		// The GetEnumerator() method from the IEnumerable interface.

		IEnumerator IEnumerable.GetEnumerator()
		{
			// One enumerator per source, all created up front; a null entry in enumerables throws
			// here.
			IEnumerator[] enumerators = new IEnumerator[enumerables.Length];
			for (int i = 0; i < enumerators.Length; i++)
			{
				enumerators[i] = enumerables[i].GetEnumerator();
			}
			return new ConcatenatedEnumerators(enumerators);
		}

		// The ConcatenatedEnumerators class is an implementation of the IEnumerator
		// interface that describes the enumeration of the concatenated enumerables.

		private class ConcatenatedEnumerators: IEnumerator
		{
			// enumerators are the IEnumerators we run through in order.

			private IEnumerator[] enumerators;

			// current is the index of the enumerator currently in use.

			private int current;

			// Constructor.

			internal ConcatenatedEnumerators(params IEnumerator[] enumerators)
			{
				this.enumerators = enumerators;
			}

			// The Current property from the IEnumerator interface.

			object IEnumerator.Current
			{
				get
				{
					// Once every source is exhausted, current equals the length, so null is
					// returned instead of indexing past the end.
					if (current < enumerators.Length)
					{
						return enumerators[current].Current;
					}
					return null;
				}
			}

			// The MoveNext() method from the IEnumerator interface.

			bool IEnumerator.MoveNext()
			{
				if (current < enumerators.Length)
				{
					// Advances to the next source whenever the current one is exhausted, so empty
					// sources in the middle are skipped.
					while (!enumerators[current].MoveNext())
					{
						current++;
						if (current >= enumerators.Length)
						{
							return false;
						}
					}
					return true;
				}
				return false;
			}

			// The Reset() method from the IEnumerator interface.

			void IEnumerator.Reset()
			{
				foreach (IEnumerator enumerator in enumerators)
				{
					enumerator.Reset();
				}
				// Every source is reset before going back to the first one, so a second pass
				// repeats the full sequence.
				current = 0;
			}
		}
	}
}
