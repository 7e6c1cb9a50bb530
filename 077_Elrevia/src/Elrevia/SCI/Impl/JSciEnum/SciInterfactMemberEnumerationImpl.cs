/*
 * Wraps an IEnumerable in the shared enumeration adapter so the interface-member enumeration
 * returns each element cast to SciInterfaceMemberSpecifier; an element of another type throws
 * InvalidCastException.
 */
using System.Collections;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.JSciEnum
{
    public class SciInterfactMemberEnumerationImpl : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciInterfaceMemberEnumeration
	{
		public SciInterfactMemberEnumerationImpl(IEnumerable e) : base(e)
		{}
		#region SciInterfaceMemberEnumeration Members

        public com.elrevia.tg.sci.SciInterfaceMemberSpecifier nextSciInterfaceMemeberSpecifier()
		{
			return (com.elrevia.tg.sci.SciInterfaceMemberSpecifier)nextElement();
		}

		#endregion
	}
}
