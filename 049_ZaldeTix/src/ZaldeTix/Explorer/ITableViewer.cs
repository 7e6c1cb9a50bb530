/*
 * Declares the COM-visible viewer contract. It extends the edit actions with windows and show
 * calls for table data, stored procedures, table design and data migration, plus closing the
 * viewer and designer tabs.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace ZaldeTix.Explorer
{
    //---------------------------------------------------------
    // ITableViewer
    //---------------------------------------------------------
    [ComVisible(true)]
    [Guid("D5F95223-268D-4440-A535-0757B998C095")] // ITableViewer
    public interface ITableViewer : IDataExplorerEditActions
    {
        IInteropWindow GetTableViewerControl();
        IInteropWindow GetStoredProcControl(ConnWrapper connection, string schemaName, string procedureName);
        IInteropWindow GetTableDesignerControl();
        IInteropWindow GetDataMigrationControl();
        /// <summary>
        /// Each kind of view has its own Show call, unlike the single typed ShowTabControl event;
        /// ShowDataMigration needs only a tab name.
        /// </summary>
        void ShowTable(ConnWrapper connection, string schemaName, string tableName, string quotedName, bool showSQL);
        void ShowProcedure(ConnWrapper connection, string schemaName, string procedureName);
        void ShowTableDesign(ConnWrapper connection, string tabName, string schemaName, string tableName, ITablesNode tablesNode);
        void ShowDataMigration(string tabName);
        bool CloseTableDesignTab();
        bool CloseTableViewerTab();
    }
}
