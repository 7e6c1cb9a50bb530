/*
 * Set of SciMember stored in BaseSet's mySet, with typed enumeration through SciCollectionUtil.
 * EMPTY is one shared instance, created by the static constructor.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciMemberSet : BaseSet
	{
		public static readonly SciMemberSet EMPTY;
		
		public SciMemberSet()
		{
		}
		
		public SciMemberSet(SciObject[] objects)
		{
			// Each object is cast to SciMember. A non-member throws InvalidCastException partway
			// through, and the objects before it stay added.
			for (int i = 0; i < objects.Length; i++)
			{
				add((SciMember) objects[i]);
			}
		}
		
		public virtual bool add(SciMember o)
		{
			// Returns the inner set's add result.
			return mySet.add(o);
		}
		
		public virtual com.elrevia.tg.sci.enums.SciMemberEnumeration elements()
		{
			return SciCollectionUtil.memberEnumeration(mySet.iterator());
		}
		static SciMemberSet()
		{
			{
		            EMPTY = new SciMemberSet();
			}
		}
	}
}
