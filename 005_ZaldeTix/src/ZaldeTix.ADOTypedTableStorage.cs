/*
 * Defines three pairs of strongly typed ADO.NET tables and rows that hold catalog metadata as
 * string columns: a list of tables, the same list with an extra Remarks column, and a list of
 * views with each view's definition text. Each table builds its columns once in InitClass during
 * construction and keeps them in fields. Each row keeps a reference to its owning typed table, so
 * its properties can read and write cells through those column fields. DataTable.NewRow goes
 * through NewRowFromBuilder, which is why every row a table creates is of the matching row class.
 * Clone rebinds the column fields by name with InitVariables, and each type's static constructor
 * first forces the class constructor of ZaldeTix.Units.ADOTypedTableStorage to run.
 */
namespace ZaldeTix {
using ZaldeTix.Units;
using System.ComponentModel;
using System;
using Elrevia.Delphi;
using System.Data;
using System.Collections;

[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]

public partial class TTablesTable : DataTable
{
    /// <summary>
    /// Column objects created by InitClass or rebound by InitVariables; TTablesRow indexes every
    /// cell through these fields, so they must point at columns of this same table instance.
    /// </summary>
    internal DataColumn FColumnCatalogName;
    internal DataColumn FColumnSchemaName;
    internal DataColumn FColumnTableName;
    internal DataColumn FColumnTableType;

    /// <summary>
    /// Names the table "Tables" and builds its four string columns between BeginInit and EndInit,
    /// so the column set exists before any row can be created.
    /// </summary>
    public TTablesTable()
            :
            base()
    {
        TableName = "Tables";
        BeginInit();
        InitClass();
        EndInit();
    }

    /// <summary>
    /// base.Clone builds the copy through CreateInstance and gives it this schema; InitVariables
    /// then re-reads the four fields by name from the copy's own Columns collection, so rows of the
    /// copy index cells with the copy's column objects.
    /// </summary>
    public override DataTable Clone()
    {
        TTablesTable cln = (TTablesTable) base.Clone();
        cln.InitVariables();
        return cln;
    }

    /// <summary>
    /// DataTable.NewRow builds the row through NewRowFromBuilder below, so this cast holds; the new
    /// row stays detached until it is passed to AddTablesRow.
    /// </summary>
    public TTablesRow NewTablesRow()
    {
        return (TTablesRow) NewRow();
    }

    public void RemoveTablesRow(TTablesRow Row)
    {
        this.Rows.Remove(Row);
    }

    /// <summary>
    /// Lets foreach walk the table directly; items come back typed as object, so a foreach declared
    /// over TTablesRow casts each one.
    /// </summary>
    public virtual System.Collections.IEnumerator GetEnumerator()
    {
        return Rows.GetEnumerator();
    }

    /// <summary>
    /// Rows.Add throws if the row already belongs to a table, this one included, so each row can be
    /// added only once.
    /// </summary>
    public void AddTablesRow(TTablesRow Row)
    {
        Rows.Add(Row);
    }

    /// <summary>
    /// Creates, fills and appends a row in one call, for example AddTablesRow("c", "dbo", "Orders",
    /// "TABLE") yields a row whose ItemArray is c, dbo, Orders, TABLE, matching the column order
    /// set by InitClass.
    /// </summary>
    public void AddTablesRow(string CatalogName, string SchemaName, string TableName, string TableType)
    {
        TTablesRow rowTTablesRow = NewTablesRow();
        rowTTablesRow.CatalogName = CatalogName;
        rowTTablesRow.SchemaName = SchemaName;
        rowTTablesRow.TableName = TableName;
        rowTTablesRow.TableType = TableType;
        AddTablesRow(rowTTablesRow);
    }

    /// <summary>
    /// DataTable calls this when it needs a fresh instance, for example inside Clone, so copies are
    /// TTablesTable rather than a plain DataTable.
    /// </summary>
    protected override DataTable CreateInstance()
    {
        return new TTablesTable();
    }

    /// <summary>
    /// Hook behind NewRow; returning TTablesRow here is what makes every cast to TTablesRow in this
    /// class valid.
    /// </summary>
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
        return new TTablesRow(Builder);
    }

    /// <summary>
    /// Must name the same class that NewRowFromBuilder constructs, so DataTable and this class
    /// agree on the row type.
    /// </summary>
    protected override Type GetRowType()
    {
        return typeof(TTablesRow);
    }

    /// <summary>
    /// Backs the indexer; an index outside 0 to Count - 1 makes Rows throw
    /// IndexOutOfRangeException.
    /// </summary>
    protected TTablesRow GetItem(int Index)
    {
        return (TTablesRow) Rows[Index];
    }

    protected int GetCount()
    {
        return Rows.Count;
    }

    /// <summary>
    /// Creates the columns in a fixed order, CatalogName, SchemaName, TableName, TableType, which
    /// is also the order of ItemArray and of AddTablesRow's parameters. Captions come from
    /// DBXCommonResStrs, while the column names are the keys InitVariables looks up, so renaming a
    /// column means changing both methods.
    /// </summary>
    internal void InitClass()
    {
        FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
        FColumnCatalogName.Caption = DBXCommonResStrs.SCatalogName;
        Columns.Add(FColumnCatalogName);
        FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
        FColumnSchemaName.Caption = DBXCommonResStrs.SSchemaName;
        Columns.Add(FColumnSchemaName);
        FColumnTableName = new DataColumn("TableName", typeof(string));
        FColumnTableName.Caption = DBXCommonResStrs.STableName;
        Columns.Add(FColumnTableName);
        FColumnTableType = new DataColumn("TableType", typeof(string));
        FColumnTableType.Caption = DBXCommonResStrs.STableType;
        Columns.Add(FColumnTableType);
    }

    /// <summary>
    /// Rebinds the fields by column name without creating columns; a name not found yields null,
    /// and any row accessor using that field would then fail.
    /// </summary>
    internal void InitVariables()
    {
        FColumnCatalogName = Columns["CatalogName"];
        FColumnSchemaName = Columns["SchemaName"];
        FColumnTableName = Columns["TableName"];
        FColumnTableType = Columns["TableType"];
    }

    /// <summary>
    /// Gives callers the DataColumn itself, for example to index a row or call IsNull;
    /// Browsable(false) keeps these properties out of property grids.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public DataColumn CatalogNameColumn
    {
        get
        {
            return FColumnCatalogName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn SchemaNameColumn
    {
        get
        {
            return FColumnSchemaName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn TableNameColumn
    {
        get
        {
            return FColumnTableName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn TableTypeColumn
    {
        get
        {
            return FColumnTableType;
        }
    }

    /// <summary>
    /// Counts every entry in Rows, including rows marked deleted whose deletion has not yet been
    /// accepted.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public int Count
    {
        get
        {
            return GetCount();
        }
    }

    [System.ComponentModel.Browsable(false)]
    public TTablesRow this[int Index]
    {
        get
        {
            return GetItem(Index);
        }
    }

    /// <summary>
    /// Forces the class constructor of ZaldeTix.Units.ADOTypedTableStorage to run before this type
    /// is first used, so that constructor has finished before any table is built.
    /// </summary>
    static TTablesTable()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
}

[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]

public partial class TTablesRow : System.Data.DataRow
{
    /// <summary>
    /// Owning table, captured once in the constructor; every accessor reaches its column through
    /// this table's fields.
    /// </summary>
    internal TTablesTable FTableTables;

    /// <summary>
    /// DataTable creates rows only through NewRowFromBuilder, so Table is already the TTablesTable
    /// that built this row and the cast succeeds.
    /// </summary>
    public TTablesRow(DataRowBuilder Builder)
            :
            base(Builder)
    {
        FTableTables = (TTablesTable) Table;
    }

    /// <summary>
    /// Each Is...Null and Set...Null pair tests for or stores DBNull, which is the one cell state
    /// the string getters below cannot read.
    /// </summary>
    public bool IsCatalogNameNull()
    {
        return IsNull(FTableTables.CatalogNameColumn);
    }

    public void SetCatalogNameNull()
    {
        this[FTableTables.CatalogNameColumn] = System.DBNull.Value;
    }

    public bool IsSchemaNameNull()
    {
        return IsNull(FTableTables.SchemaNameColumn);
    }

    public void SetSchemaNameNull()
    {
        this[FTableTables.SchemaNameColumn] = System.DBNull.Value;
    }

    public bool IsTableNameNull()
    {
        return IsNull(FTableTables.TableNameColumn);
    }

    public void SetTableNameNull()
    {
        this[FTableTables.TableNameColumn] = System.DBNull.Value;
    }

    public bool IsTableTypeNull()
    {
        return IsNull(FTableTables.TableTypeColumn);
    }

    public void SetTableTypeNull()
    {
        this[FTableTables.TableTypeColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Casts the cell straight to string, so a DBNull cell makes the cast throw
    /// InvalidCastException; check IsCatalogNameNull first when the value may be missing.
    /// </summary>
    protected internal string GetCatalogName()
    {
        return ((string) this[FTableTables.CatalogNameColumn]);
    }

    /// <summary>
    /// Writes through the DataRow indexer, so once the row is in a table the change shows in its
    /// RowState like any other edit.
    /// </summary>
    protected internal void SetCatalogName(string NewValue)
    {
        this[FTableTables.CatalogNameColumn] = NewValue;
    }

    protected internal string GetSchemaName()
    {
        return ((string) this[FTableTables.SchemaNameColumn]);
    }

    protected internal void SetSchemaName(string NewValue)
    {
        this[FTableTables.SchemaNameColumn] = NewValue;
    }

    protected internal string GetTableName()
    {
        return ((string) this[FTableTables.TableNameColumn]);
    }

    protected internal void SetTableName(string NewValue)
    {
        this[FTableTables.TableNameColumn] = NewValue;
    }

    protected internal string GetTableType()
    {
        return ((string) this[FTableTables.TableTypeColumn]);
    }

    protected internal void SetTableType(string NewValue)
    {
        this[FTableTables.TableTypeColumn] = NewValue;
    }

    /// <summary>
    /// Public face of the getter and setter pair; reading it on a DBNull cell throws just as
    /// GetCatalogName does.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public string CatalogName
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

    [System.ComponentModel.Browsable(false)]
    public string SchemaName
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

    [System.ComponentModel.Browsable(false)]
    public string TableName
    {
        get
        {
            return GetTableName();
        }
        set
        {
            SetTableName(value);
        }
    }

    [System.ComponentModel.Browsable(false)]
    public string TableType
    {
        get
        {
            return GetTableType();
        }
        set
        {
            SetTableType(value);
        }
    }

    /// <summary>
    /// Same forced class constructor as TTablesTable, so using the row type alone also triggers it.
    /// </summary>
    static TTablesRow()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
}

/// <summary>
/// Same layout as TTablesTable with a fifth column, Remarks; its TableName is also "Tables", and
/// unlike the other types here the class is not partial.
/// </summary>
[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]

public class TOdbcTablesTable : DataTable
{
    /// <summary>
    /// Cached column objects read by TOdbcTablesRow; they must belong to this instance, which the
    /// constructor and Clone ensure.
    /// </summary>
    internal DataColumn FColumnCatalogName;
    internal DataColumn FColumnSchemaName;
    internal DataColumn FColumnTableName;
    internal DataColumn FColumnTableType;
    internal DataColumn FColumnRemarks;

    internal void InitClass()
    {
        FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
        FColumnCatalogName.Caption = DBXCommonResStrs.SCatalogName;
        Columns.Add(FColumnCatalogName);
        FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
        FColumnSchemaName.Caption = DBXCommonResStrs.SSchemaName;
        Columns.Add(FColumnSchemaName);
        FColumnTableName = new DataColumn("TableName", typeof(string));
        FColumnTableName.Caption = DBXCommonResStrs.STableName;
        Columns.Add(FColumnTableName);
        FColumnTableType = new DataColumn("TableType", typeof(string));
        FColumnTableType.Caption = DBXCommonResStrs.STableType;
        Columns.Add(FColumnTableType);
        // The only caption here set from a literal instead of DBXCommonResStrs; the column name
        // "Remarks" is also the key InitVariables and RemarksColumn rely on.
        FColumnRemarks = new DataColumn("Remarks", typeof(string));
        FColumnRemarks.Caption = "Remarks";
        Columns.Add(FColumnRemarks);
    }

    /// <summary>
    /// Runs only on clones; looks all five columns up by name, so adding a column to InitClass
    /// means adding its lookup here.
    /// </summary>
    internal void InitVariables()
    {
        FColumnCatalogName = Columns["CatalogName"];
        FColumnSchemaName = Columns["SchemaName"];
        FColumnTableName = Columns["TableName"];
        FColumnTableType = Columns["TableType"];
        FColumnRemarks = Columns["Remarks"];
    }

    protected override DataTable CreateInstance()
    {
        return new TOdbcTablesTable();
    }

    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
        return new TOdbcTablesRow(Builder);
    }

    protected override Type GetRowType()
    {
        return typeof(TOdbcTablesRow);
    }

    protected TOdbcTablesRow GetItem(int Index)
    {
        return (TOdbcTablesRow) Rows[Index];
    }

    protected int GetCount()
    {
        return Rows.Count;
    }

    /// <summary>
    /// Builds the five columns between BeginInit and EndInit before any row can exist.
    /// </summary>
    public TOdbcTablesTable()
            :
            base()
    {
        TableName = "Tables";
        BeginInit();
        InitClass();
        EndInit();
    }

    /// <summary>
    /// After base.Clone creates the copy through CreateInstance, InitVariables points the copy's
    /// five fields at its own columns.
    /// </summary>
    public override DataTable Clone()
    {
        TOdbcTablesTable cln = (TOdbcTablesTable) base.Clone();
        cln.InitVariables();
        return cln;
    }

    /// <summary>
    /// NewRow reaches NewRowFromBuilder, which returns TOdbcTablesRow, so the cast holds; the row
    /// is detached until added.
    /// </summary>
    public TOdbcTablesRow NewTablesRow()
    {
        return (TOdbcTablesRow) NewRow();
    }

    public void RemoveTablesRow(TOdbcTablesRow Row)
    {
        this.Rows.Remove(Row);
    }

    public virtual System.Collections.IEnumerator GetEnumerator()
    {
        return Rows.GetEnumerator();
    }

    public void AddTablesRow(TOdbcTablesRow Row)
    {
        Rows.Add(Row);
    }

    /// <summary>
    /// Fills all five cells in column order, for example ("c", "dbo", "Orders", "TABLE", "note")
    /// gives ItemArray c, dbo, Orders, TABLE, note, then appends the row.
    /// </summary>
    public void AddTablesRow(string CatalogName, string SchemaName, string TableName, string TableType, string Remarks)
    {
        TOdbcTablesRow rowTOdbcTablesRow = NewTablesRow();
        rowTOdbcTablesRow.CatalogName = CatalogName;
        rowTOdbcTablesRow.SchemaName = SchemaName;
        rowTOdbcTablesRow.TableName = TableName;
        rowTOdbcTablesRow.TableType = TableType;
        rowTOdbcTablesRow.Remarks = Remarks;
        AddTablesRow(rowTOdbcTablesRow);
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn CatalogNameColumn
    {
        get
        {
            return FColumnCatalogName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn SchemaNameColumn
    {
        get
        {
            return FColumnSchemaName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn TableNameColumn
    {
        get
        {
            return FColumnTableName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn TableTypeColumn
    {
        get
        {
            return FColumnTableType;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn RemarksColumn
    {
        get
        {
            return FColumnRemarks;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public int Count
    {
        get
        {
            return GetCount();
        }
    }

    /// <summary>
    /// Typed read-only access by position; an out-of-range index throws IndexOutOfRangeException
    /// from Rows.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TOdbcTablesRow this[int Index]
    {
        get
        {
            return GetItem(Index);
        }
    }

    /// <summary>
    /// Forces the class constructor of ZaldeTix.Units.ADOTypedTableStorage before this type's first
    /// use.
    /// </summary>
    static TOdbcTablesTable()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
}

/// <summary>
/// Row class for TOdbcTablesTable; FOdbcTableTables is set in the constructor further down, and all
/// accessors, though declared before it, read columns through that table.
/// </summary>
[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]

public class TOdbcTablesRow : System.Data.DataRow
{
    /// <summary>
    /// Owning table, cast from Table at construction; every accessor uses its column fields.
    /// </summary>
    internal TOdbcTablesTable FOdbcTableTables;

    /// <summary>
    /// Casts the cell to string, so a DBNull cell throws InvalidCastException; test
    /// IsCatalogNameNull first.
    /// </summary>
    protected internal string GetCatalogName()
    {
        return ((string) this[FOdbcTableTables.CatalogNameColumn]);
    }

    protected internal void SetCatalogName(string NewValue)
    {
        this[FOdbcTableTables.CatalogNameColumn] = NewValue;
    }

    protected internal string GetSchemaName()
    {
        return ((string) this[FOdbcTableTables.SchemaNameColumn]);
    }

    protected internal void SetSchemaName(string NewValue)
    {
        this[FOdbcTableTables.SchemaNameColumn] = NewValue;
    }

    protected internal string GetTableName()
    {
        return ((string) this[FOdbcTableTables.TableNameColumn]);
    }

    protected internal void SetTableName(string NewValue)
    {
        this[FOdbcTableTables.TableNameColumn] = NewValue;
    }

    protected internal string GetTableType()
    {
        return ((string) this[FOdbcTableTables.TableTypeColumn]);
    }

    protected internal void SetTableType(string NewValue)
    {
        this[FOdbcTableTables.TableTypeColumn] = NewValue;
    }

    /// <summary>
    /// Same cast rule as the other getters: a Remarks cell holding DBNull throws, so check
    /// IsRemarksNull when the value may be missing.
    /// </summary>
    protected internal string GetRemarks()
    {
        return ((string) this[FOdbcTableTables.RemarksColumn]);
    }

    protected internal void SetRemarks(string NewValue)
    {
        this[FOdbcTableTables.RemarksColumn] = NewValue;
    }

    /// <summary>
    /// DataTable builds rows through NewRowFromBuilder, so Table is a TOdbcTablesTable here and the
    /// cast succeeds.
    /// </summary>
    public TOdbcTablesRow(DataRowBuilder Builder)
            :
            base(Builder)
    {
        FOdbcTableTables = (TOdbcTablesTable) Table;
    }

    public bool IsCatalogNameNull()
    {
        return IsNull(FOdbcTableTables.CatalogNameColumn);
    }

    public void SetCatalogNameNull()
    {
        this[FOdbcTableTables.CatalogNameColumn] = System.DBNull.Value;
    }

    public bool IsSchemaNameNull()
    {
        return IsNull(FOdbcTableTables.SchemaNameColumn);
    }

    public void SetSchemaNameNull()
    {
        this[FOdbcTableTables.SchemaNameColumn] = System.DBNull.Value;
    }

    public bool IsTableNameNull()
    {
        return IsNull(FOdbcTableTables.TableNameColumn);
    }

    public void SetTableNameNull()
    {
        this[FOdbcTableTables.TableNameColumn] = System.DBNull.Value;
    }

    public bool IsTableTypeNull()
    {
        return IsNull(FOdbcTableTables.TableTypeColumn);
    }

    public void SetTableTypeNull()
    {
        this[FOdbcTableTables.TableTypeColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Reports whether the Remarks cell holds DBNull, the one state GetRemarks cannot read.
    /// </summary>
    public bool IsRemarksNull()
    {
        return IsNull(FOdbcTableTables.RemarksColumn);
    }

    public void SetRemarksNull()
    {
        this[FOdbcTableTables.RemarksColumn] = System.DBNull.Value;
    }

    [System.ComponentModel.Browsable(false)]
    public string CatalogName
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

    [System.ComponentModel.Browsable(false)]
    public string SchemaName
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

    [System.ComponentModel.Browsable(false)]
    public string TableName
    {
        get
        {
            return GetTableName();
        }
        set
        {
            SetTableName(value);
        }
    }

    [System.ComponentModel.Browsable(false)]
    public string TableType
    {
        get
        {
            return GetTableType();
        }
        set
        {
            SetTableType(value);
        }
    }

    /// <summary>
    /// Public property over GetRemarks and SetRemarks; reading it on a DBNull cell throws.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public string Remarks
    {
        get
        {
            return GetRemarks();
        }
        set
        {
            SetRemarks(value);
        }
    }

    /// <summary>
    /// Forces the class constructor of ZaldeTix.Units.ADOTypedTableStorage before this row type is
    /// first used.
    /// </summary>
    static TOdbcTablesRow()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
}

[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]

public partial class TViewsTable : DataTable
{
    /// <summary>
    /// Column objects for the view list; TViewsRow indexes every cell through them, so they must
    /// belong to this instance.
    /// </summary>
    internal DataColumn FColumnCatalogName;
    internal DataColumn FColumnSchemaName;
    internal DataColumn FColumnViewName;
    internal DataColumn FColumnDefinition;

    /// <summary>
    /// Names the table "Views" and builds its four string columns between BeginInit and EndInit.
    /// </summary>
    public TViewsTable()
            :
            base()
    {
        TableName = "Views";
        BeginInit();
        InitClass();
        EndInit();
    }

    /// <summary>
    /// The copy comes from CreateInstance via base.Clone; InitVariables then rebinds its four
    /// fields by name to the copy's own columns.
    /// </summary>
    public override DataTable Clone()
    {
        TViewsTable cln = (TViewsTable) base.Clone();
        cln.InitVariables();
        return cln;
    }

    /// <summary>
    /// NewRow goes through NewRowFromBuilder, which returns TViewsRow, so the cast holds; the row
    /// is detached until AddViewsRow.
    /// </summary>
    public TViewsRow NewViewsRow()
    {
        return (TViewsRow) NewRow();
    }

    public void RemoveViewsRow(TViewsRow Row)
    {
        this.Rows.Remove(Row);
    }

    public virtual System.Collections.IEnumerator GetEnumerator()
    {
        return Rows.GetEnumerator();
    }

    public void AddViewsRow(TViewsRow Row)
    {
        Rows.Add(Row);
    }

    /// <summary>
    /// Creates and appends a row, for example ("c", "dbo", "V1", "select 1") gives ItemArray c,
    /// dbo, V1, select 1 in InitClass column order.
    /// </summary>
    public void AddViewsRow(string CatalogName, string SchemaName, string ViewName, string Definition)
    {
        TViewsRow rowTViewsRow = NewViewsRow();
        rowTViewsRow.CatalogName = CatalogName;
        rowTViewsRow.SchemaName = SchemaName;
        rowTViewsRow.ViewName = ViewName;
        rowTViewsRow.Definition = Definition;
        AddViewsRow(rowTViewsRow);
    }

    protected override DataTable CreateInstance()
    {
        return new TViewsTable();
    }

    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
        return new TViewsRow(Builder);
    }

    protected override Type GetRowType()
    {
        return typeof(TViewsRow);
    }

    protected TViewsRow GetItem(int Index)
    {
        return (TViewsRow) Rows[Index];
    }

    protected int GetCount()
    {
        return Rows.Count;
    }

    /// <summary>
    /// Fixed column order CatalogName, SchemaName, ViewName, Definition sets ItemArray order and
    /// AddViewsRow's parameter order; the names are the keys InitVariables looks up.
    /// </summary>
    internal void InitClass()
    {
        FColumnCatalogName = new DataColumn("CatalogName", typeof(string));
        FColumnCatalogName.Caption = DBXCommonResStrs.SCatalogName;
        Columns.Add(FColumnCatalogName);
        FColumnSchemaName = new DataColumn("SchemaName", typeof(string));
        FColumnSchemaName.Caption = DBXCommonResStrs.SSchemaName;
        Columns.Add(FColumnSchemaName);
        FColumnViewName = new DataColumn("ViewName", typeof(string));
        FColumnViewName.Caption = DBXCommonResStrs.SViewName;
        Columns.Add(FColumnViewName);
        FColumnDefinition = new DataColumn("Definition", typeof(string));
        FColumnDefinition.Caption = DBXCommonResStrs.SDefinition;
        Columns.Add(FColumnDefinition);
    }

    /// <summary>
    /// Rebinds the fields by column name; a missing name yields null, and row accessors using that
    /// field would then fail.
    /// </summary>
    internal void InitVariables()
    {
        FColumnCatalogName = Columns["CatalogName"];
        FColumnSchemaName = Columns["SchemaName"];
        FColumnViewName = Columns["ViewName"];
        FColumnDefinition = Columns["Definition"];
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn CatalogNameColumn
    {
        get
        {
            return FColumnCatalogName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn SchemaNameColumn
    {
        get
        {
            return FColumnSchemaName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn ViewNameColumn
    {
        get
        {
            return FColumnViewName;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public DataColumn DefinitionColumn
    {
        get
        {
            return FColumnDefinition;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public int Count
    {
        get
        {
            return GetCount();
        }
    }

    /// <summary>
    /// Typed read-only row access by position; an index outside 0 to Count - 1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TViewsRow this[int Index]
    {
        get
        {
            return GetItem(Index);
        }
    }

    /// <summary>
    /// Forces the class constructor of ZaldeTix.Units.ADOTypedTableStorage before this table type
    /// is first used.
    /// </summary>
    static TViewsTable()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
}

[Elrevia.Delphi.TUnitName("ZaldeTix.ADOTypedTableStorage")]

public partial class TViewsRow : System.Data.DataRow
{
    /// <summary>
    /// Owning table captured in the constructor; every accessor reads its column through this
    /// reference.
    /// </summary>
    internal TViewsTable FTableViews;

    /// <summary>
    /// Rows are built only through TViewsTable.NewRowFromBuilder, so Table is a TViewsTable and the
    /// cast succeeds.
    /// </summary>
    public TViewsRow(DataRowBuilder Builder)
            :
            base(Builder)
    {
        FTableViews = (TViewsTable) Table;
    }

    public bool IsCatalogNameNull()
    {
        return IsNull(FTableViews.CatalogNameColumn);
    }

    public void SetCatalogNameNull()
    {
        this[FTableViews.CatalogNameColumn] = System.DBNull.Value;
    }

    public bool IsSchemaNameNull()
    {
        return IsNull(FTableViews.SchemaNameColumn);
    }

    public void SetSchemaNameNull()
    {
        this[FTableViews.SchemaNameColumn] = System.DBNull.Value;
    }

    public bool IsViewNameNull()
    {
        return IsNull(FTableViews.ViewNameColumn);
    }

    public void SetViewNameNull()
    {
        this[FTableViews.ViewNameColumn] = System.DBNull.Value;
    }

    /// <summary>
    /// Reports whether the Definition cell holds DBNull, the one state GetDefinition cannot read.
    /// </summary>
    public bool IsDefinitionNull()
    {
        return IsNull(FTableViews.DefinitionColumn);
    }

    public void SetDefinitionNull()
    {
        this[FTableViews.DefinitionColumn] = System.DBNull.Value;
    }

    protected internal string GetCatalogName()
    {
        return ((string) this[FTableViews.CatalogNameColumn]);
    }

    protected internal void SetCatalogName(string NewValue)
    {
        this[FTableViews.CatalogNameColumn] = NewValue;
    }

    protected internal string GetSchemaName()
    {
        return ((string) this[FTableViews.SchemaNameColumn]);
    }

    protected internal void SetSchemaName(string NewValue)
    {
        this[FTableViews.SchemaNameColumn] = NewValue;
    }

    protected internal string GetViewName()
    {
        return ((string) this[FTableViews.ViewNameColumn]);
    }

    protected internal void SetViewName(string NewValue)
    {
        this[FTableViews.ViewNameColumn] = NewValue;
    }

    /// <summary>
    /// Casts the cell straight to string, so a DBNull cell throws InvalidCastException; check
    /// IsDefinitionNull first.
    /// </summary>
    protected internal string GetDefinition()
    {
        return ((string) this[FTableViews.DefinitionColumn]);
    }

    protected internal void SetDefinition(string NewValue)
    {
        this[FTableViews.DefinitionColumn] = NewValue;
    }

    [System.ComponentModel.Browsable(false)]
    public string CatalogName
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

    [System.ComponentModel.Browsable(false)]
    public string SchemaName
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

    [System.ComponentModel.Browsable(false)]
    public string ViewName
    {
        get
        {
            return GetViewName();
        }
        set
        {
            SetViewName(value);
        }
    }

    /// <summary>
    /// Public property over GetDefinition and SetDefinition; reading it on a DBNull cell throws.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public string Definition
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

    /// <summary>
    /// Forces the class constructor of ZaldeTix.Units.ADOTypedTableStorage before this row type is
    /// first used.
    /// </summary>
    static TViewsRow()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
}

}
