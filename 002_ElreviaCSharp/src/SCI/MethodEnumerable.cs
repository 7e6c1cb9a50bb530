using System.Collections;

namespace Elrevia.CSharp.SCI
{
	// The MethodEnumerable class is an implementation of the IEnumerable
	// interface that provides a filtered view containing only the SourceMethods in
	// a member enumeration.

	internal class MethodEnumerable: FilteredEnumerable
	{
		// Constructor.

		internal MethodEnumerable(IEnumerable members) : base(members)
		{
		}

		// The Include() returns true if obj is a SourceMethod.

		protected override bool Include(object obj)
		{
			// Subclasses of SourceMethod pass as well; every other member type is skipped.
			return obj is SourceMethod;
		}
	}
}
