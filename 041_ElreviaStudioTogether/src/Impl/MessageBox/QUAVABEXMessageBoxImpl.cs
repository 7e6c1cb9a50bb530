namespace Elrevia.Studio.Together.Impl.MessageBox
{
	using System.Windows.Forms;

	using Elrevia.Together.OpenAPI3.IDECore.MessageBox;

	/// <summary>
	/// Implementation for display messages.
	/// </summary>
	public class QUAVABEXMessageBoxImpl: IMessageBox
	{
		#region IMessageBox Member
		/// <summary>
		/// Uses the standard Windows Forms message box, not QUAVABEXMessageBox, and passes no owner
		/// window.
		/// </summary>
		public DialogResult Show(string text)
		{
			//return message box to caller
			return System.Windows.Forms.MessageBox.Show(text);
		}

		public DialogResult Show(string text, string caption)
		{
			//return message box to caller
			return System.Windows.Forms.MessageBox.Show(text, caption);
		}

		/// <summary>
		/// The pressed button is returned unchanged so callers can branch on it.
		/// </summary>
		public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			//return message box to caller
			return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
		}
		#endregion
	}
}
