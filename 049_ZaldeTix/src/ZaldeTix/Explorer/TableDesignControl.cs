/*
 * Provides a table designer: a grid of column definitions (name, type, precision, scale, nullable,
 * primary key) bound to an in-memory DataTable, from which it builds CREATE or ALTER DDL and runs
 * it on the connection. ShowTableDesign must be called first. It stores and opens the connection,
 * loads the provider's type list into the type combo, and, for an existing table, loads its
 * columns and accepts them so that only later edits count as changes. Two back ends run through
 * every step: BDP connections go through ISQLMetaData and ISQLSchemaCreate, and other connections
 * go through the connection's table, index and type queries and its TMetaDataLoader. The preview
 * menu shows the generated statements in the lower text box for Execute, while Save runs them
 * directly. Both paths ask for a name first when the table is new, and both reload the grid from
 * the database on success.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using ZaldeTix;
using ZaldeTix.Provider;
using Elrevia.Studio.ToolsAPI;

namespace ZaldeTix.Explorer
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("90185FFE-086C-382A-AB96-372ABD10E0F3")]
    [ToolboxItem(false)]
	public class TableDesignControl : System.Windows.Forms.UserControl
    {    
        private System.Data.DataSet dataSet1;
        /// <summary>
        /// The grid's backing table, with six columns in a fixed order (Name, DataType, Precision,
        /// Scale, Nullable, PrimaryKey). The BDP load path writes to it by index, so that order
        /// must not change.
        /// </summary>
        public System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataTableColumn1;
        private System.Data.DataColumn dataTypes_DataType;
        private System.Data.DataColumn dataTypes_Precision;
        private System.Data.DataColumn dataTypes_Scale;
        private System.Data.DataColumn dataTypes_Nullable;
        private System.Data.DataColumn dataTypes_Primary;
        private ConnWrapper Connection;
        private ITablesNode tablesNode;
        /// <summary>
        /// Type names in the order of the dataTypes default view, which is sorted on the non-BDP
        /// path. It stays null when no type list could be obtained, and the type combo is then left
        /// empty.
        /// </summary>
        private string[] dataTypesUpperCase;
        private System.Windows.Forms.ContextMenu dataGridViewContextMenu;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.TabPage page;
        private System.Windows.Forms.MenuItem menuItemShow;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.MenuItem menuItemExecute;
        /// <summary>
        /// Type rows from the provider, with at least a TypeName column. GetTypeMaxPrecision and
        /// GetTypeMaxScale also read MaxPrecision and MaxScale from it.
        /// </summary>
        private System.Data.DataTable dataTypes;
        private ITableDesignerEvents tableDesignerEvents;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn precisionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn scaleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn nullableDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn primaryKeyDataGridViewCheckBoxColumn;
        private ITableDesignerImpl tableDesignerImpl;
        /// <summary>
        /// Statements from the last preview, kept so Execute can run them one at a time when the
        /// back end cannot take a multi-statement batch.
        /// </summary>
        private string[] AlterStatementArray;
        /// <summary>
        /// Overwritten on every MakeAlterStrings call, so it describes the back end used by the
        /// latest preview. Execute relies on it.
        /// </summary>
        private bool isMultipleBatchSupported = true;
        /// <summary>
        /// True while the grid describes a table not yet created in the database. It becomes false
        /// after loading an existing table or after a successful Save or Execute, and this switches
        /// generation from CREATE to ALTER.
        /// </summary>
        private bool isNewTable = true;
        /// <summary>
        /// An empty value means a new table that has not been named yet.
        /// GetNewTableNameThroughDialog prompts only in that case.
        /// </summary>
        private string tableName = "";
        private string schemaName = "";

        public TableDesignControl()
        {
            // The constructor without arguments makes the preview pane read-only and lets Tab move
            // between grid cells. It also creates tableDesignerImpl, which is used to look up
            // designer events when none were supplied.
            InitializeComponent();

            richTextBox1.ReadOnly = true;
            dataGridView1.StandardTab = false;

            tableDesignerImpl = new TableDesignerImpl();
        }

        public TableDesignControl(ITableDesignerEvents aTblDsgEvents)
        {
            InitializeComponent();
            // The designer event sink is supplied directly here. With a non-null sink,
            // GetNewTableNameThroughDialog never needs the tableDesignerImpl fallback.
            tableDesignerEvents = aTblDsgEvents;
        }

        public void ShowTableDesign(ConnWrapper Connection, string tabName, string schemaName,
            string tableName, ITablesNode tablesNode)
        {
            this.Connection = Connection;
            this.tablesNode = tablesNode;
            // The order matters. The connection has to be open before the type list and column
            // metadata are queried, and the combo items have to be filled before existing rows are
            // loaded so that their type values can be shown.
            OpenConnection();
            MakeDataTypes();
            ResetDataTypes();
            // A null or empty table name leaves the control in new-table mode with an empty grid.
            // The name is then asked for on the first preview or save.
            if (tableName != null && tableName.Length > 0)
            {
                menuItemSave.Text = DataExplorerResources.GetString("TableDesign.SaveChanges");
                this.schemaName = schemaName;
                this.tableName = tableName;
                isNewTable = false;
                showTableColumns(schemaName, tableName);
            }
        }

        public void ShowTableDesign(TabPage page, ConnWrapper Connection, string tabName, 
            string schemaName, string tableName, ITablesNode tablesNode)
        {
            this.page = page;
            ShowTableDesign(Connection, tabName, schemaName, tableName, tablesNode);
        }
        
        private void showTableColumns(string schemaname, string tablename)
        {
            // Clearing the rows and accepting at once means a reload never leaves Added or Deleted
            // rows behind to be turned into DDL.
            dataTable1.Rows.Clear();
            dataTable1.AcceptChanges();

            if (Connection.IsBDP)
            {
                ZaldeTix.Schema.ISQLMetaData metaData = Connection.BdpConnection.GetMetaData();
                if (metaData != null)
                {
                    metaData.SetProperty(MetaDataProps.Schema, schemaname);
                    // Reads the table's columns and its primary-key index, both filtered by the
                    // schema set on the metadata object just above.
                    DataTable columnTable = metaData.GetColumns(tablename, "", ColumnType.All);
                    DataTable indexTable = metaData.GetIndices(tablename, IndexType.PrimaryKey);
                    if (columnTable != null)
                    {
                        foreach (DataRow row in columnTable.Rows)
                        {
                            DataRow newRow = dataTable1.NewRow();
                            newRow[0] = row["ColumnName"];
                            newRow[1] = row["ColumnTypeName"];
                            // Precision, scale and nullability are copied only when the metadata
                            // holds a value. Otherwise the row keeps the column default that was
                            // current when NewRow was called.
                            if (row["ColumnPrecision"] != System.DBNull.Value)
                            {
                                newRow[2] = Convert.ToInt32(row["ColumnPrecision"]);
                            }
                            if (row["ColumnScale"] != System.DBNull.Value)
                            {
                                newRow[3] = Convert.ToInt32(row["ColumnScale"]);
                            }
                            if (row["ColumnNullable"] != System.DBNull.Value)
                            {
                                newRow[4] = Convert.ToBoolean(row["ColumnNullable"]);
                            }
                            // The PrimaryKey cell is written only while the index rows are
                            // scanned. With no index table or no index rows, the cell keeps its
                            // current default.
                            if (indexTable != null)
                            {
                                foreach (DataRow pkRow in indexTable.Rows)
                                {
                                    if (pkRow["ColumnName"].ToString() == newRow[0].ToString())
                                    {
                                        newRow[5] = Convert.ToBoolean(1);
                                        // on BlackfishSQL, primary keys are not nullable
                                        newRow[4] = Convert.ToBoolean(0);
                                        break;
                                    }
                                    else
                                    {
                                        newRow[5] = Convert.ToBoolean(0);
                                    }
                                }
                            }
                            dataTable1.Rows.Add(newRow);
                        }
                    }
                }
            }
            else
            {
                // For non-BDP connections, the code finds the first index flagged primary and
                // fetches its columns. icTable stays null when the table has no primary index, and
                // every column is then reported as not a key.
                TColumnsTable ctable = Connection.getTableColumns(schemaname, tablename);
                TIndexesTable itable = Connection.getIndexes(schemaname, tablename);
                TIndexColumnsTable icTable = null;
                foreach (TIndexesRow item in itable)
                {
                    if (((TIndexesRow)item).IsPrimary)
                    {
                        icTable = Connection.getIndexColumns(schemaname, tablename,
                            (string)item.IndexName);
                        break;
                    }
                }
                foreach (TColumnsRow row in ctable)
                {
                    DataRow newRow = dataTable1.NewRow();
                    newRow["Name"] = row.ColumnName;

                    // A Blackfish auto-increment column is shown with the suffix AUTOINCREMENT
                    // appended, in line with the two combo entries that MakeDataTypes adds. For
                    // example, INTEGER becomes "INTEGER AUTOINCREMENT".
                    if (Connection.IsBlackfish() && row.IsAutoIncrement)
                        newRow["DataType"] = row.TypeName + " AUTOINCREMENT";
                    else
                        newRow["DataType"] = row.TypeName;
                    // Missing precision or scale is stored as 0 instead of keeping the column
                    // default of 10, so a type without precision does not gain one.
                    if (!row.IsPrecisionNull())
                        newRow["Precision"] = row.Precision;
                    else
                        newRow["Precision"] = 0;
                    if (!row.IsScaleNull())
                        newRow["Scale"] = row.Scale;
                    else
                        newRow["Scale"] = 0;
                    if (!row.IsIsNullableNull())
                        newRow["Nullable"] = row.IsNullable;
                    newRow["PrimaryKey"] = checkPrimaryKey(row.ColumnName, icTable);
                    dataTable1.Rows.Add(newRow);
                }
            }
            // Key membership can be edited only for a table that does not exist yet. For existing
            // tables the PrimaryKey checkboxes are locked after loading.
            primaryKeyDataGridViewCheckBoxColumn.ReadOnly = !isNewTable;
            // Accepting here marks every loaded row Unchanged. HasChanges and the DDL generators
            // then react only to what the user edits afterwards.
            dataTable1.AcceptChanges();
        }

        /// <summary>
        /// Returns true when the column name exactly matches, by case-sensitive string equality, a
        /// column of the given primary-key index. A null index table means no key exists.
        /// </summary>
        private bool checkPrimaryKey(string columnname, TIndexColumnsTable icTable)
        {
            if (icTable == null)
            {
                return false;
            }
            foreach (TIndexColumnsRow item in icTable)
            {
                if (item.ColumnName.ToString() == columnname)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the connection only when it is not already open. A failure is shown in a message
        /// box and not rethrown, so ShowTableDesign carries on to the metadata calls.
        /// </summary>
        private void OpenConnection()
        {
            try
            {
                if (Connection.State != ConnectionState.Open)
                {
                    Connection.Open();                   
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    DataExplorerResources.GetString("Explorer.Caption"));
            }

        }

        /// <summary>
        /// Closes the connection only when its state is Open.
        /// </summary>
        private void CloseConnection()
        {
            if (Connection.State == ConnectionState.Open)
            {
                Connection.Close();               
            }
        }

        /// <summary>
        /// Fills dataTypes and dataTypesUpperCase. On the BDP path, a missing metadata or
        /// schema-create object leaves both as they were.
        /// </summary>
        private void MakeDataTypes()
        {
            if (Connection.IsBDP)
            {
                ZaldeTix.Provider.BdpConnection c = Connection.BdpConnection;
                ZaldeTix.Schema.ISQLMetaData mdata = c.GetMetaData();
                if (mdata != null)
                {
                    ZaldeTix.Schema.ISQLSchemaCreate sqlCreate = mdata.GetSchemaCreate();
                    if (sqlCreate != null)
                    {
                        dataTypes = sqlCreate.GetDataTypes();
                        dataTypesUpperCase = GetTypeStringArray();
                    }
                }
            }
            else
            {
                dataTypes = Connection.getDataTypes();
                // Sorting the default view by name gives the combo its alphabetical order.
                // GetTypeStringArray reads through this view.
                dataTypes.DefaultView.Sort = "TypeName";
                if (Connection.IsBlackfish())
                {
                    // Add BlackfishSQL autoincrement types
                    DataRow newRow = dataTypes.NewRow();
                    newRow["TypeName"] = "INTEGER AUTOINCREMENT";
                    dataTypes.Rows.Add(newRow);
                    newRow = dataTypes.NewRow();
                    newRow["TypeName"] = "BIGINT AUTOINCREMENT";
                    dataTypes.Rows.Add(newRow);
                }
                // Rows added after the sort are still placed in sorted position by the view, so
                // the two auto-increment entries appear among the other types.
                dataTypesUpperCase = GetTypeStringArray();
            }
        }

        /// <summary>
        /// Copies TypeName from each row of the default view into an array sized by the table's row
        /// count.
        /// </summary>
        private string[] GetTypeStringArray()
        {
            int i = 0;
            string[] TypeNameArray = new string[dataTypes.Rows.Count];
            foreach (DataRowView view in dataTypes.DefaultView)
            {
                TypeNameArray[i] = (string)view["TypeName"].ToString();
                i++;
            }
            return TypeNameArray;
        }

        /// <summary>
        /// Looks up the type by name, ignoring case, and returns its MaxPrecision. It returns 0
        /// when no type matches.
        /// </summary>
        private int GetTypeMaxPrecision(string typeName)
        {
            foreach (DataRow type in dataTypes.Rows)
            {
                if (string.Compare(typeName, type["TypeName"].ToString(), true) == 0)
                {
                    return Convert.ToInt32(type["MaxPrecision"]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as GetTypeMaxPrecision, returning MaxScale, or 0 when the type is not in the
        /// list.
        /// </summary>
        private int GetTypeMaxScale(string typeName)
        {
            foreach (DataRow type in dataTypes.Rows)
            {
                if (string.Compare(typeName, type["TypeName"].ToString(), true) == 0)
                {
                    return Convert.ToInt32(type["MaxScale"]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Makes dataType the default for new grid rows if the combo offers it exactly or in upper
        /// case. For example, "varchar" also matches an entry "VARCHAR". A default that is not in
        /// the combo's Items would make new rows show a value the combo column cannot display.
        /// </summary>
        private bool TryResetDataType(string dataType)
        {
            if (dataTypeDataGridViewTextBoxColumn.Items.IndexOf(dataType) != -1)
            {
                dataTypes_DataType.DefaultValue = dataType;
                return true;
            }
            else if (dataTypeDataGridViewTextBoxColumn.Items.IndexOf(dataType.ToUpper()) != -1)
            {
                dataTypes_DataType.DefaultValue = dataType.ToUpper();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reloads the combo items from dataTypesUpperCase. It then keeps the current default type
        /// if still offered, or else tries varchar, or else the first listed type.
        /// </summary>
        private void ResetDataTypes()
        {
            dataTypeDataGridViewTextBoxColumn.Items.Clear();
            if (dataTypesUpperCase != null)
            {
                foreach (string type in dataTypesUpperCase)
                {
                    dataTypeDataGridViewTextBoxColumn.Items.Add(type);
                }
            }

            if (!TryResetDataType(dataTypes_DataType.DefaultValue.ToString()))
            {
                // if default type not available, do this
                if (TryResetDataType("varchar") == false)
                {
                    // With an empty type list the current default is left as it is.
                    if (dataTypeDataGridViewTextBoxColumn.Items.Count > 0)
                        TryResetDataType(dataTypeDataGridViewTextBoxColumn.Items[0].ToString());
                }
            }
        }
        /// <summary>
        /// Saving first forces any open cell edit into the data table. Without pending changes it
        /// returns true at once. With changes it asks the user: Yes runs SaveData and returns its
        /// result, and No returns true without running any DDL.
        /// </summary>
        public bool Save()
        {
            bool bCommit = CommitData();
            if (!bCommit)
            {
                return false;
            }
            else
            {
                if (dataSet1 == null)
                {
                    return true;
                }
                else 
                {
                    if (dataSet1.HasChanges())
                    {
                        if (MessageBox.Show(DataExplorerResources.GetString("TableDesign.SaveChangesYesNo"),
                            DataExplorerResources.GetString("TableDesign.SaveChanges"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            return SaveData();
                        }
                    }            
                }
            }
            return true;           
        }

        #region Designer Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableDesignControl));
            this.dataGridViewContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemShow = new System.Windows.Forms.MenuItem();
            this.menuItemExecute = new System.Windows.Forms.MenuItem();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataTableColumn1 = new System.Data.DataColumn();
            this.dataTypes_DataType = new System.Data.DataColumn();
            this.dataTypes_Precision = new System.Data.DataColumn();
            this.dataTypes_Scale = new System.Data.DataColumn();
            this.dataTypes_Nullable = new System.Data.DataColumn();
            this.dataTypes_Primary = new System.Data.DataColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.precisionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scaleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nullableDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.primaryKeyDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewContextMenu
            // 
            this.dataGridViewContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSave,
            this.menuItem1,
            this.menuItemShow,
            this.menuItemExecute});
            // 
            // menuItemSave
            // 
            this.menuItemSave.Index = 0;
            resources.ApplyResources(this.menuItemSave, "menuItemSave");
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItemShow
            // 
            this.menuItemShow.Index = 2;
            resources.ApplyResources(this.menuItemShow, "menuItemShow");
            this.menuItemShow.Click += new System.EventHandler(this.menuItemShow_Click);
            // 
            // menuItemExecute
            // 
            resources.ApplyResources(this.menuItemExecute, "menuItemExecute");
            this.menuItemExecute.Index = 3;
            this.menuItemExecute.Click += new System.EventHandler(this.menuItemExecute_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Locale = new System.Globalization.CultureInfo("en-US");
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataTableColumn1,
            this.dataTypes_DataType,
            this.dataTypes_Precision,
            this.dataTypes_Scale,
            this.dataTypes_Nullable,
            this.dataTypes_Primary});
            this.dataTable1.TableName = "Table1";
            // 
            // dataTableColumn1
            // 
            this.dataTableColumn1.AllowDBNull = false;
            this.dataTableColumn1.ColumnName = "Name";
            this.dataTableColumn1.DefaultValue = "(null)";
            // 
            // dataTypes_DataType
            // 
            this.dataTypes_DataType.AllowDBNull = false;
            this.dataTypes_DataType.ColumnName = "DataType";
            this.dataTypes_DataType.DefaultValue = "char";
            // 
            // dataTypes_Precision
            // 
            this.dataTypes_Precision.ColumnName = "Precision";
            this.dataTypes_Precision.DataType = typeof(int);
            this.dataTypes_Precision.DefaultValue = 10;
            // 
            // dataTypes_Scale
            // 
            this.dataTypes_Scale.ColumnName = "Scale";
            this.dataTypes_Scale.DataType = typeof(int);
            this.dataTypes_Scale.DefaultValue = 0;
            // 
            // dataTypes_Nullable
            // 
            this.dataTypes_Nullable.ColumnName = "Nullable";
            this.dataTypes_Nullable.DataType = typeof(bool);
            this.dataTypes_Nullable.DefaultValue = true;
            // 
            // dataTypes_Primary
            // 
            this.dataTypes_Primary.ColumnName = "PrimaryKey";
            this.dataTypes_Primary.DataType = typeof(bool);
            this.dataTypes_Primary.DefaultValue = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.dataTypeDataGridViewTextBoxColumn,
            this.precisionDataGridViewTextBoxColumn,
            this.scaleDataGridViewTextBoxColumn,
            this.nullableDataGridViewCheckBoxColumn,
            this.primaryKeyDataGridViewCheckBoxColumn});
            this.dataGridView1.DataMember = "Table1";
            this.dataGridView1.DataSource = this.dataSet1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.richTextBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // richTextBox1
            // 
            this.richTextBox1.ContextMenu = this.dataGridViewContextMenu;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataTypeDataGridViewTextBoxColumn
            // 
            this.dataTypeDataGridViewTextBoxColumn.DataPropertyName = "DataType";
            resources.ApplyResources(this.dataTypeDataGridViewTextBoxColumn, "dataTypeDataGridViewTextBoxColumn");
            this.dataTypeDataGridViewTextBoxColumn.Name = "dataTypeDataGridViewTextBoxColumn";
            this.dataTypeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // precisionDataGridViewTextBoxColumn
            // 
            this.precisionDataGridViewTextBoxColumn.DataPropertyName = "Precision";
            resources.ApplyResources(this.precisionDataGridViewTextBoxColumn, "precisionDataGridViewTextBoxColumn");
            this.precisionDataGridViewTextBoxColumn.Name = "precisionDataGridViewTextBoxColumn";
            this.precisionDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // scaleDataGridViewTextBoxColumn
            // 
            this.scaleDataGridViewTextBoxColumn.DataPropertyName = "Scale";
            resources.ApplyResources(this.scaleDataGridViewTextBoxColumn, "scaleDataGridViewTextBoxColumn");
            this.scaleDataGridViewTextBoxColumn.Name = "scaleDataGridViewTextBoxColumn";
            this.scaleDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nullableDataGridViewCheckBoxColumn
            // 
            this.nullableDataGridViewCheckBoxColumn.DataPropertyName = "Nullable";
            resources.ApplyResources(this.nullableDataGridViewCheckBoxColumn, "nullableDataGridViewCheckBoxColumn");
            this.nullableDataGridViewCheckBoxColumn.Name = "nullableDataGridViewCheckBoxColumn";
            this.nullableDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // primaryKeyDataGridViewCheckBoxColumn
            // 
            this.primaryKeyDataGridViewCheckBoxColumn.DataPropertyName = "PrimaryKey";
            resources.ApplyResources(this.primaryKeyDataGridViewCheckBoxColumn, "primaryKeyDataGridViewCheckBoxColumn");
            this.primaryKeyDataGridViewCheckBoxColumn.Name = "primaryKeyDataGridViewCheckBoxColumn";
            this.primaryKeyDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // TableDesignControl
            // 
            this.ContextMenu = this.dataGridViewContextMenu;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Name = "TableDesignControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        
        /// <summary>
        /// Runs each non-empty generated statement separately, in order. An exception from
        /// ExecuteStatement stops the loop and reaches the caller.
        /// </summary>
        private void ExecuteCommands(DataTable dataTable)
        {
            string[] stringArray = MakeAlterStrings(dataTable);
            for (int i = 0; i < stringArray.Length; i++)
            {
                if (stringArray[i].Length > 0)
                    ExecuteStatement(stringArray[i]);
            }
        }

        /// <summary>
        /// For InterBase and BlackfishSQL only, a name without the identifier quote prefix at its
        /// start and without the quote suffix at its end is upper-cased. A name with either one
        /// loses its first and last character. For example, with double quotes as the quote
        /// characters, "Orders" in quotes becomes Orders, while orders becomes ORDERS. Other
        /// providers get the name back unchanged.
        /// </summary>
        private string TrimQuotes(string provider, string s)
        {
            if (provider == "InterBase" || provider == "BlackfishSQL")
            {
                if (!s.StartsWith(this.Connection.IdentifierQuotePrefix)
                    && !s.EndsWith(Connection.IdentifierQuoteSuffix))
                {
                    return s.ToUpper();
                }
                return s.Substring(1, s.Length-2);
            }
            return s;
        }

        /// <summary>
        /// Ends the current cell edit and clears the current cell, which pushes the pending row
        /// edit into dataTable1 so that HasChanges and row states are up to date. Any exception
        /// becomes a false result.
        /// </summary>
        private bool CommitData()
        {
            try
            {
                this.dataGridView1.EndEdit();
                this.dataGridView1.CurrentCell = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the DDL statements for the grid's pending changes, or an empty array when the
        /// pending edit cannot be committed. The BDP path hands the whole table, with its row
        /// states, to the schema-create helper. The other path edits a copy of the table's column
        /// metadata to match the grid and asks the metadata loader to write CREATE or ALTER SQL.
        /// </summary>
        private string[] MakeAlterStrings(DataTable dataTable)
        {
            if (!CommitData())
            {
                return new string[] { };
            }
            if (Connection.IsBDP)
            {
                string[] stringArray1 = new string[] { };
                ZaldeTix.Schema.ISQLMetaData metaData = Connection.BdpConnection.GetMetaData();
                ZaldeTix.Schema.ISQLSchemaCreate sqlCreate = metaData.GetSchemaCreate();
                // BatchExecute is read from sqlCreate only when the helper is present.
                if (sqlCreate != null)
                {
                    isMultipleBatchSupported = sqlCreate.BatchExecute;
                    // GetDDL receives the table name, an empty string and the grid table itself,
                    // so the helper sees each row's state and original values.
                    stringArray1 = sqlCreate.GetDDL(ObjectType.Table, tableName, "", dataTable);
                }
                return stringArray1;
            }
            TMetaDataLoader metaLoader = Connection.loader;
            TTablesTable tablesTable;
            TColumnsTable columnsTable;
            if (isNewTable)
            {
                tablesTable = new TTablesTable();
                // A new table has no database metadata yet. A single table row is built holding
                // the name and the "TABLE" value, together with an empty column set that the loop
                // below fills.
                tablesTable.Rows.Add(new object[] { null, null, tableName, "TABLE" });
                columnsTable = new TColumnsTable();
            }
            else
            {
                tablesTable = Connection.getTable(schemaName, tableName);
                columnsTable = Connection.getTableColumns(schemaName, tableName);
            }
            int ordinalNo = 1;
            // The loop brings the column metadata in line with the grid. Deleted rows remove their
            // column, Modified rows update the column found under its original name, so a rename
            // is matched, and Added rows, or Modified rows with no match, create a new column row.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                TColumnsRow pdRow = null;
                if (dataRow.RowState == DataRowState.Deleted)
                {
                    pdRow = FindColumnsRow(columnsTable, dataRow["Name", DataRowVersion.Original].ToString());
                    columnsTable.Rows.Remove(pdRow);
                }
                else if (dataRow.RowState == DataRowState.Modified ||
                         dataRow.RowState == DataRowState.Added)
                {
                    if (dataRow.RowState == DataRowState.Modified)
                        pdRow = FindColumnsRow(columnsTable, dataRow["Name", DataRowVersion.Original].ToString());
                    if (pdRow == null)
                    {
                        pdRow = columnsTable.NewColumnsRow();
                        columnsTable.Rows.Add(pdRow);
                    }
                    pdRow.TableName = tableName;
                    pdRow.ColumnName = TrimQuotes(Connection.DatabaseProduct, dataRow["Name"].ToString());
                    if (Connection.IsBlackfish() && dataRow["DataType"].ToString().Contains("AUTOINCREMENT"))
                    {
                        // Blackfish types are <INTEGER|BIGINT>[ AUTOINCREMENT]
                        pdRow.IsAutoIncrement = true;
                        if (dataRow["DataType"].ToString().StartsWith("BIGINT"))
                        {
                            pdRow.TypeName = "BIGINT";
                        }
                        else
                        {
                            pdRow.TypeName = "INTEGER";
                        }
                    }
                    else
                    {
                        pdRow.TypeName = dataRow["DataType"].ToString();
                    }
                    pdRow.Precision = Convert.ToInt32(dataRow["Precision"]);
                    pdRow.Scale = Convert.ToInt32(dataRow["Scale"]);
                    // Primary-key columns are always written as NOT NULL, whatever the Nullable
                    // box says. For example, Nullable true and PrimaryKey true gives IsNullable
                    // false.
                    pdRow.IsNullable = ((bool)dataRow["Nullable"]) && !((bool)dataRow["PrimaryKey"]);
                    pdRow.Ordinal = ordinalNo;
                }
                // The ordinal advances for every grid row, unchanged and deleted ones included.
                // With rows A (unchanged), B (deleted) and C (added), C gets ordinal 3.
                ordinalNo++;
            }
            {
                StringBuilder stringBuilder2 = new StringBuilder();
                {
                    if (isNewTable)
                    {
                        // New tables get a CREATE for the table. A separate primary-key index
                        // follows only when at least one row is ticked as a key.
                        metaLoader.MakeSqlCreate(stringBuilder2, tablesTable[0], columnsTable);

                        // Create a primary key on the table if a primary key specified for the table.
                        TIndexesTable indexesTable = new TIndexesTable();
                        indexesTable.AddIndexesRow(null, null, tableName, null, null, true, true, true);
                        TIndexColumnsTable indexColumnsTable = new TIndexColumnsTable();
                        int ordinalNum = 1;
                        // Key columns are added in grid order with ordinals counting from 1 over
                        // the ticked rows only. For example, ticked rows 1 and 3 get key ordinals
                        // 1 and 2.
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            if ((bool)dataRow["PrimaryKey"])
                            {
                                indexColumnsTable.AddIndexColumnsRow(null, null, tableName, "PRIMARYKEY",
                                    TrimQuotes(Connection.DatabaseProduct, dataRow["Name"].ToString()),
                                    ordinalNum, true);
                                ordinalNum++;
                            }
                        }
                        if (indexColumnsTable.Count > 0)
                            metaLoader.MakeSqlCreate(stringBuilder2, indexesTable[0], indexColumnsTable); 
                    }
                    else
                        metaLoader.MakeSqlAlter(stringBuilder2, tablesTable[0], columnsTable);
                    // The loader's flag decides the output shape: one string holding all the SQL,
                    // or the SQL split on ';' with empty pieces dropped, giving one statement per
                    // element.
                    isMultipleBatchSupported = metaLoader.IsMultipleStatementsSupported;
                    if (metaLoader.IsMultipleStatementsSupported)
                        return new string[] { stringBuilder2.ToString() };
                    else
                        return stringBuilder2.ToString().Trim().Split(new Char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
                }
            }
        }

        /// <summary>
        /// Returns the first column row whose name equals s exactly, or null when none does.
        /// </summary>
        private TColumnsRow FindColumnsRow(TColumnsTable table, string s)
        {
            foreach (TColumnsRow item in table)
            {
                if (((TColumnsRow)item).ColumnName == s)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Rejects an empty name with a message. Otherwise it defers to ValidateNewTableNameEvent
        /// when a handler is attached, and accepts the name when none is.
        /// </summary>
        private bool validateTableName(string tableName)
        {
            if (tableName == string.Empty)
            {
                MessageBox.Show(DataExplorerResources.GetString("TableDesign.EmptyTableName"),
                    DataExplorerResources.GetString("Explorer.Caption"));
                return false;
            }
            if (ValidateNewTableNameEvent != null)
            {
                if (ValidateNewTableNameEvent(this, tableName) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns whatever the GetDefaultNewTableNameEvent handler proposes, or null when no
        /// handler is attached.
        /// </summary>
        public string GetDefaultNewTableName()
        {
            return (GetDefaultNewTableNameEvent != null ? GetDefaultNewTableNameEvent(this, null) : null);
        }

        /// <summary>
        /// Prompts for a name only while tableName is empty, so an already named table is never
        /// asked again. It returns true only when this call set a non-blank name, and callers use
        /// that to decide whether to raise SetNewTableNameEvent or to clear the name after a
        /// failure.
        /// </summary>
        private bool GetNewTableNameThroughDialog()
        {
            bool bNewTableCreated = false;
            if (tableName.Length == 0)
            {
                string proposedTableName = GetDefaultNewTableName();
                if (!string.IsNullOrEmpty(proposedTableName))
                {
                    proposedTableName = TrimQuotes(Connection.DatabaseProduct, proposedTableName);
                }

                NewTableNameDlg dlg = new NewTableNameDlg(proposedTableName);

                // Validating inside FormClosing keeps the dialog open on a rejected name, because
                // cancelling the close lets the user correct the name without reopening the
                // dialog.
                dlg.FormClosing += delegate(object sender, FormClosingEventArgs e)
                {
                    if (dlg.DialogResult == DialogResult.OK) 
                    {
                        string dlgTableName = TrimQuotes(Connection.DatabaseProduct, dlg.GetName());
                        if (!validateTableName(dlgTableName))
                        {
                            e.Cancel = true;
                        }
                    }
                };

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    tableName = TrimQuotes(Connection.DatabaseProduct, dlg.GetName());
                    if (tableName.Trim().Length != 0)
                    {
                        if (page != null)
                            page.Text = "Table Design: " + tableName;
                        bNewTableCreated = true;
                        // When no designer event sink was given, one is fetched from
                        // tableDesignerImpl so the host can retitle its page.
                        if (tableDesignerEvents == null)
                            tableDesignerEvents = tableDesignerImpl.GetTableDesignerEvents();
                        if (tableDesignerEvents != null)
                            tableDesignerEvents.PageNameChanged("Table Design: " + tableName, tableName);
                    }
                    else
                    {
                        MessageBox.Show(DataExplorerResources.GetString("TableDesign.EmptyTableName"),
                            DataExplorerResources.GetString("Explorer.Caption"));
                    }
                }
                dlg.Dispose();
            }
            return bNewTableCreated;
        }

        /// <summary>
        /// Preview handler. It commits the pending edit, refuses when nothing changed, names a new
        /// table if needed, and then shows the generated statements and enables Execute. When only
        /// an empty result is produced, it hides the preview and disables Execute.
        /// </summary>
        private void menuItemShow_Click(object sender, System.EventArgs e)
        {
            if (!CommitData())
                return;
            if (!dataSet1.HasChanges())
            {
                MessageBox.Show(DataExplorerResources.GetString("TableDesign.NoChanges"),
                    DataExplorerResources.GetString("Explorer.Caption"));
                return;
            }

            bool bNewTableCreated = false;
            StringBuilder builder1 = new StringBuilder();
            bNewTableCreated = GetNewTableNameThroughDialog();

            // Leaving here covers a cancelled name dialog for a new table, since nothing can be
            // generated without a name.
            if (tableName.Length == 0)
                return;                
            {
                try
                {
                    string[] stringArray = MakeAlterStrings(dataTable1);
                    for (int i = 0; i < stringArray.Length; i++)
                    {
                        builder1.Insert(builder1.Length, stringArray[i]);
                        builder1.Insert(builder1.Length, '\n');
                    }
                    // Each statement is followed by a newline, so an empty single result yields
                    // just "\n", of length 1, which counts as nothing to show.
                    if (builder1.ToString().Length > 1)
                    {
                        richTextBox1.Text = builder1.ToString();
                        AlterStatementArray = stringArray;
                        richTextBox1.Visible = true;
                        panel2.Visible = true;
                        menuItemExecute.Enabled = true;
                    }
                    else
                    {
                        panel2.Visible = false;
                        richTextBox1.Visible = false;
                        menuItemExecute.Enabled = false;
                    }
                    if (bNewTableCreated)
                    {
                        if (SetNewTableNameEvent != null)
                            SetNewTableNameEvent(this, tableName);
                    }
                }
                catch (Exception x)
                {
                    // A name obtained during this failed attempt is dropped, so the next try opens
                    // the name dialog again.
                    if (bNewTableCreated)
                    {
                        bNewTableCreated = false;
                        tableName = "";
                    }
                    MessageBox.Show(x.Message,
                        DataExplorerResources.GetString("Explorer.Caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs the generated DDL at once, without a preview. On success it refreshes the tables
        /// node, hides the preview, switches to existing-table mode and reloads the columns from
        /// the database, and that reload is what clears the pending changes. It returns false when
        /// nothing changed, no name was given or execution failed.
        /// </summary>
        public bool SaveData()
        {
            if (!CommitData())
                return false;
            if (!dataSet1.HasChanges())
            {
                MessageBox.Show(DataExplorerResources.GetString("TableDesign.NoChanges"),
                    DataExplorerResources.GetString("Explorer.Caption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            bool bNewTableCreated = false;
            bNewTableCreated = GetNewTableNameThroughDialog();                

            if (tableName.Length == 0)
                return false;
            try
            {
                ExecuteCommands(dataTable1);
                tablesNode.Refresh();
                richTextBox1.Text = "";
                richTextBox1.Visible = false;
                panel2.Visible = false;
                menuItemExecute.Enabled = false;
                menuItemSave.Text = DataExplorerResources.GetString("TableDesign.SaveChanges");
                isNewTable = false;
                showTableColumns(schemaName, tableName);
                if (bNewTableCreated)
                {
                    if (SetNewTableNameEvent != null)
                        SetNewTableNameEvent(this, tableName);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (bNewTableCreated)
                {
                    bNewTableCreated = false;
                    tableName = "";
                }
                MessageBox.Show(ex.Message,
                    DataExplorerResources.GetString("Explorer.Caption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Host code can take over saving by handling SaveCommandEvent and setting Handled.
        /// Otherwise the built-in SaveData runs. The sender passed on is the menu item.
        /// </summary>
        private void menuItemSave_Click(object sender, EventArgs e)
        {
            if (SaveCommandEvent != null)
            {
                SaveCommandEventArgs saveArgs = new SaveCommandEventArgs();
                SaveCommandEvent(sender, saveArgs);

                if (saveArgs.Handled)
                {
                    return;
                }
            }
            this.SaveData();
        }

        /// <summary>
        /// Blank statements are skipped. Exceptions from execution are not caught here and go to
        /// the calling handler.
        /// </summary>
        private void ExecuteStatement(string alterString)
        {
            alterString = alterString.Trim();
            if (alterString.Length == 0)
                return;
            if (Connection.IsBDP)
            {
                ZaldeTix.Provider.BdpCommand command = Connection.BdpConnection.CreateCommand();
                command.Connection = Connection.BdpConnection;
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = alterString;
                command.ExecuteNonQuery();
                // The following call to Close is necessary to work around a row count
                // exception issue.
                command.Close();
                return;
            }

            {
                    // The ADO.NET command is created from the connection's ADO.NET object and
                    // disposed by the using block after it runs.
                    using (DbCommand command = Connection.AdoNetConnection.CreateCommand())
                    {
                        command.Connection = Connection.AdoNetConnection;
                        command.CommandType = System.Data.CommandType.Text;
                        command.CommandText = alterString;
                        command.ExecuteNonQuery();
                    }
            }
        }

        /// <summary>
        /// Disposes the tab page handed to the six-argument ShowTableDesign overload, if one was
        /// given.
        /// </summary>
        private void TableDesignControl_Disposed(object sender, System.EventArgs e)
        {
            if (page != null)
                page.Dispose();
        }

        /// <summary>
        /// Runs the previewed statements. When batches are supported, the whole preview text is
        /// sent as one command. Otherwise each stored statement is sent in turn. On success it
        /// accepts the grid changes, hides the preview and reloads the table definition, and a
        /// failure only shows the message, keeping the preview for another try.
        /// </summary>
        private void menuItemExecute_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (isMultipleBatchSupported)
                {
                    ExecuteStatement(richTextBox1.Text);
                }
                else
                {
                    for (int i = 0; i < AlterStatementArray.Length; i++)
                    {
                        if (AlterStatementArray[i].Length != 0)
                            ExecuteStatement(AlterStatementArray[i]);
                    }
                }
                dataSet1.AcceptChanges();
                richTextBox1.Text = "";
                richTextBox1.Visible = false;
                panel2.Visible = false;
                menuItemExecute.Enabled = false;
                menuItemSave.Text = DataExplorerResources.GetString("TableDesign.SaveChanges");
                isNewTable = false;
                showTableColumns(schemaName, tableName);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message,
                    DataExplorerResources.GetString("Explorer.Caption"));
            }
        }

        /// <summary>
        /// Attaching a handler stops the grid from raising its own error dialog for bad cell
        /// values. This empty body ignores such errors.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// The values become defaults for DataRows created afterwards. After the grid adds its row
        /// 0, a new row defaults to a non-null primary key. After any later row index, it defaults
        /// to nullable and not a key.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            this.dataTypes_Nullable.DefaultValue = (e.RowIndex == 0 ? false : true);
            this.dataTypes_Primary.DefaultValue = (e.RowIndex == 0 ? true : false);
        }

        /// <summary>
        /// Lets a SaveCommandEvent handler report that it saved the table itself, so
        /// menuItemSave_Click skips SaveData.
        /// </summary>
        public class SaveCommandEventArgs: System.EventArgs
        {
            private bool bHandled = false;
            public bool Handled
            {
                get { return bHandled; }
                set { bHandled = value; }
            }
        }

        public delegate void SaveCommandEventHandler(object sender, SaveCommandEventArgs e);
        /// <summary>
        /// A handler returns false to reject a proposed new table name. The dialog then stays open.
        /// </summary>
        public delegate bool ValidateNewTableNameEventHandler(object sender, string tableName);
        public delegate string GetDefaultNewTableNameEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Raised with the new name after a new table's DDL was previewed or saved without error.
        /// </summary>
        public delegate void SetNewTableNameEventHandler(object sender, string tableName);
        public event SaveCommandEventHandler SaveCommandEvent;
        public event ValidateNewTableNameEventHandler ValidateNewTableNameEvent;
        public event GetDefaultNewTableNameEventHandler GetDefaultNewTableNameEvent;
        public event SetNewTableNameEventHandler SetNewTableNameEvent;
    }
}
