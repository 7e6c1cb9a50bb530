/*
 * Builds the column layouts for a fixed set of database metadata collections, each as an array of
 * TDBXValueType. The collections are data types, catalogs, schemas, tables, views, synonyms,
 * columns, constraints, indexes, foreign keys, procedures, packages, users, roles and reserved
 * words. Every Create...Columns factory allocates an array of exact length and fills each slot
 * through CreateValueType, passing an internal name, a caption read from DBXCommonResStrs with
 * GetResourceString, and a TDBXDataTypes code. CreateValueType asks DefaultDataSize for the
 * column's Size, and its four-argument overload sets Hidden. The factories share no mutable state,
 * and each call returns a new array of new objects. The remaining members forward to
 * TObjectHelper, and the static constructor forces the DBXMetaDataReader unit's class constructor
 * to run first.
 */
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
		/// Holds the same 128 that DefaultDataSize returns for type code 1. The switch there writes
		/// the literal rather than using this constant, so changing this value alone does not
		/// change any column size produced in this class.
		/// </summary>
		internal const byte DefaultAnsiDataSize = (byte)(128);
		/// <summary>
		/// Holds the same 256 that DefaultDataSize returns for type code 26, again written there as
		/// a literal. UInt16 is used because 256 is outside the byte range of 0 to 255.
		/// </summary>
		internal const UInt16 DefaultWideDataSize = (UInt16)(256);
		/// <summary>
		/// Builds the 26-column layout for the data-types collection. The array index is the
		/// column's position in the layout, so slots 0 to 25 must stay contiguous. An unassigned
		/// slot would be returned as null, and an assignment past index 25 would throw
		/// IndexOutOfRangeException.
		/// </summary>
		static public TDBXValueType[] CreateDataTypesColumns () {
			TDBXValueType[] Result = new TDBXValueType[26];
			// TypeName, like every entry here except the last, uses the three-argument
			// CreateValueType, so it comes back visible by default with Nullable set to true.
			Result[0] = CreateValueType ("TypeName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("DbxDataType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType"), TDBXDataTypes.Int32Type);
			// ColumnSize is the only Int64Type column in any layout built by this class. Its Size
			// still comes from DefaultDataSize, like every other entry.
			Result[2] = CreateValueType ("ColumnSize", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnSize"), TDBXDataTypes.Int64Type);
			Result[3] = CreateValueType ("CreateFormat", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCreateFormat"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("CreateParameters", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCreateParameters"), TDBXDataTypes.WideStringType);
			Result[5] = CreateValueType ("DataType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDataType"), TDBXDataTypes.WideStringType);
			Result[6] = CreateValueType ("IsAutoIncrementable", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAutoIncrementable"), TDBXDataTypes.BooleanType);
			Result[7] = CreateValueType ("IsBestMatch", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsBestMatch"), TDBXDataTypes.BooleanType);
			Result[8] = CreateValueType ("IsCaseSensitive", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsCaseSensitive"), TDBXDataTypes.BooleanType);
			Result[9] = CreateValueType ("IsFixedLength", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength"), TDBXDataTypes.BooleanType);
			Result[10] = CreateValueType ("IsFixedPrecisionScale", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedPrecisionScale"), TDBXDataTypes.BooleanType);
			Result[11] = CreateValueType ("IsLong", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong"), TDBXDataTypes.BooleanType);
			Result[12] = CreateValueType ("IsNullable", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable"), TDBXDataTypes.BooleanType);
			Result[13] = CreateValueType ("IsSearchable", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsSearchable"), TDBXDataTypes.BooleanType);
			Result[14] = CreateValueType ("IsSearchableWithLike", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsSearchableWithLike"), TDBXDataTypes.BooleanType);
			Result[15] = CreateValueType ("IsUnsigned", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned"), TDBXDataTypes.BooleanType);
			// MaximumScale and MinimumScale are the only Int16Type columns this class produces.
			// The table-columns and parameter layouts use Int32Type for their Precision and Scale.
			Result[16] = CreateValueType ("MaximumScale", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaximumScale"), TDBXDataTypes.Int16Type);
			Result[17] = CreateValueType ("MinimumScale", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMinimumScale"), TDBXDataTypes.Int16Type);
			Result[18] = CreateValueType ("IsConcurrencyType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsConcurrencyType"), TDBXDataTypes.BooleanType);
			// MaximumVersion and MinimumVersion are WideStringType, so they carry version text
			// rather than numbers.
			Result[19] = CreateValueType ("MaximumVersion", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaximumVersion"), TDBXDataTypes.WideStringType);
			Result[20] = CreateValueType ("MinimumVersion", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMinimumVersion"), TDBXDataTypes.WideStringType);
			Result[21] = CreateValueType ("IsLiteralSupported", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLiteralSupported"), TDBXDataTypes.BooleanType);
			Result[22] = CreateValueType ("LiteralPrefix", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SLiteralPrefix"), TDBXDataTypes.WideStringType);
			Result[23] = CreateValueType ("LiteralSuffix", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SLiteralSuffix"), TDBXDataTypes.WideStringType);
			Result[24] = CreateValueType ("IsUnicode", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode"), TDBXDataTypes.BooleanType);
			// ProviderDbType is the one hidden column in this layout. It is built through the
			// four-argument overload with true, so unlike slots 0 to 24 it does not get Nullable
			// set to true here.
			Result[25] = CreateValueType ("ProviderDbType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProviderDbType"), TDBXDataTypes.Int32Type, true);
			// A new array is returned on each call, so a caller can change the returned objects
			// without affecting later calls or other callers.
			return Result;
		}
		
		/// <summary>
		/// Single-column layout holding CatalogName as a visible, nullable WideStringType column.
		/// </summary>
		static public TDBXValueType[] CreateCatalogsColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			// The caption is fetched from DBXCommonResStrs through GetResourceString every time
			// this factory runs, so nothing is cached between calls.
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Two-column layout of CatalogName then SchemaName. Each layout from CreateTablesColumns
		/// through CreatePackageSourcesColumns begins with this same pair in slots 0 and 1.
		/// </summary>
		static public TDBXValueType[] CreateSchemasColumns () {
			TDBXValueType[] Result = new TDBXValueType[2];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Four visible WideStringType columns: catalog, schema, TableName and TableType. All four
		/// are built with the three-argument overload, so each is nullable.
		/// </summary>
		static public TDBXValueType[] CreateTablesColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("TableType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableType"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Same shape as the tables layout, with ViewName and Definition in slots 2 and 3 instead
		/// of TableName and TableType.
		/// </summary>
		static public TDBXValueType[] CreateViewsColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("ViewName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SViewName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("Definition", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefinition"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Six visible WideStringType columns: the synonym's catalog, schema and SynonymName,
		/// followed by TableCatalogName, TableSchemaName and TableName.
		/// </summary>
		static public TDBXValueType[] CreateSynonymsColumns () {
			TDBXValueType[] Result = new TDBXValueType[6];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("SynonymName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSynonymName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("TableCatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableCatalogName"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("TableSchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableSchemaName"), TDBXDataTypes.WideStringType);
			Result[5] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Builds the 17-column layout for table columns. Slots 0 to 10 are visible and nullable.
		/// Slots 11 to 16 go through the four-argument overload with true, so MaxInline,
		/// DbxDataType, IsFixedLength, IsUnicode, IsLong and IsUnsigned are hidden and are not
		/// given Nullable true.
		/// </summary>
		static public TDBXValueType[] CreateColumnsColumns () {
			TDBXValueType[] Result = new TDBXValueType[17];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ColumnName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("TypeName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName"), TDBXDataTypes.WideStringType);
			// Precision, Scale and Ordinal are Int32Type here, so DefaultDataSize gives all three
			// the same Size.
			Result[5] = CreateValueType ("Precision", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision"), TDBXDataTypes.Int32Type);
			Result[6] = CreateValueType ("Scale", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale"), TDBXDataTypes.Int32Type);
			Result[7] = CreateValueType ("Ordinal", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal"), TDBXDataTypes.Int32Type);
			// DefaultValue is stored as WideStringType whatever the column's own type is.
			Result[8] = CreateValueType ("DefaultValue", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefaultValue"), TDBXDataTypes.WideStringType);
			Result[9] = CreateValueType ("IsNullable", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable"), TDBXDataTypes.BooleanType);
			Result[10] = CreateValueType ("IsAutoIncrement", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAutoIncrement"), TDBXDataTypes.BooleanType);
			// From this slot through 16 every entry is hidden, so the visible columns occupy
			// positions 0 to 10 and the hidden ones all follow them.
			Result[11] = CreateValueType ("MaxInline", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaxInline"), TDBXDataTypes.Int32Type, true);
			Result[12] = CreateValueType ("DbxDataType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType"), TDBXDataTypes.Int32Type, true);
			Result[13] = CreateValueType ("IsFixedLength", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength"), TDBXDataTypes.BooleanType, true);
			Result[14] = CreateValueType ("IsUnicode", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode"), TDBXDataTypes.BooleanType, true);
			Result[15] = CreateValueType ("IsLong", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong"), TDBXDataTypes.BooleanType, true);
			Result[16] = CreateValueType ("IsUnsigned", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned"), TDBXDataTypes.BooleanType, true);
			return Result;
		}
		
		/// <summary>
		/// Five visible WideStringType columns: catalog, schema, TableName, ConstraintName and
		/// ColumnName.
		/// </summary>
		static public TDBXValueType[] CreateColumnConstraintsColumns () {
			TDBXValueType[] Result = new TDBXValueType[5];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ConstraintName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SConstraintName"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("ColumnName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Eight-column index layout in which the hidden columns are not grouped at the end.
		/// ConstraintName in slot 4 and IsAscending in slot 7 are hidden, while IsPrimary and
		/// IsUnique between them stay visible and nullable.
		/// </summary>
		static public TDBXValueType[] CreateIndexesColumns () {
			TDBXValueType[] Result = new TDBXValueType[8];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("IndexName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIndexName"), TDBXDataTypes.WideStringType);
			// Hidden through the four-argument overload, so unlike slots 0 to 3 this column does
			// not have Nullable set to true here.
			Result[4] = CreateValueType ("ConstraintName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SConstraintName"), TDBXDataTypes.WideStringType, true);
			Result[5] = CreateValueType ("IsPrimary", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsPrimary"), TDBXDataTypes.BooleanType);
			Result[6] = CreateValueType ("IsUnique", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnique"), TDBXDataTypes.BooleanType);
			// IsAscending is hidden in this layout but visible in CreateIndexColumnsColumns, where
			// the same name is built with the three-argument overload.
			Result[7] = CreateValueType ("IsAscending", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAscending"), TDBXDataTypes.BooleanType, true);
			return Result;
		}
		
		/// <summary>
		/// Seven visible, nullable columns: catalog, schema, table, IndexName, ColumnName, an
		/// Int32Type Ordinal and a BooleanType IsAscending.
		/// </summary>
		static public TDBXValueType[] CreateIndexColumnsColumns () {
			TDBXValueType[] Result = new TDBXValueType[7];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("IndexName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIndexName"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("ColumnName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName"), TDBXDataTypes.WideStringType);
			Result[5] = CreateValueType ("Ordinal", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal"), TDBXDataTypes.Int32Type);
			Result[6] = CreateValueType ("IsAscending", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAscending"), TDBXDataTypes.BooleanType);
			return Result;
		}
		
		/// <summary>
		/// Four visible WideStringType columns that name a foreign key by catalog, schema,
		/// TableName and ForeignKeyName.
		/// </summary>
		static public TDBXValueType[] CreateForeignKeysColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ForeignKeyName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SForeignKeyName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Eleven visible columns. Slots 0 to 4 hold catalog, schema, table, ForeignKeyName and
		/// ColumnName, slots 5 to 9 hold the Primary-prefixed names, and slot 10 holds Ordinal.
		/// </summary>
		static public TDBXValueType[] CreateForeignKeyColumnsColumns () {
			TDBXValueType[] Result = new TDBXValueType[11];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("TableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STableName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ForeignKeyName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SForeignKeyName"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("ColumnName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnName"), TDBXDataTypes.WideStringType);
			Result[5] = CreateValueType ("PrimaryCatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryCatalogName"), TDBXDataTypes.WideStringType);
			Result[6] = CreateValueType ("PrimarySchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimarySchemaName"), TDBXDataTypes.WideStringType);
			Result[7] = CreateValueType ("PrimaryTableName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryTableName"), TDBXDataTypes.WideStringType);
			Result[8] = CreateValueType ("PrimaryKeyName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryKeyName"), TDBXDataTypes.WideStringType);
			Result[9] = CreateValueType ("PrimaryColumnName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrimaryColumnName"), TDBXDataTypes.WideStringType);
			// Ordinal is the only numeric column in this layout; the other ten are WideStringType.
			Result[10] = CreateValueType ("Ordinal", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal"), TDBXDataTypes.Int32Type);
			return Result;
		}
		
		/// <summary>
		/// Four visible WideStringType columns for procedures. ProcedureType is stored as a string,
		/// not as a numeric code.
		/// </summary>
		static public TDBXValueType[] CreateProceduresColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("ProcedureName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ProcedureType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Extends the procedures layout with Definition and ExternalDefinition in slots 4 and 5,
		/// keeping slots 0 to 3 identical to CreateProceduresColumns.
		/// </summary>
		static public TDBXValueType[] CreateProcedureSourcesColumns () {
			TDBXValueType[] Result = new TDBXValueType[6];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("ProcedureName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ProcedureType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("Definition", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefinition"), TDBXDataTypes.WideStringType);
			// ExternalDefinition is visible and nullable, the same as Definition.
			Result[5] = CreateValueType ("ExternalDefinition", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SExternalDefinition"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Builds the 15-column layout for procedure parameters. Slots 0 to 9 are visible and
		/// nullable. Slots 10 to 14 are the table-columns hidden group without MaxInline:
		/// DbxDataType, IsFixedLength, IsUnicode, IsLong and IsUnsigned.
		/// </summary>
		static public TDBXValueType[] CreateProcedureParametersColumns () {
			TDBXValueType[] Result = new TDBXValueType[15];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("ProcedureName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ParameterName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterName"), TDBXDataTypes.WideStringType);
			// ParameterMode is a WideStringType column, so the mode is carried as text.
			Result[4] = CreateValueType ("ParameterMode", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterMode"), TDBXDataTypes.WideStringType);
			Result[5] = CreateValueType ("TypeName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName"), TDBXDataTypes.WideStringType);
			Result[6] = CreateValueType ("Precision", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision"), TDBXDataTypes.Int32Type);
			Result[7] = CreateValueType ("Scale", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale"), TDBXDataTypes.Int32Type);
			Result[8] = CreateValueType ("Ordinal", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal"), TDBXDataTypes.Int32Type);
			Result[9] = CreateValueType ("IsNullable", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable"), TDBXDataTypes.BooleanType);
			Result[10] = CreateValueType ("DbxDataType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType"), TDBXDataTypes.Int32Type, true);
			Result[11] = CreateValueType ("IsFixedLength", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength"), TDBXDataTypes.BooleanType, true);
			Result[12] = CreateValueType ("IsUnicode", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode"), TDBXDataTypes.BooleanType, true);
			Result[13] = CreateValueType ("IsLong", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong"), TDBXDataTypes.BooleanType, true);
			Result[14] = CreateValueType ("IsUnsigned", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned"), TDBXDataTypes.BooleanType, true);
			return Result;
		}
		
		/// <summary>
		/// Three visible WideStringType columns naming a package by catalog, schema and
		/// PackageName.
		/// </summary>
		static public TDBXValueType[] CreatePackagesColumns () {
			TDBXValueType[] Result = new TDBXValueType[3];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("PackageName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Five visible columns: the package's catalog, schema and PackageName, then ProcedureName
		/// and ProcedureType.
		/// </summary>
		static public TDBXValueType[] CreatePackageProceduresColumns () {
			TDBXValueType[] Result = new TDBXValueType[5];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("PackageName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ProcedureName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("ProcedureType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureType"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Matches the procedure-parameters layout with PackageName inserted at slot 2, which
		/// shifts every later slot by one. As a result the hidden group runs from 11 to 15 instead
		/// of 10 to 14.
		/// </summary>
		static public TDBXValueType[] CreatePackageProcedureParametersColumns () {
			TDBXValueType[] Result = new TDBXValueType[16];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("PackageName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("ProcedureName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProcedureName"), TDBXDataTypes.WideStringType);
			Result[4] = CreateValueType ("ParameterName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterName"), TDBXDataTypes.WideStringType);
			Result[5] = CreateValueType ("ParameterMode", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SParameterMode"), TDBXDataTypes.WideStringType);
			Result[6] = CreateValueType ("TypeName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName"), TDBXDataTypes.WideStringType);
			Result[7] = CreateValueType ("Precision", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPrecision"), TDBXDataTypes.Int32Type);
			Result[8] = CreateValueType ("Scale", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SScale"), TDBXDataTypes.Int32Type);
			Result[9] = CreateValueType ("Ordinal", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SOrdinal"), TDBXDataTypes.Int32Type);
			Result[10] = CreateValueType ("IsNullable", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable"), TDBXDataTypes.BooleanType);
			// The hidden group starts here, one slot later than in
			// CreateProcedureParametersColumns because of the added PackageName.
			Result[11] = CreateValueType ("DbxDataType", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType"), TDBXDataTypes.Int32Type, true);
			Result[12] = CreateValueType ("IsFixedLength", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength"), TDBXDataTypes.BooleanType, true);
			Result[13] = CreateValueType ("IsUnicode", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode"), TDBXDataTypes.BooleanType, true);
			Result[14] = CreateValueType ("IsLong", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong"), TDBXDataTypes.BooleanType, true);
			Result[15] = CreateValueType ("IsUnsigned", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned"), TDBXDataTypes.BooleanType, true);
			return Result;
		}
		
		/// <summary>
		/// Four visible WideStringType columns pairing a package's catalog, schema and PackageName
		/// with its Definition.
		/// </summary>
		static public TDBXValueType[] CreatePackageSourcesColumns () {
			TDBXValueType[] Result = new TDBXValueType[4];
			Result[0] = CreateValueType ("CatalogName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCatalogName"), TDBXDataTypes.WideStringType);
			Result[1] = CreateValueType ("SchemaName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SSchemaName"), TDBXDataTypes.WideStringType);
			Result[2] = CreateValueType ("PackageName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SPackageName"), TDBXDataTypes.WideStringType);
			Result[3] = CreateValueType ("Definition", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDefinition"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Single visible UserName column. Like the roles and reserved-words layouts, it has no
		/// catalog or schema columns.
		/// </summary>
		static public TDBXValueType[] CreateUsersColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			Result[0] = CreateValueType ("UserName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SUserName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Single visible, nullable RoleName column of WideStringType.
		/// </summary>
		static public TDBXValueType[] CreateRolesColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			Result[0] = CreateValueType ("RoleName", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SRoleName"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Single visible, nullable ReservedWord column of WideStringType.
		/// </summary>
		static public TDBXValueType[] CreateReservedWordsColumns () {
			TDBXValueType[] Result = new TDBXValueType[1];
			Result[0] = CreateValueType ("ReservedWord", Elrevia.Delphi.Units.System.GetResourceString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SReservedWord"), TDBXDataTypes.WideStringType);
			return Result;
		}
		
		/// <summary>
		/// Creates one column description with Name, DisplayName, DataType, Size and Nullable
		/// assigned. Hidden is not assigned here, so the column keeps whatever Hidden value a new
		/// TDBXValueType starts with.
		/// </summary>
		static public TDBXValueType CreateValueType ([System.Runtime.InteropServices.In] string ColumnName, [System.Runtime.InteropServices.In] string ColumnCaption, [System.Runtime.InteropServices.In] int ColumnType) {
			TDBXValueType Result = new TDBXValueType();
			Result.Name = ColumnName;
			Result.DisplayName = ColumnCaption;
			Result.DataType = ColumnType;
			// The caller cannot pass a size. For example, a ColumnType of 6 gives Size 4, and a
			// code missing from DefaultDataSize gives 0.
			Result.Size = DefaultDataSize(ColumnType);
			// This overload is the only place in the class that assigns Nullable, so only columns
			// built through it are marked nullable here.
			Result.Nullable = true;
			return Result;
		}
		
		/// <summary>
		/// Same as the three-argument overload except that it sets Hidden from the flag and does
		/// not assign Nullable. Every hidden column in this class's layouts is built through it,
		/// and each call in this class passes true.
		/// </summary>
		static public TDBXValueType CreateValueType ([System.Runtime.InteropServices.In] string ColumnName, [System.Runtime.InteropServices.In] string ColumnCaption, [System.Runtime.InteropServices.In] int ColumnType, [System.Runtime.InteropServices.In] bool Hidden) {
			TDBXValueType Result = new TDBXValueType();
			Result.Name = ColumnName;
			Result.DisplayName = ColumnCaption;
			Result.DataType = ColumnType;
			// Size follows the same DefaultDataSize mapping as the other overload, so hiding a
			// column never changes its size.
			Result.Size = DefaultDataSize(ColumnType);
			// Converts the bool to a LongBool by negating 1 or 0. True becomes -1, which has every
			// bit set in two's complement, and false becomes 0.
			Result.Hidden = (LongBool)(-((Hidden != false ? 1 : 0)));
			return Result;
		}
		
		/// <summary>
		/// Maps a TDBXDataTypes code to the default Size used by both CreateValueType overloads.
		/// Only the seven codes listed get a non-zero size.
		/// </summary>
		static public int DefaultDataSize ([System.Runtime.InteropServices.In] int ColumnType) {
			int Result;
			switch (ColumnType) {
				// Codes 4 and 28 fall through to the same block and both give 1.
				case 4:
				case 28:
				{
					Result = 1;
				}
				break;
				// Codes 5, 6 and 18 give 2, 4 and 8, each in its own case.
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
				// Code 26 gives 256, equal to DefaultWideDataSize, and code 1 below gives 128,
				// equal to DefaultAnsiDataSize. Both are written as literals rather than through
				// those constants.
				case 26:
				{
					Result = 256;
				}
				break;
				case 1:
				{
					Result = 128;
				}
				break;
				// Every other code, including negative values, gives 0, so a column whose type is
				// not listed here gets Size 0 rather than raising an error.
				default:
				{
					Result = 0;
				}
				break;
			}
			return Result;
		}
		
		/// <summary>
		/// Forwards to TObjectHelper.Free with this instance and does nothing else.
		/// </summary>
		public void Free () {
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Returns this instance's class reference by delegating to TObjectHelper.ClassType.
		/// </summary>
		public TClass ClassType () {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The class-level helpers from here on take the metaclass as an explicit Self argument.
		/// Each casts it to TClass before delegating to TObjectHelper, so it works on whatever
		/// class reference it is given rather than on this type alone.
		/// </summary>
		[TMethodAttribute(4u)]
		static public string ClassName (MetaClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName((TClass)Self);
		}
		
		/// <summary>
		/// Delegates the name comparison to TObjectHelper.ClassNameIs, passing the cast class
		/// reference and Name unchanged.
		/// </summary>
		[TMethodAttribute(4u)]
		static public bool ClassNameIs (MetaClass Self, [System.Runtime.InteropServices.In] string  Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((TClass)Self, Name);
		}
		
		/// <summary>
		/// Returns the parent class reference that TObjectHelper.ClassParent reports for the cast
		/// Self.
		/// </summary>
		[TMethodAttribute(4u)]
		static public TClass ClassParent (MetaClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent((TClass)Self);
		}
		
		/// <summary>
		/// Returns a System.Type obtained from TObjectHelper.ClassInfo for the given class
		/// reference.
		/// </summary>
		[TMethodAttribute(4u)]
		static public Type ClassInfo (MetaClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo((TClass)Self);
		}
		
		/// <summary>
		/// Tests the class relationship through TObjectHelper.InheritsFrom. Self is cast first, and
		/// AClass is passed as given.
		/// </summary>
		[TMethodAttribute(4u)]
		static public bool InheritsFrom (MetaClass Self, TClass AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}
		
		/// <summary>
		/// Looks up a member by name through TObjectHelper.MethodAddress and returns it as a
		/// MemberInfo rather than a raw address.
		/// </summary>
		[TMethodAttribute(4u)]
		static public MemberInfo MethodAddress (MetaClass Self, [System.Runtime.InteropServices.In] string  AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress((TClass)Self, AName);
		}
		
		/// <summary>
		/// Takes a MemberInfo and returns the name that TObjectHelper.MethodName gives for it on
		/// the cast class reference.
		/// </summary>
		[TMethodAttribute(4u)]
		static public string MethodName (MetaClass Self, MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName((TClass)Self, ACode);
		}
		
		/// <summary>
		/// Looks up a field by name on this instance through TObjectHelper.FieldAddress, returning
		/// the result typed as object.
		/// </summary>
		public object FieldAddress ([System.Runtime.InteropServices.In] string  AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Passes Message by reference to TObjectHelper.Dispatch, so the helper can replace the
		/// caller's object.
		/// </summary>
		public void Dispatch (ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs before the first use of this class's static methods or before an instance is
		/// created. Reading the two constants does not trigger it, because constants are compiled
		/// into the code that reads them.
		/// </summary>
		static TDBXMetaDataCollectionColumns () {
			// RunClassConstructor runs the DBXMetaDataReader unit type's static constructor at
			// most once, so calling it here has no effect if that type is already initialised.
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		}
	}
}
