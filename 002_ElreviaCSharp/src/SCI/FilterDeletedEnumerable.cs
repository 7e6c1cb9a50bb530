using System.Collections;

namespace Elrevia.CSharp.SCI
{
	// The FilterDeletedEnumerable class is an implementation of the IEnumerable
	// interface that provides a filtered view excluding all SourceObjects marked
	// as deleted.

	internal class FilterDeletedEnumerable: FilteredEnumerable
	{
		// Constructor.

		internal FilterDeletedEnumerable(IEnumerable enumerable): base(enumerable)
		{
		}

		// The Include() method returns true if obj is not a deleted SourceObject.

		protected override bool Include(object obj)
		{
			// Objects that are not SourceObjects cannot be marked deleted, so they are always
			// kept.
			SourceObject source = obj as SourceObject;
			return source == null || !source.Deleted;
		}
	}
}
