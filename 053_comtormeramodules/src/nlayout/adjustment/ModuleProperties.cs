/*
 * Groups the property descriptors of one named module, reachable by iterating over them or by
 * option name through getPropertyDescriptor.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ModuleProperties
	{
		java.util.Iterator properties();

		com.tormera.modules.nlayout.adjustment.PropertyDescriptor getPropertyDescriptor(String optionName);

		System.String getModuleName();
	}
}
