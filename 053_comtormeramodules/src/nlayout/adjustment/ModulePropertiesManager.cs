/*
 * Looks up module property information by a handler string, the same type that
 * ModulePropertiesInfo.getHandler returns.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ModulePropertiesManager
	{
		com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo getModulePropertiesInfo(System.String handler);
	}
}
