/*
 * Supplies a System.Drawing.ColorConverter for properties whose IPropertyEx type is Color.
 * Otherwise it returns false with a null converter, so the factory moves on to the next
 * customizer.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Studio.Together.Property.Cusomizer.Converter {
	internal class ColorTypeConverterCustomizer : ITypeConverterCustomizer	{
		#region ITypeConverterCustomizer Members

		public bool GetTypeConverter(IProperty property, out TypeConverter typeConverter) {
			if (PropertyUtil.IsPropertyColor(property)) {
				typeConverter = new System.Drawing.ColorConverter();
				return true;
			} 

			typeConverter = null;
			return false;
		}

		#endregion
	}
}
