/*
 * Creates a typed property descriptor from a name, with one method for each of the int, double,
 * boolean and select subinterfaces, each returning the subtype so its range or default setters can
 * be called directly.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface PropertyDescriptorFactory
	{
		com.tormera.modules.nlayout.adjustment.IntPropertyDescriptor createIntPropertyDescriptor(System.String name);

		com.tormera.modules.nlayout.adjustment.DoublePropertyDescriptor createDoublePropertyDescriptor(System.String name);

		com.tormera.modules.nlayout.adjustment.BooleanPropertyDescriptor createBooleanPropertyDescriptor(System.String name);

		com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor createSelectPropertyDescriptor(System.String name);
	}
}
