using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	// The ClassEnumerable class is an implementation of the IEnumerable interface
	// that provides a filtered view containing only the SciClasses in a
	// member enumeration.

	internal class ClassEnumerable: FilteredEnumerable
	{
		// Constructor.

		internal ClassEnumerable(IEnumerable members) : base(members)
		{
		}

		// The Include() method returns true if obj is a SciClass.

		protected override bool Include(object obj)
		{
			// Any object implementing SciClass passes, including nested classes if the source
			// lists them.
			return obj is SciClass;
		}
	}
}
