/*
 * Builds an in-memory table named "DataTypes" whose rows each describe one data type through 26
 * fixed columns: a type name, integer type codes, a size, creation format strings, scale limits,
 * version strings, literal prefix and suffix text, and a set of boolean capability flags. The
 * constructor creates the columns once through InitClass, giving each a caption loaded from
 * resource strings, and keeps a reference to each column in a field that the matching public
 * Column property returns. Rows are always created as TDataTypesRow, so the typed add, remove,
 * index and enumerate members can cast safely. Clone rebinds the column fields by name through
 * InitVariables. The static constructor makes sure the ADOTypedTableStorage unit is initialised
 * before the type is first used.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Elrevia.Delphi;
namespace ZaldeTix
{
	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
	public partial class TDataTypesTable : System.Data.DataTable
	{
		/// <summary>
		/// Cached column references, one per column. InitClass sets them when the table is built
		/// and InitVariables rebinds them on a clone. They are internal, so other code in the
		/// assembly can reach a column without looking it up by name.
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
		/// The table name is set first. BeginInit and EndInit bracket the column setup so the whole
		/// schema is added as one initialisation step. If InitClass throws, EndInit is never
		/// reached and the constructor fails.
		/// </summary>
		public TDataTypesTable() : base()
		{
			this.TableName = "DataTypes";
			BeginInit();
			InitClass();
			EndInit();
		}
		/// <summary>
		/// DataTable.Clone copies the schema into an instance made by CreateInstance, so the cast
		/// to TDataTypesTable holds. InitVariables then looks each field up by column name, so the
		/// fields point at the columns the clone actually holds and not at columns of this table.
		/// The clone has the schema only and no rows.
		/// </summary>
		public override System.Data.DataTable Clone()
		{
			TDataTypesTable dataTypesTable = ((TDataTypesTable)(base.Clone()));
			dataTypesTable.InitVariables();
			return dataTypesTable;
		}
		/// <summary>
		/// NewRow builds the row through NewRowFromBuilder, so the cast cannot fail. The row is
		/// detached and is not part of the table until it is passed to AddDataTypesRow.
		/// </summary>
		public TDataTypesRow NewDataTypesRow()
		{
			return ((TDataTypesRow)(this.NewRow()));
		}
		/// <summary>
		/// Rows.Remove takes the row out of the collection at once rather than marking it Deleted,
		/// so no pending delete is left for later change tracking.
		/// </summary>
		public void RemoveDataTypesRow(TDataTypesRow Row)
		{
			this.Rows.Remove(((System.Data.DataRow)(Row)));
		}
		/// <summary>
		/// Declared virtual and not as an override, since DataTable has no GetEnumerator of its
		/// own. It lets foreach run over the table directly. Items come out typed as object and are
		/// the TDataTypesRow instances held in Rows.
		/// </summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}
		/// <summary>
		/// The row must be detached and created by this table, for example through NewDataTypesRow.
		/// DataRowCollection.Add throws if the row already belongs to a table.
		/// </summary>
		public void AddDataTypesRow(TDataTypesRow Row)
		{
			this.Rows.Add(((System.Data.DataRow)(Row)));
		}
		/// <summary>
		/// The parameters follow the column order that InitClass uses. A new row is filled through
		/// the typed setters and added only after every value is set, so if a setter throws, the
		/// table is left unchanged. For example, a call with TypeName "X" and ColumnSize 10 yields
		/// one more row, and Count rises by one.
		/// </summary>
		public void AddDataTypesRow(string TypeName, int DbxDataType, long ColumnSize, string CreateFormat, string CreateParameters, string DataType, bool IsAutoIncrementable, bool IsBestMatch, bool IsCaseSensitive, bool IsFixedLength, bool IsFixedPrecisionScale, bool IsLong, bool IsNullable, bool IsSearchable, bool IsSearchableWithLike, bool IsUnsigned, short MaximumScale, short MinimumScale, bool IsConcurrencyType, string MaximumVersion, string MinimumVersion, bool IsLiteralSupported, string LiteralPrefix, string LiteralSuffix, bool IsUnicode, int ProviderDbType)
		{
			TDataTypesRow row = this.NewDataTypesRow();
			row.TypeName = TypeName;
			row.DbxDataType = DbxDataType;
			row.ColumnSize = ColumnSize;
			row.CreateFormat = CreateFormat;
			row.CreateParameters = CreateParameters;
			row.DataType = DataType;
			row.IsAutoIncrementable = IsAutoIncrementable;
			row.IsBestMatch = IsBestMatch;
			row.IsCaseSensitive = IsCaseSensitive;
			row.IsFixedLength = IsFixedLength;
			row.IsFixedPrecisionScale = IsFixedPrecisionScale;
			row.IsLong = IsLong;
			row.IsNullable = IsNullable;
			row.IsSearchable = IsSearchable;
			row.IsSearchableWithLike = IsSearchableWithLike;
			row.IsUnsigned = IsUnsigned;
			row.MaximumScale = MaximumScale;
			row.MinimumScale = MinimumScale;
			row.IsConcurrencyType = IsConcurrencyType;
			row.MaximumVersion = MaximumVersion;
			row.MinimumVersion = MinimumVersion;
			row.IsLiteralSupported = IsLiteralSupported;
			row.LiteralPrefix = LiteralPrefix;
			row.LiteralSuffix = LiteralSuffix;
			row.IsUnicode = IsUnicode;
			row.ProviderDbType = ProviderDbType;
			this.AddDataTypesRow(row);
		}
		/// <summary>
		/// DataTable calls this when it needs a fresh instance of the same type, as in Clone.
		/// Returning TDataTypesTable keeps clones typed, which the cast in Clone depends on.
		/// </summary>
		protected override System.Data.DataTable CreateInstance()
		{
			return new TDataTypesTable();
		}
		/// <summary>
		/// Every row made by this table, whether through NewRow or when rows are loaded, is created
		/// here as a TDataTypesRow. The casts in NewDataTypesRow and GetItem rely on this.
		/// </summary>
		protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder Builder)
		{
			return new TDataTypesRow(Builder);
		}
		/// <summary>
		/// Reports the row class to DataTable, which uses it when it allocates arrays of rows, so
		/// those arrays are typed as TDataTypesRow.
		/// </summary>
		protected override System.Type GetRowType()
		{
			return typeof(TDataTypesRow);
		}
		/// <summary>
		/// Index runs from 0 to Count - 1, and the Rows indexer throws outside that range. Rows in
		/// the Deleted state are still counted and returned until their changes are accepted.
		/// </summary>
		protected TDataTypesRow GetItem(int Index)
		{
			return ((TDataTypesRow)(this.Rows[Index]));
		}
		protected int GetCount()
		{
			return this.Rows.Count;
		}
		/// <summary>
		/// Adds the 26 columns in the order that AddDataTypesRow's parameters follow. ColumnName is
		/// always the fixed literal that InitVariables looks up. Only the Caption comes from the
		/// resource string keyed by the unit-qualified name. Calling this a second time on the same
		/// table would add a duplicate column name, and DataColumnCollection throws on that.
		/// </summary>
		internal void InitClass()
		{
			FColumnTypeName = new System.Data.DataColumn("TypeName", typeof(string));
			FColumnTypeName.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:STypeName");
			Columns.Add(FColumnTypeName);
			FColumnDbxDataType = new System.Data.DataColumn("DbxDataType", typeof(int));
			FColumnDbxDataType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDbxDataType");
			Columns.Add(FColumnDbxDataType);
			// ColumnSize is a long, while the scale columns further down are shorts, so the values
			// passed for them must fit those ranges.
			FColumnColumnSize = new System.Data.DataColumn("ColumnSize", typeof(long));
			FColumnColumnSize.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SColumnSize");
			Columns.Add(FColumnColumnSize);
			FColumnCreateFormat = new System.Data.DataColumn("CreateFormat", typeof(string));
			FColumnCreateFormat.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCreateFormat");
			Columns.Add(FColumnCreateFormat);
			FColumnCreateParameters = new System.Data.DataColumn("CreateParameters", typeof(string));
			FColumnCreateParameters.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCreateParameters");
			Columns.Add(FColumnCreateParameters);
			FColumnDataType = new System.Data.DataColumn("DataType", typeof(string));
			FColumnDataType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDataType");
			Columns.Add(FColumnDataType);
			FColumnIsAutoIncrementable = new System.Data.DataColumn("IsAutoIncrementable", typeof(bool));
			FColumnIsAutoIncrementable.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsAutoIncrementable");
			Columns.Add(FColumnIsAutoIncrementable);
			FColumnIsBestMatch = new System.Data.DataColumn("IsBestMatch", typeof(bool));
			FColumnIsBestMatch.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsBestMatch");
			Columns.Add(FColumnIsBestMatch);
			FColumnIsCaseSensitive = new System.Data.DataColumn("IsCaseSensitive", typeof(bool));
			FColumnIsCaseSensitive.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsCaseSensitive");
			Columns.Add(FColumnIsCaseSensitive);
			FColumnIsFixedLength = new System.Data.DataColumn("IsFixedLength", typeof(bool));
			FColumnIsFixedLength.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedLength");
			Columns.Add(FColumnIsFixedLength);
			FColumnIsFixedPrecisionScale = new System.Data.DataColumn("IsFixedPrecisionScale", typeof(bool));
			FColumnIsFixedPrecisionScale.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsFixedPrecisionScale");
			Columns.Add(FColumnIsFixedPrecisionScale);
			FColumnIsLong = new System.Data.DataColumn("IsLong", typeof(bool));
			FColumnIsLong.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLong");
			Columns.Add(FColumnIsLong);
			FColumnIsNullable = new System.Data.DataColumn("IsNullable", typeof(bool));
			FColumnIsNullable.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsNullable");
			Columns.Add(FColumnIsNullable);
			FColumnIsSearchable = new System.Data.DataColumn("IsSearchable", typeof(bool));
			FColumnIsSearchable.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsSearchable");
			Columns.Add(FColumnIsSearchable);
			FColumnIsSearchableWithLike = new System.Data.DataColumn("IsSearchableWithLike", typeof(bool));
			FColumnIsSearchableWithLike.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsSearchableWithLike");
			Columns.Add(FColumnIsSearchableWithLike);
			FColumnIsUnsigned = new System.Data.DataColumn("IsUnsigned", typeof(bool));
			FColumnIsUnsigned.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnsigned");
			Columns.Add(FColumnIsUnsigned);
			// MaximumScale and MinimumScale are stored as short. AddDataTypesRow takes short
			// parameters for them, so no conversion happens on the way in.
			FColumnMaximumScale = new System.Data.DataColumn("MaximumScale", typeof(short));
			FColumnMaximumScale.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaximumScale");
			Columns.Add(FColumnMaximumScale);
			FColumnMinimumScale = new System.Data.DataColumn("MinimumScale", typeof(short));
			FColumnMinimumScale.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMinimumScale");
			Columns.Add(FColumnMinimumScale);
			FColumnIsConcurrencyType = new System.Data.DataColumn("IsConcurrencyType", typeof(bool));
			FColumnIsConcurrencyType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsConcurrencyType");
			Columns.Add(FColumnIsConcurrencyType);
			// The version and literal columns are stored as strings, not as numbers, so they are
			// kept exactly as given and compare as text.
			FColumnMaximumVersion = new System.Data.DataColumn("MaximumVersion", typeof(string));
			FColumnMaximumVersion.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMaximumVersion");
			Columns.Add(FColumnMaximumVersion);
			FColumnMinimumVersion = new System.Data.DataColumn("MinimumVersion", typeof(string));
			FColumnMinimumVersion.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SMinimumVersion");
			Columns.Add(FColumnMinimumVersion);
			FColumnIsLiteralSupported = new System.Data.DataColumn("IsLiteralSupported", typeof(bool));
			FColumnIsLiteralSupported.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsLiteralSupported");
			Columns.Add(FColumnIsLiteralSupported);
			FColumnLiteralPrefix = new System.Data.DataColumn("LiteralPrefix", typeof(string));
			FColumnLiteralPrefix.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SLiteralPrefix");
			Columns.Add(FColumnLiteralPrefix);
			FColumnLiteralSuffix = new System.Data.DataColumn("LiteralSuffix", typeof(string));
			FColumnLiteralSuffix.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SLiteralSuffix");
			Columns.Add(FColumnLiteralSuffix);
			FColumnIsUnicode = new System.Data.DataColumn("IsUnicode", typeof(bool));
			FColumnIsUnicode.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SIsUnicode");
			Columns.Add(FColumnIsUnicode);
			// ProviderDbType is the last column added, and AddDataTypesRow sets it last to match.
			// It holds an int code next to DbxDataType.
			FColumnProviderDbType = new System.Data.DataColumn("ProviderDbType", typeof(int));
			FColumnProviderDbType.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SProviderDbType");
			Columns.Add(FColumnProviderDbType);
		}
		/// <summary>
		/// The Columns[name] indexer returns null when no column has that name. If the schema lacks
		/// a column, the field and its property become null instead of this method throwing.
		/// </summary>
		internal void InitVariables()
		{
			FColumnTypeName = Columns["TypeName"];
			FColumnDbxDataType = Columns["DbxDataType"];
			FColumnColumnSize = Columns["ColumnSize"];
			FColumnCreateFormat = Columns["CreateFormat"];
			FColumnCreateParameters = Columns["CreateParameters"];
			FColumnDataType = Columns["DataType"];
			FColumnIsAutoIncrementable = Columns["IsAutoIncrementable"];
			FColumnIsBestMatch = Columns["IsBestMatch"];
			FColumnIsCaseSensitive = Columns["IsCaseSensitive"];
			FColumnIsFixedLength = Columns["IsFixedLength"];
			FColumnIsFixedPrecisionScale = Columns["IsFixedPrecisionScale"];
			FColumnIsLong = Columns["IsLong"];
			FColumnIsNullable = Columns["IsNullable"];
			FColumnIsSearchable = Columns["IsSearchable"];
			FColumnIsSearchableWithLike = Columns["IsSearchableWithLike"];
			FColumnIsUnsigned = Columns["IsUnsigned"];
			FColumnMaximumScale = Columns["MaximumScale"];
			FColumnMinimumScale = Columns["MinimumScale"];
			FColumnIsConcurrencyType = Columns["IsConcurrencyType"];
			FColumnMaximumVersion = Columns["MaximumVersion"];
			FColumnMinimumVersion = Columns["MinimumVersion"];
			FColumnIsLiteralSupported = Columns["IsLiteralSupported"];
			FColumnLiteralPrefix = Columns["LiteralPrefix"];
			FColumnLiteralSuffix = Columns["LiteralSuffix"];
			FColumnIsUnicode = Columns["IsUnicode"];
			FColumnProviderDbType = Columns["ProviderDbType"];
		}
		/// <summary>
		/// Browsable(false) hides each Column property from designer property grids. The properties
		/// only return the cached fields, so they reflect whatever InitClass or InitVariables last
		/// set.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn TypeNameColumn
		{
			get
			{
				return FColumnTypeName;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn DbxDataTypeColumn
		{
			get
			{
				return FColumnDbxDataType;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn ColumnSizeColumn
		{
			get
			{
				return FColumnColumnSize;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn CreateFormatColumn
		{
			get
			{
				return FColumnCreateFormat;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn CreateParametersColumn
		{
			get
			{
				return FColumnCreateParameters;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn DataTypeColumn
		{
			get
			{
				return FColumnDataType;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsAutoIncrementableColumn
		{
			get
			{
				return FColumnIsAutoIncrementable;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsBestMatchColumn
		{
			get
			{
				return FColumnIsBestMatch;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsCaseSensitiveColumn
		{
			get
			{
				return FColumnIsCaseSensitive;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsFixedLengthColumn
		{
			get
			{
				return FColumnIsFixedLength;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsFixedPrecisionScaleColumn
		{
			get
			{
				return FColumnIsFixedPrecisionScale;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsLongColumn
		{
			get
			{
				return FColumnIsLong;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsNullableColumn
		{
			get
			{
				return FColumnIsNullable;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsSearchableColumn
		{
			get
			{
				return FColumnIsSearchable;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsSearchableWithLikeColumn
		{
			get
			{
				return FColumnIsSearchableWithLike;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsUnsignedColumn
		{
			get
			{
				return FColumnIsUnsigned;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn MaximumScaleColumn
		{
			get
			{
				return FColumnMaximumScale;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn MinimumScaleColumn
		{
			get
			{
				return FColumnMinimumScale;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsConcurrencyTypeColumn
		{
			get
			{
				return FColumnIsConcurrencyType;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn MaximumVersionColumn
		{
			get
			{
				return FColumnMaximumVersion;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn MinimumVersionColumn
		{
			get
			{
				return FColumnMinimumVersion;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsLiteralSupportedColumn
		{
			get
			{
				return FColumnIsLiteralSupported;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn LiteralPrefixColumn
		{
			get
			{
				return FColumnLiteralPrefix;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn LiteralSuffixColumn
		{
			get
			{
				return FColumnLiteralSuffix;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn IsUnicodeColumn
		{
			get
			{
				return FColumnIsUnicode;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataColumn ProviderDbTypeColumn
		{
			get
			{
				return FColumnProviderDbType;
			}
		}
		/// <summary>
		/// The same value as Rows.Count. It includes rows marked Deleted but not yet removed by
		/// accepting changes.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				return GetCount();
			}
		}
		/// <summary>
		/// Gives typed positional access through GetItem, with that method's range rule for Index.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TDataTypesRow this[int Index]
		{
			get
			{
				return GetItem(Index);
			}
		}
		/// <summary>
		/// RunClassConstructor runs the type initializer of ADOTypedTableStorage if it has not run
		/// yet and does nothing on later calls. This makes sure that unit's static setup is done
		/// before any TDataTypesTable member is used.
		/// </summary>
		static TDataTypesTable()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
		}
	}
}
