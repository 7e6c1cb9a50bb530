/*
 * Declares the managed entry points into the native dbxadapter.dll library and forces the type
 * initialization this unit relies on. Every entry point returns an int and passes its other
 * results back through out parameters. Most of them take an IntPtr handle as the object to act on.
 * The out handles feed later calls: a driver handle yields a connection, a connection yields
 * commands and transaction handles, and a command yields parameter rows and readers, which the row
 * getters and setters then take. The static constructor runs a fixed list of class constructors
 * before calling Initialization.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace ZaldeTix.Units
{
	/// <summary>
	/// Has only static members: the extern declarations, a nested holder class, the static
	/// constructor and Initialization.
	/// </summary>
	sealed public class DBXDynalinkManaged
	{

		/// <summary>
		/// Reports the message length for LastErrorCode through ErrorLen, which gives a size for
		/// the StringBuilder passed to DBXBase_GetErrorMessage.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXBase_GetErrorMessageLength([In] IntPtr DBX_Handle, [In] int LastErrorCode, out int ErrorLen);

		/// <summary>
		/// The marshaller hands native code a buffer the size of the StringBuilder's capacity and
		/// copies the text back after the call, so the builder must be given enough capacity
		/// beforehand.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXBase_GetErrorMessage([In] IntPtr DBX_Handle, [In] int LastErrorCode, [Out] StringBuilder ErrorMessage);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXBase_Close([In] IntPtr Handle);

		/// <summary>
		/// Declared with CharSet.Ansi, unlike DBXRow_GetWideString below, so the StringBuilder
		/// buffer is marshalled as single-byte ANSI characters rather than UTF-16.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Ansi)]
		internal static extern int DBXRow_GetString([In] IntPtr Handle, [In] int Ordinal, [Out] StringBuilder Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetWideString([In] IntPtr Handle, [In] int Ordinal, [Out] StringBuilder Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetBoolean([In] IntPtr Handle, [In] int Ordinal, out LongBool Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetUInt8([In] IntPtr Handle, [In] int Ordinal, out byte Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetInt8([In] IntPtr Handle, [In] int Ordinal, out sbyte Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetInt16([In] IntPtr Handle, [In] int Ordinal, out short Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetInt32([In] IntPtr Handle, [In] int Ordinal, out int Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetInt64([In] IntPtr Handle, [In] int Ordinal, out long Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetSingle([In] IntPtr Handle, [In] int Ordinal, out float Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetDouble([In] IntPtr Handle, [In] int Ordinal, out double Value, out LongBool IsNull);

		/// <summary>
		/// The TBcd struct is filled by the native side and copied back through the out parameter.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetBcd([In] IntPtr Handle, [In] int Ordinal, out TBcd Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetTimeStamp([In] IntPtr Handle, [In] int Ordinal, out TSQLTimeStamp Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetTimeStampOffset([In] IntPtr Handle, [In] int Ordinal, out TSQLTimeStampOffset Value, out LongBool IsNull);

		/// <summary>
		/// The time value travels as a plain int, tagged with the TDBXTime attribute;
		/// DBXRow_GetDate does the same with TDBXDate.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetTime([In] IntPtr Handle, [In] int Ordinal, [TDBXTime] out int Value, out LongBool IsNull);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetDate([In] IntPtr Handle, [In] int Ordinal, [TDBXDate] out int Value, out LongBool IsNull);

		/// <summary>
		/// Reports the value's byte length as a long, which a caller can use to size the array
		/// passed to DBXRow_GetBytes.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetByteLength([In] IntPtr Handle, [In] int Ordinal, out long Length, out LongBool IsNull);

		/// <summary>
		/// Value is marked [Out], so bytes written by native code are copied back into the managed
		/// array, starting at the position given by ValueOffset.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetFixedBytes([In] IntPtr Handle, [In] int Ordinal, [Out] byte[] Value, [In] int LastIndex, [In] int ValueOffset, out LongBool IsNull);

		/// <summary>
		/// Offset is a long position within the stored value, and ValueOffset and Length place the
		/// copied bytes inside Value. ReturnLength reports how many bytes came back, which can be
		/// fewer than Length.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetBytes([In] IntPtr Handle, [In] int Ordinal, [In] long Offset, [Out] byte[] Value, [In] int LastIndex, [In] long ValueOffset, [In] long Length, out long ReturnLength, out LongBool IsNull);

		/// <summary>
		/// MaxLength tells native code the most it may write, so it should not exceed the
		/// StringBuilder's capacity.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXRow_GetObjectTypeName([In] IntPtr Handle, [In] int Ordinal, [Out] StringBuilder Value, [In] int MaxLength);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Ansi)]
		internal static extern int DBXWritableRow_SetNull([In] IntPtr Handle, [In] int Ordinal);

		/// <summary>
		/// The string is marshalled as a null-terminated ANSI string (LPStr), and Length is passed
		/// separately as a long. Characters outside the ANSI code page do not survive the
		/// conversion; SetWideString below keeps UTF-16.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Ansi)]
		internal static extern int DBXWritableRow_SetString([In] IntPtr Handle, [In] int Ordinal, [In] [MarshalAs(UnmanagedType.LPStr)] string Value, [In] long Length);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetWideString([In] IntPtr Handle, [In] int Ordinal, [In] [MarshalAs(UnmanagedType.LPWStr)] string Value, [In] long Length);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetBoolean([In] IntPtr Handle, [In] int Ordinal, [In] LongBool Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetUInt8([In] IntPtr Handle, [In] int Ordinal, [In] byte Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetInt8([In] IntPtr Handle, [In] int Ordinal, [In] sbyte Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetInt16([In] IntPtr Handle, [In] int Ordinal, [In] short Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetInt32([In] IntPtr Handle, [In] int Ordinal, [In] int Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetInt64([In] IntPtr Handle, [In] int Ordinal, [In] long Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetSingle([In] IntPtr Handle, [In] int Ordinal, [In] float Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetDouble([In] IntPtr Handle, [In] int Ordinal, [In] double Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetBcd([In] IntPtr Handle, [In] int Ordinal, [In] TBcd Value);

		/// <summary>
		/// TSQLTimeStamp is passed by ref, so native code receives a pointer to the caller's
		/// struct. SetBcd above passes TBcd by value instead.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetTimeStamp([In] IntPtr Handle, [In] int Ordinal, [In]  ref TSQLTimeStamp Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetTimeStampOffset([In] IntPtr Handle, [In] int Ordinal, [In]  ref TSQLTimeStampOffset Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetTime([In] IntPtr Handle, [In] int Ordinal, [In] [TDBXTime] int Value);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetDate([In] IntPtr Handle, [In] int Ordinal, [In] [TDBXDate] int Value);

		/// <summary>
		/// BlobOffset is the write position within the stored value, while ValueOffset and Length
		/// select the part of the Value array to send.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXWritableRow_SetBytes([In] IntPtr Handle, [In] int Ordinal, [In] long BlobOffset, [In] byte[] Value, [In] int LastIndex, [In] long ValueOffset, [In] long Length);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXDriver_CreateConnection([In] IntPtr Handle, out IntPtr pConn);

		/// <summary>
		/// Names and Values both declare Count as their size through SizeParamIndex, so callers
		/// keep the two arrays the same length and pass that length as Count. For example, two
		/// properties means Count = 2 with Names[0..1] and Values[0..1].
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_Connect([In] IntPtr Handle, [In] int Count, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] string[] Names, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] string[] Values);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_Disconnect([In] IntPtr Handle);

		/// <summary>
		/// The DBXTraceCallback delegate is marshalled to a native function pointer. The caller
		/// must keep the delegate reachable for as long as native code may call it, because the
		/// marshaller does not hold it past this call.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_SetCallbackEvent([In] IntPtr Handle, [In] IntPtr CallbackHandle, [In] DBXTraceCallback CallbackEvent);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_CreateCommand([In] IntPtr Handle, [In] string CommandType, out IntPtr pCommand);

		/// <summary>
		/// The handle returned in TransactionHandle has the same IntPtr type that Commit and
		/// Rollback take alongside the connection handle.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_BeginTransaction([In] IntPtr Handle, out IntPtr TransactionHandle, [In] int IsolationLevel);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_Commit([In] IntPtr Handle, [In] IntPtr TransactionHandle);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_Rollback([In] IntPtr Handle, [In] IntPtr TransactionHandle);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_GetIsolation([In] IntPtr Handle, out int IsolationLevel);

		/// <summary>
		/// The vendor property value is written into the StringBuilder, and MaxLength limits how
		/// much is written, as with DBXRow_GetObjectTypeName.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXConnection_GetVendorProperty([In] IntPtr Handle, [In] string Name, [Out] StringBuilder Value, [In] int MaxLength);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_CreateParameterRow([In] IntPtr Handle, out IntPtr parametersHandle);

		/// <summary>
		/// Takes the SQL text together with a Count.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_Prepare([In] IntPtr Handle, [In] string SQL, [In] int Count);

		/// <summary>
		/// Executes the command with no SQL argument and returns a reader handle through Reader.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_Execute([In] IntPtr Handle, out IntPtr Reader);

		/// <summary>
		/// Unlike DBXCommand_Execute, the SQL text is passed directly in this call.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_ExecuteImmediate([In] IntPtr Handle, [In] string SQL, out IntPtr Reader);

		/// <summary>
		/// Returns a further reader handle from the same command through Reader.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_GetNextReader([In] IntPtr Handle, out IntPtr Reader);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_GetRowsAffected([In] IntPtr Handle, out long Rows);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_SetMaxBlobSize([In] IntPtr Handle, [In] long MaxBlobSize);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_SetRowSetSize([In] IntPtr Handle, [In] long RowSetSize);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_GetParameterCount([In] IntPtr Handle, out int ParameterCount);

		/// <summary>
		/// Returns the type, subtype, size, precision, scale and nullability of the parameter at
		/// Ordinal through out parameters. These match the inputs DBXParameterRow_SetParameterType
		/// takes, apart from Name, ChildPosition and eParamType.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXCommand_GetParameterType([In] IntPtr Handle, [In] int Ordinal, out int DBXType, out int DBXSubType, out long Size, out long Precision, out int Scale, out LongBool Nullable);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXParameterRow_SetParameterType([In] IntPtr Handle, [In] int Ordinal, [In] string Name, [In] int ChildPosition, [In] int eParamType, [In] int DBXType, [In] int DBXSubType, [In] long Size, [In] long Precision, [In] int Scale);

		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXReader_GetColumnCount([In] IntPtr Handle, out int ColumnCount);

		/// <summary>
		/// The column name comes back in the StringBuilder, which must be given enough capacity
		/// before the call. The numeric metadata comes back through the int outs.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXReader_GetColumnMetadata([In] IntPtr Handle, [In] int Ordinal, [Out] StringBuilder ColumnName, out int ColumnType, out int ColumnSubType, out int Length, out int precision, out int scale, out int flags);

		/// <summary>
		/// Takes only the reader handle and returns just the int status, with no out value.
		/// </summary>
		[DllImport("dbxadapter.dll", CharSet=CharSet.Unicode)]
		internal static extern int DBXReader_Next([In] IntPtr Handle);
		/// <summary>
		/// Declares one static field each of TManagedMethodTable, TDBXDynalinkDriverLoader and
		/// TDBXDynalinkDriverManaged. None of them is assigned here.
		/// </summary>
		static private class UnitTypeReferences
		{
			static TManagedMethodTable TManagedMethodTable;
			static TDBXDynalinkDriverLoader TDBXDynalinkDriverLoader;
			static TDBXDynalinkDriverManaged TDBXDynalinkDriverManaged;
		}
		/// <summary>
		/// Runs each listed class constructor in turn, in the order written, before Initialization.
		/// RuntimeHelpers.RunClassConstructor runs a type's static constructor at most once and
		/// returns without rerunning it if it has already run. This puts the listed types' static
		/// state in place before anything here executes.
		/// </summary>
		static DBXDynalinkManaged()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalink).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCommonTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXClassRegistry).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlTimSt).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommonResStrs).TypeHandle);
			// Runs last, after every listed type has been initialized.
			Initialization();
		}
		/// <summary>
		/// Has no body, so a call to it only makes sure the class's static constructor has already
		/// run.
		/// </summary>
		static public void Initialization()
		{
		}
	}
}
