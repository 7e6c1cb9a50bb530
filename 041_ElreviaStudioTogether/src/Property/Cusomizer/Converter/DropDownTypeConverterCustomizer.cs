/*
 * Supplies a DropDownTypeConverter bound to the property whenever the property returns a non-null
 * value list. Otherwise it reports false and leaves the converter null.
 */
using System;
using System.ComponentModel;

using Elrevia.Together.OpenAPI3.Inspector;

using Elrevia.Studio.Together.Property.Converter;

namespace Elrevia.Studio.Together.Property.Cusomizer.Converter {
	internal class DropDownTypeConverterCustomizer : ITypeConverterCustomizer	{
		#region ITypeConverterCustomizer Members

		public bool GetTypeConverter(IProperty property, out TypeConverter typeConverter) {
			if (PropertyUtil.IsPropertyDropDown(property)) {
				typeConverter = new DropDownTypeConverter(property);
				return true;
			} 

			typeConverter = null;
			return false;
		}

		#endregion
	}
}
