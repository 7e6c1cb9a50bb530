// Stands in for the native IDE core's use of the data explorer (049): the explorer's ADO.NET
// connections, kept in its settings through its connection manager, listed as the explorer's
// tree lists them (ISQLDataSource), and one opened through its connection wrapper; the DBX
// connections of the dbExpress settings files the registry names (as the IDE's install names them);
// and the core's pages that the explorer opens a table's data in (ExplorerPages, the core's
// IDataExplorerEvents).
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Studio.AdoDesign;
using Elrevia.Studio.Interop;
using Microsoft.Win32;
using ZaldeTix.Explorer;
using ZaldeTix.Schema;

namespace IdeHost
{
    public static class Jobs049
    {
        /// <summary>
        /// name "odbc connection string": the connection is added to the explorer's settings
        /// (the user's DataExplorer.config under the IDE's application data folder) unless there,
        /// its string set and saved; then each provider the explorer offers and its connections are
        /// listed, and the named one is opened through its ConnWrapper. With a folder, its
        /// dbxdrivers.ini and dbxconnections.ini are named in the registry as the IDE's install
        /// names them, and the explorer's DBX drivers and their connections are listed from them.
        /// </summary>
        public static int Explorer(string[] args)
        {
            AdoNetConnectionManager manager = AdoNetDataSource.Manager;
            if (!manager.ConnectionExists(args[0]))
                manager.AddConnectionByInvariantName("System.Data.Odbc", args[0]);
            manager.SetConnectionString(args[0], args[1]);
            manager.SaveChanges();
            Console.WriteLine("settings: {0}", AdoNetConfigManager.Config.FilePath);

            ISQLDataSource source = new AdoNetDataSource();
            foreach (string provider in source.GetProviders())
            {
                Console.WriteLine("provider {0}: {1}", provider, String.Join(", ", source.GetConnections(provider)));
                Console.WriteLine("  objects: {0}", String.Join(", ", source.GetDbObjectTypes(provider)));
            }

            if (args.Length > 2)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ZALVETOR\QUAVABEX\6.0\dbExpress"))
                {
                    key.SetValue("Driver Registry File", Path.GetFullPath(Path.Combine(args[2], "dbxdrivers.ini")));
                    key.SetValue("Connection Registry File", Path.GetFullPath(Path.Combine(args[2], "dbxconnections.ini")));
                }
                // The dbExpress framework (005) that the AdoDbxClient provider opens a DBX
                // connection through finds the same files under its own version's key.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Branetec\QUAVABEX\9.0\dbExpress"))
                {
                    key.SetValue("Driver Registry File", Path.GetFullPath(Path.Combine(args[2], "dbxdrivers.ini")));
                    key.SetValue("Connection Registry File", Path.GetFullPath(Path.Combine(args[2], "dbxconnections.ini")));
                }
                ISQLDataSource dbx = new DbxDataSource();
                foreach (string driver in dbx.GetProviders())
                    Console.WriteLine("dbx driver {0}: {1}", driver, String.Join(", ", dbx.GetConnections(driver)));
            }

            ConnWrapper connection = manager.NewConnection(args[0]);
            try
            {
                connection.Open();
                Console.WriteLine("{0} ({1}): {2}, {3}", args[0], connection.InvariantProviderName, connection.State, connection.AdoNetConnection.ServerVersion);
                connection.Close();
                Console.WriteLine("{0}: {1}", args[0], connection.State);
                return 0;
            }
            catch (Exception E)
            {
                Console.WriteLine("open stops: {0}: {1}", E.GetType().FullName, E.Message);
                return 1;
            }
        }
            /// <summary>
        /// name [table]: the explorer's tool window as the IDE gets it (IDataExplorer's
        /// GetDataExplorerControl) under Xvfb: its tree of providers and connections is printed,
        /// the named connection is selected and its context menu read as the IDE reads it
        /// (GetMenuCommandCount, GetMenuCommand), then expanded, which opens it and lists its tables
        /// (and a table's columns, with a table named). The name is an ADO.NET or a dbExpress
        /// connection's, in any letter case.
        /// </summary>
        public static int ExplorerTree(string[] args)
        {
            // The MySQL driver's packages, as the IDE loads them: the AdoDbxClient provider's
            // MySQL unit (which registers the driver) and its metadata reader.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            IDataExplorer explorer = new DataExplorer();
            IInteropWindow window = explorer.GetDataExplorerControl();
            try
            {
                TreeView tree = (TreeView)Control.FromHandle(window.Handle).Controls[0].Controls[0];
                TreeNode connection = null;
                foreach (TreeNode root in tree.Nodes)
                {
                    Console.WriteLine(root.Text);
                    foreach (TreeNode provider in root.Nodes)
                    {
                        Console.WriteLine("  {0}: {1}", provider.Text, provider.Nodes.Count);
                        foreach (TreeNode node in provider.Nodes)
                            if (String.Equals(node.Text, args[0], StringComparison.OrdinalIgnoreCase))
                                connection = node;
                    }
                }
                if (connection == null)
                {
                    Console.WriteLine("no connection {0}", args[0]);
                    return 1;
                }
                tree.SelectedNode = connection;
                DataExplorer commands = (DataExplorer)explorer;
                int count = commands.GetMenuCommandCount();
                for (int i = 0; i < count; i++)
                    Console.WriteLine("menu {0}", commands.GetMenuCommand(i).Text);
                try
                {
                    connection.Expand();
                    TreeNode tables = connection.Nodes[0];
                    tables.Expand();
                    Console.WriteLine("{0}/{1}: {2}", connection.Text, tables.Text, tables.Nodes.Count);
                    foreach (TreeNode table in tables.Nodes)
                    {
                        Console.WriteLine("  {0}", table.Text);
                        if (args.Length > 1 && table.Text == args[1])
                        {
                            table.Expand();
                            foreach (TreeNode column in table.Nodes)
                                Console.WriteLine("    {0}", column.Text);
                        }
                    }
                    return 0;
                }
                catch (Exception E)
                {
                    Console.WriteLine("expand stops: {0}: {1}", E.GetType().FullName, E.Message);
                    return 1;
                }
            }
            finally
            {
                explorer.DisposeDataExplorerControl();
            }
        }

        /// <summary>
        /// name table: the table viewer shows the table's rows (its first 100) over the named
        /// connection of the explorer's settings, under Xvfb, and its grid's rows are printed.
        /// </summary>
        public static int TableView(string[] args)
        {
            ConnWrapper connection = AdoNetDataSource.Manager.ConnectionExists(args[0])
                ? AdoNetDataSource.Manager.NewConnection(args[0]) : DbxConnection(args[0]);
            if (connection == null)
            {
                Console.WriteLine("no connection {0}", args[0]);
                return 1;
            }
            TableViewerControl viewer;
            bool shown;
            try
            {
                viewer = new TableViewerControl();
            }
            catch (Exception E)
            {
                Console.WriteLine("viewer stops: {0}: {1}", E.GetType().FullName, E.Message);
                return 1;
            }
            using (viewer)
            {
                viewer.ShowTable(connection, null, args[1], args[1], false);
                shown = PrintRows(viewer, args[1]);
            }
            connection.Close();
            return shown ? 0 : 1;
        }

        /// <summary>
        /// name table: the table designer (TableDesignControl, with its TableDesignerImpl) shows the table's columns over the named connection,
        /// read through the connection's metadata loader, under Xvfb; its grid's rows are printed.
        /// </summary>
        public static int TableDesign(string[] args)
        {
            ConnWrapper connection = AdoNetDataSource.Manager.ConnectionExists(args[0])
                ? AdoNetDataSource.Manager.NewConnection(args[0]) : DbxConnection(args[0]);
            if (connection == null)
            {
                Console.WriteLine("no connection {0}", args[0]);
                return 1;
            }
            using (TableDesignControl designer = new TableDesignControl())
            {
                Console.WriteLine("{0} ({1})", new TableInfo(null, args[1], connection).quotedName, connection.DatabaseProduct);
                try
                {
                    designer.ShowTableDesign(connection, "Table Design: " + args[1], null, args[1], null);
                }
                catch (Exception E)
                {
                    Console.WriteLine("designer stops: {0}: {1}", E.GetType().FullName, E.Message);
                    return 1;
                }
                Console.WriteLine("{0}: {1} columns", args[1], designer.dataTable1.Rows.Count);
                foreach (DataRow row in designer.dataTable1.Rows)
                    Console.WriteLine(String.Join(" | ", Array.ConvertAll(row.ItemArray, Convert.ToString)));
            }
            connection.Close();
            return 0;
        }

        /// <summary>
        /// name table: the data explorer as the IDE runs it: the explorer's services that its IDE
        /// side registered (DataExplorerIDEServices) asked for the application's folder, its tool
        /// window's providers and connections listed, the connection expanded (opened) and its
        /// table's context menu read and run as the IDE runs it (GetMenuCommandCount,
        /// GetMenuCommand, ExecuteMenuCommand): "Retrieve Data From Table" asks the explorer's IDE
        /// side (DataExplorerIDEImpl) for the IDE's pages, which open the table's data in a
        /// TableViewer page; its rows are printed and the page is closed again.
        /// </summary>
        public static int ExplorerIde(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            IDataExplorerApplicationService application = (IDataExplorerApplicationService)
                DataExplorerIDEServicesContainer.GetService(typeof(IDataExplorerApplicationService));
            Console.WriteLine("application data: {0}", application.ApplicationDataDirectory);
            IDataExplorer explorer = new DataExplorer();
            IInteropWindow window = explorer.GetDataExplorerControl();
            try
            {
                TreeView tree = (TreeView)Control.FromHandle(window.Handle).Controls[0].Controls[0];
                TreeNode connection = null;
                foreach (TreeNode root in tree.Nodes)
                    foreach (TreeNode provider in root.Nodes)
                    {
                        Console.WriteLine("{0}/{1}: {2}", root.Text, provider.Text, provider.Nodes.Count);
                        foreach (TreeNode node in provider.Nodes)
                            if (String.Equals(node.Text, args[0], StringComparison.OrdinalIgnoreCase))
                                connection = node;
                    }
                if (connection == null)
                {
                    Console.WriteLine("no connection {0}", args[0]);
                    return 1;
                }
                TreeNode table = null;
                try
                {
                    connection.Expand();
                    connection.Nodes[0].Expand();
                    foreach (TreeNode node in connection.Nodes[0].Nodes)
                        if (node.Text == args[1])
                            table = node;
                }
                catch (Exception E)
                {
                    Console.WriteLine("expand stops: {0}: {1}", E.GetType().FullName, E.Message);
                    return 1;
                }
                if (table == null)
                {
                    Console.WriteLine("no table {0} in {1}", args[1], connection.Text);
                    return 1;
                }
                tree.SelectedNode = table;
                DataExplorer commands = (DataExplorer)explorer;
                int count = commands.GetMenuCommandCount();
                for (int i = 0; i < count; i++)
                {
                    Console.WriteLine("menu {0}", commands.GetMenuCommand(i).Text);
                    if (commands.GetMenuCommand(i).Text == "Retrieve Data From Table")
                        commands.ExecuteMenuCommand(i);
                }
                if (ExplorerPages.Viewer == null)
                {
                    Console.WriteLine("no page opened");
                    return 1;
                }
                Console.WriteLine("page {0}", ExplorerPages.Caption);
                PrintRows(ExplorerPages.Viewer, args[1]);
                ((IDataExplorerEvents)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(IDataExplorerEvents))).CloseOpenTabs(args[1]);
                Console.WriteLine("page closed: {0}", ExplorerPages.Viewer == null);
                return 0;
            }
            finally
            {
                explorer.DisposeDataExplorerControl();
            }
        }

        /// <summary>
        /// driver host database user password: the data connection dialog's dbExpress source, as
        /// the dialog builds it from its factories: the data source and its provider, the pair's
        /// description and connection properties (found by the factories' controller); the driver
        /// chosen through the properties' control side (which copies the driver's defaults from
        /// the dbExpress settings), the server, database, user and password set as its fields set
        /// them; the connection string printed and the connection tested.
        /// </summary>
        public static int ConnectionProperties(string[] args)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            DataConnectionSource source = new AdoDbxDataConnectionSourceFactory().CreateDataSource();
            DataConnectionSourceProvider provider = new AdoDbxDataConnectionSourceProviderFactory().CreateProvider();
            source.Providers.Add(provider);
            Console.WriteLine("{0}: {1}", source.FormatDataSourceName(provider), provider.GetDescription(source));
            if (!provider.SupportsDataSource(source))
            {
                Console.WriteLine("no properties for {0}", provider.Name);
                return 1;
            }
            IDataConnectionProperties properties = provider.CreateConnectionProperties(source);
            Console.WriteLine("complete: {0}", properties.IsComplete);
            IAdoDbxConnectionControlProperties fields = ((IAdoDbxDataConnectionProperties)properties).CreateAdoDbxConnectionProperties();
            fields.DriverName = args[0];
            fields.ServerName = args[1];
            fields.DatabaseName = args[2];
            fields.UserName = args[3];
            fields.Password = args[4];
            Console.WriteLine("complete: {0}", properties.IsComplete);
            Console.WriteLine(properties.ToDisplayString());
            try
            {
                properties.Test(null);
                Console.WriteLine("test: succeeded");
                return 0;
            }
            catch (Exception E)
            {
                Console.WriteLine("test stops: {0}: {1}", E.GetType().FullName, E.Message);
                return 1;
            }
        }

        /// <summary>The grid's rows of a table viewer showing a table; false when it shows none.</summary>
        private static bool PrintRows(TableViewerControl viewer, string name)
        {
            DataGridView grid = null;
            foreach (Control control in viewer.Controls)
                if (control is DataGridView)
                    grid = (DataGridView)control;
            // a query that fails is shown in the viewer's message, and the grid is given no rows
            if (grid.DataSource == null)
                return false;
            DataTable table = ((DataSet)grid.DataSource).Tables[grid.DataMember];
            Console.WriteLine("{0}: {1} rows, {2}", name, table.Rows.Count, grid.ReadOnly ? "read-only" : "editable");
            foreach (DataRow row in table.Rows)
                Console.WriteLine(String.Join(" | ", Array.ConvertAll(row.ItemArray, Convert.ToString)));
            return true;
        }

        /// <summary>
        /// The core's pages that the explorer opens objects in (its IDataExplorerEvents): a table's
        /// data, design or a procedure opens in a page of the explorer's TableViewer, captioned
        /// prefix and name; closing an object's pages saves and closes them. One page is kept, as
        /// the job shows one.
        /// </summary>
        public class ExplorerPages : IDataExplorerEvents
        {
            public static string Caption;
            public static TableViewerControl Viewer;
            private static ITableViewer pages;
            private static TabControlType pageType;

            public void ShowTabControl(ConnWrapper connection, string tabName, string schemaName, string tableName, string quotedName, string prefix,
                bool showSQL, TabControlType vtype, ITablesNode tablesNode)
            {
                pages = new TableViewer();
                pageType = vtype;
                Caption = prefix + ": " + tabName;
                switch (vtype)
                {
                    case TabControlType.TableData:
                        Viewer = (TableViewerControl)Control.FromHandle(pages.GetTableViewerControl().Handle).Controls[0];
                        pages.ShowTable(connection, schemaName, tableName, quotedName, showSQL);
                        break;
                    case TabControlType.TableDesigner:
                        pages.GetTableDesignerControl();
                        pages.ShowTableDesign(connection, tabName, schemaName, tableName, tablesNode);
                        break;
                    case TabControlType.StoredProcedure:
                        pages.GetStoredProcControl(connection, schemaName, tableName);
                        break;
                    default:
                        pages.GetDataMigrationControl();
                        break;
                }
            }

            public void CloseOpenTabs(string ObjectName)
            {
                if (pages == null || !Caption.EndsWith(": " + ObjectName))
                    return;
                bool closed = pageType == TabControlType.TableDesigner ? pages.CloseTableDesignTab() : pages.CloseTableViewerTab();
                if (closed)
                {
                    pages = null;
                    Viewer = null;
                }
            }

            /// <summary>The core re-reads its Edit menu's state from the page; none is shown here.</summary>
            public void NewSelection()
            {
            }

            /// <summary>The core drops the dbExpress component on the active form; no form designer is active here.</summary>
            public void DoDBXDragDrop(string szNodeName, string szParentNodeName, string szObjectType, string szParams)
            {
            }
        }

        /// <summary>
        /// A dbExpress connection of the explorer's DBX settings by its name (in any letter case),
        /// made as the explorer's tree makes it from its driver's node (NewDBXConnection), with the
        /// MySQL driver's packages started as the IDE loads them; null when no driver has it.
        /// </summary>
        private static ConnWrapper DbxConnection(string name)
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxMySqlClientProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
            ISQLDataSource dbx = new DbxDataSource();
            foreach (string driver in dbx.GetProviders())
                foreach (string connection in dbx.GetConnections(driver))
                    if (String.Equals(connection, name, StringComparison.OrdinalIgnoreCase))
                        return AdoNetDataSource.Manager.NewDBXConnection(connection, driver);
            return null;
        }
    }
}
