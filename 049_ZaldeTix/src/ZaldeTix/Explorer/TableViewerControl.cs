/*
 * Shows a database table, or the result of SQL typed by the user, in a grid, and lets the user
 * edit rows and write them back. ShowTable sets the control up either as a plain table view or as
 * a SQL tab, and binds commands to a connection that is either the Bdp provider or a generic
 * ADO.NET one. IsBdpConnection picks between the two paths everywhere else. Select loads up to 100
 * rows into a fresh DataSet and binds it to the grid. ExecuteSQL sends queries to Select and other
 * statements to a non-query command, while Update, Save and the context menu write or discard
 * edits. The toolbar keeps a history of executed statements and controls a transaction that later
 * commands join.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using Elrevia.Studio.ToolsAPI;
using System.Drawing;
using ZaldeTix.Provider;
using System.Reflection;

namespace ZaldeTix.Explorer
{
	/// <summary>
	/// Summary description for TableViewerControl.
	/// </summary>
	[Guid("63949FAE-E242-3545-9D9B-40D7972CDE56")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[ToolboxItem(false)]
	public class TableViewerControl : UserControl, IDataExplorerEditActions
	{
		#region Designer fields
		/// <summary>
		/// Bdp-side adapter; its DataSet property is the set that AutoUpdate, RefreshCurrentRow and
		/// cancel work on, so Select reassigns it after each fill.
		/// </summary>
		private ZaldeTix.Provider.BdpDataAdapter bdpDataAdapter1 = new ZaldeTix.Provider.BdpDataAdapter();
		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Bdp command for queries; Select resets its text and type on each call.
		/// </summary>
		private ZaldeTix.Provider.BdpCommand selectCommand
		;
		/// <summary>
		/// Bdp command for non-query statements run from the SQL editor.
		/// </summary>
		private ZaldeTix.Provider.BdpCommand insertCommand
		;
		private ConnWrapper m_connWrapper;
		private string m_tableName = "";
		/// <summary>
		/// Open transactions, one per connection kind; ExecuteSQL and Select attach them to
		/// commands while they are non-null.
		/// </summary>
		private ZaldeTix.Provider.BdpTransaction bdpTransaction = null;
		private System.Data.Common.DbTransaction adoTransaction = null;
		/// <summary>
		/// ADO.NET commands created only in ShowTable; until selectCommand1 is set, IsBdpConnection
		/// reports true.
		/// </summary>
		private System.Data.Common.DbCommand selectCommand1;
		private System.Data.Common.DbCommand selectCommand2;
		private System.Data.Common.DbDataAdapter oleDbDataAdapter1;
		/// <summary>
		/// True between a begin click and the following commit or rollback; it drives the enabled
		/// state of toolbar buttons 4 and 5.
		/// </summary>
		private bool m_beginTransaction = false;
		/// <summary>
		/// Upper-case prefixes that ExecuteSQL compares against the trimmed, upper-cased SQL text
		/// to decide whether a statement returns rows.
		/// </summary>
		private string m_SelectStatment = "SELECT";
		private string m_ShowStatement = "SHOW";
		private string m_callStatement = "CALL";
		public System.Windows.Forms.TextBox txtSQL;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton PrevButton;
		private System.Windows.Forms.ToolBarButton NextButton;
		private System.Windows.Forms.ToolBarButton ExecuteButton;
		private System.Windows.Forms.ToolBarButton ClearAllButton;
		/// <summary>
		/// Distinct statements run so far; currQuery indexes into it and may equal Count, meaning
		/// past the last entry.
		/// </summary>
		private System.Collections.Specialized.StringCollection queryHistoryList = new System.Collections.Specialized.StringCollection();
		private int currQuery = 0;
		private System.Windows.Forms.ToolBarButton BeginTransaction;
		private System.Windows.Forms.ToolBarButton RollbackTransaction;
		/// <summary>
		/// True for a SQL tab; the edit actions only touch txtSQL when this is set.
		/// </summary>
		private bool m_isSqlTab = false;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.ContextMenuStrip cmGrid;
		private System.Windows.Forms.ToolStripMenuItem miUpdate;
		private System.Windows.Forms.ToolStripMenuItem miRollback;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// DataSet bound to the grid; Select replaces it on each call.
		/// </summary>
		private System.Data.DataSet m_data;
		public System.Windows.Forms.Panel panelMiddleUp;
		
		public TableViewerControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// With StandardTab off, the Tab key moves between grid cells instead of leaving the
			// grid.
			dataGridView1.StandardTab = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableViewerControl));
            this.txtSQL = new System.Windows.Forms.TextBox();
            this.selectCommand = new ZaldeTix.Provider.BdpCommand();
            this.insertCommand = new ZaldeTix.Provider.BdpCommand();
            this.cmGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.miRollback = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTop = new System.Windows.Forms.Panel();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.PrevButton = new System.Windows.Forms.ToolBarButton();
            this.NextButton = new System.Windows.Forms.ToolBarButton();
            this.ExecuteButton = new System.Windows.Forms.ToolBarButton();
            this.ClearAllButton = new System.Windows.Forms.ToolBarButton();
            this.BeginTransaction = new System.Windows.Forms.ToolBarButton();
            this.RollbackTransaction = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelMiddleUp = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmGrid.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSQL
            // 
            this.txtSQL.AcceptsReturn = true;
            resources.ApplyResources(this.txtSQL, "txtSQL");
            this.txtSQL.Name = "txtSQL";
            // 
            // selectCommand
            // 
            this.selectCommand.CommandOptions = null;
            this.selectCommand.CommandText = null;
            this.selectCommand.CommandType = System.Data.CommandType.Text;
            this.selectCommand.Connection = null;
            this.selectCommand.ParameterCount = ((short)(0));
            this.selectCommand.SchemaName = null;
            this.selectCommand.Transaction = null;
            this.selectCommand.UpdatedRowSource = System.Data.UpdateRowSource.None;
            // 
            // insertCommand
            // 
            this.insertCommand.CommandOptions = null;
            this.insertCommand.CommandText = null;
            this.insertCommand.CommandType = System.Data.CommandType.Text;
            this.insertCommand.Connection = null;
            this.insertCommand.ParameterCount = ((short)(0));
            this.insertCommand.SchemaName = null;
            this.insertCommand.Transaction = null;
            this.insertCommand.UpdatedRowSource = System.Data.UpdateRowSource.None;
            // 
            // cmGrid
            // 
            this.cmGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUpdate,
            this.miRollback});
            this.cmGrid.Name = "cmGrid";
            resources.ApplyResources(this.cmGrid, "cmGrid");
            // 
            // miUpdate
            // 
            this.miUpdate.Name = "miUpdate";
            resources.ApplyResources(this.miUpdate, "miUpdate");
            this.miUpdate.Click += new System.EventHandler(this.popup0_Click);
            // 
            // miRollback
            // 
            this.miRollback.Name = "miRollback";
            resources.ApplyResources(this.miRollback, "miRollback");
            this.miRollback.Click += new System.EventHandler(this.popup1_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.toolBar1);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.PrevButton,
            this.NextButton,
            this.ExecuteButton,
            this.ClearAllButton,
            this.BeginTransaction,
            this.RollbackTransaction});
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // PrevButton
            // 
            resources.ApplyResources(this.PrevButton, "PrevButton");
            this.PrevButton.Name = "PrevButton";
            // 
            // NextButton
            // 
            resources.ApplyResources(this.NextButton, "NextButton");
            this.NextButton.Name = "NextButton";
            // 
            // ExecuteButton
            // 
            resources.ApplyResources(this.ExecuteButton, "ExecuteButton");
            this.ExecuteButton.Name = "ExecuteButton";
            // 
            // ClearAllButton
            // 
            resources.ApplyResources(this.ClearAllButton, "ClearAllButton");
            this.ClearAllButton.Name = "ClearAllButton";
            // 
            // BeginTransaction
            // 
            resources.ApplyResources(this.BeginTransaction, "BeginTransaction");
            this.BeginTransaction.Name = "BeginTransaction";
            // 
            // RollbackTransaction
            // 
            resources.ApplyResources(this.RollbackTransaction, "RollbackTransaction");
            this.RollbackTransaction.Name = "RollbackTransaction";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            // 
            // panelMiddleUp
            // 
            resources.ApplyResources(this.panelMiddleUp, "panelMiddleUp");
            this.panelMiddleUp.Name = "panelMiddleUp";
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.cmGrid;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // TableViewerControl
            // 
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelMiddleUp);
            this.Controls.Add(this.txtSQL);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.dataGridView1);
            this.Name = "TableViewerControl";
            resources.ApplyResources(this, "$this");
            this.cmGrid.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
        #endregion
        #region Execute
		private void ExecuteSQL()
		{
			try
			{	
				string sSQL;
				// The upper-cased copy is used only for the prefix test; the original text is what
				// gets executed. For example, "  select * from t" trims and upper-cases to "SELECT
				// * FROM T", which matches.
				sSQL = txtSQL.Text.Trim().ToUpper();
				if (sSQL.StartsWith(m_SelectStatment)
					||
					sSQL.StartsWith(m_ShowStatement)
					|| 
					sSQL.StartsWith(m_callStatement)
					) 
				{
					Select(txtSQL.Text,CommandType.Text);
					// Results of SHOW or CALL are always read-only. A SELECT is read-only only
					// when the editor is visible on a non-Bdp connection, and adding rows follows
					// the same setting.
					if (!sSQL.StartsWith(m_SelectStatment)) 
					{
						this.dataGridView1.ReadOnly = true;
					}
					else
					{
						this.dataGridView1.ReadOnly = txtSQL.Visible&&!this.IsBdpConnection;

					}
					this.dataGridView1.AllowUserToAddRows = !this.dataGridView1.ReadOnly;
				}	
				else
				{
					if (this.IsBdpConnection) 
					{
						insertCommand.CommandText = txtSQL.Text;
						// Errors from this branch are rethrown to the outer handlers, which list
						// each provider error or prefix the message with the invalid-SQL text.
						if (bdpTransaction != null) insertCommand.Transaction = bdpTransaction;
						try
						{
							int rowAffected = insertCommand.ExecuteNonQuery();
							DEUtils.ShowMessage(rowAffected + " " + DataExplorerResources.GetString("Explorer.RowsAffected"));;
						}
						catch
						{
							throw;
						}
					}
					else
					{
						selectCommand2.CommandText = txtSQL.Text;
						if (adoTransaction != null) selectCommand2.Transaction = adoTransaction;
						// Stays -1 only if the execute throws, and in that case the method returns
						// before the count is shown.
						int nRowCount = -1;
						try
						{
							nRowCount = selectCommand2.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							DEUtils.ShowMessage(ex.Message);
							return;
						}
						DEUtils.ShowMessage(nRowCount+" "+DataExplorerResources.GetString("Explorer.RowsAffected"));
					}
				}
			}
			catch (BdpException ex)
			{
				for (int i=0;i<ex.Errors.Count;i++)
				{
					DEUtils.ShowMessage(ex.Errors[i].Message);
				}
			}
			catch (Exception ex2)
			{
				DEUtils.ShowMessage(DataExplorerResources.GetString("Explorer.InvalidSQL")+ex2.Message);
			}
		}
        #endregion
        #region 'Main' Events funcs
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e) 
		{
			// Enables Update and Cancel only while the Bdp adapter's DataSet holds unsaved
			// changes.
			bool hasChanges = bdpDataAdapter1 != null && bdpDataAdapter1.DataSet != null && bdpDataAdapter1.DataSet.HasChanges();
			miUpdate.Enabled = hasChanges;
			miRollback.Enabled = hasChanges;
		}
        private void dataGridView1_VisibleChanged(object sender, EventArgs e)
		{
			// Only acts when hosted on a tab page whose grid parent has a non-zero size. It then
			// detaches the grid and attaches it again to the same parent.
			if (this.Parent is TabPage) 
			{
				Control p = dataGridView1.Parent;
				Size s = p.Size;
				if (s.Height != 0 
					&& p.Size.Width != 0)
				{
					dataGridView1.Parent = null;
					dataGridView1.Parent = p;
				}
			}
		}
		private void DataGridView_ReconcileError(object sender, BdpUpdateErrorEventArgs e)
		{
			// Shows the provider's reconcile-error dialog modally for the failed update.
			ZaldeTix.Provider.ReconcileErrorForm f = new ZaldeTix.Provider.ReconcileErrorForm(e);
			f.ShowDialog();
		}
		private bool EndRowUpdate()
		{
			try
			{
				// Ending the edit and clearing the current cell push the pending row edit into the
				// bound table, so later HasChanges checks see it. A validation exception here
				// makes the method return false.
				dataGridView1.EndEdit();
				dataGridView1.CurrentCell = null;
			}
			catch 
			{
				return false;
			}
			return true;
		}
		private void popup0_Click(object sender, System.EventArgs e) // 'Update'
		{
			if (!this.EndRowUpdate()) return;
			Update(BdpUpdateMode.All);
		}
		/// <summary>
		/// Returns false only if the pending edit cannot be ended or the update fails. Having
		/// nothing to save, or a No answer, both return true.
		/// </summary>
		public bool Save() 
		{
			if (!EndRowUpdate()) return false;

			if (m_data != null) 
			{
				if (m_data.HasChanges()) 
				{
					DialogResult dr = MessageBox.Show(DataExplorerResources.GetString("TableDesign.SaveChangesYesNo"), DataExplorerResources.GetString("TableDesign.SaveChanges"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dr == DialogResult.Yes) 
					{
						if (!Update(BdpUpdateMode.All)) 
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// On the Bdp path, if AutoUpdate throws InvalidOperationException in a mode other than
		/// Key, the method retries once in Key mode. For example, All fails, Key is tried, and a
		/// second failure is shown with false returned. The InvalidOperationException catch must
		/// come before SystemException, which would otherwise catch it first.
		/// </summary>
		private bool Update(BdpUpdateMode mode)
		{
			if (this.IsBdpConnection)
			{
				try 
				{
					bdpDataAdapter1.AutoUpdate(m_tableName, mode);
					return true;
				}
				catch (InvalidOperationException ex) 
				{
                    if (mode != BdpUpdateMode.Key) return Update(BdpUpdateMode.Key);
                    DEUtils.ShowMessage(ex.Message);
				}
				catch (SystemException ex) 
				{
					DEUtils.ShowMessage(ex.Message);
					RefreshCurrentRow();
				} 
				catch (BdpException ex) 
				{
					for (int i=0; i<ex.Errors.Count; i++){
						DEUtils.ShowMessage(ex.Errors[i].Message);
					}
					RefreshCurrentRow();
				}
				return false;
			}
			else
			{
				try
				{
					// Relies on the command builder that ShowTable attaches to this adapter to
					// supply the write commands.
					oleDbDataAdapter1.Update(m_data);
					return true;
				}
				catch(Exception ex)
				{
					DEUtils.ShowMessage(ex.Message);
				}
				return false;
			}
		}
        private void RefreshCurrentRow() 
		{
			// Only when the table has row errors: it clears the rows and refetches from row 0, up
			// to 100 rows, into the same named table.
			if (bdpDataAdapter1.DataSet.Tables[m_tableName].HasErrors) 
			{
				// refresh to get the most recent data
				bdpDataAdapter1.DataSet.Tables[m_tableName].Rows.Clear();
				bdpDataAdapter1.Fill(bdpDataAdapter1.DataSet, 0, 100, m_tableName);
			}
		}
		/// <summary>
		/// Discards all unsaved edits in whichever DataSet the current connection path uses.
		/// </summary>
		private void popup1_Click(object sender, System.EventArgs e) // 'Cancel edits'
		{
			if (this.IsBdpConnection)
			{
				bdpDataAdapter1.DataSet.RejectChanges();
			}
			else
			{
				m_data.RejectChanges();
			}
		}
        /// <summary>
        /// Drops everything up to and including the first dot: "s.Orders" gives "Orders" and
        /// "a.b.c" gives "b.c". A leading dot (index 0) leaves the name unchanged apart from
        /// trimming.
        /// </summary>
        private string GetTableName(string name)
		{
			int iDot = name.IndexOf('.');
			string tname = name;
			if (iDot > 0) 
			{	
				tname = name.Substring(iDot+1,name.Length - iDot- 1);
			}
			return tname.Trim();
		}
		private void CheckConnection()
		{
			if (m_connWrapper.State != ConnectionState.Open) { m_connWrapper.Open(); }
		}
        private void Select(string str, CommandType cmdType)
		{
			// a valid select statement fills the data set
			m_data = new DataSet();
			dataGridView1.DataSource = null;
			try
			{
				if (this.IsBdpConnection) 
				{
					selectCommand.CommandType = cmdType;
					selectCommand.CommandText = str;
					bdpDataAdapter1.SelectCommand = selectCommand;

					// The Bdp table name comes from the provider's metadata helper, with any
					// schema prefix removed. AutoUpdate and RefreshCurrentRow later look the table
					// up by this name.
					string name = ZaldeTix.Schema.BdpMetaDataHelper.GetTableName(str,selectCommand.CommandType);
					m_tableName = this.GetTableName(name);

                    bdpDataAdapter1.Fill(m_data, 0, 100, m_tableName);
					bdpDataAdapter1.DataSet = m_data;
				}
				else
				{
					// A TableDirect request is turned into a text "select * from" query over the
					// given name; other types are passed through unchanged.
					if (cmdType != CommandType.TableDirect)
					{
						selectCommand1.CommandText = str;
						selectCommand1.CommandType = cmdType;
					}
					else
					{
						selectCommand1.CommandText = string.Format("select * from {0}",str);
						selectCommand1.CommandType = CommandType.Text;
					}
					if (adoTransaction != null) selectCommand1.Transaction = adoTransaction;
					oleDbDataAdapter1.SelectCommand = selectCommand1;
					// ADO.NET results always go into a table named "table".
					m_tableName = "table";
                    oleDbDataAdapter1.Fill(m_data, 0, 100, m_tableName);
				}
			
				dataGridView1.DataSource = m_data;
				dataGridView1.DataMember = m_tableName;
				dataGridView1.Visible = true;
				// The splitter between editor and grid is shown only when the SQL editor is.
				splitter2.Visible = txtSQL.Visible;
			}
			catch (Exception ex)
			{
				DEUtils.ShowErrorMessage(ex.Message);
				return;
			}
			finally 
			{
				selectCommand.Close();
			}
		}
		/// <summary>
		/// Must be called before the other methods, because it sets the connection that Select,
		/// Update and the transaction buttons use. With showSQL false, the grid fills the control
		/// and the table is loaded at once. With showSQL true, the editor and toolbar are shown and
		/// nothing is loaded.
		/// </summary>
		public void ShowTable(ConnWrapper connection, string schemaName, string tableName, string quotedName, bool showSQL) 
		{
			m_isSqlTab = showSQL;
			this.panelTop.Visible = showSQL;
			txtSQL.Visible = showSQL;
			splitter1.Visible = showSQL;
			splitter2.Visible = false;
			dataGridView1.Visible = !showSQL;
			if (!showSQL) 
			{
				dataGridView1.Dock = DockStyle.Fill;
			}
			m_connWrapper = connection;
			if (connection.IsBDP) 
			{
				selectCommand.Connection = m_connWrapper.BdpConnection;
				insertCommand.Connection = m_connWrapper.BdpConnection;
				this.CheckConnection();
				if (!showSQL) 
				{
					Select(quotedName,CommandType.TableDirect);
				}
				// On Bdp, the grid is read-only when the connection returns no resolver.
				this.dataGridView1.ReadOnly = connection.BdpConnection.GetResolver() == null;
			}
			else
			{
                this.CheckConnection();
                // Creating these commands switches IsBdpConnection to false, so they must exist
                // before Select runs below.
                this.selectCommand1 = m_connWrapper.AdoNetConnection.CreateCommand();
				selectCommand2 = m_connWrapper.AdoNetConnection.CreateCommand();

                oleDbDataAdapter1 = m_connWrapper.CreateDataAdapter();

                if (!showSQL)
				{
					Select(quotedName,CommandType.TableDirect);
					// Attaching a command builder to the adapter lets a later Update generate its
					// write commands.
					System.Data.Common.DbCommandBuilder b = m_connWrapper.CreateCommandBuilder();
                    b.ConflictOption = System.Data.ConflictOption.OverwriteChanges;
					b.DataAdapter = oleDbDataAdapter1;
				}
				else
				{
					this.panelMiddleUp.Visible = true;
					initQueryBuilder();
				}
				bool canWrite = true;
				if (!showSQL) 
				{
					System.Data.Common.DbCommandBuilder b = m_connWrapper.CreateCommandBuilder();
                    b.ConflictOption = System.Data.ConflictOption.OverwriteChanges;
					b.DataAdapter = oleDbDataAdapter1;
					try 
					{
						System.Data.Common.DbCommand cmd = b.GetUpdateCommand();
						canWrite = cmd == null;
					}
					catch
					{
					}
				}
				// On a SQL tab the grid starts read-only until ExecuteSQL sets the mode for the
				// query that ran.
				this.dataGridView1.ReadOnly = showSQL?true:canWrite;
				this.dataGridView1.AllowUserToAddRows = !this.dataGridView1.ReadOnly;
			}
		}
		public bool IsSqlTab() { return m_isSqlTab; }
        #endregion
        #region Interface UI actions
		/// <summary>
		/// Copy, cut and select-all are offered only on a SQL tab while the text box has focus and
		/// there is something to act on.
		/// </summary>
		public bool CanCopy() 
		{
			if (m_isSqlTab && txtSQL.SelectedText!="" &&  txtSQL.ContainsFocus)
				return true;
			else
				return false;
		}
		public void Copy() 
		{
			if (m_isSqlTab)
				txtSQL.Copy();
		}
		public bool CanPaste() 
		{		
			// Paste also needs text data on the clipboard.
			if (m_isSqlTab && txtSQL.ContainsFocus 
				&& Clipboard.GetDataObject() != null 
				&& Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
				return true;
			else
				return false;
		}
		public void Paste() 
		{
			if (m_isSqlTab)
				txtSQL.Paste();
		}
		public bool CanCut() 
		{
			return (m_isSqlTab && CanCopy());
		}
		public void Cut() 
		{
			if (m_isSqlTab)
			{
				txtSQL.Cut();
			}
		}
		public bool CanSelectAll() 
		{
			return (m_isSqlTab && (txtSQL.ContainsFocus && txtSQL.Text!="" ));
		}
		public void SelectAll()
		{
			if (m_isSqlTab)
				txtSQL.SelectAll();
		}
		public bool CanUndo() 
		{
			return (m_isSqlTab && txtSQL.CanUndo);
		}
		public void Undo() 
		{
			if (m_isSqlTab)
			{
				txtSQL.Undo();
				// Clearing the buffer after undoing means CanUndo is false until the next edit.
				txtSQL.ClearUndo();
			}
		}
		/// <summary>
		/// Redo is not supported: CanRedo always reports false and Redo does nothing.
		/// </summary>
		public bool CanRedo() 
		{
			return false;
		}
		public void Redo() 
		{
		}
		public bool CanDelete() 
		{
			return (m_isSqlTab && this.CanCut());
		}
		public void Delete() 
		{
			if (m_isSqlTab) 
			{
				// The clipboard is saved and restored around Cut, so the selected text is removed
				// without changing what the clipboard holds.
				IDataObject obj = Clipboard.GetDataObject();
    			txtSQL.Cut();
				Clipboard.SetDataObject(obj);
			}
		}
		/// <summary>
		/// Button 0 is Prev and button 1 is Next. For example, with history ["A","B"] and currQuery
		/// 0, Prev is disabled and Next enabled; at index 1, Prev is enabled and Next disabled.
		/// </summary>
		private void toolbarUpdateButtons()
		{
			if (currQuery == 0) 
			{
				toolBar1.Buttons[0].Enabled = false;
				if (queryHistoryList.Count > 1) toolBar1.Buttons[1].Enabled = true;
			}
			else 
			{
				if (currQuery == queryHistoryList.Count - 1) 
				{
					toolBar1.Buttons[0].Enabled = true;
					toolBar1.Buttons[1].Enabled = false;
				}
				else 
				{
					if (queryHistoryList.Count > 1) 
					{
						toolBar1.Buttons[0].Enabled = true;
						if (currQuery != queryHistoryList.Count)
							toolBar1.Buttons[1].Enabled = true;
					}
				}
			}
		}
        #endregion
        #region 'Popup' Events funcs
        private void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
		{
			// Only commit failures during an edit are reported, naming the column; other data
			// errors are handled silently here.
			if (dataGridView1.IsCurrentCellInEditMode && ((e.Context & System.Windows.Forms.DataGridViewDataErrorContexts.Commit) != 0)) 
			{
				DEUtils.ShowErrorMessage(string.Format(DataExplorerResources.GetString("Explorer.InvalidValue"),m_data.Tables[0].Columns[e.ColumnIndex].ColumnName));
			}
		}
		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{	
			switch (this.toolBar1.Buttons.IndexOf(e.Button)) 
			{
				case 0:
					// Stepping back from currQuery == Count, which is set after a new statement
					// runs, lands on the last entry.
					if (currQuery > 0) currQuery--;
                    if (queryHistoryList.Count > 0 && currQuery >= 0 && currQuery < queryHistoryList.Count) 
					{
						txtSQL.Text = queryHistoryList[currQuery];
					}
					toolbarUpdateButtons();
				break;

				case 1:
					// May step to Count, past the end, in which case the text is left as it is.
					if (currQuery < queryHistoryList.Count) currQuery++;
                    if (queryHistoryList.Count > 0 && currQuery >= 0 && currQuery < queryHistoryList.Count) 
					{
						txtSQL.Text = queryHistoryList[currQuery];
					}
					toolbarUpdateButtons();
				break;

				case 2:
					ExecuteSQL();
						
					// A new statement is appended and currQuery is set past the end, so Prev shows
					// it. A repeated statement just moves currQuery to its existing index.
					if (queryHistoryList.IndexOf(txtSQL.Text) == -1) 
					{
						queryHistoryList.Add(txtSQL.Text);
						currQuery = queryHistoryList.Count;
					}
					else 
					{
						currQuery = queryHistoryList.IndexOf(txtSQL.Text);
					}
					toolbarUpdateButtons();
				break;

				case 3:
					currQuery = 0;
					queryHistoryList.Clear();
					toolBar1.Buttons[0].Enabled = false;
					toolBar1.Buttons[1].Enabled = false;
				break;

				// Button 4 toggles: the first click begins a transaction, the next commits it. The
				// tooltip and the rollback button follow m_beginTransaction.
				case 4:
					try 
					{
						if (this.IsBdpConnection) 
						{
							if (bdpTransaction == null && !m_beginTransaction) 
							{
								bdpTransaction = m_connWrapper.BdpConnection.BeginTransaction();
								m_beginTransaction = true;
							}
							else if (m_beginTransaction) 
							{
								bdpTransaction.Commit();
								bdpTransaction = null;
								m_beginTransaction = false;
							}
						} 
						else 
						{
							if (adoTransaction == null && !m_beginTransaction) 
							{
								adoTransaction = m_connWrapper.AdoNetConnection.BeginTransaction();
								m_beginTransaction = true;
							}
							else if (m_beginTransaction) 
							{
								adoTransaction.Commit();
								adoTransaction = null;
								m_beginTransaction = false;
							}
						}

						this.toolBar1.Buttons[5].Enabled = m_beginTransaction;
						if (!m_beginTransaction) 
						{
							this.toolBar1.Buttons[4].ToolTipText = DataExplorerResources.GetString("Explorer.Begin");
						}
						else
						{
							this.toolBar1.Buttons[4].ToolTipText = DataExplorerResources.GetString("Explorer.Commit"); 
						}
					}
					catch
					{
						throw;
					}
					break;
				// Rolls back only an open transaction, then resets both buttons to the
				// no-transaction state.
				case 5:
					try 
					{
						if (this.IsBdpConnection) 
						{
							if (bdpTransaction != null && m_beginTransaction) 
							{
								bdpTransaction.Rollback();
								bdpTransaction = null;
								m_beginTransaction = false;
							}
						}
						else 
						{
							if (adoTransaction != null && m_beginTransaction) 
							{
								adoTransaction.Rollback();
								adoTransaction = null;
								m_beginTransaction = false;
							}
						}
						this.toolBar1.Buttons[4].Enabled = true;
						this.toolBar1.Buttons[4].ToolTipText = DataExplorerResources.GetString("Explorer.Begin"); 
						this.toolBar1.Buttons[5].Enabled = false;
					}
					catch (Exception ex)
					{
						DEUtils.ShowMessage(ex.Message);
					}
					break;
			}
		}
        #endregion
        #region QueryBuilder
        /// <summary>
        /// True until ShowTable creates the ADO.NET command, so a Bdp connection is whatever state
        /// leaves selectCommand1 null.
        /// </summary>
        private bool IsBdpConnection { get { return selectCommand1 == null; } }
        /// <summary>
        /// Static, so the load is tried at most once per process: the flag is set before loading,
        /// and a failed load leaves the assembly null for every later instance.
        /// </summary>
        static Assembly queryBuilderAssembly;
		static bool AssemblyLoaded;
		private String queryBuilderAssemblyName = "ZaldeTix.Explorer.QueryBuilder, Version=12.0.0.0, Culture=neutral, PublicKeyToken=91d62ebb5b0d1b1b";
		private String queryLoaderClassName = "ZaldeTix.Explorer.QueryBuilder.QueryBuilderLoader";

		private void initQueryBuilder()
		{
			try 
			{
				if (!AssemblyLoaded)
				{
					AssemblyLoaded = true;
					queryBuilderAssembly = System.AppDomain.CurrentDomain.Load(queryBuilderAssemblyName);
				}
			}
			catch (System.Exception)
			{
			}
			if (queryBuilderAssembly != null) 
			{
				// The loader receives this control and its connection.
				IQueryBuilderLoader loader =  queryBuilderAssembly.CreateInstance(queryLoaderClassName) as IQueryBuilderLoader;
				loader.LoadQueryBuilder(this, this.m_connWrapper);
				return;
			}
			// Always show SQL editor if no QueryBuilder is found
			this.panelMiddleUp.Visible = false;
			this.txtSQL.Dock = DockStyle.Fill;
			this.splitter1.Visible = false;
		}

		#endregion	
	}
}
