/*
 * Manages the named ADO.NET connection strings in the per-user configuration and the list of
 * usable providers. The providers are the installed DbProviderFactories entries that also appear
 * in the ADONet section of the assembly-side configuration. Connection entries are edited in an
 * in-memory collection; Add, Delete and SetConnectionString change only memory until SaveChanges
 * writes the file, while RenameConnection saves at once. Connections are built by resolving a
 * provider factory from an invariant name and wrapping the result in a ConnWrapper.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data.Common;
using ZaldeTix.Provider;
using ZaldeTix.Common;
using System.Data;

namespace ZaldeTix.Explorer
{
  public class AdoNetConnectionManager
  {
    /// <summary>
    /// Single shared instance, created lazily under syncRoot.
    /// </summary>
    private static AdoNetConnectionManager m_manager = null;
    private static readonly Object syncRoot = new Object();
    /// <summary>
    /// Parallel arrays: index i of m_ProviderName is the display name whose invariant name sits at
    /// index i of m_ProviderKey.
    /// </summary>
    private string[] m_ProviderName = null;
    private string[] m_ProviderKey = null;
    /// <summary>
    /// Lazily cached collection from the per-user configuration; ReloadConnections replaces it.
    /// </summary>
    private ConnectionStringSettingsCollection m_ConnectionStrings = null;

    public static AdoNetConnectionManager Instance
    {
      get
      {
        // The lock makes the null check and the creation one step, so concurrent first callers
        // still get a single instance.
        lock (syncRoot)
        {
          if (m_manager == null)
            m_manager = new AdoNetConnectionManager();
          return m_manager;
        }
      }
    }
    public ConnectionStringSettingsCollection GetConnectionStrings()
    {
      if (m_ConnectionStrings == null)
        m_ConnectionStrings = AdoNetConfigManager.Config.ConnectionStrings.ConnectionStrings;
      return m_ConnectionStrings;
    }
    /// <summary>
    /// Linear, case-sensitive search of the display names. The arrays are filled only by
    /// LoadProviders, so GetProviderNames must have run first. Returns null for an unknown name.
    /// </summary>
    public string GetProviderInvariantName(string providerName)
    {
      for (int index = 0; index < m_ProviderName.Length; index++)
      {
        if (providerName.Equals(m_ProviderName[index]))
          return m_ProviderKey[index];
      }
      return null;
    }
    /// <summary>
    /// Rebuilds the provider arrays on every call, so newly installed factories show up each time.
    /// </summary>
    public string[] GetProviderNames()
    {
      LoadProviders();
      return m_ProviderName;
    }
    /// <summary>
    /// Two passes over the installed factories: the first counts rows whose InvariantName is listed
    /// as supported, the second fills arrays of exactly that size. For example, 5 installed
    /// factories of which 2 are supported give arrays of length 2, in factory-table order. The
    /// break stops a duplicated supported entry from counting a row twice.
    /// </summary>
    private void LoadProviders()
    {
      DataTable dtFactories = DbProviderFactories.GetFactoryClasses();
      ADONetSection section = (ADONetSection)AdoNetConfigManager.AppConfig.GetSection("ADONet");
      int nCount = 0;
      foreach (DataRow dr in dtFactories.Rows)
      {
        for (int provider = 0; provider < section.SupportedProviders.Count; provider++)
        {
          if (dr["InvariantName"].ToString() == section.SupportedProviders[provider].InvariantName)
          {
            nCount++;
            break;
          }
        }
      }
      m_ProviderName = new string[nCount];
      m_ProviderKey = new string[nCount];
      {
        int nIndex = 0;
        foreach (DataRow dr in dtFactories.Rows)
        {
          for (int provider = 0; provider < section.SupportedProviders.Count; provider++)
          {
            if (dr["InvariantName"].ToString() == section.SupportedProviders[provider].InvariantName)
            {
              m_ProviderName[nIndex] = dr["Name"].ToString();
              m_ProviderKey[nIndex] = dr["InvariantName"].ToString();
              nIndex++;
              break;
            }
          }
        }
      }
    }
    /// <summary>
    /// Reads the collection straight from Config instead of the cached copy. An unknown display
    /// name yields a null invariant name, which no entry equals, so the result is an empty array.
    /// The first loop sizes the array and the second fills it in configuration order.
    /// </summary>
    public string[] GetConnectionNames(string providerName)
    {
      ConnectionStringSettingsCollection connections = AdoNetConfigManager.Config.ConnectionStrings.ConnectionStrings;
      string invariantName = GetProviderInvariantName(providerName);
      int nCount = 0;
      for (int index = 0; index < connections.Count; index++)
      {
        if (connections[index].ProviderName.Equals(invariantName))
          nCount++;
      }
      string[] connectionNames = new string[nCount];
      nCount = 0;
      for (int index = 0; index < connections.Count; index++)
      {
        if (connections[index].ProviderName.Equals(invariantName))
        {
          connectionNames[nCount] = connections[index].Name;
          nCount++;
        }
      }
      return connectionNames;
    }
    /// <summary>
    /// Exact, case-sensitive name match; returns -1 when absent.
    /// </summary>
    private int GetConnectionIndex(string name)
    {
      for (int index = 0; index < GetConnectionStrings().Count; index++)
      {
        if (GetConnectionStrings()[index].Name == name)
          return index;
      }
      return -1;
    }
    public bool ConnectionExists(string connectionName)
    {
      return GetConnectionIndex(connectionName) >= 0;
    }

    public void AddConnection(string driverName, string connectionName)
    {
      AddConnectionByInvariantName(GetProviderInvariantName(driverName), connectionName);
    }

    /// <summary>
    /// Throws when the name is already used. The new entry starts with whatever connection string a
    /// freshly created builder of that provider produces, and lives only in memory until
    /// SaveChanges.
    /// </summary>
    public void AddConnectionByInvariantName(string invariantName, string connectionName)
    {
      if (ConnectionExists(connectionName))
        throw new Exception(DataExplorerResources.GetString("Explorer.Control.DuplicateConnection"));

      ConnectionStringSettings css = new ConnectionStringSettings();
      css.Name = connectionName;
      css.ProviderName = invariantName;

      DbProviderFactory factory = DbProviderFactories.GetFactory(invariantName);
      DbConnectionStringBuilder conBuilder = factory.CreateConnectionStringBuilder();
      css.ConnectionString = conBuilder.ConnectionString;

      GetConnectionStrings().Add(css);
    }

    /// <summary>
    /// Minimal mode writes only changed settings; refreshing connectionStrings makes
    /// ConfigurationManager reread that section on its next access.
    /// </summary>
    public void SaveChanges()
    {
      AdoNetConfigManager.Config.Save(ConfigurationSaveMode.Minimal);
      System.Configuration.ConfigurationManager.RefreshSection("connectionStrings");
    }

    /// <summary>
    /// An unknown name is ignored silently.
    /// </summary>
    public void DeleteConnection(string connectionName)
    {
      int nIndex = GetConnectionIndex(connectionName);
      if (nIndex >= 0)
      {
        GetConnectionStrings().RemoveAt(nIndex);
      }
    }

    public ConnectionStringSettings GetConnectionString(string connectionName)
    {
      int index = GetConnectionIndex(connectionName);
      if (index >= 0)
        return GetConnectionStrings()[index];
      return null;
    }

    public void SetConnectionString(string connectionName, string ConnectionString) 
    {
      int index = GetConnectionIndex(connectionName);
      if (index >= 0)
        GetConnectionStrings()[index].ConnectionString = ConnectionString;
    }

    /// <summary>
    /// Picks up the collection of the current Config object, for example after the probe in Config
    /// has reopened the file.
    /// </summary>
    public void ReloadConnections()
    {
      m_ConnectionStrings = AdoNetConfigManager.Config.ConnectionStrings.ConnectionStrings;
    }

    private void CreateConnection(string sProviderInvariantName, string sConnectionString, out DbProviderFactory providerFactory, out DbConnection connection)
    {
      providerFactory = DbProviderFactories.GetFactory(sProviderInvariantName);
      connection = providerFactory.CreateConnection();
      connection.ConnectionString = sConnectionString;
    }

    public static string AdoDbxClientProviderName = "ZaldeTix.AdoDbxClient";
    private static string DbxProviderName = "ZaldeTix.DbxClientDriver";

    /// <summary>
    /// The named connection must exist; its stored provider and string create the connection, and
    /// the driver name is empty.
    /// </summary>
    public ConnWrapper NewConnection(string connectionName)
    {
      DbProviderFactory providerFactory = null;
      DbConnection connection = null;

      ConnectionStringSettings css = GetConnectionString(connectionName);

      CreateConnection(css.ProviderName, css.ConnectionString, out providerFactory, out connection);
      return new ConnWrapper(connection, providerFactory, css.ProviderName, String.Empty);
    }
    /// <summary>
    /// The connection string holds only the connection's name, leaving the provider to look up the
    /// stored settings. The driver name is compared upper-cased, so any casing of DataSnap selects
    /// the DbxClientDriver provider; every other driver goes through the AdoDbxClient provider.
    /// </summary>
    public ConnWrapper NewDBXConnection(string dbxConnectionName, string driverName)
    {
      DbProviderFactory providerFactory = null;
      DbConnection connection = null;

      // Now use the ADO.NET classes to create the connection
      string builder = String.Format("ConnectionName={0}", dbxConnectionName);

      string sProviderInvariantName;
      switch (driverName.ToUpper())
      {
        case "DATASNAP":
          sProviderInvariantName = DbxProviderName;
          break;
        default:
          sProviderInvariantName = AdoDbxClientProviderName;
          break;

      }
      CreateConnection(sProviderInvariantName, builder, out providerFactory, out connection);

      return new ConnWrapper(connection, providerFactory, sProviderInvariantName, driverName);
    }
    /// <summary>
    /// Checks for a clash with the new name first, then renames and saves immediately. The old name
    /// must exist, because its index is used unchecked.
    /// </summary>
    public void RenameConnection(string oldName, string newName)
    {
      if (ConnectionExists(newName))
        throw new Exception(DataExplorerResources.GetString("Explorer.Control.DuplicateConnection"));
      int index = GetConnectionIndex(oldName);
      GetConnectionStrings()[index].Name = newName;
      SaveChanges();
    }

    /// <summary>
    /// Returns the same fixed list for every provider; the argument is not used.
    /// </summary>
    public string[] GetDbObjectTypes(string providerName)
    {
      string[] objTypes = { "Tables" 
                            ,"Views" 
                            ,"Procedures"
                            ,"Columns"
                            ,"Indices"
                            ,"Synonyms"
                            ,"Functions"
                          };
      return objTypes;
    }
  }
}
