/*
 * Static helpers that treat any non-generic IEnumerable as a sequence, fetching its item at a
 * zero-based position or counting its items by full enumeration.
 */
using System.Collections;
using com.elrevia.tg;
using com.elrevia.tg.sci;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects
{
	/// <summary>
	/// Common methods for returning SCI objects based on a collection of SCI objects for their ranking
	/// in different collections.
	/// </summary>
	internal class ImplUtils
	{
		public ImplUtils()
		{
		}

		/// <summary>
		/// Walks the collection, decrementing index per item; index 2 returns the third item, while
		/// an index at or beyond the count, or a null collection, gives null.
		/// </summary>
		public static object GetNthObject( IEnumerable collection, uint index )
		{
			if( collection == null )
				return null;

			foreach( object obj in collection )
			{
				if( index == 0 )
					return obj;

				index--;
			}

			return null;
		}

		public static SciExpression GetNthExpression( IEnumerable collection, uint index )
		{
			// Null also comes back when the nth item is not an SciExpression.
			return ImplUtils.GetNthObject( collection, index ) as SciExpression;
		}

		public static int CountEnumerable( IEnumerable collection )
		{
			if( collection == null )
				return 0;

			int count = 0;
			foreach( object obj in collection )
				count++;

			return count;
		}
	}
}
