/*
 * Tree data for a table node, or for the table root node, in the data explorer; it reloads its
 * child nodes through the owning explorer control.
 */
using System;
using System.Windows.Forms;
using ZaldeTix.Schema;

namespace ZaldeTix.Explorer
{
    internal class TVTablesData: TVData, ITablesNode
    {
        private DataExplorerControl m_control;
        // Constructor
        //-------------------
        public TVTablesData(ContextMenu aContextMenu, TVNodeType aNodeType, ISQLDataSource aDataSource, ConnWrapper aConnection, 
            TreeNode aNode, String schemaName, String tableName, DataExplorerControl control) : 
            base(aContextMenu, aNodeType, aDataSource, aConnection, aNode, schemaName, tableName)
        {
            m_control = control;
        }

        public void Refresh()
        {
            // The table root repopulates its list of tables; any other node reloads its column
            // children using the "tblcolumn" kind.
            if(base.NodeType ==TVNodeType.TableRoot)
                m_control.PopulateTableNodes(m_node, ExplorerTableType.Table);
            else m_control.InitializeColumnNodes(m_node,"tblcolumn");
        }
    };
}
