using System;
using System.Data.Common;
using Elrevia.Studio.AdoDesign;

namespace Elrevia.Studio.Database.DbxExpressDataProvider
{
    /// <summary>
    /// The properties of an ADO.NET connection that the data connection dialog edits (in no file;
    /// written from its callers, the AdoDbx connection properties and their control properties):
    /// the keys of the provider's own connection string builder, the provider found by its
    /// invariant name among the installed ADO.NET providers.
    /// </summary>
    public class AdoDotNetConnectionProperties : IDataConnectionProperties
    {
        private DbProviderFactory factory;
        private DbConnectionStringBuilder connectionStringBuilder;

        public event EventHandler PropertyChanged;

        public AdoDotNetConnectionProperties(string providerName)
        {
            factory = DbProviderFactories.GetFactory(providerName);
            connectionStringBuilder = factory.CreateConnectionStringBuilder();
        }

        protected DbConnectionStringBuilder ConnectionStringBuilder
        {
            get { return connectionStringBuilder; }
        }

        /// <summary>Whether the dialog may take the properties; any set will do here.</summary>
        public virtual bool IsComplete
        {
            get { return true; }
        }

        public virtual bool IsExtensible
        {
            get { return true; }
        }

        /// <summary>A property's value, null where the string has none.</summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                return connectionStringBuilder.TryGetValue(propertyName, out value) ? value : null;
            }
            set
            {
                connectionStringBuilder[propertyName] = value;
                OnPropertyChanged();
            }
        }

        public void Add(string propertyName)
        {
            if (!Contains(propertyName))
                this[propertyName] = String.Empty;
        }

        public bool Contains(string propertyName)
        {
            return connectionStringBuilder.ContainsKey(propertyName);
        }

        public void Parse(string s)
        {
            connectionStringBuilder.ConnectionString = s;
            OnPropertyChanged();
        }

        public void Remove(string propertyName)
        {
            if (connectionStringBuilder.Remove(propertyName))
                OnPropertyChanged();
        }

        public void Reset()
        {
            connectionStringBuilder.Clear();
            OnPropertyChanged();
        }

        public void Reset(string propertyName)
        {
            Remove(propertyName);
        }

        /// <summary>Opens and closes a connection of the provider on the properties.</summary>
        public void Test(IServiceProvider serviceProvider)
        {
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = ToFullString();
                connection.Open();
            }
        }

        /// <summary>The connection string without its password.</summary>
        public string ToDisplayString()
        {
            DbConnectionStringBuilder display = new DbConnectionStringBuilder();
            display.ConnectionString = ToFullString();
            display.Remove("Password");
            return display.ConnectionString;
        }

        public string ToFullString()
        {
            return connectionStringBuilder.ConnectionString;
        }

        protected void OnPropertyChanged()
        {
            if (PropertyChanged != null)
                PropertyChanged(this, EventArgs.Empty);
        }
    }
}
