/*
 * Looks up module property info by handler. On the first lookup with a non-null handler, it builds
 * a map from every service registered under the ModuleProperties class. The layout factory wraps
 * each service as a ModulePropertiesInfo, which is then keyed by its handler.
 */
using System;

namespace com.tormera.modules.impl.nlayout.adjustment
{
	/// <summary> Менеджер свойств модуля.
	/// 
	/// </summary>
	/// <version>  1.2.1
	/// 
	/// </version>
	public class ModulePropertiesManagerImpl : com.tormera.modules.nlayout.adjustment.ModulePropertiesManager
	{
		public ModulePropertiesManagerImpl()
		{
			this.modulePropertiesInfo = null;
		}

		/// <summary>
		/// Stays null until the first lookup with a non-null handler; after that it maps each
		/// info's handler to that info.
		/// </summary>
		private java.util.HashMap modulePropertiesInfo;
		private void  init()
		{
			this.modulePropertiesInfo = new java.util.HashMap();
			java.util.Enumeration services = com.tormera.modules.nlayout.LayoutAccess.getServiceManager().services(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.adjustment.ModuleProperties)));
			while (services.hasMoreElements())
			{
				com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo info = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getLayoutFactory().createModulePropertiesInfo((com.tormera.modules.nlayout.LService) services.nextElement());
				// If two services report the same handler, the later one replaces the earlier
				// entry.
				this.modulePropertiesInfo.put(info.getHandler(), info);
			}
		}
		
		/// <summary> Возвращает информацию о модуле с указанным обработчиком.
		/// 
		/// </summary>
		/// <param name="handler">
		/// - обработчик модуля
		/// 
		/// </param>
		/// <returns> информация о модуле - ModulePropertiesInfo обект.
		/// </returns>
		public virtual com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo getModulePropertiesInfo(System.String handler)
		{
			// A null handler returns null without building the map.
			if (handler == null)
			{
				return null;
			}
			if (this.modulePropertiesInfo == null)
			{
				init();
			}
			// A handler no service reported gives null.
			return (com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo) this.modulePropertiesInfo.get(handler);
		}
	}
}
