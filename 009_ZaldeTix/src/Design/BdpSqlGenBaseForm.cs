/*
 * Lays out a two-pane dialog that lists the tables and views of a command's open connection and
 * loads a table's columns when one is picked. It passes the Generate, Refresh and OK clicks to
 * virtual methods that derived dialogs override. The second constructor stores the service
 * provider and connection, then fills the table list. Picking a table fills the column list, and
 * SelectedColumns reads the checked entries back. Metadata and preview failures go to DU.ShowError
 * with their message instead of escaping the event handlers. OK runs ApplyConfiguration before the
 * dialog closes with an OK result.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Schema;

namespace ZaldeTix.Design
{
	/// <summary>
	/// The base of the SQL generating dialogs: a connection, its tables and a table's columns on
	/// the left; what the dialog generates on the right, and a preview of the rows. A derived
	/// dialog writes the SQL (GenerateSql) and applies it (ApplyConfiguration).
	/// </summary>
	public class BdpSqlGenBaseForm : Form
	{
		/// <summary>
		/// Statement verbs are kept protected so derived dialogs build their SQL from the same
		/// keywords.
		/// </summary>
		protected const string sqlSelect = "SELECT";
		protected const string sqlInsert = "INSERT";
		protected const string sqlUpdate = "UPDATE";
		protected const string sqlDelete = "DELETE";

		protected Button okButton = new Button();
		protected Panel LeftPanel = new Panel();
		protected Panel RightPanel = new Panel();
		protected DataGrid previewGrid = new DataGrid();
		protected ComboBox connectionComboBox = new ComboBox();
		protected Button generateSqlButton = new Button();
		protected Label connectionLabel = new Label();
		protected CheckBox optimizeCheckBox = new CheckBox();
		protected Panel columnPanel = new Panel();
		protected Panel tablePanel = new Panel();
		protected Panel bottomPanel = new Panel();
		protected Splitter tableColumnSplitter = new Splitter();
		protected Label columnListLabel = new Label();
		protected CheckedListBox columnListBox = new CheckedListBox();
		protected Label tableListLabel = new Label();
		protected ListBox tableListBox = new ListBox();
		protected Button refreshButton = new Button();
		protected TabControl tabControl = new TabControl();
		protected TabPage commandsTab = new TabPage();
		protected TabPage previewTab = new TabPage();
		protected TextBox rowCountTextbox = new TextBox();
		protected Label rowCountLabel = new Label();
		protected CheckBox limitRowsCheckbox = new CheckBox();

		/// <summary>
		/// Set only by the second constructor. With the parameterless one, the connection stays
		/// null and the table list stays empty.
		/// </summary>
		private IServiceProvider m_ServiceProvider;
		private BdpConnection m_Connection;
		private int m_HelpContext;

		public BdpSqlGenBaseForm()
		{
			// WinForms docks the last control of a collection first. With the Form's order below,
			// bottomPanel takes the full bottom strip, LeftPanel then takes the left of what
			// remains, and RightPanel fills the rest. Inside LeftPanel, tablePanel docks at the
			// top before columnPanel fills the space left beside the splitter.
			LeftPanel.Dock = DockStyle.Left;
			RightPanel.Dock = DockStyle.Fill;
			bottomPanel.Dock = DockStyle.Bottom;
			tablePanel.Dock = DockStyle.Top;
			columnPanel.Dock = DockStyle.Fill;
			tablePanel.Controls.AddRange(new Control[] {tableListBox, tableListLabel});
			columnPanel.Controls.AddRange(new Control[] {columnListBox, columnListLabel});
			LeftPanel.Controls.AddRange(new Control[] {columnPanel, tableColumnSplitter, tablePanel});
			RightPanel.Controls.AddRange(new Control[] {connectionComboBox, generateSqlButton, connectionLabel, optimizeCheckBox});
			previewTab.Controls.AddRange(new Control[] {previewGrid, rowCountTextbox, rowCountLabel, limitRowsCheckbox, refreshButton});
			tabControl.Controls.Add(commandsTab);
			tabControl.Controls.Add(previewTab);
			bottomPanel.Controls.Add(okButton);
			Controls.AddRange(new Control[] {RightPanel, LeftPanel, bottomPanel});
			// Handlers are wired here, so both constructors get them. The table list is still
			// empty at this point, so no selection event fires yet.
			okButton.Click += new EventHandler(OkClick);
			generateSqlButton.Click += new EventHandler(GenerateClick);
			refreshButton.Click += new EventHandler(RefreshClick);
			tableListBox.SelectedIndexChanged += new EventHandler(TableSelected);
			// Pressing Enter also triggers OkClick, so ApplyConfiguration runs for it just as for
			// a click.
			AcceptButton = okButton;
		}

		/// <summary>
		/// Chains to the parameterless constructor first so the list boxes exist before FillTables
		/// adds to them. A null command leaves the connection null and the combo box empty, and
		/// FillTables' guard then leaves the table list empty.
		/// </summary>
		public BdpSqlGenBaseForm(IServiceProvider serviceProvider, BdpCommand command) : this()
		{
			m_ServiceProvider = serviceProvider;
			m_Connection = command == null ? null : command.Connection;
			if (m_Connection != null)
				connectionComboBox.Items.Add(m_Connection.ConnectionString);
			FillTables();
		}

		protected IServiceProvider ServiceProvider
		{
			get { return m_ServiceProvider; }
		}

		/// <summary>The help context the dialog's help button shows.</summary>
		protected int CurrentHelpContext
		{
			get { return m_HelpContext; }
			set { m_HelpContext = value; }
		}

		protected BdpConnection Connection
		{
			get { return m_Connection; }
		}

		protected string SelectedTableName
		{
			// Returns an empty string, not null, when no table is picked.
			get { return tableListBox.SelectedItem == null ? "" : tableListBox.SelectedItem.ToString(); }
		}

		/// <summary>The checked columns of the selected table.</summary>
		protected ArrayList SelectedColumns
		{
			get
			{
				// Builds a new list on every read, holding the checked names in list order.
				// Changing it does not touch the check boxes.
				ArrayList columns = new ArrayList();
				foreach (object column in columnListBox.CheckedItems)
					columns.Add(column.ToString());
				return columns;
			}
		}

		protected virtual void GenerateSql() {}

		protected virtual void ApplyConfiguration() {}

		/// <summary>Shows the rows the command returns.</summary>
		protected virtual void PreviewData(BdpCommand previewCommand)
		{
			// Fills a fresh DataSet each time and binds only its first table. When the command
			// returns no result set, the grid's source is set to null, which clears it.
			BdpDataAdapter adapter = new BdpDataAdapter();
			adapter.SelectCommand = previewCommand;
			DataSet ds = new DataSet();
			adapter.Fill(ds);
			previewGrid.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
		}

		/// <summary>Copies each parameter of one collection into the other.</summary>
		protected void CloneParameters(BdpParameterCollection source, BdpParameterCollection target)
		{
			// The target is not cleared first, so parameters already in it stay and the clones are
			// appended after them in source order.
			foreach (BdpParameter p in source)
				target.Add(p.Clone());
		}

		private void FillTables()
		{
			// The connection is not opened here; a closed or missing connection simply gives an
			// empty table list.
			if (m_Connection == null || m_Connection.State != ConnectionState.Open)
				return;
			try
			{
				// Tables and views are both requested, so SelectedTableName can be a view name.
				foreach (DataRow row in m_Connection.GetMetaData().GetTables("", TableType.Table | TableType.View).Rows)
					tableListBox.Items.Add(row["TableName"].ToString());
			}
			catch (Exception ex)
			{
				DU.ShowError(m_ServiceProvider, ex.Message);
			}
		}

		private void TableSelected(object sender, EventArgs e)
		{
			// The list is cleared before the lookup, so a failing lookup leaves it empty rather
			// than showing the previous table's columns.
			columnListBox.Items.Clear();
			try
			{
				// Each column is added checked, so SelectedColumns returns every column until the
				// user unchecks some.
				foreach (DataRow row in m_Connection.GetMetaData().GetColumns(SelectedTableName, "", ColumnType.None).Rows)
					columnListBox.Items.Add(row["ColumnName"].ToString(), true);
			}
			catch (Exception ex)
			{
				DU.ShowError(m_ServiceProvider, ex.Message);
			}
		}

		private void GenerateClick(object sender, EventArgs e)
		{
			GenerateSql();
		}

		private void RefreshClick(object sender, EventArgs e)
		{
			try
			{
				PreviewData(new BdpCommand("", m_Connection));
			}
			catch (Exception ex)
			{
				DU.ShowError(m_ServiceProvider, ex.Message);
			}
		}

		private void OkClick(object sender, EventArgs e)
		{
			// ApplyConfiguration runs before the result is set. If it throws, DialogResult stays
			// unset and the dialog remains open.
			ApplyConfiguration();
			DialogResult = DialogResult.OK;
		}
	}
}
