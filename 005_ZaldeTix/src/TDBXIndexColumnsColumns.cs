/*
 * Names the seven index-column attributes as string constants whose text equals their identifier,
 * in the same order as the byte positions in TDBXIndexColumnsIndex. The object-model members
 * forward to TObjectHelper, and the static constructor runs the DBXMetaDataNames type initializer
 * when this class initializes.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXIndexColumnsColumns {
    /// <summary>
    /// The seven names pair one-to-one with TDBXIndexColumnsIndex: CatalogName with position 0, and
    /// so on up to IsAscending with position 6.
    /// </summary>
    public const string CatalogName = "CatalogName";
    public const string SchemaName = "SchemaName";
    public const string TableName = "TableName";
    public const string IndexName = "IndexName";
    public const string ColumnName = "ColumnName";
    public const string Ordinal = "Ordinal";
    /// <summary>
    /// IsAscending comes last and pairs with position 6, which is that class's Last value.
    /// </summary>
    public const string IsAscending = "IsAscending";
    /// <summary>
    /// Free only forwards this instance to TObjectHelper.Free.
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
      // Converts a member reference back to its name through the helper, using Self as the class.
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// This initializer is not triggered when a string constant is read, because those values are
    /// inlined at their use sites.
    /// </summary>
    static TDBXIndexColumnsColumns() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
