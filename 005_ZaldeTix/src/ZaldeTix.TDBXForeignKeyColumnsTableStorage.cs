/*
 * Gives named access to a table of foreign key column metadata through 11 fixed positions, read
 * with the indexer inherited from TDBXDelegateTable. Positions 0 through 3 use the same names and
 * order as the ForeignKeys storage. Position 4 and the Primary-prefixed positions 5 through 9 are
 * strings, and position 10 is an Int32. Public properties forward to protected accessors. The
 * default constructor builds and lays out its own table, and the other constructor wraps a
 * caller's table in the same order.
 */
namespace ZaldeTix
{
using System;
using Elrevia.Delphi;
/// <summary>
/// Typed view over a delegate table that keeps no state of its own. Each property is tied to one
/// fixed ordinal position.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTypedTableStorage")]
public class TDBXForeignKeyColumnsTableStorage : ZaldeTix.TDBXDelegateTable
{
  /// <summary>
  /// Creates a table from the factory, names it, installs it and only then assigns the layout from
  /// CreateForeignKeyColumnsColumns. The positions 0 through 10 used below assume that layout.
  /// </summary>
  public TDBXForeignKeyColumnsTableStorage()
  {
    ZaldeTix.TDBXTable iTable;
    iTable = ZaldeTix.TDBXTableFactory.CreateDBXTable();
    iTable.DBXTableName = "ForeignKeyColumns";
    Table = iTable;
    Columns = ZaldeTix.TDBXMetaDataCollectionColumns.CreateForeignKeyColumnsColumns();
  }

  /// <summary>
  /// Wraps an existing table as it is. Neither the name nor Columns is set, so the caller's table
  /// must already have its 11 columns in the expected order.
  /// </summary>
  public TDBXForeignKeyColumnsTableStorage( [System.Runtime.InteropServices.In]ZaldeTix.TDBXTable TableStore)
  {
    Table = TableStore;
  }

  /// <summary>
  /// Positions 0 through 3 match the ForeignKeys storage one for one, so code that reads those four
  /// values can treat both tables alike.
  /// </summary>
  protected internal  System.String GetCatalogName()
  {
    string Result;
    Result = this[0].AsString;
    return Result;
  }

  protected internal  void SetCatalogName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[0].AsString = Value;
  }

  protected internal  System.String GetSchemaName()
  {
    string Result;
    Result = this[1].AsString;
    return Result;
  }

  protected internal  void SetSchemaName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[1].AsString = Value;
  }

  protected internal  System.String GetTableName()
  {
    string Result;
    Result = this[2].AsString;
    return Result;
  }

  protected internal  void SetTableName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[2].AsString = Value;
  }

  protected internal  System.String GetForeignKeyName()
  {
    string Result;
    Result = this[3].AsString;
    return Result;
  }

  protected internal  void SetForeignKeyName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[3].AsString = Value;
  }

  protected internal  System.String GetColumnName()
  {
    string Result;
    Result = this[4].AsString;
    return Result;
  }

  protected internal  void SetColumnName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[4].AsString = Value;
  }

  /// <summary>
  /// Positions 5 through 9 form a second group of string values. The Primary-prefixed names repeat,
  /// in the same order, the names used at positions 0, 1, 2, 3 and 4.
  /// </summary>
  protected internal  System.String GetPrimaryCatalogName()
  {
    string Result;
    Result = this[5].AsString;
    return Result;
  }

  protected internal  void SetPrimaryCatalogName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[5].AsString = Value;
  }

  protected internal  System.String GetPrimarySchemaName()
  {
    string Result;
    Result = this[6].AsString;
    return Result;
  }

  protected internal  void SetPrimarySchemaName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[6].AsString = Value;
  }

  protected internal  System.String GetPrimaryTableName()
  {
    string Result;
    Result = this[7].AsString;
    return Result;
  }

  protected internal  void SetPrimaryTableName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[7].AsString = Value;
  }

  protected internal  System.String GetPrimaryKeyName()
  {
    string Result;
    Result = this[8].AsString;
    return Result;
  }

  protected internal  void SetPrimaryKeyName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[8].AsString = Value;
  }

  protected internal  System.String GetPrimaryColumnName()
  {
    string Result;
    Result = this[9].AsString;
    return Result;
  }

  protected internal  void SetPrimaryColumnName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[9].AsString = Value;
  }

  /// <summary>
  /// Position 10 is the only non-string value in this table and is read through AsInt32.
  /// </summary>
  protected internal  System.Int32 GetColumnOrdinal()
  {
    System.Int32 Result;
    Result = this[10].AsInt32;
    return Result;
  }

  protected internal  void SetColumnOrdinal([System.Runtime.InteropServices.In]System.Int32 Value)
  {
    this[10].AsInt32 = Value;
  }

  /// <summary>
  /// Hidden from design-time browsing. Like every property in this class, it only forwards to its
  /// protected accessor.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String CatalogName
  {
    get
    {
      System.String Result = this.GetCatalogName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetCatalogName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String SchemaName
  {
    get
    {
      System.String Result = this.GetSchemaName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetSchemaName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String TableName
  {
    get
    {
      System.String Result = this.GetTableName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetTableName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String ForeignKeyName
  {
    get
    {
      System.String Result = this.GetForeignKeyName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetForeignKeyName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String ColumnName
  {
    get
    {
      System.String Result = this.GetColumnName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetColumnName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String PrimaryCatalogName
  {
    get
    {
      System.String Result = this.GetPrimaryCatalogName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetPrimaryCatalogName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String PrimarySchemaName
  {
    get
    {
      System.String Result = this.GetPrimarySchemaName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetPrimarySchemaName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String PrimaryTableName
  {
    get
    {
      System.String Result = this.GetPrimaryTableName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetPrimaryTableName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String PrimaryKeyName
  {
    get
    {
      System.String Result = this.GetPrimaryKeyName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetPrimaryKeyName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String PrimaryColumnName
  {
    get
    {
      System.String Result = this.GetPrimaryColumnName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetPrimaryColumnName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Int32 ColumnOrdinal
  {
    get
    {
      System.Int32 Result = this.GetColumnOrdinal();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetColumnOrdinal(value);
    }
  }
  /// <summary>
  /// Runs the type initializer of ZaldeTix.Units.DBXTypedTableStorage before this class is first
  /// used.
  /// </summary>
  static TDBXForeignKeyColumnsTableStorage()
  {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
  }

}
}
