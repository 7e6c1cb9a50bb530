using System;
using System.Windows.Forms;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// Shows an error: the message given, then the exception's message and its details. The
	/// exception may be null when the error is given only as a string.
	/// </summary>
	public class ExceptionForm : Form
	{
		public ExceptionForm(Exception exception, string message)
		{
			Text = GlobalResources.GetString("strError");
			TextBox details = new TextBox();
			details.Multiline = true;
			details.ReadOnly = true;
			details.ScrollBars = ScrollBars.Both;
			details.Dock = DockStyle.Fill;
			details.Text = message;
			if (exception != null)
				details.Text += Environment.NewLine + exception.Message + Environment.NewLine + exception.ToString();
			Button ok = new Button();
			ok.Text = GlobalResources.GetString("strOK");
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Controls.Add(details);
			Controls.Add(ok);
			AcceptButton = ok;
		}
	}
}
