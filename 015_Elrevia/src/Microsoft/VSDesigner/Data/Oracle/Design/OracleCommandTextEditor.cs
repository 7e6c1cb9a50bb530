/*
 * Declares a UITypeEditor for Oracle command text whose two overrides forward to UITypeEditor. The
 * base defaults return the value unchanged and report no edit style, so the grid shows no editor
 * button.
 */
namespace Microsoft.VSDesigner.Data.Oracle.Design { 
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    // OracleCommandTextEditor only exists for back compat
	// and acts as a no-op.
	//
    public class OracleCommandTextEditor: UITypeEditor {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            return base.EditValue (context, provider, value);
        }

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return base.GetEditStyle (context);
		}
    }
}
