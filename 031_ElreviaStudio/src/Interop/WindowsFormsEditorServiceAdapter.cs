/*
 * Implements IWindowsFormsEditorService for UITypeEditors. Drop-down show and close requests are
 * forwarded to the IInteropPropertyHost, with the control wrapped in an InteropWindow. Dialogs are
 * shown through IUIService, taken from the designer host or, when there is none, from ElreviaIDE.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	internal class WindowsFormsEditorServiceAdapter : IWindowsFormsEditorService, IDisposable
	{
		private IInteropPropertyHost propertyHost;
		private ITypeDescriptorContext context;
		private IDesignerHost _designerHost;

		public WindowsFormsEditorServiceAdapter(IDesignerHost aDesignerHost, ITypeDescriptorContext aContext, IInteropPropertyHost aPropertyHost)
		{
			this._designerHost = aDesignerHost;
			this.context = aContext;
			this.propertyHost = aPropertyHost;
		}

		public void Dispose()
		{
			this._designerHost = null;
			this.context = null;
			this.propertyHost = null;
		}

		// IWindowsFormsEditorService
		public void CloseDropDown()
		{
			this.propertyHost.CloseDropDown();
		}

		public void DropDownControl(Control control)
		{
			this.propertyHost.DropDownControl(new InteropWindow(control, true));
		}

		/// <summary>
		/// Without an IUIService the dialog is not shown, and Cancel is returned so that the editor
		/// treats it as dismissed.
		/// </summary>
		public DialogResult ShowDialog(Form dialog)
		{
			DialogResult dr;
			IUIService svc = null;
			if(this._designerHost != null)
				svc = (IUIService)this._designerHost.GetService(typeof(IUIService));
			else
				svc = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
			if(svc != null)
			{
				dr = svc.ShowDialog(dialog);
			}
			else
			{
				dr = DialogResult.Cancel;
			}
			return dr;
		}
	}
}
