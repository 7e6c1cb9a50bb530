using System.Collections;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties {
	/// <summary>
	/// Static editor that maps stored values to display labels and back. The maps are filled on
	/// first access to Converter.
	/// </summary>
	internal abstract class SimpleEditor : PropertyEditor {
		private Hashtable _internalToString = new Hashtable();
		private Hashtable _strToInternal = new Hashtable();
		private string[] stringValues;
		private IPropertyValueConverter _converter;

		protected abstract string[,] GetData();
		//returns a two-dimensional array that contains the values
		//described by this editor. In the first column of the array
		//there is the value that will be used by the generator.
		//the second column specifies the value name, either as a
		//key/value pair from the current resource provider, or just
		//a value. The method GetResourceProvider is used to build the array
		// and read the values from the current resource provider

		protected abstract IResProvider GetResourceProvider();
		//the resource provider that will be used to load the resources described
		//by this editor

		public SimpleEditor(string id)
			: base(id, PropertyEditorType.Simple) {
		}

		private void Initialize(string[,] values, IResProvider resPr) {
			// Keys are replaced by their resolved labels before the lookup tables are built.
			string[,] valueExt = new string[values.GetLength(0), 2];
			for (int i = 0; i < values.GetLength(0); i++) {
				valueExt[i, 0] = values[i, 0];
				valueExt[i, 1] = resPr.GetString(values[i, 1]);
			}

			Initialize(valueExt);
		}

		private void Initialize(string[,] values) {
			if (values != null) {
				stringValues = new string[values.GetLength(0)];
				for (int i = 0; i < values.GetLength(0); i++) {
					string real = values[i, 0];
					string dis = values[i, 1];
					// A null label falls back to the stored value.
					if (dis == null) {
						dis = real;
					}

					// _strToInternal maps stored value to label and _internalToString maps label
					// to stored value. With duplicate values or labels the later row wins.
					_strToInternal[real] = dis;
					_internalToString[dis] = real;
					stringValues[i] = dis;
				}
			}
		}

		#region SimpleConverter
		private class SimpleConverter : IPropertyValueConverter {
			private SimpleEditor _editor;
			public SimpleConverter(SimpleEditor editor) {
				_editor = editor;
			}
			#region IPropertyValueConverter Members
			public string ConvertFromDisplayValue(string displayValue) {
				string re = null;
				if (displayValue != null)
					re = _editor._internalToString[displayValue] as string;

				// Input not found in the tables passes through unchanged in both directions.
				return re == null ? displayValue : re;
			}

			public string ConvertToDisplayValue(string val) {
				string re = null;
				if (val != null)
					re = _editor._strToInternal[val] as string;

				return re == null ? val : re;
			}
			#endregion
		}
		#endregion

		#region PropertyEditor Overrides
		public override IPropertyValueConverter Converter {
			get {
				// Building the converter and filling the tables happen together, so GetData and
				// GetResourceProvider run only once.
				if (_converter == null) {
					_converter = new SimpleConverter(this);
					Initialize(GetData(), GetResourceProvider());
				}

				return _converter;
			}
		}
		#endregion
	}
}
