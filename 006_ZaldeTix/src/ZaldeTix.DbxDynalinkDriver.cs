/*
 * Declares delegate types that give managed signatures to native entry points for a loader,
 * driver, connection, command, reader, row and writable row. Every delegate except the loader and
 * the trace callback takes a native handle as its first nint argument and returns an int status.
 * Results come back through out parameters, or through StringBuilder and byte[] buffers that the
 * caller supplies. Handles obtained through out nint, such as a driver, a connection, a command or
 * a reader, are what later calls take as their Handle, so each object is created from the one
 * before it.
 */
using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
    #region Unit ZaldeTix.DBXDynalink
    #region Delphi Callback Types ZaldeTix.DBXDynalink
    /// <summary>
    /// Runs in the opposite direction from the other delegates: native code calls into managed code
    /// with a handle, a category and a UTF-16 message. An instance passed to
    /// TDBXConnection_SetCallbackEvent must stay referenced for as long as native code may call it,
    /// because the marshaled function pointer does not keep the delegate alive and a collected
    /// delegate would crash the native caller.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate Elrevia.Vcl.CBRType DBXTraceCallback(nint Handle, int TraceCategory, [MarshalAs(UnmanagedType.LPWStr)] string TraceMessage);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_CreateParameterRow(nint Handle, out nint Parameters);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_Execute(nint Handle, out nint Reader);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_ExecuteImmediate(nint Handle, string SQL, out nint Reader);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_GetNextReader(nint Handle, out nint Reader);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_GetRowsAffected(nint Handle, out long Rows);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_Prepare(nint Handle, string SQL, int Count);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_SetMaxBlobSize(nint Handle, long MaxBlobSize);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_SetRowSetSize(nint Handle, long RowSetSize);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommon_Close(nint Handle);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommon_GetErrorMessage(nint Handle, int LastErrorCode, System.Text.StringBuilder ErrorMessage);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommon_GetErrorMessageLength(nint Handle, int LastErrorCode, out int ErrorLen);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_BeginTransaction(nint Handle, out nint TransactionHandle, int IsolationLevel);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_Commit(nint Handle, nint TransactionHandle);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_Connect(nint Handle, int Count, string[] Names, string[] Values);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_CreateCommand(nint Handle, string CommandType, out nint pCommand);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_Disconnect(nint Handle);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_GetIsolation(nint Handle, out int IsolationLevel);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_GetMetaData(nint Handle, out nint pMetaData);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_GetVendorProperty([In] nint Handle, [In, MarshalAs(UnmanagedType.LPWStr)] string Name, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder Value, [In] int MaxLength);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_Rollback(nint Handle, nint TransactionHandle);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXConnection_SetCallbackEvent(nint Handle, nint CallbackHandle, ZaldeTix.DBXTraceCallback CallbackEvent);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXDriver_CreateConnection(nint Handle, out nint pConn);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXDriver_GetVersion([In] nint Handle, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder Version, [In] int MaxLength);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXLoader_GetDriver([In] int Count, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] Names, [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] Values, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder ErrorMessage, out nint pDriver);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXParameterRow_SetParameterType(nint Handle, int Ordinal, string Name, int ChildPosition, int ParamDirection, int DBXType, int DBXSubType, long Size, long Precision, int Scale);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXReader_GetColumnCount(nint Handle, out int ColumnCount);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXReader_GetColumnMetadata(nint Handle, int Ordinal, System.Text.StringBuilder Name, out int ColumnType, out int ColumnSubType, out int Length, out int precision, out int scale, out int flags);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXReader_Next(nint Handle);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetBcd(nint Handle, int Ordinal, out Elrevia.Vcl.TBcd Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetBoolean(nint Handle, int Ordinal, out LongBool Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetByteLength(nint Handle, int Ordinal, out long Length, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetBytes(nint Handle, int Ordinal, long Offset, byte[] Value, int LastIndex, long ValueOffset, long Length, out long ReturnLength, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetDouble(nint Handle, int Ordinal, out double Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetFixedBytes(nint Handle, int Ordinal, byte[] Value, int LastIndex, int ValueOffset, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetInt16(nint Handle, int Ordinal, out short Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetInt32(nint Handle, int Ordinal, out int Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetInt64(nint Handle, int Ordinal, out long Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetObjectTypeName(nint Handle, int Ordinal, System.Text.StringBuilder Value, int MaxLength);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetString(nint Handle, int Ordinal, System.Text.StringBuilder Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetTimeStamp(nint Handle, int Ordinal, out Elrevia.Vcl.TSQLTimeStamp Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetWideString(nint Handle, int Ordinal, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder Value, out LongBool IsNull);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXWritableRow_SetBcd(nint Handle, int Ordinal, Elrevia.Vcl.TBcd Value);
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXWritableRow_SetBoolean(nint Handle, int Ordinal, LongBool Value);
    #endregion
    #endregion
}
