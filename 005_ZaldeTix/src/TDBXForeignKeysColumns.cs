/*
 * Names the four foreign-key attributes as string constants whose text equals their identifier.
 * They appear in the same order as the byte positions in TDBXForeignKeysIndex. The other members
 * forward to TObjectHelper, and the static constructor runs the DBXMetaDataNames type initializer
 * when this class initializes.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXForeignKeysColumns {
    /// <summary>
    /// CatalogName through ForeignKeyName pair with positions 0 through 3 in TDBXForeignKeysIndex.
    /// </summary>
    public const string CatalogName = "CatalogName";
    public const string SchemaName = "SchemaName";
    public const string TableName = "TableName";
    /// <summary>
    /// This is the last of the four names and pairs with position 3.
    /// </summary>
    public const string ForeignKeyName = "ForeignKeyName";
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(Meta))]
    public Meta ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// The class to name is passed in as Self, which lets the method stay static.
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
    
    /// <summary>
    /// The field is located by its name string, and the result comes back as an untyped object.
    /// </summary>
    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Reading the string constants does not trigger this, because const values are compiled into
    /// the code that reads them.
    /// </summary>
    static TDBXForeignKeysColumns() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
