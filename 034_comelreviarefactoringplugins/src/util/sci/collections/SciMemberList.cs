/*
 * Ordered list of SciMember stored in BaseList's myList. add appends, get reads by index, and
 * elements enumerates in list order through SciCollectionUtil.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciMemberList : BaseList
	{
		public virtual SciMember get(int index)
		{
			return (SciMember) myList.get(index);
		}
		
		public virtual void  add(SciMember obj)
		{
			myList.add(obj);
		}
		
		public virtual SciMemberEnumeration elements()
		{
			return SciCollectionUtil.memberEnumeration(myList.iterator());
		}
	}
}
