using System.Collections;

namespace Elrevia.CSharp.SCI
{
	// The NamespaceEnumerable class is an implementation of the IEnumerable
	// interface that provides a filtered view containing only the SourceNamespaces
	// in a member enumeration.

	internal class NamespaceEnumerable: FilteredEnumerable
	{
		// Constructor.

		internal NamespaceEnumerable(IEnumerable enumerable) : base(enumerable)
		{
		}

		// The Include() method returns true if obj is a SourceNamespace.

		protected override bool Include(object obj)
		{
			// Only SourceNamespace objects pass; types mixed into the same enumerable are skipped.
			return obj is SourceNamespace;
		}
	}
}
