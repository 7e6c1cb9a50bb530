/*
 * Builds a typed DataTable named DataTypes with 26 fixed columns that describe data types, plus
 * typed helpers to create, add, remove, count and index its rows. The constructor runs InitClass,
 * which creates each column, gives it a caption from SDBXMetaDataReader and stores it in a
 * matching field; the public Column properties just return those fields. Rows created by the table
 * come from the base NewRow, which calls back into NewRowFromBuilder, so they are TDataTypesRow
 * instances. Clone goes through CreateInstance and then InitVariables, which re-reads every field
 * by column name, so the names used in InitClass and InitVariables must stay identical.
 */
#pragma warning disable 1591

namespace ZaldeTix
{
    using System;
    using System.Data;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    
    /// <summary>
    ///Represents a table of typed rows. Used for meta data.
    ///</summary>
    [TUnitName("ZaldeTix.ADOTypedTableStorage")]
    public class TDataTypesTable : System.Data.DataTable{
        
        /// <summary>
        /// One field per column, assigned in InitClass at construction and again by name in
        /// InitVariables after Clone; the Column properties return these fields, so a new column
        /// needs an entry in both methods to keep its field in step with Columns.
        /// </summary>
        internal System.Data.DataColumn FColumnTypeName;
        internal System.Data.DataColumn FColumnDbxDataType;
        internal System.Data.DataColumn FColumnColumnSize;
        internal System.Data.DataColumn FColumnCreateFormat;
        internal System.Data.DataColumn FColumnCreateParameters;
        internal System.Data.DataColumn FColumnDataType;
        internal System.Data.DataColumn FColumnIsAutoIncrementable;
        internal System.Data.DataColumn FColumnIsBestMatch;
        internal System.Data.DataColumn FColumnIsCaseSensitive;
        internal System.Data.DataColumn FColumnIsFixedLength;
        internal System.Data.DataColumn FColumnIsFixedPrecisionScale;
        internal System.Data.DataColumn FColumnIsLong;
        internal System.Data.DataColumn FColumnIsNullable;
        internal System.Data.DataColumn FColumnIsSearchable;
        internal System.Data.DataColumn FColumnIsSearchableWithLike;
        internal System.Data.DataColumn FColumnIsUnsigned;
        internal System.Data.DataColumn FColumnMaximumScale;
        internal System.Data.DataColumn FColumnMinimumScale;
        internal System.Data.DataColumn FColumnIsConcurrencyType;
        internal System.Data.DataColumn FColumnMaximumVersion;
        internal System.Data.DataColumn FColumnMinimumVersion;
        internal System.Data.DataColumn FColumnIsLiteralSupported;
        internal System.Data.DataColumn FColumnLiteralPrefix;
        internal System.Data.DataColumn FColumnLiteralSuffix;
        internal System.Data.DataColumn FColumnIsUnicode;
        internal System.Data.DataColumn FColumnProviderDbType;
        /// <summary>
        /// The table name is set before the schema is built, and the columns are added between
        /// BeginInit and EndInit so they count as one initialization step; the new table has the
        /// full schema and no rows.
        /// </summary>
        public TDataTypesTable() : 
                base() {
            this.TableName = "DataTypes";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// Forces the type initializer of ZaldeTix.Units.ADOTypedTableStorage to run before this
        /// class is first used, so that class's static setup has finished before any
        /// TDataTypesTable is constructed.
        /// </summary>
        static TDataTypesTable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
        }
        
        /// <summary>
        /// Copies the schema but not the rows. The copied columns are not the objects that
        /// InitClass created, so the fields are re-pointed at the clone's own columns. Without
        /// InitVariables, the clone's Column properties would return columns that do not belong to
        /// it.
        /// </summary>
        public override System.Data.DataTable Clone() {
            // The cast holds because the base Clone creates the new table through the
            // CreateInstance override, which returns a TDataTypesTable.
            TDataTypesTable cln = ((TDataTypesTable)(base.Clone()));
            cln.InitVariables();
            return cln;
        }
        
        /// <summary>
        /// The base NewRow builds the row through NewRowFromBuilder, so the cast always succeeds.
        /// The row has this table's schema but stays detached until it is passed to
        /// AddDataTypesRow.
        /// </summary>
        public TDataTypesRow NewDataTypesRow() {
            return ((TDataTypesRow)(this.NewRow()));
        }
        
        /// <summary>
        /// Removes the row from the Rows collection, so Count drops by one and later indexes shift
        /// down.
        /// </summary>
        public void RemoveDataTypesRow(TDataTypesRow Row) {
            this.Rows.Remove(Row);
        }
        
        /// <summary>
        /// Returns the rows enumerator so a foreach can run directly over the table. The items are
        /// typed as object, so a loop variable declared as TDataTypesRow is cast by the foreach
        /// itself.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        /// <summary>
        /// Attaches a row from NewDataTypesRow; the row is then counted by Count and reachable
        /// through the indexer.
        /// </summary>
        public void AddDataTypesRow(TDataTypesRow Row) {
            this.Rows.Add(Row);
        }
        
        /// <summary>
        /// The parameters follow the column order set in InitClass, from TypeName through
        /// ProviderDbType. For example, passing "INTEGER", 0, 4 and so on fills TypeName,
        /// DbxDataType and ColumnSize of one new row. Every column gets a value, so no column of a
        /// row added this way is left unset.
        /// </summary>
        public void AddDataTypesRow(string TypeName, int DbxDataType, long ColumnSize, string CreateFormat, string CreateParameters, string DataType, bool IsAutoIncrementable, bool IsBestMatch, bool IsCaseSensitive, bool IsFixedLength, bool IsFixedPrecisionScale, bool IsLong, bool IsNullable, bool IsSearchable, bool IsSearchableWithLike, bool IsUnsigned, short MaximumScale, short MinimumScale, bool IsConcurrencyType, string MaximumVersion, string MinimumVersion, bool IsLiteralSupported, string LiteralPrefix, string LiteralSuffix, bool IsUnicode, int ProviderDbType) {
            TDataTypesRow rowTDataTypesRow = this.NewDataTypesRow();
            rowTDataTypesRow.TypeName = TypeName;
            rowTDataTypesRow.DbxDataType = DbxDataType;
            rowTDataTypesRow.ColumnSize = ColumnSize;
            rowTDataTypesRow.CreateFormat = CreateFormat;
            rowTDataTypesRow.CreateParameters = CreateParameters;
            rowTDataTypesRow.DataType = DataType;
            rowTDataTypesRow.IsAutoIncrementable = IsAutoIncrementable;
            rowTDataTypesRow.IsBestMatch = IsBestMatch;
            rowTDataTypesRow.IsCaseSensitive = IsCaseSensitive;
            rowTDataTypesRow.IsFixedLength = IsFixedLength;
            rowTDataTypesRow.IsFixedPrecisionScale = IsFixedPrecisionScale;
            rowTDataTypesRow.IsLong = IsLong;
            rowTDataTypesRow.IsNullable = IsNullable;
            rowTDataTypesRow.IsSearchable = IsSearchable;
            rowTDataTypesRow.IsSearchableWithLike = IsSearchableWithLike;
            rowTDataTypesRow.IsUnsigned = IsUnsigned;
            rowTDataTypesRow.MaximumScale = MaximumScale;
            rowTDataTypesRow.MinimumScale = MinimumScale;
            rowTDataTypesRow.IsConcurrencyType = IsConcurrencyType;
            rowTDataTypesRow.MaximumVersion = MaximumVersion;
            rowTDataTypesRow.MinimumVersion = MinimumVersion;
            rowTDataTypesRow.IsLiteralSupported = IsLiteralSupported;
            rowTDataTypesRow.LiteralPrefix = LiteralPrefix;
            rowTDataTypesRow.LiteralSuffix = LiteralSuffix;
            rowTDataTypesRow.IsUnicode = IsUnicode;
            rowTDataTypesRow.ProviderDbType = ProviderDbType;
            // The row is added only after all 26 properties are set, so it enters the table fully
            // populated. If any setter throws first, the row is never added.
            this.AddDataTypesRow(rowTDataTypesRow);
        }
        
        /// <summary>
        /// Called by the base class when it needs a fresh table, such as in Clone. Returning this
        /// type means the copy runs the constructor and has the same typed members.
        /// </summary>
        protected override System.Data.DataTable CreateInstance() {
            return new TDataTypesTable();
        }
        
        /// <summary>
        /// Called by the base NewRow, so rows created by this table are TDataTypesRow objects bound
        /// to its columns through the builder.
        /// </summary>
        protected override System.Data.DataRow NewRowFromBuilder(DataRowBuilder Builder) {
            return new TDataTypesRow(Builder);
        }
        
        /// <summary>
        /// Reports TDataTypesRow to the base DataTable as the row type, which matches what
        /// NewRowFromBuilder creates.
        /// </summary>
        protected override System.Type GetRowType() {
            return typeof(TDataTypesRow);
        }
        
        /// <summary>
        /// Backs the indexer. An Index outside 0 to Count minus 1 makes the Rows indexer throw. The
        /// cast assumes the stored row is a TDataTypesRow, which holds for rows created by
        /// NewRowFromBuilder.
        /// </summary>
        protected TDataTypesRow GetItem(int Index) {
            return ((TDataTypesRow)(this.Rows[Index]));
        }
        
        /// <summary>
        /// Backs the Count property with the number of rows currently attached to the table.
        /// </summary>
        protected int GetCount() {
            return this.Rows.Count;
        }
        
        /// <summary>
        /// Creates the 26 columns in a fixed order, so their ordinals run from 0 for TypeName to 25
        /// for ProviderDbType. Each column takes its caption from SDBXMetaDataReader and is stored
        /// in its field before it is added. The column names here are the keys that InitVariables
        /// looks up later. The CLR types are string, int, long, short or bool, and the row
        /// properties and AddDataTypesRow parameters use the same types.
        /// </summary>
        internal void InitClass() {
            // The constructor arguments are the name, the CLR type, a null expression so the value
            // is stored rather than computed, and MappingType.Element so the column is written as
            // an XML element when the table is serialized.
            this.FColumnTypeName = new System.Data.DataColumn("TypeName", typeof(string), null, MappingType.Element);
            this.FColumnTypeName.Caption = SDBXMetaDataReader.STypeName;
            this.Columns.Add(this.FColumnTypeName);
            this.FColumnDbxDataType = new System.Data.DataColumn("DbxDataType", typeof(int), null, MappingType.Element);
            this.FColumnDbxDataType.Caption = SDBXMetaDataReader.SDbxDataType;
            this.Columns.Add(this.FColumnDbxDataType);
            // ColumnSize is the only long column. Every other numeric column is int or short.
            this.FColumnColumnSize = new System.Data.DataColumn("ColumnSize", typeof(long), null, MappingType.Element);
            this.FColumnColumnSize.Caption = SDBXMetaDataReader.SColumnSize;
            this.Columns.Add(this.FColumnColumnSize);
            this.FColumnCreateFormat = new System.Data.DataColumn("CreateFormat", typeof(string), null, MappingType.Element);
            this.FColumnCreateFormat.Caption = SDBXMetaDataReader.SCreateFormat;
            this.Columns.Add(this.FColumnCreateFormat);
            this.FColumnCreateParameters = new System.Data.DataColumn("CreateParameters", typeof(string), null, MappingType.Element);
            this.FColumnCreateParameters.Caption = SDBXMetaDataReader.SCreateParameters;
            this.Columns.Add(this.FColumnCreateParameters);
            this.FColumnDataType = new System.Data.DataColumn("DataType", typeof(string), null, MappingType.Element);
            this.FColumnDataType.Caption = SDBXMetaDataReader.SDataType;
            this.Columns.Add(this.FColumnDataType);
            this.FColumnIsAutoIncrementable = new System.Data.DataColumn("IsAutoIncrementable", typeof(bool), null, MappingType.Element);
            this.FColumnIsAutoIncrementable.Caption = SDBXMetaDataReader.SIsAutoIncrementable;
            this.Columns.Add(this.FColumnIsAutoIncrementable);
            this.FColumnIsBestMatch = new System.Data.DataColumn("IsBestMatch", typeof(bool), null, MappingType.Element);
            this.FColumnIsBestMatch.Caption = SDBXMetaDataReader.SIsBestMatch;
            this.Columns.Add(this.FColumnIsBestMatch);
            this.FColumnIsCaseSensitive = new System.Data.DataColumn("IsCaseSensitive", typeof(bool), null, MappingType.Element);
            this.FColumnIsCaseSensitive.Caption = SDBXMetaDataReader.SIsCaseSensitive;
            this.Columns.Add(this.FColumnIsCaseSensitive);
            this.FColumnIsFixedLength = new System.Data.DataColumn("IsFixedLength", typeof(bool), null, MappingType.Element);
            this.FColumnIsFixedLength.Caption = SDBXMetaDataReader.SIsFixedLength;
            this.Columns.Add(this.FColumnIsFixedLength);
            this.FColumnIsFixedPrecisionScale = new System.Data.DataColumn("IsFixedPrecisionScale", typeof(bool), null, MappingType.Element);
            this.FColumnIsFixedPrecisionScale.Caption = SDBXMetaDataReader.SIsFixedPrecisionScale;
            this.Columns.Add(this.FColumnIsFixedPrecisionScale);
            this.FColumnIsLong = new System.Data.DataColumn("IsLong", typeof(bool), null, MappingType.Element);
            this.FColumnIsLong.Caption = SDBXMetaDataReader.SIsLong;
            this.Columns.Add(this.FColumnIsLong);
            this.FColumnIsNullable = new System.Data.DataColumn("IsNullable", typeof(bool), null, MappingType.Element);
            this.FColumnIsNullable.Caption = SDBXMetaDataReader.SIsNullable;
            this.Columns.Add(this.FColumnIsNullable);
            this.FColumnIsSearchable = new System.Data.DataColumn("IsSearchable", typeof(bool), null, MappingType.Element);
            this.FColumnIsSearchable.Caption = SDBXMetaDataReader.SIsSearchable;
            this.Columns.Add(this.FColumnIsSearchable);
            this.FColumnIsSearchableWithLike = new System.Data.DataColumn("IsSearchableWithLike", typeof(bool), null, MappingType.Element);
            this.FColumnIsSearchableWithLike.Caption = SDBXMetaDataReader.SIsSearchableWithLike;
            this.Columns.Add(this.FColumnIsSearchableWithLike);
            this.FColumnIsUnsigned = new System.Data.DataColumn("IsUnsigned", typeof(bool), null, MappingType.Element);
            this.FColumnIsUnsigned.Caption = SDBXMetaDataReader.SIsUnsigned;
            this.Columns.Add(this.FColumnIsUnsigned);
            // MaximumScale and MinimumScale are short columns, so their values must fit in a
            // 16-bit range.
            this.FColumnMaximumScale = new System.Data.DataColumn("MaximumScale", typeof(short), null, MappingType.Element);
            this.FColumnMaximumScale.Caption = SDBXMetaDataReader.SMaximumScale;
            this.Columns.Add(this.FColumnMaximumScale);
            this.FColumnMinimumScale = new System.Data.DataColumn("MinimumScale", typeof(short), null, MappingType.Element);
            this.FColumnMinimumScale.Caption = SDBXMetaDataReader.SMinimumScale;
            this.Columns.Add(this.FColumnMinimumScale);
            this.FColumnIsConcurrencyType = new System.Data.DataColumn("IsConcurrencyType", typeof(bool), null, MappingType.Element);
            this.FColumnIsConcurrencyType.Caption = SDBXMetaDataReader.SIsConcurrencyType;
            this.Columns.Add(this.FColumnIsConcurrencyType);
            this.FColumnMaximumVersion = new System.Data.DataColumn("MaximumVersion", typeof(string), null, MappingType.Element);
            this.FColumnMaximumVersion.Caption = SDBXMetaDataReader.SMaximumVersion;
            this.Columns.Add(this.FColumnMaximumVersion);
            this.FColumnMinimumVersion = new System.Data.DataColumn("MinimumVersion", typeof(string), null, MappingType.Element);
            this.FColumnMinimumVersion.Caption = SDBXMetaDataReader.SMinimumVersion;
            this.Columns.Add(this.FColumnMinimumVersion);
            this.FColumnIsLiteralSupported = new System.Data.DataColumn("IsLiteralSupported", typeof(bool), null, MappingType.Element);
            this.FColumnIsLiteralSupported.Caption = SDBXMetaDataReader.SIsLiteralSupported;
            this.Columns.Add(this.FColumnIsLiteralSupported);
            this.FColumnLiteralPrefix = new System.Data.DataColumn("LiteralPrefix", typeof(string), null, MappingType.Element);
            this.FColumnLiteralPrefix.Caption = SDBXMetaDataReader.SLiteralPrefix;
            this.Columns.Add(this.FColumnLiteralPrefix);
            this.FColumnLiteralSuffix = new System.Data.DataColumn("LiteralSuffix", typeof(string), null, MappingType.Element);
            this.FColumnLiteralSuffix.Caption = SDBXMetaDataReader.SLiteralSuffix;
            this.Columns.Add(this.FColumnLiteralSuffix);
            this.FColumnIsUnicode = new System.Data.DataColumn("IsUnicode", typeof(bool), null, MappingType.Element);
            this.FColumnIsUnicode.Caption = SDBXMetaDataReader.SIsUnicode;
            this.Columns.Add(this.FColumnIsUnicode);
            this.FColumnProviderDbType = new System.Data.DataColumn("ProviderDbType", typeof(int), null, MappingType.Element);
            this.FColumnProviderDbType.Caption = SDBXMetaDataReader.SProviderDbType;
            this.Columns.Add(this.FColumnProviderDbType);
        }
        
        /// <summary>
        /// Re-binds every field by name from the current Columns collection. It is used after
        /// Clone, where the columns are copies rather than the objects InitClass stored. A name
        /// missing from Columns makes that lookup return null, and the matching Column property
        /// then returns null.
        /// </summary>
        internal void InitVariables() {
            this.FColumnTypeName = this.Columns["TypeName"];
            this.FColumnDbxDataType = this.Columns["DbxDataType"];
            this.FColumnColumnSize = this.Columns["ColumnSize"];
            this.FColumnCreateFormat = this.Columns["CreateFormat"];
            this.FColumnCreateParameters = this.Columns["CreateParameters"];
            this.FColumnDataType = this.Columns["DataType"];
            this.FColumnIsAutoIncrementable = this.Columns["IsAutoIncrementable"];
            this.FColumnIsBestMatch = this.Columns["IsBestMatch"];
            this.FColumnIsCaseSensitive = this.Columns["IsCaseSensitive"];
            this.FColumnIsFixedLength = this.Columns["IsFixedLength"];
            this.FColumnIsFixedPrecisionScale = this.Columns["IsFixedPrecisionScale"];
            this.FColumnIsLong = this.Columns["IsLong"];
            this.FColumnIsNullable = this.Columns["IsNullable"];
            this.FColumnIsSearchable = this.Columns["IsSearchable"];
            this.FColumnIsSearchableWithLike = this.Columns["IsSearchableWithLike"];
            this.FColumnIsUnsigned = this.Columns["IsUnsigned"];
            this.FColumnMaximumScale = this.Columns["MaximumScale"];
            this.FColumnMinimumScale = this.Columns["MinimumScale"];
            this.FColumnIsConcurrencyType = this.Columns["IsConcurrencyType"];
            this.FColumnMaximumVersion = this.Columns["MaximumVersion"];
            this.FColumnMinimumVersion = this.Columns["MinimumVersion"];
            this.FColumnIsLiteralSupported = this.Columns["IsLiteralSupported"];
            this.FColumnLiteralPrefix = this.Columns["LiteralPrefix"];
            this.FColumnLiteralSuffix = this.Columns["LiteralSuffix"];
            this.FColumnIsUnicode = this.Columns["IsUnicode"];
            this.FColumnProviderDbType = this.Columns["ProviderDbType"];
        }

        /// <summary>
        /// Browsable(false) hides these properties from design-time property browsers. Each one
        /// returns the column object held in its field, which can be used for column lookups,
        /// expressions or a column's ordinal.
        /// </summary>
        [Browsable(false)]
        public DataColumn TypeNameColumn { get { return this.FColumnTypeName; } }
        
        [Browsable(false)]
        public DataColumn DbxDataTypeColumn { get { return this.FColumnDbxDataType; } }
        
        [Browsable(false)]
        public DataColumn ColumnSizeColumn { get { return this.FColumnColumnSize; } }
        
        [Browsable(false)]
        public DataColumn CreateFormatColumn { get { return this.FColumnCreateFormat; } }
        
        [Browsable(false)]
        public DataColumn CreateParametersColumn { get { return this.FColumnCreateParameters; } }
        
        [Browsable(false)]
        public DataColumn DataTypeColumn { get { return this.FColumnDataType; } }
        
        [Browsable(false)]
        public DataColumn IsAutoIncrementableColumn { get { return this.FColumnIsAutoIncrementable; } }
        
        [Browsable(false)]
        public DataColumn IsBestMatchColumn { get { return this.FColumnIsBestMatch; } }
        
        [Browsable(false)]
        public DataColumn IsCaseSensitiveColumn { get { return this.FColumnIsCaseSensitive; } }
        
        [Browsable(false)]
        public DataColumn IsFixedLengthColumn { get { return this.FColumnIsFixedLength; } }
        
        [Browsable(false)]
        public DataColumn IsFixedPrecisionScaleColumn { get { return this.FColumnIsFixedPrecisionScale; } }
        
        [Browsable(false)]
        public DataColumn IsLongColumn { get { return this.FColumnIsLong; } }
        
        [Browsable(false)]
        public DataColumn IsNullableColumn { get { return this.FColumnIsNullable; } }
        
        [Browsable(false)]
        public DataColumn IsSearchableColumn { get { return this.FColumnIsSearchable; } }
        
        [Browsable(false)]
        public DataColumn IsSearchableWithLikeColumn { get { return this.FColumnIsSearchableWithLike; } }
        
        [Browsable(false)]
        public DataColumn IsUnsignedColumn { get { return this.FColumnIsUnsigned; } }
        
        [Browsable(false)]
        public DataColumn MaximumScaleColumn { get { return this.FColumnMaximumScale; } }
        
        [Browsable(false)]
        public DataColumn MinimumScaleColumn { get { return this.FColumnMinimumScale; } }
        
        [Browsable(false)]
        public DataColumn IsConcurrencyTypeColumn { get { return this.FColumnIsConcurrencyType; } }
        
        [Browsable(false)]
        public DataColumn MaximumVersionColumn { get { return this.FColumnMaximumVersion; } }
        
        [Browsable(false)]
        public DataColumn MinimumVersionColumn { get { return this.FColumnMinimumVersion; } }
        
        [Browsable(false)]
        public DataColumn IsLiteralSupportedColumn { get { return this.FColumnIsLiteralSupported; } }
        
        [Browsable(false)]
        public DataColumn LiteralPrefixColumn { get { return this.FColumnLiteralPrefix; } }
        
        [Browsable(false)]
        public DataColumn LiteralSuffixColumn { get { return this.FColumnLiteralSuffix; } }
        
        [Browsable(false)]
        public DataColumn IsUnicodeColumn { get { return this.FColumnIsUnicode; } }
        
        [Browsable(false)]
        public DataColumn ProviderDbTypeColumn { get { return this.FColumnProviderDbType; } }
        
        /// <summary>
        /// Counts attached rows only. A row from NewDataTypesRow is not counted until it is added.
        /// </summary>
        [Browsable(false)]
        public int Count { get { return this.GetCount(); } }
        
        /// <summary>
        /// A typed view of Rows by position. It delegates to GetItem, so out-of-range indexes throw
        /// in the same way.
        /// </summary>
        [Browsable(false)]
        public TDataTypesRow this[int Index] { get { return this.GetItem(Index); } }
    }
}


#pragma warning restore 1591
