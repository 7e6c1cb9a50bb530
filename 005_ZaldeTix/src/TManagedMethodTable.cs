/*
 * Supplies the function table used by the dynalink reader, driver and connection classes.
 * Constructed with a library handle, it resolves only two entries from that library with
 * GetProcAddress and binds every other entry to a static managed routine on the DBXDynalinkManaged
 * unit class. LoadMethods must run before any entry is called, because the constructor only stores
 * the handle. Dispose only sets a flag.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Runtime.InteropServices;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXDynalinkManaged")]
	public class TManagedMethodTable : TDBXMethodTable, IDisposable
	{
		/// <summary>
		/// Handle of the loaded library; LoadMethod reads it, and nothing here frees it.
		/// </summary>
		private IntPtr FLibraryHandle;
		/// <summary>
		/// Set to true by the first Dispose call; nothing in this class reads it back.
		/// </summary>
		protected internal bool Disposed_ = false;
		public TManagedMethodTable([THandle] IntPtr LibraryHandle)
		{
			FLibraryHandle = LibraryHandle;
		}
		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			// Repeated calls are harmless because the flag is only ever set, never cleared.
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Looks up an exported function by name in FLibraryHandle.
		/// </summary>
		public  override IntPtr LoadMethod(System.String MethodName)
		{
			IntPtr result;
			IntPtr pointer = Elrevia.Vcl.Units.Windows.GetProcAddress(FLibraryHandle, MethodName);
			// A zero address means the export was not found; the TDBXError carries code 22 and a
			// message formatted with the missing name, instead of returning a null pointer for a
			// later delegate to fail on.
			if (pointer == IntPtr.Zero)
			{
				throw new TDBXError(22, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SDllProcLoadError"),new System.Object[]{MethodName}));
			}
			result = pointer;
			return result;
		}
		/// <summary>
		/// Assigns the entries in order. If DBXLoader_GetDriver is missing, LoadMethod raises
		/// before any field is set. If DBXDriver_GetVersion is missing, every entry above it is
		/// already bound, but the connection, command, parameter and reader entries below it stay
		/// unassigned.
		/// </summary>
		public override void LoadMethods()
		{
			// GetDelegateForFunctionPointer builds a delegate of the given type over the native
			// address, and the as cast gives it the field's static type.
			FDBXLoader_GetDriver = Marshal.GetDelegateForFunctionPointer(LoadMethod("DBXLoader_GetDriver"), typeof(TDBXLoader_GetDriver)) as TDBXLoader_GetDriver;
			// From here on, each entry except GetVersion wraps a static managed routine, so no
			// library lookup takes place and these assignments cannot fail for a missing export.
			FDBXBase_GetErrorMessageLength = new TDBXCommon_GetErrorMessageLength(ZaldeTix.Units.DBXDynalinkManaged.DBXBase_GetErrorMessageLength);
			FDBXBase_GetErrorMessage = new TDBXCommon_GetErrorMessage(ZaldeTix.Units.DBXDynalinkManaged.DBXBase_GetErrorMessage);
			// This is the entry TDBXDynalinkReader.DerivedClose calls to release its handle.
			FDBXBase_Close = new TDBXCommon_Close(ZaldeTix.Units.DBXDynalinkManaged.DBXBase_Close);
			FDBXRow_GetString = new TDBXRow_GetString(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetString);
			FDBXRow_GetWideString = new TDBXRow_GetWideString(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetWideString);
			FDBXRow_GetBoolean = new TDBXRow_GetBoolean(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetBoolean);
			FDBXRow_GetUInt8 = new TDBXRow_GetUInt8(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetUInt8);
			FDBXRow_GetInt8 = new TDBXRow_GetInt8(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetInt8);
			FDBXRow_GetInt16 = new TDBXRow_GetInt16(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetInt16);
			FDBXRow_GetInt32 = new TDBXRow_GetInt32(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetInt32);
			FDBXRow_GetInt64 = new TDBXRow_GetInt64(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetInt64);
			FDBXRow_GetSingle = new TDBXRow_GetSingle(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetSingle);
			FDBXRow_GetDouble = new TDBXRow_GetDouble(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetDouble);
			FDBXRow_GetBcd = new TDBXRow_GetBcd(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetBcd);
			FDBXRow_GetTimeStamp = new TDBXRow_GetTimeStamp(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetTimeStamp);
			FDBXRow_GetTimeStampOffset = new TDBXRow_GetTimeStampOffset(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetTimeStampOffset);
			FDBXRow_GetTime = new TDBXRow_GetTime(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetTime);
			FDBXRow_GetDate = new TDBXRow_GetDate(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetDate);
			// Every fixed-width getter in TDBXDynalinkByteReader routes through this one entry.
			FDBXRow_GetFixedBytes = new TDBXRow_GetFixedBytes(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetFixedBytes);
			// Used by the byte reader's GetByteLength and GetBytes respectively.
			FDBXRow_GetByteLength = new TDBXRow_GetByteLength(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetByteLength);
			FDBXRow_GetBytes = new TDBXRow_GetBytes(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetBytes);
			FDBXRow_GetObjectTypeName = new TDBXRow_GetObjectTypeName(ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetObjectTypeName);
			// The writable-row setters mirror the getters above, one entry per value type plus
			// SetNull.
			FDBXWritableRow_SetNull = new TDBXWritableRow_SetNull(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetNull);
			FDBXWritableRow_SetString = new TDBXWritableRow_SetString(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetString);
			FDBXWritableRow_SetWideString = new TDBXWritableRow_SetWideString(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetWideString);
			FDBXWritableRow_SetBoolean = new TDBXWritableRow_SetBoolean(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetBoolean);
			FDBXWritableRow_SetUInt8 = new TDBXWritableRow_SetUInt8(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetUInt8);
			FDBXWritableRow_SetInt8 = new TDBXWritableRow_SetInt8(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetInt8);
			FDBXWritableRow_SetInt16 = new TDBXWritableRow_SetInt16(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetInt16);
			FDBXWritableRow_SetInt32 = new TDBXWritableRow_SetInt32(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetInt32);
			FDBXWritableRow_SetInt64 = new TDBXWritableRow_SetInt64(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetInt64);
			FDBXWritableRow_SetSingle = new TDBXWritableRow_SetSingle(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetSingle);
			FDBXWritableRow_SetDouble = new TDBXWritableRow_SetDouble(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetDouble);
			FDBXWritableRow_SetBcd = new TDBXWritableRow_SetBcd(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetBcd);
			FDBXWritableRow_SetTimeStamp = new TDBXWritableRow_SetTimeStamp(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetTimeStamp);
			FDBXWritableRow_SetTimeStampOffset = new TDBXWritableRow_SetTimeStampOffset(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetTimeStampOffset);
			FDBXWritableRow_SetTime = new TDBXWritableRow_SetTime(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetTime);
			FDBXWritableRow_SetDate = new TDBXWritableRow_SetDate(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetDate);
			FDBXWritableRow_SetBytes = new TDBXWritableRow_SetBytes(ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetBytes);
			// TDBXDynalinkDriverManaged.CreateConnection calls this entry to obtain a new
			// connection handle.
			FDBXDriver_CreateConnection = new TDBXDriver_CreateConnection(ZaldeTix.Units.DBXDynalinkManaged.DBXDriver_CreateConnection);
			// The second and last entry resolved from the library itself, so the library must
			// export DBXDriver_GetVersion as well as DBXLoader_GetDriver.
			FDBXDriver_GetVersion = Marshal.GetDelegateForFunctionPointer(LoadMethod("DBXDriver_GetVersion"), typeof(TDBXDriver_GetVersion)) as TDBXDriver_GetVersion;
			FDBXConnection_Connect = new TDBXConnection_Connect(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Connect);
			FDBXConnection_Disconnect = new TDBXConnection_Disconnect(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Disconnect);
			FDBXConnection_SetCallbackEvent = new TDBXConnection_SetCallbackEvent(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_SetCallbackEvent);
			FDBXConnection_CreateCommand = new TDBXConnection_CreateCommand(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_CreateCommand);
			FDBXConnection_BeginTransaction = new TDBXConnection_BeginTransaction(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_BeginTransaction);
			FDBXConnection_Commit = new TDBXConnection_Commit(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Commit);
			FDBXConnection_Rollback = new TDBXConnection_Rollback(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Rollback);
			FDBXConnection_GetIsolation = new TDBXConnection_GetIsolation(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_GetIsolation);
			FDBXConnection_GetVendorProperty = new TDBXConnection_GetVendorProperty(ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_GetVendorProperty);
			FDBXCommand_CreateParameterRow = new TDBXCommand_CreateParameterRow(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_CreateParameterRow);
			FDBXCommand_Prepare = new TDBXCommand_Prepare(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_Prepare);
			FDBXCommand_Execute = new TDBXCommand_Execute(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_Execute);
			FDBXCommand_ExecuteImmediate = new TDBXCommand_ExecuteImmediate(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_ExecuteImmediate);
			FDBXCommand_GetNextReader = new TDBXCommand_GetNextReader(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_GetNextReader);
			FDBXCommand_GetRowsAffected = new TDBXCommand_GetRowsAffected(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_GetRowsAffected);
			FDBXCommand_SetMaxBlobSize = new TDBXCommand_SetMaxBlobSize(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_SetMaxBlobSize);
			FDBXCommand_SetRowSetSize = new TDBXCommand_SetRowSetSize(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_SetRowSetSize);
			FDBXCommand_GetParameterCount = new TDBXCommand_GetParameterCount(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_GetParameterCount);
			FDBXCommand_GetParameterType = new TDBXCommand_GetParameterType(ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_GetParameterType);
			FDBXParameterRow_SetParameterType = new TDBXParameterRow_SetParameterType(ZaldeTix.Units.DBXDynalinkManaged.DBXParameterRow_SetParameterType);
			// The column-count and column-metadata entries feed the TDBXDynalinkReader
			// constructor, and Next drives its DerivedNext.
			FDBXReader_GetColumnCount = new TDBXReader_GetColumnCount(ZaldeTix.Units.DBXDynalinkManaged.DBXReader_GetColumnCount);
			FDBXReader_GetColumnMetadata = new TDBXReader_GetColumnMetadata(ZaldeTix.Units.DBXDynalinkManaged.DBXReader_GetColumnMetadata);
			FDBXReader_Next = new TDBXReader_Next(ZaldeTix.Units.DBXDynalinkManaged.DBXReader_Next);
		}

		/// <summary>
		/// Runs the DBXDynalinkManaged unit's static constructor before this class is used, so that
		/// unit's setup is done before LoadMethods binds delegates to its routines.
		/// </summary>
		static TManagedMethodTable()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
		}
	}
}
