/*
 * Numbers the seven index-column attributes from CatalogName at 0 to IsAscending at 6, matching
 * the order of the names in TDBXIndexColumnsColumns. The other members forward to TObjectHelper,
 * and the static constructor runs the DBXMetaDataNames type initializer when this class
 * initializes.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXIndexColumnsIndex {
    /// <summary>
    /// The positions are consecutive and start at 0, so each is one more than the position before
    /// it.
    /// </summary>
    public const byte CatalogName = 0;
    public const byte SchemaName = 1;
    public const byte TableName = 2;
    public const byte IndexName = 3;
    public const byte ColumnName = 4;
    public const byte Ordinal = 5;
    public const byte IsAscending = 6;
    /// <summary>
    /// Last repeats IsAscending's value, giving Last + 1 = 7 slots. Any position appended after
    /// IsAscending must raise Last to match.
    /// </summary>
    public const byte Last = 6;
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(Meta))]
    public Meta ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    [TMethodAttribute(4)]
    public static string ClassName(Meta Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    /// <summary>
    /// The name is compared against the class passed in as Self; no instance is needed.
    /// </summary>
    [TMethodAttribute(4)]
    public static bool ClassNameIs(Meta Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [TMethodAttribute(4)]
    [return: TAliasTypeAttribute(typeof(Meta))]
    public static Meta ClassParent(Meta Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    [TMethodAttribute(4)]
    public static Type ClassInfo(Meta Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethodAttribute(4)]
    public static bool InheritsFrom(Meta Self, Meta AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethodAttribute(4)]
    public static System.Reflection.MemberInfo MethodAddress(Meta Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethodAttribute(4)]
    public static string MethodName(Meta Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    /// <summary>
    /// Message is passed by ref, so the helper can hand back a different object in the caller's
    /// variable.
    /// </summary>
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Reading the byte constants never runs this initializer, since const values are inlined.
    /// </summary>
    static TDBXIndexColumnsIndex() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
