/*
 * Enumerates a copy of a collection from last to first. _size holds the index of the current item
 * and starts at Count, before the first MoveNext.
 */
using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Util
{
	/// <summary>
	/// Iterator which iterates backwards over a given list
	/// </summary>
	public class ReverseListEnumerator : IEnumerator
	{
		private IList _collection;
		private int _size;

		public ReverseListEnumerator(ICollection c)
		{
			if (c == null) 
			{
				_collection = new ArrayList();
			} 
			else
			{
				_collection = new ArrayList(c);
			}
			Reset();
		}

		public bool MoveNext()
		{
            if (_size > 0)
			{
				_size--;	
				return true;
			}
			return false;
		}

		public void Reset()
		{
			_size = _collection.Count;
		}

		public object Current
		{
			get
			{
				// _size equals Count only before the first MoveNext. For three items, MoveNext
				// moves through indices 2, 1 and 0.
				if(_size == _collection.Count) {
					throw new InvalidOperationException("Enumerator is not open yet");
				}
			    return _collection[_size];
			}
		}
	}
}
