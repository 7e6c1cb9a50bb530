/*
 * Describes one entry of a property sheet: its name, type, current and default value, display
 * text, category, read-only flag, and the UITypeEditor and TypeConverter used to edit it.
 */
using System.Drawing.Design;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet {
	public interface IPropertySheetItem {
		string Name {
			get;
		}
		System.Type Type {
			get;
		}
		object Value {
			get;
			set;
		}
		string DisplayName {
			get;
			set;
		}
		string Category {
			get;
			set;
		}
		string Description {
			get;
			set;
		}
		bool IsReadOnly {
			get;
			set;
		}
		void ResetValue();
		bool IsValueChanged();
		object DefaultValue {
			get;
			set;
		}
		UITypeEditor Editor {
			get;
			set;
		}
		System.ComponentModel.TypeConverter Converter {
			get;
			set;
		}
	}
}
