using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Resources;
using System.Data.SqlTypes;
using System.ComponentModel;
using Elrevia;
using Elrevia.Delphi;
  using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl;
using System.Data.Common;


namespace ZaldeTix {
	[TUnitNameAttribute("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXMetaDataCollectionColumns {
		/// <summary>
		/// Not referenced by the methods in this class. DefaultDataSize returns the same value as a
		/// literal.
		/// </summary>
		internal const byte DefaultAnsiDataSize = (byte)(128);
		/// <summary>
		/// Not referenced by the methods in this class. DefaultDataSize returns the same value as a
		/// literal.
		/// </summary>
		internal const UInt16 DefaultWideDataSize = (UInt16)(256);
		/// <summary>
		/// Returns a fresh array on each call, so callers may change their copy without affecting
		/// later calls. Every array in this class is sized to exactly the highest index filled plus
		/// one. Adding a column means raising the length as well; otherwise the assignment throws
		/// IndexOutOfRangeException, and an oversized array leaves null entries at the end.
		/// </summary>
		static public TDBXValueType[] CreateDataTypesColumns () {
			TDBXValueType[] Result = new TDBXValueType[26];
			// Every caption is looked up from the resource strings at call time. A descriptor
			// therefore carries the caption for the culture in effect when the method ran, not
			// when it is displayed.
			Result[0] = CreateValueType ("TypeName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName")), (int)(26));
			Result[1] = CreateValueType ("DbxDataType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType")), (int)(6));
			Result[2] = CreateValueType ("ColumnSize", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnSize")), (int)(18));
			Result[3] = CreateValueType ("CreateFormat", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCreateFormat")), (int)(26));
			Result[4] = CreateValueType ("CreateParameters", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCreateParameters")), (int)(26));
			Result[5] = CreateValueType ("DataType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDataType")), (int)(26));
			Result[6] = CreateValueType ("IsAutoIncrementable", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAutoIncrementable")), (int)(4));
			Result[7] = CreateValueType ("IsBestMatch", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsBestMatch")), (int)(4));
			Result[8] = CreateValueType ("IsCaseSensitive", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsCaseSensitive")), (int)(4));
			Result[9] = CreateValueType ("IsFixedLength", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength")), (int)(4));
			Result[10] = CreateValueType ("IsFixedPrecisionScale", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedPrecisionScale")), (int)(4));
			Result[11] = CreateValueType ("IsLong", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong")), (int)(4));
			Result[12] = CreateValueType ("IsNullable", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable")), (int)(4));
			Result[13] = CreateValueType ("IsSearchable", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsSearchable")), (int)(4));
			Result[14] = CreateValueType ("IsSearchableWithLike", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsSearchableWithLike")), (int)(4));
			Result[15] = CreateValueType ("IsUnsigned", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned")), (int)(4));
			Result[16] = CreateValueType ("MaximumScale", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaximumScale")), (int)(5));
			Result[17] = CreateValueType ("MinimumScale", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMinimumScale")), (int)(5));
			Result[18] = CreateValueType ("IsConcurrencyType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsConcurrencyType")), (int)(4));
			Result[19] = CreateValueType ("MaximumVersion", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaximumVersion")), (int)(26));
			Result[20] = CreateValueType ("MinimumVersion", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMinimumVersion")), (int)(26));
			Result[21] = CreateValueType ("IsLiteralSupported", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLiteralSupported")), (int)(4));
			Result[22] = CreateValueType ("LiteralPrefix", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SLiteralPrefix")), (int)(26));
			Result[23] = CreateValueType ("LiteralSuffix", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SLiteralSuffix")), (int)(26));
			Result[24] = CreateValueType ("IsUnicode", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode")), (int)(4));
			// ProviderDbType is the only hidden column in this collection. It goes through the
			// four-argument overload and so does not get Nullable set to true.
			Result[25] = CreateValueType ("ProviderDbType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProviderDbType")), (int)(6), (bool) (true));
			return Result;
		}
		
		/// <summary>
		/// Catalogs have a single column, so the array length is 1 and index 0 is the only valid
		/// slot.
		/// </summary>
		static public TDBXValueType[] CreateCatalogsColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// The schema collection repeats CatalogName at index 0, the same leading position used by
		/// the other collections.
		/// </summary>
		static public TDBXValueType[] CreateSchemasColumns () {
			TDBXValueType[] Result = new TDBXValueType[2];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Four columns: catalog, schema, table name and table type, in that order at indexes 0 to
		/// 3.
		/// </summary>
		static public TDBXValueType[] CreateTablesColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			Result[3] = CreateValueType ("TableType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableType")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Same shape as the tables collection, with Definition in the last slot instead of a type.
		/// </summary>
		static public TDBXValueType[] CreateViewsColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("ViewName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SViewName")), (int)(26));
			Result[3] = CreateValueType ("Definition", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefinition")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Indexes 3 to 5 hold the target table's catalog, schema and name, after the synonym's own
		/// three name parts.
		/// </summary>
		static public TDBXValueType[] CreateSynonymsColumns () {
			TDBXValueType[] Result = new TDBXValueType[6];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("SynonymName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSynonymName")), (int)(26));
			Result[3] = CreateValueType ("TableCatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableCatalogName")), (int)(26));
			Result[4] = CreateValueType ("TableSchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableSchemaName")), (int)(26));
			Result[5] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// The first eleven columns are visible and nullable. Indexes 11 to 16 are hidden and use
		/// the overload that leaves Nullable unset. New visible columns placed after index 10 would
		/// sit among the hidden ones.
		/// </summary>
		static public TDBXValueType[] CreateColumnsColumns () {
			TDBXValueType[] Result = new TDBXValueType[17];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			Result[3] = CreateValueType ("ColumnName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName")), (int)(26));
			Result[4] = CreateValueType ("TypeName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName")), (int)(26));
			Result[5] = CreateValueType ("Precision", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision")), (int)(6));
			Result[6] = CreateValueType ("Scale", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale")), (int)(6));
			Result[7] = CreateValueType ("Ordinal", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal")), (int)(6));
			Result[8] = CreateValueType ("DefaultValue", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefaultValue")), (int)(26));
			Result[9] = CreateValueType ("IsNullable", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable")), (int)(4));
			Result[10] = CreateValueType ("IsAutoIncrement", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAutoIncrement")), (int)(4));
			// From here to the end of this method every column is hidden.
			Result[11] = CreateValueType ("MaxInline", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaxInline")), (int)(6), (bool) (true));
			Result[12] = CreateValueType ("DbxDataType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType")), (int)(6), (bool) (true));
			Result[13] = CreateValueType ("IsFixedLength", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength")), (int)(4), (bool) (true));
			Result[14] = CreateValueType ("IsUnicode", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode")), (int)(4), (bool) (true));
			Result[15] = CreateValueType ("IsLong", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong")), (int)(4), (bool) (true));
			Result[16] = CreateValueType ("IsUnsigned", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned")), (int)(4), (bool) (true));
			return Result;
		}
		
		/// <summary>
		/// Five columns, one row per constraint and column pair, identified by catalog, schema,
		/// table, constraint and column.
		/// </summary>
		static public TDBXValueType[] CreateColumnConstraintsColumns () {
			TDBXValueType[] Result = new TDBXValueType[5];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			Result[3] = CreateValueType ("ConstraintName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SConstraintName")), (int)(26));
			Result[4] = CreateValueType ("ColumnName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// ConstraintName at index 4 and IsAscending at index 7 are hidden. The columns between
		/// them stay visible and nullable.
		/// </summary>
		static public TDBXValueType[] CreateIndexesColumns () {
			TDBXValueType[] Result = new TDBXValueType[8];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			Result[3] = CreateValueType ("IndexName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIndexName")), (int)(26));
			// Hidden, so this column does not get Nullable set to true.
			Result[4] = CreateValueType ("ConstraintName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SConstraintName")), (int)(26), (bool) (true));
			Result[5] = CreateValueType ("IsPrimary", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsPrimary")), (int)(4));
			Result[6] = CreateValueType ("IsUnique", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnique")), (int)(4));
			// IsAscending is hidden here but visible in the index-columns collection.
			Result[7] = CreateValueType ("IsAscending", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAscending")), (int)(4), (bool) (true));
			return Result;
		}
		
		/// <summary>
		/// Seven columns, all visible, with Ordinal at index 5 giving the column's position within
		/// the index.
		/// </summary>
		static public TDBXValueType[] CreateIndexColumnsColumns () {
			TDBXValueType[] Result = new TDBXValueType[7];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			Result[3] = CreateValueType ("IndexName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIndexName")), (int)(26));
			Result[4] = CreateValueType ("ColumnName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName")), (int)(26));
			Result[5] = CreateValueType ("Ordinal", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal")), (int)(6));
			Result[6] = CreateValueType ("IsAscending", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAscending")), (int)(4));
			return Result;
		}
		
		/// <summary>
		/// Four columns naming the foreign key by catalog, schema, table and key name.
		/// </summary>
		static public TDBXValueType[] CreateForeignKeysColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			Result[3] = CreateValueType ("ForeignKeyName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SForeignKeyName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Indexes 5 to 9 describe the referenced side and mirror indexes 0 to 4 of the referencing
		/// side. Ordinal is last, at index 10.
		/// </summary>
		static public TDBXValueType[] CreateForeignKeyColumnsColumns () {
			TDBXValueType[] Result = new TDBXValueType[11];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("TableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName")), (int)(26));
			Result[3] = CreateValueType ("ForeignKeyName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SForeignKeyName")), (int)(26));
			Result[4] = CreateValueType ("ColumnName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName")), (int)(26));
			Result[5] = CreateValueType ("PrimaryCatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryCatalogName")), (int)(26));
			Result[6] = CreateValueType ("PrimarySchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimarySchemaName")), (int)(26));
			Result[7] = CreateValueType ("PrimaryTableName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryTableName")), (int)(26));
			Result[8] = CreateValueType ("PrimaryKeyName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryKeyName")), (int)(26));
			Result[9] = CreateValueType ("PrimaryColumnName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryColumnName")), (int)(26));
			Result[10] = CreateValueType ("Ordinal", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal")), (int)(6));
			return Result;
		}
		
		/// <summary>
		/// Four columns. The procedure-sources collection extends this same prefix with two
		/// definition columns.
		/// </summary>
		static public TDBXValueType[] CreateProceduresColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("ProcedureName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")), (int)(26));
			Result[3] = CreateValueType ("ProcedureType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Indexes 0 to 3 match the procedures collection exactly. Definition and
		/// ExternalDefinition follow at 4 and 5.
		/// </summary>
		static public TDBXValueType[] CreateProcedureSourcesColumns () {
			TDBXValueType[] Result = new TDBXValueType[6];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("ProcedureName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")), (int)(26));
			Result[3] = CreateValueType ("ProcedureType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType")), (int)(26));
			Result[4] = CreateValueType ("Definition", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefinition")), (int)(26));
			Result[5] = CreateValueType ("ExternalDefinition", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SExternalDefinition")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Indexes 10 to 14 are hidden. The visible part ends with IsNullable at index 9.
		/// </summary>
		static public TDBXValueType[] CreateProcedureParametersColumns () {
			TDBXValueType[] Result = new TDBXValueType[15];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("ProcedureName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")), (int)(26));
			Result[3] = CreateValueType ("ParameterName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterName")), (int)(26));
			Result[4] = CreateValueType ("ParameterMode", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterMode")), (int)(26));
			Result[5] = CreateValueType ("TypeName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName")), (int)(26));
			Result[6] = CreateValueType ("Precision", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision")), (int)(6));
			Result[7] = CreateValueType ("Scale", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale")), (int)(6));
			Result[8] = CreateValueType ("Ordinal", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal")), (int)(6));
			Result[9] = CreateValueType ("IsNullable", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable")), (int)(4));
			// From here to the end of this method every column is hidden.
			Result[10] = CreateValueType ("DbxDataType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType")), (int)(6), (bool) (true));
			Result[11] = CreateValueType ("IsFixedLength", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength")), (int)(4), (bool) (true));
			Result[12] = CreateValueType ("IsUnicode", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode")), (int)(4), (bool) (true));
			Result[13] = CreateValueType ("IsLong", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong")), (int)(4), (bool) (true));
			Result[14] = CreateValueType ("IsUnsigned", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned")), (int)(4), (bool) (true));
			return Result;
		}
		
		/// <summary>
		/// Three columns naming a package by catalog, schema and package name.
		/// </summary>
		static public TDBXValueType[] CreatePackagesColumns () {
			TDBXValueType[] Result = new TDBXValueType[3];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("PackageName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Adds procedure name and type after the package prefix, for five columns in total.
		/// </summary>
		static public TDBXValueType[] CreatePackageProceduresColumns () {
			TDBXValueType[] Result = new TDBXValueType[5];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("PackageName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName")), (int)(26));
			Result[3] = CreateValueType ("ProcedureName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")), (int)(26));
			Result[4] = CreateValueType ("ProcedureType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Same layout as the procedure-parameters collection with PackageName inserted at index 3,
		/// so every later index is shifted by one. Indexes 11 to 15 are hidden.
		/// </summary>
		static public TDBXValueType[] CreatePackageProcedureParametersColumns () {
			TDBXValueType[] Result = new TDBXValueType[16];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("PackageName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName")), (int)(26));
			Result[3] = CreateValueType ("ProcedureName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName")), (int)(26));
			Result[4] = CreateValueType ("ParameterName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterName")), (int)(26));
			Result[5] = CreateValueType ("ParameterMode", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterMode")), (int)(26));
			Result[6] = CreateValueType ("TypeName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName")), (int)(26));
			Result[7] = CreateValueType ("Precision", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision")), (int)(6));
			Result[8] = CreateValueType ("Scale", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale")), (int)(6));
			Result[9] = CreateValueType ("Ordinal", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal")), (int)(6));
			Result[10] = CreateValueType ("IsNullable", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable")), (int)(4));
			// From here to the end of this method every column is hidden.
			Result[11] = CreateValueType ("DbxDataType", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType")), (int)(6), (bool) (true));
			Result[12] = CreateValueType ("IsFixedLength", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength")), (int)(4), (bool) (true));
			Result[13] = CreateValueType ("IsUnicode", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode")), (int)(4), (bool) (true));
			Result[14] = CreateValueType ("IsLong", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong")), (int)(4), (bool) (true));
			Result[15] = CreateValueType ("IsUnsigned", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned")), (int)(4), (bool) (true));
			return Result;
		}
		
		/// <summary>
		/// Four columns, with Definition after the three package name parts.
		/// </summary>
		static public TDBXValueType[] CreatePackageSourcesColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName")), (int)(26));
			Result[1] = CreateValueType ("SchemaName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName")), (int)(26));
			Result[2] = CreateValueType ("PackageName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName")), (int)(26));
			Result[3] = CreateValueType ("Definition", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefinition")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// A single column, UserName, at index 0.
		/// </summary>
		static public TDBXValueType[] CreateUsersColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			Result[0] = CreateValueType ("UserName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUserName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// A single column, RoleName, at index 0.
		/// </summary>
		static public TDBXValueType[] CreateRolesColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			Result[0] = CreateValueType ("RoleName", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SRoleName")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// A single column, ReservedWord, at index 0.
		/// </summary>
		static public TDBXValueType[] CreateReservedWordsColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			Result[0] = CreateValueType ("ReservedWord", (string) (Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SReservedWord")), (int)(26));
			return Result;
		}
		
		/// <summary>
		/// Builds a visible, nullable column descriptor. Its size comes from DefaultDataSize, so a
		/// type code missing from that switch gets size 0.
		/// </summary>
		static public TDBXValueType CreateValueType ([System.Runtime.InteropServices.In] string ColumnName, [System.Runtime.InteropServices.In] string ColumnCaption, [System.Runtime.InteropServices.In] int ColumnType) {
			TDBXValueType Result = new TDBXValueType();
			Result.Name = ColumnName;
			Result.DisplayName = ColumnCaption;
			Result.DataType = ColumnType;
			// The size is derived from the type code alone. Changing a column's type code
			// therefore changes its size as well, e.g. 6 gives 4 and 26 gives 256.
			Result.Size = DefaultDataSize(ColumnType);
			// Only this overload marks columns nullable. Hidden columns skip this step.
			Result.Nullable = true;
			return Result;
		}
		
		/// <summary>
		/// Builds a column descriptor the same way as the three-argument overload, but also records
		/// whether the column is hidden. Every call in this class that uses it passes true.
		/// </summary>
		static public TDBXValueType CreateValueType ([System.Runtime.InteropServices.In] string ColumnName, [System.Runtime.InteropServices.In] string ColumnCaption, [System.Runtime.InteropServices.In] int ColumnType, [System.Runtime.InteropServices.In] bool Hidden) {
			TDBXValueType Result = new TDBXValueType();
			Result.Name = ColumnName;
			Result.DisplayName = ColumnCaption;
			// This overload never sets Nullable, so a hidden column keeps whatever Nullable value
			// a new TDBXValueType starts with. It does not get the true that the three-argument
			// overload assigns.
			Result.DataType = ColumnType;
			Result.Size = DefaultDataSize(ColumnType);
			// The flag becomes -1 for true and 0 for false before the cast to LongBool. For
			// example, Hidden = true stores LongBool(-1) and Hidden = false stores LongBool(0).
			Result.Hidden = (LongBool)(-((Hidden != false ? 1 : 0)));
			return Result;
		}
		
		/// <summary>
		/// Maps a column type code to its default size. Only the codes listed get a nonzero size;
		/// any other code, including negative or unlisted values, returns 0.
		/// </summary>
		static public int DefaultDataSize ([System.Runtime.InteropServices.In] int ColumnType) {
			int Result;
			switch (ColumnType) {
				// Both codes share a size of 1.
				case 4:
				case 28:
				{
					Result = 1;
				}
				break;
				case 5:
				{
					Result = 2;
				}
				break;
				case 6:
				{
					Result = 4;
				}
				break;
				case 18:
				{
					Result = 8;
				}
				break;
				// 256 matches the value of DefaultWideDataSize, but the literal is used here, so
				// editing the constant alone does not change this result.
				case 26:
				{
					Result = 256;
				}
				break;
				// 128 matches the value of DefaultAnsiDataSize, but the literal is used here, so
				// editing the constant alone does not change this result.
				case 1:
				{
					Result = 128;
				}
				break;
				// Unlisted type codes fall through to 0 instead of raising an error. The caller
				// receives a descriptor with size 0.
				default:
				{
					Result = 0;
				}
				break;
			}
			return Result;
		}
		
		/// <summary>
		/// Delegates to TObjectHelper.Free with this instance.
		/// </summary>
		public void Free () {
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Delegates to TObjectHelper.ClassType with this instance.
		/// </summary>
		public TClass ClassType () {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level helper. Self is cast to TClass before delegating to TObjectHelper.
		/// </summary>
		[TMethodAttribute(4u)]
		static public string ClassName (MetaClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName((TClass)Self);
		}
		
		/// <summary>
		/// Compares the class name through TObjectHelper after casting Self to TClass.
		/// </summary>
		[TMethodAttribute(4u)]
		static public bool ClassNameIs (MetaClass Self, [System.Runtime.InteropServices.In] string  Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((TClass)Self, Name);
		}
		
		/// <summary>
		/// Returns the parent class reported by TObjectHelper for Self.
		/// </summary>
		[TMethodAttribute(4u)]
		static public TClass ClassParent (MetaClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent((TClass)Self);
		}
		
		/// <summary>
		/// Returns the reflection Type that TObjectHelper reports for Self.
		/// </summary>
		[TMethodAttribute(4u)]
		static public Type ClassInfo (MetaClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo((TClass)Self);
		}
		
		/// <summary>
		/// Tests ancestry through TObjectHelper with Self cast to TClass.
		/// </summary>
		[TMethodAttribute(4u)]
		static public bool InheritsFrom (MetaClass Self, TClass AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}
		
		/// <summary>
		/// Looks up a method by name through TObjectHelper and returns it as a MemberInfo.
		/// </summary>
		[TMethodAttribute(4u)]
		static public MemberInfo MethodAddress (MetaClass Self, [System.Runtime.InteropServices.In] string  AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress((TClass)Self, AName);
		}
		
		/// <summary>
		/// Maps a MemberInfo back to its name through TObjectHelper.
		/// </summary>
		[TMethodAttribute(4u)]
		static public string MethodName (MetaClass Self, MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName((TClass)Self, ACode);
		}
		
		/// <summary>
		/// Looks up a field by name through TObjectHelper for this instance.
		/// </summary>
		public object FieldAddress ([System.Runtime.InteropServices.In] string  AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Passes the message by reference, so TObjectHelper.Dispatch can replace the caller's
		/// object.
		/// </summary>
		public void Dispatch (ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the class constructor of the DBXMetaDataReader unit before this type is first used.
		/// Any unit-level initialization it performs is then in place before a factory method runs.
		/// </summary>
		static TDBXMetaDataCollectionColumns () {
			// RunClassConstructor runs the type initializer at most once per application domain,
			// so repeated first-use triggers do not rerun it.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		}
	}
}
