/*
 * Gives named, typed access to a table describing data types, using 26 fixed positions, 0 through
 * 25, read through the indexer inherited from TDBXDelegateTable. Most positions use the As…
 * properties for string, Int32 or Boolean values. Position 2 goes through GetInt64/SetInt64 and
 * positions 16 and 17 through GetInt16/SetInt16, so the wider and narrower integer widths are kept
 * exactly. Public properties forward to the protected accessors. The default constructor creates,
 * names and lays out its own table, while the other constructor wraps a caller's table that must
 * already use the same order.
 */
namespace ZaldeTix
{
using System;
using Elrevia.Delphi;
/// <summary>
/// Typed view over a delegate table in which each property is tied to one fixed column position. It
/// holds no state apart from what the base class keeps.
/// </summary>
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTypedTableStorage")]
public class TDBXDataTypesTableStorage : ZaldeTix.TDBXDelegateTable
{
  /// <summary>
  /// Builds a standalone storage. It gets a new table from the factory, names it "DataTypes",
  /// installs it as the delegate target and then assigns the column definitions. The accessors'
  /// hard-coded positions rely on that layout.
  /// </summary>
  public TDBXDataTypesTableStorage()
  {
    ZaldeTix.TDBXTable iTable;
    iTable = ZaldeTix.TDBXTableFactory.CreateDBXTable();
    iTable.DBXTableName = "DataTypes";
    // The table is installed before Columns is assigned, so the layout from CreateDataTypesColumns
    // applies to this table.
    Table = iTable;
    // The 26 positions used by the accessors below must match the order of this layout. For
    // example, if it were reordered, GetColumnSize would still read position 2 and return whatever
    // column landed there.
    Columns = ZaldeTix.TDBXMetaDataCollectionColumns.CreateDataTypesColumns();
  }

  /// <summary>
  /// Wraps a table that already exists, without naming it or setting Columns. The supplied table
  /// must already have its columns in the order the accessors expect, positions 0 through 25.
  /// </summary>
  public TDBXDataTypesTableStorage( [System.Runtime.InteropServices.In]ZaldeTix.TDBXTable TableStore)
  {
    Table = TableStore;
  }

  /// <summary>
  /// String positions are 0, 3, 4, 5, 19, 20, 22 and 23. Each is read and written through AsString.
  /// </summary>
  protected internal  System.String GetTypeName()
  {
    string Result;
    Result = this[0].AsString;
    return Result;
  }

  protected internal  void SetTypeName([System.Runtime.InteropServices.In]System.String Value)
  {
    this[0].AsString = Value;
  }

  /// <summary>
  /// Int32 positions are 1 and 25. Both go through AsInt32, as in the column metadata storage.
  /// </summary>
  protected internal  System.Int32 GetDbxDataType()
  {
    System.Int32 Result;
    Result = this[1].AsInt32;
    return Result;
  }

  protected internal  void SetDbxDataType([System.Runtime.InteropServices.In]System.Int32 Value)
  {
    this[1].AsInt32 = Value;
  }

  /// <summary>
  /// ColumnSize uses GetInt64 rather than AsInt32, so sizes above Int32.MaxValue survive. A size of
  /// 2147483648 fits here, but it would not fit in an Int32.
  /// </summary>
  protected internal  System.Int64 GetColumnSize()
  {
    long Result;
    Result = this[2].GetInt64();
    return Result;
  }

  /// <summary>
  /// Writes the full 64-bit value to position 2. The property of the same name passes its value
  /// through unchanged.
  /// </summary>
  protected internal  void SetColumnSize([System.Runtime.InteropServices.In]System.Int64 Value)
  {
    this[2].SetInt64(Value);
  }

  protected internal  System.String GetCreateFormat()
  {
    string Result;
    Result = this[3].AsString;
    return Result;
  }

  protected internal  void SetCreateFormat([System.Runtime.InteropServices.In]System.String Value)
  {
    this[3].AsString = Value;
  }

  protected internal  System.String GetCreateParameters()
  {
    string Result;
    Result = this[4].AsString;
    return Result;
  }

  protected internal  void SetCreateParameters([System.Runtime.InteropServices.In]System.String Value)
  {
    this[4].AsString = Value;
  }

  protected internal  System.String GetDataType()
  {
    string Result;
    Result = this[5].AsString;
    return Result;
  }

  protected internal  void SetDataType([System.Runtime.InteropServices.In]System.String Value)
  {
    this[5].AsString = Value;
  }

  /// <summary>
  /// Boolean positions are 6 through 15, 18, 21 and 24. Each reader is named Is… and goes through
  /// AsBoolean.
  /// </summary>
  protected internal  System.Boolean IsAutoIncrementable()
  {
    bool Result;
    Result = this[6].AsBoolean;
    return Result;
  }

  protected internal  void SetAutoIncrementable([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[6].AsBoolean = Value;
  }

  protected internal  System.Boolean IsBestMatch()
  {
    bool Result;
    Result = this[7].AsBoolean;
    return Result;
  }

  protected internal  void SetBestMatch([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[7].AsBoolean = Value;
  }

  protected internal  System.Boolean IsCaseSensitive()
  {
    bool Result;
    Result = this[8].AsBoolean;
    return Result;
  }

  protected internal  void SetCaseSensitive([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[8].AsBoolean = Value;
  }

  protected internal  System.Boolean IsFixedLength()
  {
    bool Result;
    Result = this[9].AsBoolean;
    return Result;
  }

  protected internal  void SetFixedLength([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[9].AsBoolean = Value;
  }

  protected internal  System.Boolean IsFixedPrecisionScale()
  {
    bool Result;
    Result = this[10].AsBoolean;
    return Result;
  }

  protected internal  void SetFixedPrecisionScale([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[10].AsBoolean = Value;
  }

  protected internal  System.Boolean IsLong()
  {
    bool Result;
    Result = this[11].AsBoolean;
    return Result;
  }

  protected internal  void SetLong([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[11].AsBoolean = Value;
  }

  protected internal  System.Boolean IsNullable()
  {
    bool Result;
    Result = this[12].AsBoolean;
    return Result;
  }

  protected internal  void SetNullable([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[12].AsBoolean = Value;
  }

  protected internal  System.Boolean IsSearchable()
  {
    bool Result;
    Result = this[13].AsBoolean;
    return Result;
  }

  protected internal  void SetSearchable([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[13].AsBoolean = Value;
  }

  protected internal  System.Boolean IsSearchableWithLike()
  {
    bool Result;
    Result = this[14].AsBoolean;
    return Result;
  }

  protected internal  void SetSearchableWithLike([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[14].AsBoolean = Value;
  }

  protected internal  System.Boolean IsUnsigned()
  {
    bool Result;
    Result = this[15].AsBoolean;
    return Result;
  }

  protected internal  void SetUnsigned([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[15].AsBoolean = Value;
  }

  /// <summary>
  /// The two scale limits are stored as Int16 through GetInt16/SetInt16, so they range from -32768
  /// to 32767. A value outside that range cannot be passed in, because the parameter type is short.
  /// </summary>
  protected internal  System.Int16 GetMaximumScale()
  {
    short Result;
    Result = this[16].GetInt16();
    return Result;
  }

  protected internal  void SetMaximumScale([System.Runtime.InteropServices.In]System.Int16 Value)
  {
    this[16].SetInt16(Value);
  }

  /// <summary>
  /// Position 17 is the second Int16 value. It is read and written exactly like position 16.
  /// </summary>
  protected internal  System.Int16 GetMinimumScale()
  {
    short Result;
    Result = this[17].GetInt16();
    return Result;
  }

  protected internal  void SetMinimumScale([System.Runtime.InteropServices.In]System.Int16 Value)
  {
    this[17].SetInt16(Value);
  }

  protected internal  System.Boolean IsConcurrencyType()
  {
    bool Result;
    Result = this[18].AsBoolean;
    return Result;
  }

  protected internal  void SetConcurrencyType([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[18].AsBoolean = Value;
  }

  /// <summary>
  /// Positions 19 and 20 are plain strings. This class does no parsing or comparison of their
  /// contents.
  /// </summary>
  protected internal  System.String GetMaximumVersion()
  {
    string Result;
    Result = this[19].AsString;
    return Result;
  }

  protected internal  void SetMaximumVersion([System.Runtime.InteropServices.In]System.String Value)
  {
    this[19].AsString = Value;
  }

  protected internal  System.String GetMinimumVersion()
  {
    string Result;
    Result = this[20].AsString;
    return Result;
  }

  protected internal  void SetMinimumVersion([System.Runtime.InteropServices.In]System.String Value)
  {
    this[20].AsString = Value;
  }

  protected internal  System.Boolean IsLiteralSupported()
  {
    bool Result;
    Result = this[21].AsBoolean;
    return Result;
  }

  protected internal  void SetLiteralSupported([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[21].AsBoolean = Value;
  }

  /// <summary>
  /// Positions 22 and 23 are stored and returned as given. Nothing in this class combines them with
  /// any value.
  /// </summary>
  protected internal  System.String GetLiteralPrefix()
  {
    string Result;
    Result = this[22].AsString;
    return Result;
  }

  protected internal  void SetLiteralPrefix([System.Runtime.InteropServices.In]System.String Value)
  {
    this[22].AsString = Value;
  }

  protected internal  System.String GetLiteralSuffix()
  {
    string Result;
    Result = this[23].AsString;
    return Result;
  }

  protected internal  void SetLiteralSuffix([System.Runtime.InteropServices.In]System.String Value)
  {
    this[23].AsString = Value;
  }

  protected internal  System.Boolean IsUnicode()
  {
    bool Result;
    Result = this[24].AsBoolean;
    return Result;
  }

  protected internal  void SetUnicode([System.Runtime.InteropServices.In]System.Boolean Value)
  {
    this[24].AsBoolean = Value;
  }

  /// <summary>
  /// Position 25 is the last one this class uses, so a wrapped table needs at least 26 columns for
  /// every accessor to have a matching column.
  /// </summary>
  protected internal  System.Int32 GetProviderDbType()
  {
    System.Int32 Result;
    Result = this[25].AsInt32;
    return Result;
  }

  protected internal  void SetProviderDbType([System.Runtime.InteropServices.In]System.Int32 Value)
  {
    this[25].AsInt32 = Value;
  }

  /// <summary>
  /// All public properties are hidden from design-time browsing through BrowsableAttribute(false).
  /// Each one forwards directly to its protected accessor.
  /// </summary>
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

  /// <summary>
  /// Exposed as Int64 to match the 64-bit accessor behind it, so no narrowing takes place on either
  /// get or set.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Int64 ColumnSize
  {
    get
    {
      System.Int64 Result = this.GetColumnSize();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetColumnSize(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String CreateFormat
  {
    get
    {
      System.String Result = this.GetCreateFormat();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetCreateFormat(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String CreateParameters
  {
    get
    {
      System.String Result = this.GetCreateParameters();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetCreateParameters(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String DataType
  {
    get
    {
      System.String Result = this.GetDataType();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetDataType(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean AutoIncrementable
  {
    get
    {
      System.Boolean Result = this.IsAutoIncrementable();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetAutoIncrementable(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean BestMatch
  {
    get
    {
      System.Boolean Result = this.IsBestMatch();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetBestMatch(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean CaseSensitive
  {
    get
    {
      System.Boolean Result = this.IsCaseSensitive();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetCaseSensitive(value);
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
  public System.Boolean FixedPrecisionScale
  {
    get
    {
      System.Boolean Result = this.IsFixedPrecisionScale();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetFixedPrecisionScale(value);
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
  public System.Boolean Searchable
  {
    get
    {
      System.Boolean Result = this.IsSearchable();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetSearchable(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean SearchableWithLike
  {
    get
    {
      System.Boolean Result = this.IsSearchableWithLike();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetSearchableWithLike(value);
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
  /// Exposed as Int16 to match GetInt16 and SetInt16. Callers holding an int must cast it, which is
  /// where any out-of-range value would have to be dealt with.
  /// </summary>
  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Int16 MaximumScale
  {
    get
    {
      System.Int16 Result = this.GetMaximumScale();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetMaximumScale(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Int16 MinimumScale
  {
    get
    {
      System.Int16 Result = this.GetMinimumScale();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetMinimumScale(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean ConcurrencyType
  {
    get
    {
      System.Boolean Result = this.IsConcurrencyType();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetConcurrencyType(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String MaximumVersion
  {
    get
    {
      System.String Result = this.GetMaximumVersion();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetMaximumVersion(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String MinimumVersion
  {
    get
    {
      System.String Result = this.GetMinimumVersion();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetMinimumVersion(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.Boolean LiteralSupported
  {
    get
    {
      System.Boolean Result = this.IsLiteralSupported();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetLiteralSupported(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String LiteralPrefix
  {
    get
    {
      System.String Result = this.GetLiteralPrefix();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetLiteralPrefix(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public System.String LiteralSuffix
  {
    get
    {
      System.String Result = this.GetLiteralSuffix();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetLiteralSuffix(value);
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
  public int ProviderDbType
  {
    get
    {
      int Result = this.GetProviderDbType();
      return Result;
    }
    [param: System.Runtime.InteropServices.In]set
    {
      this.SetProviderDbType(value);
    }
  }
  /// <summary>
  /// Makes sure the type initializer of ZaldeTix.Units.DBXTypedTableStorage has run before this
  /// class is first used.
  /// </summary>
  static TDBXDataTypesTableStorage()
  {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTypedTableStorage).TypeHandle);
  }

}
}
