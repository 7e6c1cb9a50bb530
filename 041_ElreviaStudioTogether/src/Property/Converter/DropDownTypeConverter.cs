/*
 * A string converter that offers a property's GetValues() list as the standard values of a
 * drop-down. Whether free text may also be typed depends on the property's editor.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;

using Elrevia.Studio.Together.Property.Adapter;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Studio.Together.Property.Converter {
	public class DropDownTypeConverter : StringConverter {
		private IProperty property;

		public DropDownTypeConverter(IProperty property) {
			this.property = property;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}

		/// <summary>
		/// Only a ComboBoxEditor can make the list exclusive, through its ExclusiveValues flag. Any
		/// other editor uses the base answer.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			// Special case, look for a ComboboxEditor with ExclusiveValues
			if (property.Editor != null && property.Editor is ComboBoxEditor) {
				return ((ComboBoxEditor)property.Editor).ExclusiveValues;
			}

			return base.GetStandardValuesExclusive(context);			
		}

		/// <summary>
		/// The values are read from the property on every call. This converter is chosen only when
		/// IsPropertyDropDown has found GetValues non-null.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
      StringCollection sc = new StringCollection();
      sc.AddRange(property.GetValues());			
			return new StandardValuesCollection(sc);
		}
	}
}
