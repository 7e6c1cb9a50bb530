/*
 * Exposes a TDBXTableStorage cursor through the DBX reader and row interfaces. TDBXSimpleReader
 * builds one TDBXValue per cursor column and sets each value type's Ordinal to the column index.
 * TDBXSimpleRow later uses that Ordinal to read the matching column from its TDBXRowStorage.
 * DerivedNext advances the cursor and disposes of it once rows run out, so reading ends with the
 * cursor already closed and freed.
 */
using System;
using System.Text;
using global::ZaldeTix;
using global::ZaldeTix.Units;
using global::Elrevia.Delphi;
using global::System;
using global::System.Collections;
using global::Elrevia.Vcl;
namespace ZaldeTix
{
    /// <summary>
    /// Row adapter: each typed getter reads column DbxValue.ValueType.Ordinal from FRow and reports
    /// nullness as LongBool -1 (null) or 0. It reads the column only when it is not null.
    /// </summary>
    internal class TDBXSimpleRow : TDBXRowEx
    {
        internal TDBXRowStorage FRow = null!;

        protected internal TDBXSimpleRow(TDBXContext DBXContext, TDBXRowStorage Row) : base(DBXContext)
        {
            FRow = Row;
        }

        protected internal override void GetWideString(TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref LongBool IsNull)
        {
            int I = DbxValue.ValueType.Ordinal;
            IsNull = FRow.IsNull(I) ? ((LongBool)(-1)) : ((LongBool)0);
            // When the column is null the builder is left exactly as passed in and nothing is
            // copied.
            if ((int)IsNull == 0)
            {
                TDBXPlatform.CopyWideStringToBuilder(FRow.GetString(I), ref WideStringBuilder);
            }
        }

        protected internal override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
        {
            int I = DbxValue.ValueType.Ordinal;
            IsNull = FRow.IsNull(I) ? ((LongBool)(-1)) : ((LongBool)0);
            if ((int)IsNull == 0)
            {
                Value = FRow.GetBoolean(I) ? ((LongBool)(-1)) : ((LongBool)0);
            }
            else
            {
                // A null column still gives Value a defined false, so callers that skip the IsNull
                // check read false.
                Value = (LongBool)0;
            }
        }

        protected internal override void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
        {
            int I = DbxValue.ValueType.Ordinal;
            IsNull = FRow.IsNull(I) ? ((LongBool)(-1)) : ((LongBool)0);
            if ((int)IsNull == 0)
            {
                Value = FRow.GetInt16(I);
            }
            else
            {
                // Null numeric columns report 0; the Int32 and Int64 getters below do the same.
                Value = 0;
            }
        }

        protected internal override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
        {
            int I = DbxValue.ValueType.Ordinal;
            IsNull = FRow.IsNull(I) ? ((LongBool)(-1)) : ((LongBool)0);
            if ((int)IsNull == 0)
            {
                Value = FRow.GetInt32(I);
            }
            else
            {
                Value = 0;
            }
        }

        protected internal override void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
        {
            int I = DbxValue.ValueType.Ordinal;
            IsNull = FRow.IsNull(I) ? ((LongBool)(-1)) : ((LongBool)0);
            if ((int)IsNull == 0)
            {
                Value = FRow.GetInt64(I);
            }
            else
            {
                Value = 0;
            }
        }
    }

    internal class TDBXSimpleReader : TDBXReader
    {
        /// <summary>
        /// Created on first use by GetByteReader and freed only in Destroy.
        /// </summary>
        internal TDBXReaderByteReader? FByteReader;
        /// <summary>
        /// Set to null once the cursor is exhausted or closed; that null is what makes DerivedNext
        /// return false and DerivedClose do nothing afterward.
        /// </summary>
        internal TDBXTableStorage? FCursor;

        public TDBXSimpleReader(TDBXContext DBXContext, TDBXSimpleRow Row, TDBXTableStorage Cursor) : base(DBXContext, Row, null)
        {
            FCursor = Cursor;
            // A cursor with null Columns gives an empty array, so the reader exposes no values.
            TDBXValue[] Values = new TDBXValue[Cursor.Columns?.Length ?? 0];
            for (int I = 0; I < Values.Length; I++)
            {
                TDBXColumnDescriptor Column = Cursor.Columns[I];
                TDBXValueType ValueType = TDBXDriverHelpEx.CreateTDBXValueType(DBXContext, Row);
                ValueType.DataType = MapToDBXType(Column.ColumnType);
                ValueType.SubType = 0;
                // The ordinal ties this value to column I; TDBXSimpleRow reads FRow at this index.
                ValueType.Ordinal = I;
                ValueType.Scale = 0;
                ValueType.Size = Column.DataSize;
                ValueType.Name = Column.ColumnName;
                // Size fixup for type code 26: a zero size becomes 256, a zero precision takes the
                // size, and then 2 is added. Example: DataSize 0 gives Size 256, Precision 256 and
                // a final Size 258; DataSize 40 with Precision 0 gives Precision 40 and Size 42.
                if (ValueType.DataType == 26)
                {
                    if (ValueType.Size == 0)
                    {
                        ValueType.Size = 256;
                    }

                    if (ValueType.Precision == 0)
                    {
                        ValueType.Precision = ValueType.Size;
                    }

                    ValueType.Size += 2;
                }

                ValueType.ValueTypeFlags = 3;
                Values[I] = TDBXValue.CreateValue(TDBXValue.__n18bfc1a1196a9ce47a188eeb.Instance, FDBXContext, ValueType, FDbxRow, true);
            }

            SetValues(Values);
        }

        public override void Destroy()
        {
            // Disposed_ makes repeated Destroy calls do nothing; the byte reader is freed before
            // the base teardown runs.
            if (!Disposed_)
            {
                // FreeAndNil takes an object by ref, so the field is copied to a local and the
                // nulled local is written back, leaving FByteReader null.
                object ByteReader = FByteReader;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ByteReader);
                FByteReader = ByteReader as TDBXReaderByteReader;
                base.Destroy();
                Disposed_ = true;
            }
        }

        protected internal override bool DerivedNext()
        {
            bool Result;
            if (FCursor == null)
            {
                Result = false;
            }
            else
            {
                Result = FCursor.Next();
                // When no row remains, the cursor is closed and freed right away; later calls see
                // null and return false without touching it.
                if (!Result)
                {
                    FCursor.Close();
                    object CursorObject = FCursor;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CursorObject);
                    FCursor = CursorObject as TDBXTableStorage;
                }
            }

            return Result;
        }

        protected internal override void DerivedClose()
        {
            if (FCursor != null)
            {
                FCursor.Close();
                object CursorObject = FCursor;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref CursorObject);
                FCursor = CursorObject as TDBXTableStorage;
            }
        }

        protected internal override TDBXByteReader? GetByteReader()
        {
            // One byte reader per reader instance, reused on every later call.
            if (FByteReader == null)
            {
                FByteReader = new TDBXReaderByteReader(FDBXContext, this);
            }

            TDBXByteReader? Result = FByteReader;
            return Result;
        }

        internal int MapToDBXType(int ColumnType)
        {
            // Column type codes pass through unchanged, which is why the constructor's type-26
            // check applies to the raw column type.
            int Result = ColumnType;
            return Result;
        }
    }
}
