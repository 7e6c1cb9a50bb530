/*
 * Mirrors the double descriptor for int-valued properties: an adjustable minimum and maximum, a
 * bounds check and a default value.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/PropertyDescriptor;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IntPropertyDescriptor : com.tormera.modules.nlayout.adjustment.PropertyDescriptor
	{
		public const int DEFAULT_MAX_VALUE = System.Int32.MaxValue;

		/// <summary>
		/// The two default bounds cover the whole int range, from -2147483648 to 2147483647, so the
		/// negative side reaches one value further than the positive.
		/// </summary>
		public const int DEFAULT_MIN_VALUE = System.Int32.MinValue;

		int getMaxValue();

		void  setMaxValue(int maxVal);

		int getMinValue();

		void  setMinValue(int minVal);

		bool valueIsInBounds(int value);

		int getDefaultValue();

		void  setDefaultValue(int defaultValue);
	}
}
