/*
 * A small fixed-layout form with a user name box, prefilled from the constructor, and a masked
 * password box. OK and Cancel set the dialog result, and Enter and Esc trigger them.
 */
using System;
using System.Windows.Forms;

namespace ZaldeTix.Common
{
	/// <summary>Asks for the user name and password a connection logs in with.</summary>
	public class BdpLoginDialog : Form
	{
		private TextBox m_User = new TextBox();
		private TextBox m_Password = new TextBox();

		public BdpLoginDialog(string userName)
		{
			Text = "Login";
			Width = 280;
			Height = 160;
			m_User.Text = userName;
			m_User.SetBounds(10, 10, 250, 20);
			m_Password.PasswordChar = '*';
			m_Password.SetBounds(10, 40, 250, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(100, 80, 75, 25);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(185, 80, 75, 25);
			Controls.AddRange(new Control[] {m_User, m_Password, ok, cancel});
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// Returns whatever the boxes hold, even after Cancel, so the caller checks the dialog
		/// result first.
		/// </summary>
		public void GetLoginInfo(ref string userName, ref string password)
		{
			userName = m_User.Text;
			password = m_Password.Text;
		}
	}
}
