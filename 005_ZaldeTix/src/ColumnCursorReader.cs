/*
 * Wraps a TDBXTable cursor as a reader: the constructor builds one value per cursor column and
 * hands them to the base reader, then DerivedNext advances the cursor. When the cursor runs out or
 * DerivedClose is called, the cursor is closed and freed, so FCursor becomes null. The byte reader
 * is created on first request and, along with any remaining cursor, is freed in Dispose.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace ZaldeTix
{
    internal class ColumnCursorReader : TDBXReader
    {
        internal TDBXReaderByteReader FByteReader;
        internal TDBXTable FCursor;

        public ColumnCursorReader(TDBXContext DBXContext, TDBXMetaDataReader_LMetaDataCursor Row, TDBXTable Cursor)
            : base(DBXContext, Row, null)
        {
            FCursor = Cursor;
            TDBXValueType dbXValueType;
            // A null Columns array yields zero values, and the loop below is skipped because num1
            // is then -1.
            TDBXValue[] dbXValues = new TDBXValue[Cursor.Columns == null ? 0 : Cursor.Columns.Length];
            int index = 0;
            int num1 = (dbXValues == null ? 0 : dbXValues.Length) - 1;
            int num2 = index;
            if (num1 >= num2)
            {
                // num1 becomes the column count, so the do-while visits ordinals 0 to count-1;
                // with 3 columns it runs for 0, 1 and 2.
                num1++;
                do
                {
                    TDBXValueType cursor = Cursor.Columns[num2];
                    dbXValueType = TDBXDriverHelp.CreateTDBXValueType(DBXContext, (TDBXRow)Row);
                    dbXValueType.DataType = MapToDBXType(cursor.DataType);
                    dbXValueType.SubType = 0;
                    dbXValueType.Ordinal = num2;
                    dbXValueType.Scale = 0;
                    dbXValueType.Size = cursor.Size;
                    dbXValueType.Name = cursor.Name;
                    // For data type 26, a zero size defaults to 256, a zero precision takes the
                    // size, and size then grows by 2; for example, size 0 gives precision 256 and
                    // size 258.
                    if (dbXValueType.DataType == 26)
                    {
                        if (dbXValueType.Size == 0L)
                        {
                            dbXValueType.Size = 256L;
                        }
                        if (dbXValueType.Precision == 0L)
                        {
                            dbXValueType.Precision = dbXValueType.Size;
                        }
                        dbXValueType.Size = dbXValueType.Size + 2L;
                    }
                    dbXValueType.ValueTypeFlags = 3;
                    dbXValues[num2] = TDBXValue.CreateValue(FDBXContext, dbXValueType, this.FDbxRow, true);
                    num2++;
                }
                while (num2 != num1);
            }
            SetValues(dbXValues);
        }

        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            // Disposed_ makes repeat calls do nothing; the byte reader and cursor are freed before
            // the base reader is disposed.
            if (!Disposed_)
            {
                object local0 = FByteReader;
                SysUtils.FreeAndNil(ref local0);
                FByteReader = local0 as TDBXReaderByteReader;
                object local1 = FCursor;
                SysUtils.FreeAndNil(ref local1);
                FCursor = local1 as TDBXTable;
                base.Dispose();
                Disposed_ = true;
            }
        }

        protected internal override bool DerivedNext()
        {
            bool hasNext;
            if (FCursor == null)
            {
                hasNext = false;
            } else
            {
                hasNext = FCursor.Next();
                // Once the cursor is exhausted it is closed and freed, so every later call finds
                // FCursor null and returns false without touching it.
                if (!hasNext)
                {
                    FCursor.Close();
                    object table = FCursor;
                    SysUtils.FreeAndNil(ref table);
                    FCursor = table as TDBXTable;
                }
            }
            return hasNext;
        }

        protected internal override void DerivedClose()
        {
            // Does nothing if DerivedNext already freed the cursor after reaching its end.
            if (FCursor != null)
            {
                FCursor.Close();
                object table = FCursor;
                SysUtils.FreeAndNil(ref table);
                FCursor = table as TDBXTable;
            }
        }

        protected internal override TDBXByteReader GetByteReader()
        {
            if (FByteReader == null)
            {
                FByteReader = new TDBXReaderByteReader(FDBXContext, this);
            }
            TDBXByteReader result = FByteReader;
            return result;
        }

        /// <summary>
        /// Returns the cursor's type code unchanged.
        /// </summary>
        internal int MapToDBXType(int ColumnType)
        {
            var result = ColumnType;
            return result;
        }
    }
}
