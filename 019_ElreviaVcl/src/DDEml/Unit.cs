/*
 * Declares the constants and user32.dll bindings for the Windows DDE Management Library (DDEML),
 * and a second class holding common-dialog control IDs and dialog template ordinals. A DDE client
 * or server calls DdeInitialize to get an instance id. It creates string handles for service,
 * topic and item names, then connects and runs transactions. Afterwards it frees the data and
 * string handles and calls DdeUninitialize. Each constant is an argument, a flag mask or a result
 * code for those calls. Both classes hold only constants and static extern methods, so they share
 * no mutable state; their static constructors only force dependency units to initialize before
 * calling an empty Initialize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;




namespace Elrevia.Vcl.DDEml
{
	/// <summary>
	/// Holds only compile-time constants and P/Invoke declarations, so no instance of it is ever
	/// needed.
	/// </summary>
	public class Unit
	{
		//
		// Typed constants
		//
		public const byte XST_NULL = (byte)0;
		/// <summary>
		/// The XST_ values are consecutive transaction states, 0 through 16, that DdeQueryConvInfo
		/// reports for a conversation; compare them for equality, since they are not bit flags.
		/// </summary>
		public const byte XST_INCOMPLETE = (byte)1;
		public const byte XST_CONNECTED = (byte)2;
		public const byte XST_INIT1 = (byte)3;
		public const byte XST_INIT2 = (byte)4;
		public const byte XST_REQSENT = (byte)5;
		public const byte XST_DATARCVD = (byte)6;
		public const byte XST_POKESENT = (byte)7;
		public const byte XST_POKEACKRCVD = (byte)8;
		public const byte XST_EXECSENT = (byte)9;
		public const byte XST_EXECACKRCVD = (byte)10;
		public const byte XST_ADVSENT = (byte)11;
		public const byte XST_UNADVSENT = (byte)12;
		public const byte XST_ADVACKRCVD = (byte)13;
		public const byte XST_UNADVACKRCVD = (byte)14;
		public const byte XST_ADVDATASENT = (byte)15;
		public const byte XST_ADVDATAACKRCVD = (byte)16;
		/// <summary>
		/// All-ones marker used by DDEML in an advise-request count to flag a request caused by a
		/// late acknowledgement rather than a real remaining count.
		/// </summary>
		public const ushort CADV_LATEACK = (ushort)0xFFFF;
		/// <summary>
		/// The ST_ values are single-bit conversation status flags, from 1 up to 256, meant to be
		/// ORed and tested with AND; ST_ISSELF is 256, so it needs ushort rather than byte.
		/// </summary>
		public const byte ST_CONNECTED = (byte)1;
		public const byte ST_ADVISE = (byte)2;
		public const byte ST_ISLOCAL = (byte)4;
		public const byte ST_BLOCKED = (byte)8;
		public const byte ST_CLIENT = (byte)16;
		public const byte ST_TERMINATED = (byte)32;
		public const byte ST_INLIST = (byte)64;
		public const byte ST_BLOCKNEXT = (byte)128;
		public const ushort ST_ISSELF = (ushort)256;
		/// <summary>
		/// DDE_FACK and DDE_FACKREQ share 0x8000, and DDE_FBUSY and DDE_FDEFERUPD share 0x4000;
		/// they belong to different DDE message structures, so read each bit by the structure it
		/// came from.
		/// </summary>
		public const ushort DDE_FACK = (ushort)0x8000;
		public const ushort DDE_FBUSY = (ushort)0x4000;
		public const ushort DDE_FDEFERUPD = (ushort)0x4000;
		public const ushort DDE_FACKREQ = (ushort)0x8000;
		public const ushort DDE_FRELEASE = (ushort)0x2000;
		public const ushort DDE_FREQUESTED = (ushort)0x1000;
		/// <summary>
		/// The low byte of an acknowledgement holds an application-defined status;
		/// DDE_FNOTPROCESSED is the all-clear value of that byte.
		/// </summary>
		public const byte DDE_FAPPSTATUS = (byte)0xFF;
		public const byte DDE_FNOTPROCESSED = (byte)0;
		public const ushort DDE_FACKRESERVED = (ushort)0x3FF0;
		public const ushort DDE_FADVRESERVED = (ushort)0x3FFF;
		public const ushort DDE_FDATRESERVED = (ushort)0x4FFF;
		public const ushort DDE_FPOKRESERVED = (ushort)0xDFFF;
		/// <summary>
		/// Message filter code 0x8001 that DDEML passes to message hooks while it runs its own
		/// modal loop during synchronous transactions.
		/// </summary>
		public const ushort MSGF_DDEMGR = (ushort)(0x8000 + 1);
		/// <summary>
		/// Code page arguments for DdeCreateStringHandle and DdeQueryString; CP_WINNEUTRAL equals
		/// CP_WINANSI here, so passing it gives ANSI conversion.
		/// </summary>
		public const ushort CP_WINANSI = (ushort)1004;
		public const ushort CP_WINUNICODE = (ushort)1200;
		public const ushort CP_WINNEUTRAL = (ushort)1004;
		/// <summary>
		/// Low-bit modifier flags that are ORed into the XTYP_ transaction codes below.
		/// </summary>
		public const byte XTYPF_NOBLOCK = (byte)0x02;
		public const byte XTYPF_NODATA = (byte)0x04;
		public const byte XTYPF_ACKREQ = (byte)0x08;
		/// <summary>
		/// Class bits sit in the high part of a transaction type; masking with XCLASS_MASK tells a
		/// callback whether it must return a bool, a data handle, flags or nothing.
		/// </summary>
		public const ushort XCLASS_MASK = (ushort)0xFC00;
		public const ushort XCLASS_BOOL = (ushort)0x1000;
		public const ushort XCLASS_DATA = (ushort)0x2000;
		public const ushort XCLASS_FLAGS = (ushort)0x4000;
		public const ushort XCLASS_NOTIFICATION = (ushort)0x8000;
		/// <summary>
		/// Each XTYP_ code ORs a type number in bits 4 to 7 with one XCLASS_ bit and, where needed,
		/// XTYPF_NOBLOCK; XTYP_ERROR is 0x0000 | 0x8000 | 0x0002 = 0x8002.
		/// </summary>
		public const ushort XTYP_ERROR = (ushort)(0x0000 | 0x8000 | 0x0002);
		public const ushort XTYP_ADVDATA = (ushort)(0x0010 | 0x4000);
		/// <summary>
		/// Worked example: 0x0020 | 0x2000 | 0x02 = 0x2022, and (0x2022 &amp; XTYP_MASK) &gt;&gt;
		/// XTYP_SHIFT = 0x20 &gt;&gt; 4 = 2, the type number alone.
		/// </summary>
		public const ushort XTYP_ADVREQ = (ushort)(0x0020 | 0x2000 | 0x02);
		public const ushort XTYP_ADVSTART = (ushort)(0x0030 | 0x1000);
		public const ushort XTYP_ADVSTOP = (ushort)(0x0040 | 0x8000);
		public const ushort XTYP_EXECUTE = (ushort)(0x0050 | 0x4000);
		/// <summary>
		/// Evaluates to 0x1062, a bool-class transaction, so the server's callback answers with
		/// true or false to accept or refuse the connection.
		/// </summary>
		public const ushort XTYP_CONNECT = (ushort)(0x0060 | 0x1000 | 0x02);
		public const ushort XTYP_CONNECT_CONFIRM = (ushort)(0x0070 | 0x8000 |
		                                                     0x02);
		public const ushort XTYP_XACT_COMPLETE = (ushort)(0x0080 | 0x8000);
		public const ushort XTYP_POKE = (ushort)(0x0090 | 0x4000);
		public const ushort XTYP_REGISTER = (ushort)(0x00A0 | 0x8000 |
		                                             0x02);
		public const ushort XTYP_REQUEST = (ushort)(0x00B0 | 0x2000);
		public const ushort XTYP_DISCONNECT = (ushort)(0x00C0 | 0x8000 |
		                                                0x02);
		public const ushort XTYP_UNREGISTER = (ushort)(0x00D0 | 0x8000 |
		                                               0x02);
		public const ushort XTYP_WILDCONNECT = (ushort)(0x00E0 | 0x2000 |
		                                                0x02);
		/// <summary>
		/// Mask and shift extract the 4-bit type number; XTYP_MONITOR uses 0xF0, giving 15, the
		/// largest number these four bits can hold.
		/// </summary>
		public const byte XTYP_MASK = (byte)0xF0;
		public const byte XTYP_SHIFT = (byte)0x04;
		/// <summary>
		/// Passing TIMEOUT_ASYNC as DdeClientTransaction's Timeout makes the call return at once,
		/// and Result then receives a transaction id; QID_SYNC has the same all-ones value and
		/// names the synchronous case in DdeQueryConvInfo and DdeAbandonTransaction.
		/// </summary>
		public const uint TIMEOUT_ASYNC = (uint)0xFFFFFFFF;
		public const uint QID_SYNC = (uint)0xFFFFFFFF;
		/// <summary>
		/// Standard topic and item names of the System topic that DDE servers conventionally
		/// support; turn them into string handles with DdeCreateStringHandle before use.
		/// </summary>
		public const string SZDDESYS_TOPIC = "System";
		public const string SZDDESYS_ITEM_TOPICS = "Topics";
		public const string SZDDESYS_ITEM_SYSITEMS = "SysItems";
		public const string SZDDESYS_ITEM_RTNMSG = "ReturnMessage";
		public const string SZDDESYS_ITEM_STATUS = "Status";
		public const string SZDDESYS_ITEM_FORMATS = "Formats";
		public const string SZDDESYS_ITEM_HELP = "Help";
		public const string SZDDE_ITEM_ITEMLIST = "TopicItemList";
		/// <summary>
		/// A callback returns CBR_BLOCK to suspend its conversation; DdeEnableCallback resumes it
		/// later.
		/// </summary>
		public const byte CBR_BLOCK = (byte)0xFF;
		/// <summary>
		/// The CBF_ flags go in DdeInitialize's Cmd to keep transaction types away from the
		/// callback, and each flag is one distinct bit.
		/// </summary>
		public const ushort CBF_FAIL_SELFCONNECTIONS = (ushort)0x1000;
		public const ushort CBF_FAIL_CONNECTIONS = (ushort)0x2000;
		public const ushort CBF_FAIL_ADVISES = (ushort)0x4000;
		public const ushort CBF_FAIL_EXECUTES = (ushort)0x8000;
		public const uint CBF_FAIL_POKES = (uint)0x0010000;
		public const uint CBF_FAIL_REQUESTS = (uint)0x0020000;
		/// <summary>
		/// Union of the six FAIL bits: 0x1000 | 0x2000 | 0x4000 | 0x8000 | 0x10000 | 0x20000 =
		/// 0x3F000.
		/// </summary>
		public const uint CBF_FAIL_ALLSVRXACTIONS = (uint)0x0003F000;
		public const uint CBF_SKIP_CONNECT_CONFIRMS = (uint)0x0040000;
		public const uint CBF_SKIP_REGISTRATIONS = (uint)0x0080000;
		public const uint CBF_SKIP_UNREGISTRATIONS = (uint)0x0100000;
		public const uint CBF_SKIP_DISCONNECTS = (uint)0x0200000;
		/// <summary>
		/// Union of the four SKIP bits: 0x40000 | 0x80000 | 0x100000 | 0x200000 = 0x3C0000.
		/// </summary>
		public const uint CBF_SKIP_ALLNOTIFICATIONS = (uint)0x003C0000;
		/// <summary>
		/// APPCMD_ bits and the APPCLASS_ value are ORed with CBF_ flags into DdeInitialize's Cmd;
		/// uint results need an explicit int cast because that parameter is int.
		/// </summary>
		public const byte APPCMD_CLIENTONLY = (byte)0x00000010;
		public const byte APPCMD_FILTERINITS = (byte)0x00000020;
		public const ushort APPCMD_MASK = (ushort)0x0FF0;
		public const byte APPCLASS_STANDARD = (byte)0x00000000;
		/// <summary>
		/// The application class lives in the low nibble, and the command bits lie within 0x0FF0,
		/// so the two masks never overlap.
		/// </summary>
		public const byte APPCLASS_MASK = (byte)0x0000000F;
		/// <summary>
		/// Commands for DdeEnableCallback; EC_QUERYWAITING asks whether transactions are queued
		/// rather than changing state.
		/// </summary>
		public const byte EC_ENABLEALL = (byte)0;
		public const byte EC_ENABLEONE = (byte)0x80;
		public const byte EC_DISABLE = (byte)0x08;
		public const byte EC_QUERYWAITING = (byte)0x02;
		/// <summary>
		/// Commands for DdeNameService that register or unregister a service name and switch
		/// connection filtering on or off.
		/// </summary>
		public const byte DNS_REGISTER = (byte)0x0001;
		public const byte DNS_UNREGISTER = (byte)0x0002;
		public const byte DNS_FILTERON = (byte)0x0004;
		public const byte DNS_FILTEROFF = (byte)0x0008;
		/// <summary>
		/// With this flag in DdeCreateDataHandle's Cmd, the application keeps owning the handle and
		/// must release it with DdeFreeDataHandle.
		/// </summary>
		public const byte HDATA_APPOWNED = (byte)0x01;
		/// <summary>
		/// DdeGetLastError returns one of these codes; every error lies in the contiguous range
		/// DMLERR_FIRST to DMLERR_LAST, 0x4000 to 0x4011, so a range test tells whether a value is
		/// a DDEML error.
		/// </summary>
		public const byte DMLERR_NO_ERROR = (byte)0;
		public const ushort DMLERR_FIRST = (ushort)0x4000;
		public const ushort DMLERR_ADVACKTIMEOUT = (ushort)0x4000;
		public const ushort DMLERR_BUSY = (ushort)0x4001;
		public const ushort DMLERR_DATAACKTIMEOUT = (ushort)0x4002;
		public const ushort DMLERR_DLL_NOT_INITIALIZED = (ushort)0x4003;
		public const ushort DMLERR_DLL_USAGE = (ushort)0x4004;
		public const ushort DMLERR_EXECACKTIMEOUT = (ushort)0x4005;
		public const ushort DMLERR_INVALIDPARAMETER = (ushort)0x4006;
		public const ushort DMLERR_LOW_MEMORY = (ushort)0x4007;
		public const ushort DMLERR_MEMORY_ERROR = (ushort)0x4008;
		public const ushort DMLERR_NOTPROCESSED = (ushort)0x4009;
		public const ushort DMLERR_NO_CONV_ESTABLISHED = (ushort)0x400A;
		public const ushort DMLERR_POKEACKTIMEOUT = (ushort)0x400B;
		public const ushort DMLERR_POSTMSG_FAILED = (ushort)0x400C;
		public const ushort DMLERR_REENTRANCY = (ushort)0x400D;
		public const ushort DMLERR_SERVER_DIED = (ushort)0x400E;
		public const ushort DMLERR_SYS_ERROR = (ushort)0x400F;
		public const ushort DMLERR_UNADVACKTIMEOUT = (ushort)0x4010;
		public const ushort DMLERR_UNFOUND_QUEUE_ID = (ushort)0x4011;
		public const ushort DMLERR_LAST = (ushort)0x4011;
		/// <summary>
		/// Event kinds reported to a monitor for string-handle activity; MAX_MONITORS caps how many
		/// monitors DDEML accepts.
		/// </summary>
		public const byte MH_CREATE = (byte)1;
		public const byte MH_KEEP = (byte)2;
		public const byte MH_DELETE = (byte)3;
		public const byte MH_CLEANUP = (byte)4;
		public const byte MAX_MONITORS = (byte)4;
		/// <summary>
		/// An instance initialized with APPCLASS_MONITOR receives XTYP_MONITOR, which is 0x00F0 |
		/// 0x8000 | 0x0002 = 0x80F2.
		/// </summary>
		public const byte APPCLASS_MONITOR = (byte)0x00000001;
		public const ushort XTYP_MONITOR = (ushort)(0x00F0 | 0x8000 |
		                                            0x0002);
		/// <summary>
		/// The MF_ flags are single bits from 0x01000000 to 0x40000000; they are ORed with
		/// APPCLASS_MONITOR in DdeInitialize's Cmd to pick which events a monitor sees.
		/// </summary>
		public const uint MF_HSZ_INFO = (uint)0x01000000;
		public const uint MF_SENDMSGS = (uint)0x02000000;
		public const uint MF_POSTMSGS = (uint)0x04000000;
		public const uint MF_CALLBACKS = (uint)0x08000000;
		public const uint MF_ERRORS = (uint)0x10000000;
		public const uint MF_LINKS = (uint)0x20000000;
		public const uint MF_CONV = (uint)0x40000000;
		/// <summary>
		/// The DllImport attributes below repeat the literal library name, so changing this
		/// constant does not redirect them.
		/// </summary>
		public const string ddelib = "user32.dll";
		
		//
		// Imports
		//
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int DdeInitializeA(ref int Inst, PFNCALLBACK Callback, int Cmd, int Res);
		/// <summary>
		/// The A, W and unsuffixed variants bind the same entry with ANSI, Unicode or
		/// platform-chosen marshalling; Inst must be zero on the first call and receives the new
		/// instance id.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int DdeInitializeW(ref int Inst, PFNCALLBACK Callback, int Cmd, int Res);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeInitialize(ref int Inst, PFNCALLBACK Callback, int Cmd, int Res);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeUninitialize(uint Inst);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeConnectList(uint Inst, int Service, int Topic, int ConvList, [In] ref tagCONVCONTEXT CC);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeConnectList(uint Inst, int Service, int Topic, int ConvList, IntPtr CC);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeQueryNextServer(int ConvList, int ConvPrev);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeDisconnectList(int ConvList);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeConnect(uint Inst, int Service, int Topic, [In] ref tagCONVCONTEXT CC);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeConnect(uint Inst, int Service, int Topic, IntPtr CC);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeDisconnect(int Conv);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeReconnect(int Conv);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint DdeQueryConvInfo(int Conv, uint Transaction, ref tagCONVINFO ConvInfo);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeSetUserHandle(int Conv, uint ID, uint User);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeAbandonTransaction(uint Inst, int Conv, uint Transaction);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdePostAdvise(uint Inst, int Topic, int Item);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeEnableCallback(uint Inst, int Conv, uint Cmd);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeNameService(uint Inst, int hsz1, int hsz2, uint Cmd);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeClientTransaction(IntPtr Data, uint DataLen, int Conv,
		                                              int Item, uint Fmt, uint DataType,
		                                              uint Timeout, out uint Result);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeClientTransaction(int Data, uint DataLen, int Conv,
		                                              int Item, uint Fmt, uint DataType,
		                                              uint Timeout, out uint Result);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeCreateDataHandle(uint Inst, IntPtr Src, uint cb, uint Off,
		                                             int Item, uint Fmt, uint Cmd);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeAddData(int Data, IntPtr Src, uint cb, uint Off);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint DdeGetData(int Data, IntPtr Dst, uint Max, uint Off);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr DdeAccessData(int Data, out uint DataSize);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeUnaccessData(int Data);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeFreeDataHandle(int Data);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint DdeGetLastError(uint Inst);
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int DdeCreateStringHandleA(uint Inst, string psz, int CodePage);
		[DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int DdeCreateStringHandleW(uint Inst, string psz, int CodePage);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeCreateStringHandle(uint Inst, string psz, int CodePage);
		[DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern uint DdeQueryStringA(uint Inst, int HSZ, StringBuilder psz, uint Max, int CodePage);
		[DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern uint DdeQueryStringW(uint Inst, int HSZ, StringBuilder psz, uint Max, int CodePage);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern uint DdeQueryString(uint Inst, int HSZ, StringBuilder psz, uint Max, int CodePage);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeFreeStringHandle(uint Inst, int HSZ);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern LongBool DdeKeepStringHandle(uint Inst, int HSZ);
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DdeCmpStringHandles(int hsz1, int hsz2);
		
		/// <summary>
		/// Forces the runtime unit's and the Windows unit's class constructors to run first, so
		/// their setup precedes any use of this class; RunClassConstructor does nothing for a type
		/// already initialized.
		/// </summary>
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			Initialize();
		}
		/// <summary>
		/// Empty hook called by the static constructor; calling it again has no effect.
		/// </summary>
		public static void Initialize()
		{
		}
	}
}
namespace Elrevia.Vcl.Dlgs
{
	/// <summary>
	/// Control IDs and resource ordinals for common dialog templates, used to find controls in
	/// customized open, print, find and font dialogs.
	/// </summary>
	public class Unit
	{
		//
		// Typed constants
		//
		public const ushort ctlFirst = (ushort)1024;
		/// <summary>
		/// The reserved control range holds 1024 to 1279 (256 IDs), and every ID below falls inside
		/// it, ending at scr8 = 1175.
		/// </summary>
		public const ushort ctlLast = (ushort)1279;
		/// <summary>
		/// Each family takes a consecutive block: psh 1024–1039, chx 1040–1055, rad 1056–1071,
		/// grp/frm/rct/ico four each, stc 1088–1119, lst/cmb/edt 16 each, scr 1168–1175.
		/// </summary>
		public const ushort psh1 = (ushort)1024;
		public const ushort psh2 = (ushort)1025;
		public const ushort psh3 = (ushort)1026;
		public const ushort psh4 = (ushort)1027;
		public const ushort psh5 = (ushort)1028;
		public const ushort psh6 = (ushort)1029;
		public const ushort psh7 = (ushort)1030;
		public const ushort psh8 = (ushort)1031;
		public const ushort psh9 = (ushort)1032;
		public const ushort psh10 = (ushort)1033;
		public const ushort psh11 = (ushort)1034;
		public const ushort psh12 = (ushort)1035;
		public const ushort psh13 = (ushort)1036;
		public const ushort psh14 = (ushort)1037;
		public const ushort psh15 = (ushort)1038;
		/// <summary>
		/// pshHelp is an alias for psh15 (1038), so a template cannot use both as separate buttons.
		/// </summary>
		public const ushort pshHelp = (ushort)1038;
		public const ushort psh16 = (ushort)1039;
		public const ushort chx1 = (ushort)1040;
		public const ushort chx2 = (ushort)1041;
		public const ushort chx3 = (ushort)1042;
		public const ushort chx4 = (ushort)1043;
		public const ushort chx5 = (ushort)1044;
		public const ushort chx6 = (ushort)1045;
		public const ushort chx7 = (ushort)1046;
		public const ushort chx8 = (ushort)1047;
		public const ushort chx9 = (ushort)1048;
		public const ushort chx10 = (ushort)1049;
		public const ushort chx11 = (ushort)1050;
		public const ushort chx12 = (ushort)1051;
		public const ushort chx13 = (ushort)1052;
		public const ushort chx14 = (ushort)1053;
		public const ushort chx15 = (ushort)1054;
		public const ushort chx16 = (ushort)1055;
		public const ushort rad1 = (ushort)1056;
		public const ushort rad2 = (ushort)1057;
		public const ushort rad3 = (ushort)1058;
		public const ushort rad4 = (ushort)1059;
		public const ushort rad5 = (ushort)1060;
		public const ushort rad6 = (ushort)1061;
		public const ushort rad7 = (ushort)1062;
		public const ushort rad8 = (ushort)1063;
		public const ushort rad9 = (ushort)1064;
		public const ushort rad10 = (ushort)1065;
		public const ushort rad11 = (ushort)1066;
		public const ushort rad12 = (ushort)1067;
		public const ushort rad13 = (ushort)1068;
		public const ushort rad14 = (ushort)1069;
		public const ushort rad15 = (ushort)1070;
		public const ushort rad16 = (ushort)1071;
		public const ushort grp1 = (ushort)1072;
		public const ushort grp2 = (ushort)1073;
		public const ushort grp3 = (ushort)1074;
		public const ushort grp4 = (ushort)1075;
		public const ushort frm1 = (ushort)1076;
		public const ushort frm2 = (ushort)1077;
		public const ushort frm3 = (ushort)1078;
		public const ushort frm4 = (ushort)1079;
		public const ushort rct1 = (ushort)1080;
		public const ushort rct2 = (ushort)1081;
		public const ushort rct3 = (ushort)1082;
		public const ushort rct4 = (ushort)1083;
		public const ushort ico1 = (ushort)1084;
		public const ushort ico2 = (ushort)1085;
		public const ushort ico3 = (ushort)1086;
		public const ushort ico4 = (ushort)1087;
		public const ushort stc1 = (ushort)1088;
		public const ushort stc2 = (ushort)1089;
		public const ushort stc3 = (ushort)1090;
		public const ushort stc4 = (ushort)1091;
		public const ushort stc5 = (ushort)1092;
		public const ushort stc6 = (ushort)1093;
		public const ushort stc7 = (ushort)1094;
		public const ushort stc8 = (ushort)1095;
		public const ushort stc9 = (ushort)1096;
		public const ushort stc10 = (ushort)1097;
		public const ushort stc11 = (ushort)1098;
		public const ushort stc12 = (ushort)1099;
		public const ushort stc13 = (ushort)1100;
		public const ushort stc14 = (ushort)1101;
		public const ushort stc15 = (ushort)1102;
		public const ushort stc16 = (ushort)1103;
		public const ushort stc17 = (ushort)1104;
		public const ushort stc18 = (ushort)1105;
		public const ushort stc19 = (ushort)1106;
		public const ushort stc20 = (ushort)1107;
		public const ushort stc21 = (ushort)1108;
		public const ushort stc22 = (ushort)1109;
		public const ushort stc23 = (ushort)1110;
		public const ushort stc24 = (ushort)1111;
		public const ushort stc25 = (ushort)1112;
		public const ushort stc26 = (ushort)1113;
		public const ushort stc27 = (ushort)1114;
		public const ushort stc28 = (ushort)1115;
		public const ushort stc29 = (ushort)1116;
		public const ushort stc30 = (ushort)1117;
		public const ushort stc31 = (ushort)1118;
		public const ushort stc32 = (ushort)1119;
		public const ushort lst1 = (ushort)1120;
		public const ushort lst2 = (ushort)1121;
		public const ushort lst3 = (ushort)1122;
		public const ushort lst4 = (ushort)1123;
		public const ushort lst5 = (ushort)1124;
		public const ushort lst6 = (ushort)1125;
		public const ushort lst7 = (ushort)1126;
		public const ushort lst8 = (ushort)1127;
		public const ushort lst9 = (ushort)1128;
		public const ushort lst10 = (ushort)1129;
		public const ushort lst11 = (ushort)1130;
		public const ushort lst12 = (ushort)1131;
		public const ushort lst13 = (ushort)1132;
		public const ushort lst14 = (ushort)1133;
		public const ushort lst15 = (ushort)1134;
		public const ushort lst16 = (ushort)1135;
		public const ushort cmb1 = (ushort)1136;
		public const ushort cmb2 = (ushort)1137;
		public const ushort cmb3 = (ushort)1138;
		public const ushort cmb4 = (ushort)1139;
		public const ushort cmb5 = (ushort)1140;
		public const ushort cmb6 = (ushort)1141;
		public const ushort cmb7 = (ushort)1142;
		public const ushort cmb8 = (ushort)1143;
		public const ushort cmb9 = (ushort)1144;
		public const ushort cmb10 = (ushort)1145;
		public const ushort cmb11 = (ushort)1146;
		public const ushort cmb12 = (ushort)1147;
		public const ushort cmb13 = (ushort)1148;
		public const ushort cmb14 = (ushort)1149;
		public const ushort cmb15 = (ushort)1150;
		public const ushort cmb16 = (ushort)1151;
		public const ushort edt1 = (ushort)1152;
		public const ushort edt2 = (ushort)1153;
		public const ushort edt3 = (ushort)1154;
		public const ushort edt4 = (ushort)1155;
		public const ushort edt5 = (ushort)1156;
		public const ushort edt6 = (ushort)1157;
		public const ushort edt7 = (ushort)1158;
		public const ushort edt8 = (ushort)1159;
		public const ushort edt9 = (ushort)1160;
		public const ushort edt10 = (ushort)1161;
		public const ushort edt11 = (ushort)1162;
		public const ushort edt12 = (ushort)1163;
		public const ushort edt13 = (ushort)1164;
		public const ushort edt14 = (ushort)1165;
		public const ushort edt15 = (ushort)1166;
		public const ushort edt16 = (ushort)1167;
		public const ushort scr1 = (ushort)1168;
		public const ushort scr2 = (ushort)1169;
		public const ushort scr3 = (ushort)1170;
		public const ushort scr4 = (ushort)1171;
		public const ushort scr5 = (ushort)1172;
		public const ushort scr6 = (ushort)1173;
		public const ushort scr7 = (ushort)1174;
		public const ushort scr8 = (ushort)1175;
		/// <summary>
		/// Resource ordinals for the dialog templates themselves, 1536 to 1547; 1545 has no
		/// constant.
		/// </summary>
		public const ushort FILEOPENORD = (ushort)1536;
		public const ushort MULTIFILEOPENORD = (ushort)1537;
		public const ushort PRINTDLGORD = (ushort)1538;
		public const ushort PRNSETUPDLGORD = (ushort)1539;
		public const ushort FINDDLGORD = (ushort)1540;
		public const ushort REPLACEDLGORD = (ushort)1541;
		public const ushort FONTDLGORD = (ushort)1542;
		public const ushort FORMATDLGORD31 = (ushort)1543;
		public const ushort FORMATDLGORD30 = (ushort)1544;
		public const ushort PAGESETUPDLGORD = (ushort)1546;
		public const ushort NEWFILEOPENORD = (ushort)1547;
		
		/// <summary>
		/// Forces only the runtime unit's class constructor before the empty Initialize, since
		/// these constants need nothing from the Windows unit.
		/// </summary>
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}
		public static void Initialize()
		{
		}
	}
}
