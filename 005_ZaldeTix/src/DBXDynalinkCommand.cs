// The DBXDynalink unit's row and command, which no file holds, written from their callers (the
// dynalink reader makes its row over the reader handle; the parameter list asks the command for
// its parameter row; the dynalink driver makes the command for a connection's morphic command):
// the row reads and writes a library row's columns through the method table, and tells the
// library a parameter's type when the parameter binds its value to the row; the command prepares
// and executes its text in the library and hands back its reader.
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ZaldeTix
{
    /// <summary>A row of a library's reader or a command's parameter row, under its handle.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public class TDBXDynalinkRow : TDBXRow
    {
        /// <summary>
        /// Handle of the library's row. Every read and write passes it with a column ordinal, and
        /// CheckResult reports errors against it.
        /// </summary>
        protected internal IntPtr FRowHandle;
        /// <summary>
        /// Function table of the library that owns the handle. A command hands its own table to the
        /// rows it creates, so the row and the command call the same library.
        /// </summary>
        protected internal TDBXMethodTable FMethodTable;

        public TDBXDynalinkRow(TDBXContext DBXContext, TDBXMethodTable MethodTable, IntPtr RowHandle) : base(DBXContext)
        {
            FMethodTable = MethodTable;
            FRowHandle = RowHandle;
        }

        /// <summary>
        /// Turns a library status into an exception. Any code other than None is raised through the
        /// method table with this row's handle and an empty message, so each wrapper below either
        /// returns normally or throws, and callers never see a raw error code.
        /// </summary>
        protected internal void CheckResult(int DBXResult)
        {
            if (DBXResult != TDBXErrorCodes.None)
                FMethodTable.RaiseError(FDBXContext, DBXResult, FRowHandle, "");
        }

        /// <summary>A builder that holds the column's text: its byte length bounds its characters.</summary>
        private StringBuilder TextBuilder(TDBXValue DbxValue)
        {
            long Length;
            LongBool IsNull;
            // Asks the library for the column's byte length first, so the builder is sized before
            // the text call fills it. The null flag from this call is dropped, because the text
            // call reports it again.
            CheckResult(FMethodTable.FDBXRow_GetByteLength(FRowHandle, DbxValue.ValueType.Ordinal, out Length, out IsNull));
            // Capacity is the larger of that length and the declared type size, plus one. For
            // example, a 10-byte value of a type sized 32 gives 33, and a 40-byte value of the
            // same type gives 41.
            return new StringBuilder((int)Math.Max(Length, DbxValue.ValueType.Size) + 1);
        }

        protected internal override void GetAnsiString(TDBXAnsiStringValue DbxValue, ref StringBuilder AnsiStringBuilder, ref LongBool IsNull)
        {
            // The caller's builder reference is replaced with a fresh builder on every read, so a
            // builder passed in is never filled.
            AnsiStringBuilder = TextBuilder(DbxValue);
            // The library writes the text into the builder and sets IsNull, and both reach the
            // caller through the ref parameters.
            CheckResult(FMethodTable.FDBXRow_GetString(FRowHandle, DbxValue.ValueType.Ordinal, AnsiStringBuilder, out IsNull));
        }

        protected internal override void GetWideString(TDBXWideStringValue DbxValue, ref StringBuilder WideStringBuilder, ref LongBool IsNull)
        {
            // Sized the same way as the ANSI read, then filled by the library's wide-text call.
            WideStringBuilder = TextBuilder(DbxValue);
            CheckResult(FMethodTable.FDBXRow_GetWideString(FRowHandle, DbxValue.ValueType.Ordinal, WideStringBuilder, out IsNull));
        }

        protected internal override void GetBoolean(TDBXBooleanValue DbxValue, ref LongBool Value, ref LongBool IsNull)
        {
            // Each scalar getter makes a single call keyed by the value's ordinal, and the library
            // writes the value and its null flag straight into the caller's ref parameters.
            CheckResult(FMethodTable.FDBXRow_GetBoolean(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetInt16(TDBXInt16Value DbxValue, ref short Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetInt16(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetInt32(TDBXInt32Value DbxValue, ref int Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetInt32(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetInt64(TDBXInt64Value DbxValue, ref long Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetInt64(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetDouble(TDBXDoubleValue DbxValue, ref double Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetDouble(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetBcd(TDBXBcdValue DbxValue, ref TBcd Value, ref LongBool IsNull)
        {
            // BCD values, like timestamps, come back as whole structures written by the library.
            CheckResult(FMethodTable.FDBXRow_GetBcd(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetDate(TDBXDateValue DbxValue, [TDBXDate] ref int Value, ref LongBool IsNull)
        {
            // Dates and times travel as plain integers, in the encodings marked by the TDBXDate
            // and TDBXTime attributes.
            CheckResult(FMethodTable.FDBXRow_GetDate(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetTime(TDBXTimeValue DbxValue, [TDBXTime] ref int Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetTime(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetTimeStamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetTimeStamp(FRowHandle, DbxValue.ValueType.Ordinal, out Value, out IsNull));
        }

        protected internal override void GetBytes(TDBXByteArrayValue DbxValue, long Offset, [In] byte[] Buffer, long BufferOffset, long Length, ref long ReturnLength, ref LongBool IsNull)
        {
            // Copies up to Length bytes of the column into Buffer at BufferOffset, starting at
            // Offset within the value. The library reports the number copied in ReturnLength.
            CheckResult(FMethodTable.FDBXRow_GetBytes(FRowHandle, DbxValue.ValueType.Ordinal, Offset, Buffer, Buffer.Length - 1, BufferOffset, Length, out ReturnLength, out IsNull));
        }

        protected internal override void GetByteLength(TDBXByteArrayValue DbxValue, ref long ByteLength, ref LongBool IsNull)
        {
            CheckResult(FMethodTable.FDBXRow_GetByteLength(FRowHandle, DbxValue.ValueType.Ordinal, out ByteLength, out IsNull));
        }

        protected internal override void GetLength(TDBXValue DbxValue, ref long ByteLength, ref LongBool IsNull)
        {
            // Answers through the same byte-length call as GetByteLength, but for any value type
            // rather than only byte arrays.
            CheckResult(FMethodTable.FDBXRow_GetByteLength(FRowHandle, DbxValue.ValueType.Ordinal, out ByteLength, out IsNull));
        }

        protected internal override string GetObjectTypeName(int Ordinal)
        {
            // Room for 256 characters with 255 passed as the limit leaves one slot beyond the
            // longest name the library is allowed to write.
            StringBuilder Name = new StringBuilder(256);
            CheckResult(FMethodTable.FDBXRow_GetObjectTypeName(FRowHandle, Ordinal, Name, 255));
            return Name.ToString();
        }

        /// <summary>A parameter bound to this row: the library learns its name, direction, type and size.</summary>
        protected internal override void SetValueType(TDBXValueType ValueType)
        {
            // Size, precision, scale and the other settings are read from the value type only at
            // this call, so later changes to them do not reach the library through it.
            CheckResult(FMethodTable.FDBXParameterRow_SetParameterType(FRowHandle, ValueType.Ordinal, ValueType.Name, ValueType.ChildPosition, ValueType.ParameterDirection, ValueType.DataType, ValueType.SubType, ValueType.Size, ValueType.Precision, ValueType.Scale));
        }

        /// <summary>A value set on a parameter goes to the library at once.</summary>
        protected internal override void ValueSet(TDBXWritableValue Value)
        {
            TDBXDriverHelp.SetPendingValue(Value);
        }

        protected internal override void SetNull(TDBXValue DbxValue)
        {
            // Marks the column null in the library. The setters below each write one typed value
            // by ordinal and raise on any failure.
            CheckResult(FMethodTable.FDBXWritableRow_SetNull(FRowHandle, DbxValue.ValueType.Ordinal));
        }

        protected internal override void SetString(TDBXAnsiStringValue DbxValue, [In] AnsiString Value)
        {
            // The ANSI value is turned into a .NET string, and its character count is sent as the
            // length.
            string Text = Value.ToString();
            CheckResult(FMethodTable.FDBXWritableRow_SetString(FRowHandle, DbxValue.ValueType.Ordinal, Text, Text.Length));
        }

        protected internal override void SetAnsiString(TDBXAnsiStringValue DbxValue, [In] AnsiString Value)
        {
            // Both ANSI setters share this one path.
            SetString(DbxValue, Value);
        }

        protected internal override void SetWideString(TDBXWideStringValue DbxValue, [In] string Value)
        {
            // The length passed is the string's character count.
            CheckResult(FMethodTable.FDBXWritableRow_SetWideString(FRowHandle, DbxValue.ValueType.Ordinal, Value, Value.Length));
        }

        protected internal override void SetBoolean(TDBXBooleanValue DbxValue, bool Value)
        {
            // true is sent as -1, with all bits set, and false is sent as 0.
            CheckResult(FMethodTable.FDBXWritableRow_SetBoolean(FRowHandle, DbxValue.ValueType.Ordinal, Value ? (LongBool)(-1) : (LongBool)0));
        }

        protected internal override void SetInt16(TDBXInt16Value DbxValue, short Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetInt16(FRowHandle, DbxValue.ValueType.Ordinal, Value));
        }

        protected internal override void SetInt32(TDBXInt32Value DbxValue, int Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetInt32(FRowHandle, DbxValue.ValueType.Ordinal, Value));
        }

        protected internal override void SetInt64(TDBXInt64Value DbxValue, long Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetInt64(FRowHandle, DbxValue.ValueType.Ordinal, Value));
        }

        protected internal override void SetDouble(TDBXDoubleValue DbxValue, double Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetDouble(FRowHandle, DbxValue.ValueType.Ordinal, Value));
        }

        protected internal override void SetBCD(TDBXBcdValue DbxValue, ref TBcd Value)
        {
            // The BCD reaches the library call as a plain argument even though the caller hands it
            // by reference.
            CheckResult(FMethodTable.FDBXWritableRow_SetBcd(FRowHandle, DbxValue.ValueType.Ordinal, Value));
        }

        protected internal override void SetDate(TDBXDateValue DbxValue, [TDBXDate] int Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetDate(FRowHandle, DbxValue.ValueType.Ordinal, Value));
        }

        protected internal override void SetTime(TDBXTimeValue DbxValue, [TDBXTime] int Value)
        {
            CheckResult(FMethodTable.FDBXWritableRow_SetTime(FRowHandle, DbxValue.ValueType.Ordinal, Value));
        }

        protected internal override void SetTimestamp(TDBXTimeStampValue DbxValue, ref TSQLTimeStamp Value)
        {
            // The timestamp, unlike the BCD, is passed on by reference.
            CheckResult(FMethodTable.FDBXWritableRow_SetTimeStamp(FRowHandle, DbxValue.ValueType.Ordinal, ref Value));
        }

        protected internal override void SetDynamicBytes(TDBXValue DbxValue, long Offset, [In] byte[] Buffer, long BufferOffset, long Length)
        {
            // Writes Length bytes from Buffer, starting at BufferOffset, into the column at Offset
            // within its value.
            CheckResult(FMethodTable.FDBXWritableRow_SetBytes(FRowHandle, DbxValue.ValueType.Ordinal, Offset, Buffer, Buffer.Length - 1, BufferOffset, Length));
        }
    }

    /// <summary>A command of a library's connection, under the handle the connection made it with.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public class TDBXDynalinkCommand : TDBXCommand
    {
        /// <summary>
        /// Handle the connection created the command with. DerivedClose zeroes it, and that is how
        /// a second close is skipped.
        /// </summary>
        protected internal IntPtr FCommandHandle;
        /// <summary>
        /// Method table shared with the connection and passed on to every parameter row and reader
        /// this command creates.
        /// </summary>
        protected internal TDBXMethodTable FMethodTable;
        /// <summary>
        /// The last parameter row created. Each CreateParameterRow call replaces it.
        /// </summary>
        protected internal TDBXDynalinkRow FParameterRow;

        public TDBXDynalinkCommand(TDBXContext DBXContext, IntPtr CommandHandle, TDBXMethodTable MethodTable) : base(DBXContext)
        {
            FCommandHandle = CommandHandle;
            FMethodTable = MethodTable;
        }

        /// <summary>
        /// Same error rule as the row's, but raised against the command handle.
        /// </summary>
        protected internal void CheckResult(int DBXResult)
        {
            if (DBXResult != TDBXErrorCodes.None)
                FMethodTable.RaiseError(FDBXContext, DBXResult, FCommandHandle, "");
        }

        protected internal override TDBXRow CreateParameterRow()
        {
            IntPtr RowHandle;
            // The library makes the row, and the wrapper shares this command's context and method
            // table.
            CheckResult(FMethodTable.FDBXCommand_CreateParameterRow(FCommandHandle, out RowHandle));
            FParameterRow = new TDBXDynalinkRow(FDBXContext, FMethodTable, RowHandle);
            return FParameterRow;
        }

        protected internal override void SetRowSetSize([In] long RowSetSize)
        {
            // Row set size and the maximum blob size are passed straight to the library, and any
            // rejection raises.
            CheckResult(FMethodTable.FDBXCommand_SetRowSetSize(FCommandHandle, RowSetSize));
        }

        protected internal override void SetMaxBlobSize([In] long MaxBlobSize)
        {
            CheckResult(FMethodTable.FDBXCommand_SetMaxBlobSize(FCommandHandle, MaxBlobSize));
        }

        protected internal override long GetRowsAffected()
        {
            long Rows;
            // Returns the count the library reports, or throws if the call fails.
            CheckResult(FMethodTable.FDBXCommand_GetRowsAffected(FCommandHandle, out Rows));
            return Rows;
        }

        private TDBXReader CreateReader(IntPtr ReaderHandle)
        {
            // A zero handle means the library produced no result set, which callers see as a null
            // reader.
            if (ReaderHandle == IntPtr.Zero)
                return null;
            // The reader and its byte reader wrap the same handle and method table.
            return new TDBXDynalinkReader(FDBXContext, ReaderHandle, FMethodTable, new TDBXDynalinkByteReader(FDBXContext, ReaderHandle, FMethodTable));
        }

        protected internal override TDBXReader DerivedGetNextReader()
        {
            IntPtr ReaderHandle;
            // Asks the library for the next result set. When none is left the handle is zero and
            // the result is null.
            CheckResult(FMethodTable.FDBXCommand_GetNextReader(FCommandHandle, out ReaderHandle));
            return CreateReader(ReaderHandle);
        }

        /// <summary>
        /// Opening makes no library call, because the handle already exists from construction.
        /// </summary>
        protected internal override void DerivedOpen()
        {
        }

        protected internal override void DerivedClose()
        {
            // Closes only once. The handle is zeroed after a successful close, while a failed
            // close throws before that step and leaves the handle set.
            if (FCommandHandle != IntPtr.Zero)
            {
                CheckResult(FMethodTable.FDBXBase_Close(FCommandHandle));
                FCommandHandle = IntPtr.Zero;
            }
        }

        protected internal override void DerivedPrepare()
        {
            // Sends the command text to the library, always with 0 as the third argument.
            CheckResult(FMethodTable.FDBXCommand_Prepare(FCommandHandle, FText, 0));
            // Set only after the prepare call returns normally, since CheckResult throws on
            // failure. A failed prepare is therefore tried again on the next execute.
            FPrepared = true;
        }

        protected internal override TDBXReader DerivedExecuteQuery()
        {
            // Prepares on demand, so executing without an explicit prepare still works. A command
            // that is already prepared goes straight to execution.
            if (!FPrepared)
                DerivedPrepare();
            IntPtr ReaderHandle;
            CheckResult(FMethodTable.FDBXCommand_Execute(FCommandHandle, out ReaderHandle));
            // A statement without a result set yields a null reader.
            return CreateReader(ReaderHandle);
        }

        protected internal override void DerivedExecuteUpdate()
        {
            // Updates run through the query path. Any reader returned is closed at once, so its
            // result set is discarded.
            TDBXReader Reader = DerivedExecuteQuery();
            if (Reader != null)
                Reader.Close();
        }
    }

    partial class TDBXDynalinkDriver
    {
        /// <summary>The command factory every dynalink driver registers: a command of the library's connection for the morphic command's type.</summary>
        protected internal TDBXCommand CreateDynalinkCommand(TDBXContext DbxContext, TDBXConnection Connection, TDBXCommand MorphicCommand)
        {
            // The cast requires a connection made by this driver. Any other connection type throws
            // InvalidCastException.
            TDBXDynalinkConnection DynalinkConnection = (TDBXDynalinkConnection)Connection;
            IntPtr CommandHandle;
            // The morphic command's type selects the kind of library command. Failures are
            // reported through the connection's CheckResult, against the connection handle,
            // because no command handle exists yet.
            DynalinkConnection.CheckResult(DynalinkConnection.FMethodTable.FDBXConnection_CreateCommand(DynalinkConnection.FConnectionHandle, MorphicCommand.GetCommandType(), out CommandHandle));
            // The new command shares the connection's method table and takes the given context.
            return new TDBXDynalinkCommand(DbxContext, CommandHandle, DynalinkConnection.FMethodTable);
        }
    }
}
