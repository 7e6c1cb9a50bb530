/*
 * Declares Windows URL moniker constants and P/Invoke bindings for the URLMON.DLL download call,
 * all as static members of one class. The constants cover bind verbs, bind flags,
 * data-notification flags and bind status codes. The three URLDownloadToFile imports differ only
 * in how strings are marshalled. The static constructor forces the System, Windows and ActiveX
 * unit classes to initialize before this one does.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActiveX;

namespace Elrevia.Vcl.UrlMon {
  public class Unit {
    /// <summary>
    /// Bind verbs are consecutive codes from 0 to 3, so exactly one is chosen; they are not meant
    /// to be ORed together.
    /// </summary>
    public const byte BINDVERB_GET = 0;
    public const byte BINDVERB_POST = 1;
    public const byte BINDVERB_PUT = 2;
    public const byte BINDVERB_CUSTOM = 3;
    public const byte BINDINFOF_URLENCODESTGMEDDATA = 1;
    public const byte BINDINFOF_URLENCODEDEXTRAINFO = 2;
    /// <summary>
    /// The BINDF values are single bits combined with bitwise OR. For example, BINDF_ASYNCHRONOUS |
    /// BINDF_NOWRITECACHE = 1 | 32 = 33. Each declared type is the smallest one that holds its
    /// value: 128 fits in byte, 256 needs ushort, and 65536 needs UInt32.
    /// </summary>
    public const byte BINDF_ASYNCHRONOUS = 1;
    public const byte BINDF_ASYNCSTORAGE = 2;
    public const byte BINDF_NOPROGRESSIVERENDERING = 4;
    public const byte BINDF_OFFLINEOPERATION = 8;
    public const byte BINDF_GETNEWESTVERSION = 16;
    public const byte BINDF_NOWRITECACHE = 32;
    public const byte BINDF_NEEDFILE = 64;
    public const byte BINDF_PULLDATA = 128;
    public const ushort BINDF_IGNORESECURITYPROBLEM = 256;
    public const ushort BINDF_RESYNCHRONIZE = 512;
    public const ushort BINDF_HYPERLINK = 1024;
    public const ushort BINDF_NO_UI = 2048;
    public const ushort BINDF_SILENTOPERATION = 4096;
    public const ushort BINDF_PRAGMA_NO_CACHE = 8192;
    public const UInt32 BINDF_FREE_THREADED = 65536;
    public const UInt32 BINDF_DIRECT_READ = 131072;
    public const UInt32 BINDF_FORMS_SUBMIT = 262144;
    public const UInt32 BINDF_GETFROMCACHE_IF_NET_FAIL = 524288;
    /// <summary>
    /// These three reuse existing bits: 16, 32 and 128 equal BINDF_GETNEWESTVERSION,
    /// BINDF_NOWRITECACHE and BINDF_PULLDATA. Setting either name of a pair therefore sets the same
    /// bit.
    /// </summary>
    public const byte BINDF_DONTUSECACHE = 16;
    public const byte BINDF_DONTPUTINCACHE = 32;
    public const byte BINDF_NOCOPYDATA = 128;
    /// <summary>
    /// BSCF values are also single bits, so one notification can carry several, such as 1 | 4 = 5.
    /// </summary>
    public const byte BSCF_FIRSTDATANOTIFICATION = 1;
    public const byte BSCF_INTERMEDIATEDATANOTIFICATION = 2;
    public const byte BSCF_LASTDATANOTIFICATION = 4;
    public const byte BSCF_DATAFULLYAVAILABLE = 8;
    public const byte BSCF_AVAILABLEDATASIZEUNKNOWN = 16;
    /// <summary>
    /// BINDSTATUS values count up from 1 to 47 as plain codes, not bits. Compare them for equality;
    /// a bitwise test would confuse, for example, 3 with 1 | 2.
    /// </summary>
    public const byte BINDSTATUS_FINDINGRESOURCE = 1;
    public const byte BINDSTATUS_CONNECTING = 2;
    public const byte BINDSTATUS_REDIRECTING = 3;
    public const byte BINDSTATUS_BEGINDOWNLOADDATA = 4;
    public const byte BINDSTATUS_DOWNLOADINGDATA = 5;
    public const byte BINDSTATUS_ENDDOWNLOADDATA = 6;
    public const byte BINDSTATUS_BEGINDOWNLOADCOMPONENTS = 7;
    public const byte BINDSTATUS_INSTALLINGCOMPONENTS = 8;
    public const byte BINDSTATUS_ENDDOWNLOADCOMPONENTS = 9;
    public const byte BINDSTATUS_USINGCACHEDCOPY = 10;
    public const byte BINDSTATUS_SENDINGREQUEST = 11;
    public const byte BINDSTATUS_CLASSIDAVAILABLE = 12;
    public const byte BINDSTATUS_MIMETYPEAVAILABLE = 13;
    public const byte BINDSTATUS_CACHEFILENAMEAVAILABLE = 14;
    public const byte BINDSTATUS_BEGINSYNCOPERATION = 15;
    public const byte BINDSTATUS_ENDSYNCOPERATION = 16;
    public const byte BINDSTATUS_BEGINUPLOADDATA = 17;
    public const byte BINDSTATUS_UPLOADINGDATA = 18;
    public const byte BINDSTATUS_ENDUPLOADDATA = 19;
    public const byte BINDSTATUS_PROTOCOLCLASSID = 20;
    public const byte BINDSTATUS_ENCODING = 21;
    public const byte BINDSTATUS_VERIFIEDMIMETYPEAVAILABLE = 22;
    public const byte BINDSTATUS_CLASSINSTALLLOCATION = 23;
    public const byte BINDSTATUS_DECODING = 24;
    public const byte BINDSTATUS_LOADINGMIMEHANDLER = 25;
    public const byte BINDSTATUS_CONTENTDISPOSITIONATTACH = 26;
    public const byte BINDSTATUS_FILTERREPORTMIMETYPE = 27;
    public const byte BINDSTATUS_CLSIDCANINSTANTIATE = 28;
    public const byte BINDSTATUS_IUNKNOWNAVAILABLE = 29;
    public const byte BINDSTATUS_DIRECTBIND = 30;
    public const byte BINDSTATUS_RAWMIMETYPE = 31;
    public const byte BINDSTATUS_PROXYDETECTING = 32;
    public const byte BINDSTATUS_ACCEPTRANGES = 33;
    public const byte BINDSTATUS_COOKIE_SENT = 34;
    public const byte BINDSTATUS_COMPACT_POLICY_RECEIVED = 35;
    public const byte BINDSTATUS_COOKIE_SUPPRESSED = 36;
    public const byte BINDSTATUS_COOKIE_STATE_UNKNOWN = 37;
    public const byte BINDSTATUS_COOKIE_STATE_ACCEPT = 38;
    public const byte BINDSTATUS_COOKIE_STATE_REJECT = 39;
    public const byte BINDSTATUS_COOKIE_STATE_PROMPT = 40;
    public const byte BINDSTATUS_COOKIE_STATE_LEASH = 41;
    public const byte BINDSTATUS_COOKIE_STATE_DOWNGRADE = 42;
    public const byte BINDSTATUS_POLICY_HREF = 43;
    public const byte BINDSTATUS_P3P_HEADER = 44;
    public const byte BINDSTATUS_SESSION_COOKIE_RECEIVED = 45;
    public const byte BINDSTATUS_PERSISTENT_COOKIE_RECEIVED = 46;
    public const byte BINDSTATUS_SESSION_COOKIES_ALLOWED = 47;
    /// <summary>
    /// With CharSet.Auto and an EntryPoint that lacks an A or W suffix, the runtime chooses the
    /// matching suffixed export. On Windows NT this means the Unicode one. SetLastError lets
    /// Marshal.GetLastWin32Error read the error code after the call.
    /// </summary>
    [DllImport("URLMON.DLL", EntryPoint="URLDownloadToFile", SetLastError=true, CharSet=CharSet.Auto)]
    [return: HRESULT]
    public static extern int URLDownloadToFile(IntPtr Caller, string URL, string FileName, UInt32 Reserved, IBindStatusCallback StatusCB);
    /// <summary>
    /// Strings are marshalled as ANSI, so characters outside the current code page may not survive.
    /// </summary>
    [DllImport("URLMON.DLL", EntryPoint="URLDownloadToFileA", SetLastError=true, CharSet=CharSet.Ansi)]
    [return: HRESULT]
    public static extern int URLDownloadToFileA(IntPtr Caller, string URL, string FileName, UInt32 Reserved, IBindStatusCallback StatusCB);
    /// <summary>
    /// Strings are marshalled as UTF-16 with no conversion.
    /// </summary>
    [DllImport("URLMON.DLL", EntryPoint="URLDownloadToFileW", SetLastError=true, CharSet=CharSet.Unicode)]
    [return: HRESULT]
    public static extern int URLDownloadToFileW(IntPtr Caller, string URL, string FileName, UInt32 Reserved, IBindStatusCallback StatusCB);
    /// <summary>
    /// RunClassConstructor runs each type's static constructor at most once, so this order fixes
    /// which units initialize first.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
      InitializeUnit();
    }
    /// <summary>
    /// Empty, so calling it again after the static constructor has no effect.
    /// </summary>
    public static void InitializeUnit() {}
  }
}
