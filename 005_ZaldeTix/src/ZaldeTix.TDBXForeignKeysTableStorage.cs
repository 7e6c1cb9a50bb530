/*
 * Gives named string access to a table of foreign keys with four fixed positions, 0 through 3,
 * read through the inherited TDBXDelegateTable indexer. Public properties forward to protected
 * accessors. One constructor builds and lays out its own table, and the other wraps a caller's
 * table.
 */
namespace ZaldeTix
{
using System;
using Elrevia.Delphi;
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTypedTableStorage")]
public class TDBXForeignKeysTableStorage : ZaldeTix.TDBXDelegateTable
{
  /// <summary>
  /// Gets a table from the factory, names it and installs it before assigning the layout from
  /// CreateForeignKeysColumns. The four accessors rely on that layout.
  /// </summary>
  public TDBXForeignKeysTableStorage()
  {
    ZaldeTix.TDBXTable iTable;
    iTable = ZaldeTix.TDBXTableFactory.CreateDBXTable();
    iTable.DBXTableName = "ForeignKeys";
    Table = iTable;
    Columns = ZaldeTix.TDBXMetaDataCollectionColumns.CreateForeignKeysColumns();
  }

  /// <summary>
  /// Uses the caller's table unchanged, so its first four columns must be in the order the
  /// accessors expect.
  /// </summary>
  public TDBXForeignKeysTableStorage( [System.Runtime.InteropServices.In]ZaldeTix.TDBXTable TableStore)
  {
    Table = TableStore;
  }

  /// <summary>
  /// All four positions are strings read through AsString.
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
  /// <summary>
  /// Forces the type initializer of ZaldeTix.Units.DBXTypedTableStorage to run before this class is
  /// first used.
  /// </summary>
  static TDBXForeignKeysTableStorage()
  {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
  }

}
}
