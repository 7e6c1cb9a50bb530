/*
 * Specialises BaseSet to SciClass elements, with typed add, enumeration and array conversion; as a
 * hash set it drops duplicate classes.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using Collection = System.Collections.ICollection;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciClassSet:BaseSet
	{
		/// <summary>
		/// One instance shared by every user, so anything added to it is seen everywhere.
		/// </summary>
		public static readonly SciClassSet EMPTY = new SciClassSet();
		public SciClassSet()
		{
		}

		/// <summary>
		/// Each element is cast to SciClass, so an array holding another kind of object fails at
		/// that element; repeated classes are stored once.
		/// </summary>
		public SciClassSet(SciObject[] objects):base()
		{
			for (int i = 0; i < objects.Length; i++)
				add((SciClass) objects[i]);
		}
		
		/// <summary>
		/// Returns false when the class was already present.
		/// </summary>
		public virtual bool add(SciClass o)
		{
			return mySet.add(o);
		}
		
		public virtual SciClassEnumeration elements()
		{
			return SciCollectionUtil.classEnumeration((mySet).iterator());
		}
		
		public virtual SciClass[] toArray()
		{
			// The array is sized to the current count, so it holds exactly the set's classes in
			// the set's iteration order.
			return (SciClass[]) mySet.toArray(new SciClass[mySet.size()]);
		}
	}
}
