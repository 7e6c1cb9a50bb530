/*
 * Static predicates that classify an IProperty. The customizers and adapters use them to choose
 * converters, editors, read-only handling and nesting.
 */
namespace Elrevia.Studio.Together.Property {
  using System.Drawing;
  using System.Windows.Forms;
  using Elrevia.Together.OpenAPI3.Inspector;
  
	public sealed class PropertyUtil {
		private PropertyUtil() {}
		
		/// <summary>
		/// Only a null value list rules out a drop-down; an empty array still counts as one.
		/// </summary>
		public static bool IsPropertyDropDown(IProperty property) {
			return !((property.GetValues()) == null);
		}
		
		/// <summary>
		/// A property counts as expandable only when it returns a non-null array with at least one
		/// child.
		/// </summary>
		public static bool IsPropertyExpandable(IProperty property) {
			return property.GetChildProperties() != null && property.GetChildProperties().Length > 0; 
		}

		public static bool IsPropertyExternalyEditable(IProperty property) {
			return property.Editor is IExternalPropertyEditor;
		}
	
		public static bool IsPropertyColor(IProperty property) {
			return property is IPropertyEx && ((IPropertyEx)property).PropertyType == typeof(Color);
		}

		/// <summary>
		/// Tests the ReadOnly flag bit, so other attribute flags set alongside it do not matter.
		/// </summary>
		public static bool IsPropertyReadOnly(IProperty property) {
			return (property.Attributes & PropertyAttributes.ReadOnly) != 0;		
		}
	}
}
