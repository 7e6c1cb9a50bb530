/*
 * Keeps a per-element usage tally on top of the inherited reference search results. Each override
 * or reference is passed to the base class first and then counted. The count goes under the
 * qualified name of the overridden member or the referenced element. Callers can read the count
 * for one element or the sum over all of them.
 */
using System;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using java.lang;
using java.util;

namespace com.elrevia.refactoring.plugins.delete
{
	
	public class DeleteSearchResults:ReferenceSearchResults
	{
		/// <summary>
		/// Maps a qualified name to an Integer count; every element with the same qualified name
		/// shares one entry.
		/// </summary>
		private Map _usages;
		
		public override void  addOverride(SciMember overrides, SciMember overriden)
		{
			base.addOverride(overrides, overriden);
			
			// The count goes to the overridden member, since an override is a use of the member it
			// overrides.
			incUsages(overriden);
		}
		
		public override void  addReference(SciReference @ref, SciElement refEl)
		{
			base.addReference(@ref, refEl);
			
			incUsages(refEl);
		}
		
		private void  incUsages(SciElement el)
		{
			System.String name = el.getQualifiedName();
			Integer refCount = ((Integer) _usages.get(name));
			// A missing entry means this is the first usage, so the count starts at 1 rather than
			// incrementing null.
			int newValue = refCount != null?refCount.intValue() + 1:1;
			_usages.put(name, new Integer(newValue));
		}
		
		/// <summary>
		/// Sums every stored count; for example, two references to A plus one override of A gives
		/// 3.
		/// </summary>
		virtual public int getTotalUsageCount()
		{
			int total = 0;
			for (Iterator i = _usages.values().iterator(); i.hasNext(); )
			{
				total += ((Integer) i.next()).intValue();
			}
			return total;
		}
		
		virtual public int getElementUsageCount(SciElement el)
		{
			Integer usages = (Integer) _usages.get(el.getQualifiedName());
			// Elements never seen by addOverride or addReference report 0 instead of null.
			return usages != null?usages.intValue():0;
		}
		
		public DeleteSearchResults():base()
		{
			_usages = new HashMap();
		}
	}
}
