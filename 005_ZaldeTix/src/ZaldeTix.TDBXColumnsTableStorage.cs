/*
 * Gives named, typed access to a table of column metadata. Each of 17 positions, 0 through 16, is
 * read or written through the indexer inherited from TDBXDelegateTable, and each position has its
 * own protected accessor pair. The public properties only forward to those accessors, so a
 * position is named in one place. The default constructor builds and names its own table and
 * installs the matching column layout. The other constructor wraps a table the caller already has,
 * and that table must follow the same layout for the fixed positions to line up.
 */
namespace ZaldeTix
{
using System;
using Elrevia.Delphi;
/// <summary>
/// Typed view over a delegate table. Each property reads or writes the value at one fixed ordinal
/// position, and the class keeps no data of its own beyond what the base class holds.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTypedTableStorage")]
public class TDBXColumnsTableStorage : ZaldeTix.TDBXDelegateTable
{
  /// <summary>
  /// Builds a standalone storage. The steps run in order: get a fresh table from the factory, name
  /// it, install it as the delegate target, then set the column definitions that the fixed
  /// positions below depend on.
  /// </summary>
  public TDBXColumnsTableStorage()
  {
    ZaldeTix.TDBXTable iTable;
    iTable = ZaldeTix.TDBXTableFactory.CreateDBXTable();
    iTable.DBXTableName = "Columns";
    // The table must be installed before Columns is assigned, so that the column layout applies to
    // this table rather than to an unset one.
    Table = iTable;
    // The layout from CreateColumnsColumns fixes what each ordinal means. Every accessor below
    // hard-codes a position, so reordering this layout without changing the accessors would make,
    // say, TableName read the wrong value.
    Columns = ZaldeTix.TDBXMetaDataCollectionColumns.CreateColumnsColumns();
  }

  /// <summary>
  /// Wraps an existing table without renaming it or assigning Columns. The caller must supply a
  /// table whose column order already matches positions 0 through 16, because the accessors index
  /// by position and not by name.
  /// </summary>
  public TDBXColumnsTableStorage( [System.Runtime.InteropServices.In]ZaldeTix.TDBXTable TableStore)
  {
    Table = TableStore;
  }

  /// <summary>
  /// Positions 0 through 4 hold strings read with AsString. Each Get/Set pair below maps one value
  /// to one hard-coded position, and the position number is the only thing tying an accessor to its
  /// column.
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

  protected internal  System.String GetColumnName()
  {
    string Result;
    Result = this[3].AsString;
    return Result;
  }

  protected internal  void SetColumnName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[3].AsString = Value;
  }

  protected internal  System.String GetTypeName()
  {
    string Result;
    Result = this[4].AsString;
    return Result;
  }

  protected internal  void SetTypeName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[4].AsString = Value;
  }

  /// <summary>
  /// Positions 5, 6 and 7 are read and written as Int32 through AsInt32. Positions 11 and 12 follow
  /// the same pattern later in the class.
  /// </summary>
  protected internal  System.Int32 GetPrecision()
  {
    System.Int32 Result;
    Result = this[5].AsInt32;
    return Result;
  }

  protected internal  void SetPrecision([System.Runtime.InteropServices.In]System.Int32 Value)
  {
    this[5].AsInt32 = Value;
  }

  protected internal  System.Int32 GetScale()
  {
    int Result;
    Result = this[6].AsInt32;
    return Result;
  }

  protected internal  void SetScale([System.Runtime.InteropServices.In]System.Int32 Value)
  {
    this[6].AsInt32 = Value;
  }

  protected internal  int GetColumnOrdinal()
  {
    int Result;
    Result = this[7].AsInt32;
    return Result;
  }

  protected internal  void SetColumnOrdinal([System.Runtime.InteropServices.In]int Value)
  {
    this[7].AsInt32 = Value;
  }

  protected internal  System.String GetDefaultValue()
  {
    string Result;
    Result = this[8].AsString;
    return Result;
  }

  protected internal  void SetDefaultValue([System.Runtime.InteropServices.In]System.String Value)
  {
    this[8].AsString = Value;
  }

  /// <summary>
  /// Boolean positions are 9, 10, 13, 14, 15 and 16. Their readers are named Is… rather than Get…,
  /// and each goes through AsBoolean.
  /// </summary>
  protected internal  System.Boolean IsNullable()
  {
    bool Result;
    Result = this[9].AsBoolean;
    return Result;
  }

  protected internal  void SetNullable([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[9].AsBoolean = Value;
  }

  protected internal  System.Boolean IsAutoIncrement()
  {
    bool Result;
    Result = this[10].AsBoolean;
    return Result;
  }

  protected internal  void SetAutoIncrement([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[10].AsBoolean = Value;
  }

  protected internal  System.Int32 GetMaxInline()
  {
    int Result;
    Result = this[11].AsInt32;
    return Result;
  }

  protected internal  void SetMaxInline([System.Runtime.InteropServices.In]System.Int32 Value)
  {
    this[11].AsInt32 = Value;
  }

  protected internal  int GetDbxDataType()
  {
    int Result;
    Result = this[12].AsInt32;
    return Result;
  }

  protected internal  void SetDbxDataType([System.Runtime.InteropServices.In]int Value)
  {
    this[12].AsInt32 = Value;
  }

  protected internal  System.Boolean IsFixedLength()
  {
    bool Result;
    Result = this[13].AsBoolean;
    return Result;
  }

  protected internal  void SetFixedLength([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[13].AsBoolean = Value;
  }

  protected internal  System.Boolean IsUnicode()
  {
    bool Result;
    Result = this[14].AsBoolean;
    return Result;
  }

  protected internal  void SetUnicode([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[14].AsBoolean = Value;
  }

  protected internal  System.Boolean IsLong()
  {
    bool Result;
    Result = this[15].AsBoolean;
    return Result;
  }

  protected internal  void SetLong([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[15].AsBoolean = Value;
  }

  protected internal  System.Boolean IsUnsigned()
  {
    bool Result;
    Result = this[16].AsBoolean;
    return Result;
  }

  protected internal  void SetUnsigned([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[16].AsBoolean = Value;
  }

  /// <summary>
  /// Every public property is hidden from design-time property browsing by
  /// BrowsableAttribute(false). It only calls the matching protected accessor, so any change to a
  /// position belongs in that accessor and not here.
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
  public System.String TypeName
  {
    get
    {
      System.String Result = this.GetTypeName();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetTypeName(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Int32 Precision
  {
    get
    {
      System.Int32 Result = this.GetPrecision();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetPrecision(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Int32 Scale
  {
    get
    {
      System.Int32 Result = this.GetScale();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetScale(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public int ColumnOrdinal
  {
    get
    {
      int Result = this.GetColumnOrdinal();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetColumnOrdinal(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String DefaultValue
  {
    get
    {
      System.String Result = this.GetDefaultValue();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetDefaultValue(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean Nullable
  {
    get
    {
      System.Boolean Result = this.IsNullable();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetNullable(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean AutoIncrement
  {
    get
    {
      System.Boolean Result = this.IsAutoIncrement();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetAutoIncrement(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Int32 MaxInline
  {
    get
    {
      System.Int32 Result = this.GetMaxInline();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetMaxInline(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public int DbxDataType
  {
    get
    {
      int Result = this.GetDbxDataType();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetDbxDataType(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean FixedLength
  {
    get
    {
      System.Boolean Result = this.IsFixedLength();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetFixedLength(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean Unicode
  {
    get
    {
      System.Boolean Result = this.IsUnicode();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetUnicode(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean Long
  {
    get
    {
      System.Boolean Result = this.IsLong();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetLong(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean Unsigned
  {
    get
    {
      System.Boolean Result = this.IsUnsigned();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetUnsigned(value);
    }
  }
  /// <summary>
  /// Forces the type initializer of ZaldeTix.Units.DBXTypedTableStorage to run before this class is
  /// first used, so whatever that initializer sets up is in place before any instance is built.
  /// </summary>
  static TDBXColumnsTableStorage()
  {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
  }

}
}
