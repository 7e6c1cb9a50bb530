/*
 * Static helpers that report emptiness and the first or last element of any non-generic
 * enumerable, treating a null enumerable as empty.
 */
using System.Collections;

namespace Elrevia.Delphi.SCI
{
	class EnumHelper
	{
		public static bool IsEnumEmpty(IEnumerable enumerable)
		{
			if (enumerable == null)
				return true;
			return !enumerable.GetEnumerator().MoveNext();
		}

		public static object GetFirstElement(IEnumerable enumerable)
		{
			if (enumerable == null)
				return null;

			foreach (object el in enumerable)
				return el;

			return null;
		}

		public static object GetLastElement(IEnumerable enumerable)
		{
			if (enumerable == null)
				return null;

			// The whole sequence is walked; an empty one gives null, just as a null final element
			// does.
			object res = null;
			foreach (object el in enumerable)
				res = el;

			return res;
		}		

	}

}
