/*
 * Supplies an editor for writable properties whose Editor is an IExternalPropertyEditor. The
 * editor is wrapped so that object-inspector refresh is suspended while the external edit runs.
 * Read-only properties are declined, which lets the factory try later customizers.
 */
namespace Elrevia.Studio.Together.Property.Cusomizer.Editor {

  using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	
	using Elrevia.Together.OpenAPI3.Inspector;
	using Elrevia.Together.InternalAPI.Inspector;
	
	using Elrevia.Together.OpenAPI3.Inspector.Utils;
	
	internal class ExternalEditorCustomizer : IEditorCustomizer {
		private static IEditorCustomizer instance = null;

		private ExternalEditorCustomizer() {}

		public static IEditorCustomizer Instance {
			get {
				if (instance == null) {
					instance = new ExternalEditorCustomizer();
				}

				return instance;
			}
		}

		public bool GetEditor(IProperty property, out UITypeEditor editor) {
			if (PropertyUtil.IsPropertyExternalyEditable(property) && !PropertyUtil.IsPropertyReadOnly(property) ) {
				// The cast cannot fail here, because IsPropertyExternalyEditable has just checked
				// the Editor's type.
				editor = new UITypeEditorSkipOIUpdate(((IExternalPropertyEditor)property.Editor));
				return true;
			} 
			
			editor = null;
			return false;
		}
	}
		
	internal class UITypeEditorSkipOIUpdate : UITypeEditorAdapter {
		public UITypeEditorSkipOIUpdate(IExternalPropertyEditor editor) : base(editor) {
			
		}

        /// <summary>
        /// Refresh is off only for the duration of the base edit. The finally block turns it back
        /// on even when the edit throws.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{	
			try {
				IPropertyManagerEx pm = PropertyManagerAccess.PropertyManager as IPropertyManagerEx;
				if (pm != null) {
					pm.IsRefreshEnabled = false;
				}
				return base.EditValue(context, provider, value);
			} finally {
			IPropertyManagerEx pm = PropertyManagerAccess.PropertyManager as IPropertyManagerEx;
				if (pm != null) {
					pm.IsRefreshEnabled = true;
				}
			}
		}
	}
}
