/*
 * Supplies an ExpandableTypeConverter for properties that have at least one child property.
 * Otherwise it returns false so the factory keeps looking through its other converter customizers.
 */
namespace Elrevia.Studio.Together.Property.Cusomizer.Converter {

  using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	
	using Elrevia.Studio.Together.Property.Converter;
	using Elrevia.Together.OpenAPI3.Inspector;
	
	public class ExpandableTypeConverterCustomizer : ITypeConverterCustomizer {
		#region ITypeConverterCustomizer Members
		public bool GetTypeConverter(IProperty property, out TypeConverter typeConverter) {
			if (PropertyUtil.IsPropertyExpandable(property)) {
				typeConverter = new ExpandableTypeConverter(property);
				return true;
			} 
			
			typeConverter = null;
			return false;			
		}
		#endregion
	}
}
