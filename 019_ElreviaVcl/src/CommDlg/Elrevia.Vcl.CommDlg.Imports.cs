/*
 * Declares the Windows common-dialog interface for managed code: flag, notification, message and
 * error constants, plus external entry points into comdlg32.dll for the open, save, color, find,
 * replace, font, print and page-setup dialogs. A caller fills a dialog structure, sets its flags
 * field by OR-ing the matching constants, passes it to one of the imported functions, and on a
 * false or zero result calls CommDlgExtendedError to learn why. Each dialog function has an
 * automatic, an ANSI and a Unicode binding, and most structure-taking ones add a raw-pointer
 * overload. The static constructor readies the units this one depends on before any member is
 * used.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.CommDlg {
  /// <summary>
  /// Has no instance members; everything is reached statically, and first access to any member
  /// triggers the static constructor below.
  /// </summary>
  public class Unit {
    /// <summary>
    /// Open/save flags are single bits, each declared with the narrowest unsigned type that holds
    /// it, so the type moves from byte to ushort to uint as values grow. OR-ing them in C# promotes
    /// to int or uint, so the result needs a cast to the structure's flags field: OFN_EXPLORER |
    /// OFN_FILEMUSTEXIST | OFN_HIDEREADONLY gives 524288 + 4096 + 4 = 528388.
    /// </summary>
    public const byte OFN_READONLY = (byte)1;
    public const byte OFN_OVERWRITEPROMPT = (byte)2;
    public const byte OFN_HIDEREADONLY = (byte)4;
    public const byte OFN_NOCHANGEDIR = (byte)8;
    public const byte OFN_SHOWHELP = (byte)16;
    public const byte OFN_ENABLEHOOK = (byte)32;
    public const byte OFN_ENABLETEMPLATE = (byte)64;
    public const byte OFN_ENABLETEMPLATEHANDLE = (byte)128;
    public const ushort OFN_NOVALIDATE = (ushort)256;
    public const ushort OFN_ALLOWMULTISELECT = (ushort)512;
    public const ushort OFN_EXTENSIONDIFFERENT = (ushort)1024;
    public const ushort OFN_PATHMUSTEXIST = (ushort)2048;
    public const ushort OFN_FILEMUSTEXIST = (ushort)4096;
    public const ushort OFN_CREATEPROMPT = (ushort)8192;
    public const ushort OFN_SHAREAWARE = (ushort)16384;
    public const ushort OFN_NOREADONLYRETURN = (ushort)32768;
    public const uint OFN_NOTESTFILECREATE = (uint)65536;
    public const uint OFN_NONETWORKBUTTON = (uint)131072;
    public const uint OFN_NOLONGNAMES = (uint)262144;
    public const uint OFN_EXPLORER = (uint)524288;
    public const uint OFN_NODEREFERENCELINKS = (uint)1048576;
    public const uint OFN_LONGNAMES = (uint)2097152;
    public const uint OFN_ENABLEINCLUDENOTIFY = (uint)4194304;
    public const uint OFN_ENABLESIZING = (uint)8388608;
    public const uint OFN_DONTADDTORECENT = (uint)33554432;
    public const uint OFN_FORCESHOWHIDDEN = (uint)268435456;
    /// <summary>
    /// OFN_EX_NOPLACESBAR belongs in the separate extended-flags field; its value 1 equals
    /// OFN_READONLY, so OR-ing it into the main flags would set the read-only bit instead.
    /// </summary>
    public const byte OFN_EX_NOPLACESBAR = (byte)1;
    /// <summary>
    /// The three OFN_SHARE values are answers a hook gives to a share-violation notification, not
    /// bits; they are compared for equality, and 0 (OFN_SHAREWARN) is a real choice rather than an
    /// absence.
    /// </summary>
    public const byte OFN_SHAREFALLTHROUGH = (byte)2;
    public const byte OFN_SHARENOWARN = (byte)1;
    public const byte OFN_SHAREWARN = (byte)0;
    /// <summary>
    /// Open/save notification codes are negative and count downward, so CDN_LAST (-699) is below
    /// CDN_FIRST (-601) and a range check must read CDN_LAST &lt;= code &amp;&amp; code &lt;=
    /// CDN_FIRST. For example, -606 passes that test and equals CDN_FILEOK, while -700 fails it.
    /// </summary>
    public const short CDN_FIRST = (short)-601;
    public const short CDN_LAST = (short)-699;
    public const short CDN_INITDONE = (short)-601;
    public const short CDN_SELCHANGE = (short)-602;
    public const short CDN_FOLDERCHANGE = (short)-603;
    public const short CDN_SHAREVIOLATION = (short)-604;
    public const short CDN_HELP = (short)-605;
    public const short CDN_FILEOK = (short)-606;
    public const short CDN_TYPECHANGE = (short)-607;
    public const short CDN_INCLUDEITEM = (short)-608;
    /// <summary>
    /// Messages sent to an explorer-style open/save dialog; each shown code is CDM_FIRST plus an
    /// offset from 0 (CDM_GETSPEC) to 6 (CDM_SETDEFEXT), inside a reserved block of 101 codes
    /// ending at CDM_LAST.
    /// </summary>
    public const ushort CDM_FIRST = (ushort)1124;
    public const ushort CDM_LAST = (ushort)1224;
    public const ushort CDM_GETSPEC = (ushort)1124;
    public const ushort CDM_GETFILEPATH = (ushort)1125;
    public const ushort CDM_GETFOLDERPATH = (ushort)1126;
    public const ushort CDM_GETFOLDERIDLIST = (ushort)1127;
    public const ushort CDM_SETCONTROLTEXT = (ushort)1128;
    public const ushort CDM_HIDECONTROL = (ushort)1129;
    public const ushort CDM_SETDEFEXT = (ushort)1130;
    /// <summary>
    /// Color-dialog flags, single bits from 1 to 256; CC_FULLOPEN and CC_PREVENTFULLOPEN are
    /// separate bits, so nothing in the values stops both being set at once.
    /// </summary>
    public const byte CC_RGBINIT = (byte)1;
    public const byte CC_FULLOPEN = (byte)2;
    public const byte CC_PREVENTFULLOPEN = (byte)4;
    public const byte CC_SHOWHELP = (byte)8;
    public const byte CC_ENABLEHOOK = (byte)16;
    public const byte CC_ENABLETEMPLATE = (byte)32;
    public const byte CC_ENABLETEMPLATEHANDLE = (byte)64;
    public const byte CC_SOLIDCOLOR = (byte)128;
    public const ushort CC_ANYCOLOR = (ushort)256;
    /// <summary>
    /// Find/replace flags work both ways: the caller sets options such as FR_DOWN or FR_MATCHCASE,
    /// and the dialog reports a user action by setting FR_FINDNEXT, FR_REPLACE, FR_REPLACEALL or
    /// FR_DIALOGTERM in the same field when it sends the FINDMSGSTRING message.
    /// </summary>
    public const byte FR_DOWN = (byte)1;
    public const byte FR_WHOLEWORD = (byte)2;
    public const byte FR_MATCHCASE = (byte)4;
    public const byte FR_FINDNEXT = (byte)8;
    public const byte FR_REPLACE = (byte)16;
    public const byte FR_REPLACEALL = (byte)32;
    public const byte FR_DIALOGTERM = (byte)64;
    public const byte FR_SHOWHELP = (byte)128;
    public const ushort FR_ENABLEHOOK = (ushort)256;
    public const ushort FR_ENABLETEMPLATE = (ushort)512;
    public const ushort FR_NOUPDOWN = (ushort)1024;
    public const ushort FR_NOMATCHCASE = (ushort)2048;
    public const ushort FR_NOWHOLEWORD = (ushort)4096;
    public const ushort FR_ENABLETEMPLATEHANDLE = (ushort)8192;
    public const ushort FR_HIDEUPDOWN = (ushort)16384;
    public const ushort FR_HIDEMATCHCASE = (ushort)32768;
    public const uint FR_HIDEWHOLEWORD = (uint)65536;
    /// <summary>
    /// CF_BOTH is not its own bit but CF_SCREENFONTS | CF_PRINTERFONTS (1 | 2 = 3), so (flags &amp;
    /// CF_BOTH) != 0 is true when either source is chosen; compare the masked value with CF_BOTH to
    /// require both.
    /// </summary>
    public const byte CF_SCREENFONTS = (byte)1;
    public const byte CF_PRINTERFONTS = (byte)2;
    public const byte CF_BOTH = (byte)3;
    public const byte CF_SHOWHELP = (byte)4;
    public const byte CF_ENABLEHOOK = (byte)8;
    public const byte CF_ENABLETEMPLATE = (byte)16;
    public const byte CF_ENABLETEMPLATEHANDLE = (byte)32;
    public const byte CF_INITTOLOGFONTSTRUCT = (byte)64;
    public const byte CF_USESTYLE = (byte)128;
    public const ushort CF_EFFECTS = (ushort)256;
    public const ushort CF_APPLY = (ushort)512;
    /// <summary>
    /// Two pairs share a value: CF_ANSIONLY and CF_SCRIPTSONLY are both 1024, CF_NOVECTORFONTS and
    /// CF_NOOEMFONTS both 2048, so a flags value read back cannot tell the names in a pair apart.
    /// </summary>
    public const ushort CF_ANSIONLY = (ushort)1024;
    public const ushort CF_SCRIPTSONLY = (ushort)1024;
    public const ushort CF_NOVECTORFONTS = (ushort)2048;
    public const ushort CF_NOOEMFONTS = (ushort)2048;
    public const ushort CF_NOSIMULATIONS = (ushort)4096;
    public const ushort CF_LIMITSIZE = (ushort)8192;
    public const ushort CF_FIXEDPITCHONLY = (ushort)16384;
    public const ushort CF_WYSIWYG = (ushort)32768;
    public const uint CF_FORCEFONTEXIST = (uint)65536;
    public const uint CF_SCALABLEONLY = (uint)131072;
    public const uint CF_TTONLY = (uint)262144;
    public const uint CF_NOFACESEL = (uint)524288;
    public const uint CF_NOSTYLESEL = (uint)1048576;
    public const uint CF_NOSIZESEL = (uint)2097152;
    public const uint CF_SELECTSCRIPT = (uint)4194304;
    public const uint CF_NOSCRIPTSEL = (uint)8388608;
    public const uint CF_NOVERTFONTS = (uint)16777216;
    /// <summary>
    /// Font-type bits the font dialog reports about the chosen font, kept apart from the CF_
    /// request flags even where numbers overlap, as SIMULATED_FONTTYPE and CF_WYSIWYG both do at
    /// 32768.
    /// </summary>
    public const ushort SIMULATED_FONTTYPE = (ushort)32768;
    public const ushort PRINTER_FONTTYPE = (ushort)16384;
    public const ushort SCREEN_FONTTYPE = (ushort)8192;
    public const ushort BOLD_FONTTYPE = (ushort)256;
    public const ushort ITALIC_FONTTYPE = (ushort)512;
    public const ushort REGULAR_FONTTYPE = (ushort)1024;
    public const uint OPENTYPE_FONTTYPE = (uint)65536;
    public const uint TYPE1_FONTTYPE = (uint)131072;
    public const uint DSIG_FONTTYPE = (uint)262144;
    /// <summary>
    /// Messages a font-dialog hook sends to the dialog to read or change its logical font or flags;
    /// the getter is 1025 while the two setters sit at 1125 and 1126.
    /// </summary>
    public const ushort WM_CHOOSEFONT_GETLOGFONT = (ushort)1025;
    public const ushort WM_CHOOSEFONT_SETLOGFONT = (ushort)1125;
    public const ushort WM_CHOOSEFONT_SETFLAGS = (ushort)1126;
    /// <summary>
    /// These are names, not message numbers: a window obtains the number by registering the name at
    /// run time, so the number must not be stored as a constant.
    /// </summary>
    public const string LBSELCHSTRING = "commdlg_LBSelChangedNotify";
    public const string SHAREVISTRING = "commdlg_ShareViolation";
    public const string FILEOKSTRING = "commdlg_FileNameOK";
    public const string COLOROKSTRING = "commdlg_ColorOK";
    public const string SETRGBSTRING = "commdlg_SetRGBColor";
    public const string FINDMSGSTRING = "commdlg_FindReplace";
    public const string HELPMSGSTRING = "commdlg_help";
    /// <summary>
    /// List-box selection codes; CD_LBSELNOITEMS is the only negative one, hence sbyte, and mixing
    /// it with the byte values promotes to int.
    /// </summary>
    public const sbyte CD_LBSELNOITEMS = (sbyte)-1;
    public const byte CD_LBSELCHANGE = (byte)0;
    public const byte CD_LBSELSUB = (byte)1;
    public const byte CD_LBSELADD = (byte)2;
    /// <summary>
    /// PD_ALLPAGES is 0, so "all pages" cannot be tested with a mask and means neither PD_SELECTION
    /// nor PD_PAGENUMS is set; for example, flags 16 (only PD_COLLATE) selects all pages.
    /// </summary>
    public const byte PD_ALLPAGES = (byte)0;
    public const byte PD_SELECTION = (byte)1;
    public const byte PD_PAGENUMS = (byte)2;
    public const byte PD_NOSELECTION = (byte)4;
    public const byte PD_NOPAGENUMS = (byte)8;
    public const byte PD_COLLATE = (byte)16;
    public const byte PD_PRINTTOFILE = (byte)32;
    public const byte PD_PRINTSETUP = (byte)64;
    public const byte PD_NOWARNING = (byte)128;
    public const ushort PD_RETURNDC = (ushort)256;
    public const ushort PD_RETURNIC = (ushort)512;
    public const ushort PD_RETURNDEFAULT = (ushort)1024;
    public const ushort PD_SHOWHELP = (ushort)2048;
    public const ushort PD_ENABLEPRINTHOOK = (ushort)4096;
    public const ushort PD_ENABLESETUPHOOK = (ushort)8192;
    public const ushort PD_ENABLEPRINTTEMPLATE = (ushort)16384;
    public const ushort PD_ENABLESETUPTEMPLATE = (ushort)32768;
    public const uint PD_ENABLEPRINTTEMPLATEHANDLE = (uint)65536;
    public const uint PD_ENABLESETUPTEMPLATEHANDLE = (uint)131072;
    /// <summary>
    /// Both names carry 262144, so setting either sets the same bit and reading it back cannot say
    /// which was meant.
    /// </summary>
    public const uint PD_USEDEVMODECOPIES = (uint)262144;
    public const uint PD_USEDEVMODECOPIESANDCOLLATE = (uint)262144;
    public const uint PD_DISABLEPRINTTOFILE = (uint)524288;
    public const uint PD_HIDEPRINTTOFILE = (uint)1048576;
    public const uint PD_NONETWORKBUTTON = (uint)2097152;
    public const byte DN_DEFAULTPRN = (byte)1;
    /// <summary>
    /// Page-setup paint messages are consecutive from 1024 to 1030, one per region of the sample
    /// page a paint hook may draw.
    /// </summary>
    public const ushort WM_PSD_PAGESETUPDLG = (ushort)1024;
    public const ushort WM_PSD_FULLPAGERECT = (ushort)1025;
    public const ushort WM_PSD_MINMARGINRECT = (ushort)1026;
    public const ushort WM_PSD_MARGINRECT = (ushort)1027;
    public const ushort WM_PSD_GREEKTEXTRECT = (ushort)1028;
    public const ushort WM_PSD_ENVSTAMPRECT = (ushort)1029;
    public const ushort WM_PSD_YAFULLPAGERECT = (ushort)1030;
    /// <summary>
    /// Two PSD names are 0 and therefore defaults rather than bits, holding whenever no related bit
    /// is set. The values further down are not in ascending order (512 follows 1024), so find a
    /// flag by name, not by position.
    /// </summary>
    public const byte PSD_DEFAULTMINMARGINS = (byte)0;
    public const byte PSD_INWININIINTLMEASURE = (byte)0;
    public const byte PSD_MINMARGINS = (byte)1;
    public const byte PSD_MARGINS = (byte)2;
    public const byte PSD_INTHOUSANDTHSOFINCHES = (byte)4;
    public const byte PSD_INHUNDREDTHSOFMILLIMETERS = (byte)8;
    public const byte PSD_DISABLEMARGINS = (byte)16;
    public const byte PSD_DISABLEPRINTER = (byte)32;
    public const byte PSD_NOWARNING = (byte)128;
    public const ushort PSD_DISABLEORIENTATION = (ushort)256;
    public const ushort PSD_RETURNDEFAULT = (ushort)1024;
    public const ushort PSD_DISABLEPAPER = (ushort)512;
    public const ushort PSD_SHOWHELP = (ushort)2048;
    public const ushort PSD_ENABLEPAGESETUPHOOK = (ushort)8192;
    public const ushort PSD_ENABLEPAGESETUPTEMPLATE = (ushort)32768;
    public const uint PSD_ENABLEPAGESETUPTEMPLATEHANDLE = (uint)131072;
    public const uint PSD_ENABLEPAGEPAINTHOOK = (uint)262144;
    public const uint PSD_DISABLEPAGEPAINTING = (uint)524288;
    public const uint PSD_NONETWORKBUTTON = (uint)2097152;
    /// <summary>
    /// Extended error codes fall in blocks by dialog: general 0–12, printer from 4096, font from
    /// 8192, file-name from 12288, find/replace from 16384 and color from 20480, each block opening
    /// with its CODES base; 4099, for example, lies in the printer block as PDERR_RETDEFFAILURE.
    /// CDERR_DIALOGFAILURE (65535) stands outside every block.
    /// </summary>
    public const ushort CDERR_DIALOGFAILURE = (ushort)65535;
    public const byte CDERR_GENERALCODES = (byte)0;
    public const byte CDERR_STRUCTSIZE = (byte)1;
    public const byte CDERR_INITIALIZATION = (byte)2;
    public const byte CDERR_NOTEMPLATE = (byte)3;
    public const byte CDERR_NOHINSTANCE = (byte)4;
    public const byte CDERR_LOADSTRFAILURE = (byte)5;
    public const byte CDERR_FINDRESFAILURE = (byte)6;
    public const byte CDERR_LOADRESFAILURE = (byte)7;
    public const byte CDERR_LOCKRESFAILURE = (byte)8;
    public const byte CDERR_MEMALLOCFAILURE = (byte)9;
    public const byte CDERR_MEMLOCKFAILURE = (byte)10;
    public const byte CDERR_NOHOOK = (byte)11;
    public const byte CDERR_REGISTERMSGFAIL = (byte)12;
    public const ushort PDERR_PRINTERCODES = (ushort)4096;
    public const ushort PDERR_SETUPFAILURE = (ushort)4097;
    public const ushort PDERR_PARSEFAILURE = (ushort)4098;
    public const ushort PDERR_RETDEFFAILURE = (ushort)4099;
    public const ushort PDERR_LOADDRVFAILURE = (ushort)4100;
    public const ushort PDERR_GETDEVMODEFAIL = (ushort)4101;
    public const ushort PDERR_INITFAILURE = (ushort)4102;
    public const ushort PDERR_NODEVICES = (ushort)4103;
    public const ushort PDERR_NODEFAULTPRN = (ushort)4104;
    public const ushort PDERR_DNDMMISMATCH = (ushort)4105;
    public const ushort PDERR_CREATEICFAILURE = (ushort)4106;
    public const ushort PDERR_PRINTERNOTFOUND = (ushort)4107;
    public const ushort PDERR_DEFAULTDIFFERENT = (ushort)4108;
    public const ushort CFERR_CHOOSEFONTCODES = (ushort)8192;
    public const ushort CFERR_NOFONTS = (ushort)8193;
    public const ushort CFERR_MAXLESSTHANMIN = (ushort)8194;
    public const ushort FNERR_FILENAMECODES = (ushort)12288;
    public const ushort FNERR_SUBCLASSFAILURE = (ushort)12289;
    public const ushort FNERR_INVALIDFILENAME = (ushort)12290;
    public const ushort FNERR_BUFFERTOOSMALL = (ushort)12291;
    public const ushort FRERR_FINDREPLACECODES = (ushort)16384;
    public const ushort FRERR_BUFFERLENGTHZERO = (ushort)16385;
    public const ushort CCERR_CHOOSECOLORCODES = (ushort)20480;
    /// <summary>
    /// CharSet.Auto with the plain name lets the runtime bind to the ANSI or wide export by
    /// appending A or W, since exact spelling is not requested; the structure goes by reference so
    /// the dialog can write the chosen file back into it. A false result means cancel or failure,
    /// told apart by CommDlgExtendedError.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "GetOpenFileName", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetOpenFileName(ref tagOFN OpenFile);
    
    /// <summary>
    /// Pointer overload for a structure the caller has already laid out in unmanaged memory; the
    /// caller allocates it, keeps it alive during the call and frees it afterwards.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "GetOpenFileName", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetOpenFileName(IntPtr OpenFile);
    
    /// <summary>
    /// The A and W bindings fix the character set and each needs its matching structure type, so a
    /// tagOFNA cannot be passed to the W entry point.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "GetOpenFileNameA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetOpenFileNameA(ref tagOFNA OpenFile);
    
    [DllImport("comdlg32.dll", EntryPoint = "GetOpenFileNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetOpenFileNameW(ref tagOFNW OpenFile);
    
    [DllImport("comdlg32.dll", EntryPoint = "GetSaveFileName", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetSaveFileName(ref tagOFN OpenFile);
    
    [DllImport("comdlg32.dll", EntryPoint = "GetSaveFileName", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetSaveFileName(IntPtr OpenFile);
    
    [DllImport("comdlg32.dll", EntryPoint = "GetSaveFileNameA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetSaveFileNameA(ref tagOFNA OpenFile);
    
    [DllImport("comdlg32.dll", EntryPoint = "GetSaveFileNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool GetSaveFileNameW(ref tagOFNW OpenFile);
    
    /// <summary>
    /// Writes the display title of FileName into Title; TitleSize must not exceed the builder's
    /// capacity. The result is 0 on success, negative for a bad name, and positive for the buffer
    /// size needed when Title is too small.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "GetFileTitle", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern short GetFileTitle(string FileName, StringBuilder Title, ushort TitleSize);
    
    [DllImport("comdlg32.dll", EntryPoint = "GetFileTitleA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern short GetFileTitleA(string FileName, StringBuilder Title, ushort TitleSize);
    
    [DllImport("comdlg32.dll", EntryPoint = "GetFileTitleW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern short GetFileTitleW(string FileName, StringBuilder Title, ushort TitleSize);
    
    [DllImport("comdlg32.dll", EntryPoint = "ChooseColor", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseColor(ref tagCHOOSECOLOR CC);
    
    [DllImport("comdlg32.dll", EntryPoint = "ChooseColor", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseColor(IntPtr CC);
    
    [DllImport("comdlg32.dll", EntryPoint = "ChooseColorA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseColorA(ref tagCHOOSECOLORA CC);
    
    [DllImport("comdlg32.dll", EntryPoint = "ChooseColorW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseColorW(ref tagCHOOSECOLORW CC);
    
    /// <summary>
    /// Opens a modeless find dialog and returns its window handle, zero on failure. Only a pointer
    /// is accepted because the dialog keeps using the structure after this returns, so that memory
    /// must stay allocated and unmoved until FR_DIALOGTERM arrives.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "FindText", CharSet = CharSet.Auto, SetLastError = true)]
    [return: Elrevia.Vcl.Windows.HWND]
    public static extern uint FindText(IntPtr FindReplace);
    
    [DllImport("comdlg32.dll", EntryPoint = "FindTextA", CharSet = CharSet.Ansi, SetLastError = true)]
    [return: Elrevia.Vcl.Windows.HWND]
    public static extern uint FindTextA(IntPtr FindReplace);
    
    [DllImport("comdlg32.dll", EntryPoint = "FindTextW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: Elrevia.Vcl.Windows.HWND]
    public static extern uint FindTextW(IntPtr FindReplace);
    
    /// <summary>
    /// Same pointer and lifetime rule as FindText; the dialog reports each action through the
    /// FINDMSGSTRING message with FR_ flags set in the structure.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "ReplaceText", CharSet = CharSet.Auto, SetLastError = true)]
    [return: Elrevia.Vcl.Windows.HWND]
    public static extern uint ReplaceText(IntPtr FindReplace);
    
    [DllImport("comdlg32.dll", EntryPoint = "ReplaceTextA", CharSet = CharSet.Ansi, SetLastError = true)]
    [return: Elrevia.Vcl.Windows.HWND]
    public static extern uint ReplaceTextA(IntPtr FindReplace);
    
    [DllImport("comdlg32.dll", EntryPoint = "ReplaceTextW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: Elrevia.Vcl.Windows.HWND]
    public static extern uint ReplaceTextW(IntPtr FindReplace);
    
    /// <summary>
    /// Returns false on cancel or error; the structure carries CF_ flags in and the chosen font
    /// with its FONTTYPE bits out.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "ChooseFont", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseFont(ref tagCHOOSEFONT ChooseFont);
    
    [DllImport("comdlg32.dll", EntryPoint = "ChooseFont", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseFont(IntPtr ChooseFont);
    
    [DllImport("comdlg32.dll", EntryPoint = "ChooseFontA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseFontA(ref tagCHOOSEFONTA ChooseFont);
    
    [DllImport("comdlg32.dll", EntryPoint = "ChooseFontW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool ChooseFontW(ref tagCHOOSEFONTW ChooseFont);
    
    /// <summary>
    /// With PD_RETURNDEFAULT no dialog is shown and the default printer is returned; with
    /// PD_RETURNDC or PD_RETURNIC a device or information context comes back in the structure for
    /// the caller to release.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "PrintDlg", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PrintDlg(ref tagPD PrintDlg);
    
    [DllImport("comdlg32.dll", EntryPoint = "PrintDlg", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PrintDlg(IntPtr PrintDlg);
    
    [DllImport("comdlg32.dll", EntryPoint = "PrintDlgA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PrintDlgA(ref tagPDA PrintDlg);
    
    [DllImport("comdlg32.dll", EntryPoint = "PrintDlgW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PrintDlgW(ref tagPDW PrintDlg);
    
    /// <summary>
    /// Call right after a dialog function returns false: 0 then means the user cancelled, and any
    /// other value belongs to one of the error blocks above.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "CommDlgExtendedError", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern uint CommDlgExtendedError();
    
    /// <summary>
    /// Margins are read and written in the unit chosen by PSD_INTHOUSANDTHSOFINCHES or
    /// PSD_INHUNDREDTHSOFMILLIMETERS.
    /// </summary>
    [DllImport("comdlg32.dll", EntryPoint = "PageSetupDlg", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PageSetupDlg(ref tagPSD PgSetupDialog);
    
    [DllImport("comdlg32.dll", EntryPoint = "PageSetupDlg", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PageSetupDlg(IntPtr PgSetupDialog);
    
    [DllImport("comdlg32.dll", EntryPoint = "PageSetupDlgA", CharSet = CharSet.Ansi, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PageSetupDlgA(ref tagPSDA PgSetupDialog);
    
    [DllImport("comdlg32.dll", EntryPoint = "PageSetupDlgW", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern Elrevia.Delphi.LongBool PageSetupDlgW(ref tagPSDW PgSetupDialog);
    
    /// <summary>
    /// Runs the class constructors of the units this one uses, in this order, before Initialize;
    /// RunClassConstructor runs each at most once, so repeated triggering does not rerun them.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      Initialize();
    }
    
    /// <summary>
    /// Empty body, so calling it again later has no effect.
    /// </summary>
    public static void Initialize() {
    }
  }
}
