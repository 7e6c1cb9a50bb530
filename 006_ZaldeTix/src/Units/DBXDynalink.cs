/*
 * Holds the constant names and resource keys of the ZaldeTix.DBXDynalink unit, and runs the unit's
 * startup and shutdown. The static constructor first forces the class constructors of the units it
 * depends on. It then queues Finalization with the System unit and calls Initialization.
 * Initialization stores a loader class reference in DBXDynalinkDriverLoaderClass and registers it
 * with the class registry under SDYNALINK_LOADER_NAME; Finalization removes that entry by the same
 * key. The nested TypeAliases class and the two delegates at the end list the handle, delegate and
 * class types the unit works with.
 */
namespace ZaldeTix.Units {
    public sealed partial class DBXDynalink {
        /// <summary>
        /// Typed as byte, so any new limit must stay within 0 to 255; the current 128 fits.
        /// </summary>
        public const byte MAX_VERSION_STRING_LENGTH = 128;
        /// <summary>
        /// The one key that Initialization registers with and Finalization unregisters by; changing
        /// it moves the registration and the removal together.
        /// </summary>
        public const string SDYNALINK_LOADER_NAME = "ZaldeTix.TDBXDynalinkDriverLoader";
        public const string SDBX_ADAPTER_NAME = "dbxadapter30.dll";
        /// <summary>
        /// From here to SDBXMetaData_GetMetaData, each value repeats its constant's name without
        /// the leading S; SDBXReader_GetColumnMetaData is the only one whose casing differs.
        /// </summary>
        public const string SDBXLoader_GetDriver = "DBXLoader_GetDriver";
        /// <summary>
        /// The three DBXBase_ values pair by suffix with the TDBXCommon_GetErrorMessageLength,
        /// TDBXCommon_GetErrorMessage and TDBXCommon_Close delegate types in TypeAliases, so the
        /// string prefix and the type prefix differ.
        /// </summary>
        public const string SDBXBase_GetErrorMessageLength = "DBXBase_GetErrorMessageLength";
        public const string SDBXBase_GetErrorMessage = "DBXBase_GetErrorMessage";
        public const string SDBXBase_Close = "DBXBase_Close";
        /// <summary>
        /// Reader-side names, one per value kind from strings through raw bytes, plus GetByteLength
        /// and GetObjectTypeName; each has a delegate type of the same name with a leading T in
        /// TypeAliases.
        /// </summary>
        public const string SDBXRow_GetString = "DBXRow_GetString";
        public const string SDBXRow_GetWideString = "DBXRow_GetWideString";
        public const string SDBXRow_GetInt16 = "DBXRow_GetInt16";
        public const string SDBXRow_GetBoolean = "DBXRow_GetBoolean";
        public const string SDBXRow_GetInt32 = "DBXRow_GetInt32";
        public const string SDBXRow_GetInt64 = "DBXRow_GetInt64";
        public const string SDBXRow_GetDouble = "DBXRow_GetDouble";
        public const string SDBXRow_GetBcd = "DBXRow_GetBcd";
        public const string SDBXRow_GetTimeStamp = "DBXRow_GetTimeStamp";
        public const string SDBXRow_GetTime = "DBXRow_GetTime";
        public const string SDBXRow_GetDate = "DBXRow_GetDate";
        public const string SDBXRow_GetFixedBytes = "DBXRow_GetFixedBytes";
        public const string SDBXRow_GetBytes = "DBXRow_GetBytes";
        public const string SDBXRow_GetByteLength = "DBXRow_GetByteLength";
        public const string SDBXRow_GetObjectTypeName = "DBXRow_GetObjectTypeName";
        /// <summary>
        /// Writer-side names that mirror the getters, with SetNull added for writing a null.
        /// </summary>
        public const string SDBXWritableRow_SetNull = "DBXWritableRow_SetNull";
        public const string SDBXWritableRow_SetString = "DBXWritableRow_SetString";
        public const string SDBXWritableRow_SetWideString = "DBXWritableRow_SetWideString";
        public const string SDBXWritableRow_SetBoolean = "DBXWritableRow_SetBoolean";
        public const string SDBXWritableRow_SetInt16 = "DBXWritableRow_SetInt16";
        public const string SDBXWritableRow_SetInt32 = "DBXWritableRow_SetInt32";
        public const string SDBXWritableRow_SetInt64 = "DBXWritableRow_SetInt64";
        public const string SDBXWritableRow_SetDouble = "DBXWritableRow_SetDouble";
        public const string SDBXWritableRow_SetBcd = "DBXWritableRow_SetBcd";
        public const string SDBXWritableRow_SetTimeStamp = "DBXWritableRow_SetTimeStamp";
        public const string SDBXWritableRow_SetTime = "DBXWritableRow_SetTime";
        public const string SDBXWritableRow_SetDate = "DBXWritableRow_SetDate";
        public const string SDBXWritableRow_SetBytes = "DBXWritableRow_SetBytes";
        public const string SDBXWritableRow_SetBinary = "DBXWritableRow_SetBinary";
        /// <summary>
        /// Driver and connection names; the connection group covers connect and disconnect, the
        /// callback event, command and metadata creation, and transaction begin, commit and
        /// rollback.
        /// </summary>
        public const string SDBXDriver_CreateConnection = "DBXDriver_CreateConnection";
        public const string SDBXDriver_GetVersion = "DBXDriver_GetVersion";
        public const string SDBXConnection_Connect = "DBXConnection_Connect";
        public const string SDBXConnection_Disconnect = "DBXConnection_Disconnect";
        public const string SDBXConnection_SetCallbackEvent = "DBXConnection_SetCallbackEvent";
        public const string SDBXConnection_CreateCommand = "DBXConnection_CreateCommand";
        public const string SDBXConnection_GetMetaData = "DBXConnection_GetMetaData";
        public const string SDBXConnection_BeginTransaction = "DBXConnection_BeginTransaction";
        public const string SDBXConnection_Commit = "DBXConnection_Commit";
        public const string SDBXConnection_Rollback = "DBXConnection_Rollback";
        public const string SDBXConnection_GetIsolation = "DBXConnection_GetIsolation";
        public const string SDBXConnection_GetVendorProperty = "DBXConnection_GetVendorProperty";
        /// <summary>
        /// Command, parameter-row, reader and metadata names close the list.
        /// </summary>
        public const string SDBXCommand_CreateParameterRow = "DBXCommand_CreateParameterRow";
        public const string SDBXCommand_Prepare = "DBXCommand_Prepare";
        public const string SDBXCommand_Execute = "DBXCommand_Execute";
        public const string SDBXCommand_ExecuteImmediate = "DBXCommand_ExecuteImmediate";
        public const string SDBXCommand_GetNextReader = "DBXCommand_GetNextReader";
        public const string SDBXCommand_GetRowsAffected = "DBXCommand_GetRowsAffected";
        public const string SDBXCommand_SetMaxBlobSize = "DBXCommand_SetMaxBlobSize";
        public const string SDBXCommand_SetRowSetSize = "DBXCommand_SetRowSetSize";
        public const string SDBXParameterRow_SetParameterType = "DBXParameterRow_SetParameterType";
        public const string SDBXReader_GetColumnCount = "DBXReader_GetColumnCount";
        /// <summary>
        /// The value is spelled "Metadata" with a lower-case d, unlike the constant's name, and it
        /// matches the TDBXReader_GetColumnMetadata delegate type; any text comparison against it
        /// must use that spelling.
        /// </summary>
        public const string SDBXReader_GetColumnMetaData = "DBXReader_GetColumnMetadata";
        public const string SDBXReader_Next = "DBXReader_Next";
        public const string SDBXMetaData_GetMetaData = "DBXMetaData_GetMetaData";
        /// <summary>
        /// The value is the unit name used in TUnitNameAttribute, a colon, and the constant's own
        /// name, not message text; the attribute tags it as a resource key string.
        /// </summary>
        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAdditionalInfo = "ZaldeTix.DBXDynalink:SAdditionalInfo";
        /// <summary>
        /// Same key pattern: unit name, colon, constant name.
        /// </summary>
        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SInvalidDataType = "ZaldeTix.DBXDynalink:SInvalidDataType";
        /// <summary>
        /// Runs once, on first use of DBXDynalink. The order matters because Initialization reaches
        /// the class registry, so ClassRegistry and the other listed units are started before it.
        /// </summary>
        static DBXDynalink() {
            // When this type's class constructor is requested while it is already running on the
            // same thread, the runtime returns at once, so this line does not recurse.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXDynalink).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXCommon).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXPlatform).TypeHandle);
            // (the DBXDelegate unit, in no file of this version, is not started)
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Windows.Unit).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.FMTBcd).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SqlTimSt).TypeHandle);
            // (the DBCommonTypes unit, in no file, is not started)
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.ClassRegistry).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            // DBXDynalinkManaged is the last dependency started, just before the finalization hook
            // is queued.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
            // The hook is queued before Initialization runs, so it is in place even if
            // Initialization throws; Finalization's null check covers the case where the field was
            // never assigned.
            global::Elrevia.Delphi.Units.System.AddFinalization(new global::Elrevia.Delphi._FinalizeHandler(global::ZaldeTix.Units.DBXDynalink.Finalization));
            // Called last, after every dependency listed above has been started.
            global::ZaldeTix.Units.DBXDynalink.Initialization();
        }
        /// <summary>
        /// Shutdown counterpart to Initialization, reached through the handler queued in the static
        /// constructor.
        /// </summary>
        public static void Finalization() {
            // Only touches the registry when a loader class reference was stored; with a null
            // field the registry is left as it is.
            if (((object)(global::ZaldeTix.Units.DBXDynalink.DBXDynalinkDriverLoaderClass) != null)) {
                // Removes by name, so the key has to equal the one Initialization registered with,
                // SDYNALINK_LOADER_NAME.
                global::ZaldeTix.TClassRegistry.GetClassRegistry(null).UnregisterClass(global::ZaldeTix.Units.DBXDynalink.SDYNALINK_LOADER_NAME);
            }
        }
        public static void Initialization() {
            // Keeps the class reference in a static field so that Finalization can test it later.
            global::ZaldeTix.Units.DBXDynalink.DBXDynalinkDriverLoaderClass = global::ZaldeTix.TDBXDynalinkDriverLoader.a.x;
            // Registers that class under SDYNALINK_LOADER_NAME, fetching the registry with a null
            // argument in the same way Finalization does.
            global::ZaldeTix.TClassRegistry.GetClassRegistry(null).RegisterRegistryClass(global::ZaldeTix.Units.DBXDynalink.SDYNALINK_LOADER_NAME, global::ZaldeTix.Units.DBXDynalink.DBXDynalinkDriverLoaderClass);
        }
        /// <summary>
        /// Holds one private field per handle, delegate and class type of the unit, each field
        /// named after its type. Every handle kind is a plain IntPtr, so the compiler does not stop
        /// a connection handle from being passed where a command handle is expected; only the names
        /// tell the kinds apart.
        /// </summary>
        private sealed class TypeAliases {
            private global::System.IntPtr TDBXHandle;
            private global::System.IntPtr TPointer;
            /// <summary>
            /// TWideStrings is carried as a TStrings field, so wide-string lists share the plain
            /// string-list type here.
            /// </summary>
            private global::Elrevia.Vcl.Classes.TStrings TWideStrings;
            private global::System.IntPtr TDBXCommonHandle;
            private global::System.IntPtr TDBXTransactionHandle;
            private global::System.IntPtr TDBXDriverHandle;
            private global::System.IntPtr TDBXConnectionHandle;
            private global::System.IntPtr TDBXCommandHandle;
            private global::System.IntPtr TDBXMetaDataHandle;
            private global::System.IntPtr TDBXRowHandle;
            private global::System.IntPtr TDBXReaderHandle;
            private global::System.IntPtr TDBXWritableRowHandle;
            private global::System.IntPtr DBXCallbackHandle;
            /// <summary>
            /// From here to TDBXReader_Next, the fields use delegate types whose names match the
            /// name constants above by suffix; DBXTraceCallback is the callback type among them.
            /// </summary>
            private global::ZaldeTix.DBXTraceCallback DBXTraceCallback;
            private global::ZaldeTix.TDBXCommon_GetErrorMessageLength TDBXCommon_GetErrorMessageLength;
            private global::ZaldeTix.TDBXCommon_GetErrorMessage TDBXCommon_GetErrorMessage;
            private global::ZaldeTix.TDBXCommon_Close TDBXCommon_Close;
            private global::ZaldeTix.TDBXRow_GetString TDBXRow_GetString;
            private global::ZaldeTix.TDBXRow_GetWideString TDBXRow_GetWideString;
            private global::ZaldeTix.TDBXRow_GetBoolean TDBXRow_GetBoolean;
            private global::ZaldeTix.TDBXRow_GetInt16 TDBXRow_GetInt16;
            private global::ZaldeTix.TDBXRow_GetInt32 TDBXRow_GetInt32;
            private global::ZaldeTix.TDBXRow_GetInt64 TDBXRow_GetInt64;
            private global::ZaldeTix.TDBXRow_GetDouble TDBXRow_GetDouble;
            private global::ZaldeTix.TDBXRow_GetBcd TDBXRow_GetBcd;
            private global::ZaldeTix.TDBXRow_GetTimeStamp TDBXRow_GetTimeStamp;
            private global::ZaldeTix.TDBXRow_GetTime TDBXRow_GetTime;
            private global::ZaldeTix.TDBXRow_GetDate TDBXRow_GetDate;
            private global::ZaldeTix.TDBXRow_GetBytes TDBXRow_GetBytes;
            private global::ZaldeTix.TDBXRow_GetFixedBytes TDBXRow_GetFixedBytes;
            private global::ZaldeTix.TDBXRow_GetByteLength TDBXRow_GetByteLength;
            private global::ZaldeTix.TDBXRow_GetObjectTypeName TDBXRow_GetObjectTypeName;
            private global::ZaldeTix.TDBXWritableRow_SetNull TDBXWritableRow_SetNull;
            private global::ZaldeTix.TDBXWritableRow_SetString TDBXWritableRow_SetString;
            private global::ZaldeTix.TDBXWritableRow_SetWideString TDBXWritableRow_SetWideString;
            private global::ZaldeTix.TDBXWritableRow_SetBoolean TDBXWritableRow_SetBoolean;
            private global::ZaldeTix.TDBXWritableRow_SetInt16 TDBXWritableRow_SetInt16;
            private global::ZaldeTix.TDBXWritableRow_SetInt32 TDBXWritableRow_SetInt32;
            private global::ZaldeTix.TDBXWritableRow_SetInt64 TDBXWritableRow_SetInt64;
            private global::ZaldeTix.TDBXWritableRow_SetDouble TDBXWritableRow_SetDouble;
            private global::ZaldeTix.TDBXWritableRow_SetBcd TDBXWritableRow_SetBcd;
            private global::ZaldeTix.TDBXWritableRow_SetTimeStamp TDBXWritableRow_SetTimeStamp;
            private global::ZaldeTix.TDBXWritableRow_SetTime TDBXWritableRow_SetTime;
            private global::ZaldeTix.TDBXWritableRow_SetDate TDBXWritableRow_SetDate;
            private global::ZaldeTix.TDBXWritableRow_SetBytes TDBXWritableRow_SetBytes;
            private global::ZaldeTix.TDBXLoader_GetDriver TDBXLoader_GetDriver;
            private global::ZaldeTix.TDBXDriver_CreateConnection TDBXDriver_CreateConnection;
            private global::ZaldeTix.TDBXDriver_GetVersion TDBXDriver_GetVersion;
            private global::ZaldeTix.TDBXConnection_Connect TDBXConnection_Connect;
            private global::ZaldeTix.TDBXConnection_Disconnect TDBXConnection_Disconnect;
            private global::ZaldeTix.TDBXConnection_SetCallbackEvent TDBXConnection_SetCallbackEvent;
            private global::ZaldeTix.TDBXConnection_CreateCommand TDBXConnection_CreateCommand;
            private global::ZaldeTix.TDBXConnection_GetMetaData TDBXConnection_GetMetaData;
            private global::ZaldeTix.TDBXConnection_BeginTransaction TDBXConnection_BeginTransaction;
            private global::ZaldeTix.TDBXConnection_Commit TDBXConnection_Commit;
            private global::ZaldeTix.TDBXConnection_Rollback TDBXConnection_Rollback;
            private global::ZaldeTix.TDBXConnection_GetIsolation TDBXConnection_GetIsolation;
            private global::ZaldeTix.TDBXConnection_GetVendorProperty TDBXConnection_GetVendorProperty;
            private global::ZaldeTix.TDBXCommand_CreateParameterRow TDBXCommand_CreateParameterRow;
            private global::ZaldeTix.TDBXCommand_Prepare TDBXCommand_Prepare;
            private global::ZaldeTix.TDBXCommand_Execute TDBXCommand_Execute;
            private global::ZaldeTix.TDBXCommand_ExecuteImmediate TDBXCommand_ExecuteImmediate;
            private global::ZaldeTix.TDBXCommand_GetNextReader TDBXCommand_GetNextReader;
            private global::ZaldeTix.TDBXCommand_GetRowsAffected TDBXCommand_GetRowsAffected;
            private global::ZaldeTix.TDBXCommand_SetMaxBlobSize TDBXCommand_SetMaxBlobSize;
            private global::ZaldeTix.TDBXCommand_SetRowSetSize TDBXCommand_SetRowSetSize;
            private global::ZaldeTix.TDBXParameterRow_SetParameterType TDBXParameterRow_SetParameterType;
            private global::ZaldeTix.TDBXReader_GetColumnCount TDBXReader_GetColumnCount;
            private global::ZaldeTix.TDBXReader_GetColumnMetadata TDBXReader_GetColumnMetadata;
            private global::ZaldeTix.TDBXReader_Next TDBXReader_Next;
            /// <summary>
            /// The closing fields name the unit's class types: method table, reader, row, command,
            /// byte reader, transaction, connection, driver and common loader.
            /// </summary>
            private global::ZaldeTix.TDBXMethodTable TDBXMethodTable;
            private global::ZaldeTix.TDBXDynalinkReader TDBXDynalinkReader;
            private global::ZaldeTix.TDBXDynalinkRow TDBXDynalinkRow;
            private global::ZaldeTix.TDBXDynalinkCommand TDBXDynalinkCommand;
            private global::ZaldeTix.TDBXDynalinkByteReader TDBXDynalinkByteReader;
            private global::ZaldeTix.TDBXDynalinkTransaction TDBXDynalinkTransaction;
            private global::ZaldeTix.TDBXDynalinkConnection TDBXDynalinkConnection;
            private global::ZaldeTix.TDBXDynalinkDriver TDBXDynalinkDriver;
            private global::ZaldeTix.TDBXDynalinkDriverCommonLoader TDBXDynalinkDriverCommonLoader;
        }
    }
}
namespace ZaldeTix {
    /// <summary>
    /// Writes an int into Value for the column at Ordinal of the row behind Handle, and reports a
    /// null column through IsNull as a LongBool. Both outputs are out parameters, so any C# method
    /// bound to this delegate must assign them on every path.
    /// </summary>
    [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetDate(global::System.IntPtr Handle, int Ordinal, out int Value, out global::Elrevia.Delphi.LongBool IsNull);
}
namespace ZaldeTix {
    /// <summary>
    /// Has the same signature as TDBXRow_GetDate, but the two are distinct delegate types. An
    /// instance of one cannot be assigned to the other; a new delegate has to be created from the
    /// same method instead.
    /// </summary>
    [global::Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDynalink")]
    public delegate int TDBXRow_GetTime(global::System.IntPtr Handle, int Ordinal, out int Value, out global::Elrevia.Delphi.LongBool IsNull);
}
