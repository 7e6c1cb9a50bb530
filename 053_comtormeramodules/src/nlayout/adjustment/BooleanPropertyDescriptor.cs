/*
 * Extends the general property descriptor with a boolean default value that can be read and
 * replaced.
 */
namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/PropertyDescriptor;")]
	[com.ms.vjsharp.cor.JavaInterface]
	public interface BooleanPropertyDescriptor : com.tormera.modules.nlayout.adjustment.PropertyDescriptor
	{
		bool getDefaultValue();

		void  setDefaultValue(bool defaultValue);
	}
}
