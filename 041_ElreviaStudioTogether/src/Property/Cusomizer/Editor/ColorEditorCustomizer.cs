/*
 * A lazily created singleton that claims color properties but hands back a null editor. Returning
 * true ends the factory's search, so the grid falls back to its base editor for Color.
 */
using System.Drawing.Design;

using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Studio.Together.Property.Cusomizer.Editor {
	internal class ColorEditorCustomizer : IEditorCustomizer {
		private static IEditorCustomizer instance = null;

		private ColorEditorCustomizer() {}

		public static IEditorCustomizer Instance {
			get {
				if (instance == null) {
					instance = new ColorEditorCustomizer();
				}

				return instance;
			}
		}

		#region IEditorCustomizer Members

		public bool GetEditor(IProperty property, out UITypeEditor editor) {
			editor = null;
			return PropertyUtil.IsPropertyColor(property);
		}

		#endregion
	}
}
