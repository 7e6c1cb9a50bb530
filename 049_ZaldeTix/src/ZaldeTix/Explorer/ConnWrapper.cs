/*
 * Wraps either a BDP connection or an ADO.NET DbConnection behind one object that the explorer
 * opens, closes and queries for schema metadata. Which constructor ran decides the mode, and IsBDP
 * routes each call; most metadata and factory methods return null in BDP mode. In ADO.NET mode,
 * connection settings are read and written either through dbExpress property sets, when the
 * connection names a stored dbExpress connection, or by reparsing the connection string with a
 * provider builder. Metadata queries build a filter property set naming a metadata kind and hand
 * it to a TMetaDataLoader, created lazily on an open connection. Open adds interactive recovery
 * for Blackfish connections.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ZaldeTix.Provider;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace ZaldeTix.Explorer
{
  /// <summary>
  /// Exposed to COM under a fixed GUID; ClassInterfaceType.None means no class interface is
  /// generated automatically for COM clients.
  /// </summary>
  [System.Runtime.InteropServices.Guid("A02E86CF-37FD-467E-8BE3-2E2D9D36F0F0")]
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class ConnWrapper
  {
    /// <summary>
    /// Uniform string indexer over connection settings, so callers need not know which storage
    /// backs them.
    /// </summary>
    public abstract class ConnectionProperties
    {
      public abstract string this[string name] { get; set; }
    }

    /// <summary>
    /// Reads and writes go straight to the wrapped dbExpress property set.
    /// </summary>
    public class DbxConnectionProperties : ConnectionProperties
    {
      private TDBXProperties _dbxProperties;

      public DbxConnectionProperties(TDBXProperties dbxProperties)
      {
        _dbxProperties = dbxProperties;
      }
      public override string this[string name]
      {
        get
        {

          return _dbxProperties[name];
        }
        set
        {
          _dbxProperties[name] = value;
        }
      }
    }

    /// <summary>
    /// Settings kept in the connection string itself, parsed and rebuilt through a
    /// provider-specific builder.
    /// </summary>
    public class AdoNetConnectionProperties : ConnectionProperties
    {
      DbConnection _connection;
      private DbConnectionStringBuilder _builder;

      public AdoNetConnectionProperties(DbConnection dbConnection, DbConnectionStringBuilder builder)
      {
        _connection = dbConnection;
        _builder = builder;
      }

      public override string this[string name]
      {
        get
        {
          // Reparses the live connection string on every read, so changes made elsewhere to the
          // connection are seen; a missing key gives null.
          _builder.ConnectionString = _connection.ConnectionString;
          object value;
          if (_builder.TryGetValue(name, out value))
          {
            return value.ToString();
          }
          return null;
        }
        set
        {
          // Assigning null removes the key, which is how Open undoes its temporary
          // properShutdownRequired setting.
          if (value == null)
          {
            _builder.Remove(name);
          }
          else
          {
            _builder[name] = value;
          }
          // Writes the rebuilt string back, so each set changes the connection immediately.
          _connection.ConnectionString = _builder.ConnectionString;
        }
      }
    }

    /// <summary>
    /// Only one of m_BDPConnection and m_AdoNetConnection is set, depending on the constructor
    /// used.
    /// </summary>
    private BdpConnection m_BDPConnection = null;
    private DbConnection m_AdoNetConnection = null;
    private DbProviderFactory m_Factory = null;
    /// <summary>
    /// Created on first use of the loader property and then reused.
    /// </summary>
    private TMetaDataLoader m_loader = null;
    private string driverName_;
    private string providerName_;

    private ConnWrapper()
    { 
    }

    /// <summary>
    /// Registers the assembly-side configuration with the metadata loader once per type; a failure
    /// is only shown to the user, so the type still loads.
    /// </summary>
    static ConnWrapper()
    {
      //  Register the configuration information for 
      // the connections.
      try
      {
        TMetaDataLoader.RegisterConfiguration(AdoNetConfigManager.AppConfig);
      }
      catch (Exception ex)
      {
        DEUtils.ShowMessage(ex.Message);
      }

    }
    public ConnWrapper(BdpConnection aBdpConnection)
    {
      m_BDPConnection = aBdpConnection;
    }

    public ConnWrapper(DbConnection aAdoNetConnection, DbProviderFactory aFactory, string aProviderName, string aDriverName)
    {
      m_AdoNetConnection = aAdoNetConnection;
      m_Factory = aFactory;
      providerName_ = aProviderName;
      driverName_ = aDriverName;
    }

    /// <summary>
    /// Same as the four-argument constructor, but derives the driver name from the connection
    /// string.
    /// </summary>
    public ConnWrapper(DbConnection aAdoNetConnection, DbProviderFactory aFactory, string aProviderName)
    {
      m_AdoNetConnection = aAdoNetConnection;
      m_Factory = aFactory;
      providerName_ = aProviderName;
      driverName_ = GetDbxDriverName();
    }

    /// <summary>
    /// Only dbExpress ADO.NET connections carry a DriverName key; any other connection, or one
    /// without the key, gives null.
    /// </summary>
    private string GetDbxDriverName()
    {
      if (AdoNetConnection is TAdoDbxConnection)
      {
        DbConnectionStringBuilder builder = getBuilder();
        builder.ConnectionString = AdoNetConnection.ConnectionString;
        object val = null;
        if (builder.TryGetValue("DriverName", out val))
        {
          return val.ToString();
        }
      }
      return null;
    }

    public bool IsBDP
    {
      get { return m_BDPConnection != null; }
    }
    public BdpConnection BdpConnection
    {
      get { return m_BDPConnection; }
    }
    public DbConnection AdoNetConnection
    {
      get { return m_AdoNetConnection; }
    }
    public ConnectionState State
    {
      get
      {
        if (IsBDP)
          return BdpConnection.State;
        else
          return AdoNetConnection.State;
      }
    }
    /// <summary>
    /// Resolves the factory again from the stored provider name rather than using m_Factory, and
    /// throws ArgumentException when there is no ADO.NET connection or no factory.
    /// </summary>
    private DbConnectionStringBuilder getBuilder()
    {
      if (AdoNetConnection == null)
      {
        throw new ArgumentException("AdoNetConnection");
      }
      DbProviderFactory factory = DbProviderFactories.GetFactory(providerName_);
      if (factory == null)
      {
        throw new ArgumentException("m_provider");
      }
      DbConnectionStringBuilder builder = factory.CreateConnectionStringBuilder();
      return builder;
    }

    /// <summary>
    /// Uses the connectionname key, matched case-insensitively by DbConnectionStringBuilder, to
    /// fetch the stored dbExpress property set; returns null for non-dbExpress connections or when
    /// the key is absent.
    /// </summary>
    private TDBXProperties GetConnectionProperties_I()
    {
      if (AdoNetConnection is TAdoDbxConnection)
      {
        DbConnectionStringBuilder builder = getBuilder();
        builder.ConnectionString = AdoNetConnection.ConnectionString;
        object val = null;
        if (builder.TryGetValue("connectionname", out val))
        {
          return TDBXConnectionFactory.GetConnectionFactory().GetConnectionProperties(val.ToString());
        }
      }
      return null;
    }

    /// <summary>
    /// Prefers the stored dbExpress property set and falls back to parsing the connection string.
    /// </summary>
    public ConnectionProperties GetConnectionProperties()
    {
      TDBXProperties dbxProperties = GetConnectionProperties_I();
      if (dbxProperties != null)
      {
        return new DbxConnectionProperties(dbxProperties);
      }
      else
      {
        DbConnectionStringBuilder builder = getBuilder();

        return new AdoNetConnectionProperties(AdoNetConnection, builder);
      }
    }

    // Opens connection to work with the de component.
    public bool Open()
    {
      // BDP connections simply open; errors propagate.
      if (IsBDP)
      {
        BdpConnection.Open();
        return true;
      }
      else
      {
        bool bSetShut = false;
        ConnectionProperties connProps = null;
        // For Blackfish, properShutdownRequired is set to true only when it was unset or empty,
        // and bSetShut records that so the finally block can remove it again whether or not the
        // open succeeds.
        if (IsBlackfish())
        {
          connProps = GetConnectionProperties();
          if (connProps["properShutdownRequired"] == null || connProps["properShutdownRequired"] == "")
          {
            connProps["properShutdownRequired"] = "true";
            bSetShut = true;
          }
        }

        PropertyInfo pi;
        try
        {
          try
          {
            AdoNetConnection.Open();
          }
          finally
          {
            if (bSetShut)
            {
              connProps["properShutdownRequired"] = null;
            }
          }
          return true;
        }
        catch (Exception ex)
        {
          // Only Blackfish failures get recovery; everything else is rethrown.
          if (!IsBlackfish())
          {
            throw ex;
          }

          // The error code is read by reflection because the exception type is not known here.
          pi = ex.GetType().GetProperty("ErrorCode");
          #region auto-repair SHUTDOWN statement
          // && binds tighter than ||, so this is true either for error 2030 after the temporary
          // setting was applied, or for any TDBXError whose message says the database is marked
          // open. The user may retry; the retry runs after properShutdownRequired has already been
          // removed.
          if (bSetShut && pi != null && (int)pi.GetValue(ex, null) == 2030 || (ex is TDBXError && ex.Message.Contains("marked open")))
          {
            if (DEUtils.ShowYesNo(DataExplorerResources.GetString("Explorer.UncleanShutdown")) == DialogResult.Yes)
            {
              AdoNetConnection.Open();
              return true;
            }
            return false;
          }
          #endregion
          // Failures about passwords, missing databases or refused connections skip the read-only
          // offer and are rethrown. Otherwise, if read-only is not already on, the user may retry
          // with readonly set to true, which stays set on the connection properties afterwards.
          if (!ex.Message.Contains("password") && !ex.Message.Contains("database not found") && !ex.Message.Contains("actively refused"))
          {
            if (connProps != null && (connProps["readonly"] == null || connProps["readonly"].ToLower() != "true"))
            {
              if (DEUtils.ShowYesNo(String.Format(DataExplorerResources.GetString("Explorer.OpenReadOnly"), ex.Message)) == DialogResult.Yes)
              {
                connProps["readonly"] = "true";
                AdoNetConnection.Open();
                return true;
              }
              return false;
            }
          }
          throw ex;
        }
      }
    }

    // Sets in a closed state and ready to be opened or removed, depending on the actions you want.
    public void Close()
    {
      // Errors from closing an ADO.NET connection are shown to the user rather than thrown; BDP
      // close errors propagate.
      if (IsBDP)
      {
        BdpConnection.Close();
      }
      else
      {

        try
        {
          AdoNetConnection.Close();
        }
        catch (Exception ex)
        {
          DEUtils.ShowMessage(ex.Message);
        }
      }
    }

    public string ProviderName
    {
      get { return providerName_; }
    }

    public string DriverName
    {
      get
      {
        return driverName_;
      }
    }

    /// <summary>
    /// Detemines whether this is one of the known Blackfish-related providers.
    /// </summary>
    /// <returns>
    /// True if this is a Blackfish connection; otherwise, False.
    /// </returns>
    public bool IsBlackfish()
    {
      // Provider names match exactly; for the generic dbExpress provider the driver name decides,
      // ignoring case.
      switch (providerName_)
      {
        case "ZaldeTix.BlackfishSQL.LocalClient":
        case "ZaldeTix.BlackfishSQL.RemoteClient":
          return true;
        case "ZaldeTix.AdoDbxClient":
          if (String.Equals(driverName_, "blackfishsql", StringComparison.OrdinalIgnoreCase))
            return true;
          break;
      }
      return false;
    }

    /// <summary>
    /// Determines whether this is a known DataSnap connection.
    /// </summary>
    /// <returns>
    /// True if this is a dbExpress DataSnap driver.
    /// </returns>
    public bool IsDataSnap()
    {
      // Same pattern as IsBlackfish, keyed on the DataSnap driver.
      switch (providerName_)
      {
        case "ZaldeTix.DbxClientDriver":
          return true;
        case "ZaldeTix.AdoDbxClient":
          if (String.Equals(driverName_, "datasnap", StringComparison.OrdinalIgnoreCase))
            return true;
          break;
      }
      return false;
    }

    /// <summary>
    /// Build the full connection string, including options that are
    /// not exposed as part of the generic DbConnectionStringBuilder.
    /// </summary>
    public string FullConnectionString
    {
      // BDP and plain ADO.NET connections return their own string. For dbExpress connections the
      // stored connection properties come first, then the properties of the driver named by
      // DriverName, all as key=value pairs joined by semicolons; for example a=1, b=2 plus driver
      // c=3 give a=1;b=2;c=3.
      get
      {
        if (IsBDP)
        {
          return BdpConnection.ConnectionString;
        }
        TDBXProperties properties = GetConnectionProperties_I();
        if (properties != null)
        {
          string[] keys = null;
          string[] values = null;
          StringBuilder sb = new StringBuilder();
          properties.GetLists(ref keys, ref values);
          for (int i = 0; i < keys.Length; i++)
          {
            if (i > 0)
              sb.Append(";");
            sb.Append(keys[i]);
            sb.Append("=");
            sb.Append(values[i]);
          }
          TDBXProperties driverProps = TDBXConnectionFactory.GetConnectionFactory().GetDriverProperties(properties["DriverName"]);
          driverProps.GetLists(ref keys, ref values);
          for (int i = 0; i < keys.Length; i++)
          {
            sb.Append(";");
            sb.Append(keys[i]);
            sb.Append("=");
            sb.Append(values[i]);
          }
          return sb.ToString();
        }
        else
        {
          return AdoNetConnection.ConnectionString;
        }
      }
    }


    public string InvariantProviderName
    {
      get
      {
        // Any dbExpress connection reports the generic AdoDbxClient name, even when the wrapper
        // was built with the DataSnap provider name.
        if (AdoNetConnection is TAdoDbxConnection)
        {
          return AdoNetConnectionManager.AdoDbxClientProviderName;
        }
        else
        {
          return this.ProviderName;
        }
      }
    }

    /// <summary>
    /// The three factory helpers use the factory supplied to the constructor and return null in BDP
    /// mode.
    /// </summary>
    public DbDataAdapter CreateDataAdapter()
    {
      if (IsBDP)
        return null;
      else
        return m_Factory.CreateDataAdapter();
    }

    public DbParameter CreateDbParameter()
    {
      if (IsBDP)
        return null;
      else
        return m_Factory.CreateParameter();
    }
    public DbCommandBuilder CreateCommandBuilder()
    {
      if (IsBDP)
        return null;
      else
        return m_Factory.CreateCommandBuilder();
    }
    /// <summary>
    /// First access opens the ADO.NET connection when it is not open, then caches the loader; later
    /// accesses return it without checking the connection state.
    /// </summary>
    public TMetaDataLoader loader
    {
      get
      {
        if (m_loader == null)
        {
          if (m_AdoNetConnection.State != ConnectionState.Open)
          {
            m_AdoNetConnection.Open();
          }
          m_loader = new TMetaDataLoader(m_AdoNetConnection);
        }
        return m_loader;
      }
    }

    /// <summary>
    /// For dbExpress connections the database property, when present, becomes the catalog filter;
    /// the table type filter covers both tables and views.
    /// </summary>
    public TTablesTable getTables()
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();
        string catalogName = null;
        if (AdoNetConnection is TAdoDbxConnection)
        {
          ConnectionProperties connectionProps = GetConnectionProperties();
          catalogName = connectionProps["database"] as string;
        }
        if (catalogName != null)
          props["CatalogName"] = catalogName;

        props["TableType"] = "TABLE, VIEW";
        props["MetaData"] = "Tables";

        TTablesTable theTable = (TTablesTable)loader.GetSchema(props);
        return theTable;
      }
    }

    /// <summary>
    /// Each metadata method below follows one pattern: MetaData names the kind of metadata, the
    /// other keys filter it, and the result is cast to the matching table type.
    /// </summary>
    public TTablesTable getTable(string schemaName, string tableName)
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();

        props["MetaData"] = "Tables";
        props["SchemaName"] = schemaName;
        props["TableName"] = tableName;

        TTablesTable theTable = (TTablesTable)loader.GetSchema(props);
        return theTable;
      }
    }
    /// <summary>
    /// ProcedureType is passed through unchanged as the filter value.
    /// </summary>
    public TProceduresTable getProcedures(string ProcedureType)
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();

        props["MetaData"] = "Procedures";
        props["ProcedureType"] = ProcedureType;

        TProceduresTable theTable = (TProceduresTable)loader.GetSchema(props);
        return theTable;
      }
    }

    /// <summary>
    /// The second argument is sent as the ProcedureName filter despite its name.
    /// </summary>
    public TProcedureSourcesTable getProceduresSources(string schemaName, string tableName)
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();

        props["MetaData"] = "ProcedureSources";
        props["SchemaName"] = schemaName;
        props["ProcedureName"] = tableName;

        TProcedureSourcesTable theTable = (TProcedureSourcesTable)loader.GetSchema(props);
        return theTable;
      }
    }
    public TColumnsTable getTableColumns(string schemaName, string tableName)
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();

        props["MetaData"] = "Columns";
        props["SchemaName"] = schemaName;
        props["TableName"] = tableName;

        TColumnsTable theTable = (TColumnsTable)loader.GetSchema(props);
        return theTable;
      }
    }
    public TProcedureParametersTable getProcedureParams(string schemaName, string procedureName)
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();


        props["MetaData"] = "ProcedureParameters";
        props["SchemaName"] = schemaName;
        props["ProcedureName"] = procedureName;


        TProcedureParametersTable theTable = (TProcedureParametersTable)loader.GetSchema(props);
        return theTable;
      }
    }
    public TIndexesTable getIndexes(string schemaName, string tableName)
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();
        props["MetaData"] = "Indexes";
        props["SchemaName"] = schemaName;
        props["TableName"] = tableName;

        TIndexesTable theTable = (TIndexesTable)loader.GetSchema(props);

        return theTable;
      }
    }
    public TIndexColumnsTable getIndexColumns(string schemaName, string tableName, string indexName)
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();

        props["MetaData"] = "IndexColumns";
        props["SchemaName"] = schemaName;
        props["TableName"] = tableName;
        props["IndexName"] = indexName;


        TIndexColumnsTable theTable = (TIndexColumnsTable)loader.GetSchema(props);

        return theTable;
      }
    }

    public TSynonymsTable getSynonyms()
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();

        props["MetaData"] = "Synonyms";

        TSynonymsTable theTable = (TSynonymsTable)loader.GetSchema(props);
        return theTable;

      }
    }
    public TDataTypesTable getDataTypes()
    {
      if (IsBDP)
        return null;
      else
      {
        TDBXFilterProps props = new TDBXFilterProps();

        props["MetaData"] = "DataTypes";

        TDataTypesTable theTable = (TDataTypesTable)loader.GetSchema(props);

        return theTable;
      }
    }

    /// <summary>
    /// Looks the table up by name alone, without the schema, and issues DROP TABLE with the
    /// pre-quoted name only when at least one row matches; no match does nothing. Requires an
    /// ADO.NET connection.
    /// </summary>
    public void DropTable(TableInfo tableInfo)
    {
      // Create a command object and destroy the table
      DbCommand cmd = m_AdoNetConnection.CreateCommand();

      // Filter for the table
      TDBXFilterProps props = new TDBXFilterProps();

      props["MetaData"] = "Tables";
      props["TableName"] = tableInfo.tableName;
      DataTable tableData = loader.GetSchema(props);
      if (tableData.Rows.Count > 0)
      {
        // Lets drop the table now
        cmd.CommandText = "DROP TABLE " + tableInfo.quotedName;
        cmd.ExecuteNonQuery();
      }
    }
    /// <summary>
    /// BDP connections quote through their own metadata. For ADO.NET, a dotted DataSnap name is
    /// returned unchanged. Otherwise a non-empty schema is quoted and followed by a dot, except
    /// BlackfishSQL's DEFAULT_SCHEMA, which is left out; the object name is then quoted by the
    /// loader. For example, schema S and table T give S.T, each part quoted only where the loader
    /// decides it is needed.
    /// </summary>
    public string QuoteIfNecessary(string schemaName, string objectName)
    {
      if (IsBDP)
      {
        ISQLMetaData mData = BdpConnection.GetMetaData();
        return DataExplorerControl.GetQuotedName(mData, schemaName, objectName);
      }
      else
      {
        if (objectName.IndexOf('.') >= 0 && IsDataSnap())
          return objectName;

        StringBuilder quotedName = new StringBuilder();
        if ((schemaName != null) && (schemaName != String.Empty))
        {
          if (DatabaseProduct != "BlackfishSQL" || schemaName != "DEFAULT_SCHEMA")
          {
            // Should use delimitIdentifier, but it appears to be buggy
            // in TMetaDataLoader
            loader.QuoteIfNeccessary(quotedName, schemaName);
            quotedName.Append(".");
          }
        }
        // Should use delimitIdentifier, but it appears to be buggy
        // in TMetaDataLoader
        loader.QuoteIfNeccessary(quotedName, objectName);
        return quotedName.ToString();
      }
    }

    /// <summary>
    /// These three properties go through the loader, so reading them opens the connection if
    /// needed.
    /// </summary>
    public string IdentifierQuotePrefix
    {
      get { return loader.IdentifierQuotePrefix; }
    }
    public string IdentifierQuoteSuffix
    {
      get { return loader.IdentifierQuoteSuffix; }
    }
    public string DatabaseProduct
    {
      get { return loader.DatabaseProduct; }
    }


  }
}
