/*
 * An expandable converter whose string form is the owning property's own Value. The collapsed row
 * shows that value while the child properties expand beneath it.
 */
namespace Elrevia.Studio.Together.Property.Converter {
	using System;
	using System.Globalization;
	using System.ComponentModel;
	using Elrevia.Together.OpenAPI3.Inspector;
	using Elrevia.Studio.Together.Property.Adapter;
	
	public class ExpandableTypeConverter : ExpandableObjectConverter {
		private IProperty property;
		
		public ExpandableTypeConverter(IProperty property) {
			this.property = property;			
		}
		
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {			
			if (destType == typeof(string)) {			
				return property.Value;
			}
			
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
