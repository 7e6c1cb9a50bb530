/*
 * Set of SciVariable stored in BaseSet's mySet. add returns the inner set's result, and elements
 * enumerates through SciCollectionUtil.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciVariableSet : BaseSet
	{
		/// <summary>
		/// One instance shared by every user of EMPTY.
		/// </summary>
		public static readonly SciVariableSet EMPTY = new SciVariableSet();
		
		public SciVariableSet()
		{
		}
		
		public virtual bool add(SciVariable o)
		{
			return mySet.add(o);
		}
		
		public virtual SciVariableEnumeration elements()
		{
			return SciCollectionUtil.variableEnumeration(mySet.iterator());
		}
	}
}
