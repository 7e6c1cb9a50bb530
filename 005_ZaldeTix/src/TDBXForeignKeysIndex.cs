/*
 * Numbers the four foreign-key attributes from CatalogName at 0 to ForeignKeyName at 3, in the
 * same order as the names in TDBXForeignKeysColumns. The other members forward to TObjectHelper,
 * and the static constructor runs the DBXMetaDataNames type initializer when this class
 * initializes.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXForeignKeysIndex {
    /// <summary>
    /// The four positions are consecutive, starting at 0.
    /// </summary>
    public const byte CatalogName = 0;
    public const byte SchemaName = 1;
    public const byte TableName = 2;
    public const byte ForeignKeyName = 3;
    /// <summary>
    /// Last equals ForeignKeyName, so the slot count is Last + 1 = 4. A new position appended after
    /// ForeignKeyName must also raise Last.
    /// </summary>
    public const byte Last = 3;
    /// <summary>
    /// Free forwards this instance to TObjectHelper.Free and does nothing more.
    /// </summary>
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
    
    /// <summary>
    /// Both classes are explicit arguments, so the inheritance check needs no instance of this
    /// type.
    /// </summary>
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
    
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// The byte constants are inlined where they are read and never trigger this initializer.
    /// </summary>
    static TDBXForeignKeysIndex() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
