/*
 * A lazily created singleton holding ordered lists of editor and converter customizers. GetEditor
 * and GetTypeConverter ask each customizer in list order and return the first result it claims, or
 * null if none claims the property.
 */
namespace Elrevia.Studio.Together.Property.Cusomizer {
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.Collections;
	using System.ComponentModel;
	
	using Elrevia.Together.OpenAPI3.Inspector;
	
	using Elrevia.Studio.Together.Property.Adapter;
	using Elrevia.Studio.Together.Property.Converter;
	using Elrevia.Studio.Together.Property.Cusomizer.Converter;
	using Elrevia.Studio.Together.Property.Cusomizer.Editor;

	public sealed class PropertyCustomizerFactory {

		private static PropertyCustomizerFactory instance = null;
		private IList editorCustomizerList = new ArrayList();
		private IList converterCustomizerList = new ArrayList();

		private PropertyCustomizerFactory() {	
			// The add order matters.
			this.AddEditorCustomizer(ExternalEditorCustomizer.Instance);
			this.AddEditorCustomizer(ColorEditorCustomizer.Instance);					
			
			this.AddTypeConverterCustomizer(new ColorTypeConverterCustomizer());			
			this.AddTypeConverterCustomizer(new DropDownTypeConverterCustomizer());
			this.AddTypeConverterCustomizer(new ExpandableTypeConverterCustomizer());
		}

		public static PropertyCustomizerFactory Instance {
			get {
				if (instance == null) {
					instance = new PropertyCustomizerFactory();
				}

				return instance;
			}
		}

		public UITypeEditor GetEditor(IProperty property) {
			foreach (IEditorCustomizer customizer in this.editorCustomizerList) {
				UITypeEditor ret;
				// A customizer that returns true ends the search even when its out value is null.
				if (customizer.GetEditor(property, out ret)) {
					return ret;
				}			
			}
			
			return null;
		}

		public TypeConverter GetTypeConverter(IProperty property) {
			foreach (ITypeConverterCustomizer customizer in this.converterCustomizerList) {
				TypeConverter ret;
				if (customizer.GetTypeConverter(property, out ret)) {
					return ret;
				}			
			}			
			
			return null;
		}

		public void AddEditorCustomizer(IEditorCustomizer customizer) {
			this.editorCustomizerList.Insert(0, customizer);
		}

		public void AddTypeConverterCustomizer(ITypeConverterCustomizer customizer) {
			this.converterCustomizerList.Insert(0, customizer);
		}
	}
}
