/*
 * Exposes the Windows service control manager API from advapi32 as static P/Invoke methods,
 * together with the numeric constants those calls take and return. A client opens the manager with
 * OpenSCManager and uses the returned handle to open or create a service. It then queries,
 * controls, reconfigures or deletes the service, and releases each handle with CloseServiceHandle.
 * A service process instead passes a dispatch table to StartServiceCtrlDispatcher, registers a
 * control handler, and reports its state through SetServiceStatus using the handle that
 * registration returned. Most functions come in three forms: unsuffixed with CharSet.Auto, an A
 * form with ANSI strings and a W form with UTF-16 strings.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.WinSvc
{
    /// <summary>
    /// Holds no instance state; every member is static or const, so the class only groups the
    /// bindings and constants.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// The body is empty. Because the method is static, a call to it first triggers the static
        /// constructor, so calling it forces the dependent units to initialize before this one.
        /// </summary>
        public static void InitializeUnit() {}

        /// <summary>
        /// Pass SERVICE_NO_CHANGE for dwServiceType, dwStartType or dwErrorControl, and null for a
        /// string, to leave that setting as it is. A zero result means failure; because
        /// SetLastError is set, Marshal.GetLastWin32Error then gives the reason.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool ChangeServiceConfig(int hService, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, out uint lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);
        /// <summary>
        /// With no CharSet given, the marshaller defaults to ANSI, so strings are converted with
        /// the system code page and characters outside it may not survive.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool ChangeServiceConfigA(int hService, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, out uint lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern LongBool ChangeServiceConfigW(int hService, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, out uint lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);
        /// <summary>
        /// Each handle returned by OpenSCManager, OpenService or a CreateService form must be
        /// released here exactly once. The status handle from RegisterServiceCtrlHandler is not
        /// closed this way.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool CloseServiceHandle(int hSCObject);
        /// <summary>
        /// dwControl takes a SERVICE_CONTROL_ value or a user-defined code from 128 to 255. The
        /// service's latest reported status is written to lpServiceStatus even when the call fails
        /// for some reasons.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool ControlService(int hService, uint dwControl, out _SERVICE_STATUS lpServiceStatus);
        /// <summary>
        /// The four CreateService overloads share one entry point and differ only in whether
        /// lpdwTagId and lpServiceStartName are references or raw pointers. The IntPtr forms let
        /// IntPtr.Zero be passed: for the tag when none is wanted, and for the start name to use
        /// the default account. A return of 0 means failure.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="CreateService")]
        public static extern int CreateService(int hSCManager, string lpServiceName, string lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, out uint lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="CreateService")]
        public static extern int CreateService(int hSCManager, string lpServiceName, string lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="CreateService")]
        public static extern int CreateService(int hSCManager, string lpServiceName, string lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, out uint lpdwTagId, string lpDependencies, IntPtr lpServiceStartName, string lpPassword);
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint="CreateService")]
        public static extern int CreateService(int hSCManager, string lpServiceName, string lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, IntPtr lpdwTagId, string lpDependencies, IntPtr lpServiceStartName, string lpPassword);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int CreateServiceA(int hSCManager, string lpServiceName, string lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, out uint lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int CreateServiceW(int hSCManager, string lpServiceName, string lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, out uint lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
        /// <summary>
        /// Only marks the service for deletion. The entry is removed once the service has stopped
        /// and every open handle to it is closed.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool DeleteService(int hService);
        /// <summary>
        /// cbBufSize is a byte count for the whole buffer, including the strings written after the
        /// array entries. When it is too small the call fails and pcbBytesNeeded reports the
        /// required size.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool EnumDependentServices(int hService, uint dwServiceState, [Out] _ENUM_SERVICE_STATUS[] lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool EnumDependentServicesA(int hService, uint dwServiceState, [Out] _ENUM_SERVICE_STATUSA[] lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern LongBool EnumDependentServicesW(int hService, uint dwServiceState, [Out] _ENUM_SERVICE_STATUSW[] lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned);
        /// <summary>
        /// lpResumeHandle must start at 0. If the buffer fills before all services are listed, the
        /// call fails with ERROR_MORE_DATA and advances the handle, so a repeat call continues from
        /// there.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool EnumServicesStatus(int hSCManager, uint dwServiceType, uint dwServiceState, [Out] _ENUM_SERVICE_STATUS[] lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned, ref uint lpResumeHandle);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool EnumServicesStatusA(int hSCManager, uint dwServiceType, uint dwServiceState, [Out] _ENUM_SERVICE_STATUSA[] lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned, ref uint lpResumeHandle);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern LongBool EnumServicesStatusW(int hSCManager, uint dwServiceType, uint dwServiceState, [Out] _ENUM_SERVICE_STATUSW[] lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned, ref uint lpResumeHandle);
        /// <summary>
        /// lpcchBuffer counts characters, not bytes. Set it to the StringBuilder's capacity; on
        /// return it holds the name's length, or the needed size when the buffer was too small.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetServiceKeyName(int hSCManager, string lpDisplayName, StringBuilder lpServiceName, ref uint lpcchBuffer);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool GetServiceKeyNameA(int hSCManager, string lpDisplayName, StringBuilder lpServiceName, ref uint lpcchBuffer);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern LongBool GetServiceKeyNameW(int hSCManager, string lpDisplayName, StringBuilder lpServiceName, ref uint lpcchBuffer);
        /// <summary>
        /// Performs the reverse lookup, from key name to display name, and follows the same
        /// buffer-size rules as GetServiceKeyName.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetServiceDisplayName(int hSCManager, string lpServiceName, StringBuilder lpDisplayName, ref uint lpcchBuffer);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool GetServiceDisplayNameA(int hSCManager, string lpServiceName, StringBuilder lpDisplayName, ref uint lpcchBuffer);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern LongBool GetServiceDisplayNameW(int hSCManager, string lpServiceName, StringBuilder lpDisplayName, ref uint lpcchBuffer);
        /// <summary>
        /// Returns a lock handle, or 0 on failure, which must later be passed to
        /// UnlockServiceDatabase. The manager handle needs SC_MANAGER_LOCK access.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern nint LockServiceDatabase(int hSCManager);
        /// <summary>
        /// Passing true accepts the current boot configuration as last-known-good. Passing false
        /// makes the system restart and fall back to the last-known-good configuration.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool NotifyBootConfigStatus(LongBool BootAcceptable);
        /// <summary>
        /// A null lpMachineName means the local computer. dwDesiredAccess combines SC_MANAGER_
        /// flags; for example, SC_MANAGER_CONNECT | SC_MANAGER_ENUMERATE_SERVICE = 1 | 4 = 5.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int OpenSCManager(string lpMachineName, string lpDatabaseName, uint dwDesiredAccess);
        /// <summary>
        /// Typing the database name as nint lets IntPtr.Zero be passed, which selects the active
        /// database.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int OpenSCManager(string lpMachineName, nint lpDatabaseName, uint dwDesiredAccess);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int OpenSCManagerA(string lpMachineName, string lpDatabaseName, uint dwDesiredAccess);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int OpenSCManagerW(string lpMachineName, string lpDatabaseName, uint dwDesiredAccess);
        /// <summary>
        /// lpServiceName is the key name, not the display name; GetServiceKeyName converts between
        /// them. Access combines SERVICE_ flags; for example, SERVICE_QUERY_STATUS | SERVICE_START
        /// | SERVICE_STOP = 4 + 16 + 32 = 52. A return of 0 means failure.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int OpenService(int hSCManager, string lpServiceName, uint dwDesiredAccess);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int OpenServiceA(int hSCManager, string lpServiceName, uint dwDesiredAccess);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int OpenServiceW(int hSCManager, string lpServiceName, uint dwDesiredAccess);
        /// <summary>
        /// The buffer size is given in bytes. The variable-length strings that follow the fixed
        /// structure need more room than the structure itself, and pcbBytesNeeded reports the full
        /// size. To retry with that size, use the IntPtr overload with a native buffer of at least
        /// that many bytes; the out overload only has room for the structure itself.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool QueryServiceConfig(int hService, out _QUERY_SERVICE_CONFIG lpServiceConfig, uint cbBufSize, out uint pcbBytesNeeded);
        /// <summary>
        /// The caller allocates and frees this buffer, for example with Marshal.AllocHGlobal, and
        /// reads the fixed part with Marshal.PtrToStructure. The string pointers in that part point
        /// into the same buffer, so it must stay allocated until they are read.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool QueryServiceConfig(int hService, IntPtr lpServiceConfig, uint cbBufSize, out uint pcbBytesNeeded);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool QueryServiceConfigA(int hService, out _QUERY_SERVICE_CONFIGA lpServiceConfig, uint cbBufSize, out uint pcbBytesNeeded);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern LongBool QueryServiceConfigW(int hService, out _QUERY_SERVICE_CONFIGW lpServiceConfig, uint cbBufSize, out uint pcbBytesNeeded);
        /// <summary>
        /// The manager handle needs SC_MANAGER_QUERY_LOCK_STATUS access, and cbBufSize is given in
        /// bytes.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool QueryServiceLockStatus(int hSCManager, out _QUERY_SERVICE_LOCK_STATUS lpLockStatus, uint cbBufSize, out uint pcbBytesNeeded);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool QueryServiceLockStatusA(int hSCManager, out _QUERY_SERVICE_LOCK_STATUSA lpLockStatus, uint cbBufSize, out uint pcbBytesNeeded);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern LongBool QueryServiceLockStatusW(int hSCManager, out _QUERY_SERVICE_LOCK_STATUSW lpLockStatus, uint cbBufSize, out uint pcbBytesNeeded);
        /// <summary>
        /// lpSecurityDescriptor is a caller-allocated buffer of cbBufSize bytes. A first call with
        /// a size of 0 fails but reports the needed size in pcbBytesNeeded.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool QueryServiceObjectSecurity(int hService, uint dwSecurityInformation, nint lpSecurityDescriptor, uint cbBufSize, out uint pcbBytesNeeded);
        /// <summary>
        /// Needs SERVICE_QUERY_STATUS access and fills lpServiceStatus with, among other fields,
        /// one of the state values from SERVICE_STOPPED to SERVICE_PAUSED.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool QueryServiceStatus(int hService, out _SERVICE_STATUS lpServiceStatus);
        /// <summary>
        /// The delegate is handed to native code, so the caller must keep a reference to it while
        /// the service runs; otherwise the garbage collector may reclaim it before a control
        /// arrives. The returned status handle, 0 on failure, is the value SetServiceStatus takes.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegisterServiceCtrlHandler(string lpServiceName, LPHANDLER_FUNCTION lpHandlerProc);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern uint RegisterServiceCtrlHandlerA(string lpServiceName, LPHANDLER_FUNCTION lpHandlerProc);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern uint RegisterServiceCtrlHandlerW(string lpServiceName, LPHANDLER_FUNCTION lpHandlerProc);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool SetServiceObjectSecurity(int hService, uint dwSecurityInformation, nint lpSecurityDescriptor);
        /// <summary>
        /// hServiceStatus is the value RegisterServiceCtrlHandler returns, which is why both are
        /// typed uint. The status struct is passed by reference as input only.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool SetServiceStatus(uint hServiceStatus, [In] ref _SERVICE_STATUS lpServiceStatus);
        /// <summary>
        /// The table's last entry must have null fields to mark its end. The call blocks until all
        /// services in the process have stopped, running each service's main function on its own
        /// thread.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool StartServiceCtrlDispatcher([In] params _SERVICE_TABLE_ENTRY[] lpServiceStartTable);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool StartServiceCtrlDispatcherA([In] params _SERVICE_TABLE_ENTRYA[] lpServiceStartTable);
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern LongBool StartServiceCtrlDispatcherW([In] params _SERVICE_TABLE_ENTRYW[] lpServiceStartTable);
        /// <summary>
        /// lpServiceArgVectors points to an array of dwNumServiceArgs string pointers for the
        /// service's main function; pass 0 and IntPtr.Zero to start without arguments. The service
        /// handle needs SERVICE_START access.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool StartService(int hService, uint dwNumServiceArgs, nint lpServiceArgVectors);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool StartServiceA(int hService, uint dwNumServiceArgs, nint lpServiceArgVectors);
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern LongBool StartServiceW(int hService, uint dwNumServiceArgs, nint lpServiceArgVectors);
        /// <summary>
        /// Takes the handle from LockServiceDatabase; nint and IntPtr are the same type, so the
        /// value passes straight through.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern LongBool UnlockServiceDatabase(IntPtr ScLock);
        /// <summary>
        /// These are database names for OpenSCManager. The A and W copies hold the same text,
        /// because marshalling performs the character-set conversion.
        /// </summary>
        public const string SERVICES_ACTIVE_DATABASE = "ServicesActive";
        public const string SERVICES_ACTIVE_DATABASEA = "ServicesActive";
        public const string SERVICES_ACTIVE_DATABASEW = "ServicesActive";
        public const string SERVICES_FAILED_DATABASE = "ServicesFailed";
        public const string SERVICES_FAILED_DATABASEA = "ServicesFailed";
        public const string SERVICES_FAILED_DATABASEW = "ServicesFailed";

        /// <summary>
        /// In an lpDependencies list, a name prefixed with this character names a load-order group
        /// rather than a service. The list separates names with single null characters and ends
        /// with a double null.
        /// </summary>
        public const char SC_GROUP_IDENTIFIER = '+';
        public const char SC_GROUP_IDENTIFIERA = '+';
        public const char SC_GROUP_IDENTIFIERW = '+';

        /// <summary>
        /// All bits are set. This value only means "keep the current setting" in the numeric
        /// arguments of ChangeServiceConfig.
        /// </summary>
        public const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;
        /// <summary>
        /// These filter enumeration by state; SERVICE_STATE_ALL = SERVICE_ACTIVE | SERVICE_INACTIVE
        /// = 1 | 2 = 3.
        /// </summary>
        public const byte SERVICE_ACTIVE = 1;
        public const byte SERVICE_INACTIVE = 2;
        public const byte SERVICE_STATE_ALL = 3;
        /// <summary>
        /// These control codes are sent with ControlService and arrive at the registered handler.
        /// They are sequential values, not flags, so they cannot be combined.
        /// </summary>
        public const byte SERVICE_CONTROL_STOP = 1;
        public const byte SERVICE_CONTROL_PAUSE = 2;
        public const byte SERVICE_CONTROL_CONTINUE = 3;
        public const byte SERVICE_CONTROL_INTERROGATE = 4;
        public const byte SERVICE_CONTROL_SHUTDOWN = 5;
        /// <summary>
        /// These are the current-state values in the status struct; a status holds exactly one of
        /// them, from 1 to 7.
        /// </summary>
        public const byte SERVICE_STOPPED = 1;
        public const byte SERVICE_START_PENDING = 2;
        public const byte SERVICE_STOP_PENDING = 3;
        public const byte SERVICE_RUNNING = 4;
        public const byte SERVICE_CONTINUE_PENDING = 5;
        public const byte SERVICE_PAUSE_PENDING = 6;
        public const byte SERVICE_PAUSED = 7;
        /// <summary>
        /// These are bit flags for the controls a service accepts, combined with OR; for example,
        /// stop plus shutdown = 1 | 4 = 5.
        /// </summary>
        public const byte SERVICE_ACCEPT_STOP = 1;
        public const byte SERVICE_ACCEPT_PAUSE_CONTINUE = 2;
        public const byte SERVICE_ACCEPT_SHUTDOWN = 4;
        /// <summary>
        /// These manager access rights are single bits; the six of them sum to 1 + 2 + 4 + 8 + 16 +
        /// 32 = 63.
        /// </summary>
        public const byte SC_MANAGER_CONNECT = 1;
        public const byte SC_MANAGER_CREATE_SERVICE = 2;
        public const byte SC_MANAGER_ENUMERATE_SERVICE = 4;
        public const byte SC_MANAGER_LOCK = 8;
        public const byte SC_MANAGER_QUERY_LOCK_STATUS = 16;
        public const byte SC_MANAGER_MODIFY_BOOT_CONFIG = 32;
        /// <summary>
        /// Subtracting the six bits above (63) leaves 983040, bits that lie outside the SC_MANAGER_
        /// flags.
        /// </summary>
        public const uint SC_MANAGER_ALL_ACCESS = 983103;
        /// <summary>
        /// These service access rights are single bits combined with OR when calling OpenService or
        /// CreateService.
        /// </summary>
        public const byte SERVICE_QUERY_CONFIG = 1;
        public const byte SERVICE_CHANGE_CONFIG = 2;
        public const byte SERVICE_QUERY_STATUS = 4;
        public const byte SERVICE_ENUMERATE_DEPENDENTS = 8;
        public const byte SERVICE_START = 16;
        public const byte SERVICE_STOP = 32;
        public const byte SERVICE_PAUSE_CONTINUE = 64;
        public const byte SERVICE_INTERROGATE = 128;
        /// <summary>
        /// This is the access right needed to send user-defined control codes through
        /// ControlService.
        /// </summary>
        public const ushort SERVICE_USER_DEFINED_CONTROL = 256;
        /// <summary>
        /// Subtracting the nine service rights above, 1 + 2 + … + 128 + 256 = 511, leaves the same
        /// 983040 as in SC_MANAGER_ALL_ACCESS.
        /// </summary>
        public const uint SERVICE_ALL_ACCESS = 983551;
        public const byte SERVICE_KERNEL_DRIVER = 1;
        public const byte SERVICE_FILE_SYSTEM_DRIVER = 2;
        public const byte SERVICE_ADAPTER = 4;
        public const byte SERVICE_RECOGNIZER_DRIVER = 8;
        /// <summary>
        /// SERVICE_DRIVER = SERVICE_KERNEL_DRIVER | SERVICE_FILE_SYSTEM_DRIVER |
        /// SERVICE_RECOGNIZER_DRIVER = 1 | 2 | 8 = 11.
        /// </summary>
        public const byte SERVICE_DRIVER = 11;
        public const byte SERVICE_WIN32_OWN_PROCESS = 16;
        public const byte SERVICE_WIN32_SHARE_PROCESS = 32;
        /// <summary>
        /// SERVICE_WIN32 = SERVICE_WIN32_OWN_PROCESS | SERVICE_WIN32_SHARE_PROCESS = 16 | 32 = 48.
        /// </summary>
        public const byte SERVICE_WIN32 = 48;
        /// <summary>
        /// This flag is combined with a Win32 process type; for example, 16 | 256 = 272.
        /// </summary>
        public const ushort SERVICE_INTERACTIVE_PROCESS = 256;
        /// <summary>
        /// SERVICE_TYPE_ALL = SERVICE_WIN32 + SERVICE_ADAPTER + SERVICE_DRIVER +
        /// SERVICE_INTERACTIVE_PROCESS = 48 + 4 + 11 + 256 = 319.
        /// </summary>
        public const ushort SERVICE_TYPE_ALL = 319;
        /// <summary>
        /// Start types are plain values from 0 to 4, not flags; exactly one is passed as
        /// dwStartType.
        /// </summary>
        public const byte SERVICE_BOOT_START = 0;
        public const byte SERVICE_SYSTEM_START = 1;
        public const byte SERVICE_AUTO_START = 2;
        public const byte SERVICE_DEMAND_START = 3;
        public const byte SERVICE_DISABLED = 4;
        /// <summary>
        /// Error-control levels are plain values from 0 to 3, passed as dwErrorControl.
        /// </summary>
        public const byte SERVICE_ERROR_IGNORE = 0;
        public const byte SERVICE_ERROR_NORMAL = 1;
        public const byte SERVICE_ERROR_SEVERE = 2;
        public const byte SERVICE_ERROR_CRITICAL = 3;


        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once. This makes the System
        /// and Windows units finish their own initialization before InitializeUnit runs here.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            InitializeUnit();
        }
    }
}
