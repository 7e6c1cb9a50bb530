/*
 * Adds a numeric range, a bounds check and a default value to the general property descriptor for
 * double-valued properties.
 */
namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/PropertyDescriptor;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface DoublePropertyDescriptor : com.tormera.modules.nlayout.adjustment.PropertyDescriptor
	{
		public static readonly double DEFAULT_MAX_VALUE = double.MaxValue;

		/// <summary>
		/// Negated MaxValue is the most negative finite double, about -1.8e308; it is not the
		/// smallest positive double.
		/// </summary>
		public static readonly double DEFAULT_MIN_VALUE = -double.MaxValue;

		double getMaxValue();

		void  setMaxValue(double maxVal);

		double getMinValue();

		void  setMinValue(double minVal);

		bool valueIsInBounds(double value);

		double getDefaultValue();

		void  setDefaultValue(double defaultValue);
	}
}
