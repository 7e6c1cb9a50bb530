/*
 * Declares a UITypeEditor for SQL command text whose overrides only call UITypeEditor. Values are
 * returned unchanged and no edit style is reported, so the grid offers no editor.
 */
namespace Microsoft.VSDesigner.Data.SQL.Design {
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class SqlCommandTextEditor: UITypeEditor {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            return base.EditValue (context, provider, value);
        }

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return base.GetEditStyle (context);
		}
    }
}
