/*
 * Modal editor that opens a dialog on a UniqueConstraint. It returns the dialog's constraint only
 * when EditConstraint reports success, and otherwise returns the original value.
 */
namespace Microsoft.VSDesigner.Data.Design
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;
	using Elrevia.Studio.TypeMappings;
	using Elrevia.Studio.Vcl;

	public class UniqueConstraintEditor: UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			UniqueConstraint aUniqueConstraint = value as UniqueConstraint;
			if (provider != null && aUniqueConstraint != null)
			{
				// The editor service is passed to the dialog as the provider returns it, whether
				// found or null.
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				UniqueConstraintDialog aDialog =
					new UniqueConstraintDialog(provider, edSvc);
				if (aDialog != null && aDialog.EditConstraint(aUniqueConstraint))
					value = aDialog.Constraint;
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}		
	}
}
