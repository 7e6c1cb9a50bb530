/*
 * A single private instance is handed out through GetInstance. Every GetEnumerator call returns
 * the same static enumerator, which holds no position: MoveNext always returns false, Reset does
 * nothing and Current throws InvalidOperationException.
 */
using System;
using System.Collections;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Shared enumerable that never yields any item.
	/// </summary>
	public class StubEmptyEnumerable: IEnumerable
	{
		private static StubEmptyEnumerable instance = new StubEmptyEnumerable();
		private static IEnumerator emptyEnumerator = new EmptyEnumerator();

		private StubEmptyEnumerable()
		{
		}

		public static IEnumerable GetInstance
		{
			get
			{
				return instance;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return emptyEnumerator;
		}

		private class EmptyEnumerator: IEnumerator
		{
			public EmptyEnumerator()
			{
			}

			void IEnumerator.Reset()
			{
			}

			object IEnumerator.Current
			{
				get
				{
					throw new InvalidOperationException();
				}
			}

			bool IEnumerator.MoveNext()
			{
				return false;
			}
		}
	}
}
