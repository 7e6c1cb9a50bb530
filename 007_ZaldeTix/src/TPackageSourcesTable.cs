// Moved out of ADOTypedTableStorage.pas.cs, whose reserved words tables 005's MetaDataLoader.cs holds too.
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Delphi= Elrevia.Delphi;

namespace ZaldeTix
{
  /// <summary>
  /// Typed table for package sources with four string columns. Every column allows DBNull, so any
  /// field of a row may be unset.
  /// </summary>
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TPackageSourcesTable : DataTable
  {
    
    internal DataColumn FColumnCatalogName;
    internal DataColumn FColumnSchemaName;
    internal DataColumn FColumnPackageName;
    internal DataColumn FColumnDefinition;
    public TPackageSourcesTable()
      : base()
    {
      TableName = "PackageSources";
      BeginInit();
      // Columns are added between BeginInit and EndInit, so the table's schema is finished before
      // any row is created.
      InitClass();
      EndInit();
    }
    #region ClassMethodDecls
    
    public override DataTable Clone()
    {
      // base.Clone builds the new table through CreateInstance and copies the schema. The cached
      // column fields of the copy still have to be bound to its own columns.
      TPackageSourcesTable dataSetSchema = (TPackageSourcesTable) (base.Clone());
      // Without this, the clone's row accessors could use column objects from another table. They
      // would then fail or read the wrong cells.
      dataSetSchema.InitVariables();
      return dataSetSchema;
    }
    public TPackageSourcesRow NewPackageSourcesRow()
    {
      // This cast only works because NewRowFromBuilder creates a TPackageSourcesRow for every new
      // row.
      return (TPackageSourcesRow) (NewRow());
    }
    public void RemovePackageSourcesRow(TPackageSourcesRow Row)
    {
      // Rows.Remove detaches the row at once instead of marking it Deleted. The removal is
      // therefore not kept as a pending change.
      Rows.Remove(Row);
    }
    public virtual IEnumerator GetEnumerator()
    {
      return Rows.GetEnumerator();
    }
    public void AddPackageSourcesRow(TPackageSourcesRow Row)
    {
      // Rows.Add throws if the row already belongs to this or another table. Rows from
      // NewPackageSourcesRow are detached, so they can be added once.
      Rows.Add(Row);
    }
    public void AddPackageSourcesRow(String  CatalogName, String  SchemaName, String  PackageName, String  Definition)
    {
      // The row is filled while still detached and is added only after all four fields are set.
      TPackageSourcesRow Row = (TPackageSourcesRow) (NewPackageSourcesRow());
      Row.CatalogName = CatalogName;
      Row.SchemaName = SchemaName;
      Row.PackageName = PackageName;
      Row.Definition = Definition;
      AddPackageSourcesRow(Row);
    }
    protected override DataTable CreateInstance()
    {
      DataTable dataSetSchema = new TPackageSourcesTable();
      return dataSetSchema;
    }
    /// <summary>
    /// DataTable calls this for every new row. This is what makes the table hold typed rows.
    /// </summary>
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
      DataRow dataSetSchema = new TPackageSourcesRow(Builder);
      return dataSetSchema;
    }
    /// <summary>
    /// DataTable uses this type when it builds typed row arrays, for example from Select.
    /// </summary>
    protected override  Type GetRowType()
    {
      Type dataSetSchema = typeof(TPackageSourcesRow);
      return dataSetSchema;
    }
    protected TPackageSourcesRow GetItem(int Index)
    {
      // Throws IndexOutOfRangeException when Index is outside 0 to Count - 1.
      return (TPackageSourcesRow) (Rows[Index]);
    }
    protected int GetCount()
    {
      return Rows.Count;
    }
    internal void InitClass()
    {
      FColumnCatalogName = new DataColumn("CatalogName", typeof(String));
      // The caption comes from this call, keyed by the resource string name. Changing the key
      // changes the caption, not the column name.
      FColumnCatalogName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SCatalogName");
      Columns.Add(FColumnCatalogName);
      FColumnSchemaName = new DataColumn("SchemaName", typeof(String));
      FColumnSchemaName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SSchemaName");
      Columns.Add(FColumnSchemaName);
      FColumnPackageName = new DataColumn("PackageName", typeof(String));
      FColumnPackageName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SPackageName");
      Columns.Add(FColumnPackageName);
      FColumnDefinition = new DataColumn("Definition", typeof(String));
      FColumnDefinition.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SDefinition");
      Columns.Add(FColumnDefinition);
    }
    internal void InitVariables()
    {
      // These lookups must use exactly the names given in InitClass, or the fields end up null.
      FColumnCatalogName = Columns[ "CatalogName"];
      FColumnSchemaName = Columns[ "SchemaName"];
      FColumnPackageName = Columns[ "PackageName"];
      FColumnDefinition = Columns[ "Definition"];
    }
    #endregion
    #region ClassProperties
    /// <summary>
    /// Hidden from designers' property lists. The same applies to every property marked this way
    /// below.
    /// </summary>
    [Browsable(false)]

    public DataColumn CatalogNameColumn
    {
      get
      {
        return FColumnCatalogName;
      }
    }
    [Browsable(false)]

    public DataColumn SchemaNameColumn
    {
      get
      {
        return FColumnSchemaName;
      }
    }
    [Browsable(false)]

    public DataColumn PackageNameColumn
    {
      get
      {
        return FColumnPackageName;
      }
    }
    [Browsable(false)]

    public DataColumn DefinitionColumn
    {
      get
      {
        return FColumnDefinition;
      }
    }
    [Browsable(false)]

    public int Count
    {
      get
      {
        return GetCount();
      }
    }
    [Browsable(false)]

    public TPackageSourcesRow this[int Index]
    {
      get
      {
        return (TPackageSourcesRow) (GetItem(Index));
      }
    }
    #endregion
    static TPackageSourcesTable()
    {
      // Runs the unit's class constructor before this type is used, so any state set up there is
      // ready first.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
  /// <summary>
  /// Typed row of TPackageSourcesTable, with one property and a null check per column.
  /// </summary>
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TPackageSourcesRow : DataRow
  {
    
    internal TPackageSourcesTable FTablePackageSources;
    public TPackageSourcesRow(DataRowBuilder Builder)
      : base(Builder)
    {
      // The cast throws if the builder belongs to a table of another type. Only
      // TPackageSourcesTable creates these rows.
      FTablePackageSources = (TPackageSourcesTable) (Table);
    }
    #region ClassMethodDecls
    
    /// <summary>
    /// Call this before reading CatalogName. The getter throws InvalidCastException when the cell
    /// holds DBNull.
    /// </summary>
    public bool IsCatalogNameNull()
    {
      return IsNull(FTablePackageSources.CatalogNameColumn);
    }
    public void SetCatalogNameNull()
    {
      this[FTablePackageSources.CatalogNameColumn] = DBNull.Value;
    }
    public bool IsSchemaNameNull()
    {
      return IsNull(FTablePackageSources.SchemaNameColumn);
    }
    public void SetSchemaNameNull()
    {
      this[FTablePackageSources.SchemaNameColumn] = DBNull.Value;
    }
    public bool IsPackageNameNull()
    {
      return IsNull(FTablePackageSources.PackageNameColumn);
    }
    public void SetPackageNameNull()
    {
      this[FTablePackageSources.PackageNameColumn] = DBNull.Value;
    }
    public bool IsDefinitionNull()
    {
      return IsNull(FTablePackageSources.DefinitionColumn);
    }
    public void SetDefinitionNull()
    {
      this[FTablePackageSources.DefinitionColumn] = DBNull.Value;
    }
    protected internal String GetCatalogName()
    {
      // The cast to String fails on DBNull, so unset fields must be checked with the Is...Null
      // methods. The same holds for every getter below.
      return (String) (this[FTablePackageSources.CatalogNameColumn]);
    }
    protected internal void SetCatalogName(String NewValue)
    {
      this[FTablePackageSources.CatalogNameColumn] = NewValue;
    }
    protected internal String GetSchemaName()
    {
      return (String) (this[FTablePackageSources.SchemaNameColumn]);
    }
    protected internal void SetSchemaName(String NewValue)
    {
      this[FTablePackageSources.SchemaNameColumn] = NewValue;
    }
    protected internal String GetPackageName()
    {
      return (String) (this[FTablePackageSources.PackageNameColumn]);
    }
    protected internal void SetPackageName(String NewValue)
    {
      this[FTablePackageSources.PackageNameColumn] = NewValue;
    }
    protected internal String GetDefinition()
    {
      return (String) (this[FTablePackageSources.DefinitionColumn]);
    }
    protected internal void SetDefinition(String NewValue)
    {
      this[FTablePackageSources.DefinitionColumn] = NewValue;
    }
    #endregion
    #region ClassProperties
    [Browsable(false)]

    public String  CatalogName
    {
      get
      {
        return GetCatalogName();
      }
      set
      {
        SetCatalogName(value);
      }
    }
    [Browsable(false)]

    public String  SchemaName
    {
      get
      {
        return GetSchemaName();
      }
      set
      {
        SetSchemaName(value);
      }
    }
    [Browsable(false)]

    public String  PackageName
    {
      get
      {
        return GetPackageName();
      }
      set
      {
        SetPackageName(value);
      }
    }
    [Browsable(false)]

    public String  Definition
    {
      get
      {
        return GetDefinition();
      }
      set
      {
        SetDefinition(value);
      }
    }
    #endregion
    static TPackageSourcesRow()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
  /// <summary>
  /// Typed table with one UserName string column. It is built the same way as TPackageSourcesTable.
  /// </summary>
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TUsersTable : DataTable
  {
    
    internal DataColumn FColumnUserName;
    public TUsersTable()
      : base()
    {
      TableName = "Users";
      BeginInit();
      InitClass();
      EndInit();
    }
    #region ClassMethodDecls
    
    public override DataTable Clone()
    {
      TUsersTable dataSetSchema = (TUsersTable) (base.Clone());
      // Rebinds FColumnUserName to the clone's own column, so the clone's rows do not use this
      // table's column.
      dataSetSchema.InitVariables();
      return dataSetSchema;
    }
    public TUsersRow NewUsersRow()
    {
      return (TUsersRow) (NewRow());
    }
    public void RemoveUsersRow(TUsersRow Row)
    {
      // Removes the row at once rather than marking it Deleted.
      Rows.Remove(Row);
    }
    public virtual IEnumerator GetEnumerator()
    {
      return Rows.GetEnumerator();
    }
    public void AddUsersRow(TUsersRow Row)
    {
      // Throws if the row already belongs to a table.
      Rows.Add(Row);
    }
    public void AddUsersRow(String  UserName)
    {
      TUsersRow Row = (TUsersRow) (NewUsersRow());
      Row.UserName = UserName;
      AddUsersRow(Row);
    }
    protected override DataTable CreateInstance()
    {
      DataTable dataSetSchema = new TUsersTable();
      return dataSetSchema;
    }
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
      DataRow dataSetSchema = new TUsersRow(Builder);
      return dataSetSchema;
    }
    protected override  Type GetRowType()
    {
      Type dataSetSchema = typeof(TUsersRow);
      return dataSetSchema;
    }
    protected TUsersRow GetItem(int Index)
    {
      return (TUsersRow) (Rows[Index]);
    }
    protected int GetCount()
    {
      return Rows.Count;
    }
    internal void InitClass()
    {
      FColumnUserName = new DataColumn("UserName", typeof(String));
      // The caption is looked up by the resource key and does not affect the column name
      // "UserName".
      FColumnUserName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SUserName");
      Columns.Add(FColumnUserName);
    }
    internal void InitVariables()
    {
      // This name must match the one used in InitClass.
      FColumnUserName = Columns[ "UserName"];
    }
    #endregion
    #region ClassProperties
    [Browsable(false)]

    public DataColumn UserNameColumn
    {
      get
      {
        return FColumnUserName;
      }
    }
    [Browsable(false)]

    public int Count
    {
      get
      {
        return GetCount();
      }
    }
    [Browsable(false)]

    public TUsersRow this[int Index]
    {
      get
      {
        return (TUsersRow) (GetItem(Index));
      }
    }
    #endregion
    static TUsersTable()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TUsersRow : DataRow
  {
    
    internal TUsersTable FTableUsers;
    public TUsersRow(DataRowBuilder Builder)
      : base(Builder)
    {
      // The cast holds only for rows created by TUsersTable through NewRowFromBuilder.
      FTableUsers = (TUsersTable) (Table);
    }
    #region ClassMethodDecls
    
    public bool IsUserNameNull()
    {
      return IsNull(FTableUsers.UserNameColumn);
    }
    public void SetUserNameNull()
    {
      this[FTableUsers.UserNameColumn] = DBNull.Value;
    }
    protected internal String GetUserName()
    {
      // Throws InvalidCastException when the cell is DBNull. Check IsUserNameNull first.
      return (String) (this[FTableUsers.UserNameColumn]);
    }
    protected internal void SetUserName(String NewValue)
    {
      this[FTableUsers.UserNameColumn] = NewValue;
    }
    #endregion
    #region ClassProperties
    [Browsable(false)]

    public String  UserName
    {
      get
      {
        return GetUserName();
      }
      set
      {
        SetUserName(value);
      }
    }
    #endregion
    static TUsersRow()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
  /// <summary>
  /// Typed table with one RoleName string column. It follows the same pattern as the other tables.
  /// </summary>
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TRolesTable : DataTable
  {
    
    internal DataColumn FColumnRoleName;
    public TRolesTable()
      : base()
    {
      TableName = "Roles";
      BeginInit();
      InitClass();
      EndInit();
    }
    #region ClassMethodDecls
    
    public override DataTable Clone()
    {
      TRolesTable dataSetSchema = (TRolesTable) (base.Clone());
      // Rebinds the column field to the clone's own column, as in the other Clone overrides.
      dataSetSchema.InitVariables();
      return dataSetSchema;
    }
    public TRolesRow NewRolesRow()
    {
      return (TRolesRow) (NewRow());
    }
    public void RemoveRolesRow(TRolesRow Row)
    {
      // Removes the row at once rather than marking it Deleted.
      Rows.Remove(Row);
    }
    public virtual IEnumerator GetEnumerator()
    {
      return Rows.GetEnumerator();
    }
    public void AddRolesRow(TRolesRow Row)
    {
      Rows.Add(Row);
    }
    public void AddRolesRow(String  RoleName)
    {
      TRolesRow Row = (TRolesRow) (NewRolesRow());
      Row.RoleName = RoleName;
      AddRolesRow(Row);
    }
    protected override DataTable CreateInstance()
    {
      DataTable dataSetSchema = new TRolesTable();
      return dataSetSchema;
    }
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
      DataRow dataSetSchema = new TRolesRow(Builder);
      return dataSetSchema;
    }
    protected override  Type GetRowType()
    {
      Type dataSetSchema = typeof(TRolesRow);
      return dataSetSchema;
    }
    protected TRolesRow GetItem(int Index)
    {
      return (TRolesRow) (Rows[Index]);
    }
    protected int GetCount()
    {
      return Rows.Count;
    }
    internal void InitClass()
    {
      FColumnRoleName = new DataColumn("RoleName", typeof(String));
      // The caption comes from the resource key, and the column name stays "RoleName".
      FColumnRoleName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SRoleName");
      Columns.Add(FColumnRoleName);
    }
    internal void InitVariables()
    {
      // This name must match the one used in InitClass.
      FColumnRoleName = Columns[ "RoleName"];
    }
    #endregion
    #region ClassProperties
    [Browsable(false)]

    public DataColumn RoleNameColumn
    {
      get
      {
        return FColumnRoleName;
      }
    }
    [Browsable(false)]

    public int Count
    {
      get
      {
        return GetCount();
      }
    }
    [Browsable(false)]

    public TRolesRow this[int Index]
    {
      get
      {
        return (TRolesRow) (GetItem(Index));
      }
    }
    #endregion
    static TRolesTable()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TRolesRow : DataRow
  {
    
    internal TRolesTable FTableRoles;
    public TRolesRow(DataRowBuilder Builder)
      : base(Builder)
    {
      // The cast holds only for rows created by TRolesTable.
      FTableRoles = (TRolesTable) (Table);
    }
    #region ClassMethodDecls
    
    public bool IsRoleNameNull()
    {
      return IsNull(FTableRoles.RoleNameColumn);
    }
    public void SetRoleNameNull()
    {
      this[FTableRoles.RoleNameColumn] = DBNull.Value;
    }
    protected internal String GetRoleName()
    {
      // Throws InvalidCastException when the cell is DBNull. Check IsRoleNameNull first.
      return (String) (this[FTableRoles.RoleNameColumn]);
    }
    protected internal void SetRoleName(String NewValue)
    {
      this[FTableRoles.RoleNameColumn] = NewValue;
    }
    #endregion
    #region ClassProperties
    [Browsable(false)]

    public String  RoleName
    {
      get
      {
        return GetRoleName();
      }
      set
      {
        SetRoleName(value);
      }
    }
    #endregion
    static TRolesRow()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
}
