/*
 * Assigns each data-type attribute a fixed byte position, from TypeName at 0 through
 * ProviderDbType at 25, so callers can address those attributes by name instead of by bare number.
 * The instance and class members below do no work of their own: each forwards to TObjectHelper,
 * passing either this object or an explicit class reference. The static constructor runs the type
 * initializer of ZaldeTix.Units.DBXMetaDataNames before this class is first initialized.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXDataTypesIndex {
    /// <summary>
    /// The positions run consecutively from 0 with no gaps or repeats, so each name below is one
    /// more than the one before it.
    /// </summary>
    public const byte TypeName = 0;
    public const byte DbxDataType = 1;
    public const byte ColumnSize = 2;
    public const byte CreateFormat = 3;
    public const byte CreateParameters = 4;
    public const byte DataType = 5;
    public const byte IsAutoIncrementable = 6;
    public const byte IsBestMatch = 7;
    public const byte IsCaseSensitive = 8;
    public const byte IsFixedLength = 9;
    public const byte IsFixedPrecisionScale = 10;
    public const byte IsLong = 11;
    public const byte IsNullable = 12;
    public const byte IsSearchable = 13;
    public const byte IsSearchableWithLike = 14;
    public const byte IsUnsigned = 15;
    public const byte MaximumScale = 16;
    public const byte MinimumScale = 17;
    public const byte IsConcurrencyType = 18;
    public const byte MaximumVersion = 19;
    public const byte MinimumVersion = 20;
    public const byte IsLiteralSupported = 21;
    public const byte LiteralPrefix = 22;
    public const byte LiteralSuffix = 23;
    public const byte IsUnicode = 24;
    public const byte ProviderDbType = 25;
    /// <summary>
    /// Last repeats ProviderDbType's value rather than adding a new slot, so the slot count is Last
    /// + 1 = 26. Appending a new position means raising Last as well, or loops bounded by Last will
    /// skip it.
    /// </summary>
    public const byte Last = 25;
    /// <summary>
    /// Free hands this instance to TObjectHelper.Free and does nothing else itself.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(Meta))]
    public Meta ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// The class-level queries are static and take the class reference as an explicit Self
    /// argument, so they can be asked of a Meta value without an instance.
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
    /// Message is passed by ref, so if the helper assigns a new object to it, the caller's variable
    /// holds that new object afterwards.
    /// </summary>
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Const fields are compiled into the code that reads them, so reading TypeName or Last never
    /// triggers this; it runs only on first use of a non-const static member or on creating an
    /// instance.
    /// </summary>
    static TDBXDataTypesIndex() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
