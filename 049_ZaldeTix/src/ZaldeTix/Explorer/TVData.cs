using System.Windows.Forms;
using ZaldeTix.Schema;

namespace ZaldeTix.Explorer
{
#if TVDATA_NODE_TYPE // TVNodeType.cs holds the fuller copy of this enum, which is built
    enum TVNodeType
    {
        Unknown,
        Dataset,
        ExplorerSQLDataSource,
        TableOrView
    }
#endif

    /// <summary>
    /// Per-node state kept behind a tree node; it keeps the node's icon in step with its
    /// connection's open state.
    /// </summary>
    class TVData
    {
        // ADO.NET connection on the leaf
        private ConnWrapper m_connection = null;
        internal ConnWrapper Connection
        {
            get { return m_connection; }
            set
            {
                m_connection = value;
                if (m_connection != null)
                {
                    // Each non-null assignment adds another handler; nothing here removes one.
                    m_connection.AdoNetConnection.StateChange += new System.Data.StateChangeEventHandler(ConnectionStateChange);
                }
            }
        }
        private System.Windows.Forms.ContextMenu m_contextMenu = null;
        internal System.Windows.Forms.ContextMenu ContextMenu
        {
            set
            {
                m_contextMenu = value;
            }
            get
            {
                return m_contextMenu;
            }
        }

        // internal support this enable us to pass using datasource as ident for node
        private ISQLDataSource useSqlDataSource = null;
        internal ISQLDataSource UseExplorerSQLDataSource
        {
            get
            {
                return useSqlDataSource;
            }
            set
            {
                useSqlDataSource = value;
            }
        }

        TVNodeType nodeType = TVNodeType.Unknown;
        internal TVNodeType NodeType
        {
            get
            {
                return nodeType;
            }
            set
            {
                nodeType = value;
            }
        }
        protected TreeNode m_node;

        private bool expanded;
        internal bool Expanded
        {
            get { return expanded; }
            set { expanded = value; }
        }
        private string metaMode;
        internal string MetaMode
        {
            get { return metaMode; }
            set { metaMode = value; }
        }

        private int imageIndex = 0;
        /// <summary>
        /// Stays 0 until the first connection state event.
        /// </summary>
        internal int ImageIndex
        {
            get { return imageIndex; }
        }

        private bool serverMethod;
        /// <summary>
        /// Whether a procedure node stands for a DataSnap server method (which the IDE side drops
        /// as a TSQLServerMethod); the nodes this tree makes are plain database objects.
        /// </summary>
        internal bool ServerMethod
        {
            get { return serverMethod; }
            set { serverMethod = value; }
        }

        private TableInfo tableDef;
        internal TableInfo TableDef
        {
            get { return tableDef; }
        }

        public TVData(ContextMenu aContextMenu, TVNodeType aNodeType, ISQLDataSource aDataSource,
                    ConnWrapper aConnection, TreeNode aNode, string schemaName, string tableName)
        {
            tableDef = new TableInfo(schemaName, tableName, aConnection);
            ContextMenu = aContextMenu;
            NodeType = aNodeType;
            // Goes through the property so the state handler is attached.
            Connection = aConnection;
            m_node = aNode;
            useSqlDataSource = aDataSource;
        }
        /// <summary>
        /// Leaves connection, node and table names null; TableDef is still built from those nulls.
        /// </summary>
        public TVData(ContextMenu aContextMenu, TVNodeType aNodeType,
            ISQLDataSource aDataSource)
            : this(aContextMenu, aNodeType, aDataSource, null, null, null, null)
        {
        }

        internal void ConnectionStateChange(object sender, System.Data.StateChangeEventArgs e)
        {
            // Nodes from the short constructor have no TreeNode, so only their connection state
            // events are ignored.
            if (m_node != null)
            {
                // Only Open maps to 0; every other state, such as Closed, Connecting or Broken,
                // maps to 9.
                imageIndex = (e.CurrentState == System.Data.ConnectionState.Open) ? 0 : 9;
                m_node.ImageIndex = imageIndex;
                m_node.SelectedImageIndex = imageIndex;
            }
        }
    }
}
