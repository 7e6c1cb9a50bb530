/*
 * Fills a driver method table from a loaded library: only DBXLoader_GetDriver and
 * DBXDriver_GetVersion are looked up by name in the native library and wrapped as delegates, and
 * every other entry is bound to a static managed method of DBXDynalinkManaged. The constructor
 * only stores the library handle, so LoadMethods must run before any entry is usable. LoadMethod
 * is the single path to the library, and it throws a TDBXError rather than returning a zero
 * pointer. The static constructor forces DBXDynalinkManaged's type initializer to run first.
 * Dispose only sets a flag.
 */
namespace ZaldeTix
{
	/// <summary>Delphi ClassName: TManagedMethodTable</summary>
	[global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalinkManaged")]
	public partial class TManagedMethodTable : global::ZaldeTix.TDBXMethodTable, System.IDisposable
	{
		/// <summary>
		/// Handle of the library the caller has already loaded. This class only reads it, in
		/// LoadMethod, as the module that GetProcAddress searches.
		/// </summary>
		private global::System.IntPtr FLibraryHandle;

		/// <summary>
		/// Set to true by the first Dispose call and never reset. Protected internal, so subclasses
		/// and the rest of the assembly can test it.
		/// </summary>
		protected internal bool Disposed_;

		/// <summary>Delphi Constructor</summary>
		public TManagedMethodTable([global::Elrevia.Vcl.Windows.THandle] System.IntPtr LibraryHandle)
		{
			// No symbols are resolved here. The table's fields stay unassigned until LoadMethods
			// is called.
			this.FLibraryHandle = LibraryHandle;
		}



		/// <summary>Delphi Function</summary>
		public virtual void Dispose()
		{
			// This guard makes repeated Dispose calls harmless. Its only effect is raising the
			// flag, so the library handle and the delegates stay as they were.
			if (!this.Disposed_)
			{
				this.Disposed_ = true;
			}
		}

		/// <summary>Delphi Function</summary>
		public override global::System.IntPtr LoadMethod(string MethodName)
		{
			global::System.IntPtr _Result;
			global::System.IntPtr Funcs;
			// Resolves the exported symbol by its exact name in the stored library. A zero pointer
			// means the library does not export that name.
			Funcs = global::Elrevia.Vcl.Windows.Unit.GetProcAddress((int)this.FLibraryHandle, MethodName);
			if (Funcs == System.IntPtr.Zero)
			{
				// Error code 22 and the resource string SDllProcLoadError form the TDBXError. The
				// string is used as a format template whose argument is the missing method name.
				int ErrorCode = 22;
				string Message = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::ZaldeTix.Units.DBXCommon), "ZaldeTix.DBXCommon:SDllProcLoadError");
				// WideFormat takes its arguments as an object array. Here it is one element
				// holding MethodName.
				object[] __dummyv1 = new object[1];
				__dummyv1[0] = MethodName;
				// Throwing here means a caller never receives a zero pointer. A missing export
				// surfaces as a TDBXError at load time, not as a failed call later.
				throw new global::ZaldeTix.TDBXError(ErrorCode, global::Elrevia.Vcl.Units.SysUtils.WideFormat(Message, __dummyv1));
			}
			// The raw pointer is returned unchanged. Turning it into a typed delegate is left to
			// the caller, as LoadMethods does.
			_Result = Funcs;
			return _Result;
		}

		/// <summary>Delphi Function</summary>
		public override void LoadMethods()
		{
			// First native entry. LoadMethod's pointer is wrapped by
			// Marshal.GetDelegateForFunctionPointer as a TDBXLoader_GetDriver. If the export is
			// missing, the exception leaves this and every later field unassigned.
			this.FDBXLoader_GetDriver = ((object)global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(this.LoadMethod("DBXLoader_GetDriver"), typeof(global::ZaldeTix.TDBXLoader_GetDriver))) as global::ZaldeTix.TDBXLoader_GetDriver;
			// From here the entries are bound straight to static methods of DBXDynalinkManaged
			// with no library lookup, so these assignments cannot fail for a missing export. They
			// cover the error, row, writable-row and driver-creation entries.
			this.FDBXBase_GetErrorMessageLength = new global::ZaldeTix.TDBXCommon_GetErrorMessageLength(global::ZaldeTix.Units.DBXDynalinkManaged.DBXBase_GetErrorMessageLength);
			this.FDBXBase_GetErrorMessage = new global::ZaldeTix.TDBXCommon_GetErrorMessage(global::ZaldeTix.Units.DBXDynalinkManaged.DBXBase_GetErrorMessage);
			this.FDBXBase_Close = new global::ZaldeTix.TDBXCommon_Close(global::ZaldeTix.Units.DBXDynalinkManaged.DBXBase_Close);
			this.FDBXRow_GetString = new global::ZaldeTix.TDBXRow_GetString(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetString);
			this.FDBXRow_GetWideString = new global::ZaldeTix.TDBXRow_GetWideString(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetWideString);
			this.FDBXRow_GetBoolean = new global::ZaldeTix.TDBXRow_GetBoolean(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetBoolean);
			this.FDBXRow_GetInt16 = new global::ZaldeTix.TDBXRow_GetInt16(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetInt16);
			this.FDBXRow_GetInt32 = new global::ZaldeTix.TDBXRow_GetInt32(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetInt32);
			this.FDBXRow_GetInt64 = new global::ZaldeTix.TDBXRow_GetInt64(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetInt64);
			this.FDBXRow_GetDouble = new global::ZaldeTix.TDBXRow_GetDouble(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetDouble);
			this.FDBXRow_GetBcd = new global::ZaldeTix.TDBXRow_GetBcd(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetBcd);
			this.FDBXRow_GetTimeStamp = new global::ZaldeTix.TDBXRow_GetTimeStamp(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetTimeStamp);
			this.FDBXRow_GetTime = new global::ZaldeTix.TDBXRow_GetTime(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetTime);
			this.FDBXRow_GetDate = new global::ZaldeTix.TDBXRow_GetDate(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetDate);
			this.FDBXRow_GetFixedBytes = new global::ZaldeTix.TDBXRow_GetFixedBytes(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetFixedBytes);
			this.FDBXRow_GetByteLength = new global::ZaldeTix.TDBXRow_GetByteLength(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetByteLength);
			this.FDBXRow_GetBytes = new global::ZaldeTix.TDBXRow_GetBytes(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetBytes);
			this.FDBXRow_GetObjectTypeName = new global::ZaldeTix.TDBXRow_GetObjectTypeName(global::ZaldeTix.Units.DBXDynalinkManaged.DBXRow_GetObjectTypeName);
			this.FDBXWritableRow_SetNull = new global::ZaldeTix.TDBXWritableRow_SetNull(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetNull);
			this.FDBXWritableRow_SetString = new global::ZaldeTix.TDBXWritableRow_SetString(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetString);
			this.FDBXWritableRow_SetWideString = new global::ZaldeTix.TDBXWritableRow_SetWideString(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetWideString);
			this.FDBXWritableRow_SetBoolean = new global::ZaldeTix.TDBXWritableRow_SetBoolean(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetBoolean);
			this.FDBXWritableRow_SetInt16 = new global::ZaldeTix.TDBXWritableRow_SetInt16(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetInt16);
			this.FDBXWritableRow_SetInt32 = new global::ZaldeTix.TDBXWritableRow_SetInt32(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetInt32);
			this.FDBXWritableRow_SetInt64 = new global::ZaldeTix.TDBXWritableRow_SetInt64(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetInt64);
			this.FDBXWritableRow_SetDouble = new global::ZaldeTix.TDBXWritableRow_SetDouble(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetDouble);
			this.FDBXWritableRow_SetBcd = new global::ZaldeTix.TDBXWritableRow_SetBcd(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetBcd);
			this.FDBXWritableRow_SetTimeStamp = new global::ZaldeTix.TDBXWritableRow_SetTimeStamp(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetTimeStamp);
			this.FDBXWritableRow_SetTime = new global::ZaldeTix.TDBXWritableRow_SetTime(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetTime);
			this.FDBXWritableRow_SetDate = new global::ZaldeTix.TDBXWritableRow_SetDate(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetDate);
			this.FDBXWritableRow_SetBytes = new global::ZaldeTix.TDBXWritableRow_SetBytes(global::ZaldeTix.Units.DBXDynalinkManaged.DBXWritableRow_SetBytes);
			this.FDBXDriver_CreateConnection = new global::ZaldeTix.TDBXDriver_CreateConnection(global::ZaldeTix.Units.DBXDynalinkManaged.DBXDriver_CreateConnection);
			// Second and last native entry, resolved the same way as DBXLoader_GetDriver. If
			// DBXDriver_GetVersion is not exported, the fields assigned above stay set, while the
			// connection, command, parameter and reader entries below stay unassigned.
			this.FDBXDriver_GetVersion = ((object)global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(this.LoadMethod("DBXDriver_GetVersion"), typeof(global::ZaldeTix.TDBXDriver_GetVersion))) as global::ZaldeTix.TDBXDriver_GetVersion;
			// The remaining connection, command, parameter-row and reader entries are again
			// managed static methods. Their order relative to the native lookup above decides
			// which fields are filled when that lookup throws.
			this.FDBXConnection_Connect = new global::ZaldeTix.TDBXConnection_Connect(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Connect);
			this.FDBXConnection_Disconnect = new global::ZaldeTix.TDBXConnection_Disconnect(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Disconnect);
			this.FDBXConnection_SetCallbackEvent = new global::ZaldeTix.TDBXConnection_SetCallbackEvent(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_SetCallbackEvent);
			this.FDBXConnection_CreateCommand = new global::ZaldeTix.TDBXConnection_CreateCommand(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_CreateCommand);
			this.FDBXConnection_BeginTransaction = new global::ZaldeTix.TDBXConnection_BeginTransaction(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_BeginTransaction);
			this.FDBXConnection_Commit = new global::ZaldeTix.TDBXConnection_Commit(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Commit);
			this.FDBXConnection_Rollback = new global::ZaldeTix.TDBXConnection_Rollback(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_Rollback);
			this.FDBXConnection_GetIsolation = new global::ZaldeTix.TDBXConnection_GetIsolation(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_GetIsolation);
			this.FDBXConnection_GetVendorProperty = new global::ZaldeTix.TDBXConnection_GetVendorProperty(global::ZaldeTix.Units.DBXDynalinkManaged.DBXConnection_GetVendorProperty);
			this.FDBXCommand_CreateParameterRow = new global::ZaldeTix.TDBXCommand_CreateParameterRow(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_CreateParameterRow);
			this.FDBXCommand_Prepare = new global::ZaldeTix.TDBXCommand_Prepare(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_Prepare);
			this.FDBXCommand_Execute = new global::ZaldeTix.TDBXCommand_Execute(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_Execute);
			this.FDBXCommand_ExecuteImmediate = new global::ZaldeTix.TDBXCommand_ExecuteImmediate(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_ExecuteImmediate);
			this.FDBXCommand_GetNextReader = new global::ZaldeTix.TDBXCommand_GetNextReader(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_GetNextReader);
			this.FDBXCommand_GetRowsAffected = new global::ZaldeTix.TDBXCommand_GetRowsAffected(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_GetRowsAffected);
			this.FDBXCommand_SetMaxBlobSize = new global::ZaldeTix.TDBXCommand_SetMaxBlobSize(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_SetMaxBlobSize);
			this.FDBXCommand_SetRowSetSize = new global::ZaldeTix.TDBXCommand_SetRowSetSize(global::ZaldeTix.Units.DBXDynalinkManaged.DBXCommand_SetRowSetSize);
			this.FDBXParameterRow_SetParameterType = new global::ZaldeTix.TDBXParameterRow_SetParameterType(global::ZaldeTix.Units.DBXDynalinkManaged.DBXParameterRow_SetParameterType);
			this.FDBXReader_GetColumnCount = new global::ZaldeTix.TDBXReader_GetColumnCount(global::ZaldeTix.Units.DBXDynalinkManaged.DBXReader_GetColumnCount);
			this.FDBXReader_GetColumnMetadata = new global::ZaldeTix.TDBXReader_GetColumnMetadata(global::ZaldeTix.Units.DBXDynalinkManaged.DBXReader_GetColumnMetadata);
			this.FDBXReader_Next = new global::ZaldeTix.TDBXReader_Next(global::ZaldeTix.Units.DBXDynalinkManaged.DBXReader_Next);
		}



		/// <summary>
		/// Runs once, before the first use of this class, whether that is an instance or a static
		/// member.
		/// </summary>
		static TManagedMethodTable()
		{
			// Forces DBXDynalinkManaged's static initialization to complete before any method
			// table exists. Whatever static setup that type does is then in place before
			// LoadMethods binds its methods as delegates.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
		}
	}
}
