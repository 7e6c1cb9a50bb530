/*
 * Ordered list of SciObject stored in BaseList's myList. add appends, get reads by index, and
 * elements enumerates in list order through SciCollectionUtil.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciObjectList : BaseList
	{
		public virtual SciObject get(int index)
		{
			return (SciObject) myList.get(index);
		}
		
		public virtual void  add(SciObject obj)
		{
			myList.add(obj);
		}
		
		public virtual SciObjectEnumeration elements()
		{
			return SciCollectionUtil.objectEnumeration(myList.iterator());
		}
	}
}
