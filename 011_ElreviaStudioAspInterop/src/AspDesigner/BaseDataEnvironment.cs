// The web form designer's data environment base (Elrevia.Studio.AspDesigner, missing from the
// parts): what the data source designers ask of the IDE's connections, over the members its
// subclass in this part (DataEnvironment) overrides and calls.
using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel.Design.Data;
using System.Configuration;
using System.Data.Common;
using System.Web.UI.Design;
using System.Windows.Forms;

namespace Elrevia.Studio.AspDesigner
{
    public abstract class BaseDataEnvironment : IDataEnvironment
    {
        protected abstract IServiceProvider ServiceProvider { get; }

        protected abstract ICollection Connections { get; }

        protected abstract DbConnection GetDesignTimeConnection(DesignerDataConnection connection);

        protected abstract string BuildQuery(IWin32Window owner, DesignerDataConnection connection, QueryBuilderMode builderMode, string initialQueryText);

        protected abstract IDesignerDataSchema GetConnectionSchema(DesignerDataConnection connection);

        protected abstract DesignerDataConnection GetDesignTimeDesignerDataConnection(DesignerDataConnection connection);

        protected abstract IWebApplication GetWebApplicationService();

        /// <summary>The connection strings of the web application's web.config, each as a configured connection.</summary>
        protected ICollection WebConfigConnections
        {
            get
            {
                ArrayList connections = new ArrayList();
                IWebApplication webApplication = GetWebApplicationService();
                if (webApplication != null)
                {
                    Configuration configuration = webApplication.OpenWebConfiguration(true);
                    foreach (ConnectionStringSettings settings in configuration.ConnectionStrings.ConnectionStrings)
                    {
                        connections.Add(new DesignerDataConnection(settings.Name, settings.ProviderName, settings.ConnectionString, true));
                    }
                }
                return connections;
            }
        }

        protected DbProviderFactory GetDbProviderFactory(string providerName)
        {
            return DbProviderFactories.GetFactory(providerName);
        }

        /// <summary>A connection of the factory with the connection string; null if the factory makes none.</summary>
        protected DbConnection CreateConnection(DbProviderFactory factory, string connectionString)
        {
            DbConnection connection = factory.CreateConnection();
            if (connection != null)
            {
                connection.ConnectionString = connectionString;
            }
            return connection;
        }

        ICollection IDataEnvironment.Connections
        {
            get { return Connections; }
        }

        /// <summary>No connection dialog is offered here: nothing is built.</summary>
        DesignerDataConnection IDataEnvironment.BuildConnection(IWin32Window owner, DesignerDataConnection initialConnection)
        {
            return null;
        }

        string IDataEnvironment.BuildQuery(IWin32Window owner, DesignerDataConnection connection, QueryBuilderMode mode, string initialQueryText)
        {
            return BuildQuery(owner, GetDesignTimeDesignerDataConnection(connection), mode, initialQueryText);
        }

        /// <summary>
        /// The connection's string goes into the web application's web.config under the name given
        /// (replacing one of that name), and the connection comes back configured under it. Without
        /// a web application nothing is written and null comes back.
        /// </summary>
        DesignerDataConnection IDataEnvironment.ConfigureConnection(IWin32Window owner, DesignerDataConnection connection, string name)
        {
            IWebApplication webApplication = GetWebApplicationService();
            if (webApplication == null)
            {
                return null;
            }
            Configuration configuration = webApplication.OpenWebConfiguration(false);
            ConnectionStringSettingsCollection connectionStrings = configuration.ConnectionStrings.ConnectionStrings;
            connectionStrings.Remove(name);
            connectionStrings.Add(new ConnectionStringSettings(name, connection.ConnectionString, connection.ProviderName));
            configuration.Save();
            return new DesignerDataConnection(name, connection.ProviderName, connection.ConnectionString, true);
        }

        /// <summary>
        /// A configured connection is read from the configuration's connection strings at run time;
        /// another is its connection string.
        /// </summary>
        CodeExpression IDataEnvironment.GetCodeExpression(DesignerDataConnection connection)
        {
            if (!connection.IsConfigured)
            {
                return new CodePrimitiveExpression(connection.ConnectionString);
            }
            return new CodePropertyReferenceExpression(
                new CodeIndexerExpression(
                    new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(typeof(ConfigurationManager)), "ConnectionStrings"),
                    new CodePrimitiveExpression(connection.Name)),
                "ConnectionString");
        }

        IDesignerDataSchema IDataEnvironment.GetConnectionSchema(DesignerDataConnection connection)
        {
            return GetConnectionSchema(GetDesignTimeDesignerDataConnection(connection));
        }

        DbConnection IDataEnvironment.GetDesignTimeConnection(DesignerDataConnection connection)
        {
            return GetDesignTimeConnection(GetDesignTimeDesignerDataConnection(connection));
        }
    }

    /// <summary>The web form designer's strings.</summary>
    public static class AspDesignerResources
    {
        private static readonly Elrevia.Globalization.ResourceStringManager strings =
            new Elrevia.Globalization.ResourceStringManager("Elrevia.Studio.AspDesigner.Resources", typeof(AspDesignerResources).Assembly);

        public static string GetString(string name)
        {
            return strings.GetString(name);
        }
    }
}
