/*
 * Adapts ADO.NET data to the DBX row and table model. TDBXDataRowRow reads typed column values
 * from one DataRow in a fixed row version, and TDataReaderRow reads them from the current record
 * of a live IDataReader. Every getter finds its column through the value's ValueType.Ordinal, sets
 * IsNull to -1 for null or 0 otherwise, and writes the output only when the value is not null.
 * TDBXDataReaderTable owns an IDbCommand and its reader, and gives forward-only navigation plus
 * column metadata built from the reader. First must come before any Next because the reader cannot
 * rewind.
 */
using System;
using System.Text;
using System.Data;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using SqlTimSt = Elrevia.Vcl.Units.SqlTimSt;
using TDateTime = Elrevia.Delphi.TDateTime;
using TSQLTimeStamp = Elrevia.Vcl.TSQLTimeStamp;

namespace ZaldeTix
{
    using Elrevia.Delphi;
    using ZaldeTix.Units;
	[TUnitNameAttribute("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataRowRow : TDBXRow
	{
		/// <summary>
		/// The row that is read. FVersion picks which stored version of it each indexer read
		/// returns, such as Original or Current.
		/// </summary>
		internal DataRow FRow;
		internal DataRowVersion FVersion;

		/// <summary>
		/// The row and version are fixed for the life of the object, so a different version needs a
		/// new instance.
		/// </summary>
		protected internal TDBXDataRowRow(DataRow Row, DataRowVersion Version) : base(null)
		{
			FRow = Row;
			FVersion = Version;
		}

		protected internal override void GetWideString(TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref LongBool IsNull)
		{
			String StrValue;
			// The DBX ordinal is used directly as the DataRow column index, so the DataRow's
			// column order must match the DBX column order.
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			// Both a CLR null and DBNull count as null. When IsNull is -1, the output parameters
			// keep whatever the caller passed in.
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				StrValue = memberValue.ToString();
				// The builder is cleared first so that a reused builder does not keep text from
				// the previous value.
				WideStringBuilder.Length = 0;
				WideStringBuilder.Append(StrValue);
			}
		}

		protected internal override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
		{
			Boolean BoolValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				// This is an unboxing cast, so the stored object must be exactly a bool. Any other
				// type, including an int 1, throws InvalidCastException. The same exact-type rule
				// applies to the casts in the getters below.
				BoolValue = (bool)memberValue;
				Value = BoolValue ? (LongBool)(-1) : 0;
			}
		}

		protected internal override void GetUInt8(TDBXUInt8Value DbxValue, ref byte Value, ref LongBool IsNull)
		{
			byte AnsiCharValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				AnsiCharValue = (byte)memberValue;
				Value = AnsiCharValue;
			}
		}

		protected internal override void GetInt8(TDBXInt8Value DbxValue, ref sbyte Value, ref LongBool IsNull)
		{
			sbyte AnsiTinyIntValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				AnsiTinyIntValue = (sbyte)memberValue;
				Value = AnsiTinyIntValue;
			}
		}

		protected internal override void GetUInt16(TDBXUInt16Value DbxValue, ref ushort Value, ref LongBool IsNull)
		{
			UInt16 WideSmallIntValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				// A boxed Int16 in this column would throw here. The stored value must already be
				// a UInt16.
				WideSmallIntValue = (UInt16)memberValue;
				Value = WideSmallIntValue;
			}
		}

		protected internal override void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
		{
			Int16 WordValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				WordValue = (Int16)memberValue;
				Value = WordValue;
			}
		}

		protected internal override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
		{
			Int32 LongValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				LongValue = (int)memberValue;
				Value = LongValue;
			}
		}

		protected internal override void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
		{
			Int64 Int64Value;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				Int64Value = (long)memberValue;
				Value = Int64Value;
			}
		}

		protected internal override void ValueSet(TDBXWritableValue Value)
		{
			// The written value is handed to TDBXDriverHelp, and FRow itself is not modified by
			// this method.
			TDBXDriverHelp.SetPendingValue(Value);
		}

		protected internal override void GetByteLength(TDBXByteArrayValue DbxValue, ref long ByteLength, ref LongBool IsNull)
		{
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			// The reported length is the declared column Size and not the length of the stored
			// value. For example, a Size of 16 reports 16 even for a shorter array.
			if (IsNull == 0)
				ByteLength = DbxValue.ValueType.Size;
		}

		protected internal override void GetDate(TDBXDateValue DbxValue, [TDBXDate] ref int Value, ref LongBool IsNull)
		{
			Int32 DateValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				// The column must already hold the date as an int. No DateTime conversion happens
				// here, unlike the reader-based GetDate.
				DateValue = (int)memberValue;
				Value = DateValue;
			}
		}

		protected internal override void GetTime(TDBXTimeValue DbxValue, [TDBXTime] ref int Value, ref LongBool IsNull)
		{
			Int32 TimeValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				TimeValue = (int)memberValue;
				Value = TimeValue;
			}
		}

		protected internal override void GetTimeStamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref LongBool IsNull)
		{
			TSQLTimeStamp TimeStampValue;
			object memberValue = FRow[DbxValue.ValueType.Ordinal, FVersion];
			IsNull = (LongBool)((memberValue == null || memberValue == DBNull.Value) ? -1 : 0);
			if (IsNull == 0)
			{
				// The stored object must already be a TSQLTimeStamp. A DateTime held in the column
				// fails this cast.
				TimeStampValue = (TSQLTimeStamp)memberValue;
				Value = TimeStampValue;
			}
		}
	}

	[TUnitNameAttribute("ZaldeTix.DBXADOReaders")]
	public partial class TDataReaderRow : TDBXRow
	{
		/// <summary>
		/// Values come from whatever record the last Read call advanced the reader to, so they
		/// change as the owning table moves.
		/// </summary>
		internal IDataReader FDataReader;
		// Is the column at Ordinal a CHAR type, indexed by Ordinal
		internal bool[] FCharType;
		/// <summary>
		/// Sizes the flag array to FieldCount, with negative counts clamped to zero. It marks each
		/// column whose provider type name equals "CHAR" exactly, which is a case-sensitive ordinal
		/// comparison.
		/// </summary>
		internal void ComputeCharTypes()
		{
			Array.Resize(ref FCharType, Math.Max(FDataReader.FieldCount, 0));
			for (int I = 0; I <= (FCharType != null ? FCharType.Length : 0) - 1; I++)
				FCharType[I] = FDataReader.GetDataTypeName(I) == "CHAR";
		}

		protected internal TDataReaderRow(IDataReader Reader) : base(null)
		{
			FDataReader = Reader;
		}

		protected internal override void GetWideString(TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			// Only IsDBNull is consulted here, and a non-null value goes straight to the typed
			// getter.
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
			{
				string S = FDataReader.GetString(Ordinal);
				// The CHAR flags are computed lazily on the first non-null string read and then
				// reused for every later read.
				if (FCharType == null)
					ComputeCharTypes();
				// Only CHAR columns lose their trailing padding. For example, "AB  " from a
				// CHAR(4) column becomes "AB", while a VARCHAR value keeps its trailing spaces.
				if ((FCharType != null ? FCharType[Ordinal] : false))
					S = SysUtils.TrimRight(S);
				WideStringBuilder.Length = 0;
				WideStringBuilder.Append(S);
			}
		}

		protected internal override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = FDataReader.GetBoolean(Ordinal) ? (LongBool)(-1) : 0;
		}

		protected internal override void GetUInt8(TDBXUInt8Value DbxValue, ref byte Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = FDataReader.GetByte(Ordinal);
		}

		protected internal override void GetInt8(TDBXInt8Value DbxValue, ref sbyte Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = Convert.ToSByte(FDataReader.GetValue(Ordinal));
		}

		protected internal override void GetUInt16(TDBXUInt16Value DbxValue, ref ushort Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = (ushort)FDataReader.GetInt16(Ordinal);
		}

		protected internal override void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = FDataReader.GetInt16(Ordinal);
		}

		protected internal override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = FDataReader.GetInt32(Ordinal);
		}

		protected internal override void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = FDataReader.GetInt64(Ordinal);
		}

		protected internal override void GetSingle(TDBXSingleValue DbxValue, ref float Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = FDataReader.GetFloat(Ordinal);
		}

		protected internal override void GetDouble(TDBXDoubleValue DbxValue, ref double Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				Value = FDataReader.GetDouble(Ordinal);
		}

		protected internal override void GetByteLength(TDBXByteArrayValue DbxValue, ref long ByteLength, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
				ByteLength = DbxValue.ValueType.Size;
		}

		protected internal override void GetDate(TDBXDateValue DbxValue, [TDBXDate] ref int Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
			{
				// Only the Date field of the converted timestamp is kept, so the time of day is
				// discarded.
				TDateTime Timestamp = (TDateTime)FDataReader.GetDateTime(Ordinal);
				Value = SysUtils.DateTimeToTimeStamp(Timestamp).Date;
			}
		}

		protected internal override void GetTime(TDBXTimeValue DbxValue, [TDBXTime] ref int Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
			{
				TDateTime Timestamp = (TDateTime)FDataReader.GetDateTime(Ordinal);
				// Only the Time field is kept, so the calendar date is discarded.
				Value = SysUtils.DateTimeToTimeStamp(Timestamp).Time;
			}
		}

		protected internal override void GetTimeStamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref LongBool IsNull)
		{
			int Ordinal = DbxValue.ValueType.Ordinal;
			IsNull = (LongBool)((FDataReader.IsDBNull(Ordinal)) ? -1 : 0);
			if (IsNull == 0)
			{
				TDateTime timestamp = (TDateTime)FDataReader.GetDateTime(Ordinal);
				// Unlike GetDate and GetTime, this keeps both the date and the time of day.
				Value = SqlTimSt.DateTimeToSQLTimeStamp(timestamp);
			}
		}

		/// <summary>
		/// Writes through a reader row are ignored, because the reader offers no way to store
		/// values.
		/// </summary>
		protected internal override void ValueSet(TDBXWritableValue Value)
		{
		}
	}
	[TUnitNameAttribute("ZaldeTix.DBXADOReaders")]
	public partial class TDBXDataReaderTable : TDBXADOTable
	{
		/// <summary>
		/// The command is owned by this table and is released in Close together with the reader.
		/// </summary>
		internal IDbCommand FCommand;
		internal IDataReader FReader;
		internal TDBXValueType[] FColumns;
		/// <summary>
		/// FNextCalled records that navigation has started, which forbids First. FLastNext caches
		/// the last Read result so that InBounds does not advance the reader again.
		/// </summary>
		internal bool FNextCalled;
		internal bool FLastNext;
		internal TDataReaderRow FDataReaderRow;

		public override bool First()
		{
			// Because the reader is forward-only, First is allowed only before any navigation.
			// First calls Next itself, so a second First call also throws.
			if (FNextCalled)
				throw new Exception(DBXCommonResStrs.SUnsupportedOperation);
			bool Result = Next();
			RowNavigated();
			return Result;
		}

		public override bool Next()
		{
			FNextCalled = true;
			bool Result = FReader.Read();
			FLastNext = Result;
			RowNavigated();
			return Result;
		}

		public override bool InBounds()
		{
			bool Result;
			// Before any navigation, InBounds moves to the first row implicitly, which lets an
			// InBounds/Next loop start on row one. For an empty result, Read returns false and so
			// does InBounds.
			if (!FNextCalled)
				Result = Next();
			else
				Result = FLastNext;
			return Result;
		}

		public override void Close()
		{
			// FReader is nulled after closing, so a second Close skips the reader.
			if (FReader != null)
				FReader.Close();
			FReader = null;
			object Command = FCommand;
			// FreeAndNil needs an object variable by reference, so it works on a local copy.
			// FCommand is then reassigned from that variable and reflects whatever FreeAndNil left
			// in it.
			SysUtils.FreeAndNil(ref Command);
			FCommand = Command as IDbCommand;
		}

		protected internal override TDBXValueType[] GetColumns()
		{
			TDBXValueType[] Result;
			// The column array is built once from the reader's metadata and cached. DisplayName is
			// left empty, and type and size are both derived from the CLR field type.
			if (FColumns == null)
			{
				Array.Resize(ref FColumns, Math.Max(FReader.FieldCount, 0));
				for (int I = 0; I <= (FColumns != null ? FColumns.Length : 0) - 1; I++)
				{
					FColumns[I] = new TDBXValueType();
					FColumns[I].Name = FReader.GetName(I);
					FColumns[I].DisplayName = "";
					FColumns[I].DataType = ToColumnType(FReader.GetFieldType(I));
					FColumns[I].Size = ToColumnSize(FReader.GetFieldType(I));
				}
			}
			Result = FColumns;
			return Result;
		}

		protected internal override object GetStorage()
		{
			// The storage is the live IDataReader itself, so callers share its position with this
			// table.
			object Result = FReader;
			return Result;
		}

		protected internal override String GetDBXTableName()
		{
			String Result = "";
			return Result;
		}
	}
}
