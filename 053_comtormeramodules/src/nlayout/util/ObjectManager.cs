/*
 * Declares a store of objects requested by java.lang.Class, optionally with a list for collecting
 * references. Objects are added singly or from an iterator. A Guardian registered for a class
 * supplies create and clear for that class, and registration can be removed or checked per class.
 */
using System;

namespace com.tormera.modules.nlayout.util
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface ObjectManager
	{
		void  addObject(System.Object @object);

        void addAllObjects(java.util.Iterator obejcts);

        System.Object getObject(java.lang.Class clazz);

        System.Object getObject(java.lang.Class clazz, java.util.List referenceCollector);

		com.tormera.modules.nlayout.util.ObjectManager.Guardian registerGuardian(com.tormera.modules.nlayout.util.ObjectManager.Guardian guardian, java.lang.Class clazz);
		
		void  removeGuardian(java.lang.Class clazz);

		bool classIsGuarded(java.lang.Class clazz);
		
		[com.ms.vjsharp.cor.JavaInterface()]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Guardian
		{
			
			void  clear(System.Object o);
			
			System.Object create();
		}
	}
}
