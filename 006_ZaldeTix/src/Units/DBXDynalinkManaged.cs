/*
 * Exposes the native functions of dbxadapter30.dll to managed code through platform-invoke
 * declarations, grouped by what they act on: error text, rows read and written, the driver,
 * connections, commands, parameter rows and readers. Every declaration takes a nint handle first
 * and returns an int, and new connection, command, transaction and reader handles come back
 * through out nint parameters. The class keeps no state of its own; callers hold the handles and
 * pass them back in. The static constructor forces a fixed list of other types to initialize
 * first.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ZaldeTix;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix.Units
{
   public sealed class DBXDynalinkManaged
   {
      /// <summary>
      /// ErrorLen comes back through its out parameter, separate from the int return, and gives a
      /// length a caller can use to size the StringBuilder passed to DBXBase_GetErrorMessage for
      /// the same handle and code.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXBase_GetErrorMessageLength", CharSet=CharSet.Unicode)]
      internal static extern int DBXBase_GetErrorMessageLength(
            [In] nint DBX_Handle,
            [In] int LastErrorCode,
            out int ErrorLen);

      /// <summary>
      /// Native code writes UTF-16 text into the builder's existing buffer, so its capacity has to
      /// be set before the call, because no length is passed with it.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXBase_GetErrorMessage", CharSet=CharSet.Unicode)]
      internal static extern int DBXBase_GetErrorMessage(
            [In] nint DBX_Handle,
            [In] int LastErrorCode,
            [Out] StringBuilder ErrorMessage);

      /// <summary>
      /// Takes only the handle, so the int return is the sole result.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXBase_Close", CharSet=CharSet.Unicode)]
      internal static extern int DBXBase_Close(
            [In] nint Handle);

      /// <summary>
      /// CharSet.Ansi makes the builder's buffer hold narrow characters, which are converted to a
      /// .NET string with the system code page on return, unlike DBXRow_GetWideString, whose buffer
      /// holds UTF-16; capacity must again be set beforehand.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetString", CharSet=CharSet.Ansi)]
      internal static extern int DBXRow_GetString(
            [In] nint Handle,
            [In] int Ordinal,
            [Out] StringBuilder Value,
            out LongBool IsNull);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetWideString", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetWideString(
            [In] nint Handle,
            [In] int Ordinal,
            [Out] StringBuilder Value,
            out LongBool IsNull);

      /// <summary>
      /// Value and IsNull arrive as two separate outs, a pairing that recurs in the DBXRow getters
      /// below, so Value alone cannot tell a caller whether the column was null.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetBoolean", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetBoolean(
            [In] nint Handle,
            [In] int Ordinal,
            out LongBool Value,
            out LongBool IsNull);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetInt16", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetInt16(
            [In] nint Handle,
            [In] int Ordinal,
            out short Value,
            out LongBool IsNull);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetInt32", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetInt32(
            [In] nint Handle,
            [In] int Ordinal,
            out int Value,
            out LongBool IsNull);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetInt64", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetInt64(
            [In] nint Handle,
            [In] int Ordinal,
            out long Value,
            out LongBool IsNull);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetDouble", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetDouble(
            [In] nint Handle,
            [In] int Ordinal,
            out double Value,
            out LongBool IsNull);

      /// <summary>
      /// TBcd and TSQLTimeStamp are filled in place as structures through out, so their managed
      /// layouts must match the bytes the native side writes.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetBcd", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetBcd(
            [In] nint Handle,
            [In] int Ordinal,
            out TBcd Value,
            out LongBool IsNull);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetTimeStamp", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetTimeStamp(
            [In] nint Handle,
            [In] int Ordinal,
            out TSQLTimeStamp Value,
            out LongBool IsNull);

      /// <summary>
      /// Time and date come back as plain int values, and this layer does no conversion on them.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetTime", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetTime(
            [In] nint Handle,
            [In] int Ordinal,
            out int Value,
            out LongBool IsNull);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetDate", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetDate(
            [In] nint Handle,
            [In] int Ordinal,
            out int Value,
            out LongBool IsNull);

      /// <summary>
      /// Length is a 64-bit out value that a caller can read first to size the byte array for
      /// DBXRow_GetFixedBytes or DBXRow_GetBytes.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetByteLength", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetByteLength(
            [In] nint Handle,
            [In] int Ordinal,
            out long Length,
            out LongBool IsNull);

      /// <summary>
      /// The byte array is pinned for the call and native code writes into it directly; LastIndex
      /// and ValueOffset are plain ints that the marshaller does not check, so keep them within the
      /// array's length.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetFixedBytes", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetFixedBytes(
            [In] nint Handle,
            [In] int Ordinal,
            [Out] byte[] Value,
            [In] int LastIndex,
            [In] int ValueOffset,
            out LongBool IsNull);

      /// <summary>
      /// Offset and ValueOffset are 64-bit while LastIndex is an int, so the managed array stays
      /// limited to int indexes even when the source value is larger.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetBytes", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetBytes(
            [In] nint Handle,
            [In] int Ordinal,
            [In] long Offset,
            [Out] byte[] Value,
            [In] int LastIndex,
            [In] long ValueOffset,
            long Length,
            out long ReturnLength,
            out LongBool IsNull);

      /// <summary>
      /// Native code writes into the builder's buffer, so MaxLength should not exceed its capacity.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXRow_GetObjectTypeName", CharSet=CharSet.Unicode)]
      internal static extern int DBXRow_GetObjectTypeName(
            [In] nint Handle,
            [In] int Ordinal,
            [Out] StringBuilder Value,
            [In] int MaxLength);

      /// <summary>
      /// Passes no text, so CharSet.Ansi has no effect on this call.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetNull", CharSet=CharSet.Ansi)]
      internal static extern int DBXWritableRow_SetNull(
            [In] nint Handle,
            [In] int Ordinal);

      /// <summary>
      /// The string is copied to a narrow-character buffer using the system code page, so
      /// characters that code page cannot represent do not survive; Length travels separately as a
      /// long.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetString", CharSet=CharSet.Ansi)]
      internal static extern int DBXWritableRow_SetString(
            [In] nint Handle,
            [In] int Ordinal,
            [In] string Value,
            [In] long Length);

      /// <summary>
      /// The explicit LPWStr keeps the text in UTF-16 regardless of CharSet.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetWideString", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetWideString(
            [In] nint Handle,
            [In] int Ordinal,
            [In] [MarshalAs(UnmanagedType.LPWStr)] string Value,
            [In] long Length);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetBoolean", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetBoolean(
            [In] nint Handle,
            [In] int Ordinal,
            [In] LongBool Value);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetInt16", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetInt16(
            [In] nint Handle,
            [In] int Ordinal,
            [In] short Value);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetInt32", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetInt32(
            [In] nint Handle,
            [In] int Ordinal,
            [In] int Value);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetInt64", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetInt64(
            [In] nint Handle,
            [In] int Ordinal,
            [In] long Value);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetDouble", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetDouble(
            [In] nint Handle,
            [In] int Ordinal,
            [In] double Value);

      /// <summary>
      /// TBcd goes by value here, while DBXWritableRow_SetTimeStamp passes its structure by
      /// reference; each must keep matching the native parameter form, or the native side reads the
      /// wrong bytes.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetBcd", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetBcd(
            [In] nint Handle,
            [In] int Ordinal,
            [In] TBcd Value);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetTimeStamp", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetTimeStamp(
            [In] nint Handle,
            [In] int Ordinal,
            [In] ref TSQLTimeStamp Value);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetTime", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetTime(
            [In] nint Handle,
            [In] int Ordinal,
            [In] int Value);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetDate", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetDate(
            [In] nint Handle,
            [In] int Ordinal,
            [In] int Value);

      /// <summary>
      /// The array goes in only and is not copied back; BlobOffset, ValueOffset and Length are
      /// 64-bit while LastIndex is an int.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXWritableRow_SetBytes", CharSet=CharSet.Unicode)]
      internal static extern int DBXWritableRow_SetBytes(
            [In] nint Handle,
            [In] int Ordinal,
            [In] long BlobOffset,
            [In] byte[] Value,
            int LastIndex,
            [In] long ValueOffset,
            [In] long Length);

      /// <summary>
      /// On return pConn holds a handle written by the native side, and managed code keeps no other
      /// record of it.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXDriver_CreateConnection", CharSet=CharSet.Unicode)]
      internal static extern int DBXDriver_CreateConnection(
            [In] nint Handle,
            out nint pConn);

      /// <summary>
      /// Names and Values are parallel arrays sent with Count, so entries at the same index belong
      /// together, and Count should not exceed either array's length.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_Connect", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_Connect(
            [In] nint Handle,
            [In] int Count,
            [In] string[] Names,
            [In] string[] Values);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_Disconnect", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_Disconnect(
            [In] nint Handle);

      /// <summary>
      /// The delegate is turned into a native function pointer for this call only; the caller must
      /// keep the delegate object reachable for as long as native code may invoke it, because the
      /// garbage collector does not track the native copy.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_SetCallbackEvent", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_SetCallbackEvent(
            [In] nint Handle,
            [In] nint CallbackHandle,
            [In] [MarshalAs(UnmanagedType.FunctionPtr)] DBXTraceCallback CallbackEvent);

      /// <summary>
      /// CommandType goes as UTF-16 under CharSet.Unicode, and the new command handle comes back in
      /// pCommand.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_CreateCommand", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_CreateCommand(
            [In] nint Handle,
            [In] string CommandType,
            out nint pCommand);

      /// <summary>
      /// The handle returned in TransactionHandle is the kind DBXConnection_Commit and
      /// DBXConnection_Rollback take alongside the connection handle.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_BeginTransaction", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_BeginTransaction(
            [In] nint Handle,
            out nint TransactionHandle,
            [In] int IsolationLevel);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_Commit", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_Commit(
            [In] nint Handle,
            [In] nint TransactionHandle);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_Rollback", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_Rollback(
            [In] nint Handle,
            [In] nint TransactionHandle);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_GetIsolation", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_GetIsolation(
            [In] nint Handle,
            out int IsolationLevel);

      /// <summary>
      /// Same buffer rule as DBXRow_GetObjectTypeName: MaxLength should not exceed the builder's
      /// capacity.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXConnection_GetVendorProperty", CharSet=CharSet.Unicode)]
      internal static extern int DBXConnection_GetVendorProperty(
            [In] nint Handle,
            [In] string Name,
            [Out] StringBuilder Value,
            [In] int MaxLength);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_CreateParameterRow", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_CreateParameterRow(
            [In] nint Handle,
            out nint parametersHandle);

      /// <summary>
      /// Prepare carries the SQL text, while DBXCommand_Execute below takes only the command
      /// handle; DBXCommand_ExecuteImmediate instead carries the SQL in the same call that returns
      /// a reader.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_Prepare", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_Prepare(
            [In] nint Handle,
            [In] string SQL,
            [In] int Count);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_Execute", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_Execute(
            [In] nint Handle,
            out nint Reader);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_ExecuteImmediate", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_ExecuteImmediate(
            [In] nint Handle,
            [In] string SQL,
            out nint Reader);

      /// <summary>
      /// The next reader comes back as another handle, in the same out form as DBXCommand_Execute.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_GetNextReader", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_GetNextReader(
            [In] nint Handle,
            out nint Reader);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_GetRowsAffected", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_GetRowsAffected(
            [In] nint Handle,
            out long Rows);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_SetMaxBlobSize", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_SetMaxBlobSize(
            [In] nint Handle,
            [In] long MaxBlobSize);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXCommand_SetRowSetSize", CharSet=CharSet.Unicode)]
      internal static extern int DBXCommand_SetRowSetSize(
            [In] nint Handle,
            [In] long RowSetSize);

      /// <summary>
      /// Parameter kind, type, subtype, size, precision and scale are passed as raw numbers, and
      /// this layer does not check them.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXParameterRow_SetParameterType", CharSet=CharSet.Unicode)]
      internal static extern int DBXParameterRow_SetParameterType(
            [In] nint Handle,
            [In] int Ordinal,
            [In] [MarshalAs(UnmanagedType.LPWStr)] string Name,
            [In] int ChildPosition,
            [In] int eParamType,
            [In] int DBXType,
            [In] int DBXSubType,
            [In] long Size,
            [In] long Precision,
            [In] int Scale);

      [DllImport("dbxadapter30.dll", EntryPoint="DBXReader_GetColumnCount", CharSet=CharSet.Unicode)]
      internal static extern int DBXReader_GetColumnCount(
            [In] nint Handle,
            out int ColumnCount);

      /// <summary>
      /// ColumnName has no length argument, so the builder's capacity must be made large enough
      /// before the call; type, subtype, length, precision, scale and flags come back as separate
      /// out ints.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXReader_GetColumnMetadata", CharSet=CharSet.Unicode)]
      internal static extern int DBXReader_GetColumnMetadata(
            [In] nint Handle,
            [In] int Ordinal,
            [Out] StringBuilder ColumnName,
            out int ColumnType,
            out int ColumnSubType,
            out int Length,
            out int precision,
            out int scale,
            out int flags);

      /// <summary>
      /// Has no out parameter, so the int return is the only result a caller gets from advancing
      /// the reader.
      /// </summary>
      [DllImport("dbxadapter30.dll", EntryPoint="DBXReader_Next", CharSet=CharSet.Unicode)]
      internal static extern int DBXReader_Next(
            [In] nint Handle);

      /// <summary>
      /// Runs before the first use of any static member of this class, extern methods included, and
      /// forces each listed type's static constructor in the order written; RunClassConstructor
      /// does nothing for a type whose static constructor has already run.
      /// </summary>
      static DBXDynalinkManaged()
      {
         RuntimeHelpers.RunClassConstructor(typeof(DBXDynalinkManaged).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(DBXDynalink).TypeHandle);
         // (the DBCommonTypes unit, in no file, is not started)
         RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(ClassRegistry).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlTimSt).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
         ak();
      }

      public static void ak()
      {
      }

      static private class UsedTypes
      {
         private static TManagedMethodTable TManagedMethodTable;
         private static TDBXDynalinkDriverLoader TDBXDynalinkDriverLoader;
         private static TDBXDynalinkDriverManaged TDBXDynalinkDriverManaged;
      }
   }
}
