/*
 * Ordered list of SciOperation stored in BaseList's myList. add appends, get reads by index, and
 * elements enumerates in list order through SciCollectionUtil.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciOperationList : BaseList
	{
		public virtual SciOperation get(int index)
		{
			return (SciOperation) myList.get(index);
		}
		
		public virtual void  add(SciOperation obj)
		{
			myList.add(obj);
		}
		
		public virtual SciOperationEnumeration elements()
		{
			return SciCollectionUtil.operationEnumeration(myList.iterator());
		}
	}
}
