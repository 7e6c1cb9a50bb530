/*
 * Delegate signatures for calling a native driver's exported functions: preparing and running
 * commands, reading parameters and row counts, setting sizes, closing, fetching error text, and a
 * trace callback. Each takes the native object as its first nint Handle. Apart from the callback,
 * each returns an int, and any results come back through out parameters or a caller-supplied
 * buffer.
 */
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate CBRType DBXTraceCallback(nint Handle, int TraceCategory, [MarshalAs(UnmanagedType.LPWStr)] string TraceMessage);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_CreateParameterRow(nint Handle, out nint Parameters);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_Execute(nint Handle, out nint Reader);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_ExecuteImmediate(nint Handle, string SQL, out nint Reader);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_GetNextReader(nint Handle, out nint Reader);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_GetParameterCount(nint Handle, out int ParameterCount);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_GetParameterType(nint Handle, int Ordinal, out int DBXType, out int DBXSubType, out long Size, out long Precision, out int Scale, out LongBool Nullable);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_GetRowsAffected(nint Handle, out long Rows);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_Prepare(nint Handle, string SQL, int Count);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_SetMaxBlobSize(nint Handle, long MaxBlobSize);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommand_SetRowSetSize(nint Handle, long RowSetSize);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommon_Close(nint Handle);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommon_GetErrorMessage(nint Handle, int LastErrorCode, System.Text.StringBuilder ErrorMessage);
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXCommon_GetErrorMessageLength(nint Handle, int LastErrorCode, out int ErrorLen);
}
