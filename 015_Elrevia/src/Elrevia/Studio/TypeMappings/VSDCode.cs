/*
 * Design-time support for ADO.NET data components in the Elrevia IDE. DataDesignerUtil holds
 * static helpers: they read adapter schemas through configured clones, build names that do not
 * collide by adding numeric suffixes, list a project's .xsd modules and build default table
 * mappings. Toolbox items put DataSet and provider-specific data adapters on design surfaces; each
 * adapter comes with four sited, hidden command components. Component designers add schema and
 * properties verbs to typed DataSets and keep a command's design-time visibility and connection in
 * step with the designer host. The host's IComponentChangeService drives those command designers.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.TypeMappings;

namespace Elrevia.Studio.TypeMappings
{
  /// <summary>
  /// Static helper holder; the private constructor means no instance is ever created, so every
  /// member is called on the type.
  /// </summary>
  public sealed class DataDesignerUtil
  {
    private DataDesignerUtil()
    {
    }

    /// <summary>
    /// Сравнивает имена двух колонок. Возвращает TRUE, если они совпадают и FALSE в противном случае.
    /// </summary>
    public static bool CompareColumn(DataColumn column1, DataColumn column2)
    {
      bool result = false;
      // String.Compare with no flags is case-sensitive and culture-aware, so "Id" and "ID" are
      // treated as different columns.
      if (String.Compare(column1.ColumnName, column2.ColumnName) == 0)
        result = true;
      return result;
    }

    /// <summary>
    /// Strips the last dot-separated segment, for example "Sales.dbo.Orders" gives "Sales.dbo". A
    /// name with no dot, or whose only dot is at index 0 such as ".Orders", comes back unchanged.
    /// </summary>
    public static String GetTableName(String adapterTableName)
    {
      int lastDotIndex = adapterTableName.LastIndexOf(".");
      if (lastDotIndex > 0)
        return adapterTableName.Substring(0, lastDotIndex);
      return adapterTableName;
    }

    /// <summary>
    /// An open connection is returned as is. A closed one is replaced by a clone made through
    /// ICloneable, so the result may be a different object from the one passed in.
    /// </summary>
    public static System.Data.IDbConnection GetActiveConnection(System.Data.IDbConnection dbConnection)
    {
      if (dbConnection.State == ConnectionState.Open)
        return dbConnection;
      System.Data.IDbConnection a = (System.Data.IDbConnection)
        (dbConnection as System.ICloneable).Clone();
      return a;
    }

    /// <summary>
    /// Works on a clone so the adapter passed in is never reconfigured. For IDbDataAdapter the
    /// select command and its connection must be present, or ArgumentNullException is thrown with
    /// the resource message. The clone's select command then gets the connection returned by
    /// GetActiveConnection.
    /// </summary>
    public static System.Data.IDataAdapter GetConfiguredAdapter(System.Data.IDataAdapter adapter)
    {
      System.Data.IDataAdapter a;
      if (adapter is System.Data.IDbDataAdapter)
      {
        System.Data.IDbDataAdapter adapterAsDb = adapter as System.Data.IDbDataAdapter;
        // The clone is made before the null checks, so a clone exists even when a check then
        // throws.
        var adapterClone = (adapter as System.ICloneable).Clone() as System.Data.IDbDataAdapter;
        if (adapterAsDb.SelectCommand == null)
          throw new ArgumentNullException("adapter.SelectCommand", RM.GetString("DDC_DataAdapterNotConfigured"));
        if (adapterAsDb.SelectCommand.Connection == null)
          throw new ArgumentNullException("adapter.SelectCommand.Connection", RM.GetString("DDC_DataAdapterNotConfigured"));
        adapterClone.SelectCommand.Connection = GetActiveConnection(adapterAsDb.SelectCommand.Connection);
        a = adapterClone;
      }
      else
        a = (adapter as System.ICloneable).Clone() as System.Data.IDataAdapter;
      return a;
    }

    /// <summary>
    /// Fills schemaDataset from the adapter's select command and returns the tables that were added
    /// or changed, or null when no configured clone was produced. The string columns of those
    /// tables end up with no length limit.
    /// </summary>
    public static System.Data.DataTable[] DataAdapterFillSchema(System.Data.IDataAdapter adapter, System.Data.DataSet schemaDataset, System.Data.SchemaType schemaType, System.IServiceProvider serviceProvider)
    {
      System.Data.DataTable[] arrRes = null;

      // Any configuration error from GetConfiguredAdapter propagates out of this method unchanged.
      System.Data.IDataAdapter adapterClone = GetConfiguredAdapter(adapter);

      if (adapterClone != null)
      {
        // Получить схему, отключив ошибки. Мы, в любом случае, предоставляем решение для ошибок
        // с помощью TableMappings.
        adapterClone.MissingSchemaAction = MissingSchemaAction.Add;
        // Если текущее действие - Error, то установить Ignore. В случае Error функция упадет еще до
        // заполнения схемы.
        if (adapterClone.MissingMappingAction == MissingMappingAction.Error)
          adapterClone.MissingMappingAction = MissingMappingAction.Ignore;
        else
          adapterClone.MissingMappingAction = adapter.MissingMappingAction;

        // With MissingSchemaAction.Add, FillSchema creates tables and columns that schemaDataset
        // does not yet have, rather than skipping or rejecting them.
        arrRes = adapterClone.FillSchema(schemaDataset, schemaType);
      }

      if (arrRes != null)
      {
        // Перебрать вновь созданные таблицы и установить максим. длину для всех strings
        // на -1.
        foreach (System.Data.DataTable dt in arrRes)
          foreach (System.Data.DataColumn dc in dt.Columns)
            if (dc.DataType == typeof(String))
              dc.MaxLength = -1;
      }

      return arrRes;
    }

    /// <summary>
    /// Считает любое имя датасета допустимым
    /// </summary>
    public static bool IsValidDatasetName(string name)
    {
      return true;
    }

    /// <summary>
    /// Walks the base-type chain and compares names as strings. A type counts if it or any ancestor
    /// has the full name System.Data.DataSet; a null type gives false.
    /// </summary>
    public static bool IsDataSetClass(Type type)
    {
      for (; type != null; type = type.BaseType)
        if (type.ToString().Equals(typeof(System.Data.DataSet).ToString()))
          return true;
      return false;
    }

    /// <summary>
    /// Вернет имена всех файлов .xsd в этом проекте.
    /// </summary>
    public static ArrayList GetProjectSchemaModules(IOTAProject project,
                                                    bool includeWebReferences)
    {
      // Every project module whose extension is .xsd, compared without regard to case, is
      // collected by full file name in module order.
      ArrayList al = new ArrayList();

      for (int i = 0; i < project.ModuleCount; i++)
      {
        string fileName = project.GetModuleInfo(i).FileName;

        if (string.Compare(Path.GetExtension(fileName), ".xsd", true) == 0)
          al.Add(fileName);
      }

      return al;
    }

    /// <summary>
    /// Tries baseName1, baseName2 and so on against the file names of the schema modules with
    /// extensions removed, ignoring case. For example, with DataSet1.xsd and dataset2.xsd present,
    /// "DataSet" gives "DataSet3". The bare baseName is never returned.
    /// </summary>
    public static string GetUniqueSchemaModuleName(IOTAProject project, string baseName)
    {
      ArrayList schemaModuleNames = GetProjectSchemaModules(project, true);

      string name = null;
      int j = 0;
      bool found = false;
      while (found == false)
      {
        j++;
        name = baseName + j.ToString();
        found = true;

        foreach (string fileName in schemaModuleNames)
        {
          string strName = Path.GetFileNameWithoutExtension(fileName);
          // found ends up true only when the candidate differs from every module name; the first
          // match stops the scan and the while loop tries the next suffix.
          found = !(string.Compare(strName, name, true) == 0);
          if (found == false)
            break;
        }
      }

      return name;
    }

    public static string GetUniqueParameterName(IDataParameterCollection parameters, string prefix, int startPostfix)
    {
      string retVal = String.Empty;
      bool found = true;
      int i = startPostfix;
      while (found)
      {
        retVal = prefix + i.ToString();
        found = parameters.Contains(retVal);
        // i is advanced after each check, so when the loop ends retVal holds the last candidate
        // tested, not prefix plus i.
        i++;
      }

      return retVal;
    }

    /// <summary>
    /// Create new column name for new column in the collection
    /// </summary>
    /// <param name="baseName">Base name for the unique name creation</param>
    /// <param name="columns">Column collection</param>
    /// <returns>Unique dataColumn name</returns>
    public static string CreateUniqueColumnName(string baseName, DataColumnCollection columns)
    {
      // Same suffix search as GetUniqueSchemaModuleName, starting at 1, but String.Compare here is
      // case-sensitive, so "Column1" does not clash with an existing "column1".
      string retVal = null;

      int j = 0;
      bool found = false;
      while (found == false)
      {
        j++;
        retVal = baseName + j.ToString();
        found = true;

        foreach (DataColumn dc in columns)
        {
          found = !(string.Compare(dc.ColumnName, retVal) == 0);
          if (found == false) break;
        }
      }

      return retVal;
    }

    /// <summary>
    /// Create new constraint name for new constraint in the collection
    /// </summary>
    /// <param name="baseName">Base name for the unique name creation</param>
    /// <param name="constraints">Constraint collection</param>
    /// <returns>Unique constraint name</returns>
    public static string CreateUniqueConstraintName(string baseName, ConstraintCollection constraints)
    {
      // Suffix search over constraint names starting at 1, with a case-sensitive comparison. For
      // example, base "FK" with FK1 present gives FK2.
      string name = null;

      int j = 0;
      bool found = false;
      while (found == false)
      {
        j++;
        name = baseName + j.ToString();
        found = true;

        foreach (Constraint c in constraints)
        {
          found = !(string.Compare(c.ConstraintName, name) == 0);
          if (found == false) break;
        }
      }

      return name;
    }

    /// <summary>
    /// Create new table name for new table in the collection
    /// </summary>
    /// <param name="baseName">Base name for the unique name creation</param>
    /// <param name="tables">DataTable collection</param>
    /// <returns>Unique table name</returns>
    public static string CreateUniqueTableName(string baseName, DataTableCollection tables)
    {
      // Suffix search over table names starting at 1, with a case-sensitive comparison. The first
      // free baseName plus number is returned and baseName alone is never used.
      string retVal = null;

      int j = 0;
      bool found = false;
      while (found == false)
      {
        j++;
        retVal = baseName + j.ToString();
        found = true;

        foreach (DataTable table in tables)
        {
          found = !(string.Compare(table.TableName, retVal) == 0);
          if (found == false) break;
        }
      }

      return retVal;
    }

    /// <summary>
    /// Функция для заполнения мэппингов таблиц.
    /// </summary>
    /// <param name="dataSet">DataSet.</param>
    /// <param name="firstDataSetTableName">Имя первой таблицы. Для замены соотв. таблицы на
    ///                                     firstDataSetTable.</param>
    public static DataTableMapping[] GetDefaultTableMappings(DataSet dataSet, string firstDataSetTableName)
    {
      // Builds one DataTableMapping per table in the DataSet's table order and returns null when
      // the DataSet has no tables. firstDataSetTableName must not be null, because Replace runs
      // before the blank check.
      int tablesCount = dataSet.Tables.Count;
      if (tablesCount > 0)
      {
        // Dots become underscores, so "dbo.Orders" maps to DataSet table "dbo_Orders".
        firstDataSetTableName = firstDataSetTableName.Replace(".", "_");
        DataTableMapping[] result = new DataTableMapping[tablesCount];
        // Проход по таблицам.
        for (int table = 0; table < tablesCount; table++)
        {
          DataTable tableCurrent = dataSet.Tables[table];
          string strMapping;
          // Если это первая таблица и имя c подсоединением не пустое, то заменить имя
          // этой таблицы новым именем.
          if (table == 0 && !DesignerUtil.EmptyOrSpace(firstDataSetTableName))
            strMapping = firstDataSetTableName;
          else
            strMapping = tableCurrent.TableName;
          result[table] = new DataTableMapping(tableCurrent.TableName, strMapping);
          // Проход по данной таблице.
          for (int column = 0; column < tableCurrent.Columns.Count; column++)
          {
            string columnName = tableCurrent.Columns[column].ColumnName;
            // Each column maps onto a column of the same name; only table names are ever changed
            // by these defaults.
            result[table].ColumnMappings.Add(columnName, columnName);
          }
        }
        return result;
      }
      return null;
    }

    /// <summary>
    /// Registration hooks for the IDE; IDERegister adds a new OTADatasetSchemaUtil instance as the
    /// IOTADatasetSchemaUtil service.
    /// </summary>
    public class Register
    {
      public static void IDERegister()
      {
        ElreviaIDE.AddService(typeof(IOTADatasetSchemaUtil), new OTADatasetSchemaUtil());
      }

      public static void IDEUnregister()
      {
      }
    }
  }
}
namespace Microsoft.VSDesigner.Data.VS
{
  /// <summary>
  /// Summary description for DataSetToolboxItem.
  /// </summary>
  [Serializable]
  public class DataSetToolboxItem : System.Drawing.Design.ToolboxItem
  {
    /// <summary>
    /// Always passes typeof(DataSet) to the base, so this item creates a plain DataSet component.
    /// </summary>
    public DataSetToolboxItem(Type type) : base (typeof(DataSet))
    {
    }

    public DataSetToolboxItem(Type type, Bitmap icon) : base (typeof(DataSet))
    {
      DisplayName = typeof(DataSet).Name;
      Bitmap = icon;
    }

    /// <summary>
    /// Serialization constructor; Deserialize restores the item's stored state, such as display
    /// name and bitmap, from info.
    /// </summary>
    private DataSetToolboxItem(SerializationInfo info, StreamingContext context)
    {
      Deserialize(info, context);
    }

    /// <summary>
    /// Delegates to the base ToolboxItem, which creates the component for the type given at
    /// construction.
    /// </summary>
    protected override IComponent[]  CreateComponentsCore(IDesignerHost  host)
    {
      return base.CreateComponentsCore (host);
    }
  }

  /// <summary>
  /// A base class designer to factor code for all data adapter designers
  /// </summary>
  [Serializable]
  public class BaseDataAdapterToolboxItem : System.Drawing.Design.ToolboxItem
  {
    /// <summary>
    /// Shared logic for the provider-specific adapter items: one adapter plus its four commands,
    /// all added to the designer container.
    /// </summary>
    public BaseDataAdapterToolboxItem() : base()
		{
		}

		public BaseDataAdapterToolboxItem(System.Type type) : base(type)
		{
		}

    /// <summary>
    /// Set only by Initialize, so ToolType is null for an item that was never initialized.
    /// </summary>
    Type tool;
    protected Type ToolType
    {
      get
      {
        return tool;
      }
    }

    /// <summary>
    /// We save the type here because the base needs to know what kind of component
    /// we are going to create.
    /// </summary>
    /// <param name="type"></param>
    public override void Initialize(Type type)
    {
      // The type is stored before base.Initialize runs.
      tool = type;
      base.Initialize(type);
    }

    // create the unique command object
    protected IDbCommand CreateCommand(IDesignerHost host, Type commandType, String namePrefix)
    {
      // Each command is created through its parameterless constructor, hidden from the component
      // tray, and sited under a unique name built from namePrefix by
      // DataCommandDesigner.UniqueCommandName.
      IDbCommand command = (IDbCommand)Activator.CreateInstance(commandType);
      DesignerUtil.SetPropertyValue(command, "DesignTimeVisible", false);
      host.Container.Add(command as IComponent, DataCommandDesigner.UniqueCommandName(host.Container, namePrefix));
      return command;
    }

    // create the DataAdapter and it's commands
    protected IComponent[]  DoCreateComponentsCore(IDesignerHost  host, 
      Type adapterType, Type commandType, String namePrefix)
    {
      ArrayList comps;
      // Returns the adapter first, then its select, insert, update and delete commands, or null
      // when no adapter instance exists. The commands are added to the container before the
      // adapter itself.
      IDbDataAdapter adapter = (IDbDataAdapter)Activator.CreateInstance(adapterType);
      if (adapter != null)
      {
        comps = new ArrayList();
        // Names are built from the provider prefix, for example "sql" plus "SelectCommand" as the
        // base for a unique "sqlSelectCommand" name.
        adapter.SelectCommand = CreateCommand(host, commandType, namePrefix + "SelectCommand");
        adapter.InsertCommand = CreateCommand(host, commandType, namePrefix + "InsertCommand");
        adapter.UpdateCommand = CreateCommand(host, commandType, namePrefix + "UpdateCommand");
        adapter.DeleteCommand = CreateCommand(host, commandType, namePrefix + "DeleteCommand");

        // When the host offers type resolution, the adapter's assembly is referenced so the
        // project can resolve the provider type.
        ITypeResolutionService ts = (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
        if (ts != null)
        {
          ts.ReferenceAssembly(adapter.GetType().Module.Assembly.GetName());
        }

        // add to the container
        host.Container.Add(adapter as IComponent);
        // The adapter is added to the container under a name the container assigns.
        comps.Add(adapter);
        // The null check keeps out any command slot the adapter left empty.
        foreach (IComponent comp in new IDbCommand[]{adapter.SelectCommand, adapter.InsertCommand, adapter.UpdateCommand, adapter.DeleteCommand})
        {
          if (comp != null)
          {
            comps.Add(comp);
          }
        }

        // ArrayList.ToArray with typeof(IComponent) yields a typed IComponent array, as the
        // toolbox expects.
        return (IComponent[])comps.ToArray(typeof(IComponent));
      }
      return null;
    }
  }



  /// <summary>
  /// OLE DB item: the base gets the OleDbDataAdapter type, and components are created with
  /// OleDbCommand and the "oleDb" name prefix.
  /// </summary>
  [Serializable]
  public class OleDbDataAdapterToolboxItem : BaseDataAdapterToolboxItem
  {
    public OleDbDataAdapterToolboxItem(Type t) :base(typeof(System.Data.OleDb.OleDbDataAdapter))
		{
		}


    public OleDbDataAdapterToolboxItem(Type type, Bitmap icon) : base(typeof(System.Data.OleDb.OleDbDataAdapter))
    {
      DisplayName = "OleDbDataAdapter";
      Bitmap = icon;
    }

    private OleDbDataAdapterToolboxItem(SerializationInfo info, StreamingContext context)
    {
      Deserialize(info, context);
    }

    protected override IComponent[]  CreateComponentsCore(IDesignerHost  host)
    {

      // Passes the OLE DB adapter and command types with "oleDb", so names start as
      // "oleDbSelectCommand" and so on.
      return DoCreateComponentsCore(host, typeof(System.Data.OleDb.OleDbDataAdapter), typeof(System.Data.OleDb.OleDbCommand), "oleDb");
    }
  }

  /// <summary>
  /// SQL Server item: SqlDataAdapter with SqlCommand, prefix "sql".
  /// </summary>
  [Serializable]
  public class SqlDataAdapterToolboxItem : BaseDataAdapterToolboxItem
  {
    public SqlDataAdapterToolboxItem(Type t) :base(typeof(System.Data.SqlClient.SqlDataAdapter))
		{
		}

    public SqlDataAdapterToolboxItem(Type type, Bitmap icon) : base(typeof(System.Data.SqlClient.SqlDataAdapter))
    {
      DisplayName = "SqlDataAdapter";
      Bitmap = icon;
    }

    private SqlDataAdapterToolboxItem(SerializationInfo info, StreamingContext context)
    {
      Deserialize(info, context);
    }

    protected override IComponent[]  CreateComponentsCore(IDesignerHost  host)
    {
      return DoCreateComponentsCore(host, typeof(System.Data.SqlClient.SqlDataAdapter), typeof(System.Data.SqlClient.SqlCommand), "sql");
    }
  }
  
  /// <summary>
  /// ODBC item: OdbcDataAdapter with OdbcCommand, prefix "odbc".
  /// </summary>
  [Serializable]
  public class OdbcDataAdapterToolboxItem : BaseDataAdapterToolboxItem
  {
    public OdbcDataAdapterToolboxItem(Type type) : base(typeof(System.Data.Odbc.OdbcDataAdapter))
		{
		}

    public OdbcDataAdapterToolboxItem(Type type, Bitmap icon) : base(typeof(System.Data.Odbc.OdbcDataAdapter))
    {
      DisplayName = "OdbcDataAdapter";
      Bitmap = icon;
    }

    private OdbcDataAdapterToolboxItem(SerializationInfo info, StreamingContext context)
    {
      Deserialize(info, context);
    }

    protected override IComponent[]  CreateComponentsCore(IDesignerHost  host)
    {
      return DoCreateComponentsCore(host, typeof(System.Data.Odbc.OdbcDataAdapter), typeof(System.Data.Odbc.OdbcCommand), "odbc");
    }
  }

  /// <summary>
  /// Oracle item: OracleDataAdapter with OracleCommand, prefix "oracle".
  /// </summary>
  [Serializable]
  public class OracleDataAdapterToolboxItem : BaseDataAdapterToolboxItem
  {
    public OracleDataAdapterToolboxItem (Type type) : base (typeof(System.Data.OracleClient.OracleDataAdapter))
		{
		}

    public OracleDataAdapterToolboxItem (Type type,
                                         Bitmap icon)
      : base(typeof(System.Data.OracleClient.OracleDataAdapter))
    {
      DisplayName = "OracleDataAdapter";
      Bitmap = icon;
    }

    private OracleDataAdapterToolboxItem (SerializationInfo info, StreamingContext context)
    {
      Deserialize(info, context);
    }

    protected override IComponent[]  CreateComponentsCore(IDesignerHost  host)
    {
      return DoCreateComponentsCore(host, typeof(System.Data.OracleClient.OracleDataAdapter),
                                    typeof(System.Data.OracleClient.OracleCommand), "oracle");
    }
  }

}


namespace Microsoft.VSDesigner.Data.VS
{
  // Реализует отображение схемы датасета в IDE. Если файл схемы не существует, то пункт
  // недоступен.
  internal class DataSetDesigner : ComponentDesigner
  {
    public DataSetDesigner()
    {
      schemaFileName = null; 
      
    }

    /// <summary>
    /// base.Initialize must run first so the component and its Site are set. The schema file is
    /// then looked up from the component's full type name within the project.
    /// </summary>
    public override void Initialize (IComponent component)
    {
      base.Initialize(component);

      // The cast throws if the designer is attached to anything other than a DataSet.
      owner = (DataSet)component;
      _project = DesignerUtil.GetProject(component.Site);
      schemaFileName = SchemaUtil.GetSchemaFileName(component.GetType().FullName, _project);
    }
    protected override void PreFilterProperties (IDictionary properties)
    {
      // Only derived (typed) DataSet classes have Tables, Relations and Namespace hidden from the
      // property grid. For a plain DataSet the dictionary is not touched, the base filter
      // included.
      if (owner.GetType().IsSubclassOf(typeof(DataSet)))
      {
        base.PreFilterProperties(properties);
        DesignerUtil.SetPropertyBrowsable(properties, "Tables", typeof(DataSet), false);
        DesignerUtil.SetPropertyBrowsable(properties, "Relations", typeof(DataSet), false);
        DesignerUtil.SetPropertyBrowsable(properties, "Namespace", typeof(DataSet), false);
      }
    }

    public void OnViewDataSetProperties(object sender, EventArgs e)
    {
      try
      {
        // The previous cursor is captured first so the finally block can restore it whether or not
        // the dialog throws.
        Cursor oldCursor = Cursor.Current;
        Cursor.Current = Cursors.WaitCursor;
        DataSetPropertiesDialog dataSetDialog = null;
        try
        {
          dataSetDialog = new DataSetPropertiesDialog(owner, owner.Site);
          dataSetDialog.ShowDialog();
        }
        finally
        {
          // The dialog is disposed even when its constructor or ShowDialog fails; any exception
          // then reaches the outer handler and is shown to the user.
          if (dataSetDialog != null) dataSetDialog.Dispose();
          Cursor.Current = oldCursor;
        }
      }
      catch (Exception outerException)
      {
        DesignerUtil.ShowException(Component.Site, outerException);
      }
    }

    public void OnViewSchema(object sender, EventArgs e)
    {
      try
      {
        // Without a project or a sited owner there is no module service to ask, so the verb does
        // nothing.
        if (_project != null && owner != null && owner.Site != null)
        {
          IOTAModuleServices moduleServices = owner.Site.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
          if (moduleServices != null)
          {
            // Opens the schema file stored in SchemaFileName as an IDE module and shows it; a null
            // module is ignored.
            IOTAModule module = moduleServices.OpenModule(SchemaFileName);
            if (module != null)
              module.Show();
          }
        }
      }
      catch (Exception outerException)
      {
        DesignerUtil.ShowException(Component.Site, outerException);
      }
    }

    public override ICollection AssociatedComponents
    {
      get
      {
        // Flattens the DataSet into each table followed by its columns. For example, with
        // Orders(Id, Date) the list is Orders, Id, Date, so copy and delete of the DataSet include
        // them.
        DataSet ds = base.Component as DataSet;
        if (ds != null)
        {
          var components = new System.Collections.ArrayList();
          foreach (DataTable dt in ds.Tables)
          {
            components.Add(dt);
            foreach (DataColumn dc in dt.Columns)
              components.Add(dc);
          }

          // An empty DataSet falls back to the base collection instead of returning an empty list.
          if (components.Count > 0)
            return components;
        }
        return base.AssociatedComponents;
      }
    }

    public bool CanViewSchema
    {
      get
      {
        // The checks short-circuit in order: a name is required, then the file must exist on disk,
        // then the project must list it. This result sets whether the View Schema verb is enabled.
        return SchemaFileName != null && File.Exists(SchemaFileName) && _project.FileInProject(schemaFileName);
      }
    }
    

    public string SchemaFileName
    {
      get 
      {
        return schemaFileName;
      }
      set
      {
        schemaFileName = value;
      }
    }

    private static string DataSetClassName = typeof(DataSet).ToString();
    private DataSet owner;
    string schemaFileName;
    private DesignerVerb viewSchema;
    private DesignerVerb viewDataSetProperties;
    private DesignerVerbCollection verbs = null;
    private IOTAProject _project = null;

    public override System.ComponentModel.Design.DesignerVerbCollection Verbs
    {
      get
      {
        if (owner.GetType().IsSubclassOf(typeof(DataSet)))
        {
          // Verbs are built once and cached; later calls reuse the same DesignerVerb objects.
          if (verbs == null)
          {
            verbs = new DesignerVerbCollection();
            
            viewSchema = new DesignerVerb(RM.GetString("DSD_ViewSchema"), new EventHandler(OnViewSchema));
            viewDataSetProperties = new DesignerVerb(RM.GetString("DSD_ViewDataSetPropertiesVerb"), new EventHandler(OnViewDataSetProperties));

            // add them to the new collection
            verbs.Add(viewSchema);
            verbs.Add(viewDataSetProperties);
          }
          // Enabled is recalculated on every read, so the verb follows the schema file's current
          // state on disk.
          viewSchema.Enabled = CanViewSchema;
        }
        else
          verbs = null;

        // For a plain DataSet the cache is cleared and null is returned.
        return verbs;
      }
    }


  } // end of class DataSetDesigner


}

namespace Microsoft.VSDesigner.Data.VS
{
  /// <summary>
  /// This component designer provides editing for the DataView component
  /// </summary>
  public class DataViewDesigner : ComponentDesigner
  {
    /// <summary>
    /// Adds nothing to ComponentDesigner; all editing behaviour comes from the base.
    /// </summary>
    public DataViewDesigner()
    {
    }

    public override void Initialize (IComponent component)
    {
      base.Initialize (component);
    }
  }
}

namespace Microsoft.VSDesigner.Data.VS
{
  /// <summary>
  /// This component designer provides editing for the DataViewManager component
  /// </summary>
  public class DataViewManagerDesigner : ComponentDesigner
  {
    /// <summary>
    /// Only forwards to ComponentDesigner; no extra behaviour is set up.
    /// </summary>
    public override void Initialize (IComponent component)
    {
      base.Initialize (component);
    }

    public DataViewManagerDesigner()
    {
    }
  }
}

namespace Microsoft.VSDesigner.Data.VS
{
  /// <summary>
  /// Summary description for DataCommandDesigner.
  /// </summary>
  [ProvideProperty("CommandDesignTimeVisible", typeof(IDbCommand))]
  public class DataCommandDesigner : ComponentDesigner, IExtenderProvider
	{
    /// <summary>
    /// The change service and both handlers are kept so Dispose can detach exactly the delegates
    /// that Initialize attached.
    /// </summary>
    IComponentChangeService componentChange;
    ComponentEventHandler componentRemoved;
    ComponentChangedEventHandler componentChanged;
    /// <summary>
    /// Backing value for CommandDesignTimeVisible. Subclasses set it from the command before
    /// base.Initialize, and PreFilterAttributes turns it into a DesignTimeVisibleAttribute.
    /// </summary>
    protected bool visible;

    public DataCommandDesigner()
    {
      this.visible = true;
    }

    public override void Initialize (IComponent component)
    {
      base.Initialize (component);

      // When the host offers no IComponentChangeService, no handlers are attached, and removal and
      // change tracking are inactive.
      componentChange = (IComponentChangeService) GetService (typeof (IComponentChangeService));
      if (componentChange != null)
      {
        componentRemoved = new ComponentEventHandler (ComponentRemoved);
        componentChange.ComponentRemoved += componentRemoved;
        
        componentChanged = new ComponentChangedEventHandler (ComponentChanged);
        componentChange.ComponentChanged += componentChanged;
      }
    }

    /// <summary>
    /// Unhook our events!
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Detaching happens only on explicit disposal and only if Initialize attached handlers, so
      // repeated Dispose calls are harmless.
      if (disposing && componentRemoved != null && componentChange != null)
      {
        componentChange.ComponentRemoved -= componentRemoved;
        componentRemoved = null;

        componentChange.ComponentChanged -= componentChanged;
        componentChanged = null;

        componentChange = null;
      }

      base.Dispose (disposing);
    }

    public bool CanExtend (object component)
    {
      // Limits the provided property to the one command this designer is attached to, which is why
      // the getter can ignore its argument.
      return (component is IDbCommand) && Component == component;
    }

    public static string UniqueCommandName (IContainer container, string baseName)
    {
      // Used by BaseDataAdapterToolboxItem.CreateCommand to name each new command sited in the
      // container.
      return DesignerUtil.GetUniqueName(container, baseName);
    }

    [
    DefaultValue(true),
    DesignOnly(true),
    Browsable(false)
    ]
    public virtual bool GetCommandDesignTimeVisible (IDbCommand command)
    {
      // Returns the designer's own flag; CanExtend guarantees the command is this designer's
      // component.
      return this.visible;
    }

    public void SetCommandDesignTimeVisible (IDbCommand command, bool visible)
    {
      this.visible = visible;
      // Refreshing the command makes TypeDescriptor requery attributes, so PreFilterAttributes
      // applies the new visibility.
      TypeDescriptor.Refresh(command);
    }

    protected override void PreFilterAttributes(IDictionary attributes)
    {
      base.PreFilterAttributes(attributes);
      DesignTimeVisibleAttribute designTimeVisibleAttribute = 
        new DesignTimeVisibleAttribute(this.visible);

      // Keyed by TypeId, so any DesignTimeVisibleAttribute the base supplied is replaced rather
      // than duplicated.
      attributes[designTimeVisibleAttribute.TypeId] = designTimeVisibleAttribute;
    }

    internal void ComponentRemoved(object sender, ComponentEventArgs e)
    {
      // Reacts only to removal of a connection component.
      if (Component != null && e.Component != null && e.Component is IDbConnection)
      {
        IDbCommand command = Component as IDbCommand;
        // If the removed connection is the one this command uses, Connection is cleared through
        // DesignerUtil.SetPropertyValue.
        if (command.Connection == e.Component)
          DesignerUtil.SetPropertyValue(command, "Connection", null);
      }
    }

    internal void ComponentChanged(object sender, ComponentChangedEventArgs e)
    {
      // Fires only for CommandText changes on this designer's own command whose new and old values
      // differ. QueryParameters is then called only when the command has a connection.
      if (e.Member != null && e.Component != null &&
        e.Component == Component && e.Member.Name == "CommandText" && e.NewValue != e.OldValue)
      {
        IDbCommand command = Component as IDbCommand;
        if (command != null && command.Connection != null)
        {
          QueryParameters(Component);
        }
      }
    }

    void QueryParameters(IComponent component)
    {
    }
  }


  /// <summary>
  /// Summary description for SqlCommandDesigner.
  /// </summary>
  public class SqlCommandDesigner : DataCommandDesigner
  {
    public override void Initialize(IComponent component)
    {
      // The command's DesignTimeVisible is copied into visible before base.Initialize runs. The
      // cast means only SqlCommand components are accepted.
      if (component != null)
        this.visible = ((System.Data.SqlClient.SqlCommand) component).DesignTimeVisible;
      base.Initialize(component);
    }

    public SqlCommandDesigner()
    {
    }
  }

  /// <summary>
  /// Summary description for OleDbCommandDesigner.
  /// </summary>
  public class OleDbCommandDesigner : DataCommandDesigner
  {
    public override void Initialize(IComponent component)
    {
      // Same order as the SQL designer, with the cast limited to OleDbCommand.
      if (component != null)
        this.visible = ((System.Data.OleDb.OleDbCommand) component).DesignTimeVisible;
      base.Initialize(component);
    }

    public OleDbCommandDesigner()
    {
    }
  }

  /// <summary>
  /// Summary description for OdbcCommandDesigner.
  /// </summary>
  public class OdbcCommandDesigner : DataCommandDesigner
  {
    public override void Initialize(IComponent component)
    {
      // Same order as the SQL designer, with the cast limited to OdbcCommand.
      if (component != null)
        this.visible = ((System.Data.Odbc.OdbcCommand) component).DesignTimeVisible;
      base.Initialize(component);
    }

    public OdbcCommandDesigner()
    {
    }
  }



  /// <summary>
  /// Summary description for OracleCommandDesigner.
  /// </summary>
  public class OracleCommandDesigner : DataCommandDesigner
  {
    public override void Initialize(IComponent component)
    {
      // Same order as the SQL designer, with the cast limited to OracleCommand.
      if (component != null)
        this.visible = ((System.Data.OracleClient.OracleCommand)component).DesignTimeVisible;
      base.Initialize(component);
    }

    public OracleCommandDesigner()
    {
    }
  }
}

namespace Microsoft.VSDesigner.Data.VS
{
  /// <summary>
  /// Has only a public parameterless constructor and no members.
  /// </summary>
  internal class DataAdapterConfiguration
  {
    public DataAdapterConfiguration()
    {
    }
  }
}
