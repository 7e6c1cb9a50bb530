/*
 * Bundles a module's property set with a handler string and a UI component built against a
 * PropertyManager; the nested Creator builds such a bundle from an LService.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ModulePropertiesInfo
	{
		com.tormera.modules.nlayout.adjustment.ModuleProperties getModuleProperties();

		System.String getHandler();

		java.awt.Component getUI(com.tormera.modules.nlayout.adjustment.PropertyManager porpertyManager);

		[com.ms.vjsharp.cor.JavaInterface]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Creator
		{
			com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo craeteModulePropertiesInfo(com.tormera.modules.nlayout.LService lService);
		}
	}
}
