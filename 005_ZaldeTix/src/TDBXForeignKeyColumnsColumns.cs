/*
 * Lists the foreign-key column attribute names as string constants whose text equals their
 * identifier, in the same order as the byte positions in TDBXForeignKeyColumnsIndex. The
 * object-model members pass each call through to TObjectHelper, and the static constructor forces
 * the DBXMetaDataNames type initializer to run when this class initializes.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix {
  [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
  public partial class TDBXForeignKeyColumnsColumns {
    /// <summary>
    /// Each of the eleven names here has a same-named byte constant in TDBXForeignKeyColumnsIndex,
    /// and both lists share the same order, so CatalogName pairs with position 0 and Ordinal with
    /// position 10.
    /// </summary>
    public const string CatalogName = "CatalogName";
    public const string SchemaName = "SchemaName";
    public const string TableName = "TableName";
    public const string ForeignKeyName = "ForeignKeyName";
    public const string ColumnName = "ColumnName";
    public const string PrimaryCatalogName = "PrimaryCatalogName";
    public const string PrimarySchemaName = "PrimarySchemaName";
    public const string PrimaryTableName = "PrimaryTableName";
    public const string PrimaryKeyName = "PrimaryKeyName";
    public const string PrimaryColumnName = "PrimaryColumnName";
    /// <summary>
    /// The value is the exact, case-sensitive text "Ordinal"; any string comparison against these
    /// names must match that casing.
    /// </summary>
    public const string Ordinal = "Ordinal";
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
    
    /// <summary>
    /// Static, with the class passed in as Self, so no instance is needed to ask for a class name.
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
    /// The field is looked up by its name string through the helper, and the result is returned as
    /// a plain object that the caller must cast.
    /// </summary>
    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Reading the string constants above does not run this, since consts are inlined where they
    /// are read.
    /// </summary>
    static TDBXForeignKeyColumnsColumns() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
    }
  }
}
