// The DBXDynalink unit's bridge classes that no file holds, written from their callers (the managed
// loader and driver, TManagedMethodTable, the dynalink readers and the driver parts): the method
// table of a driver library's entry points, the common loader that loads the adapter library and
// gets a driver from it, the dynalink driver, connection and transaction over the table.
using System;
using System.Text;
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>Writes a time (milliseconds of the day) into the column Ordinal of the row behind Handle.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXWritableRow_SetTime(IntPtr Handle, int Ordinal, int Value);
    /// <summary>Writes a date (days) into the column Ordinal of the row behind Handle.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public delegate int TDBXWritableRow_SetDate(IntPtr Handle, int Ordinal, int Value);

    /// <summary>The entry points of a loaded driver library, bound by LoadMethods.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public abstract partial class TDBXMethodTable
    {
        /// <summary>
        /// The table's delegate slots stay null until LoadMethods binds them, so no call through
        /// them may come before LoadMethods.
        /// </summary>
        protected internal TDBXLoader_GetDriver FDBXLoader_GetDriver;
        protected internal TDBXCommon_GetErrorMessageLength FDBXBase_GetErrorMessageLength;
        protected internal TDBXCommon_GetErrorMessage FDBXBase_GetErrorMessage;
        protected internal TDBXCommon_Close FDBXBase_Close;
        protected internal TDBXRow_GetString FDBXRow_GetString;
        protected internal TDBXRow_GetWideString FDBXRow_GetWideString;
        protected internal TDBXRow_GetBoolean FDBXRow_GetBoolean;
        protected internal TDBXRow_GetInt16 FDBXRow_GetInt16;
        protected internal TDBXRow_GetInt32 FDBXRow_GetInt32;
        protected internal TDBXRow_GetInt64 FDBXRow_GetInt64;
        protected internal TDBXRow_GetDouble FDBXRow_GetDouble;
        protected internal TDBXRow_GetBcd FDBXRow_GetBcd;
        protected internal TDBXRow_GetTimeStamp FDBXRow_GetTimeStamp;
        protected internal TDBXRow_GetTime FDBXRow_GetTime;
        protected internal TDBXRow_GetDate FDBXRow_GetDate;
        protected internal TDBXRow_GetFixedBytes FDBXRow_GetFixedBytes;
        protected internal TDBXRow_GetByteLength FDBXRow_GetByteLength;
        protected internal TDBXRow_GetBytes FDBXRow_GetBytes;
        protected internal TDBXRow_GetObjectTypeName FDBXRow_GetObjectTypeName;
        protected internal TDBXWritableRow_SetNull FDBXWritableRow_SetNull;
        protected internal TDBXWritableRow_SetString FDBXWritableRow_SetString;
        protected internal TDBXWritableRow_SetWideString FDBXWritableRow_SetWideString;
        protected internal TDBXWritableRow_SetBoolean FDBXWritableRow_SetBoolean;
        protected internal TDBXWritableRow_SetInt16 FDBXWritableRow_SetInt16;
        protected internal TDBXWritableRow_SetInt32 FDBXWritableRow_SetInt32;
        protected internal TDBXWritableRow_SetInt64 FDBXWritableRow_SetInt64;
        protected internal TDBXWritableRow_SetDouble FDBXWritableRow_SetDouble;
        protected internal TDBXWritableRow_SetBcd FDBXWritableRow_SetBcd;
        protected internal TDBXWritableRow_SetTimeStamp FDBXWritableRow_SetTimeStamp;
        protected internal TDBXWritableRow_SetTime FDBXWritableRow_SetTime;
        protected internal TDBXWritableRow_SetDate FDBXWritableRow_SetDate;
        protected internal TDBXWritableRow_SetBytes FDBXWritableRow_SetBytes;
        protected internal TDBXDriver_CreateConnection FDBXDriver_CreateConnection;
        protected internal TDBXDriver_GetVersion FDBXDriver_GetVersion;
        protected internal TDBXConnection_Connect FDBXConnection_Connect;
        protected internal TDBXConnection_Disconnect FDBXConnection_Disconnect;
        protected internal TDBXConnection_SetCallbackEvent FDBXConnection_SetCallbackEvent;
        protected internal TDBXConnection_CreateCommand FDBXConnection_CreateCommand;
        protected internal TDBXConnection_BeginTransaction FDBXConnection_BeginTransaction;
        protected internal TDBXConnection_Commit FDBXConnection_Commit;
        protected internal TDBXConnection_Rollback FDBXConnection_Rollback;
        protected internal TDBXConnection_GetIsolation FDBXConnection_GetIsolation;
        protected internal TDBXConnection_GetVendorProperty FDBXConnection_GetVendorProperty;
        protected internal TDBXCommand_CreateParameterRow FDBXCommand_CreateParameterRow;
        protected internal TDBXCommand_Prepare FDBXCommand_Prepare;
        protected internal TDBXCommand_Execute FDBXCommand_Execute;
        protected internal TDBXCommand_ExecuteImmediate FDBXCommand_ExecuteImmediate;
        protected internal TDBXCommand_GetNextReader FDBXCommand_GetNextReader;
        protected internal TDBXCommand_GetRowsAffected FDBXCommand_GetRowsAffected;
        protected internal TDBXCommand_SetMaxBlobSize FDBXCommand_SetMaxBlobSize;
        protected internal TDBXCommand_SetRowSetSize FDBXCommand_SetRowSetSize;
        protected internal TDBXParameterRow_SetParameterType FDBXParameterRow_SetParameterType;
        protected internal TDBXReader_GetColumnCount FDBXReader_GetColumnCount;
        protected internal TDBXReader_GetColumnMetadata FDBXReader_GetColumnMetadata;
        protected internal TDBXReader_Next FDBXReader_Next;

        /// <summary>
        /// Returns the address of the named entry point in the loaded library.
        /// </summary>
        public abstract IntPtr LoadMethod(string MethodName);
        public abstract void LoadMethods();

        /// <summary>Reports a failed call's code with the library's message for it (and AdditionalInfo) through the context.</summary>
        public void RaiseError(TDBXContext DBXContext, int DBXResult, IntPtr Handle, string AdditionalInfo)
        {
            int Length;
            string Message = "";
            // A nonzero result from the length query leaves the message empty instead of raising
            // again.
            if (FDBXBase_GetErrorMessageLength(Handle, DBXResult, out Length) == 0)
            {
                // One extra character of capacity leaves room for the terminating null the library
                // writes after the text.
                StringBuilder Text = new StringBuilder(Length + 1);
                if (FDBXBase_GetErrorMessage(Handle, DBXResult, Text) == 0)
                    Message = Text.ToString();
            }
            // Example: the message "table not found" with the info "SELECT" becomes "table not
            // found SELECT"; an empty message with the info "x" becomes " x".
            if (!string.IsNullOrEmpty(AdditionalInfo))
                Message = Message + " " + AdditionalInfo;
            // With a context, the error is reported through its Error method; without one, a
            // TDBXError carrying the code is thrown here.
            if (DBXContext != null)
                DBXContext.Error(DBXResult, Message);
            else
                throw new TDBXError(DBXResult, Message);
        }
    }

    /// <summary>
    /// Loads the adapter library (DBXDynalink's SDBX_ADAPTER_NAME), which loads the driver's own
    /// library (LibraryName, GetDriverFunc, VendorLib of the driver properties), and makes the
    /// dynalink driver over the handle and method table it hands back.
    /// </summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public abstract partial class TDBXDynalinkDriverCommonLoader : TDBXDriverLoader
    {
        protected internal IntPtr FLibraryHandle;
        protected internal IntPtr FDriverHandle;
        protected internal TDBXMethodTable FMethodTable;

        protected abstract TDBXMethodTable CreateMethodTable();
        protected abstract TDBXDynalinkDriver CreateDynalinkDriver();

        public override TDBXDriver Load(TDBXDriverDef DriverDef)
        {
            // Without driver properties or a LibraryName entry, it returns null and loads nothing.
            if (DriverDef.FDriverProperties == null || string.IsNullOrEmpty(DriverDef.FDriverProperties[TDBXPropertyNames.LibraryName]))
                return null;
            LoadDriverLibrary(DriverDef.FDriverProperties, DriverDef.FDBXContext);
            // The dynalink driver is made only after LoadDriverLibrary has filled the handle and
            // the method table.
            return CreateDynalinkDriver();
        }

        protected internal void LoadDriverLibrary(TDBXProperties DriverProperties, TDBXContext DBXContext)
        {
            // The library loaded here is always the adapter named by SDBX_ADAPTER_NAME, whatever
            // LibraryName holds; LibraryName only reaches the adapter among the properties.
            string LibraryName = ZaldeTix.Units.DBXDynalink.SDBX_ADAPTER_NAME;
            FLibraryHandle = (IntPtr)Elrevia.Vcl.Windows.Unit.LoadLibrary(LibraryName);
            // A zero handle means the load failed; the error names the library in the formatted
            // message, and no method table is made.
            if (FLibraryHandle == IntPtr.Zero)
                throw new TDBXError(TDBXErrorCodes.DriverInitFailed, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), ZaldeTix.Units.DBXCommonResStrs.SDriverLoadError), new object[] { LibraryName }));
            // The table must be made and bound before FDBXLoader_GetDriver below is called through
            // it.
            FMethodTable = CreateMethodTable();
            FMethodTable.LoadMethods();
            Elrevia.Vcl.Classes.TStrings Properties = DriverProperties.FProperties;
            string[] Names = new string[Properties.Count];
            string[] Values = new string[Properties.Count];
            // The property list is flattened into two parallel arrays by index:
            // "LibraryName=x.dll" at index 0 gives Names[0] "LibraryName" and Values[0] "x.dll".
            for (int I = 0; I < Properties.Count; I++)
            {
                Names[I] = Properties.get_Names(I);
                Values[I] = Properties.get_ValueFromIndex(I);
            }
            // A buffer of 1024 characters for the library to write its error text into.
            StringBuilder ErrorMessage = new StringBuilder(1024);
            // On success the library writes the driver handle into FDriverHandle through the out
            // argument.
            int DBXResult = FMethodTable.FDBXLoader_GetDriver(Names.Length, Names, Values, ErrorMessage, out FDriverHandle);
            // Any code other than None throws with the library's own text, and the library handle
            // stays loaded.
            if (DBXResult != TDBXErrorCodes.None)
                throw new TDBXError(DBXResult, ErrorMessage.ToString());
        }

        /// <summary>Class reference of a dynalink loader, as the drivers' constructors take it.</summary>
        public class hd : TClassRegistryObject.ah
        {
            public hd()
            {
                // This class reference's constructor records the type handle of the abstract
                // common loader.
                FInstanceTypeHandle = typeof(TDBXDynalinkDriverCommonLoader).TypeHandle;
            }
        }

        /// <summary>The name the driver parts give that class reference.</summary>
        public class __ne69360483d052a550e2ed398 : hd
        {
        }
    }

    partial class TDBXDynalinkDriverLoader
    {
        /// <summary>The managed loader's class reference, which the DBXDynalink unit registers.</summary>
        public class a : TDBXDynalinkDriverCommonLoader.hd
        {
            /// <summary>
            /// One shared instance, created when the class is first used.
            /// </summary>
            public static readonly a x = new a();

            public a()
            {
                // This constructor records the managed loader's type in place of the common
                // loader's type.
                FInstanceTypeHandle = typeof(TDBXDynalinkDriverLoader).TypeHandle;
            }
        }
    }

    /// <summary>A driver over a library's driver handle and method table.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public abstract partial class TDBXDynalinkDriver : TDBXDriver
    {
        protected internal IntPtr FDriverHandle;
        protected internal TDBXMethodTable FMethodTable;
        /// <summary>
        /// Used by LoadDriver to pick the loader type; null means the unit's registered loader
        /// class is used.
        /// </summary>
        protected internal TDBXDynalinkDriverCommonLoader.hd FDriverLoaderClass;

        /// <summary>
        /// A driver built over a handle and table that already exist; the properties are cloned, so
        /// later changes to Driver's properties do not reach this one.
        /// </summary>
        public TDBXDynalinkDriver(TDBXDriver Driver, IntPtr DriverHandle, TDBXMethodTable MethodTable)
        {
            FDriverHandle = DriverHandle;
            FMethodTable = MethodTable;
            if (Driver != null && Driver.GetDriverProperties() != null)
                InitDriverProperties(Driver.GetDriverProperties().Clone());
            // The empty name registers CreateDynalinkCommand as the factory for commands.
            AddCommandFactory("", new TDBXCreateCommandEvent(CreateDynalinkCommand));
        }

        /// <summary>A driver made by its registered class: it keeps the definition's context and a copy of its properties.</summary>
        public TDBXDynalinkDriver(TDBXDriverDef DBXDriverDef, TDBXDynalinkDriverCommonLoader.hd DBXDriverLoader) : base(DBXDriverDef)
        {
            FDriverLoaderClass = DBXDriverLoader;
            FDBXContext = DBXDriverDef.FDBXContext;
            if (DBXDriverDef.FDriverProperties != null)
                InitDriverProperties(DBXDriverDef.FDriverProperties.Clone());
            AddCommandFactory("", new TDBXCreateCommandEvent(CreateDynalinkCommand));
        }

        public TDBXDynalinkDriver(TDBXDriverDef DBXDriverDef, TDBXDynalinkDriverCommonLoader.hd DBXDriverLoader, TDBXProperties DriverProps) : this(DBXDriverDef, DBXDriverLoader)
        {
            // Applied after the base constructor's clone, so DriverProps are the properties this
            // driver ends with.
            InitDriverProperties(DriverProps);
        }

        /// <summary>
        /// No handle or table is given here, so FMethodTable stays null until LoadDriver runs.
        /// </summary>
        public TDBXDynalinkDriver(TDBXDriverDef DriverDef) : base(DriverDef)
        {
            AddCommandFactory("", new TDBXCreateCommandEvent(CreateDynalinkCommand));
        }

        /// <summary>
        /// Registers no command factory and keeps no handle or table.
        /// </summary>
        public TDBXDynalinkDriver()
        {
        }

        /// <summary>A driver registered by name loads its library on first use, through its loader class (else the registered dynalink loader).</summary>
        protected internal void LoadDriver(TDBXContext DBXContext)
        {
            // Loading happens once; a driver built with a table, or one already loaded, returns at
            // once.
            if (FMethodTable != null)
                return;
            // When no loader class was given, the unit's DBXDynalinkDriverLoaderClass must already
            // be set.
            ClassReference LoaderClass = (ClassReference)FDriverLoaderClass ?? ZaldeTix.Units.DBXDynalink.DBXDynalinkDriverLoaderClass;
            // The second argument allows a non-public constructor; the loader instance serves only
            // to load the library and hand over its table and handle.
            TDBXDynalinkDriverCommonLoader Loader = (TDBXDynalinkDriverCommonLoader)Activator.CreateInstance(LoaderClass.InstanceType(), true);
            Loader.LoadDriverLibrary(GetDriverProperties(), DBXContext);
            FMethodTable = Loader.FMethodTable;
            FDriverHandle = Loader.FDriverHandle;
        }

        /// <summary>
        /// Needs FMethodTable to be loaded, because RaiseError is called through it.
        /// </summary>
        protected internal void CheckResult(int DBXResult)
        {
            if (DBXResult != TDBXErrorCodes.None)
                FMethodTable.RaiseError(FDBXContext, DBXResult, FDriverHandle, "");
        }

        protected internal override void Close()
        {
            // The handle is zeroed after closing, so a second Close makes no library call.
            if (FDriverHandle != IntPtr.Zero)
            {
                FMethodTable.FDBXBase_Close(FDriverHandle);
                FDriverHandle = IntPtr.Zero;
            }
        }

        public override string GetDriverVersion()
        {
            // The capacity passed as the buffer length caps what the library may write.
            StringBuilder Version = new StringBuilder(ZaldeTix.Units.DBXDynalink.MAX_VERSION_STRING_LENGTH);
            CheckResult(FMethodTable.FDBXDriver_GetVersion(FDriverHandle, Version, ZaldeTix.Units.DBXDynalink.MAX_VERSION_STRING_LENGTH));
            return Version.ToString();
        }
    }

    /// <summary>A connection over a library's connection handle.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public partial class TDBXDynalinkConnection : TDBXConnection
    {
        /// <summary>
        /// Set by the constructor and cleared only by DerivedClose or Dispose after the library has
        /// closed it.
        /// </summary>
        protected internal IntPtr FConnectionHandle;
        protected internal TDBXMethodTable FMethodTable;

        public TDBXDynalinkConnection(TDBXConnectionBuilder ConnectionBuilder, IntPtr ConnectionHandle, TDBXMethodTable MethodTable) : base(ConnectionBuilder)
        {
            FConnectionHandle = ConnectionHandle;
            FMethodTable = MethodTable;
        }

        protected internal void CheckResult(int DBXResult)
        {
            if (DBXResult != TDBXErrorCodes.None)
                FMethodTable.RaiseError(FDBXContext, DBXResult, FConnectionHandle, "");
        }

        protected internal override void DerivedOpen()
        {
            // Flattens the connection properties into parallel name and value arrays in the same
            // way as LoadDriverLibrary.
            Elrevia.Vcl.Classes.TStrings Properties = FConnectionProperties.FProperties;
            string[] Names = new string[Properties.Count];
            string[] Values = new string[Properties.Count];
            for (int I = 0; I < Properties.Count; I++)
            {
                Names[I] = Properties.get_Names(I);
                Values[I] = Properties.get_ValueFromIndex(I);
            }
            CheckResult(FMethodTable.FDBXConnection_Connect(FConnectionHandle, Names.Length, Names, Values));
        }

        protected internal override void DerivedClose()
        {
            if (FConnectionHandle != IntPtr.Zero)
            {
                // Disconnect runs before Close, and each result is checked, so the handle is
                // zeroed only after both succeed.
                CheckResult(FMethodTable.FDBXConnection_Disconnect(FConnectionHandle));
                CheckResult(FMethodTable.FDBXBase_Close(FConnectionHandle));
                FConnectionHandle = IntPtr.Zero;
            }
        }

        /// <summary>A connection whose open failed is not closed, so its handle is released here.</summary>
        [TIdentifier("Destroy")]
        public override void Dispose()
        {
            // An open connection is left to the base Dispose; only a handle that never reached the
            // open state is closed here, and its result is not checked.
            if (!IsOpen && FConnectionHandle != IntPtr.Zero)
            {
                FMethodTable.FDBXBase_Close(FConnectionHandle);
                FConnectionHandle = IntPtr.Zero;
            }
            base.Dispose();
        }

        protected internal override TDBXTransaction CreateAndBeginTransaction(int Isolation)
        {
            IntPtr TransactionHandle;
            // The handle the library writes is wrapped in a new transaction object, which Commit
            // and Rollback later read back.
            CheckResult(FMethodTable.FDBXConnection_BeginTransaction(FConnectionHandle, out TransactionHandle, Isolation));
            return new TDBXDynalinkTransaction(this, TransactionHandle);
        }

        protected internal override void Commit(TDBXTransaction Transaction)
        {
            // The transaction must be a TDBXDynalinkTransaction; any other kind throws
            // InvalidCastException before the library is called.
            CheckResult(FMethodTable.FDBXConnection_Commit(FConnectionHandle, ((TDBXDynalinkTransaction)Transaction).FTransactionHandle));
        }

        protected internal override void Rollback(TDBXTransaction Transaction)
        {
            CheckResult(FMethodTable.FDBXConnection_Rollback(FConnectionHandle, ((TDBXDynalinkTransaction)Transaction).FTransactionHandle));
        }

        // The product's name and version (the metadata reader's dialect and queries) come from the library.
        public override string GetVendorProperty(string Name)
        {
            // A 256-character buffer whose capacity is passed as the length limit for the
            // property's text.
            System.Text.StringBuilder Value = new System.Text.StringBuilder(256);
            CheckResult(FMethodTable.FDBXConnection_GetVendorProperty(FConnectionHandle, Name, Value, Value.Capacity));
            return Value.ToString();
        }

        // The library's connection lists no command types or commands of its own.
        protected internal override void DerivedGetCommandTypes(Elrevia.Vcl.Classes.TStrings List)
        {
        }

        /// <summary>
        /// Adds nothing to List, like DerivedGetCommandTypes.
        /// </summary>
        protected internal override void DerivedGetCommands(string CommandType, Elrevia.Vcl.Classes.TStrings List)
        {
        }
    }

    /// <summary>A transaction under the handle its library's BeginTransaction gave.</summary>
    [TUnitName("ZaldeTix.DBXDynalink")]
    public partial class TDBXDynalinkTransaction : TDBXTransaction
    {
        /// <summary>
        /// The handle the library gave for this transaction, passed back on commit or rollback;
        /// nothing here closes it.
        /// </summary>
        protected internal IntPtr FTransactionHandle;

        public TDBXDynalinkTransaction(TDBXConnection Connection, IntPtr TransactionHandle) : base(Connection)
        {
            FTransactionHandle = TransactionHandle;
        }
    }
}

namespace ZaldeTix.Units
{
    partial class DBXDynalink
    {
        /// <summary>The loader class the unit registers, set by Initialization.</summary>
        public static ZaldeTix.TDBXDynalinkDriverCommonLoader.hd DBXDynalinkDriverLoaderClass;
    }
}
