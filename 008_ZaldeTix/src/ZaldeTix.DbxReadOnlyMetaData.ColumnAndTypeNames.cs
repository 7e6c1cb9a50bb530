/*
 * Defines fixed names and positions for metadata result columns. Three classes hold string
 * constants that name the columns of column-constraint, column and data-type rows. Two classes
 * hold byte constants giving the zero-based position of each column, with Last set to the highest
 * position. A name class and its index class pair up member by member: TDBXColumnsColumns.TypeName
 * ("TypeName") sits at TDBXColumnsIndex.TypeName, position 4. Every class also carries the same
 * object-style helpers, which pass the instance or a class reference straight to
 * Elrevia.Delphi.TObjectHelper, and a static constructor that forces the type initializer of
 * ZaldeTix.Units.DBXMetaDataNames to run.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
   using w = Elrevia.Delphi.ClassReference;
   using x = Elrevia.Delphi.ClassReference;
   using y = Elrevia.Delphi.ClassReference;
   using z = Elrevia.Delphi.ClassReference;
   using aa = Elrevia.Delphi.ClassReference;
   [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
   public partial class TDBXColumnConstraintsColumns
   {
      /// <summary>
      /// Each constant's value is its own member name, so a lookup by these constants matches a
      /// column spelled the same way as a literal. TDBXColumnConstraintsIndex gives these five
      /// names positions 0 through 4, in declaration order.
      /// </summary>
      public const String CatalogName = "CatalogName";
      public const String SchemaName = "SchemaName";
      public const String TableName = "TableName";
      public const String ConstraintName = "ConstraintName";
      public const String ColumnName = "ColumnName";
      /// <summary>
      /// Hands this instance to TObjectHelper.Free and adds no work of its own, so any release
      /// logic lives in the helper.
      /// </summary>
      public void Free()
      {
         Elrevia.Delphi.TObjectHelper.Free(this);
      }
      
      /// <summary>
      /// Returns whatever class reference TObjectHelper reports for this instance; the attribute
      /// records the result as the ClassReference alias type.
      /// </summary>
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public Elrevia.Delphi.ClassReference ClassType()
      {
         return Elrevia.Delphi.TObjectHelper.ClassType(this);
      }
      
      /// <summary>
      /// The class-level helpers are static and take the class reference as Self instead of an
      /// instance, so they can be called without creating an object. Self is declared as w, which
      /// the using directive above maps to Elrevia.Delphi.ClassReference, so the cast names the
      /// same type.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String ClassName(w Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
      }
      
      /// <summary>
      /// Name is forwarded unchanged, so comparison rules such as case handling and the result for
      /// null are set by TObjectHelper.ClassNameIs.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool ClassNameIs(w Self, [In] String Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
      }
      
      /// <summary>
      /// The parent is looked up from Self, not from any instance, and the result is returned
      /// exactly as TObjectHelper gives it.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public static Elrevia.Delphi.ClassReference ClassParent(w Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
      }
      
      /// <summary>
      /// Returns a System.Type rather than a raw type-info pointer, so callers can use ordinary
      /// reflection on the result.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static Type ClassInfo(w Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
      }
      
      /// <summary>
      /// AClass is passed through as given; whether a class counts as inheriting from itself is
      /// decided by TObjectHelper.InheritsFrom.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool InheritsFrom(w Self, Elrevia.Delphi.ClassReference AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
      }
      
      /// <summary>
      /// Looks a method up by name and returns it as a reflection MemberInfo, not as a code
      /// address.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static MemberInfo MethodAddress(w Self, [In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
      }
      
      /// <summary>
      /// Works in the opposite direction to MethodAddress: it takes a MemberInfo and asks the
      /// helper for that member's name.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String MethodName(w Self, MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
      }
      
      /// <summary>
      /// Instance-level lookup: this object, not a class reference, is sent with AName, and the
      /// result comes back typed only as Object.
      /// </summary>
      public Object FieldAddress([In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }
      
      /// <summary>
      /// Message is passed by reference, so if TObjectHelper.Dispatch reassigns it, the caller's
      /// variable sees the new value.
      /// </summary>
      public void Dispatch(ref Object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }
      
      #region Statics Class
      /// <summary>
      /// RuntimeHelpers.RunClassConstructor runs the DBXMetaDataNames type initializer if it has
      /// not run yet; later calls do nothing. Reading one of the const fields above does not
      /// trigger this constructor, because C# copies const values into the calling code. Only
      /// non-const use, such as calling one of the static helpers, runs it.
      /// </summary>
      static TDBXColumnConstraintsColumns() {
         RuntimeHelpers.RunClassConstructor(typeof( ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
      }
      
      #endregion
   }
   
   [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
   public partial class TDBXColumnConstraintsIndex
   {
      /// <summary>
      /// Positions follow the declaration order of TDBXColumnConstraintsColumns, so position 3
      /// holds the "ConstraintName" column. Being byte constants, they are limited to 0 through
      /// 255.
      /// </summary>
      public const byte CatalogName = 0;
      public const byte SchemaName = 1;
      public const byte TableName = 2;
      public const byte ConstraintName = 3;
      public const byte ColumnName = 4;
      /// <summary>
      /// Last equals the highest position, so the column count is Last + 1, here 4 + 1 = 5. Adding
      /// a column means adding its name, giving it the next position and raising Last to match.
      /// </summary>
      public const byte Last = 4;
      /// <summary>
      /// The helpers from here down match those in TDBXColumnConstraintsColumns and pass this
      /// instance or Self to the same TObjectHelper methods.
      /// </summary>
      public void Free()
      {
         Elrevia.Delphi.TObjectHelper.Free(this);
      }
      
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public Elrevia.Delphi.ClassReference ClassType()
      {
         return Elrevia.Delphi.TObjectHelper.ClassType(this);
      }
      
      /// <summary>
      /// Self is declared through the alias x, which names the same ClassReference type as w above.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String ClassName(x Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool ClassNameIs(x Self, [In] String Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public static Elrevia.Delphi.ClassReference ClassParent(x Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static Type ClassInfo(x Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool InheritsFrom(x Self, Elrevia.Delphi.ClassReference AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static MemberInfo MethodAddress(x Self, [In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String MethodName(x Self, MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
      }
      
      public Object FieldAddress([In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }
      
      /// <summary>
      /// Same reference semantics as the other Dispatch methods: the helper may replace Message in
      /// place.
      /// </summary>
      public void Dispatch(ref Object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }
      
      #region Statics Class
      /// <summary>
      /// Like every class here, this runs the shared DBXMetaDataNames initializer on first
      /// non-const use of the class.
      /// </summary>
      static TDBXColumnConstraintsIndex() {
         RuntimeHelpers.RunClassConstructor(typeof( ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
      }
      
      #endregion
   }
   
   [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
   public partial class TDBXColumnsColumns
   {
      /// <summary>
      /// The seventeen names here match positions 0 through 16 in TDBXColumnsIndex. The first three
      /// also appear in the constraint set, but ColumnName is not at the same position in the two
      /// index classes.
      /// </summary>
      public const String CatalogName = "CatalogName";
      public const String SchemaName = "SchemaName";
      public const String TableName = "TableName";
      public const String ColumnName = "ColumnName";
      public const String TypeName = "TypeName";
      public const String Precision = "Precision";
      public const String Scale = "Scale";
      public const String Ordinal = "Ordinal";
      /// <summary>
      /// DefaultValue is the ninth name, so its position in TDBXColumnsIndex is 8.
      /// </summary>
      public const String DefaultValue = "DefaultValue";
      public const String IsNullable = "IsNullable";
      public const String IsAutoIncrement = "IsAutoIncrement";
      public const String MaxInline = "MaxInline";
      /// <summary>
      /// The same strings, such as "DbxDataType" and "IsFixedLength", appear in
      /// TDBXDataTypesColumns too. Only the class qualifier tells the two sets apart in code; the
      /// values themselves are equal.
      /// </summary>
      public const String DbxDataType = "DbxDataType";
      public const String IsFixedLength = "IsFixedLength";
      public const String IsUnicode = "IsUnicode";
      public const String IsLong = "IsLong";
      public const String IsUnsigned = "IsUnsigned";
      /// <summary>
      /// From here on the helpers mirror the earlier classes; only the alias on Self changes, here
      /// y.
      /// </summary>
      public void Free()
      {
         Elrevia.Delphi.TObjectHelper.Free(this);
      }
      
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public Elrevia.Delphi.ClassReference ClassType()
      {
         return Elrevia.Delphi.TObjectHelper.ClassType(this);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String ClassName(y Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool ClassNameIs(y Self, [In] String Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public static Elrevia.Delphi.ClassReference ClassParent(y Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static Type ClassInfo(y Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool InheritsFrom(y Self, Elrevia.Delphi.ClassReference AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static MemberInfo MethodAddress(y Self, [In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String MethodName(y Self, MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
      }
      
      public Object FieldAddress([In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }
      
      /// <summary>
      /// Forwards to TObjectHelper.Dispatch with this instance, and any reassignment of Message
      /// reaches the caller.
      /// </summary>
      public void Dispatch(ref Object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }
      
      #region Statics Class
      /// <summary>
      /// The const members of this class do not run this constructor; only static helper calls or
      /// instance creation do.
      /// </summary>
      static TDBXColumnsColumns() {
         RuntimeHelpers.RunClassConstructor(typeof( ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
      }
      
      #endregion
   }
   
   [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
   public partial class TDBXColumnsIndex
   {
      /// <summary>
      /// Positions follow TDBXColumnsColumns declaration order. A row value for "Precision" is
      /// therefore read at position 5.
      /// </summary>
      public const byte CatalogName = 0;
      public const byte SchemaName = 1;
      public const byte TableName = 2;
      /// <summary>
      /// ColumnName is 3 here but 4 in TDBXColumnConstraintsIndex. A position is only valid against
      /// the index class for the same row set.
      /// </summary>
      public const byte ColumnName = 3;
      public const byte TypeName = 4;
      public const byte Precision = 5;
      public const byte Scale = 6;
      public const byte Ordinal = 7;
      public const byte DefaultValue = 8;
      public const byte IsNullable = 9;
      /// <summary>
      /// IsAutoIncrement at 10 lines up with the eleventh constant in TDBXColumnsColumns.
      /// </summary>
      public const byte IsAutoIncrement = 10;
      public const byte MaxInline = 11;
      public const byte DbxDataType = 12;
      public const byte IsFixedLength = 13;
      public const byte IsUnicode = 14;
      public const byte IsLong = 15;
      public const byte IsUnsigned = 16;
      /// <summary>
      /// Last is 16, so a row in this set has 16 + 1 = 17 columns. This must stay equal to the
      /// largest position above.
      /// </summary>
      public const byte Last = 16;
      public void Free()
      {
         Elrevia.Delphi.TObjectHelper.Free(this);
      }
      
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public Elrevia.Delphi.ClassReference ClassType()
      {
         return Elrevia.Delphi.TObjectHelper.ClassType(this);
      }
      
      /// <summary>
      /// Self uses the alias z, which the using directive maps to the same ClassReference type.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String ClassName(z Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool ClassNameIs(z Self, [In] String Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public static Elrevia.Delphi.ClassReference ClassParent(z Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static Type ClassInfo(z Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool InheritsFrom(z Self, Elrevia.Delphi.ClassReference AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static MemberInfo MethodAddress(z Self, [In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String MethodName(z Self, MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
      }
      
      /// <summary>
      /// Passes this instance and AName as given; the result for an unknown name is set by
      /// TObjectHelper.FieldAddress.
      /// </summary>
      public Object FieldAddress([In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }
      
      public void Dispatch(ref Object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }
      
      #region Statics Class
      /// <summary>
      /// Forces the same DBXMetaDataNames type initializer that every sibling class forces. Since
      /// it runs once, the order in which these classes are first used does not change the result.
      /// </summary>
      static TDBXColumnsIndex() {
         RuntimeHelpers.RunClassConstructor(typeof( ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
      }
      
      #endregion
   }
   
   [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
   public partial class TDBXDataTypesColumns
   {
      /// <summary>
      /// Holds twenty-six column names for data-type rows, each equal to its member name. Several
      /// of them, such as "IsNullable" and "IsLong", share their text with TDBXColumnsColumns.
      /// </summary>
      public const String TypeName = "TypeName";
      public const String DbxDataType = "DbxDataType";
      public const String ColumnSize = "ColumnSize";
      public const String CreateFormat = "CreateFormat";
      public const String CreateParameters = "CreateParameters";
      public const String DataType = "DataType";
      public const String IsAutoIncrementable = "IsAutoIncrementable";
      public const String IsBestMatch = "IsBestMatch";
      public const String IsCaseSensitive = "IsCaseSensitive";
      public const String IsFixedLength = "IsFixedLength";
      public const String IsFixedPrecisionScale = "IsFixedPrecisionScale";
      public const String IsLong = "IsLong";
      public const String IsNullable = "IsNullable";
      public const String IsSearchable = "IsSearchable";
      public const String IsSearchableWithLike = "IsSearchableWithLike";
      public const String IsUnsigned = "IsUnsigned";
      /// <summary>
      /// MaximumScale and MinimumScale are separate constants, so a reader can reach either bound
      /// by name alone.
      /// </summary>
      public const String MaximumScale = "MaximumScale";
      public const String MinimumScale = "MinimumScale";
      public const String IsConcurrencyType = "IsConcurrencyType";
      public const String MaximumVersion = "MaximumVersion";
      public const String MinimumVersion = "MinimumVersion";
      public const String IsLiteralSupported = "IsLiteralSupported";
      public const String LiteralPrefix = "LiteralPrefix";
      public const String LiteralSuffix = "LiteralSuffix";
      public const String IsUnicode = "IsUnicode";
      public const String ProviderDbType = "ProviderDbType";
      /// <summary>
      /// Helpers below repeat the pattern of the other classes, with aa as the alias type for Self.
      /// </summary>
      public void Free()
      {
         Elrevia.Delphi.TObjectHelper.Free(this);
      }
      
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public Elrevia.Delphi.ClassReference ClassType()
      {
         return Elrevia.Delphi.TObjectHelper.ClassType(this);
      }
      
      /// <summary>
      /// The cast to ClassReference names the same type as the aa alias, so Self reaches
      /// TObjectHelper.ClassName as given.
      /// </summary>
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String ClassName(aa Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool ClassNameIs(aa Self, [In] String Name)
      {
         return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
      public static Elrevia.Delphi.ClassReference ClassParent(aa Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static Type ClassInfo(aa Self)
      {
         return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static bool InheritsFrom(aa Self, Elrevia.Delphi.ClassReference AClass)
      {
         return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static MemberInfo MethodAddress(aa Self, [In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
      }
      
      [Elrevia.Delphi.TMethodAttribute(4)]
      public static String MethodName(aa Self, MemberInfo ACode)
      {
         return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
      }
      
      public Object FieldAddress([In] String AName)
      {
         return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
      }
      
      /// <summary>
      /// Like the other Dispatch methods, this passes Message by reference to
      /// TObjectHelper.Dispatch.
      /// </summary>
      public void Dispatch(ref Object Message)
      {
         Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
      }
      
      #region Statics Class
      /// <summary>
      /// Runs the DBXMetaDataNames type initializer at most once, on the first non-const use of
      /// TDBXDataTypesColumns.
      /// </summary>
      static TDBXDataTypesColumns() {
         RuntimeHelpers.RunClassConstructor(typeof( ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
      }
      
      #endregion
   }
   
   // TDBXDataTypesIndex and TDBXForeignKeyColumnsColumns, repeated here, build from 005's own
   // files (TDBXDataTypesIndex.cs, TDBXForeignKeyColumnsColumns.cs): one built copy each.
}
