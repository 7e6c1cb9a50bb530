/*
 * Names the entry points of a native adapter library and registers a driver loader class with a
 * shared class registry when the type is first initialized. The static constructor first forces
 * the class constructors of the units this code depends on. It then queues Finalization to run at
 * shutdown and calls RegisterLoaderClass, which stores the loader class in
 * DBXDynalinkDriverLoaderClass and registers it under SDYNALINK_LOADER_NAME. Finalization later
 * removes the entry under that same name, but only if DBXDynalinkDriverLoaderClass is non-null.
 * The nested DynalinkNativeHandles class groups handle, callback and entry-point fields whose
 * types follow the exported names listed here.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	public sealed partial class DBXDynalink
	{
		/// <summary>
		/// Declared as Byte, so no change to this value can go above 255 without changing its type.
		/// </summary>
		public const Byte MAX_VERSION_STRING_LENGTH = 128;
		/// <summary>
		/// Registration and unregistration both use this key, so renaming it here changes both, and
		/// the two calls stay in step.
		/// </summary>
		public const String SDYNALINK_LOADER_NAME = "ZaldeTix.TDBXDynalinkDriverLoader";
		/// <summary>
		/// Library file name only, with no directory, so where it is found depends on whoever loads
		/// it.
		/// </summary>
		public const String SDBX_ADAPTER_NAME = "dbxadapter.dll";
		/// <summary>
		/// Each S-prefixed constant from here down holds an exported function name as a literal
		/// string: the value, not the constant's name, is what a lookup receives, so the spelling
		/// and casing of each value must match the export exactly.
		/// </summary>
		public const String SDBXLoader_GetDriver = "DBXLoader_GetDriver";
		/// <summary>
		/// The error-message pair works as length first, then text, so that a caller can size its
		/// buffer before it asks for the message.
		/// </summary>
		public const String SDBXBase_GetErrorMessageLength = "DBXBase_GetErrorMessageLength";
		public const String SDBXBase_GetErrorMessage = "DBXBase_GetErrorMessage";
		public const String SDBXBase_Close = "DBXBase_Close";
		/// <summary>
		/// Row getters come in narrow and wide string forms and one form per numeric, BCD,
		/// date/time and byte type, and the writable-row setters below mirror most of them.
		/// </summary>
		public const String SDBXRow_GetString = "DBXRow_GetString";
		public const String SDBXRow_GetWideString = "DBXRow_GetWideString";
		public const String SDBXRow_GetUInt8 = "DBXRow_GetUInt8";
		public const String SDBXRow_GetInt8 = "DBXRow_GetInt8";
		public const String SDBXRow_GetInt16 = "DBXRow_GetInt16";
		public const String SDBXRow_GetBoolean = "DBXRow_GetBoolean";
		public const String SDBXRow_GetInt32 = "DBXRow_GetInt32";
		public const String SDBXRow_GetInt64 = "DBXRow_GetInt64";
		public const String SDBXRow_GetSingle = "DBXRow_GetSingle";
		public const String SDBXRow_GetDouble = "DBXRow_GetDouble";
		public const String SDBXRow_GetBcd = "DBXRow_GetBcd";
		public const String SDBXRow_GetTimeStamp = "DBXRow_GetTimeStamp";
		public const String SDBXRow_GetTimeStampOffset = "DBXRow_GetTimeStampOffset";
		public const String SDBXRow_GetTime = "DBXRow_GetTime";
		public const String SDBXRow_GetDate = "DBXRow_GetDate";
		public const String SDBXRow_GetFixedBytes = "DBXRow_GetFixedBytes";
		public const String SDBXRow_GetBytes = "DBXRow_GetBytes";
		public const String SDBXRow_GetByteLength = "DBXRow_GetByteLength";
		public const String SDBXRow_GetObjectTypeName = "DBXRow_GetObjectTypeName";
		/// <summary>
		/// Setters start with SetNull, so a null value has its own entry point apart from the typed
		/// setters.
		/// </summary>
		public const String SDBXWritableRow_SetNull = "DBXWritableRow_SetNull";
		public const String SDBXWritableRow_SetString = "DBXWritableRow_SetString";
		public const String SDBXWritableRow_SetWideString = "DBXWritableRow_SetWideString";
		public const String SDBXWritableRow_SetBoolean = "DBXWritableRow_SetBoolean";
		public const String SDBXWritableRow_SetUInt8 = "DBXWritableRow_SetUInt8";
		public const String SDBXWritableRow_SetInt8 = "DBXWritableRow_SetInt8";
		public const String SDBXWritableRow_SetInt16 = "DBXWritableRow_SetInt16";
		public const String SDBXWritableRow_SetInt32 = "DBXWritableRow_SetInt32";
		public const String SDBXWritableRow_SetInt64 = "DBXWritableRow_SetInt64";
		public const String SDBXWritableRow_SetSingle = "DBXWritableRow_SetSingle";
		public const String SDBXWritableRow_SetDouble = "DBXWritableRow_SetDouble";
		public const String SDBXWritableRow_SetBcd = "DBXWritableRow_SetBcd";
		public const String SDBXWritableRow_SetTimeStamp = "DBXWritableRow_SetTimeStamp";
		public const String SDBXWritableRow_SetTimeStampOffset = "DBXWritableRow_SetTimeStampOffset";
		public const String SDBXWritableRow_SetTime = "DBXWritableRow_SetTime";
		public const String SDBXWritableRow_SetDate = "DBXWritableRow_SetDate";
		public const String SDBXWritableRow_SetBytes = "DBXWritableRow_SetBytes";
		/// <summary>
		/// SetBinary has no matching entry-point field in DynalinkNativeHandles, unlike SetBytes.
		/// </summary>
		public const String SDBXWritableRow_SetBinary = "DBXWritableRow_SetBinary";
		/// <summary>
		/// Driver, connection, command, parameter-row, reader and metadata names follow, in roughly
		/// the order in which the objects are created: driver, connection, command, reader.
		/// </summary>
		public const String SDBXDriver_CreateConnection = "DBXDriver_CreateConnection";
		public const String SDBXDriver_GetVersion = "DBXDriver_GetVersion";
		public const String SDBXConnection_Connect = "DBXConnection_Connect";
		public const String SDBXConnection_Disconnect = "DBXConnection_Disconnect";
		public const String SDBXConnection_SetCallbackEvent = "DBXConnection_SetCallbackEvent";
		public const String SDBXConnection_CreateCommand = "DBXConnection_CreateCommand";
		public const String SDBXConnection_GetMetaData = "DBXConnection_GetMetaData";
		public const String SDBXConnection_BeginTransaction = "DBXConnection_BeginTransaction";
		public const String SDBXConnection_Commit = "DBXConnection_Commit";
		public const String SDBXConnection_Rollback = "DBXConnection_Rollback";
		public const String SDBXConnection_GetIsolation = "DBXConnection_GetIsolation";
		public const String SDBXConnection_GetVendorProperty = "DBXConnection_GetVendorProperty";
		public const String SDBXCommand_CreateParameterRow = "DBXCommand_CreateParameterRow";
		public const String SDBXCommand_Prepare = "DBXCommand_Prepare";
		public const String SDBXCommand_Execute = "DBXCommand_Execute";
		public const String SDBXCommand_ExecuteImmediate = "DBXCommand_ExecuteImmediate";
		public const String SDBXCommand_GetNextReader = "DBXCommand_GetNextReader";
		public const String SDBXCommand_GetRowsAffected = "DBXCommand_GetRowsAffected";
		public const String SDBXCommand_SetMaxBlobSize = "DBXCommand_SetMaxBlobSize";
		public const String SDBXCommand_SetRowSetSize = "DBXCommand_SetRowSetSize";
		public const String SDBXCommand_GetParameterCount = "DBXCommand_GetParameterCount";
		public const String SDBXCommand_GetParameterType = "DBXCommand_GetParameterType";
		public const String SDBXParameterRow_SetParameterType = "DBXParameterRow_SetParameterType";
		public const String SDBXReader_GetColumnCount = "DBXReader_GetColumnCount";
		/// <summary>
		/// The string value spells "Metadata" with a lower-case d, unlike the constant's name and
		/// the other entries; code that uses this constant gets the lower-case form.
		/// </summary>
		public const String SDBXReader_GetColumnMetaData = "DBXReader_GetColumnMetadata";
		public const String SDBXReader_Next = "DBXReader_Next";
		public const String SDBXMetaData_GetMetaData = "DBXMetaData_GetMetaData";
		/// <summary>
		/// Runs once per AppDomain, before the first use of any static member of this class, so
		/// loader registration happens as a side effect of touching DBXDynalink at all.
		/// </summary>
		static DBXDynalink()
		{
			// Each call makes sure the named type's static initializer has finished, so the static
			// state of these units exists before AddFinalization and the class-registry calls
			// below use it.
			RuntimeHelpers.RunClassConstructor(typeof(DBXDynalink).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBCommonTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXClassRegistry).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXDynalinkManaged).TypeHandle);
			// Queues Finalization with the runtime's shutdown list so that the registry entry
			// added next can be removed later; it is queued before registration takes place.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			// Registration comes last, after every dependency listed above has been initialized.
			RegisterLoaderClass();
		}
		/// <summary>
		/// Undoes RegisterLoaderClass: it removes the registry entry under SDYNALINK_LOADER_NAME
		/// from the same registry obtained with TClassRegistry.ad.rq.
		/// </summary>
		public static void Finalization()
		{
			// While DBXDynalinkDriverLoaderClass is still null no registration took place, and
			// unregistering is skipped.
			if (DBXDynalinkDriverLoaderClass != null)
			{
				// Uses the same registry selector as RegisterLoaderClass; if the two selectors
				// differed, the unregister would look in another registry.
				TClassRegistry.GetClassRegistry(TClassRegistry.ad.rq).UnregisterClass(SDYNALINK_LOADER_NAME);
			}
		}
		/// <summary>
		/// Public and callable again after the static constructor has run; each call reassigns the
		/// field and registers under the same name once more.
		/// </summary>
		public static void RegisterLoaderClass()
		{
			// The field is set before registration, and Finalization relies on it being non-null
			// to know that there is something to unregister.
			DBXDynalinkDriverLoaderClass = TDBXDynalinkDriverLoader.hc.ym;
			// Maps the loader name to the class reference, so that code holding only the string
			// SDYNALINK_LOADER_NAME can reach this loader through the registry.
			TClassRegistry.GetClassRegistry(TClassRegistry.ad.rq).RegisterRegistryClass(SDYNALINK_LOADER_NAME, DBXDynalinkDriverLoaderClass);
		}

		/// <summary>
		/// Holds state as instance fields only; its fields are private and it declares no members,
		/// so nothing in this class reads or writes them.
		/// </summary>
		private class DynalinkNativeHandles
		{
			/// <summary>
			/// The IntPtr fields from here down keep raw native handles, one per kind of object,
			/// from the generic handle through transaction, driver, connection, command, metadata,
			/// row, reader and writable row.
			/// </summary>
			private IntPtr TDBXHandle;
			private IntPtr TPointer;
			/// <summary>
			/// The one non-pointer field in this group, a TStrings instance.
			/// </summary>
			private TStrings TWideStrings;
			private IntPtr TDBXCommonHandle;
			private IntPtr TDBXTransactionHandle;
			private IntPtr TDBXDriverHandle;
			private IntPtr TDBXConnectionHandle;
			private IntPtr TDBXCommandHandle;
			private IntPtr TDBXMetaDataHandle;
			private IntPtr TDBXRowHandle;
			private IntPtr TDBXReaderHandle;
			private IntPtr TDBXWritableRowHandle;
			/// <summary>
			/// Callback handle paired with the trace-callback field below, both linked to the
			/// connection's SetCallbackEvent entry.
			/// </summary>
			private IntPtr DBXCallbackHandle;
			private TDBXDynalinkPropertyNames TDBXDynalinkPropertyNames;
			private DBXTraceCallback DBXTraceCallback;
			/// <summary>
			/// Entry-point fields follow from here, with types named after the exported names
			/// above; the group runs from common error and close calls through row getters and
			/// writable-row setters to loader, driver, connection, command, parameter-row and
			/// reader calls.
			/// </summary>
			private TDBXCommon_GetErrorMessageLength TDBXCommon_GetErrorMessageLength;
			private TDBXCommon_GetErrorMessage TDBXCommon_GetErrorMessage;
			private TDBXCommon_Close TDBXCommon_Close;
			private TDBXRow_GetString TDBXRow_GetString;
			private TDBXRow_GetWideString TDBXRow_GetWideString;
			private TDBXRow_GetBoolean TDBXRow_GetBoolean;
			private TDBXRow_GetUInt8 TDBXRow_GetUInt8;
			private TDBXRow_GetInt8 TDBXRow_GetInt8;
			private TDBXRow_GetInt16 TDBXRow_GetInt16;
			private TDBXRow_GetInt32 TDBXRow_GetInt32;
			private TDBXRow_GetInt64 TDBXRow_GetInt64;
			private TDBXRow_GetSingle TDBXRow_GetSingle;
			private TDBXRow_GetDouble TDBXRow_GetDouble;
			private TDBXRow_GetBcd TDBXRow_GetBcd;
			private TDBXRow_GetTimeStamp TDBXRow_GetTimeStamp;
			private TDBXRow_GetTimeStampOffset TDBXRow_GetTimeStampOffset;
			private TDBXRow_GetTime TDBXRow_GetTime;
			private TDBXRow_GetDate TDBXRow_GetDate;
			private TDBXRow_GetBytes TDBXRow_GetBytes;
			private TDBXRow_GetFixedBytes TDBXRow_GetFixedBytes;
			private TDBXRow_GetByteLength TDBXRow_GetByteLength;
			private TDBXRow_GetObjectTypeName TDBXRow_GetObjectTypeName;
			/// <summary>
			/// Writable-row setter fields, covering the same value types as the SDBXWritableRow
			/// constants above except SetBinary.
			/// </summary>
			private TDBXWritableRow_SetNull TDBXWritableRow_SetNull;
			private TDBXWritableRow_SetString TDBXWritableRow_SetString;
			private TDBXWritableRow_SetWideString TDBXWritableRow_SetWideString;
			private TDBXWritableRow_SetBoolean TDBXWritableRow_SetBoolean;
			private TDBXWritableRow_SetUInt8 TDBXWritableRow_SetUInt8;
			private TDBXWritableRow_SetInt8 TDBXWritableRow_SetInt8;
			private TDBXWritableRow_SetInt16 TDBXWritableRow_SetInt16;
			private TDBXWritableRow_SetInt32 TDBXWritableRow_SetInt32;
			private TDBXWritableRow_SetInt64 TDBXWritableRow_SetInt64;
			private TDBXWritableRow_SetSingle TDBXWritableRow_SetSingle;
			private TDBXWritableRow_SetDouble TDBXWritableRow_SetDouble;
			private TDBXWritableRow_SetBcd TDBXWritableRow_SetBcd;
			private TDBXWritableRow_SetTimeStamp TDBXWritableRow_SetTimeStamp;
			private TDBXWritableRow_SetTimeStampOffset TDBXWritableRow_SetTimeStampOffset;
			private TDBXWritableRow_SetTime TDBXWritableRow_SetTime;
			private TDBXWritableRow_SetDate TDBXWritableRow_SetDate;
			private TDBXWritableRow_SetBytes TDBXWritableRow_SetBytes;
			/// <summary>
			/// The loader entry named by SDBXLoader_GetDriver, alongside the driver-level fields
			/// that come after it.
			/// </summary>
			private TDBXLoader_GetDriver TDBXLoader_GetDriver;
			private TDBXDriver_CreateConnection TDBXDriver_CreateConnection;
			private TDBXDriver_GetVersion TDBXDriver_GetVersion;
			private TDBXConnection_Connect TDBXConnection_Connect;
			private TDBXConnection_Disconnect TDBXConnection_Disconnect;
			private TDBXConnection_SetCallbackEvent TDBXConnection_SetCallbackEvent;
			private TDBXConnection_CreateCommand TDBXConnection_CreateCommand;
			private TDBXConnection_GetMetaData TDBXConnection_GetMetaData;
			private TDBXConnection_BeginTransaction TDBXConnection_BeginTransaction;
			private TDBXConnection_Commit TDBXConnection_Commit;
			private TDBXConnection_Rollback TDBXConnection_Rollback;
			private TDBXConnection_GetIsolation TDBXConnection_GetIsolation;
			private TDBXConnection_GetVendorProperty TDBXConnection_GetVendorProperty;
			private TDBXCommand_CreateParameterRow TDBXCommand_CreateParameterRow;
			private TDBXCommand_Prepare TDBXCommand_Prepare;
			private TDBXCommand_Execute TDBXCommand_Execute;
			private TDBXCommand_ExecuteImmediate TDBXCommand_ExecuteImmediate;
			private TDBXCommand_GetNextReader TDBXCommand_GetNextReader;
			private TDBXCommand_GetRowsAffected TDBXCommand_GetRowsAffected;
			private TDBXCommand_SetMaxBlobSize TDBXCommand_SetMaxBlobSize;
			private TDBXCommand_SetRowSetSize TDBXCommand_SetRowSetSize;
			private TDBXCommand_GetParameterCount TDBXCommand_GetParameterCount;
			private TDBXCommand_GetParameterType TDBXCommand_GetParameterType;
			private TDBXParameterRow_SetParameterType TDBXParameterRow_SetParameterType;
			private TDBXReader_GetColumnCount TDBXReader_GetColumnCount;
			private TDBXReader_GetColumnMetadata TDBXReader_GetColumnMetadata;
			private TDBXReader_Next TDBXReader_Next;
			/// <summary>
			/// The remaining fields refer to a method table and to the driver, connection,
			/// transaction, command, reader, row and byte-reader types and the common loader,
			/// grouped with the native handles above.
			/// </summary>
			private TDBXMethodTable TDBXMethodTable;
			private TDBXDynalinkReader TDBXDynalinkReader;
			private TDBXDynalinkRow TDBXDynalinkRow;
			private TDBXDynalinkCommand TDBXDynalinkCommand;
			private TDBXDynalinkByteReader TDBXDynalinkByteReader;
			private TDBXDynalinkTransaction TDBXDynalinkTransaction;
			private TDBXDynalinkConnection TDBXDynalinkConnection;
			private TDBXDynalinkDriver TDBXDynalinkDriver;
			private TDBXDynalinkDriverCommonLoader TDBXDynalinkDriverCommonLoader;
		}
	}

}
