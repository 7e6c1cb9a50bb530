/*
 * Ordered list of SciStatement stored in BaseList's myList. add appends, get reads by index, and
 * elements enumerates in list order through SciCollectionUtil.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciStatementList : BaseList
	{
		public virtual SciStatement get(int index)
		{
			return (SciStatement) myList.get(index);
		}
		
		public virtual void  add(SciStatement obj)
		{
			myList.add(obj);
		}
		
		public virtual SciStatementEnumeration elements()
		{
			return SciCollectionUtil.statementEnumeration(myList.iterator());
		}
	}
}
