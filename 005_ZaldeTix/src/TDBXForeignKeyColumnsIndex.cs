/*
 * Numbers the eleven foreign-key column attributes from CatalogName at 0 to Ordinal at 10, in the
 * same order as the names in TDBXForeignKeyColumnsColumns. The remaining members forward to
 * TObjectHelper, and the static constructor runs the DBXMetaDataNames type initializer when this
 * class initializes.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXForeignKeyColumnsIndex {
    /// <summary>
    /// The positions are consecutive: each name is one more than the name before it, with no gaps.
    /// </summary>
    public const byte CatalogName = 0;
    public const byte SchemaName = 1;
    public const byte TableName = 2;
    public const byte ForeignKeyName = 3;
    public const byte ColumnName = 4;
    public const byte PrimaryCatalogName = 5;
    public const byte PrimarySchemaName = 6;
    public const byte PrimaryTableName = 7;
    public const byte PrimaryKeyName = 8;
    public const byte PrimaryColumnName = 9;
    public const byte Ordinal = 10;
    /// <summary>
    /// Last equals Ordinal, the highest position, so a loop over all positions runs from 0 through
    /// Last inclusive, which is 11 steps.
    /// </summary>
    public const byte Last = 10;
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(Meta))]
    public Meta ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Static, with the class reference supplied as Self instead of coming from an instance.
    /// </summary>
    [TMethodAttribute(4)]
    public static string ClassName(Meta Self) {
      return TObjectHelper.ClassName(Self);
    }
    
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
    /// Because Message is a ref parameter, any object the helper assigns to it replaces the
    /// caller's value.
    /// </summary>
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Consts are inlined at their use sites, so this runs on first instance creation or first call
    /// to a static method, not when a position is read.
    /// </summary>
    static TDBXForeignKeyColumnsIndex() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
