using System;
using System.Windows.Forms;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// A small window that tells what a long operation is doing while it runs.
	/// </summary>
	public class StatusForm : Form
	{
		private static StatusForm defaultForm;
		public Label labelMessage = new Label();

		public StatusForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			labelMessage.Dock = DockStyle.Fill;
			Controls.Add(labelMessage);
		}

		public static StatusForm DefaultForm
		{
			get
			{
				if (defaultForm == null || defaultForm.IsDisposed)
					defaultForm = new StatusForm();
				return defaultForm;
			}
		}

		/// <summary>
		/// Shows the form, runs the operation, and hides the form again, also when the
		/// operation throws.
		/// </summary>
		public void ShowForm(MethodInvoker operation, IWin32Window owner)
		{
			Show(owner);
			try
			{
				operation();
			}
			finally
			{
				Hide();
			}
		}
	}
}
