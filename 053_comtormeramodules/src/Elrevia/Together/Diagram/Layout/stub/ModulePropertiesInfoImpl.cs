/*
 * Implements ModulePropertiesInfo without any state. The constructor ignores its LService
 * argument, and each of the three getters returns null, so no module properties, handler name or
 * UI component comes from it.
 */
using System;
using java.lang;
using java.util;
using com.ms.vjsharp.cor;
using com.tormera.modules.nlayout.adjustment;
using java.awt;

namespace Elrevia.Together.Diagram.Layout.stub
{
[JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/ModulePropertiesInfo;")]
public class ModulePropertiesInfoImpl : ModulePropertiesInfo
{
	public ModulePropertiesInfoImpl(com.tormera.modules.nlayout.LService service)
	{
        
	}
	
	//comes from ModulePropertiesInfo
	public virtual com.tormera.modules.nlayout.adjustment.ModuleProperties getModuleProperties()
	{
		return null;
	}
	
	//comes from ModulePropertiesInfo
	public virtual System.String getHandler()
	{
		return null;
	}
	
	//comes from ModulePropertiesInfo
	public virtual java.awt.Component getUI(com.tormera.modules.nlayout.adjustment.PropertyManager porpertyManager)
	{
		return null;
	}
}
}
