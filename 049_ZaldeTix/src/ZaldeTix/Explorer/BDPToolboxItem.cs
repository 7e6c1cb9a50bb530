/*
 * Builds design-time data-access components for a database object chosen from a tree, when this
 * toolbox item is dropped on a design surface. The item stores a connection string, connection
 * options, an object name and a node type, and these survive the toolbox's serialization round
 * trip. CreateComponentsCore reuses a connection in the host that has the same connection string,
 * or creates one. For tables, views and synonyms it then builds a data adapter whose insert,
 * update and delete commands are generated from the select command's schema. For procedures it
 * builds a stored-procedure command whose parameters are read from metadata. Change notifications
 * bracket each edit whenever the change service is available.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Reflection;
using System.Windows.Forms;
using ZaldeTix.Common;
using ZaldeTix.Schema;
using ZaldeTix.Provider;
using ZaldeTix.Design;
using Elrevia.Studio.ToolsAPI;

namespace ZaldeTix.Explorer {
  [Serializable()]
  internal class BDPToolboxItem : ToolboxItem {
    private string _ConnectionString;
    private string _ConnectionOptions;
    private string _ObjectName;
    /// <summary>
    /// Decides what CreateComponentsCore builds. Any value other than Table, View, Synonym or
    /// Procedure yields at most a new connection.
    /// </summary>
    private TVNodeType _NodeType;

    public BDPToolboxItem(string ConnectionString, string ConnectionOptions, string ObjectName, TVNodeType NodeType) {
      _ConnectionString = ConnectionString;
      _ConnectionOptions = ConnectionOptions;
      _ObjectName = ObjectName;
      _NodeType = NodeType;
    }

    /// <summary>
    /// The serialization constructor hands all field restoring to Deserialize, so both paths read
    /// the same keys.
    /// </summary>
    protected BDPToolboxItem(SerializationInfo info, StreamingContext context) {
      Deserialize(info, context);
    }

    protected override void Deserialize(SerializationInfo Info, StreamingContext Context) {
      _ConnectionString = Info.GetString("ConnectionString");
      _ConnectionOptions = Info.GetString("ConnectionOptions");
      _ObjectName = Info.GetString("ObjectName");
      // The type given to GetValue is taken from the field's current runtime type, which matches
      // the type Serialize stored under this key.
      _NodeType = (TVNodeType)Info.GetValue("NodeType", _NodeType.GetType());
      base.Deserialize(Info, Context);
    }

    protected override void Serialize(SerializationInfo Info, StreamingContext Context) {
      // The base item state is written first, then the four custom keys. Each key name must match
      // the one read in Deserialize.
      base.Serialize(Info, Context);
      Info.AddValue("ConnectionString", _ConnectionString);
      Info.AddValue("ConnectionOptions", _ConnectionOptions);
      Info.AddValue("ObjectName", _ObjectName);
      Info.AddValue("NodeType", _NodeType, _NodeType.GetType());
    }

    /// <summary>
    /// Returns the first BdpConnection whose site name equals name, or null if none matches.
    /// </summary>
    protected BdpConnection FindConnectionComponent(string name, IDesignerHost host) {
      foreach (IComponent component in host.Container.Components){
        if (component is BdpConnection && name == component.Site.Name)
          return (BdpConnection)component;
      }
      return null;
    }

    /// <summary>
    /// Compares connection strings exactly and returns the first match, or null. A null result
    /// makes CreateComponentsCore create a new connection.
    /// </summary>
    protected BdpConnection FindConnectionComponentByConnectionString(string connectionString, IDesignerHost host) {
      foreach (IComponent component in host.Container.Components) {
        if ((component is BdpConnection) && (component as BdpConnection).ConnectionString == connectionString)
          return (BdpConnection)component;
      }
      return null;
    }

    /// <summary>
    /// A null change service is skipped, so notifications are optional.
    /// </summary>
    private void ComponentChanging(IComponentChangeService service, object component) {
      if (service != null)
        service.OnComponentChanging(component, null);
    }

    private void ComponentChanged(IComponentChangeService service, object component) {
      if (service != null)
        service.OnComponentChanged(component, null, null, null);
    }

    /// <summary>
    /// Splits at the first dot and sets the split parts as metadata restrictions before asking for
    /// a name. For example, "sales.orders" gives catalog "sales" and short name "orders", while
    /// "a.b.c" gives catalog "a" and short name "b.c". A name with no dot, or one starting with a
    /// dot, is used whole with no catalog. The restrictions stay set on metaData after the call
    /// returns.
    /// </summary>
    private string GetShortProcedName(ISQLMetaData metaData, string name) {
      string catalog = "";
      string shortName = "";
      int p = name.IndexOf(".");
      if (p > 0) {
        catalog = name.Substring(0, p);
        shortName = name.Substring(p + 1, name.Length - (p + 1));
      } else {
        catalog = string.Empty;
        shortName = name;
      }

      if (catalog.Length > 0)
        metaData.SetProperty(MetaDataProps.CATALOG_RESTRICTION, catalog);
      metaData.SetProperty(MetaDataProps.PROCEDURE_RESTRICTION, shortName);

      object catalogPropIsShort;
      metaData.GetProperty(MetaDataProps.CATALOG_USE_SHORT_NAME, out catalogPropIsShort);
      object result;
      // Whether the short or the qualified procedure name is returned depends on the provider's
      // CATALOG_USE_SHORT_NAME flag.
      if ((bool)catalogPropIsShort)
        metaData.GetProperty(MetaDataProps.PROCEDURE_SHORT_NAME, out result);
      else
        metaData.GetProperty(MetaDataProps.PROCEDURE_QUALIFIED_NAME, out result);

      return (string)result;
    }

    /// <summary>
    /// Fills an adapter created by the caller. The connection is opened only if it was closed and
    /// is closed again at the end. A "SELECT * FROM" command is built first, and its schema drives
    /// the table mapping and the write commands. The select command uses _ObjectName, while the
    /// write commands use TableName. CreateComponentsCore passes _ObjectName as TableName before
    /// this method shortens the field, so TableName keeps the original qualified form.
    /// </summary>
    protected void CreateCommands(IDesignerHost host, IComponentChangeService service, BdpConnection conn, BdpDataAdapter adapter, string TableName) {
      // This prefix forms the site names, such as "bdpSelectCommand", and UniqueCommandName makes
      // each one unique in the container.
      string Name = "bdp";

      ComponentChanging(service, adapter);
      adapter.SelectCommand = new BdpCommand();
      ComponentChanging(service, adapter.SelectCommand);
      adapter.SelectCommand.DesignTimeVisible = false;
      adapter.SelectCommand.Connection = conn;

      // Records whether this method opened the connection, so that it closes only a connection it
      // opened itself.
      bool NeedClose = (conn.State != ConnectionState.Open);
      if (NeedClose)
        conn.Open();
      ISQLMetaData metaData = conn.GetMetaData();

      adapter.SelectCommand.CommandText = "SELECT * FROM " + GetShortProcedName(metaData, _ObjectName);

      ComponentChanged(service, adapter.SelectCommand);
      host.Container.Add(adapter.SelectCommand, ZaldeTix.Design.DataCommandDesigner.UniqueCommandName(host.Container, Name + "SelectCommand"));

      BdpUpdateMode updateMode = BdpUpdateMode.Normal; 

      DataTable schemaTable = null;
      // The schema table is built under Normal update mode. Its rows later supply the column
      // mappings and the insert, update and delete SQL.
      BdpResolverHelper.BuildSchemaTable((IDbCommand)adapter.SelectCommand, updateMode, out schemaTable);
      adapter.SelectCommand.Close();

      string[] words;
      // Strips qualifiers from the stored name. "db.owner.orders" and "owner.orders" both become
      // "orders", and names with one part or four or more parts are left as they are. The field
      // itself is changed, so a later call on the same item sees the shortened name.
      words = _ObjectName.Split('.');
      switch(words.Length){
        case 2:
          _ObjectName = words[1];
          break;
        case 3:
          _ObjectName = words[2];
          break;
      }
      
      // Removes every double quote, so "\"orders\"" becomes orders before it is used as the mapped
      // table name.
      _ObjectName = _ObjectName.Replace("\"", null);
      // Maps the source table "Table" to the object name. Each schema column is mapped to itself
      // under its trimmed name.
      DataTableMapping tableMapping = new DataTableMapping("Table", _ObjectName); 
      if (schemaTable != null)
        for (int i = 0; i < schemaTable.Rows.Count; i++) {
            string s = schemaTable.Rows[i]["ColumnName"].ToString().Trim();
            tableMapping.ColumnMappings.Add(new DataColumnMapping(s, s));
          }

      // The mappings are reached through TypeDescriptor and cleared first, so the adapter ends up
      // with only this one mapping.
      PropertyDescriptor prop = TypeDescriptor.GetProperties(adapter)["TableMappings"];
      DataTableMappingCollection mappings;
      if (prop != null) {
        mappings = prop.GetValue(adapter) as DataTableMappingCollection;
        if (mappings != null) {
          mappings.Clear();
          if (tableMapping != null)
            mappings.Add(tableMapping);
        }
        DU.SetPropertyValue(adapter, "TableMappings", mappings);
      }

      ISQLResolver resolver = conn.GetResolver();
      object useQuotes;
      // The quote characters are applied only when the same CATALOG_USE_SHORT_NAME flag is true.
      // An empty prefix or suffix leaves the resolver's existing value in place.
      metaData.GetProperty(MetaDataProps.CATALOG_USE_SHORT_NAME, out useQuotes);
      if (((bool)useQuotes)) {
        object pref;
        metaData.GetProperty(MetaDataProps.IDENTIFIER_OPEN_QUOTE, out pref);
        string prefix = (string)pref;
        if (prefix.Length != 0)
          resolver.QuotePrefix = prefix;
        metaData.GetProperty(MetaDataProps.IDENTIFIER_CLOSE_QUOTE, out pref);
        string suffix = (string)pref;
        if (suffix.Length != 0)
          resolver.QuoteSuffix = suffix;
      }

      // Without a schema table no write commands are made, and the adapter is left with only its
      // select command.
      if (schemaTable != null) {
        adapter.InsertCommand = new BdpCommand();
        ComponentChanging(service, adapter.InsertCommand);
        adapter.InsertCommand.Connection = conn;
        adapter.InsertCommand.DesignTimeVisible = false;
        adapter.InsertCommand.CommandText = resolver.GetInsertSQL(conn, adapter.InsertCommand, schemaTable.Rows, GetShortProcedName(metaData, TableName));
        // Records how many parameters the resolver added while generating the SQL.
        adapter.InsertCommand.ParameterCount = (short)adapter.InsertCommand.Parameters.Count;
        ComponentChanged(service, adapter.InsertCommand);
        host.Container.Add(adapter.InsertCommand, ZaldeTix.Design.DataCommandDesigner.UniqueCommandName(host.Container, Name + "InsertCommand"));

        adapter.UpdateCommand = new BdpCommand();
        ComponentChanging(service, adapter.UpdateCommand);
        adapter.UpdateCommand.Connection = conn;
        adapter.UpdateCommand.DesignTimeVisible = false;
        adapter.UpdateCommand.CommandText = resolver.GetUpdateSQL(conn, adapter.UpdateCommand, schemaTable.Rows, GetShortProcedName(metaData, TableName), updateMode);
        adapter.UpdateCommand.ParameterCount = (short)adapter.UpdateCommand.Parameters.Count;
        ComponentChanged(service, adapter.UpdateCommand);
        host.Container.Add(adapter.UpdateCommand, ZaldeTix.Design.DataCommandDesigner.UniqueCommandName(host.Container, Name + "UpdateCommand"));

        adapter.DeleteCommand = new BdpCommand();
        ComponentChanging(service, adapter.DeleteCommand);
        adapter.DeleteCommand.Connection = conn;
        adapter.DeleteCommand.DesignTimeVisible = false;
        adapter.DeleteCommand.CommandText = resolver.GetDeleteSQL(conn, adapter.DeleteCommand, schemaTable.Rows, GetShortProcedName(metaData, TableName), updateMode);
        adapter.DeleteCommand.ParameterCount = (short)adapter.DeleteCommand.Parameters.Count;
        ComponentChanged(service, adapter.DeleteCommand);
        host.Container.Add(adapter.DeleteCommand, ZaldeTix.Design.DataCommandDesigner.UniqueCommandName(host.Container, Name + "DeleteCommand"));
      }

      // The connection is closed only after all commands are generated, because the resolver and
      // metadata calls above need it open.
      if (NeedClose)
        conn.Close();
      ComponentChanged(service, adapter);
    }

    /// <summary>
    /// Adds one BdpParameter per row of procedure metadata. Quote characters are stripped from the
    /// catalog and procedure name before the lookup.
    /// </summary>
    protected void CreateParams(IComponentChangeService service, BdpConnection conn, BdpCommand command, string ObjectName) {
      ComponentChanging(service, command);

      bool NeedClose = (conn.State != ConnectionState.Open);
      if (NeedClose)
        conn.Open();
      
      ISQLMetaData metaData = conn.GetMetaData();

      string shortName, catalog;
      // Uses the same first-dot split as GetShortProcedName. With '"' as both quote characters,
      // "\"hr\".\"calc\"" yields catalog hr and name calc, because Replace removes every
      // occurrence.
      int p = ObjectName.IndexOf(".");
      if (p > 0) {
        catalog = ObjectName.Substring(0, p);
        shortName = ObjectName.Substring(p + 1, ObjectName.Length - (p + 1));
      } else {
        catalog = string.Empty;
        shortName = ObjectName;
      }

      object pref;
      metaData.GetProperty(MetaDataProps.IDENTIFIER_OPEN_QUOTE, out pref);
      string prefix = (string)pref;
      if (prefix.Length != 0) {
        catalog = catalog.Replace(prefix, null);
        shortName = shortName.Replace(prefix, null);
      }
      metaData.GetProperty(MetaDataProps.IDENTIFIER_CLOSE_QUOTE, out pref);
      string suffix = (string)pref;
      if (suffix.Length != 0) {
        catalog = catalog.Replace(suffix, null);
        shortName = shortName.Replace(suffix, null);
      }

      // The catalog restriction is set even when the catalog is empty.
      metaData.SetProperty(MetaDataProps.CATALOG_RESTRICTION, catalog);

      DataTable ProcParams = metaData.GetProcedureParams(shortName, "");
      if (ProcParams != null){
        foreach (DataRow row in ProcParams.Rows) {
          // The parameter starts from the name and the raw type value, and the columns below then
          // refine it.
          BdpParameter param = new BdpParameter(row["ParamName"].ToString(),
            row["ParamDataType"]
          );
          // A DBNull column leaves that setting at its default. The unboxing casts need the
          // columns to hold exactly short or int values.
          if (row["ParamDataType"] != DBNull.Value) {
            short type = (short)row["ParamDataType"];
            param.BdpType = (BdpType)type;
          }
          if (row["ParamSubType"] != DBNull.Value) {
            short subType = (short)row["ParamSubType"];
            param.BdpSubType = (BdpType)subType;
          }
          if (row["ParamLength"] != DBNull.Value)
            param.Size = (int)row["ParamLength"];

          if (row["ParamType"] != DBNull.Value) {
            short pType = (short)row["ParamType"];

            // Any other parameter-type value leaves the direction as constructed.
            switch ((BdpParamType)pType) {
              case BdpParamType.INPUT:
                param.Direction = ParameterDirection.Input;
                break;
              case BdpParamType.OUTPUT:
                param.Direction = ParameterDirection.Output;
                break;
              case BdpParamType.INPUT_OUTPUT:
                param.Direction = ParameterDirection.InputOutput;
                break;
              case BdpParamType.RETURN:
                param.Direction = ParameterDirection.ReturnValue;
                break;
            }
          }
          if (row["ParamPrecision"] != DBNull.Value) {
            // The precision is kept both as an int MaxPrecision and as a byte Precision.
            param.MaxPrecision = (int)row["ParamPrecision"];
            param.Precision = (byte)param.MaxPrecision;
          }
          if (row["ParamScale"] != DBNull.Value) {
            short scale = (short)row["ParamScale"];
            param.Scale = (byte)scale;
          }
          // Every parameter starts with a DBNull value.
          param.Value = DBNull.Value;

          command.Parameters.Add(param);
        }

        command.ParameterCount = (short)command.Parameters.Count;
        if (NeedClose)
          conn.Close();
        ComponentChanged(service, command);
      }
    }

    /// <summary>
    /// Returns only the components created here: a new connection if one was needed, plus either
    /// the adapter and its non-null commands or the procedure command. The change service comes
    /// from ElreviaIDE rather than from the host.
    /// </summary>
    protected override IComponent[] CreateComponentsCore(IDesignerHost host) {
      BdpConnection conn = null;
      BdpCommand cmd = null;
      BdpDataAdapter adapter = null;

      IComponentChangeService service = (IComponentChangeService)ElreviaIDE.GetService(typeof(IComponentChangeService));
      ArrayList newComponents = new ArrayList();

      conn = FindConnectionComponentByConnectionString(_ConnectionString, host);

      if (conn == null) {
        // Referencing the provider assembly lets the designed project use the connection type
        // before the component is created.
        ITypeResolutionService tr = (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
        tr.ReferenceAssembly(typeof(BdpConnection).Assembly.GetName());

        conn = (BdpConnection)host.CreateComponent(typeof(BdpConnection));
        DU.SetPropertyValue(conn, "ConnectionString", _ConnectionString);
        DU.SetPropertyValue(conn, "ConnectionOptions", _ConnectionOptions);
        newComponents.Add(conn);
      }

      // Tables, views and synonyms get an adapter, and procedures get a command.
      if (_NodeType == TVNodeType.Table || _NodeType == TVNodeType.View
        || _NodeType == TVNodeType.Synonym) {
        adapter = (BdpDataAdapter)host.CreateComponent(typeof(BdpDataAdapter));
        CreateCommands(host, service, conn, adapter, _ObjectName);
        newComponents.Add(adapter);
        // The write commands are null when no schema table was built, so only non-null entries are
        // returned.
        IComponent[] list = { adapter.SelectCommand, adapter.InsertCommand, adapter.UpdateCommand, adapter.DeleteCommand };
        foreach (IComponent component in list) {
          if (component != null)
            newComponents.Add(component);
        }
      }
      else if (_NodeType == TVNodeType.Procedure) {
        // The command is constructed directly and added to the container only after it is
        // configured, without an explicit site name.
        cmd = new BdpCommand();
        ComponentChanging(service, cmd);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.CommandText = _ObjectName;
        cmd.Connection = conn;

        CreateParams(service, conn, cmd, _ObjectName);
        ComponentChanged(service, cmd);
        host.Container.Add(cmd);
        newComponents.Add(cmd);
      }

      // ToArray with the element type produces a typed IComponent array, which is what makes the
      // cast valid.
      return (IComponent[])newComponents.ToArray(typeof(IComponent));
    }
  }
} //namespace
