/*
 * Dialog that sets the connection string and options of a BDP connection. A drop-down of named
 * connections fills both text boxes when one is picked. OK writes the text back to the connection
 * and records which named entry, if any, now matches it.
 */
using System;
using System.Windows.Forms;
using ZaldeTix.Provider;

namespace ZaldeTix.Design
{
	/// <summary>
	/// Edits a BDP connection: pick one of the named connections, or type its connection string
	/// and options. OK writes them to the connection.
	/// </summary>
	public class BdpConnectionEditor : Form
	{
		private IServiceProvider m_ServiceProvider;
		private BdpConnection m_Connection;
		private ComboBox m_Connections = new ComboBox();
		private TextBox m_ConnectionString = new TextBox();
		private TextBox m_ConnectionOptions = new TextBox();
		private int m_SelectedConnectionIndex = -1;

		public BdpConnectionEditor(IServiceProvider serviceProvider, BdpConnection connection)
		{
			m_ServiceProvider = serviceProvider;
			m_Connection = connection;
			Text = "BdpConnection";
			Width = 480;
			Height = 200;
			m_Connections.DropDownStyle = ComboBoxStyle.DropDownList;
			m_Connections.DisplayMember = "name";
			m_Connections.Items.AddRange(BdpConnectionManager.ConnectionStrings.ToArray());
			// The initial selection is made before the handler is attached, so the text boxes keep
			// the connection's current values.
			m_Connections.SelectedIndex = BdpConnectionManager.IndexOfConnectionProps(connection);
			m_Connections.SelectedIndexChanged += new EventHandler(ConnectionSelected);
			m_ConnectionString.Text = connection.ConnectionString;
			m_ConnectionOptions.Text = connection.ConnectionOptions;
			m_Connections.SetBounds(10, 10, 450, 20);
			m_ConnectionString.SetBounds(10, 40, 450, 20);
			m_ConnectionOptions.SetBounds(10, 70, 450, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(300, 110, 75, 25);
			// The OK button has no DialogResult of its own, so the form closes only after OkClick
			// sets one.
			ok.Click += new EventHandler(OkClick);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			// Cancel closes the dialog without running OkClick, leaving the connection unchanged.
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(385, 110, 75, 25);
			Controls.AddRange(new Control[] {m_Connections, m_ConnectionString, m_ConnectionOptions, ok, cancel});
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>The named connection chosen, -1 where the string was typed.</summary>
		public int SelectedConnectionIndex
		{
			get { return m_SelectedConnectionIndex; }
		}

		private void ConnectionSelected(object sender, EventArgs e)
		{
			// Items are the ConnectionStrings entries, shown through their "name" member.
			BdpConnectionManager.ConnectionEntry entry = (BdpConnectionManager.ConnectionEntry)m_Connections.SelectedItem;
			if (entry != null)
			{
				m_ConnectionString.Text = entry.ConnectionString;
				m_ConnectionOptions.Text = entry.ConnectionOptions;
			}
		}

		private void OkClick(object sender, EventArgs e)
		{
			try
			{
				m_Connection.ConnectionString = m_ConnectionString.Text;
				m_Connection.ConnectionOptions = m_ConnectionOptions.Text;
				// The index is recomputed from the values now stored in the connection, so typing
				// text that equals a named entry also selects it.
				m_SelectedConnectionIndex = BdpConnectionManager.IndexOfConnectionProps(m_Connection);
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// DialogResult stays unset on error, so the dialog remains open for correction.
				DU.ShowError(m_ServiceProvider, ex.Message);
			}
		}
	}
}
