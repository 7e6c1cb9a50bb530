using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

// The native bridge's command and row, named in the DBXDynalink unit's type list and in no file,
// written from their callers (TDBXDynalinkReader, the connection's morphic commands, the parameter
// list's row) over the method table's entries.
namespace ZaldeTix
{
    /// <summary>
    /// A row under a library's row handle: a reader's current row, or a command's parameter row,
    /// whose values are read and written through the method table, each at its value's ordinal.
    /// </summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public class TDBXDynalinkRow : TDBXRow
    {
        protected internal IntPtr FRowHandle;
        protected internal TDBXMethodTable FMethodTable;
        /// <summary>The parameters whose type the row was told (the highest ordinal plus one).</summary>
        internal int FParameterCount;

        public TDBXDynalinkRow(TDBXContext DBXContext, TDBXMethodTable MethodTable, IntPtr RowHandle) : base(DBXContext)
        {
            FMethodTable = MethodTable;
            FRowHandle = RowHandle;
        }

        internal void CheckResult(int DBXResult)
        {
            if (DBXResult != TDBXErrorCodes.None)
                FMethodTable.RaiseError(FDBXContext, DBXResult, FRowHandle, "");
        }

        private static int Ordinal(TDBXValue DbxValue)
        {
            return DbxValue.ValueType.Ordinal;
        }

        private static int Capacity(TDBXValue DbxValue)
        {
            long Size = DbxValue.ValueType.Size;
            return (int)Math.Max(Math.Min(Size, int.MaxValue - 1), 255) + 1;
        }

        protected internal override void GetAnsiString(TDBXAnsiStringValue DbxValue, ref StringBuilder AnsiStringBuilder, ref LongBool IsNull)
        {
            if (AnsiStringBuilder == null || AnsiStringBuilder.Capacity < Capacity(DbxValue))
                AnsiStringBuilder = new StringBuilder(Capacity(DbxValue));
            CheckResult(FMethodTable.FDBXRow_GetString(FRowHandle, Ordinal(DbxValue), AnsiStringBuilder, out IsNull));
        }

        protected internal override void GetWideString(TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref LongBool IsNull)
        {
            if (WideStringBuilder == null || WideStringBuilder.Capacity < Capacity(DbxValue))
                WideStringBuilder = new StringBuilder(Capacity(DbxValue));
            CheckResult(FMethodTable.FDBXRow_GetWideString(FRowHandle, Ordinal(DbxValue), WideStringBuilder, out IsNull));
        }

        protected internal override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetBoolean(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetInt16(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetInt32(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetInt64(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetDouble(TDBXDoubleValue DbxValue, ref double Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetDouble(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetBcd(TDBXBcdValue DbxValue, ref TBcd Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetBcd(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetDate(TDBXDateValue DbxValue, ref int Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetDate(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetTime(TDBXTimeValue DbxValue, ref int Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetTime(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetTimeStamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetTimeStamp(FRowHandle, Ordinal(DbxValue), out Value, out IsNull));
        }

        protected internal override void GetBytes(TDBXByteArrayValue DbxValue, long Offset, byte[] Buffer, long BufferOffset, long Length, ref long ReturnLength, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetBytes(FRowHandle, Ordinal(DbxValue), Offset, Buffer, Buffer != null ? Buffer.Length : 0, BufferOffset, Length, out ReturnLength, out IsNull));
        }

        protected internal override void GetByteLength(TDBXByteArrayValue DbxValue, ref long ByteLength, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetByteLength(FRowHandle, Ordinal(DbxValue), out ByteLength, out IsNull));
        }

        protected internal override string GetObjectTypeName(int Ordinal)
        {
            StringBuilder Name = new StringBuilder(256);
            CheckResult(FMethodTable.FDBXRow_GetObjectTypeName(FRowHandle, Ordinal, Name, Name.Capacity));
            return Name.ToString();
        }

        /// <summary>A parameter bound to this row: the library is told its name, direction and type.</summary>
        protected internal override void SetValueType(TDBXValueType ValueType)
        {
            CheckResult(FMethodTable.FDBXParameterRow_SetParameterType(FRowHandle, ValueType.Ordinal, ValueType.Name, ValueType.ChildPosition, ValueType.ParameterDirection, ValueType.DataType, ValueType.SubType, ValueType.Size, ValueType.Precision, ValueType.Scale));
            FParameterCount = Math.Max(FParameterCount, ValueType.Ordinal + 1);
        }

        protected internal override void SetNull(TDBXValue DbxValue)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetNull(FRowHandle, Ordinal(DbxValue)));
        }

        protected internal override void SetString(TDBXAnsiStringValue DbxValue, AnsiString Value)
        {
            string Text = Value.ToString();
            CheckResult(FMethodTable.FDBXWritableRow_SetString(FRowHandle, Ordinal(DbxValue), Text, Text.Length));
        }

        protected internal override void SetAnsiString(TDBXAnsiStringValue DbxValue, AnsiString Value)
        {
            SetString(DbxValue, Value);
        }

        protected internal override void SetWideString(TDBXWideStringValue DbxValue, string Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetWideString(FRowHandle, Ordinal(DbxValue), Value, (Value ?? "").Length));
        }

        protected internal override void SetBoolean(TDBXBooleanValue DbxValue, bool Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetBoolean(FRowHandle, Ordinal(DbxValue), Value ? (LongBool)1 : (LongBool)0));
        }

        protected internal override void SetInt16(TDBXInt16Value DbxValue, short Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetInt16(FRowHandle, Ordinal(DbxValue), Value));
        }

        protected internal override void SetInt32(TDBXInt32Value DbxValue, int Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetInt32(FRowHandle, Ordinal(DbxValue), Value));
        }

        protected internal override void SetInt64(TDBXInt64Value DbxValue, long Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetInt64(FRowHandle, Ordinal(DbxValue), Value));
        }

        protected internal override void SetDouble(TDBXDoubleValue DbxValue, double Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetDouble(FRowHandle, Ordinal(DbxValue), Value));
        }

        protected internal override void SetBCD(TDBXBcdValue DbxValue, ref TBcd Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetBcd(FRowHandle, Ordinal(DbxValue), Value));
        }

        protected internal override void SetDate(TDBXDateValue DbxValue, int Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetDate(FRowHandle, Ordinal(DbxValue), Value));
        }

        protected internal override void SetTime(TDBXTimeValue DbxValue, int Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetTime(FRowHandle, Ordinal(DbxValue), Value));
        }

        protected internal override void SetTimestamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetTimeStamp(FRowHandle, Ordinal(DbxValue), ref Value));
        }

        protected internal override void SetDynamicBytes(TDBXValue DbxValue, long Offset, byte[] Buffer, long BufferOffset, long Length)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetBytes(FRowHandle, Ordinal(DbxValue), Offset, Buffer, Buffer != null ? Buffer.Length : 0, BufferOffset, Length));
        }

        static TDBXDynalinkRow()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalink).TypeHandle);
        }
    }

    /// <summary>
    /// A command under the handle its library's connection made for the command type: the text
    /// runs at once, or prepared with the parameter row's values; a result set is a dynalink reader.
    /// </summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public class TDBXDynalinkCommand : TDBXCommand
    {
        protected internal IntPtr FCommandHandle;
        protected internal TDBXMethodTable FMethodTable;
        internal TDBXDynalinkRow FParameterRow;
        internal bool FDerivedPrepared;

        public TDBXDynalinkCommand(TDBXContext DBXContext, IntPtr ConnectionHandle, TDBXMethodTable MethodTable, string CommandType) : base(DBXContext)
        {
            FMethodTable = MethodTable;
            CheckResult(FMethodTable.FDBXConnection_CreateCommand(ConnectionHandle, CommandType, out FCommandHandle));
        }

        internal void CheckResult(int DBXResult)
        {
            if (DBXResult != TDBXErrorCodes.None)
                FMethodTable.RaiseError(FDBXContext, DBXResult, FCommandHandle, "");
        }

        private TDBXReader CreateReader(IntPtr ReaderHandle)
        {
            if (ReaderHandle == IntPtr.Zero)
                return null;
            return new TDBXDynalinkReader(FDBXContext, ReaderHandle, FMethodTable, new TDBXDynalinkByteReader(FDBXContext, ReaderHandle, FMethodTable));
        }

        protected internal override void SetRowSetSize(long RowSetSize)
        {
            CheckResult(FMethodTable.FDBXCommand_SetRowSetSize(FCommandHandle, RowSetSize));
        }

        protected internal override void SetMaxBlobSize(long MaxBlobSize)
        {
            CheckResult(FMethodTable.FDBXCommand_SetMaxBlobSize(FCommandHandle, MaxBlobSize));
        }

        protected internal override long GetRowsAffected()
        {
            long Rows;
            CheckResult(FMethodTable.FDBXCommand_GetRowsAffected(FCommandHandle, out Rows));
            return Rows;
        }

        protected internal override TDBXRow CreateParameterRow()
        {
            IntPtr RowHandle;
            CheckResult(FMethodTable.FDBXCommand_CreateParameterRow(FCommandHandle, out RowHandle));
            FParameterRow = new TDBXDynalinkRow(FDBXContext, FMethodTable, RowHandle);
            return FParameterRow;
        }

        protected internal override void DerivedOpen()
        {
        }

        protected internal override void DerivedClose()
        {
            if (FCommandHandle != IntPtr.Zero)
            {
                CheckResult(FMethodTable.FDBXBase_Close(FCommandHandle));
                FCommandHandle = IntPtr.Zero;
            }
        }

        protected internal override void DerivedPrepare()
        {
            CheckResult(FMethodTable.FDBXCommand_Prepare(FCommandHandle, Text, FParameterRow == null ? 0 : FParameterRow.FParameterCount));
            FDerivedPrepared = true;
        }

        protected internal override TDBXReader DerivedExecuteQuery()
        {
            IntPtr ReaderHandle;
            if (FDerivedPrepared)
                CheckResult(FMethodTable.FDBXCommand_Execute(FCommandHandle, out ReaderHandle));
            else
                CheckResult(FMethodTable.FDBXCommand_ExecuteImmediate(FCommandHandle, Text, out ReaderHandle));
            return CreateReader(ReaderHandle);
        }

        protected internal override void DerivedExecuteUpdate()
        {
            TDBXReader Reader = DerivedExecuteQuery();
            if (Reader != null)
                Reader.Free();
        }

        protected internal override TDBXReader DerivedGetNextReader()
        {
            IntPtr ReaderHandle;
            CheckResult(FMethodTable.FDBXCommand_GetNextReader(FCommandHandle, out ReaderHandle));
            return CreateReader(ReaderHandle);
        }

        static TDBXDynalinkCommand()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalink).TypeHandle);
        }
    }

    partial class TDBXDynalinkConnection
    {
        /// <summary>A command type that the driver's command factories make (Dbx.MetaData ...) is theirs; any other the library's.</summary>
        protected internal override TDBXCommand CreateMorphCommand(TDBXCommand MorphicCommand)
        {
            TDBXCommand Result = base.CreateMorphCommand(MorphicCommand);
            if (Result == null)
                Result = new TDBXDynalinkCommand(FDBXContext, FConnectionHandle, FMethodTable, MorphicCommand.CommandType);
            return Result;
        }
    }
}
