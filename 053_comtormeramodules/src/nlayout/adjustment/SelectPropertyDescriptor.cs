/*
 * Describes a property chosen from a list of values, with the default set by an index into that
 * list and read back as a string, plus a validity check for a candidate value.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/PropertyDescriptor;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface SelectPropertyDescriptor : com.tormera.modules.nlayout.adjustment.PropertyDescriptor
	{
		void  setValues(java.util.List values);

		java.util.List getValues();

		System.String getDefaultValue();

		void  setDefaultValueIndex(int index);

		int getDefaultValueIndex();

		bool valueIsValid(System.String value);
	}
}
