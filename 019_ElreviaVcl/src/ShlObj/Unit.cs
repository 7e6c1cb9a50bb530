/*
 * Declares the Windows shell namespace API as compile-time constants and P/Invoke stubs: interface
 * ID strings, flag and code values, clipboard format names and shell32/shdocvw entry points. The
 * only code that runs is the static constructor. It stores the autocomplete class ID string,
 * forces the static constructors of the System, Windows, ActiveX, CommCtrl, ShellAPI, Messages,
 * WinInet, UrlMon and Types unit classes in a fixed order, and then calls the empty InitializeUnit
 * hook. Callers combine the flag constants with bitwise OR and pass them to the extern methods.
 * The encoding of strings and buffers for each import follows the CharSet named on it.
 */
using System;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.ShlObj;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.UrlMon;
using Elrevia.Vcl.WinInet;
using Elrevia.Vcl.Windows;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
//----------------------------------------------
namespace Elrevia.Vcl.ShlObj
{
  /// <summary>
  /// Holds no instance state; every member is static or const. Const fields are copied into callers
  /// at compile time, so reading them never runs the static constructor below. Only
  /// CLSID_AutoComplete, which is static readonly, and the static methods run it.
  /// </summary>
  public class Unit
  {
    /// <summary>
    /// Each SID_ value is braced GUID text that new Guid(string) accepts as is. Changing one here
    /// has no effect on assemblies already compiled against the old value until they are rebuilt.
    /// </summary>
    public const string SID_INewShortcutHookA = "{000214E1-0000-0000-C000-000000000046}";
    public const string SID_IShellBrowser = "{000214E2-0000-0000-C000-000000000046}";
    public const string SID_IShellView = "{000214E3-0000-0000-C000-000000000046}";
    public const string SID_IContextMenu = "{000214E4-0000-0000-C000-000000000046}";
    public const string SID_IShellIcon = "{000214E5-0000-0000-C000-000000000046}";
    public const string SID_IShellFolder = "{000214E6-0000-0000-C000-000000000046}";
    public const string SID_IShellExtInit = "{000214E8-0000-0000-C000-000000000046}";
    public const string SID_IShellPropSheetExt = "{000214E9-0000-0000-C000-000000000046}";
    public const string SID_IPersistFolder = "{000214EA-0000-0000-C000-000000000046}";
    public const string SID_IExtractIconA = "{000214EB-0000-0000-C000-000000000046}";
    public const string SID_IShellLinkA = "{000214EE-0000-0000-C000-000000000046}";
    public const string SID_IShellCopyHookA = "{000214EF-0000-0000-C000-000000000046}";
    public const string SID_IFileViewerA = "{000214F0-0000-0000-C000-000000000046}";
    public const string SID_ICommDlgBrowser = "{000214F1-0000-0000-C000-000000000046}";
    public const string SID_IEnumIDList = "{000214F2-0000-0000-C000-000000000046}";
    public const string SID_IFileViewerSite = "{000214F3-0000-0000-C000-000000000046}";
    public const string SID_IContextMenu2 = "{000214F4-0000-0000-C000-000000000046}";
    public const string SID_IShellExecuteHookA = "{000214F5-0000-0000-C000-000000000046}";
    public const string SID_IPropSheetPage = "{000214F6-0000-0000-C000-000000000046}";
    public const string SID_INewShortcutHookW = "{000214F7-0000-0000-C000-000000000046}";
    public const string SID_IFileViewerW = "{000214F8-0000-0000-C000-000000000046}";
    public const string SID_IShellLinkW = "{000214F9-0000-0000-C000-000000000046}";
    public const string SID_IExtractIconW = "{000214FA-0000-0000-C000-000000000046}";
    public const string SID_IShellExecuteHookW = "{000214FB-0000-0000-C000-000000000046}";
    public const string SID_IShellCopyHookW = "{000214FC-0000-0000-C000-000000000046}";
    public const string SID_IShellView2 = "{88E39E80-3578-11CF-AE69-08002B2E1262}";
    public const string SID_IContextMenu3 = "{BCFCE0A0-EC17-11d0-8D10-00A0C90F2719}";
    public const string SID_IPersistFolder2 = "{1AC3D9F0-175C-11d1-95BE-00609797EA4F}";
    public const string SID_IShellIconOverlayIdentifier = "{0C6C4200-C589-11D0-999A-00C04FD655E1}";
    public const string SID_IShellIconOverlay = "{7D688A70-C613-11D0-999B-00C04FD655E1}";
    public const string SID_IURLSearchHook = "{AC60F6A0-0FD9-11D0-99CB-00C04FD64497}";
    public const string SID_IInputObjectSite = "{f1db8392-7331-11d0-8c99-00a0c92dbfe8}";
    public const string SID_IInputObject = "{68284faa-6a48-11d0-8c78-00c04fd918b4}";
    public const string SID_IDockingWindowSite = "{2a342fc2-7b26-11d0-8ca9-00a0c92dbfe8}";
    public const string SID_IDockingWindowFrame = "{47d2657a-7b27-11d0-8ca9-00a0c92dbfe8}";
    public const string SID_IDockingWindow = "{012dd920-7b26-11d0-8ca9-00a0c92dbfe8}";
    public const string SID_IDeskBand = "{EB0FE172-1A3A-11D0-89B3-00A0C90A90AC}";
    public const string SID_IActiveDesktop = "{F490EB00-1240-11D1-9888-006097DEACF9}";
    public const string SID_IShellChangeNotify = "{D82BE2B1-5764-11D0-A96E-00C04FD705A2}";
    public const string SID_IQueryInfo = "{00021500-0000-0000-C000-000000000046}";
    public const string SID_IShellDetails = "{000214EC-0000-0000-C000-000000000046}";
    public const string SID_IShellFolder2 = "{93F2F68C-1D1B-11D3-A30E-00C04F79ABD1}";
    public const string SID_IEnumExtraSearch = "{0E700BE1-9DB6-11D1-A1CE-00C04FD75D13}";
    /// <summary>
    /// Bit flags meant to be ORed together. CMF_NORMAL is zero and therefore means no flag set, for
    /// example CMF_EXPLORE | CMF_CANRENAME = 0x04 | 0x10 = 0x14.
    /// </summary>
    public const byte CMF_NORMAL = 0x00;
    public const byte CMF_DEFAULTONLY = 0x01;
    public const byte CMF_VERBSONLY = 0x02;
    public const byte CMF_EXPLORE = 0x04;
    public const byte CMF_NOVERBS = 0x08;
    public const byte CMF_CANRENAME = 0x10;
    public const byte CMF_NODEFAULT = 0x20;
    public const byte CMF_INCLUDESTATIC = 0x40;
    public const byte CMF_RESERVED = 0x00;
    /// <summary>
    /// Command-string request codes. The W form of each request is its A form with the GCS_UNICODE
    /// bit added.
    /// </summary>
    public const byte GCS_VERBA = 0x00;
    public const byte GCS_HELPTEXTA = 0x01;
    public const byte GCS_VALIDATEA = 0x02;
    public const byte GCS_VERBW = 0x04;
    public const byte GCS_HELPTEXTW = 0x05;
    public const byte GCS_VALIDATEW = 0x06;
    /// <summary>
    /// For example, GCS_HELPTEXTA | GCS_UNICODE = 0x01 | 0x04 = 0x05, which is GCS_HELPTEXTW. The
    /// unsuffixed GCS_VERB, GCS_HELPTEXT and GCS_VALIDATE equal the W values.
    /// </summary>
    public const byte GCS_UNICODE = 0x04;
    public const byte GCS_VERB = 0x04;
    public const byte GCS_HELPTEXT = 0x05;
    public const byte GCS_VALIDATE = 0x06;
    /// <summary>
    /// The A, W and unsuffixed strings are identical C# strings; only the CharSet used when
    /// marshalling them decides whether they reach native code as ANSI or UTF-16.
    /// </summary>
    public const string CMDSTR_NEWFOLDERA = "NewFolder";
    public const string CMDSTR_VIEWLISTA = "ViewList";
    public const string CMDSTR_VIEWDETAILSA = "ViewDetails";
    public const string CMDSTR_NEWFOLDERW = "NewFolder";
    public const string CMDSTR_VIEWLISTW = "ViewList";
    public const string CMDSTR_VIEWDETAILSW = "ViewDetails";
    public const string CMDSTR_NEWFOLDER = "NewFolder";
    public const string CMDSTR_VIEWLIST = "ViewList";
    public const string CMDSTR_VIEWDETAILS = "ViewDetails";
    /// <summary>
    /// The flags are typed byte, ushort or uint only by the size of their value. ORing mixed types
    /// widens the result, for example CMIC_MASK_UNICODE | CMIC_MASK_PTINVOKE gives the uint
    /// 0x20004000.
    /// </summary>
    public const byte CMIC_MASK_HOTKEY = 0x00000020;
    public const byte CMIC_MASK_ICON = 0x00000010;
    public const ushort CMIC_MASK_FLAG_NO_UI = 0x00000400;
    public const ushort CMIC_MASK_UNICODE = 0x00004000;
    public const ushort CMIC_MASK_NO_CONSOLE = 0x00008000;
    public const uint CMIC_MASK_ASYNCOK = 0x00100000;
    public const uint CMIC_MASK_PTINVOKE = 0x20000000;
    /// <summary>
    /// GIL_OPENICON, GIL_FORSHELL and GIL_ASYNC form one group. The values from GIL_SIMULATEDOC
    /// onward form another and reuse the same bits (0x1 and 0x2 occur in both). A flag must be
    /// tested only against the flags field of its own group.
    /// </summary>
    public const byte GIL_OPENICON = 0x00000001;
    public const byte GIL_FORSHELL = 0x00000002;
    public const byte GIL_ASYNC = 0x00000020;
    public const byte GIL_SIMULATEDOC = 0x00000001;
    public const byte GIL_PERINSTANCE = 0x00000002;
    public const byte GIL_PERCLASS = 0x00000004;
    public const byte GIL_NOTFILENAME = 0x00000008;
    public const byte GIL_DONTCACHE = 0x00000010;
    public const byte ISIOI_ICONFILE = 0x00000001;
    public const byte ISIOI_ICONINDEX = 0x00000002;
    public const byte ISIOI_SYSIMAGELISTINDEX = 0x00000004;
    public const byte SLR_NO_UI = 0x00000001;
    public const byte SLR_ANY_MATCH = 0x00000002;
    public const byte SLR_UPDATE = 0x00000004;
    public const byte SLR_NOUPDATE = 0x00000008;
    public const byte SLGP_SHORTPATH = 0x1;
    public const byte SLGP_UNCPRIORITY = 0x2;
    public const byte SLGP_RAWPATH = 0x4;
    public const byte FVSIF_RECT = 0x00000001;
    public const byte FVSIF_PINNED = 0x00000002;
    public const uint FVSIF_NEWFAILED = 0x08000000;
    public const byte FVSIF_NEWFILE = 0x00000000;
    public const uint FVSIF_CANVIEWIT = 0x40000000;
    /// <summary>
    /// The three command-ID ranges do not overlap: 0x0000–0x7FFF, 0x8000–0x9FFF and 0xA000–0xBF00.
    /// </summary>
    public const byte FCIDM_SHVIEWFIRST = 0x0000;
    public const ushort FCIDM_SHVIEWLAST = 0x7fff;
    public const ushort FCIDM_BROWSERFIRST = 0xa000;
    public const ushort FCIDM_BROWSERLAST = 0xbf00;
    public const ushort FCIDM_GLOBALFIRST = 0x8000;
    public const ushort FCIDM_GLOBALLAST = 0x9fff;
    /// <summary>
    /// These are offsets from FCIDM_GLOBALFIRST. The int sum is a constant that fits in ushort, so
    /// it converts implicitly; a sum above 0xFFFF would fail to compile.
    /// </summary>
    public const ushort FCIDM_MENU_FILE = FCIDM_GLOBALFIRST + 0x0000;
    public const ushort FCIDM_MENU_EDIT = FCIDM_GLOBALFIRST + 0x0040;
    public const ushort FCIDM_MENU_VIEW = FCIDM_GLOBALFIRST + 0x0080;
    /// <summary>
    /// Worked value: FCIDM_MENU_VIEW is 0x8000 + 0x0080 = 0x8080, so this separator ID is 0x8081.
    /// FCIDM_MENU_TOOLS_SEP_GOTO works the same way and gives 0x80C1.
    /// </summary>
    public const ushort FCIDM_MENU_VIEW_SEP_OPTIONS = FCIDM_MENU_VIEW + 0x0001;
    public const ushort FCIDM_MENU_TOOLS = FCIDM_GLOBALFIRST + 0x00c0;
    public const ushort FCIDM_MENU_TOOLS_SEP_GOTO = FCIDM_MENU_TOOLS + 0x0001;
    public const ushort FCIDM_MENU_HELP = FCIDM_GLOBALFIRST + 0x0100;
    public const ushort FCIDM_MENU_FIND = FCIDM_GLOBALFIRST + 0x0140;
    public const ushort FCIDM_MENU_EXPLORE = FCIDM_GLOBALFIRST + 0x0150;
    public const ushort FCIDM_MENU_FAVORITES = FCIDM_GLOBALFIRST + 0x0170;
    /// <summary>
    /// Built from FCIDM_BROWSERFIRST: FCIDM_TOOLBAR = 0xA000 and FCIDM_STATUS = 0xA001.
    /// </summary>
    public const ushort FCIDM_TOOLBAR = FCIDM_BROWSERFIRST + 0x0000;
    public const ushort FCIDM_STATUS = FCIDM_BROWSERFIRST + 0x0001;
    public const byte IDC_OFFLINE_HAND = 103;
    /// <summary>
    /// Bit flags for folder view settings. The small values are typed byte and the larger ones
    /// ushort, so a combination such as FWF_AUTOARRANGE | FWF_NOSCROLL yields an int constant
    /// 0x401.
    /// </summary>
    public const byte FWF_AUTOARRANGE = 0x00000001;
    public const byte FWF_ABBREVIATEDNAMES = 0x00000002;
    public const byte FWF_SNAPTOGRID = 0x00000004;
    public const byte FWF_OWNERDATA = 0x00000008;
    public const byte FWF_BESTFITWINDOW = 0x00000010;
    public const byte FWF_DESKTOP = 0x00000020;
    public const byte FWF_SINGLESEL = 0x00000040;
    public const byte FWF_NOSUBFOLDERS = 0x00000080;
    public const ushort FWF_TRANSPARENT = 0x00000100;
    public const ushort FWF_NOCLIENTEDGE = 0x00000200;
    public const ushort FWF_NOSCROLL = 0x00000400;
    public const ushort FWF_ALIGNLEFT = 0x00000800;
    public const ushort FWF_NOICONS = 0x00001000;
    public const ushort FWF_SINGLECLICKACTIVATE = 0x00008000;
    /// <summary>
    /// These are sequential view-mode codes, not bit flags, so they must be compared for equality
    /// rather than ORed.
    /// </summary>
    public const byte FVM_ICON = 0x01;
    public const byte FVM_SMALLICON = 0x02;
    public const byte FVM_LIST = 0x03;
    public const byte FVM_DETAILS = 0x04;
    /// <summary>
    /// Several groups share this word, and zero is the default in each group: browser choice in the
    /// low bits, mode in 0x10/0x20, and relative or history navigation in 0x1000–0x8000. For
    /// example SBSP_SAMEBROWSER | SBSP_PARENT = 0x2001.
    /// </summary>
    public const byte SBSP_DEFBROWSER = 0x0000;
    public const byte SBSP_SAMEBROWSER = 0x0001;
    public const byte SBSP_NEWBROWSER = 0x0002;
    public const byte SBSP_DEFMODE = 0x0000;
    public const byte SBSP_OPENMODE = 0x0010;
    public const byte SBSP_EXPLOREMODE = 0x0020;
    public const byte SBSP_ABSOLUTE = 0x0000;
    public const ushort SBSP_RELATIVE = 0x1000;
    public const ushort SBSP_PARENT = 0x2000;
    public const ushort SBSP_NAVIGATEBACK = 0x4000;
    public const ushort SBSP_NAVIGATEFORWARD = 0x8000;
    public const uint SBSP_ALLOW_AUTONAVIGATE = 0x00010000;
    public const byte SBSP_INITIATEDBYHLINKFRAME = 0x00000000;
    public const uint SBSP_REDIRECT = 0x40000000;
    public const uint SBSP_WRITENOHISTORY = 0x08000000;
    public const uint SBSP_NOAUTOSELECT = 0x04000000;
    public const byte FCW_STATUS = 0x0001;
    public const byte FCW_TOOLBAR = 0x0002;
    public const byte FCW_TREE = 0x0003;
    public const byte FCW_INTERNETBAR = 0x0006;
    public const byte FCW_PROGRESS = 0x0008;
    public const byte FCT_MERGE = 0x0001;
    public const byte FCT_CONFIGABLE = 0x0002;
    public const byte FCT_ADDTOEND = 0x0004;
    /// <summary>
    /// Sequential notification codes passed one at a time; they are not combinable flags.
    /// </summary>
    public const byte CDBOSC_SETFOCUS = 0x00000000;
    public const byte CDBOSC_KILLFOCUS = 0x00000001;
    public const byte CDBOSC_SELCHANGE = 0x00000002;
    public const byte CDBOSC_RENAME = 0x00000003;
    public const byte SVSI_DESELECT = 0x00000000;
    public const byte SVSI_SELECT = 0x00000001;
    /// <summary>
    /// SVSI_EDIT (0x3) already contains the SVSI_SELECT bit (0x1), so asking to edit also selects
    /// the item.
    /// </summary>
    public const byte SVSI_EDIT = 0x00000003;
    public const byte SVSI_DESELECTOTHERS = 0x00000004;
    public const byte SVSI_ENSUREVISIBLE = 0x00000008;
    public const byte SVSI_FOCUSED = 0x00000010;
    public const byte SVSI_TRANSLATEPT = 0x00000020;
    /// <summary>
    /// Sequential item-set codes, compared for equality.
    /// </summary>
    public const byte SVGIO_BACKGROUND = 0x00000000;
    public const byte SVGIO_SELECTION = 0x00000001;
    public const byte SVGIO_ALLVIEW = 0x00000002;
    /// <summary>
    /// The unchecked cast keeps only the low byte 0xFF, which as sbyte is -1; 0xFFFFFFFE becomes -2
    /// the same way. Widening the sbyte back to int sign-extends it, so -1 is 0xFFFFFFFF again.
    /// </summary>
    public const sbyte SV2GV_CURRENTVIEW = unchecked((sbyte)0xffffffff);
    public const sbyte SV2GV_DEFAULTVIEW = unchecked((sbyte)0xfffffffe);
    /// <summary>
    /// Type codes saying which form of a returned string record is filled in: a wide-string
    /// pointer, an offset into the item ID, or an inline ANSI buffer.
    /// </summary>
    public const byte STRRET_WSTR = 0x0000;
    public const byte STRRET_OFFSET = 0x0001;
    public const byte STRRET_CSTR = 0x0002;
    /// <summary>
    /// The backslashes are C# escapes, so the actual key path has single separators.
    /// REGSTR_PATH_SPECIAL_FOLDERS is this path with the Shell Folders subkey appended.
    /// </summary>
    public const string REGSTR_PATH_EXPLORER = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer";
    public const string REGSTR_PATH_SPECIAL_FOLDERS = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders";
    /// <summary>
    /// Folder IDs passed as nFolder to SHGetSpecialFolderLocation and SHGetSpecialFolderPath. The
    /// numbering has gaps (for example nothing between 0x000b and 0x0010), so code must not step
    /// through a range of values assuming each one is a folder.
    /// </summary>
    public const byte CSIDL_DESKTOP = 0x0000;
    public const byte CSIDL_INTERNET = 0x0001;
    public const byte CSIDL_PROGRAMS = 0x0002;
    public const byte CSIDL_CONTROLS = 0x0003;
    public const byte CSIDL_PRINTERS = 0x0004;
    public const byte CSIDL_PERSONAL = 0x0005;
    public const byte CSIDL_FAVORITES = 0x0006;
    public const byte CSIDL_STARTUP = 0x0007;
    public const byte CSIDL_RECENT = 0x0008;
    public const byte CSIDL_SENDTO = 0x0009;
    public const byte CSIDL_BITBUCKET = 0x000a;
    public const byte CSIDL_STARTMENU = 0x000b;
    public const byte CSIDL_DESKTOPDIRECTORY = 0x0010;
    public const byte CSIDL_DRIVES = 0x0011;
    public const byte CSIDL_NETWORK = 0x0012;
    public const byte CSIDL_NETHOOD = 0x0013;
    public const byte CSIDL_FONTS = 0x0014;
    public const byte CSIDL_TEMPLATES = 0x0015;
    public const byte CSIDL_COMMON_STARTMENU = 0x0016;
    public const byte CSIDL_COMMON_PROGRAMS = 0x0017;
    public const byte CSIDL_COMMON_STARTUP = 0x0018;
    public const byte CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;
    public const byte CSIDL_APPDATA = 0x001a;
    public const byte CSIDL_PRINTHOOD = 0x001b;
    public const byte CSIDL_ALTSTARTUP = 0x001d;
    public const byte CSIDL_COMMON_ALTSTARTUP = 0x001e;
    public const byte CSIDL_COMMON_FAVORITES = 0x001f;
    public const byte CSIDL_INTERNET_CACHE = 0x0020;
    public const byte CSIDL_COOKIES = 0x0021;
    public const byte CSIDL_HISTORY = 0x0022;
    public const byte CSIDL_PROFILE = 0x0028;
    public const byte CSIDL_CONNECTIONS = 0x0031;
    public const byte CSIDL_COMMON_MUSIC = 0x0035;
    public const byte CSIDL_COMMON_PICTURES = 0x0036;
    public const byte CSIDL_COMMON_VIDEO = 0x0037;
    public const byte CSIDL_CDBURN_AREA = 0x003b;
    public const byte CSIDL_COMPUTERSNEARME = 0x003d;
    public const byte CSIDL_PROFILES = 0x003e;
    /// <summary>
    /// Bit flags for the browse-for-folder options, combined with OR.
    /// </summary>
    public const byte BIF_RETURNONLYFSDIRS = 0x00000001;
    public const byte BIF_DONTGOBELOWDOMAIN = 0x00000002;
    public const byte BIF_STATUSTEXT = 0x00000004;
    public const byte BIF_RETURNFSANCESTORS = 0x00000008;
    public const byte BIF_EDITBOX = 0x00000010;
    public const byte BIF_VALIDATE = 0x00000020;
    public const byte BIF_NEWDIALOGSTYLE = 0x00000040;
    /// <summary>
    /// Worked value: 0x40 + 0x10 = 0x50. Adding is the same as ORing here only because the two bits
    /// do not overlap.
    /// </summary>
    public const byte BIF_USENEWUI = BIF_NEWDIALOGSTYLE + BIF_EDITBOX;
    public const byte BIF_BROWSEINCLUDEURLS = 0x00000080;
    public const ushort BIF_UAHINT = 0x00000100;
    public const ushort BIF_NONEWFOLDERBUTTON = 0x00000200;
    public const ushort BIF_NOTRANSLATETARGETS = 0x00000400;
    public const ushort BIF_BROWSEFORCOMPUTER = 0x00001000;
    public const ushort BIF_BROWSEFORPRINTER = 0x00002000;
    public const ushort BIF_BROWSEINCLUDEFILES = 0x00004000;
    public const ushort BIF_SHAREABLE = 0x00008000;
    /// <summary>
    /// Codes 1–4 are callback notifications sent to the browse callback. The 0x0400-based values
    /// that follow are messages sent to the dialog.
    /// </summary>
    public const byte BFFM_INITIALIZED = 1;
    public const byte BFFM_SELCHANGED = 2;
    public const byte BFFM_VALIDATEFAILEDA = 3;
    public const byte BFFM_VALIDATEFAILEDW = 4;
    /// <summary>
    /// The offsets are from WM_USER (0x0400). For example BFFM_SETSTATUSTEXTA = 0x0400 + 100 =
    /// 0x464, and BFFM_SETSELECTIONW = 0x0400 + 103 = 0x467.
    /// </summary>
    public const ushort BFFM_SETSTATUSTEXTA = 0x0400 + 100;
    public const ushort BFFM_ENABLEOK = 0x0400 + 101;
    public const ushort BFFM_SETSELECTIONA = 0x0400 + 102;
    public const ushort BFFM_SETSELECTIONW = 0x0400 + 103;
    public const ushort BFFM_SETSTATUSTEXTW = 0x0400 + 104;
    /// <summary>
    /// The unsuffixed aliases point to the W codes, so they go with UTF-16 string arguments.
    /// </summary>
    public const byte BFFM_VALIDATEFAILED = BFFM_VALIDATEFAILEDW;
    public const ushort BFFM_SETSTATUSTEXT = BFFM_SETSTATUSTEXTW;
    public const ushort BFFM_SETSELECTION = BFFM_SETSELECTIONW;
    /// <summary>
    /// SHGDN_NORMAL and SHGDN_INFOLDER occupy the low values; the other flags are ORed on top of
    /// them, for example SHGDN_INFOLDER | SHGDN_FORPARSING = 0x8001.
    /// </summary>
    public const byte SHGDN_NORMAL = 0;
    public const byte SHGDN_INFOLDER = 1;
    public const ushort SHGDN_FOREDITING = 0x1000;
    public const ushort SHGDN_INCLUDE_NONFILESYS = 0x2000;
    public const ushort SHGDN_FORADDRESSBAR = 0x4000;
    public const ushort SHGDN_FORPARSING = 0x8000;
    /// <summary>
    /// Enumeration filter flags. SHCONTF_FOLDERS | SHCONTF_NONFOLDERS = 96 asks for both kinds of
    /// item.
    /// </summary>
    public const byte SHCONTF_FOLDERS = 32;
    public const byte SHCONTF_NONFOLDERS = 64;
    public const byte SHCONTF_INCLUDEHIDDEN = 128;
    public const byte SFGAO_CANCOPY = 0x00000001;
    public const byte SFGAO_CANMOVE = 0x00000002;
    public const byte SFGAO_CANLINK = 0x00000004;
    public const byte SFGAO_CANRENAME = 0x00000010;
    public const byte SFGAO_CANDELETE = 0x00000020;
    public const byte SFGAO_HASPROPSHEET = 0x00000040;
    public const ushort SFGAO_DROPTARGET = 0x00000100;
    /// <summary>
    /// This mask is the OR of the seven capability bits above: 0x1 + 0x2 + 0x4 + 0x10 + 0x20 + 0x40
    /// + 0x100 = 0x177. (attrs &amp; SFGAO_CAPABILITYMASK) therefore keeps only those bits.
    /// </summary>
    public const ushort SFGAO_CAPABILITYMASK = 0x00000177;
    public const uint SFGAO_LINK = 0x00010000;
    public const uint SFGAO_SHARE = 0x00020000;
    public const uint SFGAO_READONLY = 0x00040000;
    public const uint SFGAO_GHOSTED = 0x00080000;
    public const uint SFGAO_HIDDEN = 0x00080000;
    /// <summary>
    /// Covers the 0x000F0000 nibble, where SFGAO_LINK, SFGAO_SHARE, SFGAO_READONLY and
    /// SFGAO_GHOSTED sit.
    /// </summary>
    public const uint SFGAO_DISPLAYATTRMASK = 0x000F0000;
    public const uint SFGAO_FILESYSANCESTOR = 0x10000000;
    public const uint SFGAO_FOLDER = 0x20000000;
    public const uint SFGAO_FILESYSTEM = 0x40000000;
    public const byte SFGAO_HASSUBFOLDER = 0x00000000;
    public const byte SFGAO_CONTENTSMASK = 0x00000000;
    public const uint SFGAO_VALIDATE = 0x01000000;
    public const uint SFGAO_REMOVABLE = 0x02000000;
    public const uint SFGAO_COMPRESSED = 0x04000000;
    public const uint SFGAO_BROWSABLE = 0x08000000;
    public const uint SFGAO_NONENUMERATED = 0x00100000;
    public const uint SFGAO_NEWCONTENT = 0x00200000;
    /// <summary>
    /// The low nibble holds a type code and the higher bits hold flags.
    /// </summary>
    public const byte SHCOLSTATE_TYPE_STR = 0x00000001;
    public const byte SHCOLSTATE_TYPE_INT = 0x00000002;
    public const byte SHCOLSTATE_TYPE_DATE = 0x00000003;
    /// <summary>
    /// For example a state of 0x13 gives 0x13 &amp; 0x0F = 3, which is SHCOLSTATE_TYPE_DATE, and
    /// the 0x10 bit also marks the column SHCOLSTATE_ONBYDEFAULT.
    /// </summary>
    public const byte SHCOLSTATE_TYPEMASK = 0x0000000f;
    public const byte SHCOLSTATE_ONBYDEFAULT = 0x00000010;
    public const byte SHCOLSTATE_SLOW = 0x00000020;
    public const byte SHCOLSTATE_EXTENDED = 0x00000040;
    public const byte SHCOLSTATE_SECONDARYUI = 0x00000080;
    public const ushort SHCOLSTATE_HIDDEN = 0x00000100;
    public const byte DWFRF_NORMAL = 0x0000;
    public const byte DWFRF_DELETECONFIGDATA = 0x0001;
    public const byte DWFAF_HIDDEN = 0x0001;
    /// <summary>
    /// Mask bits saying which fields of the band-info record are requested or valid; they are
    /// combined with OR.
    /// </summary>
    public const byte DBIM_MINSIZE = 0x0001;
    public const byte DBIM_MAXSIZE = 0x0002;
    public const byte DBIM_INTEGRAL = 0x0004;
    public const byte DBIM_ACTUAL = 0x0008;
    public const byte DBIM_TITLE = 0x0010;
    public const byte DBIM_MODEFLAGS = 0x0020;
    public const byte DBIM_BKCOLOR = 0x0040;
    public const byte DBIMF_NORMAL = 0x0000;
    public const byte DBIMF_VARIABLEHEIGHT = 0x0008;
    public const byte DBIMF_DEBOSSED = 0x0020;
    public const byte DBIMF_BKCOLOR = 0x0040;
    /// <summary>
    /// View-mode flags. DBIF_VIEWMODE_NORMAL is zero, so it means no other mode bit is set.
    /// </summary>
    public const byte DBIF_VIEWMODE_NORMAL = 0x0000;
    public const byte DBIF_VIEWMODE_VERTICAL = 0x0001;
    public const byte DBIF_VIEWMODE_FLOATING = 0x0002;
    public const byte DBIF_VIEWMODE_TRANSPARENT = 0x0004;
    /// <summary>
    /// Command IDs sent to a band; they are not flags.
    /// </summary>
    public const byte DBID_BANDINFOCHANGED = 0x0000;
    public const byte DBID_SHOWONLY = 0x0001;
    public const byte DBID_MAXIMIZEBAND = 0x0002;
    /// <summary>
    /// 0x7FFFFFFF is the largest positive 32-bit signed value. It is typed uint here, so a cast is
    /// needed where an int is expected.
    /// </summary>
    public const uint COMPONENT_TOP = 0x7FFFFFFF;
    /// <summary>
    /// Component type codes. COMP_TYPE_MAX equals the highest code (4), so a valid type satisfies t
    /// &lt;= COMP_TYPE_MAX.
    /// </summary>
    public const byte COMP_TYPE_HTMLDOC = 0;
    public const byte COMP_TYPE_PICTURE = 1;
    public const byte COMP_TYPE_WEBSITE = 2;
    public const byte COMP_TYPE_CONTROL = 3;
    public const byte COMP_TYPE_CFHTML = 4;
    public const byte COMP_TYPE_MAX = 4;
    /// <summary>
    /// Bit flags for applying desktop changes.
    /// </summary>
    public const byte AD_APPLY_SAVE = 0x00000001;
    public const byte AD_APPLY_HTMLGEN = 0x00000002;
    public const byte AD_APPLY_REFRESH = 0x00000004;
    /// <summary>
    /// Worked value: 1 + 2 + 4 = 7. The three bits are distinct, so this equals their OR.
    /// </summary>
    public const byte AD_APPLY_ALL = AD_APPLY_SAVE + AD_APPLY_HTMLGEN + AD_APPLY_REFRESH;
    public const byte AD_APPLY_FORCE = 0x00000008;
    public const byte AD_APPLY_BUFFERED_REFRESH = 0x00000010;
    /// <summary>
    /// WPSTYLE_MAX is one above WPSTYLE_STRETCH, so a valid style satisfies s &lt; WPSTYLE_MAX,
    /// unlike the inclusive COMP_TYPE_MAX check.
    /// </summary>
    public const byte WPSTYLE_CENTER = 0;
    public const byte WPSTYLE_TILE = 1;
    public const byte WPSTYLE_STRETCH = 2;
    public const byte WPSTYLE_MAX = 3;
    /// <summary>
    /// Bit flags for the component record. Values above 0xFF are typed ushort.
    /// </summary>
    public const byte COMP_ELEM_TYPE = 0x00000001;
    public const byte COMP_ELEM_CHECKED = 0x00000002;
    public const byte COMP_ELEM_DIRTY = 0x00000004;
    public const byte COMP_ELEM_NOSCROLL = 0x00000008;
    public const byte COMP_ELEM_POS_LEFT = 0x00000010;
    public const byte COMP_ELEM_POS_TOP = 0x00000020;
    public const byte COMP_ELEM_SIZE_WIDTH = 0x00000040;
    public const byte COMP_ELEM_SIZE_HEIGHT = 0x00000080;
    public const ushort COMP_ELEM_POS_ZINDEX = 0x00000100;
    public const ushort COMP_ELEM_SOURCE = 0x00000200;
    public const ushort COMP_ELEM_FRIENDLYNAME = 0x00000400;
    public const ushort COMP_ELEM_SUBSCRIBEDURL = 0x00000800;
    public const ushort COMP_ELEM_ALL = COMP_ELEM_TYPE + COMP_ELEM_CHECKED +
        COMP_ELEM_DIRTY + COMP_ELEM_NOSCROLL + COMP_ELEM_POS_LEFT +
        COMP_ELEM_SIZE_WIDTH + COMP_ELEM_SIZE_HEIGHT +
        COMP_ELEM_POS_ZINDEX + COMP_ELEM_SOURCE + COMP_ELEM_FRIENDLYNAME;

    public const byte ADDURL_SILENT = 0x0001;

    /// <summary>
    /// Clipboard format names. These strings are meant to be registered by name to obtain a format
    /// ID, so any change to their text changes which format is matched.
    /// </summary>
    public const string CFSTR_SHELLIDLIST = "Shell IDList Array";
    public const string CFSTR_SHELLIDLISTOFFSET = "Shell Object Offsets";
    public const string CFSTR_NETRESOURCES = "Net Resource";
    public const string CFSTR_FILEDESCRIPTORA = "FileGroupDescriptor";
    public const string CFSTR_FILEDESCRIPTORW = "FileGroupDescriptorW";
    public const string CFSTR_FILECONTENTS = "FileContents";
    public const string CFSTR_FILENAMEA = "FileName";
    public const string CFSTR_FILENAMEW = "FileNameW";
    public const string CFSTR_PRINTERGROUP = "PrinterFriendlyName";
    public const string CFSTR_FILENAMEMAPA = "FileNameMap";
    public const string CFSTR_FILENAMEMAPW = "FileNameMapW";
    public const string CFSTR_SHELLURL = "UniformResourceLocator";

    /// <summary>
    /// These formats carry drop-effect and drag-state information between the shell and a drop
    /// target.
    /// </summary>
    public const string CFSTR_PREFERREDDROPEFFECT = "Preferred DropEffect";
    public const string CFSTR_PERFORMEDDROPEFFECT = "Performed DropEffect";
    public const string CFSTR_PASTESUCCEEDED = "Paste Succeeded";
    public const string CFSTR_INDRAGLOOP = "InShellDragLoop";

    /// <summary>
    /// The unsuffixed names are aliases of the W strings, so "FileGroupDescriptorW" is what gets
    /// registered.
    /// </summary>
    public const string CFSTR_FILEDESCRIPTOR = CFSTR_FILEDESCRIPTORW;
    public const string CFSTR_FILENAME = CFSTR_FILENAMEW;
    public const string CFSTR_FILENAMEMAP = CFSTR_FILENAMEMAPW;
    /// <summary>
    /// Data-aspect value used alongside the shell clipboard formats.
    /// </summary>
    public const byte DVASPECT_SHORTNAME = 2;

    /// <summary>
    /// Bit flags saying which fields of a file descriptor hold valid data.
    /// </summary>
    public const byte FD_CLSID = 0x00000001;
    public const byte FD_SIZEPOINT = 0x00000002;
    public const byte FD_ATTRIBUTES = 0x00000004;
    public const byte FD_CREATETIME = 0x00000008;
    public const byte FD_ACCESSTIME = 0x00000010;
    public const byte FD_WRITESTIME = 0x00000020;
    public const byte FD_FILESIZE = 0x00000040;
    public const ushort FD_LINKUI = 0x00008000;

    /// <summary>
    /// Change-event bits for SHChangeNotify. The uint members do not convert implicitly to its int
    /// wEventId parameter, so they need an explicit (int) cast; the byte and ushort members convert
    /// implicitly.
    /// </summary>
    public const byte SHCNE_RENAMEITEM = 0x00000001;
    public const byte SHCNE_CREATE = 0x00000002;
    public const byte SHCNE_DELETE = 0x00000004;
    public const byte SHCNE_MKDIR = 0x00000008;
    public const byte SHCNE_RMDIR = 0x00000010;
    public const byte SHCNE_MEDIAINSERTED = 0x00000020;
    public const byte SHCNE_MEDIAREMOVED = 0x00000040;
    public const byte SHCNE_DRIVEREMOVED = 0x00000080;
    public const ushort SHCNE_DRIVEADD = 0x00000100;
    public const ushort SHCNE_NETSHARE = 0x00000200;
    public const ushort SHCNE_NETUNSHARE = 0x00000400;
    public const ushort SHCNE_ATTRIBUTES = 0x00000800;
    public const ushort SHCNE_UPDATEDIR = 0x00001000;
    public const ushort SHCNE_UPDATEITEM = 0x00002000;
    public const ushort SHCNE_SERVERDISCONNECT = 0x00004000;
    public const ushort SHCNE_UPDATEIMAGE = 0x00008000;
    public const uint SHCNE_DRIVEADDGUI = 0x00010000;
    public const uint SHCNE_RENAMEFOLDER = 0x00020000;
    public const uint SHCNE_FREESPACE = 0x00040000;
    public const uint SHCNE_EXTENDED_EVENT = 0x04000000;
    public const uint SHCNE_EXTENDED_EVENT_PRE_IE4 = 0x00080000;
    public const uint SHCNE_ASSOCCHANGED = 0x08000000;
    /// <summary>
    /// This mask is the OR of existing events: 0x1F (rename item through rmdir) + 0x800 + 0x1000 +
    /// 0x2000 + 0x20000 = 0x0002381F.
    /// </summary>
    public const uint SHCNE_DISKEVENTS = 0x0002381f;
    /// <summary>
    /// Likewise the OR of 0x20 + 0x40 + 0x80 + 0x100 (the media and drive events) + 0x8000 +
    /// 0x10000 + 0x40000 + 0x04000000 + 0x08000000 = 0x0C0581E0.
    /// </summary>
    public const uint SHCNE_GLOBALEVENTS = 0x0c0581e0;
    /// <summary>
    /// Equal to int.MaxValue, so it is the one uint event mask that still fits in wEventId after a
    /// cast without changing sign.
    /// </summary>
    public const uint SHCNE_ALLEVENTS = 0x7FFFFFFF;
    public const byte SHCNE_INTERRUPT = 0x00000000;
    public const byte SHCNEE_THEMECHANGED = 1;
    public const byte SHCNEE_ORDERCHANGED = 2;
    /// <summary>
    /// The low byte selects how the item arguments of SHChangeNotify are read: as an item ID list,
    /// a path, a printer name or a DWORD.
    /// </summary>
    public const byte SHCNF_IDLIST = 0x0000;
    public const byte SHCNF_PATHA = 0x0001;
    public const byte SHCNF_PRINTERA = 0x0002;
    public const byte SHCNF_DWORD = 0x0003;
    public const byte SHCNF_PATHW = 0x0005;
    public const byte SHCNF_PRINTERW = 0x0006;
    /// <summary>
    /// Mask for reading the type back out: (flags &amp; SHCNF_TYPE) drops the flush bits.
    /// </summary>
    public const byte SHCNF_TYPE = 0x00FF;
    /// <summary>
    /// The flush bits sit above the type byte. For example SHCNF_PATH | SHCNF_FLUSH = 0x0005 |
    /// 0x1000 = 0x1005, which converts implicitly to the uint uFlags parameter because it is a
    /// non-negative constant.
    /// </summary>
    public const ushort SHCNF_FLUSH = 0x1000;
    public const ushort SHCNF_FLUSHNOWAIT = 0x2000;
    /// <summary>
    /// The unsuffixed path and printer types are the W codes, so dwItem1 and dwItem2 must point to
    /// UTF-16 strings when these are used.
    /// </summary>
    public const byte SHCNF_PATH = SHCNF_PATHW;
    public const byte SHCNF_PRINTER = SHCNF_PRINTERW;
    public const byte QIF_CACHED = 0x00000001;
    public const byte QIF_DONTEXPANDFOLDER = 0x00000002;
    /// <summary>
    /// Tells SHAddToRecentDocs what pv points to: an item ID list, or an ANSI or UTF-16 path.
    /// </summary>
    public const byte SHARD_PIDL = 0x00000001;
    public const byte SHARD_PATHA = 0x00000002;
    public const byte SHARD_PATHW = 0x00000003;
    /// <summary>
    /// SHARD_PATH is the W code (3), so pv must point to a UTF-16 string when it is used.
    /// </summary>
    public const byte SHARD_PATH = SHARD_PATHW;

    /// <summary>
    /// Format codes for the nFormat argument of SHGetDataFromIDList. Each code implies a different
    /// record that ptr must point to, with cb giving its size in bytes.
    /// </summary>
    public const byte SHGDFIL_FINDDATA = 1;
    public const byte SHGDFIL_NETRESOURCE = 2;
    public const byte SHGDFIL_DESCRIPTIONID = 3;
    /// <summary>
    /// Sequential description IDs reported for an item; they are compared for equality.
    /// </summary>
    public const byte SHDID_ROOT_REGITEM = 1;
    public const byte SHDID_FS_FILE = 2;
    public const byte SHDID_FS_DIRECTORY = 3;
    public const byte SHDID_FS_OTHER = 4;
    public const byte SHDID_COMPUTER_DRIVE35 = 5;
    public const byte SHDID_COMPUTER_DRIVE525 = 6;
    public const byte SHDID_COMPUTER_REMOVABLE = 7;
    public const byte SHDID_COMPUTER_FIXED = 8;
    public const byte SHDID_COMPUTER_NETDRIVE = 9;
    public const byte SHDID_COMPUTER_CDROM = 10;
    public const byte SHDID_COMPUTER_RAMDISK = 11;
    public const byte SHDID_COMPUTER_OTHER = 12;
    public const byte SHDID_NET_DOMAIN = 13;
    public const byte SHDID_NET_SERVER = 14;
    public const byte SHDID_NET_SHARE = 15;
    public const byte SHDID_NET_RESTOFNET = 16;
    public const byte SHDID_NET_OTHER = 17;
    /// <summary>
    /// Property IDs. The numbering starts at 2 and skips 3, so the values must not be treated as
    /// array indices.
    /// </summary>
    public const byte PID_IS_URL = 2;
    public const byte PID_IS_NAME = 4;
    public const byte PID_IS_WORKINGDIR = 5;
    public const byte PID_IS_HOTKEY = 6;
    public const byte PID_IS_SHOWCMD = 7;
    public const byte PID_IS_ICONINDEX = 8;
    public const byte PID_IS_ICONFILE = 9;
    public const byte PID_IS_WHATSNEW = 10;
    public const byte PID_IS_AUTHOR = 11;
    public const byte PID_IS_DESCRIPTION = 12;
    public const byte PID_IS_COMMENT = 13;
    /// <summary>
    /// A second set of property IDs whose numbers overlap the PID_IS_ set; each set is only
    /// meaningful within its own property set. Value 17 is absent.
    /// </summary>
    public const byte PID_INTSITE_WHATSNEW = 2;
    public const byte PID_INTSITE_AUTHOR = 3;
    public const byte PID_INTSITE_LASTVISIT = 4;
    public const byte PID_INTSITE_LASTMOD = 5;
    public const byte PID_INTSITE_VISITCOUNT = 6;
    public const byte PID_INTSITE_DESCRIPTION = 7;
    public const byte PID_INTSITE_COMMENT = 8;
    public const byte PID_INTSITE_FLAGS = 9;
    public const byte PID_INTSITE_CONTENTLEN = 10;
    public const byte PID_INTSITE_CONTENTCODE = 11;
    public const byte PID_INTSITE_RECURSE = 12;
    public const byte PID_INTSITE_WATCH = 13;
    public const byte PID_INTSITE_SUBSCRIPTION = 14;
    public const byte PID_INTSITE_URL = 15;
    public const byte PID_INTSITE_TITLE = 16;
    public const byte PID_INTSITE_CODEPAGE = 18;
    public const byte PID_INTSITE_TRACKING = 19;
    /// <summary>
    /// Bit flags for a site's property flags.
    /// </summary>
    public const byte PIDISF_RECENTLYCHANGED = 0x00000001;
    public const byte PIDISF_CACHEDSTICKY = 0x00000002;
    public const byte PIDISF_CACHEIMAGES = 0x00000010;
    public const byte PIDISF_FOLLOWALLLINKS = 0x00000020;
    /// <summary>
    /// Sequential mode codes, not flags.
    /// </summary>
    public const byte PIDISM_GLOBAL = 0;
    public const byte PIDISM_WATCH = 1;
    public const byte PIDISM_DONTWATCH = 2;
    /// <summary>
    /// Bits for the dwMask argument of SHGetSettings. For example SSF_SHOWALLOBJECTS |
    /// SSF_SHOWEXTENSIONS = 0x3 asks for just those two settings. The bits do not appear in
    /// ascending order: 0x1000 follows 0x2000, and 0x4000 follows 0x8000.
    /// </summary>
    public const byte SSF_SHOWALLOBJECTS = 0x00000001;
    public const byte SSF_SHOWEXTENSIONS = 0x00000002;
    public const byte SSF_SHOWCOMPCOLOR = 0x00000008;
    public const byte SSF_SHOWSYSFILES = 0x00000020;
    public const byte SSF_DOUBLECLICKINWEBVIEW = 0x00000080;
    public const ushort SSF_SHOWATTRIBCOL = 0x00000100;
    public const ushort SSF_DESKTOPHTML = 0x00000200;
    public const ushort SSF_WIN95CLASSIC = 0x00000400;
    public const ushort SSF_DONTPRETTYPATH = 0x00000800;
    public const ushort SSF_SHOWINFOTIP = 0x00002000;
    public const ushort SSF_MAPNETDRVBUTTON = 0x00001000;
    public const ushort SSF_NOCONFIRMRECYCLE = 0x00008000;
    public const ushort SSF_HIDEICONS = 0x00004000;
    /// <summary>
    /// Autocomplete option flags. ACO_NONE is zero and means no option set.
    /// </summary>
    public const byte ACO_NONE = 0x00000000;
    public const byte ACO_AUTOSUGGEST = 0x00000001;

    public const byte ACO_AUTOAPPEND = 0x00000002;
    public const byte ACO_SEARCH = 0x00000004;
    public const byte ACO_FILTERPREFIXES = 0x00000008;
    public const byte ACO_USETAB = 0x00000010;
    public const byte ACO_UPDOWNKEYDROPSLIST = 0x00000020;
    public const byte ACO_RTLREADING = 0x00000040;
    /// <summary>
    /// Unlike the const SID_ strings, this is static readonly and assigned in the static
    /// constructor. Callers read it at run time, so changing the value takes effect without
    /// rebuilding them, and reading it runs the static constructor first.
    /// </summary>
    public static readonly string CLSID_AutoComplete;
    /// <summary>
    /// SetLastError = true makes the runtime keep the thread's Win32 error code, which
    /// Marshal.GetLastWin32Error returns after the call. CharSet.Auto marshals as UTF-16 on
    /// Windows, which matters for SHARD_PATH.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHAddToRecentDocs", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    public static extern void SHAddToRecentDocs(uint uFlags,
        System.IntPtr pv);

    /// <summary>
    /// Because ExactSpelling is not set, the runtime can bind this unsuffixed name to the A- or
    /// W-suffixed export that matches the character set. The result is an item ID list pointer,
    /// which is IntPtr.Zero when nothing was chosen.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHBrowseForFolder", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    public static extern System.IntPtr SHBrowseForFolder
        (ref _browseinfo lpbi);

    /// <summary>
    /// The A and W variants each take their own record type, so the record must match the variant
    /// called. Strings within each record are marshalled according to its CharSet.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHBrowseForFolderA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    public static extern System.IntPtr SHBrowseForFolderA
        (ref _browseinfoA lpbi);

    [DllImport("shell32.dll", EntryPoint = "SHBrowseForFolderW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    public static extern System.IntPtr SHBrowseForFolderW
        (ref _browseinfoW lpbi);

    /// <summary>
    /// wEventId is int while most SHCNE_ constants are uint, so those need a cast. dwItem1 and
    /// dwItem2 are read according to the SHCNF_ type in uFlags.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHChangeNotify", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    public static extern void SHChangeNotify(int wEventId, uint uFlags,
        System.IntPtr dwItem1,
        System.IntPtr dwItem2);

    /// <summary>
    /// ptr must point to a caller-owned buffer of at least cb bytes, laid out for the SHGDFIL_
    /// format given in nFormat. The int result is the call's HRESULT, which is negative on failure.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetDataFromIDList", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHGetDataFromIDList(
        IShellFolder psf,
        System.IntPtr pidl,
        int nFormat,
        System.IntPtr ptr,
        int cb);

    [DllImport("shell32.dll", EntryPoint = "SHGetDataFromIDListA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHGetDataFromIDListA(
        IShellFolder psf,
        System.IntPtr pidl,
        int nFormat,
        System.IntPtr ptr,
        int cb);

    [DllImport("shell32.dll", EntryPoint = "SHGetDataFromIDListW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHGetDataFromIDListW(
        IShellFolder psf,
        System.IntPtr pidl,
        int nFormat,
        System.IntPtr ptr,
        int cb);

    /// <summary>
    /// ppshf is passed by ref, so C# requires the variable to be assigned (for example null) before
    /// the call. The desktop folder interface comes back through it.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetDesktopFolder", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHGetDesktopFolder(ref IShellFolder ppshf);

    /// <summary>
    /// The object is marshalled as a bare IUnknown; the caller must query it for the interface it
    /// needs.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetInstanceExplorer", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHGetInstanceExplorer(
        [MarshalAs(UnmanagedType.IUnknown)] ref object ppUnk);

    /// <summary>
    /// The returned IMalloc is the shell allocator, which frees item ID lists that the shell hands
    /// back, such as those from SHBrowseForFolder and SHGetSpecialFolderLocation.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetMalloc", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHGetMalloc(ref IMalloc ppMalloc);

    /// <summary>
    /// pszPath must point to caller-allocated memory of at least MAX_PATH (260) characters. With
    /// CharSet.Auto that means UTF-16, or 520 bytes, whereas the A variant needs only 260 bytes.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDList", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    public static extern LongBool SHGetPathFromIDList(System.IntPtr pidl,
        System.IntPtr pszPath);

    [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDListA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    public static extern LongBool SHGetPathFromIDListA(System.IntPtr pidl,
        System.IntPtr pszPath);

    /// <summary>
    /// Same contract as above, but the characters are always UTF-16, so the buffer needs 2 bytes
    /// per character. LongBool reports success or failure.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDListW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    public static extern LongBool SHGetPathFromIDListW(System.IntPtr pidl,
        System.IntPtr pszPath);

    /// <summary>
    /// hwndOwner is a 32-bit window handle. nFolder takes a CSIDL_ value. ppidl receives an item ID
    /// list that the caller frees with the shell allocator.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderLocation", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHGetSpecialFolderLocation(
        [Vcl.Windows.HWND] uint hwndOwner,
        int nFolder,
        ref System.IntPtr ppidl);

    /// <summary>
    /// The Guid is passed as a pointer to a 16-byte structure.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHLoadInProc", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    [return: Vcl.Windows.HRESULT]
    public static extern int SHLoadInProc([In, MarshalAs(UnmanagedType.LPStruct)] System.Guid rclsid);

    /// <summary>
    /// The StringBuilder must be created with enough capacity, for example new StringBuilder(260),
    /// because native code writes into its existing buffer. fCreate asks for the folder to be
    /// created if it is absent.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
    public static extern LongBool SHGetSpecialFolderPath(
        [Vcl.Windows.HWND] uint hwndOwner,
        StringBuilder lpszPath,
        int nFolder,
        LongBool fCreate);

    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPathA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    public static extern LongBool SHGetSpecialFolderPathA(
        [Vcl.Windows.HWND] uint hwndOwner,
        StringBuilder lpszPath,
        int nFolder,
        LongBool fCreate);

    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPathW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    public static extern LongBool SHGetSpecialFolderPathW(
        [Vcl.Windows.HWND] uint hwndOwner,
        StringBuilder lpszPath,
        int nFolder,
        LongBool fCreate);

    /// <summary>
    /// Only the members selected by the SSF_ bits in dwMask are filled in, so the rest of lpss
    /// keeps whatever the caller put there.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetSettings", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
    public static extern void SHGetSettings(ref SHELLFLAGSTATE lpss, uint dwMask);

    /// <summary>
    /// szDistUnit is marshalled as UTF-16 because of CharSet.Unicode, and psdi is filled by
    /// reference.
    /// </summary>
    [DllImport("shdocvw.dll", EntryPoint = "SoftwareUpdateMessageBox", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
    public static extern uint SoftwareUpdateMessageBox(
        [Vcl.Windows.HWND] uint hWnd,
        System.String szDistUnit,
        uint dwFlags,
        ref _tagSOFTDISTINFO psdi);

    /// <summary>
    /// Runs once, before the first use of a non-constant static member. If it or any class
    /// constructor it forces throws, the type becomes unusable and later accesses throw
    /// TypeInitializationException.
    /// </summary>
    static Unit()
    {
      // Must be assigned here, before anything else in this constructor, because static readonly
      // fields can only be set in a static constructor or an initializer.
      Elrevia.Vcl.ShlObj.Unit.CLSID_AutoComplete = "{00BB2763-6A77-11D0-A535-00C04FD7D062}";
      // Each RunClassConstructor call runs that type's static constructor if it has not already
      // run, and does nothing if it has. This fixes the dependent units' initialization order:
      // System first, Types last.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ShellAPI.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinInet.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.UrlMon.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      // Called only after every dependent unit is initialized. The body is empty, so an extra call
      // from outside has no effect.
      InitializeUnit();
    }
    //----------------------------------------------
    public static void InitializeUnit()
    {
    } // InitializeUnit()
  } // Unit
} // Elrevia.Vcl.ShlObj
