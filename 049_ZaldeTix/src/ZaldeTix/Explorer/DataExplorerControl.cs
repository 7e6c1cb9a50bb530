using System;
using System.Data;
using System.Windows.Forms;
using ZaldeTix.Schema;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// The explorer's tool window (in no file; written from its callers: DataExplorer, the
    /// explorer implementations, TVTablesData): a tree of the dbExpress and ADO.NET providers,
    /// their connections, and under an opened connection its tables and views and their columns.
    /// Each node's TVData holds its kind, data source, connection and context menu. Its IDE side
    /// (IDataExplorerImpl, the class registered under that interface's implementation GUID,
    /// DataExplorerIDEImpl) takes the tree's drags and finds the IDE's pages (IDataExplorerEvents)
    /// that a table's data opens in.
    /// </summary>
    public class DataExplorerControl : UserControl
    {
        private TreeView treeView = new TreeView();
        private DbxDataSource m_dbxDataSource = new DbxDataSource();
        private IDataExplorerImpl m_impl = new DataExplorerIDEImpl();

        public DataExplorerControl()
        {
            treeView.Dock = DockStyle.Fill;
            treeView.BeforeExpand += new TreeViewCancelEventHandler(OnBeforeExpand);
            treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(OnNodeMouseClick);
            treeView.ItemDrag += new ItemDragEventHandler(m_impl.DragDrop);
            m_impl.set_owner(this);
            Controls.Add(treeView);
            AddProviders("dbExpress", TVNodeType.DbxProviderRoot, m_dbxDataSource);
            AddProviders("ADO.NET", TVNodeType.AdoNetProviderRoot, new AdoNetDataSource());
        }

        public DbxConnectionManager DbxConnectionManager
        {
            get { return m_dbxDataSource.Manager; }
        }

        /// <summary>The context menu of the selected node, null where it has none.</summary>
        public ContextMenu currentTreeViewContextMenu()
        {
            TreeNode node = treeView.SelectedNode;
            return node != null && node.Tag != null ? ((TVData)node.Tag).ContextMenu : null;
        }

        private void AddProviders(string text, TVNodeType rootType, ISQLDataSource dataSource)
        {
            TreeNode root = AddNode(treeView.Nodes, text, new TVData(null, rootType, dataSource));
            foreach (string provider in dataSource.GetProviders())
            {
                TreeNode providerNode = AddNode(root.Nodes, provider, new TVData(null, TVNodeType.Provider, dataSource));
                foreach (string connection in dataSource.GetConnections(provider))
                {
                    TreeNode connectionNode = AddNode(providerNode.Nodes, connection, null);
                    connectionNode.Tag = new TVData(ConnectionMenu(connectionNode), TVNodeType.Connection, dataSource, null, connectionNode, null, null);
                    connectionNode.Nodes.Add(String.Empty);
                }
            }
        }

        private static TreeNode AddNode(TreeNodeCollection nodes, string text, TVData data)
        {
            TreeNode node = nodes.Add(text);
            node.Tag = data;
            return node;
        }

        private ContextMenu ConnectionMenu(TreeNode connectionNode)
        {
            ContextMenu menu = new ContextMenu();
            menu.MenuItems.Add("Refresh", delegate { connectionNode.Collapse(); connectionNode.Nodes.Clear(); connectionNode.Nodes.Add(String.Empty); connectionNode.Expand(); });
            menu.MenuItems.Add("Close Connection", delegate
            {
                ConnWrapper connection = ((TVData)connectionNode.Tag).Connection;
                if (connection != null)
                    connection.Close();
                connectionNode.Collapse();
            });
            return menu;
        }

        /// <summary>
        /// A table's or view's menu: its data opens in a page of the IDE (the explorer's events'
        /// ShowTabControl, a table data page named after the table, its connection's name the
        /// prefix).
        /// </summary>
        private ContextMenu TableMenu(TreeNode tableNode)
        {
            ContextMenu menu = new ContextMenu();
            menu.MenuItems.Add("Retrieve Data From Table", delegate
            {
                TVData data = (TVData)tableNode.Tag;
                IDataExplorerEvents events = m_impl.GetDataExplorerEvents();
                if (events != null)
                    events.ShowTabControl(data.Connection, tableNode.Text, data.TableDef.schemaName, data.TableDef.tableName,
                        data.TableDef.quotedName, tableNode.Parent.Parent.Text, false, TabControlType.TableData, (ITablesNode)tableNode.Parent.Tag);
            });
            return menu;
        }

        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView.SelectedNode = e.Node;
        }

        /// <summary>
        /// A connection opens on its first expansion (an ADO.NET one through the connection
        /// manager, a dbExpress one through the AdoDbxClient provider) and shows its tables and
        /// views; a table or view shows its columns.
        /// </summary>
        private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TVData data = e.Node.Tag as TVData;
            if (data == null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
                return;
            e.Node.Nodes.Clear();
            switch (data.NodeType)
            {
                case TVNodeType.Connection:
                    if (data.Connection == null)
                        data.Connection = data.UseExplorerSQLDataSource is DbxDataSource
                            ? AdoNetDataSource.Manager.NewDBXConnection(e.Node.Text, e.Node.Parent.Text)
                            : AdoNetDataSource.Manager.NewConnection(e.Node.Text);
                    if (data.Connection.State != ConnectionState.Open)
                        data.Connection.Open();
                    AddRoot(e.Node, "Tables", TVNodeType.TableRoot, data);
                    AddRoot(e.Node, "Views", TVNodeType.ViewRoot, data);
                    break;
                case TVNodeType.TableRoot:
                    PopulateTableNodes(e.Node, ExplorerTableType.Table);
                    break;
                case TVNodeType.ViewRoot:
                    PopulateTableNodes(e.Node, ExplorerTableType.View);
                    break;
                case TVNodeType.Table:
                case TVNodeType.View:
                    InitializeColumnNodes(e.Node, "tblcolumn");
                    break;
            }
        }

        private void AddRoot(TreeNode parent, string text, TVNodeType type, TVData connection)
        {
            TreeNode node = parent.Nodes.Add(text);
            node.Tag = new TVTablesData(null, type, connection.UseExplorerSQLDataSource, connection.Connection, node, null, null, this);
            node.Nodes.Add(String.Empty);
        }

        /// <summary>
        /// Lists under a tables (or views) node the connection's tables of that kind, each a node
        /// whose columns show when it is expanded; the connection's schema collection "Tables"
        /// names them.
        /// </summary>
        public void PopulateTableNodes(TreeNode node, ExplorerTableType tableType)
        {
            TVData data = (TVData)node.Tag;
            node.Nodes.Clear();
            string kind = tableType == ExplorerTableType.View ? "VIEW" : "TABLE";
            TVNodeType nodeType = tableType == ExplorerTableType.View ? TVNodeType.View : TVNodeType.Table;
            foreach (DataRow row in data.Connection.AdoNetConnection.GetSchema("Tables").Rows)
            {
                if (!kind.Equals(Field(row, "TABLE_TYPE", "TableType"), StringComparison.OrdinalIgnoreCase))
                    continue;
                string tableName = Field(row, "TABLE_NAME", "TableName");
                TreeNode tableNode = node.Nodes.Add(tableName);
                tableNode.Tag = new TVTablesData(TableMenu(tableNode), nodeType, data.UseExplorerSQLDataSource, data.Connection, tableNode,
                    Field(row, "TABLE_SCHEMA", "SchemaName"), tableName, this);
                tableNode.Nodes.Add(String.Empty);
            }
        }

        /// <summary>Lists under a table's node its columns (name and type), from "Columns".</summary>
        public void InitializeColumnNodes(TreeNode node, string imageKey)
        {
            TVData data = (TVData)node.Tag;
            node.Nodes.Clear();
            DataTable columns = data.Connection.AdoNetConnection.GetSchema("Columns",
                new string[] { null, data.TableDef.schemaName, data.TableDef.tableName });
            foreach (DataRow row in columns.Rows)
            {
                TreeNode columnNode = node.Nodes.Add(Field(row, "COLUMN_NAME", "ColumnName") + " (" + Field(row, "DATA_TYPE", "TypeName") + ")");
                columnNode.ImageKey = imageKey;
                columnNode.Tag = new TVData(null, TVNodeType.Column, data.UseExplorerSQLDataSource);
            }
        }

        /// <summary>
        /// A BDP connection's name for schemaName.objectName as its driver's metadata gives it:
        /// quoted where the driver says the object needs it (as 009's BdpCopyTable asks).
        /// </summary>
        public static string GetQuotedName(ISQLMetaData mData, string schemaName, string objectName)
        {
            mData.SetProperty(MetaDataProps.CATALOG, schemaName);
            mData.SetProperty(MetaDataProps.TABLE, objectName);
            object quoted = false;
            mData.GetProperty(MetaDataProps.OBJECT_QUOTED, out quoted);
            object name;
            mData.GetProperty(quoted is bool && (bool)quoted ? MetaDataProps.OBJECT_QUOTED_NAME : MetaDataProps.OBJECT_UNQUOTED_NAME, out name);
            return name.ToString();
        }

        /// <summary>A row's value under the first of its names that the table has (the ADO.NET
        /// providers' schema collections and the DBX typed tables name them differently).</summary>
        private static string Field(DataRow row, string name, string otherName)
        {
            string column = row.Table.Columns.Contains(name) ? name : otherName;
            return row.Table.Columns.Contains(column) && !row.IsNull(column) ? row[column].ToString() : null;
        }
    }
}
