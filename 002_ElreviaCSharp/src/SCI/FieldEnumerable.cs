using System.Collections;

namespace Elrevia.CSharp.SCI
{
	// The FieldEnumerable class is an implementation of the IEnumerable interface
	// that provides a filtered view containing only the SourceFields in a
	// member enumeration.

	internal class FieldEnumerable: FilteredEnumerable
	{
		// Constructor.

		internal FieldEnumerable(IEnumerable members) : base(members)
		{
		}

		// The Include() method returns true if obj is a SourceField.

		protected override bool Include(object obj)
		{
			// Subclasses of SourceField are included too, since this is an "is" test.
			return obj is SourceField;
		}
	}
}
