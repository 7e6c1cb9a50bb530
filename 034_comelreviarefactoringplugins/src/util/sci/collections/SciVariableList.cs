/*
 * Ordered list of SciVariable stored in BaseList's myList. add appends, get reads by index, and
 * elements enumerates in list order through SciCollectionUtil.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciVariableList : BaseList
	{
		public virtual SciVariable get(int index)
		{
			return (SciVariable) myList.get(index);
		}
		
		public virtual void  add(SciVariable obj)
		{
			myList.add(obj);
		}
		
		public virtual SciVariableEnumeration elements()
		{
			return SciCollectionUtil.variableEnumeration(myList.iterator());
		}
	}
}
