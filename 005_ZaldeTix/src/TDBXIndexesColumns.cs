/*
 * Names sixteen index attributes as string constants, and most of them have text equal to their
 * identifier. The object-model members pass every call through to TObjectHelper, and the static
 * constructor runs the DBXMetaDataNames type initializer when this class initializes.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXIndexesColumns {
    /// <summary>
    /// Except for TypeName, each constant's text is identical to its identifier, case included.
    /// </summary>
    public const string CatalogName = "CatalogName";
    public const string SchemaName = "SchemaName";
    public const string TableName = "TableName";
    public const string IndexName = "IndexName";
    public const string ConstraintName = "ConstraintName";
    public const string IsPrimary = "IsPrimary";
    public const string IsUnique = "IsUnique";
    public const string IsAscending = "IsAscending";
    public const string IndexQualifier = "IndexQualifier";
    /// <summary>
    /// This is the one constant whose text differs from its identifier: code that matches on the
    /// text must use "Type", not "TypeName".
    /// </summary>
    public const string TypeName = "Type";
    /// <summary>
    /// OrdinalPosition here is a separate name from the Ordinal used in the index-column lists, so
    /// the two are not interchangeable in string comparisons.
    /// </summary>
    public const string OrdinalPosition = "OrdinalPosition";
    public const string ColumnName = "ColumnName";
    /// <summary>
    /// AscDesc and IsAscending are two distinct entries in this list, so both names are kept
    /// separately.
    /// </summary>
    public const string AscDesc = "AscDesc";
    public const string Cardinality = "Cardinality";
    public const string Pages = "Pages";
    public const string FilterCondition = "FilterCondition";
    /// <summary>
    /// Free forwards this instance to TObjectHelper.Free.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(Meta))]
    public Meta ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// Static, with the class passed in as Self.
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
    
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Reading the string constants above does not trigger this; it runs on first instance creation
    /// or first call to a static method.
    /// </summary>
    static TDBXIndexesColumns() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
