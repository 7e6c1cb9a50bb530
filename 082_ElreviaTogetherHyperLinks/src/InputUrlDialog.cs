using System;
using System.Windows.Forms;

namespace Elrevia.Together.HyperLinks
{
	/// <summary>
	/// Asks for an address (HyperLinksDlg's "URL" button): an edit box that starts with the
	/// default address, OK and Cancel.
	/// </summary>
	internal class InputUrlDialog : Form
	{
		private TextBox txtUrl;

		public InputUrlDialog(string defaultUrl)
		{
			txtUrl = new TextBox();
			txtUrl.Name = "txtUrl";
			txtUrl.Text = defaultUrl;
			txtUrl.SetBounds(8, 8, 376, 20);
			Button btnOK = new Button();
			btnOK.Name = "btnOK";
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(224, 36, 75, 23);
			Button btnCancel = new Button();
			btnCancel.Name = "btnCancel";
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(309, 36, 75, 23);
			Controls.AddRange(new Control[] { txtUrl, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(392, 67);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "URL";
		}

		/// <summary>The address typed.</summary>
		public string Url
		{
			get { return txtUrl.Text.Trim(); }
		}
	}
}
