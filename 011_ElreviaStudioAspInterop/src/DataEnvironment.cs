/*
 * Supplies the web form designer's data services: a connection list, design-time connections with
 * |DataDirectory| expanded to the project's App_Data folder, schema lookup, and a query builder
 * limited to SELECT. The connection list puts the base class's web config connections first, then
 * the connection strings of the global ADO.NET connection manager. Project paths and the web
 * application service are read through the service provider given to the constructor, which every
 * method here shares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Configuration;

using Elrevia.Studio.AdoDesign;
using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.ToolsAPI;
using ZaldeTix.Explorer;

namespace Elrevia.Studio.AspInterop
{
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Scope = "type", Target = "Elrevia.Studio.AspInterop.URLConverter")]
    internal class DataEnvironment : BaseDataEnvironment
    {
        private IServiceProvider serviceProvider;

        public DataEnvironment(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Picks the connection-string key that holds a database file path. The match on provider
        /// name is exact, case-sensitive and culture-invariant: the two local and remote client
        /// providers use database, SqlClient uses AttachDBFilename, and OleDb uses Initial File
        /// Name. Any other provider name, null included, gets its connection string back unchanged.
        /// </summary>
        private string ExpandDataDirectoryMacro(DesignerDataConnection connection)
        {
            string processedConnectionString = connection.ConnectionString;
            string providerName = connection.ProviderName;
            string keyName = null;
            if (string.Compare(providerName, "ZaldeTix.BlackfishSQL.LocalClient", false, CultureInfo.InvariantCulture) == 0)
            {
                keyName = "database";
            }
            else if (string.Compare(providerName, "ZaldeTix.BlackfishSQL.RemoteClient", false, CultureInfo.InvariantCulture) == 0)
            {
                keyName = "database";
            }
            else if (string.Compare(providerName, "System.Data.SqlClient", false, CultureInfo.InvariantCulture) == 0)
            {
                keyName = "AttachDBFilename";
            }
            else if (string.Compare(providerName, "System.Data.OleDb", false, CultureInfo.InvariantCulture) == 0)
            {
                keyName = "Initial File Name";
            }
            if (keyName != null)
            {
                return ExpandDataDirectoryMacro(keyName, processedConnectionString);
            }
            return processedConnectionString;
        }

        /// <summary>
        /// Rewrites keyName=|DataDirectory|rest into keyName=&lt;project folder&gt;\App_Data\rest.
        /// Spaces are allowed around the equals sign, the key is matched case-insensitively, and
        /// rest runs up to the next semicolon. For example, database = |DataDirectory|\db.jdb; in a
        /// project at C:\Site becomes database=C:\Site\App_Data\db.jdb;. With no match, no project
        /// service, or any exception, the input string is returned as it was.
        /// </summary>
        private string ExpandDataDirectoryMacro(string keyName, string connectionString)
        {
            // Expand relative paths in connection string:
            //   keyName   =   |DataDirectory|....    replace with the App_Data path 

            string pattern = @keyName + "[ ]*=[ ]*\\|DataDirectory\\|([^;]*)";
            try
            {
                Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
                Match match = reg.Match(connectionString);
                if (match.Success && match.Groups.Count == 2)
                {
                    IOTAProject project = (IOTAProject)serviceProvider.GetService(typeof(IOTAProject));
                    if (project != null)
                    {
                        string projectFolder = Path.GetDirectoryName(project.FileName);
                        string appDataFolder = Path.Combine(projectFolder, "App_Data");
                        // Leading slashes are trimmed so Path.Combine does not treat the rest as a
                        // rooted path and drop the App_Data folder.
                        string fileName = Path.Combine(appDataFolder, match.Groups[1].Value.TrimStart('\\', '/'));
                        connectionString = reg.Replace(connectionString, keyName + "=" + fileName);
                    }
                }
            }
            catch
            {
            }
            return connectionString;
        }

        protected override IServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
        }

        /// <summary>
        /// The macro is expanded first so the provider opens the real file path; the connection is
        /// then built from the factory for the connection's provider name.
        /// </summary>
        protected override DbConnection GetDesignTimeConnection(DesignerDataConnection connection)
        {
            // Expand macros if there are any
            string expandedConnectionString = ExpandDataDirectoryMacro(connection);

            DbProviderFactory factory = GetDbProviderFactory(connection.ProviderName);
            DbConnection designTimeConnection = CreateConnection(factory, expandedConnectionString);
            if (designTimeConnection == null)
                return null;

            return designTimeConnection;
        }

        /// <summary>
        /// Only Select opens the query builder, seeded with the connection's schema, its name and
        /// the current query text. Delete, Insert and Update show a not-supported message. The
        /// result is the dialog's query text on OK and null in every other case, including modes
        /// not listed.
        /// </summary>
        protected override string BuildQuery(IWin32Window owner,
                                             DesignerDataConnection connection,
                                             QueryBuilderMode builderMode,
                                             string initialQueryText)
        {
            string result = null;
            switch (builderMode)
            {
            case QueryBuilderMode.Delete:
                MessageBox.Show(AspDesignerResources.GetString("strQueryBuilderDoesNotSupportDelete"));
                result = null;
                break;
            case QueryBuilderMode.Insert:
                MessageBox.Show(AspDesignerResources.GetString("strQueryBuilderDoesNotSupportInsert"));
                result = null;
                break;
            case QueryBuilderMode.Select:
            {
                QueryBuilderDialog dialog = new QueryBuilderDialog(this.GetConnectionSchema(connection), connection.Name, initialQueryText);
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    result = dialog.QueryText;
                }
                else
                {
                    result = null;
                }
                break;
            }
            case QueryBuilderMode.Update:
                MessageBox.Show(AspDesignerResources.GetString("strQueryBuilderDoesNotSupportUpdate"));
                result = null;
                break;
            }
            return result;
        }

        /// <summary>
        /// Returns null for a missing connection or connection string, or when building the schema
        /// throws. The schema object only stores its arguments, so metadata is not read here.
        /// </summary>
        protected override IDesignerDataSchema GetConnectionSchema(DesignerDataConnection connection)
        {
            if (connection == null || connection.ConnectionString == null)
                return null;

            try
            {
                return new WebFormDesignerDataSchema(serviceProvider, connection);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Create design time connection from the passed connection
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>A DesignerDataConnection object</returns>
        protected override DesignerDataConnection GetDesignTimeDesignerDataConnection(DesignerDataConnection connection)
        {
            try
            {
                // The same connection object is handed back; macro expansion happens only in
                // GetDesignTimeConnection.
                return connection;
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override IWebApplication GetWebApplicationService()
        {
            return (IWebApplication)serviceProvider.GetService(typeof(IWebApplication));
        }

        /// <summary>
        /// Builds a new list on every read, with no de-duplication. Web config connections come
        /// first, then one DesignerDataConnection per entry of the global connection manager, in
        /// that manager's order. If reading the web config connections throws, the list holds only
        /// the global ones.
        /// </summary>
        protected override System.Collections.ICollection Connections
        {
            get
            {
                System.Collections.ArrayList arr = new System.Collections.ArrayList();

                // Add any special WebConfig connections.
                try
                {
                    System.Collections.ICollection configConnections = WebConfigConnections;
                    // Inserting at index 0 into the empty list places the web config connections
                    // ahead of the global ones.
                    arr.InsertRange(0, configConnections);
                }
                catch (System.Exception)
                {
                }

                // Add the predefined DataConnections
                ConnectionStringSettingsCollection connectionStrings = AdoNetConnectionManager.Instance.GetConnectionStrings();
                for (int i = 0; i < connectionStrings.Count; i++)
                {
                    arr.Add(new DesignerDataConnection(connectionStrings[i].Name,
                                                       connectionStrings[i].ProviderName,
                                                       connectionStrings[i].ConnectionString));
                }
                return arr;
            }
        }
    }
}
