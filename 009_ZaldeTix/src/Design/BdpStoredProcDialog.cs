/*
 * Fills a list with the procedures of the command's connection when that connection is open, and
 * preselects the current command text. On OK it passes the chosen name to DU.SetPropertyValue for
 * the command's CommandText.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZaldeTix.Provider;
using ZaldeTix.Schema;

namespace ZaldeTix.Design
{
	/// <summary>
	/// Picks the stored procedure a command calls from the procedures its connection lists; OK
	/// makes it the command text.
	/// </summary>
	public class BdpStoredProcDialog : Form
	{
		private IServiceProvider m_ServiceProvider;
		private BdpCommand m_Command;
		private ListBox m_Procedures = new ListBox();

		public BdpStoredProcDialog(IServiceProvider serviceProvider, BdpCommand command)
		{
			m_ServiceProvider = serviceProvider;
			m_Command = command;
			Text = "Stored Procedures";
			Width = 320;
			Height = 320;
			m_Procedures.SetBounds(10, 10, 290, 220);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(140, 240, 75, 25);
			ok.Click += new EventHandler(OkClick);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			// Cancel closes the dialog through its DialogResult alone, so OkClick never runs and
			// the command is left untouched.
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(225, 240, 75, 25);
			Controls.AddRange(new Control[] {m_Procedures, ok, cancel});
			AcceptButton = ok;
			CancelButton = cancel;
			try
			{
				if (command.Connection != null && command.Connection.State == ConnectionState.Open)
					foreach (DataRow row in command.Connection.GetMetaData().GetProcedures("", ProcedureType.AllProcedures).Rows)
						m_Procedures.Items.Add(row["ProcName"].ToString());
				// When the current text is not one of the listed procedures, no item is selected.
				m_Procedures.SelectedItem = command.CommandText;
			}
			catch (Exception ex)
			{
				DU.ShowError(serviceProvider, ex.Message);
			}
		}

		private void OkClick(object sender, EventArgs e)
		{
			// With nothing selected, the dialog still returns OK but leaves CommandText as it was.
			if (m_Procedures.SelectedItem != null)
				DU.SetPropertyValue(m_Command, "CommandText", m_Procedures.SelectedItem.ToString());
			DialogResult = DialogResult.OK;
		}
	}
}
