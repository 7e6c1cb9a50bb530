using System.Collections;

namespace Elrevia.Together.OpenAPI3.Utils.Enums
{
	/// <summary>
	/// Enumerator that wraps the enumerator of an enumerable
	/// </summary>
	public class EnumeratorAdapter : IEnumerator
	{
		/// <summary>
		/// Constructs the adapter
		/// </summary>
		/// <param name="enumerable">enumerable to enumerate</param>
		public EnumeratorAdapter( IEnumerable enumerable )
		{
			_enumerator = enumerable.GetEnumerator();
		}

		/// <summary>
		/// Current element
		/// </summary>
		public object Current
		{
			get
			{
				return _enumerator.Current;
			}
		}

		/// <summary>
		/// Advances to the next element
		/// </summary>
		/// <returns>false if the end is reached</returns>
		public bool MoveNext()
		{
			return _enumerator.MoveNext();
		}

		/// <summary>
		/// Resets the enumerator
		/// </summary>
		public void Reset()
		{
			_enumerator.Reset();
		}

		/// <summary>
		/// Wrapped enumerator
		/// </summary>
		protected IEnumerator Enumerator
		{
			get
			{
				return _enumerator;
			}
		}

		private IEnumerator _enumerator;
	}
}
