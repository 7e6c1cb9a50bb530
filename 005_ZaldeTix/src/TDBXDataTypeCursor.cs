using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// The DataTypes collection of a metadata reader: one row per data type description the reader
	/// holds, in the columns of TDBXMetaDataCollectionColumns.CreateDataTypesColumns (their
	/// positions in TDBXDataTypesIndex). No file of this version held it; it is ported from 008's
	/// cursor over the older TDBXDefaultTableStorage (DBX.MetaDataReader.cs) onto TDBXTable, as
	/// TDBXReservedWordsCursor stands: each Next fills a single-value row from the next description.
	/// </summary>
	[TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXDataTypeCursor : TDBXTable
	{
		protected internal TDBXBaseMetaDataReader FReader;
		protected internal System.Collections.ArrayList FTypes;
		protected internal int FRowIndex;
		internal TDBXSingleValueRow FDataTypeRow;

		public TDBXDataTypeCursor([In] TDBXBaseMetaDataReader Reader, [In] TDBXValueType[] Columns, System.Collections.ArrayList Types)
			: base(null)
		{
			FReader = Reader;
			FTypes = Types;
			FDataTypeRow = new TDBXSingleValueRow();
			FDataTypeRow.Columns = Columns;
			// Starting at -1 means the first Next moves to index 0, and reading values before that
			// throws.
			FRowIndex = -1;
		}

		private int Count
		{
			get { return FTypes != null ? FTypes.Count : 0; }
		}

		public override int GetOrdinal([In] string Name)
		{
			return FDataTypeRow.GetOrdinal(Name);
		}

		[TIdentifier("Destroy")]
		public override void Dispose()
		{
			if (!Disposed_)
			{
				object tempref_FDataTypeRow = FDataTypeRow;
				SysUtils.FreeAndNil(ref tempref_FDataTypeRow);
				FDataTypeRow = tempref_FDataTypeRow as TDBXSingleValueRow;
				FTypes = null;
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool First()
		{
			FRowIndex = -1;
			return Next();
		}

		public override bool Next()
		{
			FRowIndex++;
			if (FRowIndex >= Count)
			{
				return false;
			}
			Fill(FTypes[FRowIndex] as TDBXDataTypeDescription);
			return true;
		}

		public override bool InBounds()
		{
			return FRowIndex >= 0 && FRowIndex < Count;
		}

		public override void Close()
		{
		}

		protected internal override string GetDBXTableName()
		{
			return "DataTypes";
		}

		protected internal override TDBXValueType[] GetColumns()
		{
			return FDataTypeRow.Columns;
		}

		/// <summary>
		/// Guards against reading before the first Next or after the last row.
		/// </summary>
		protected internal override TDBXWritableValue GetWritableValue([In] int Ordinal)
		{
			if (FRowIndex < 0)
			{
				throw new TDBXMetaDataError(DBXCommonResStrs.SMustCallNextFirst);
			}
			if (FRowIndex >= Count)
			{
				throw new TDBXMetaDataError(DBXCommonResStrs.SPastEndOfCursor);
			}
			return FDataTypeRow[Ordinal];
		}

		private void SetString(int Ordinal, string Value)
		{
			// A description's text that was never given reads as null, as the older cursor's
			// IsNull answered for its string columns.
			if (Value == null)
				FDataTypeRow[Ordinal].SetNull();
			else
				FDataTypeRow[Ordinal].AsString = Value;
		}

		private void Fill(TDBXDataTypeDescription Current)
		{
			SetString(TDBXDataTypesIndex.TypeName, Current.TypeName);
			FDataTypeRow[TDBXDataTypesIndex.DbxDataType].AsInt32 = Current.DbxDataType;
			FDataTypeRow[TDBXDataTypesIndex.ColumnSize].AsInt64 = Current.ColumnSize;
			SetString(TDBXDataTypesIndex.CreateFormat, Current.CreateFormat);
			SetString(TDBXDataTypesIndex.CreateParameters, Current.CreateParameters);
			SetString(TDBXDataTypesIndex.DataType, Current.GetDataType(FReader.FContext));
			FDataTypeRow[TDBXDataTypesIndex.IsAutoIncrementable].AsBoolean = Current.AutoIncrementable;
			FDataTypeRow[TDBXDataTypesIndex.IsBestMatch].AsBoolean = Current.BestMatch;
			FDataTypeRow[TDBXDataTypesIndex.IsCaseSensitive].AsBoolean = Current.CaseSensitive;
			FDataTypeRow[TDBXDataTypesIndex.IsFixedLength].AsBoolean = Current.FixedLength;
			FDataTypeRow[TDBXDataTypesIndex.IsFixedPrecisionScale].AsBoolean = Current.FixedPrecisionScale;
			FDataTypeRow[TDBXDataTypesIndex.IsLong].AsBoolean = Current.Long;
			FDataTypeRow[TDBXDataTypesIndex.IsNullable].AsBoolean = Current.Nullable;
			FDataTypeRow[TDBXDataTypesIndex.IsSearchable].AsBoolean = Current.Searchable;
			FDataTypeRow[TDBXDataTypesIndex.IsSearchableWithLike].AsBoolean = Current.SearchableWithLike;
			FDataTypeRow[TDBXDataTypesIndex.IsUnsigned].AsBoolean = Current.Unsigned;
			FDataTypeRow[TDBXDataTypesIndex.MaximumScale].AsInt16 = Current.MaximumScale;
			FDataTypeRow[TDBXDataTypesIndex.MinimumScale].AsInt16 = Current.MinimumScale;
			FDataTypeRow[TDBXDataTypesIndex.IsConcurrencyType].AsBoolean = Current.ConcurrencyType;
			SetString(TDBXDataTypesIndex.MaximumVersion, Current.MaximumVersion);
			SetString(TDBXDataTypesIndex.MinimumVersion, Current.MinimumVersion);
			FDataTypeRow[TDBXDataTypesIndex.IsLiteralSupported].AsBoolean = Current.LiteralSupported;
			SetString(TDBXDataTypesIndex.LiteralPrefix, Current.LiteralPrefix);
			SetString(TDBXDataTypesIndex.LiteralSuffix, Current.LiteralSuffix);
			FDataTypeRow[TDBXDataTypesIndex.IsUnicode].AsBoolean = Current.Unicode;
			// The hidden provider type column: the descriptions carry only the dbExpress type, so
			// it stays null.
			FDataTypeRow[TDBXDataTypesIndex.ProviderDbType].SetNull();
		}

		static TDBXDataTypeCursor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		}
	}
}
