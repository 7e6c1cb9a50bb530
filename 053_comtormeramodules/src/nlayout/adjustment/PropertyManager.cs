/*
 * Stores property values as strings keyed by property name; getValue takes a caller-supplied
 * default string alongside the name.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface PropertyManager
	{
		System.String getValue(System.String propertyName, System.String defaultValue);

		void  setValue(System.String propertyName, System.String propertyValue);
	}
}
