/*
 * Presents an open IDataReader as forward-only table storage and takes ownership of the command
 * that produced it. Next advances the reader, the typed getters read the current row directly, and
 * Close closes the reader and frees the command. Column descriptors and per-column CHAR flags are
 * built lazily from reader metadata the first time they are needed. BeforeFirst succeeds only
 * before the first Next, because a reader cannot rewind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitName("ZaldeTix.DataReaderTableStorage")]
    public partial class TDataReaderTableStorage: TAbstractTableStorage
    {
        internal System.Data.IDbCommand FCommand;
        internal System.Data.IDataReader FReader;
        internal TDBXColumnDescriptor[] FColumns;
        internal bool[] FCharType;
        /// <summary>
        /// Set by the first Next and never cleared, so any BeforeFirst call after that throws.
        /// </summary>
        internal bool FNextCalled;

        public TDataReaderTableStorage(System.Data.IDbCommand Command, System.Data.IDataReader Reader)
        {
            FCommand = Command;
            FReader = Reader;
        }

        public override void BeforeFirst()
        {
            // Before any row is read, the reader is already positioned before the first row, so
            // nothing needs to be done.
            if (FNextCalled)
            {
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
            }
        }

        public override bool Next()
        {
            FNextCalled = true;
            bool TmpTempName_1 = FReader.Read();
            return TmpTempName_1;
        }

        public override void Close()
        {
            if (FReader != null)
            {
                // A reader that is already null is skipped, so a second Close call does not touch
                // the reader again.
                FReader.Close();
            }
            FReader = null;
            object TmpTempName_2 = FCommand;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TmpTempName_2);
            FCommand = TmpTempName_2 as System.Data.IDbCommand;
        }

        public override Int16 GetUnsignedByte(int Ordinal)
        {
            // A byte is widened to Int16 so that values from 0 to 255 fit in the signed return
            // type.
            Int16 TmpTempName_3 = FReader.GetByte(Ordinal);
            return TmpTempName_3;
        }

        public override Int16 GetInt16(int Ordinal)
        {
            Int16 TmpTempName_4 = FReader.GetInt16(Ordinal);
            return TmpTempName_4;
        }

        public override int GetInt32(int Ordinal)
        {
            int TmpTempName_5 = FReader.GetInt32(Ordinal);
            return TmpTempName_5;
        }

        public override long GetInt64(int Ordinal)
        {
            Int64 TmpTempName_6 = FReader.GetInt64(Ordinal);
            return TmpTempName_6;
        }

        public override bool GetBoolean(int Ordinal)
        {
            bool TmpTempName_7 = FReader.GetBoolean(Ordinal);
            return TmpTempName_7;
        }

        public override string GetString(int Ordinal)
        {
            string Result = FReader.GetString(Ordinal);
            // The CHAR flags are computed on the first GetString call and reused for every later
            // call.
            if (FCharType == null)
            {
                ComputeCharTypes();
            }
            if (FCharType[Ordinal])
            {
                // Fixed-length CHAR values come back padded with trailing spaces, which are
                // trimmed here; for example "ABC       " becomes "ABC". Other string types are
                // returned unchanged.
                Result = Elrevia.Vcl.Units.SysUtils.TrimRight(Result);
            }
            return Result;
        }

        public override object GetDecimal(int Ordinal)
        {
            object TmpTempName_8 = FReader.GetDecimal(Ordinal);
            return TmpTempName_8;
        }

        public override object GetObject(int Ordinal)
        {
            object TmpTempName_9 = FReader.GetValue(Ordinal);
            return TmpTempName_9;
        }

        public override bool IsNull(int Ordinal)
        {
            bool TmpTempName_10 = FReader.IsDBNull(Ordinal);
            return TmpTempName_10;
        }

        protected internal override TDBXColumnDescriptor[] GetColumns()
        {
            // Descriptors are built once from the reader's field names and field types and then
            // cached; a negative FieldCount produces an empty array.
            if (FColumns == null)
            {
                int Count = FReader.FieldCount;
                FColumns = new TDBXColumnDescriptor[Count < 0 ? 0 : Count];
                for (int Ordinal = 0; Ordinal < FColumns.Length; Ordinal++)
                {
                    FColumns[Ordinal] = new TDBXColumnDescriptor(FReader.GetName(Ordinal), null, ToColumnType(FReader.GetFieldType(Ordinal)));
                }
            }
            TDBXColumnDescriptor[] TmpTempName_11 = FColumns;
            return TmpTempName_11;
        }

        protected internal override object GetStorage()
        {
            // Returns the underlying reader itself, not a copy of its data.
            object TmpTempName_12 = FReader;
            return TmpTempName_12;
        }

        internal void ComputeCharTypes()
        {
            int Count = FReader.FieldCount;
            FCharType = new bool[Count < 0 ? 0 : Count];
            for (int Ordinal = 0; Ordinal < FCharType.Length; Ordinal++)
            {
                // The comparison is exact and case-sensitive, so only a provider data type name of
                // exactly "CHAR" marks a column for trimming.
                FCharType[Ordinal] = "CHAR" == FReader.GetDataTypeName(Ordinal);
            }
        }
    }
}
