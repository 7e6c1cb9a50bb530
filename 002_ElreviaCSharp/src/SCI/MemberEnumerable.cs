using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	// The MemberEnumerable class is an implementation of the IEnumerable
	// interface that provides a filtered view containing only the SciMembers in
	// a member enumeration.

	internal class MemberEnumerable: FilteredEnumerable
	{
		// Constructor.

		internal MemberEnumerable(IEnumerable members) : base(members)
		{
		}

		// The Include() method returns true if obj is a SciMember.

		protected override bool Include(object obj)
		{
			// Any SciMember passes, so this view drops only non-member objects from the source.
			return obj is SciMember;
		}
	}
}
