/*
 * Dialog that edits an adapter's select command text. Preview runs the typed text through a
 * separate adapter on the same connection and shows the first resulting table. OK writes the text
 * back to the select command.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZaldeTix.Provider;

namespace ZaldeTix.Design
{
	/// <summary>
	/// Configures a data adapter: its select text, and a preview of the rows it fills.
	/// </summary>
	public class BdpDataAdapterEditor : Form
	{
		private IServiceProvider m_ServiceProvider;
		private BdpDataAdapter m_Adapter;
		private TextBox m_SelectText = new TextBox();
		private DataGrid m_Preview = new DataGrid();

		public BdpDataAdapterEditor(IServiceProvider serviceProvider, BdpDataAdapter adapter)
		{
			m_ServiceProvider = serviceProvider;
			m_Adapter = adapter;
			Text = "BdpDataAdapter";
			Width = 480;
			Height = 360;
			m_SelectText.Multiline = true;
			m_SelectText.SetBounds(10, 10, 450, 60);
			// Without a select command the text box starts empty.
			if (adapter.SelectCommand != null)
				m_SelectText.Text = adapter.SelectCommand.CommandText;
			m_Preview.SetBounds(10, 110, 450, 170);
			Button preview = new Button();
			preview.Text = "Preview";
			preview.SetBounds(10, 78, 75, 25);
			preview.Click += new EventHandler(PreviewClick);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(300, 290, 75, 25);
			ok.Click += new EventHandler(OkClick);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(385, 290, 75, 25);
			Controls.AddRange(new Control[] {m_SelectText, m_Preview, preview, ok, cancel});
			CancelButton = cancel;
		}

		private void PreviewClick(object sender, EventArgs e)
		{
			try
			{
				DataSet ds = new DataSet();
				// A separate adapter is used so that a preview never changes the edited adapter.
				// If there is no select command, the connection lookup throws inside the try, and
				// the error is shown like any other.
				BdpDataAdapter adapter = new BdpDataAdapter();
				adapter.SelectCommand = new BdpCommand(m_SelectText.Text, m_Adapter.SelectCommand.Connection);
				adapter.Fill(ds);
				// A query that returns no table clears the grid.
				m_Preview.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
			}
			catch (Exception ex)
			{
				DU.ShowError(m_ServiceProvider, ex.Message);
			}
		}

		private void OkClick(object sender, EventArgs e)
		{
			// Without a select command, the typed text is discarded on OK.
			if (m_Adapter.SelectCommand != null)
				DU.SetPropertyValue(m_Adapter.SelectCommand, "CommandText", m_SelectText.Text);
			DialogResult = DialogResult.OK;
		}
	}
}
