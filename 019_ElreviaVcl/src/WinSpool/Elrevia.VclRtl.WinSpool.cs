/*
 * Exposes the Windows print spooler library, winspool.drv, to .NET code as one static class. It
 * holds the spooler's numeric flag, status, change-notification and access-right constants, and
 * P/Invoke declarations for the spooler functions, most of them in Auto, A and W forms. None of
 * these members contain logic. A caller gets an int printer handle from OpenPrinter, AddPrinter or
 * ConnectToPrinterDlg, passes it to the job, form, data and notification calls, and releases it
 * with ClosePrinter. Many query and enumeration calls report sizes back through cbBuf and
 * pcbNeeded so the caller can size a buffer and call again. The static constructor first forces
 * the type initializers of three other units, then calls the empty InitializeUnit.
 */
namespace Elrevia.Vcl.WinSpool
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.Classes;
	/// <summary>
	/// Holds only constants, extern declarations and the static initializer, so it keeps no state
	/// of its own. Every import sets SetLastError, so after a call that reports failure through its
	/// LongBool or handle result, Marshal.GetLastWin32Error gives the reason. The calls that return
	/// a uint error code report the reason in that return value instead.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// PRINTER_CONTROL_* are commands for SetPrinter's Command argument, not bit flags, because
		/// 3 equals 1 | 2. Pass exactly one per call. With Level 0 and IntPtr.Zero as pPrinter,
		/// SetPrinter applies only the command, for example SetPrinter(h, 0, IntPtr.Zero,
		/// PRINTER_CONTROL_PAUSE).
		/// </summary>
		public const byte PRINTER_CONTROL_PAUSE = 1;
		public const byte PRINTER_CONTROL_RESUME = 2;
		public const byte PRINTER_CONTROL_PURGE = 3;
		public const byte PRINTER_CONTROL_SET_STATUS = 4;
		/// <summary>
		/// PRINTER_STATUS_* are single bits that combine in one printer status word, so test each
		/// one with a bitwise AND rather than equality. Example: a status of 1025 is PAUSED (1) |
		/// PRINTING (1024), and both (status &amp; PRINTER_STATUS_PAUSED) != 0 and (status &amp;
		/// PRINTER_STATUS_PRINTING) != 0 are true.
		/// </summary>
		public const byte PRINTER_STATUS_PAUSED = 1;
		public const byte PRINTER_STATUS_ERROR = 2;
		public const byte PRINTER_STATUS_PENDING_DELETION = 4;
		public const byte PRINTER_STATUS_PAPER_JAM = 8;
		public const byte PRINTER_STATUS_PAPER_OUT = 16;
		public const byte PRINTER_STATUS_MANUAL_FEED = 32;
		public const byte PRINTER_STATUS_PAPER_PROBLEM = 64;
		public const byte PRINTER_STATUS_OFFLINE = 128;
		/// <summary>
		/// Each constant's C# type follows its size: byte up to 128, ushort from 256 to 32768, and
		/// uint from 65536. In C#, byte | ushort gives an int, and any mix that includes a uint
		/// gives a uint. A constant int result converts to uint implicitly, but an int variable
		/// built from these needs an explicit cast before it goes to a uint parameter.
		/// </summary>
		public const ushort PRINTER_STATUS_IO_ACTIVE = 256;
		public const ushort PRINTER_STATUS_BUSY = 512;
		public const ushort PRINTER_STATUS_PRINTING = 1024;
		public const ushort PRINTER_STATUS_OUTPUT_BIN_FULL = 2048;
		public const ushort PRINTER_STATUS_NOT_AVAILABLE = 4096;
		public const ushort PRINTER_STATUS_WAITING = 8192;
		public const ushort PRINTER_STATUS_PROCESSING = 16384;
		public const ushort PRINTER_STATUS_INITIALIZING = 32768;
		/// <summary>
		/// From WARMING_UP on, the values exceed 16 bits and so are declared uint. POWER_SAVE,
		/// 16777216, is bit 24 and is the highest status bit named here.
		/// </summary>
		public const uint PRINTER_STATUS_WARMING_UP = 65536;
		public const uint PRINTER_STATUS_TONER_LOW = 131072;
		public const uint PRINTER_STATUS_NO_TONER = 262144;
		public const uint PRINTER_STATUS_PAGE_PUNT = 524288;
		public const uint PRINTER_STATUS_USER_INTERVENTION = 1048576;
		public const uint PRINTER_STATUS_OUT_OF_MEMORY = 2097152;
		public const uint PRINTER_STATUS_DOOR_OPEN = 4194304;
		public const uint PRINTER_STATUS_SERVER_UNKNOWN = 8388608;
		public const uint PRINTER_STATUS_POWER_SAVE = 16777216;
		/// <summary>
		/// PRINTER_ATTRIBUTE_* are bit flags that combine the same way as the status bits. Example:
		/// a queued, shared printer has QUEUED | SHARED = 1 | 8 = 9, and clearing SHARED with 9
		/// &amp; ~8 leaves 1.
		/// </summary>
		public const byte PRINTER_ATTRIBUTE_QUEUED = 1;
		public const byte PRINTER_ATTRIBUTE_DIRECT = 2;
		public const byte PRINTER_ATTRIBUTE_DEFAULT = 4;
		public const byte PRINTER_ATTRIBUTE_SHARED = 8;
		public const byte PRINTER_ATTRIBUTE_NETWORK = 16;
		public const byte PRINTER_ATTRIBUTE_HIDDEN = 32;
		public const byte PRINTER_ATTRIBUTE_LOCAL = 64;
		public const byte PRINTER_ATTRIBUTE_ENABLE_DEVQ = 128;
		public const ushort PRINTER_ATTRIBUTE_KEEPPRINTEDJOBS = 256;
		public const ushort PRINTER_ATTRIBUTE_DO_COMPLETE_FIRST = 512;
		public const ushort PRINTER_ATTRIBUTE_WORK_OFFLINE = 1024;
		public const ushort PRINTER_ATTRIBUTE_ENABLE_BIDI = 2048;
		public const ushort PRINTER_ATTRIBUTE_RAW_ONLY = 4096;
		/// <summary>
		/// A valid priority lies in MIN_PRIORITY..MAX_PRIORITY, that is 1..99, and the default
		/// equals the minimum. NO_PRIORITY is 0, below MIN_PRIORITY, so a range check of 1..99
		/// rejects it.
		/// </summary>
		public const byte NO_PRIORITY = 0;
		public const byte MAX_PRIORITY = 99;
		public const byte MIN_PRIORITY = 1;
		public const byte DEF_PRIORITY = 1;
		/// <summary>
		/// JOB_CONTROL_* are commands for SetJob's Command argument. They are consecutive codes
		/// 1..7, not flags, so they must never be ORed together; for example RESUME (2) | CANCEL
		/// (3) gives 3, which is just CANCEL.
		/// </summary>
		public const byte JOB_CONTROL_PAUSE = 1;
		public const byte JOB_CONTROL_RESUME = 2;
		public const byte JOB_CONTROL_CANCEL = 3;
		public const byte JOB_CONTROL_RESTART = 4;
		public const byte JOB_CONTROL_DELETE = 5;
		public const byte JOB_CONTROL_SENT_TO_PRINTER = 6;
		public const byte JOB_CONTROL_LAST_PAGE_EJECTED = 7;
		/// <summary>
		/// JOB_STATUS_* are bit flags in a job's status word, and several can be set at once.
		/// Example: 24 = SPOOLING (8) | PRINTING (16), a job still being spooled while its first
		/// pages print.
		/// </summary>
		public const byte JOB_STATUS_PAUSED = 1;
		public const byte JOB_STATUS_ERROR = 2;
		public const byte JOB_STATUS_DELETING = 4;
		public const byte JOB_STATUS_SPOOLING = 8;
		public const byte JOB_STATUS_PRINTING = 16;
		public const byte JOB_STATUS_OFFLINE = 32;
		public const byte JOB_STATUS_PAPEROUT = 64;
		public const byte JOB_STATUS_PRINTED = 128;
		public const ushort JOB_STATUS_DELETED = 256;
		public const ushort JOB_STATUS_BLOCKED_DEVQ = 512;
		public const ushort JOB_STATUS_USER_INTERVENTION = 1024;
		public const ushort JOB_STATUS_RESTART = 2048;
		/// <summary>
		/// A zero position leaves a job's queue position unchanged when the job is updated.
		/// </summary>
		public const byte JOB_POSITION_UNSPECIFIED = 0;
		/// <summary>
		/// DI_* are mode values, not independent flags: DI_READ_SPOOL_JOB (3) contains the
		/// DI_CHANNEL bit (1). A test such as (mode &amp; DI_CHANNEL) != 0 is therefore also true
		/// for DI_READ_SPOOL_JOB, so compare the whole value with ==.
		/// </summary>
		public const byte DI_CHANNEL = 1;
		public const byte DI_READ_SPOOL_JOB = 3;
		/// <summary>
		/// FORM_* tell what kind of form an entry is, and the three kinds exclude each other.
		/// Because FORM_USER is 0, a mask test can never detect it; compare the form's flags with
		/// == instead.
		/// </summary>
		public const byte FORM_USER = 0;
		public const byte FORM_BUILTIN = 1;
		public const byte FORM_PRINTER = 2;
		/// <summary>
		/// PORT_TYPE_* are bit flags. A port that can be written and read has WRITE | READ = 3, and
		/// the redirected and network-attached bits add to that.
		/// </summary>
		public const byte PORT_TYPE_WRITE = 1;
		public const byte PORT_TYPE_READ = 2;
		public const byte PORT_TYPE_REDIRECTED = 4;
		public const byte PORT_TYPE_NET_ATTACHED = 8;
		/// <summary>
		/// PORT_STATUS_TYPE_* are severity codes 1..3, one per port status report. Compare them
		/// with equality, not with masks.
		/// </summary>
		public const byte PORT_STATUS_TYPE_ERROR = 1;
		public const byte PORT_STATUS_TYPE_WARNING = 2;
		public const byte PORT_STATUS_TYPE_INFO = 3;
		/// <summary>
		/// PORT_STATUS_* are consecutive codes 1..12, unlike the PRINTER_STATUS_* bits, so one port
		/// status holds one condition. The same condition also has different numbers in the two
		/// tables: paper out is 3 here and 16 in PRINTER_STATUS_PAPER_OUT, so never pass a value
		/// from one table where the other is expected.
		/// </summary>
		public const byte PORT_STATUS_OFFLINE = 1;
		public const byte PORT_STATUS_PAPER_JAM = 2;
		public const byte PORT_STATUS_PAPER_OUT = 3;
		public const byte PORT_STATUS_OUTPUT_BIN_FULL = 4;
		public const byte PORT_STATUS_PAPER_PROBLEM = 5;
		public const byte PORT_STATUS_NO_TONER = 6;
		public const byte PORT_STATUS_DOOR_OPEN = 7;
		public const byte PORT_STATUS_USER_INTERVENTION = 8;
		public const byte PORT_STATUS_OUT_OF_MEMORY = 9;
		public const byte PORT_STATUS_TONER_LOW = 10;
		public const byte PORT_STATUS_WARMING_UP = 11;
		public const byte PORT_STATUS_POWER_SAVE = 12;
		/// <summary>
		/// PRINTER_ENUM_* go in EnumPrinters' Flags argument and choose which printers are listed.
		/// A common choice is LOCAL | CONNECTIONS = 2 | 4 = 6, which lists local printers plus
		/// connections the user has added.
		/// </summary>
		public const byte PRINTER_ENUM_DEFAULT = 1;
		public const byte PRINTER_ENUM_LOCAL = 2;
		public const byte PRINTER_ENUM_CONNECTIONS = 4;
		/// <summary>
		/// FAVORITE has the same value, 4, as CONNECTIONS, so no flags word can tell the two apart.
		/// A C# switch with both as case labels would not compile, because the cases duplicate.
		/// </summary>
		public const byte PRINTER_ENUM_FAVORITE = 4;
		public const byte PRINTER_ENUM_NAME = 8;
		public const byte PRINTER_ENUM_REMOTE = 16;
		public const byte PRINTER_ENUM_SHARED = 32;
		public const byte PRINTER_ENUM_NETWORK = 64;
		/// <summary>
		/// EXPAND (0x4000) and CONTAINER (0x8000) sit above the selection flags and below the icon
		/// bits. They are disjoint from ICONMASK, so masking with ICONMASK never disturbs them.
		/// </summary>
		public const ushort PRINTER_ENUM_EXPAND = 16384;
		public const ushort PRINTER_ENUM_CONTAINER = 32768;
		/// <summary>
		/// ICONMASK is 16711680 = 0xFF0000 = 65536 × 255, exactly the union of ICON1 through ICON8.
		/// Extract the icon bits with flags &amp; PRINTER_ENUM_ICONMASK. Example: flags 0x8000 |
		/// 0x20000 masks to 0x20000, which is ICON2.
		/// </summary>
		public const uint PRINTER_ENUM_ICONMASK = 16711680;
		public const uint PRINTER_ENUM_ICON1 = 65536;
		public const uint PRINTER_ENUM_ICON2 = 131072;
		public const uint PRINTER_ENUM_ICON3 = 262144;
		public const uint PRINTER_ENUM_ICON4 = 524288;
		public const uint PRINTER_ENUM_ICON5 = 1048576;
		public const uint PRINTER_ENUM_ICON6 = 2097152;
		public const uint PRINTER_ENUM_ICON7 = 4194304;
		public const uint PRINTER_ENUM_ICON8 = 8388608;
		/// <summary>
		/// These select which field table a notification entry uses: 0 for printer fields, 1 for
		/// job fields. A field number means nothing until its type is known, because the two tables
		/// reuse the same numbers.
		/// </summary>
		public const byte PRINTER_NOTIFY_TYPE = 0;
		public const byte JOB_NOTIFY_TYPE = 1;
		/// <summary>
		/// Printer notification fields are numbered densely from 0 to 25, so they can serve as
		/// array indices into a table of 26 slots.
		/// </summary>
		public const byte PRINTER_NOTIFY_FIELD_SERVER_NAME = 0;
		public const byte PRINTER_NOTIFY_FIELD_PRINTER_NAME = 1;
		public const byte PRINTER_NOTIFY_FIELD_SHARE_NAME = 2;
		public const byte PRINTER_NOTIFY_FIELD_PORT_NAME = 3;
		public const byte PRINTER_NOTIFY_FIELD_DRIVER_NAME = 4;
		public const byte PRINTER_NOTIFY_FIELD_COMMENT = 5;
		public const byte PRINTER_NOTIFY_FIELD_LOCATION = 6;
		public const byte PRINTER_NOTIFY_FIELD_DEVMODE = 7;
		public const byte PRINTER_NOTIFY_FIELD_SEPFILE = 8;
		public const byte PRINTER_NOTIFY_FIELD_PRINT_PROCESSOR = 9;
		public const byte PRINTER_NOTIFY_FIELD_PARAMETERS = 10;
		public const byte PRINTER_NOTIFY_FIELD_DATATYPE = 11;
		public const byte PRINTER_NOTIFY_FIELD_SECURITY_DESCRIPTOR = 12;
		public const byte PRINTER_NOTIFY_FIELD_ATTRIBUTES = 13;
		public const byte PRINTER_NOTIFY_FIELD_PRIORITY = 14;
		public const byte PRINTER_NOTIFY_FIELD_DEFAULT_PRIORITY = 15;
		public const byte PRINTER_NOTIFY_FIELD_START_TIME = 16;
		public const byte PRINTER_NOTIFY_FIELD_UNTIL_TIME = 17;
		public const byte PRINTER_NOTIFY_FIELD_STATUS = 18;
		public const byte PRINTER_NOTIFY_FIELD_STATUS_STRING = 19;
		public const byte PRINTER_NOTIFY_FIELD_CJOBS = 20;
		public const byte PRINTER_NOTIFY_FIELD_AVERAGE_PPM = 21;
		public const byte PRINTER_NOTIFY_FIELD_TOTAL_PAGES = 22;
		public const byte PRINTER_NOTIFY_FIELD_PAGES_PRINTED = 23;
		public const byte PRINTER_NOTIFY_FIELD_TOTAL_BYTES = 24;
		public const byte PRINTER_NOTIFY_FIELD_BYTES_PRINTED = 25;
		/// <summary>
		/// Job notification fields run from 0 to 23 and overlap the printer table. Field 0 here
		/// means PRINTER_NAME, while field 0 in the printer table means SERVER_NAME.
		/// </summary>
		public const byte JOB_NOTIFY_FIELD_PRINTER_NAME = 0;
		public const byte JOB_NOTIFY_FIELD_MACHINE_NAME = 1;
		public const byte JOB_NOTIFY_FIELD_PORT_NAME = 2;
		public const byte JOB_NOTIFY_FIELD_USER_NAME = 3;
		public const byte JOB_NOTIFY_FIELD_NOTIFY_NAME = 4;
		public const byte JOB_NOTIFY_FIELD_DATATYPE = 5;
		public const byte JOB_NOTIFY_FIELD_PRINT_PROCESSOR = 6;
		public const byte JOB_NOTIFY_FIELD_PARAMETERS = 7;
		public const byte JOB_NOTIFY_FIELD_DRIVER_NAME = 8;
		public const byte JOB_NOTIFY_FIELD_DEVMODE = 9;
		public const byte JOB_NOTIFY_FIELD_STATUS = 10;
		public const byte JOB_NOTIFY_FIELD_STATUS_STRING = 11;
		public const byte JOB_NOTIFY_FIELD_SECURITY_DESCRIPTOR = 12;
		public const byte JOB_NOTIFY_FIELD_DOCUMENT = 13;
		public const byte JOB_NOTIFY_FIELD_PRIORITY = 14;
		public const byte JOB_NOTIFY_FIELD_POSITION = 15;
		public const byte JOB_NOTIFY_FIELD_SUBMITTED = 16;
		public const byte JOB_NOTIFY_FIELD_START_TIME = 17;
		public const byte JOB_NOTIFY_FIELD_UNTIL_TIME = 18;
		public const byte JOB_NOTIFY_FIELD_TIME = 19;
		public const byte JOB_NOTIFY_FIELD_TOTAL_PAGES = 20;
		public const byte JOB_NOTIFY_FIELD_PAGES_PRINTED = 21;
		public const byte JOB_NOTIFY_FIELD_TOTAL_BYTES = 22;
		public const byte JOB_NOTIFY_FIELD_BYTES_PRINTED = 23;
		/// <summary>
		/// Set in the Flags of a _PRINTER_NOTIFY_OPTIONS to ask the spooler to resend the full
		/// current state of every requested field, rather than only what changed.
		/// </summary>
		public const byte PRINTER_NOTIFY_OPTIONS_REFRESH = 1;
		/// <summary>
		/// Reported in the returned notification info's flags when the spooler dropped changes.
		/// After seeing it, request a refresh with PRINTER_NOTIFY_OPTIONS_REFRESH. It shares the
		/// value 1 with the refresh flag, but the two belong to different structures.
		/// </summary>
		public const byte PRINTER_NOTIFY_INFO_DISCARDED = 1;
		/// <summary>
		/// PRINTER_CHANGE_* are bits for the change-wait calls, grouped by object type. Printer
		/// events use the low byte, jobs the second byte, and forms, ports, print processors and
		/// drivers one nibble each above that.
		/// </summary>
		public const byte PRINTER_CHANGE_ADD_PRINTER = 1;
		public const byte PRINTER_CHANGE_SET_PRINTER = 2;
		public const byte PRINTER_CHANGE_DELETE_PRINTER = 4;
		public const byte PRINTER_CHANGE_FAILED_CONNECTION_PRINTER = 8;
		/// <summary>
		/// PRINTER_CHANGE_PRINTER is 255 = 0xFF, the whole low byte. It includes the four named
		/// printer bits (0x0F) and the four bits above them.
		/// </summary>
		public const byte PRINTER_CHANGE_PRINTER = 255;
		public const ushort PRINTER_CHANGE_ADD_JOB = 256;
		public const ushort PRINTER_CHANGE_SET_JOB = 512;
		public const ushort PRINTER_CHANGE_DELETE_JOB = 1024;
		public const ushort PRINTER_CHANGE_WRITE_JOB = 2048;
		/// <summary>
		/// PRINTER_CHANGE_JOB is 65280 = 0xFF00. It covers ADD, SET, DELETE and WRITE (256 + 512 +
		/// 1024 + 2048 = 0x0F00) plus the rest of that byte, so one mask waits for any job event.
		/// </summary>
		public const ushort PRINTER_CHANGE_JOB = 65280;
		public const uint PRINTER_CHANGE_ADD_FORM = 65536;
		public const uint PRINTER_CHANGE_SET_FORM = 131072;
		public const uint PRINTER_CHANGE_DELETE_FORM = 262144;
		/// <summary>
		/// PRINTER_CHANGE_FORM is 458752 = 65536 + 131072 + 262144, the three form bits above.
		/// </summary>
		public const uint PRINTER_CHANGE_FORM = 458752;
		public const uint PRINTER_CHANGE_ADD_PORT = 1048576;
		public const uint PRINTER_CHANGE_CONFIGURE_PORT = 2097152;
		public const uint PRINTER_CHANGE_DELETE_PORT = 4194304;
		/// <summary>
		/// PRINTER_CHANGE_PORT is 7340032 = 1048576 + 2097152 + 4194304, the add, configure and
		/// delete port bits.
		/// </summary>
		public const uint PRINTER_CHANGE_PORT = 7340032;
		/// <summary>
		/// The print-processor group mask, 117440512 = 0x7000000, spans bits 24 to 26. ADD is bit
		/// 24 (16777216), DELETE is bit 26 (67108864), and the bit between them (33554432) has no
		/// name here but is still inside the group mask.
		/// </summary>
		public const uint PRINTER_CHANGE_ADD_PRINT_PROCESSOR = 16777216;
		public const uint PRINTER_CHANGE_DELETE_PRINT_PROCESSOR = 67108864;
		public const uint PRINTER_CHANGE_PRINT_PROCESSOR = 117440512;
		public const uint PRINTER_CHANGE_ADD_PRINTER_DRIVER = 268435456;
		public const uint PRINTER_CHANGE_SET_PRINTER_DRIVER = 536870912;
		public const uint PRINTER_CHANGE_DELETE_PRINTER_DRIVER = 1073741824;
		/// <summary>
		/// PRINTER_CHANGE_PRINTER_DRIVER is 1879048192 = 0x70000000 = 268435456 + 536870912 +
		/// 1073741824, the add, set and delete driver bits.
		/// </summary>
		public const uint PRINTER_CHANGE_PRINTER_DRIVER = 1879048192;
		/// <summary>
		/// WaitForPrinterChange sets this high bit (0x80000000) when no change arrived before its
		/// wait ended. A zero result means the call failed; any other result is a mask built from
		/// the PRINTER_CHANGE_* bits above.
		/// </summary>
		public const uint PRINTER_CHANGE_TIMEOUT = 2147483648;
		/// <summary>
		/// PRINTER_CHANGE_ALL is 0x7777FFFF, the OR of the six group masks: 0xFF | 0xFF00 | 0x70000
		/// | 0x700000 | 0x7000000 | 0x70000000. It leaves out the TIMEOUT bit 0x80000000, so result
		/// &amp; PRINTER_CHANGE_ALL strips that bit from a wait result.
		/// </summary>
		public const uint PRINTER_CHANGE_ALL = 2004353023;
		/// <summary>
		/// Error values for PrinterMessageBox combine one severity with cause bits. INFORMATION is
		/// 0, so adding it changes nothing. Example: SEVERE | JAM = 536870912 + 2 = 536870914.
		/// </summary>
		public const byte PRINTER_ERROR_INFORMATION = 0;
		public const uint PRINTER_ERROR_WARNING = 1073741824;
		public const uint PRINTER_ERROR_SEVERE = 536870912;
		public const byte PRINTER_ERROR_OUTOFPAPER = 1;
		public const byte PRINTER_ERROR_JAM = 2;
		public const byte PRINTER_ERROR_OUTOFTONER = 4;
		/// <summary>
		/// SPLREG_* are value names for pValueName in the printer-data calls below. They are plain
		/// strings, so they marshal under each import's CharSet like any other name argument.
		/// </summary>
		public const string SPLREG_DEFAULT_SPOOL_DIRECTORY = "DefaultSpoolDirectory";
		public const string SPLREG_PORT_THREAD_PRIORITY_DEFAULT = "PortThreadPriorityDefault";
		public const string SPLREG_PORT_THREAD_PRIORITY = "PortThreadPriority";
		public const string SPLREG_SCHEDULER_THREAD_PRIORITY_DEFAULT = "SchedulerThreadPriorityDefault";
		public const string SPLREG_SCHEDULER_THREAD_PRIORITY = "SchedulerThreadPriority";
		public const string SPLREG_BEEP_ENABLED = "BeepEnabled";
		public const string SPLREG_NET_POPUP = "NetPopup";
		public const string SPLREG_EVENT_LOG = "EventLog";
		public const string SPLREG_MAJOR_VERSION = "MajorVersion";
		public const string SPLREG_MINOR_VERSION = "MinorVersion";
		public const string SPLREG_ARCHITECTURE = "Architecture";
		/// <summary>
		/// Access bits are specific to the object they apply to: 1 and 2 for a server, 4 and 8 for
		/// a printer, 16 for a job. Each combined mask below adds standard Windows rights to one of
		/// these.
		/// </summary>
		public const byte SERVER_ACCESS_ADMINISTER = 1;
		public const byte SERVER_ACCESS_ENUMERATE = 2;
		public const byte PRINTER_ACCESS_ADMINISTER = 4;
		public const byte PRINTER_ACCESS_USE = 8;
		public const byte JOB_ACCESS_ADMINISTER = 16;
		/// <summary>
		/// SERVER_ALL_ACCESS is 983043 = 0xF0000 + ADMINISTER (1) + ENUMERATE (2), where 0xF0000 is
		/// the standard required rights. SERVER_READ is 131074 = 0x20000 (read control) + 2, and
		/// SERVER_WRITE is 131075 = 0x20000 + 1 + 2. SERVER_EXECUTE equals SERVER_READ.
		/// </summary>
		public const uint SERVER_ALL_ACCESS = 983043;
		public const uint SERVER_READ = 131074;
		public const uint SERVER_WRITE = 131075;
		public const uint SERVER_EXECUTE = 131074;
		/// <summary>
		/// PRINTER_ALL_ACCESS is 983052 = 0xF0000 + 4 + 8. PRINTER_READ, PRINTER_WRITE and
		/// PRINTER_EXECUTE are all 131080 = 0x20000 + PRINTER_ACCESS_USE (8), so a handle opened
		/// with any one of them gets the same rights.
		/// </summary>
		public const uint PRINTER_ALL_ACCESS = 983052;
		public const uint PRINTER_READ = 131080;
		public const uint PRINTER_WRITE = 131080;
		public const uint PRINTER_EXECUTE = 131080;
		/// <summary>
		/// JOB_ALL_ACCESS is 983056 = 0xF0000 + 16. JOB_READ, JOB_WRITE and JOB_EXECUTE are all
		/// 131088 = 0x20000 + 16.
		/// </summary>
		public const uint JOB_ALL_ACCESS = 983056;
		public const uint JOB_READ = 131088;
		public const uint JOB_WRITE = 131088;
		public const uint JOB_EXECUTE = 131088;
		/// <summary>
		/// Holds the same library name that every DllImport in this class gives as a literal.
		/// </summary>
		public const string winspl = "winspool.drv";
		/// <summary>
		/// Takes no strings, so the Ansi CharSet has no effect on it. Given a handle on which
		/// StartDocPrinter began a document, it abandons that document; a false result means the
		/// call failed.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AbortPrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AbortPrinter(int hPrinter);
		/// <summary>
		/// The Auto form resolves to Unicode on Windows, so with ExactSpelling left false the
		/// runtime binds the W export. Level must match the _FORM_INFO_1 layout passed, which is
		/// level 1.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddForm", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddForm(int hPrinter, uint Level, [System.Runtime.InteropServices.In] ref _FORM_INFO_1 pForm);

		/// <summary>
		/// There are no string parameters, so the A and W forms differ only in the export they
		/// bind. Text inside _FORM_INFO_1 follows that struct's own layout settings, not this
		/// CharSet, so the struct's character width has to suit the export chosen.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddFormA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddFormA(int hPrinter, uint Level, [System.Runtime.InteropServices.In] ref _FORM_INFO_1 pForm);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddFormW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddFormW(int hPrinter, uint Level, [System.Runtime.InteropServices.In] ref _FORM_INFO_1 pForm);

		/// <summary>
		/// Returns the spool file path and job id in _ADDJOB_INFO_1. The caller writes the job data
		/// to that path and then passes the id to ScheduleJob. cbBuf gives the bytes available at
		/// pData, and pcbNeeded reports the required size when that is too small.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddJob", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddJob(int hPrinter, uint Level, out _ADDJOB_INFO_1 pData, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddJobA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddJobA(int hPrinter, uint Level, out _ADDJOB_INFO_1 pData, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddJobW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddJobW(int hPrinter, uint Level, out _ADDJOB_INFO_1 pData, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// A null pName targets the local machine. Level must be 2 to match _MONITOR_INFO_2.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddMonitor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddMonitor(string pName, uint Level, [System.Runtime.InteropServices.In] ref _MONITOR_INFO_2 pMonitors);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddMonitorA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddMonitorA(string pName, uint Level, [System.Runtime.InteropServices.In] ref _MONITOR_INFO_2 pMonitors);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddMonitorW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddMonitorW(string pName, uint Level, [System.Runtime.InteropServices.In] ref _MONITOR_INFO_2 pMonitors);

		/// <summary>
		/// hWnd is the owner window for any dialog the monitor shows while adding the port, passed
		/// as a uint. pMonitorName chooses which monitor creates the port.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPort", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddPort(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pMonitorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPortA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddPortA(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pMonitorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPortW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddPortW(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pMonitorName);

		/// <summary>
		/// Returns the new printer's handle as an int, or zero on failure, with the reason in last
		/// error. A nonzero handle must be released with ClosePrinter. Level must be 2 to match
		/// _PRINTER_INFO_2.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern int AddPrinter(string pName, uint Level, [System.Runtime.InteropServices.In] ref _PRINTER_INFO_2 pPrinter);

		/// <summary>
		/// The IntPtr pName overload lets a caller pass IntPtr.Zero, meaning the local machine, or
		/// a string pointer it has already marshaled. Both overloads bind the same export.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern int AddPrinter(System.IntPtr pName, uint Level, [System.Runtime.InteropServices.In] ref _PRINTER_INFO_2 pPrinter);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int AddPrinterA(string pName, uint Level, [System.Runtime.InteropServices.In] ref _PRINTER_INFO_2 pPrinter);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern int AddPrinterW(string pName, uint Level, [System.Runtime.InteropServices.In] ref _PRINTER_INFO_2 pPrinter);

		/// <summary>
		/// Connects the current user to a shared printer named as \\server\printer. The connection
		/// persists until DeletePrinterConnection removes it.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterConnection", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddPrinterConnection(string pName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterConnectionA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddPrinterConnectionA(string pName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterConnectionW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddPrinterConnectionW(string pName);

		/// <summary>
		/// Driver info arrives as an IntPtr because its layout depends on Level. The caller writes
		/// the struct for that level into unmanaged memory, for example with
		/// Marshal.StructureToPtr, keeps it alive across the call and frees it afterwards.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterDriver", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddPrinterDriver(string pName, uint Level, System.IntPtr pDriverInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterDriverA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddPrinterDriverA(string pName, uint Level, System.IntPtr pDriverInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrinterDriverW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddPrinterDriverW(string pName, uint Level, System.IntPtr pDriverInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrintProcessor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddPrintProcessor(string pName, string pEnvironment, string pPathName, string pPrintProcessorName);

		/// <summary>
		/// Same IntPtr pName overload as AddPrinter: IntPtr.Zero selects the local machine.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrintProcessor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddPrintProcessor(System.IntPtr pName, string pEnvironment, string pPathName, string pPrintProcessorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrintProcessorA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddPrintProcessorA(string pName, string pEnvironment, string pPathName, string pPrintProcessorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrintProcessorW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddPrintProcessorW(string pName, string pEnvironment, string pPathName, string pPrintProcessorName);

		/// <summary>
		/// The provider info is passed as a raw pointer because its layout depends on level, so the
		/// caller owns allocating and freeing that memory.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrintProvidor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool AddPrintProvidor(string pName, uint level, System.IntPtr pProvidorInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrintProvidorA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool AddPrintProvidorA(string pName, uint level, System.IntPtr pProvidorInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AddPrintProvidorW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool AddPrintProvidorW(string pName, uint level, System.IntPtr pProvidorInfo);

		/// <summary>
		/// pDevModeInput supplies the starting device settings, and pDevModeOutput receives them
		/// after the user edits them in the driver's dialog. The A and W forms below take the
		/// _devicemodeA and _devicemodeW variants, whose character width matches each export.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AdvancedDocumentProperties", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern int AdvancedDocumentProperties([Elrevia.Vcl.Windows.HWND()] uint hWnd, int hPrinter, string pDeviceName, out Elrevia.Vcl.Windows._devicemode pDevModeOutput, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.Windows._devicemode pDevModeInput);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AdvancedDocumentPropertiesA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int AdvancedDocumentPropertiesA([Elrevia.Vcl.Windows.HWND()] uint hWnd, int hPrinter, string pDeviceName, out Elrevia.Vcl.Windows._devicemodeA pDevModeOutput, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.Windows._devicemodeA pDevModeInput);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "AdvancedDocumentPropertiesW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern int AdvancedDocumentPropertiesW([Elrevia.Vcl.Windows.HWND()] uint hWnd, int hPrinter, string pDeviceName, out Elrevia.Vcl.Windows._devicemodeW pDevModeOutput, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.Windows._devicemodeW pDevModeInput);

		/// <summary>
		/// Releases a handle from OpenPrinter, AddPrinter or ConnectToPrinterDlg. Close each handle
		/// exactly once; the int value must not be used afterwards, since the spooler may hand the
		/// same number to a later open.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ClosePrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool ClosePrinter(int hPrinter);

		/// <summary>
		/// Shows the port monitor's configuration dialog for pPortName, owned by hWnd. A null pName
		/// means the local machine.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ConfigurePort", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool ConfigurePort(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pPortName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ConfigurePortA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool ConfigurePortA(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pPortName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ConfigurePortW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool ConfigurePortW(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pPortName);

		/// <summary>
		/// Lets the user browse for a network printer and connect to it. It returns an open printer
		/// handle, or zero if nothing was connected; a nonzero result must be passed to
		/// ClosePrinter.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ConnectToPrinterDlg", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int ConnectToPrinterDlg([Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hwnd, uint Flags);

		/// <summary>
		/// Removes the form named pFormName. The string marshals under each form's CharSet.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeleteForm", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeleteForm(int hPrinter, string pFormName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeleteFormA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeleteFormA(int hPrinter, string pFormName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeleteFormW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool DeleteFormW(int hPrinter, string pFormName);

		/// <summary>
		/// A null pEnvironment means the environment of the current machine. pMonitorName names the
		/// monitor to remove.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeleteMonitor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeleteMonitor(string pName, string pEnvironment, string pMonitorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeleteMonitorA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeleteMonitorA(string pName, string pEnvironment, string pMonitorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeleteMonitorW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool DeleteMonitorW(string pName, string pEnvironment, string pMonitorName);

		/// <summary>
		/// The IntPtr-free signature means pName and pPortName are always marshaled as strings, and
		/// a null string is sent as a null pointer.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePort", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeletePort(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pPortName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePortA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeletePortA(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pPortName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePortW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool DeletePortW(string pName, [Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, string pPortName);

		/// <summary>
		/// Marks the printer for deletion, but the handle stays open and still needs ClosePrinter.
		/// While jobs remain, the printer's status shows PRINTER_STATUS_PENDING_DELETION (4).
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeletePrinter(int hPrinter);

		/// <summary>
		/// Removes a connection added by AddPrinterConnection. Printer handles already open on it
		/// are not closed by this call.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterConnection", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeletePrinterConnection(string pName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterConnectionA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeletePrinterConnectionA(string pName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterConnectionW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool DeletePrinterConnectionW(string pName);

		/// <summary>
		/// Returns a Win32 error code directly, zero on success, instead of a LongBool, so read the
		/// result rather than last error. The same convention holds for GetPrinterData,
		/// SetPrinterData and EnumPrinterData.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint DeletePrinterData(int hPrinter, string pValueName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterDataA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern uint DeletePrinterDataA(int hPrinter, string pValueName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterDataW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern uint DeletePrinterDataW(int hPrinter, string pValueName);

		/// <summary>
		/// A null pEnvironment means the current environment. The driver is found by pDriverName.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterDriver", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeletePrinterDriver(string pName, string pEnvironment, string pDriverName);

		/// <summary>
		/// The IntPtr pName overload allows IntPtr.Zero for the local machine, matching the pattern
		/// of the other IntPtr-name overloads.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterDriver", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeletePrinterDriver(System.IntPtr pName, string pEnvironment, string pDriverName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterDriverA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeletePrinterDriverA(string pName, string pEnvironment, string pDriverName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrinterDriverW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool DeletePrinterDriverW(string pName, string pEnvironment, string pDriverName);

		/// <summary>
		/// Removes a print processor by name. pEnvironment may be null for the current environment.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrintProcessor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeletePrintProcessor(string pName, string pEnvironment, string pPrintProcessorName);

		/// <summary>
		/// Same call with pName as IntPtr, so IntPtr.Zero can stand for the local machine.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrintProcessor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeletePrintProcessor(System.IntPtr pName, string pEnvironment, string pPrintProcessorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrintProcessorA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeletePrintProcessorA(string pName, string pEnvironment, string pPrintProcessorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrintProcessorW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool DeletePrintProcessorW(string pName, string pEnvironment, string pPrintProcessorName);

		/// <summary>
		/// Removes a print provider by name. pName and pEnvironment may be null.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrintProvidor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool DeletePrintProvidor(string pName, string pEnvironment, string pPrintProvidorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrintProvidorA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool DeletePrintProvidorA(string pName, string pEnvironment, string pPrintProvidorName);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeletePrintProvidorW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool DeletePrintProvidorW(string pName, string pEnvironment, string pPrintProvidorName);

		/// <summary>
		/// Passing IntPtr.Zero as pOutput returns how many entries the capability has; the caller
		/// then allocates count × entry size and calls again. Example: a result of 5 for a
		/// capability whose entries are 2-byte words needs a 10-byte buffer. A result of -1 means
		/// an error.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeviceCapabilities", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern int DeviceCapabilities(string pDevice, string pPort, ushort fwCapability, System.IntPtr pOutput, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.Windows._devicemode DevMode);

		/// <summary>
		/// The IntPtr DevMode overload accepts IntPtr.Zero, which makes the driver answer for its
		/// default settings instead of a supplied DEVMODE.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeviceCapabilities", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern int DeviceCapabilities(string pDevice, string pPort, ushort fwCapability, System.IntPtr pOutput, System.IntPtr DevMode);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeviceCapabilitiesA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int DeviceCapabilitiesA(string pDevice, string pPort, ushort fwCapability, System.IntPtr pOutput, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.Windows._devicemodeA DevMode);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DeviceCapabilitiesW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern int DeviceCapabilitiesW(string pDevice, string pPort, ushort fwCapability, System.IntPtr pOutput, [System.Runtime.InteropServices.In] ref Elrevia.Vcl.Windows._devicemodeW DevMode);

		/// <summary>
		/// With fMode 0 it returns the bytes needed for the full DEVMODE, including the driver's
		/// private data. The caller allocates that many bytes, then calls again with output flags
		/// to fill the buffer. A negative result signals failure.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DocumentProperties", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern int DocumentProperties([Elrevia.Vcl.Windows.HWND()] uint hWnd, int hPrinter, string pDeviceName, System.IntPtr pDevModeOutput, System.IntPtr pDevModeInput, uint fMode);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DocumentPropertiesA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int DocumentPropertiesA([Elrevia.Vcl.Windows.HWND()] uint hWnd, int hPrinter, string pDeviceName, System.IntPtr pDevModeOutput, System.IntPtr pDevModeInput, uint fMode);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "DocumentPropertiesW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern int DocumentPropertiesW([Elrevia.Vcl.Windows.HWND()] uint hWnd, int hPrinter, string pDeviceName, System.IntPtr pDevModeOutput, System.IntPtr pDevModeInput, uint fMode);

		/// <summary>
		/// Ends the document started by StartDocPrinter. Each started document should end with
		/// either this call or AbortPrinter.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EndDocPrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EndDocPrinter(int hPrinter);

		/// <summary>
		/// Closes the page opened by StartPagePrinter. Pages are bracketed inside a document, so
		/// call it before EndDocPrinter.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EndPagePrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EndPagePrinter(int hPrinter);

		/// <summary>
		/// Sized in two passes. The first call passes IntPtr.Zero and cbBuf 0, fails, and sets
		/// pcbNeeded, say to 4096. The caller allocates 4096 bytes and calls again. The buffer then
		/// holds pcReturned structs back to back, read at i × Marshal.SizeOf of the struct, and the
		/// strings they point to lie in the same buffer, so free it only after copying them.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumForms", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumForms(int hPrinter, uint Level, System.IntPtr pForm, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumFormsA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumFormsA(int hPrinter, uint Level, System.IntPtr pForm, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumFormsW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumFormsW(int hPrinter, uint Level, System.IntPtr pForm, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// FirstJob is a zero-based queue position and NoJobs is the most entries to return.
		/// Example: FirstJob 0 and NoJobs 10 yields up to the first ten jobs. Sizing follows the
		/// same two-pass scheme as EnumForms.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumJobs", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumJobs(int hPrinter, uint FirstJob, uint NoJobs, uint Level, System.IntPtr pJob, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumJobsA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumJobsA(int hPrinter, uint FirstJob, uint NoJobs, uint Level, System.IntPtr pJob, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumJobsW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumJobsW(int hPrinter, uint FirstJob, uint NoJobs, uint Level, System.IntPtr pJob, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// A null pName lists the monitors of the local machine. The buffer is sized the same
		/// two-pass way as EnumForms.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumMonitors", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumMonitors(string pName, uint Level, System.IntPtr pMonitors, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumMonitorsA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumMonitorsA(string pName, uint Level, System.IntPtr pMonitors, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumMonitorsW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumMonitorsW(string pName, uint Level, System.IntPtr pMonitors, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// The entries at each Level carry PORT_TYPE_* flags where that level includes them. The
		/// buffer is sized the same two-pass way.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPorts", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPorts(string pName, uint Level, System.IntPtr pPorts, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPortsA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumPortsA(string pName, uint Level, System.IntPtr pPorts, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPortsW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumPortsW(string pName, uint Level, System.IntPtr pPorts, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// Enumerate values by calling with dwIndex 0, 1, 2 and so on until the result is nonzero.
		/// cbValueName counts bytes, while StringBuilder capacity counts chars, so for the wide
		/// form a capacity of 256 means passing 512. pcbValueName and pcbData report the sizes
		/// actually used.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint EnumPrinterData(int hPrinter, uint dwIndex, System.Text.StringBuilder pValueName, uint cbValueName,
			out uint pcbValueName, out uint pType, [System.Runtime.InteropServices.Out] byte[] pData, uint cbData, out uint pcbData);

		/// <summary>
		/// Passing IntPtr.Zero for both pType and pcbData skips the value type and the data size
		/// when only names and data bytes are wanted.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint EnumPrinterData(int hPrinter, uint dwIndex, System.Text.StringBuilder pValueName, uint cbValueName,
			out uint pcbValueName, System.IntPtr pType, [System.Runtime.InteropServices.Out] byte[] pData, uint cbData, System.IntPtr pcbData);

		/// <summary>
		/// Skips only the value type, with IntPtr.Zero for pType, while still receiving the data
		/// size.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint EnumPrinterData(int hPrinter, uint dwIndex, System.Text.StringBuilder pValueName, uint cbValueName,
			out uint pcbValueName, System.IntPtr pType, [System.Runtime.InteropServices.Out] byte[] pData, uint cbData, out uint pcbData);

		/// <summary>
		/// Skips only the data size, with IntPtr.Zero for pcbData, while still receiving the value
		/// type.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint EnumPrinterData(int hPrinter, uint dwIndex, System.Text.StringBuilder pValueName, uint cbValueName,
			out uint pcbValueName, out uint pType, [System.Runtime.InteropServices.Out] byte[] pData, uint cbData, System.IntPtr pcbData);

		/// <summary>
		/// Ansi form: the value name comes back as 8-bit chars, so cbValueName equals the
		/// StringBuilder's capacity.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterDataA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern uint EnumPrinterDataA(int hPrinter, uint dwIndex, System.Text.StringBuilder pValueName, uint cbValueName,
			out uint pcbValueName, out uint pType, [System.Runtime.InteropServices.Out] byte[] pData, uint cbData, out uint pcbData);

		/// <summary>
		/// Wide form: every char takes 2 bytes, so cbValueName must be twice the StringBuilder's
		/// capacity.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterDataW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern uint EnumPrinterDataW(int hPrinter, uint dwIndex, System.Text.StringBuilder pValueName, uint cbValueName,
			out uint pcbValueName, out uint pType, [System.Runtime.InteropServices.Out] byte[] pData, uint cbData, out uint pcbData);

		/// <summary>
		/// A null pEnvironment lists drivers for the current environment. Level chooses the
		/// driver-info layout in the buffer, which is sized in the two-pass way.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterDrivers", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPrinterDrivers(string pName, string pEnvironment, uint Level, System.IntPtr pDriverInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterDriversA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumPrinterDriversA(string pName, string pEnvironment, uint Level, System.IntPtr pDriverInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinterDriversW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumPrinterDriversW(string pName, string pEnvironment, uint Level, System.IntPtr pDriverInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// Flags take PRINTER_ENUM_* bits, and Name may be null when listing local printers. Level
		/// chooses which printer-info layout fills the buffer; pcReturned gives how many entries it
		/// holds.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinters", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPrinters(uint Flags, string Name, uint Level, System.IntPtr pPrinterEnum, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// The IntPtr Name overload accepts IntPtr.Zero in place of a null string. Both overloads
		/// bind the same export.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrinters", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPrinters(uint Flags, System.IntPtr Name, uint Level, System.IntPtr pPrinterEnum, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintersA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumPrintersA(uint Flags, string Name, uint Level, System.IntPtr pPrinterEnum, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintersW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumPrintersW(uint Flags, string Name, uint Level, System.IntPtr pPrinterEnum, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// Lists the data types that a print processor accepts. The buffer is sized in two passes
		/// like the other enumerations.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessorDatatypes", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPrintProcessorDatatypes(string pName, string pPrintProcessorName, uint Level, System.IntPtr pDatatypes, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// Same call with pName as IntPtr, so IntPtr.Zero selects the local machine.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessorDatatypes", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPrintProcessorDatatypes(System.IntPtr pName, string pPrintProcessorName, uint Level, System.IntPtr pDatatypes, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessorDatatypesA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumPrintProcessorDatatypesA(string pName, string pPrintProcessorName, uint Level, System.IntPtr pDatatypes, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessorDatatypesW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumPrintProcessorDatatypesW(string pName, string pPrintProcessorName, uint Level, System.IntPtr pDatatypes, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// Lists the print processors for an environment. A null pEnvironment means the current
		/// one.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessors", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPrintProcessors(string pName, string pEnvironment, uint Level, System.IntPtr pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// Same call with pName as IntPtr, so IntPtr.Zero selects the local machine.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessors", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool EnumPrintProcessors(System.IntPtr pName, string pEnvironment, uint Level, System.IntPtr pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessorsA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool EnumPrintProcessorsA(string pName, string pEnvironment, uint Level, System.IntPtr pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "EnumPrintProcessorsW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool EnumPrintProcessorsW(string pName, string pEnvironment, uint Level, System.IntPtr pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded, out uint pcReturned);

		/// <summary>
		/// Closes a handle from FindFirstPrinterChangeNotification. Once it is closed, no further
		/// waits or FindNext calls may use that handle.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "FindClosePrinterChangeNotification", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool FindClosePrinterChangeNotification(int hChange);

		/// <summary>
		/// Returns a waitable handle as an int, and on failure returns -1 (INVALID_HANDLE_VALUE),
		/// not zero. fdwFlags is a PRINTER_CHANGE_* mask, and the options struct asks for specific
		/// printer or job fields. After the handle signals, call FindNextPrinterChangeNotification
		/// to learn what changed.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "FindFirstPrinterChangeNotification", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int FindFirstPrinterChangeNotification(int hPrinter, uint fdwFlags, uint fdwOptions, [System.Runtime.InteropServices.In] ref _PRINTER_NOTIFY_OPTIONS pPrinterNotifyOptions);

		/// <summary>
		/// The IntPtr options overload accepts IntPtr.Zero, which watches only the change bits in
		/// fdwFlags and requests no field data.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "FindFirstPrinterChangeNotification", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern int FindFirstPrinterChangeNotification(int hPrinter, uint fdwFlags, uint fdwOptions, System.IntPtr pPrinterNotifyOptions);

		/// <summary>
		/// pdwChange receives the PRINTER_CHANGE_* bits that fired, and the call rearms the handle
		/// for the next wait. When fields were requested, ppPrinterNotifyInfo receives a block of
		/// data; if that block's flags show PRINTER_NOTIFY_INFO_DISCARDED, ask again with
		/// PRINTER_NOTIFY_OPTIONS_REFRESH.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "FindNextPrinterChangeNotification", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool FindNextPrinterChangeNotification(int hChange, out uint pdwChange, [System.Runtime.InteropServices.In] ref _PRINTER_NOTIFY_OPTIONS pPrinterNotifyOptions, ref System.IntPtr ppPrinterNotifyInfo);

		/// <summary>
		/// Same call with the options as IntPtr, where IntPtr.Zero is passed when no refresh or
		/// field request is needed.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "FindNextPrinterChangeNotification", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool FindNextPrinterChangeNotification(int hChange, out uint pdwChange, System.IntPtr pPrinterNotifyOptions, ref System.IntPtr ppPrinterNotifyInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "FreePrinterNotifyInfo", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool FreePrinterNotifyInfo([System.Runtime.InteropServices.In] ref _PRINTER_NOTIFY_INFO pPrinterNotifyInfo);

		/// <summary>
		/// cbBuf must give the bytes available at pForm. pcbNeeded reports the size required when
		/// the call fails for lack of room.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetForm", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool GetForm(int hPrinter, string pFormName, uint Level, out _FORM_INFO_1 pForm, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetFormA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool GetFormA(int hPrinter, string pFormName, uint Level, out _FORM_INFO_1 pForm, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetFormW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool GetFormW(int hPrinter, string pFormName, uint Level, out _FORM_INFO_1 pForm, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// JobId comes from StartDocPrinter, AddJob or EnumJobs. Level chooses the job-info layout,
		/// and the pJob buffer is sized in two passes through cbBuf and pcbNeeded.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetJob", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool GetJob(int hPrinter, uint JobId, uint Level, System.IntPtr pJob, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetJobA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool GetJobA(int hPrinter, uint JobId, uint Level, System.IntPtr pJob, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetJobW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool GetJobW(int hPrinter, uint JobId, uint Level, System.IntPtr pJob, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// Level chooses which printer-info layout fills pPrinter. First call with IntPtr.Zero and
		/// cbBuf 0 to read pcbNeeded, then allocate that many bytes and call again.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool GetPrinter(int hPrinter, uint Level, System.IntPtr pPrinter, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool GetPrinterA(int hPrinter, uint Level, System.IntPtr pPrinter, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool GetPrinterW(int hPrinter, uint Level, System.IntPtr pPrinter, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// nSize should be the length of pData. pType receives the stored value's type, and
		/// pcbNeeded the bytes the value occupies. A nonzero result is an error code, which may
		/// mean pData was too short for pcbNeeded bytes.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint GetPrinterData(int hPrinter, string pValueName, out uint pType, [System.Runtime.InteropServices.Out] byte[] pData, uint nSize, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDataA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern uint GetPrinterDataA(int hPrinter, string pValueName, out uint pType, [System.Runtime.InteropServices.Out] byte[] pData, uint nSize, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDataW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern uint GetPrinterDataW(int hPrinter, string pValueName, out uint pType, [System.Runtime.InteropServices.Out] byte[] pData, uint nSize, out uint pcbNeeded);

		/// <summary>
		/// Level chooses the driver-info layout written to pDriverInfo. A null pEnvironment means
		/// the current environment.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDriver", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool GetPrinterDriver(int hPrinter, string pEnvironment, uint Level, System.IntPtr pDriverInfo, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDriverA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool GetPrinterDriverA(int hPrinter, string pEnvironment, uint Level, System.IntPtr pDriverInfo, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDriverW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool GetPrinterDriverW(int hPrinter, string pEnvironment, uint Level, System.IntPtr pDriverInfo, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// The directory path is written as a string into the raw buffer, so cbBuf counts bytes. A
		/// wide path needs 2 bytes per char, including the terminator.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDriverDirectory", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool GetPrinterDriverDirectory(string pName, string pEnvironment, uint Level, System.IntPtr pDriverDirectory, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDriverDirectoryA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool GetPrinterDriverDirectoryA(string pName, string pEnvironment, uint Level, System.IntPtr pDriverDirectory, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrinterDriverDirectoryW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool GetPrinterDriverDirectoryW(string pName, string pEnvironment, uint Level, System.IntPtr pDriverDirectory, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// cbBuf counts bytes while StringBuilder capacity counts chars. For the wide form, a
		/// capacity of 260 means passing 520.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrintProcessorDirectory", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool GetPrintProcessorDirectory(string pName, string pEnvironment, uint Level, System.Text.StringBuilder pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// Same call with pName as IntPtr, so IntPtr.Zero selects the local machine.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrintProcessorDirectory", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool GetPrintProcessorDirectory(System.IntPtr pName, string pEnvironment, uint Level, System.Text.StringBuilder pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrintProcessorDirectoryA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool GetPrintProcessorDirectoryA(string pName, string pEnvironment, uint Level, System.Text.StringBuilder pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "GetPrintProcessorDirectoryW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool GetPrintProcessorDirectoryW(string pName, string pEnvironment, uint Level, System.Text.StringBuilder pPrintProcessorInfo, uint cbBuf, out uint pcbNeeded);

		/// <summary>
		/// With IntPtr.Zero as pDefault, the printer opens with default access. A null pPrinterName
		/// opens the local print server, which is the handle used with the SPLREG_* value names.
		/// phPrinter is valid only when the result is true, and must later go to ClosePrinter.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "OpenPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool OpenPrinter(string pPrinterName, out int phPrinter, System.IntPtr pDefault);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "OpenPrinterA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool OpenPrinterA(string pPrinterName, out int phPrinter, System.IntPtr pDefault);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "OpenPrinterW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool OpenPrinterW(string pPrinterName, out int phPrinter, System.IntPtr pDefault);

		/// <summary>
		/// Error combines one PRINTER_ERROR_* severity with cause bits, as in SEVERE | JAM. dwType
		/// takes message-box style flags, and the result is the button the user chose.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "PrinterMessageBox", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint PrinterMessageBox(int hPrinter, uint Error, [Elrevia.Vcl.Windows.HWND()] uint hWnd, string pText, string pCaption, uint dwType);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "PrinterMessageBoxA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern uint PrinterMessageBoxA(int hPrinter, uint Error, [Elrevia.Vcl.Windows.HWND()] uint hWnd, string pText, string pCaption, uint dwType);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "PrinterMessageBoxW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern uint PrinterMessageBoxW(int hPrinter, uint Error, [Elrevia.Vcl.Windows.HWND()] uint hWnd, string pText, string pCaption, uint dwType);

		/// <summary>
		/// Shows the printer's property sheet, owned by hWnd. The handle needs enough access for
		/// any changes the user makes to be saved.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "PrinterProperties", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool PrinterProperties([Elrevia.Vcl.Windows.HWND()][System.Runtime.InteropServices.In] uint hWnd, int hPrinter);

		/// <summary>
		/// Reads at most cbBuf bytes into pBuf. Keep calling until pNoBytesRead comes back 0, which
		/// marks the end of the data.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ReadPrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool ReadPrinter(int hPrinter, System.IntPtr pBuf, uint cbBuf, out uint pNoBytesRead);

		/// <summary>
		/// pDefault may be IntPtr.Zero or point to defaults the caller has marshaled. It changes
		/// the data type and device settings used by later jobs on this handle.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ResetPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool ResetPrinter(int hPrinter, System.IntPtr pDefault);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ResetPrinterA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool ResetPrinterA(int hPrinter, System.IntPtr pDefault);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ResetPrinterW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool ResetPrinterW(int hPrinter, System.IntPtr pDefault);

		/// <summary>
		/// Completes the AddJob sequence: after writing the spool file, pass the JobId from
		/// _ADDJOB_INFO_1 to queue the job for printing.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "ScheduleJob", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool ScheduleJob(int hPrinter, uint JobId);

		/// <summary>
		/// Replaces the settings of the form named pFormName with the contents of pForm at level 1.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetForm", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool SetForm(int hPrinter, string pFormName, uint Level, [System.Runtime.InteropServices.In] ref _FORM_INFO_1 pForm);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetFormA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool SetFormA(int hPrinter, string pFormName, uint Level, [System.Runtime.InteropServices.In] ref _FORM_INFO_1 pForm);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetFormW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool SetFormW(int hPrinter, string pFormName, uint Level, [System.Runtime.InteropServices.In] ref _FORM_INFO_1 pForm);

		/// <summary>
		/// To send only a command, pass Level 0, IntPtr.Zero for pJob and a JOB_CONTROL_* code as
		/// Command. With Level above 0, pJob must point to a job-info struct of that level.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetJob", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool SetJob(int hPrinter, uint JobId, uint Level, System.IntPtr pJob, uint Command);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetJobA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool SetJobA(int hPrinter, uint JobId, uint Level, System.IntPtr pJob, uint Command);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetJobW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool SetJobW(int hPrinter, uint JobId, uint Level, System.IntPtr pJob, uint Command);

		/// <summary>
		/// _PORT_INFO_3 carries one PORT_STATUS_* code with one PORT_STATUS_TYPE_* severity, so
		/// each call reports a single condition.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPort", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool SetPort(string pName, string pPortName, uint dwLevel, [System.Runtime.InteropServices.In] ref _PORT_INFO_3 pPortInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPortA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool SetPortA(string pName, string pPortName, uint dwLevel, [System.Runtime.InteropServices.In] ref _PORT_INFO_3 pPortInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPortW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool SetPortW(string pName, string pPortName, uint dwLevel, [System.Runtime.InteropServices.In] ref _PORT_INFO_3 pPortInfo);

		/// <summary>
		/// Command 0 applies only the info at Level. With Level 0 and IntPtr.Zero, Command carries
		/// one PRINTER_CONTROL_* action.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern LongBool SetPrinter(int hPrinter, uint Level, System.IntPtr pPrinter, uint Command);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPrinterA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool SetPrinterA(int hPrinter, uint Level, System.IntPtr pPrinter, uint Command);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPrinterW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern LongBool SetPrinterW(int hPrinter, uint Level, System.IntPtr pPrinter, uint Command);

		/// <summary>
		/// cbData must be the number of bytes of pData to store, and dwType tells how they are read
		/// back. The result is an error code, zero on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPrinterData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint SetPrinterData(int hPrinter, string pValueName, uint dwType, [System.Runtime.InteropServices.In] byte[] pData, uint cbData);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPrinterDataA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern uint SetPrinterDataA(int hPrinter, string pValueName, uint dwType, [System.Runtime.InteropServices.In] byte[] pData, uint cbData);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "SetPrinterDataW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern uint SetPrinterDataW(int hPrinter, string pValueName, uint dwType, [System.Runtime.InteropServices.In] byte[] pData, uint cbData);

		/// <summary>
		/// Returns the new job id, or zero on failure. pDocInfo points to a document-info struct
		/// the caller has marshaled at Level. The usual order is OpenPrinter, StartDocPrinter, then
		/// for each page StartPagePrinter, WritePrinter and EndPagePrinter, then EndDocPrinter and
		/// ClosePrinter.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "StartDocPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		public static extern uint StartDocPrinter(int hPrinter, uint Level, System.IntPtr pDocInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "StartDocPrinterA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern uint StartDocPrinterA(int hPrinter, uint Level, System.IntPtr pDocInfo);

		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "StartDocPrinterW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		public static extern uint StartDocPrinterW(int hPrinter, uint Level, System.IntPtr pDocInfo);

		/// <summary>
		/// Opens a page inside the current document. Pair it with EndPagePrinter before starting
		/// the next page.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "StartPagePrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool StartPagePrinter(int hPrinter);

		/// <summary>
		/// Blocks the calling thread until a change in the Flags mask occurs or the wait ends, so
		/// keep it off a UI thread.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "WaitForPrinterChange", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern uint WaitForPrinterChange(int hPrinter, uint Flags);

		/// <summary>
		/// pcWritten may be less than cbBuf, so loop. Example: for 10000 bytes, if 4096 are
		/// written, call again with pBuf + 4096 and cbBuf 5904, until the remaining count reaches
		/// 0.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("winspool.drv", EntryPoint = "WritePrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		public static extern LongBool WritePrinter(int hPrinter, System.IntPtr pBuf, uint cbBuf, out uint pcWritten);
		/// <summary>
		/// Empty, but it is a public static method on a class with an explicit static constructor,
		/// so calling it from outside forces that constructor to run. Reading one of the constants
		/// does not, because C# compiles const values into the code that reads them.
		/// </summary>
		public static void InitializeUnit() { }
		/// <summary>
		/// Runs at most once, before the first static method call on this class.
		/// </summary>
		static Unit()
		{
			// RunClassConstructor runs a type's initializer only if it has not already run. The
			// three units are initialized in the order System, Windows, Types, so all are ready
			// before this unit's InitializeUnit runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle
			);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle
			);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			// Called last, after all three dependency units have been initialized.
			InitializeUnit();
		}
	}
}
