/*
 * Adds type-checked conversions and column lookup to table storage, for subclasses that supply the
 * raw typed getters and the column descriptors. FindOrdinal scans the Columns array by name. The
 * GetAs methods read the column's type code first and then call the matching raw getter, widening,
 * narrowing or testing it as needed. ToColumnType turns a .NET type into a type code through one
 * shared map. InitTypeMap builds that map under a lock the first time it is needed, and every
 * instance then reuses it.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace ZaldeTix {
using Elrevia.Delphi;
using ZaldeTix.Units;



[TUnitName("ZaldeTix.AbstractTableStorage")]
public class TAbstractTableStorage : TDBXDefaultTableStorage {
  /// <summary>
  /// Maps each supported System.Type to its column type code. It stays null until InitTypeMap
  /// builds it, and it is shared by all instances.
  /// </summary>
  internal static System.Collections.Hashtable FTypeMap;
  /// <summary>
  /// Returns the index of the first column whose name CompareStr finds equal to ColumnName. It
  /// returns -1 when nothing matches or Columns is null. For example, with columns "A" and "B",
  /// looking up "B" returns 1.
  /// </summary>
  public override int FindOrdinal([In]string ColumnName) {
    int result, Stop, Index;
    TDBXColumnDescriptor[] Local_Columns;
    Local_Columns = this.Columns;
    result = - 1;
    Stop =(Local_Columns != null? Local_Columns.Length: 0) - 1;
    Index = 0;
    // Stop holds the last index, so the loop is skipped when it is -1. The increment turns it into
    // an exclusive bound, and the do/while then visits indexes 0 through Length-1.
    if(Stop >= Index)
    {
      ++Stop;
      do 
      {
        if(0 == Elrevia.Delphi.Units.System.CompareStr(Local_Columns[Index].ColumnName, ColumnName))
        {
          result = Index;
          break;
        }
        ++ Index;
      }
      while(!(Index == Stop));
    }
    return result;
  }
  /// <summary>
  /// Numeric columns give true for any nonzero value, so an Int32 of -3 gives true. String columns
  /// are passed to AbstractTableStorage.IsTrueStringValue. Any other type code throws.
  /// </summary>
  public override bool GetAsBoolean(int Ordinal) {
    bool result;
    switch(this.Columns[Ordinal].ColumnType) {
      case 4:
        result = this.GetBoolean(Ordinal);
        break;
      case 29:
        result = this.GetUnsignedByte(Ordinal) != 0;
        break;
      case 5:
        result = this.GetInt16(Ordinal) != 0;
        break;
      case 6:
        result = this.GetInt32(Ordinal) != 0;
        break;
      case 18:
        result = !(this.GetInt64(Ordinal) == 0L);
        break;
      case 8:
        // The comparison uses decimal equality, so 0.00 also counts as false.
        result = (decimal) this.GetDecimal(Ordinal) != Decimal.Zero;
        break;
      case 1:
      case 26:
        result = AbstractTableStorage.IsTrueStringValue(this.GetString(Ordinal));
        break;
      default:
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
    }
    return result;
  }
  /// <summary>
  /// Narrowing goes through Convert, which throws OverflowException for values outside short. For
  /// example, an Int32 column holding 40000 fails instead of wrapping.
  /// </summary>
  public override short GetAsInt16(int Ordinal) {
    short result;
    switch(this.Columns[Ordinal].ColumnType) {
      case 29:
        result = this.GetUnsignedByte(Ordinal);
        break;
      case 5:
        result = this.GetInt16(Ordinal);
        break;
      case 6:
        result = Convert.ToInt16(this.GetInt32(Ordinal));
        break;
      case 18:
        result = Convert.ToInt16(this.GetInt64(Ordinal));
        break;
      case 8:
        // Convert rounds a decimal to the nearest whole number, and a tie goes to the even one, so
        // 2.5 gives 2 and 3.5 gives 4.
        result = Convert.ToInt16(this.GetDecimal(Ordinal));
        break;
      default:
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
    }
    return result;
  }
  public override int GetAsInt32(int Ordinal) {
    int result;
    switch(this.Columns[Ordinal].ColumnType) {
      case 29:
        result = Convert.ToInt32(this.GetUnsignedByte(Ordinal));
        break;
      case 5:
        result = Convert.ToInt32(this.GetInt16(Ordinal));
        break;
      case 6:
        result = this.GetInt32(Ordinal);
        break;
      case 18:
        result = Convert.ToInt32(this.GetInt64(Ordinal));
        break;
      case 8:
        result = Convert.ToInt32(this.GetDecimal(Ordinal));
        break;
      default:
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
    }
    return result;
  }
  public override long GetAsInt64(int Ordinal) {
    long result;
    switch(this.Columns[Ordinal].ColumnType) {
      case 29:
        result = Convert.ToInt64(this.GetUnsignedByte(Ordinal));
        break;
      case 5:
        result = Convert.ToInt64(this.GetInt16(Ordinal));
        break;
      case 6:
        result = Convert.ToInt64(this.GetInt32(Ordinal));
        break;
      case 18:
        result = this.GetInt64(Ordinal);
        break;
      case 8:
        result = Convert.ToInt64(this.GetDecimal(Ordinal));
        break;
      default:
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
    }
    return result;
  }
  /// <summary>
  /// Only the two string codes, the code InitTypeMap pairs with Int32 and the one it pairs with
  /// char[] are supported. Trailing whitespace is trimmed from string columns.
  /// </summary>
  public override string GetAsString(int Ordinal) {
    string result;
    switch(this.Columns[Ordinal].ColumnType) {
      case 1:
      case 26:
        result = this.GetString(Ordinal).TrimEnd();
        break;
      case 6:
        result = Convert.ToString(this.GetInt32(Ordinal));
        break;
      case 31:
        result = new string(this.GetObject(Ordinal) as char[]);
        break;
      default:
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
    }
    return result;
  }
  /// <summary>
  /// The map is built on the first call. A type with no entry makes the Hashtable lookup return
  /// null, and unboxing that null to int throws.
  /// </summary>
  public int ToColumnType([In]System.Type DataType) {
    int result;
    this.InitTypeMap();
    result = (int) FTypeMap[DataType];
    return result;
  }
  /// <summary>
  /// The lock on the class type means only one thread can fill FTypeMap, and the null check inside
  /// the lock keeps it from being built twice. The finally block releases the lock even if Add
  /// throws.
  /// </summary>
  internal void InitTypeMap() {
    System.Threading.Monitor.Enter(typeof(TAbstractTableStorage));
    try 
    {
      if(FTypeMap == null)
      {
        FTypeMap = new System.Collections.Hashtable();
        FTypeMap.Add(typeof(System.Byte), 29);
        FTypeMap.Add(typeof(System.Int16), 5);
        FTypeMap.Add(typeof(System.Int32), 6);
        FTypeMap.Add(typeof(System.Int64), 18);
        FTypeMap.Add(typeof(System.String), 26);
        FTypeMap.Add(typeof(char[]), 31);
        FTypeMap.Add(typeof(System.Boolean), 4);
        FTypeMap.Add(typeof(System.Decimal), 8);
        FTypeMap.Add(typeof(System.Byte[]), 9);
      }
    }
    finally
    {
      System.Threading.Monitor.Exit(typeof(TAbstractTableStorage));
    }
  }
  /// <summary>
  /// Forces the type initializer of AbstractTableStorage to run before this class is first used.
  /// </summary>
  static TAbstractTableStorage() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AbstractTableStorage).TypeHandle);
  }

  public TAbstractTableStorage() : base() {
  }
}

} // ZaldeTix

#pragma warning restore 1591
