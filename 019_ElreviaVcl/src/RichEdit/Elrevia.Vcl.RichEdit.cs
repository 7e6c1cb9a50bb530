/*
 * Holds the Windows RichEdit control API as compile-time constants on one class: window class
 * names, EM_ messages, EN_ notification codes, ENM_ event masks, window styles, option flags, and
 * the CFM/CFE and PFM/PFE mask and effect bits for character and paragraph formatting. Callers OR
 * the flag values together and pass them as message parameters. Nothing here sends a message or
 * holds state. The static constructor of Unit runs the class constructors of the System, Messages,
 * Windows and Types units before it calls akm.
 */
namespace Elrevia.Vcl.RichEdit
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	
	
	/// <summary>
	/// Every member is a const except the static constructor and akm, so reading a constant inlines
	/// its value and does not trigger the static constructor.
	/// </summary>
	public class Unit
	{
		
		/// <summary>
		/// Default character limit of the control; EM_EXLIMITTEXT replaces it and EM_GETLIMITTEXT
		/// reads back the current limit.
		/// </summary>
		public const ushort cchTextLimitDefault = 32767;
		/// <summary>
		/// Window class names for creating the control; the A and W suffixes select the ANSI or
		/// wide-character class, and RICHEDIT_CLASS10A is the class name of the older version 1.0
		/// control.
		/// </summary>
		public const string RICHEDIT_CLASS = "RichEdit20";
		public const string RICHEDIT_CLASSA = "RichEdit20A";
		public const string RICHEDIT_CLASSW = "RichEdit20W";
		public const string RICHEDIT_CLASS10A = "RICHEDIT";
		/// <summary>
		/// WM_CONTEXTMENU and WM_PRINTCLIENT are general window messages, not RichEdit ones, and
		/// are repeated here next to the EM_ codes.
		/// </summary>
		public const byte WM_CONTEXTMENU = 123;
		public const ushort WM_PRINTCLIENT = 792;
		/// <summary>
		/// EM_ codes are offsets above WM_USER (1024); for example EM_GETLIMITTEXT is 1024 + 37 =
		/// 1061 and EM_EXGETSEL is 1024 + 52 = 1076. The numbering has gaps, such as 1107 and 1120
		/// to 1123, that have no constant here.
		/// </summary>
		public const ushort EM_GETLIMITTEXT = 1061;
		public const ushort EM_SCROLLCARET = 1073;
		public const ushort EM_CANPASTE = 1074;
		public const ushort EM_DISPLAYBAND = 1075;
		public const ushort EM_EXGETSEL = 1076;
		public const ushort EM_EXLIMITTEXT = 1077;
		public const ushort EM_EXLINEFROMCHAR = 1078;
		public const ushort EM_EXSETSEL = 1079;
		public const ushort EM_FINDTEXT = 1080;
		public const ushort EM_FORMATRANGE = 1081;
		public const ushort EM_GETCHARFORMAT = 1082;
		public const ushort EM_GETEVENTMASK = 1083;
		public const ushort EM_GETOLEINTERFACE = 1084;
		public const ushort EM_GETPARAFORMAT = 1085;
		public const ushort EM_GETSELTEXT = 1086;
		public const ushort EM_HIDESELECTION = 1087;
		public const ushort EM_PASTESPECIAL = 1088;
		public const ushort EM_REQUESTRESIZE = 1089;
		public const ushort EM_SELECTIONTYPE = 1090;
		public const ushort EM_SETBKGNDCOLOR = 1091;
		public const ushort EM_SETCHARFORMAT = 1092;
		public const ushort EM_SETEVENTMASK = 1093;
		public const ushort EM_SETOLECALLBACK = 1094;
		public const ushort EM_SETPARAFORMAT = 1095;
		public const ushort EM_SETTARGETDEVICE = 1096;
		/// <summary>
		/// EM_STREAMIN and EM_STREAMOUT take an SF_ format in wParam, optionally ORed with SFF_
		/// flags.
		/// </summary>
		public const ushort EM_STREAMIN = 1097;
		public const ushort EM_STREAMOUT = 1098;
		public const ushort EM_GETTEXTRANGE = 1099;
		public const ushort EM_FINDWORDBREAK = 1100;
		public const ushort EM_SETOPTIONS = 1101;
		public const ushort EM_GETOPTIONS = 1102;
		public const ushort EM_FINDTEXTEX = 1103;
		public const ushort EM_GETWORDBREAKPROCEX = 1104;
		public const ushort EM_SETWORDBREAKPROCEX = 1105;
		public const ushort EM_SETUNDOLIMIT = 1106;
		public const ushort EM_REDO = 1108;
		public const ushort EM_CANREDO = 1109;
		public const ushort EM_GETUNDONAME = 1110;
		public const ushort EM_GETREDONAME = 1111;
		public const ushort EM_STOPGROUPTYPING = 1112;
		/// <summary>
		/// EM_SETTEXTMODE takes one flag from each TM_ pair: plain or rich text, single or
		/// multi-level undo, and single or multi codepage. For example, TM_PLAINTEXT |
		/// TM_MULTILEVELUNDO | TM_SINGLECODEPAGE = 1 + 8 + 16 = 25.
		/// </summary>
		public const ushort EM_SETTEXTMODE = 1113;
		public const ushort EM_GETTEXTMODE = 1114;
		public const byte TM_PLAINTEXT = 1;
		public const byte TM_RICHTEXT = 2;
		public const byte TM_SINGLELEVELUNDO = 4;
		public const byte TM_MULTILEVELUNDO = 8;
		public const byte TM_SINGLECODEPAGE = 16;
		public const byte TM_MULTICODEPAGE = 32;
		public const ushort EM_AUTOURLDETECT = 1115;
		public const ushort EM_GETAUTOURLDETECT = 1116;
		public const ushort EM_SETPALETTE = 1117;
		public const ushort EM_GETTEXTEX = 1118;
		public const ushort EM_GETTEXTLENGTHEX = 1119;
		public const ushort EM_SETPUNCTUATION = 1124;
		public const ushort EM_GETPUNCTUATION = 1125;
		public const ushort EM_SETWORDWRAPMODE = 1126;
		public const ushort EM_GETWORDWRAPMODE = 1127;
		public const ushort EM_SETIMECOLOR = 1128;
		public const ushort EM_GETIMECOLOR = 1129;
		public const ushort EM_SETIMEOPTIONS = 1130;
		public const ushort EM_GETIMEOPTIONS = 1131;
		public const ushort EM_CONVPOSITION = 1132;
		public const ushort EM_SETLANGOPTIONS = 1144;
		public const ushort EM_GETLANGOPTIONS = 1145;
		public const ushort EM_GETIMECOMPMODE = 1146;
		public const ushort EM_FINDTEXTW = 1147;
		public const ushort EM_FINDTEXTEXW = 1148;
		public const ushort EM_RECONVERSION = 1149;
		public const ushort EM_SETIMEMODEBIAS = 1150;
		public const ushort EM_GETIMEMODEBIAS = 1151;
		public const ushort EM_SETBIDIOPTIONS = 1224;
		public const ushort EM_GETBIDIOPTIONS = 1225;
		public const ushort EM_SETTYPOGRAPHYOPTIONS = 1226;
		public const ushort EM_GETTYPOGRAPHYOPTIONS = 1227;
		/// <summary>
		/// SES_ bits are passed to EM_SETEDITSTYLE and returned by EM_GETEDITSTYLE; the byte and
		/// ushort values together occupy bits 0 through 14.
		/// </summary>
		public const ushort EM_SETEDITSTYLE = 1228;
		public const ushort EM_GETEDITSTYLE = 1229;
		public const byte SES_EMULATESYSEDIT = 1;
		public const byte SES_BEEPONMAXTEXT = 2;
		public const byte SES_EXTENDBACKCOLOR = 4;
		public const byte SES_MAPCPS = 8;
		public const byte SES_EMULATE10 = 16;
		public const byte SES_USECRLF = 32;
		public const byte SES_USEAIMM = 64;
		public const byte SES_NOIME = 128;
		public const ushort SES_ALLOWBEEPS = 256;
		public const ushort SES_UPPERCASE = 512;
		public const ushort SES_LOWERCASE = 1024;
		public const ushort SES_NOINPUTSEQUENCECHK = 2048;
		public const ushort SES_BIDI = 4096;
		public const ushort SES_SCROLLONKILLFOCUS = 8192;
		public const ushort SES_XLTCRCRLFTOCR = 16384;
		public const byte TO_ADVANCEDTYPOGRAPHY = 1;
		public const byte TO_SIMPLELINEBREAK = 2;
		public const byte IMF_AUTOKEYBOARD = 1;
		public const byte IMF_AUTOFONT = 2;
		public const byte IMF_IMECANCELCOMPLETE = 4;
		public const byte IMF_IMEALWAYSSENDNOTIFY = 8;
		public const byte IMF_AUTOFONTSIZEADJUST = 16;
		public const byte IMF_UIFONTS = 32;
		/// <summary>
		/// IMF_DUALFONT is 128 and no IMF_ constant in this group has the value 64.
		/// </summary>
		public const byte IMF_DUALFONT = 128;
		/// <summary>
		/// ICM_ values are levels returned by EM_GETIMECOMPMODE rather than bit flags, so they are
		/// compared for equality and not ORed.
		/// </summary>
		public const byte ICM_NOTOPEN = 0;
		public const byte ICM_LEVEL3 = 1;
		public const byte ICM_LEVEL2 = 2;
		public const byte ICM_LEVEL2_5 = 3;
		public const byte ICM_LEVEL2_SUI = 4;
		/// <summary>
		/// EM_OUTLINE takes an EMO_ operation in wParam. EMO_EXPANDSELECTION and EMO_EXPANDDOCUMENT
		/// reuse 0 and 1 because they are arguments to EMO_EXPAND, not operations of their own.
		/// </summary>
		public const ushort EM_OUTLINE = 1244;
		public const ushort EM_GETSCROLLPOS = 1245;
		public const ushort EM_SETSCROLLPOS = 1246;
		public const ushort EM_SETFONTSIZE = 1247;
		public const ushort EM_GETZOOM = 1248;
		public const ushort EM_SETZOOM = 1249;
		public const byte EMO_EXIT = 0;
		public const byte EMO_ENTER = 1;
		public const byte EMO_PROMOTE = 2;
		public const byte EMO_EXPAND = 3;
		public const byte EMO_MOVESELECTION = 4;
		public const byte EMO_GETVIEWMODE = 5;
		public const byte EMO_EXPANDSELECTION = 0;
		public const byte EMO_EXPANDDOCUMENT = 1;
		/// <summary>
		/// VM_ values are the view modes reported by EMO_GETVIEWMODE.
		/// </summary>
		public const byte VM_NORMAL = 4;
		public const byte VM_OUTLINE = 2;
		/// <summary>
		/// EN_ codes arrive in the notification header sent to the parent window, starting at 1792
		/// (0x0700); the control only sends the ones whose ENM_ bit is set.
		/// </summary>
		public const ushort EN_MSGFILTER = 1792;
		public const ushort EN_REQUESTRESIZE = 1793;
		public const ushort EN_SELCHANGE = 1794;
		public const ushort EN_DROPFILES = 1795;
		public const ushort EN_PROTECTED = 1796;
		public const ushort EN_CORRECTTEXT = 1797;
		public const ushort EN_STOPNOUNDO = 1798;
		public const ushort EN_IMECHANGE = 1799;
		public const ushort EN_SAVECLIPBOARD = 1800;
		public const ushort EN_OLEOPFAILED = 1801;
		public const ushort EN_OBJECTPOSITIONS = 1802;
		public const ushort EN_LINK = 1803;
		public const ushort EN_DRAGDROPDONE = 1804;
		public const ushort EN_PARAGRAPHEXPANDED = 1805;
		public const ushort EN_ALIGNLTR = 1808;
		public const ushort EN_ALIGNRTL = 1809;
		/// <summary>
		/// ENM_ bits form the lParam of EM_SETEVENTMASK; for example ENM_CHANGE | ENM_SELCHANGE = 1
		/// + 524288 = 524289. ENM_NONE (0) turns off all notifications.
		/// </summary>
		public const byte ENM_NONE = 0;
		public const byte ENM_CHANGE = 1;
		public const byte ENM_UPDATE = 2;
		public const byte ENM_SCROLL = 4;
		public const uint ENM_KEYEVENTS = 65536U;
		public const uint ENM_MOUSEEVENTS = 131072U;
		public const uint ENM_REQUESTRESIZE = 262144U;
		public const uint ENM_SELCHANGE = 524288U;
		public const uint ENM_DROPFILES = 1048576U;
		public const uint ENM_PROTECTED = 2097152U;
		public const uint ENM_CORRECTTEXT = 4194304U;
		public const byte ENM_SCROLLEVENTS = 8;
		public const byte ENM_DRAGDROPDONE = 16;
		public const byte ENM_PARAGRAPHEXPANDED = 32;
		public const uint ENM_IMECHANGE = 8388608U;
		public const uint ENM_LANGCHANGE = 16777216U;
		public const uint ENM_OBJECTPOSITIONS = 33554432U;
		public const uint ENM_LINK = 67108864U;
		/// <summary>
		/// ES_ values are window style bits given when the control is created. ES_EX_NOCALLOLEINIT
		/// shares 16777216 with ES_SELECTIONBAR but belongs in the extended style.
		/// </summary>
		public const ushort ES_SAVESEL = 32768;
		public const ushort ES_SUNKEN = 16384;
		public const ushort ES_DISABLENOSCROLL = 8192;
		public const uint ES_SELECTIONBAR = 16777216U;
		public const byte ES_NOOLEDRAGDROP = 8;
		public const uint ES_EX_NOCALLOLEINIT = 16777216U;
		public const uint ES_VERTICAL = 4194304U;
		public const uint ES_NOIME = 524288U;
		public const uint ES_SELFIME = 262144U;
		/// <summary>
		/// ECO_ options go through EM_SETOPTIONS, with an ECOOP_ operation that sets, ORs, ANDs or
		/// XORs them into the current options. ECO_SAVESEL, ECO_SELECTIONBAR and ECO_VERTICAL have
		/// the same values as the matching ES_ styles.
		/// </summary>
		public const byte ECO_AUTOWORDSELECTION = 1;
		public const byte ECO_AUTOVSCROLL = 64;
		public const byte ECO_AUTOHSCROLL = 128;
		public const ushort ECO_NOHIDESEL = 256;
		public const ushort ECO_READONLY = 2048;
		public const ushort ECO_WANTRETURN = 4096;
		public const ushort ECO_SAVESEL = 32768;
		public const uint ECO_SELECTIONBAR = 16777216U;
		public const uint ECO_VERTICAL = 4194304U;
		public const byte ECOOP_SET = 1;
		public const byte ECOOP_OR = 2;
		public const byte ECOOP_AND = 3;
		public const byte ECOOP_XOR = 4;
		/// <summary>
		/// WB_ actions are passed to a word-break procedure; the PREV/NEXT names are aliases of the
		/// LEFT/RIGHT names with equal values 4 to 7.
		/// </summary>
		public const byte WB_CLASSIFY = 3;
		public const byte WB_MOVEWORDLEFT = 4;
		public const byte WB_MOVEWORDRIGHT = 5;
		public const byte WB_LEFTBREAK = 6;
		public const byte WB_RIGHTBREAK = 7;
		public const byte WB_MOVEWORDPREV = 4;
		public const byte WB_MOVEWORDNEXT = 5;
		public const byte WB_PREVBREAK = 6;
		public const byte WB_NEXTBREAK = 7;
		public const byte PC_FOLLOWING = 1;
		public const byte PC_LEADING = 2;
		public const byte PC_OVERFLOW = 3;
		public const byte PC_DELIMITER = 4;
		/// <summary>
		/// WBF_ word-break flags share values with other groups, such as WBF_WORDWRAP and
		/// WBF_ISWHITE both being 16, so each one only has meaning in its own call.
		/// </summary>
		public const byte WBF_WORDWRAP = 16;
		public const byte WBF_WORDBREAK = 32;
		public const byte WBF_OVERFLOW = 64;
		public const byte WBF_LEVEL1 = 128;
		public const ushort WBF_LEVEL2 = 256;
		public const ushort WBF_CUSTOM = 512;
		public const byte IMF_FORCENONE = 1;
		public const byte IMF_FORCEENABLE = 2;
		public const byte IMF_FORCEDISABLE = 4;
		public const byte IMF_CLOSESTATUSWINDOW = 8;
		public const byte IMF_VERTICAL = 32;
		public const byte IMF_FORCEACTIVE = 64;
		public const byte IMF_FORCEINACTIVE = 128;
		public const ushort IMF_FORCEREMEMBER = 256;
		public const ushort IMF_MULTIPLEEDIT = 1024;
		/// <summary>
		/// WBF_CLASS masks the low four bits of a character's word-break classification; the
		/// WBF_ISWHITE, WBF_BREAKLINE and WBF_BREAKAFTER flags lie above it.
		/// </summary>
		public const byte WBF_CLASS = 15;
		public const byte WBF_ISWHITE = 16;
		public const byte WBF_BREAKLINE = 32;
		public const byte WBF_BREAKAFTER = 64;
		/// <summary>
		/// CFM_ bits say which fields of a character format are valid, and CFE_ bits with the same
		/// values carry the on or off state of each effect; a CFE_ effect only takes hold when its
		/// CFM_ bit is also set.
		/// </summary>
		public const byte CFM_BOLD = 1;
		public const byte CFM_ITALIC = 2;
		public const byte CFM_UNDERLINE = 4;
		public const byte CFM_STRIKEOUT = 8;
		public const byte CFM_PROTECTED = 16;
		public const byte CFM_LINK = 32;
		public const uint CFM_SIZE = 2147483648U;
		public const uint CFM_COLOR = 1073741824U;
		public const uint CFM_FACE = 536870912U;
		public const uint CFM_OFFSET = 268435456U;
		public const uint CFM_CHARSET = 134217728U;
		public const byte CFE_BOLD = 1;
		public const byte CFE_ITALIC = 2;
		public const byte CFE_UNDERLINE = 4;
		public const byte CFE_STRIKEOUT = 8;
		public const byte CFE_PROTECTED = 16;
		public const byte CFE_LINK = 32;
		public const uint CFE_AUTOCOLOR = 1073741824U;
		/// <summary>
		/// Largest character height in points that the formatting structure accepts.
		/// </summary>
		public const ushort yHeightCharPtsMost = 1638;
		/// <summary>
		/// SCF_ values are the wParam of EM_SETCHARFORMAT; SCF_DEFAULT (0) applies to the default
		/// format rather than to the selection.
		/// </summary>
		public const byte SCF_SELECTION = 1;
		public const byte SCF_WORD = 2;
		public const byte SCF_DEFAULT = 0;
		public const byte SCF_ALL = 4;
		public const byte SCF_USEUIRULES = 8;
		public const byte SCF_ASSOCIATEFONT = 16;
		public const byte SCF_NOKBUPDATE = 32;
		/// <summary>
		/// SF_ formats may be combined with SFF_ flags, such as SF_RTF | SFF_SELECTION = 2 + 32768
		/// = 32770 to stream only the selection as RTF, or SF_TEXT | SF_UNICODE = 17 for
		/// wide-character plain text.
		/// </summary>
		public const byte SF_TEXT = 1;
		public const byte SF_RTF = 2;
		public const byte SF_RTFNOOBJS = 3;
		public const byte SF_TEXTIZED = 4;
		public const byte SF_UNICODE = 16;
		public const ushort SFF_SELECTION = 32768;
		public const ushort SFF_PLAINRTF = 16384;
		public const byte FT_MATCHCASE = 4;
		public const byte FT_WHOLEWORD = 2;
		/// <summary>
		/// Size of the tab-stop array in the paragraph format, so at most 32 tab positions can be
		/// set.
		/// </summary>
		public const byte MAX_TAB_STOPS = 32;
		/// <summary>
		/// Default tab width in twips; at 1440 twips per inch, 720 is half an inch.
		/// </summary>
		public const ushort lDefaultTab = 720;
		public const byte PFM_STARTINDENT = 1;
		public const byte PFM_RIGHTINDENT = 2;
		public const byte PFM_OFFSET = 4;
		public const byte PFM_ALIGNMENT = 8;
		public const byte PFM_TABSTOPS = 16;
		public const byte PFM_NUMBERING = 32;
		public const uint PFM_OFFSETINDENT = 2147483648U;
		public const byte PFN_BULLET = 1;
		public const byte PFA_LEFT = 1;
		public const byte PFA_RIGHT = 2;
		public const byte PFA_CENTER = 3;
		/// <summary>
		/// CFM_EFFECTS = CFM_COLOR (1073741824) + bold through link (1 + 2 + 4 + 8 + 16 + 32 = 63)
		/// = 1073741887.
		/// </summary>
		public const uint CFM_EFFECTS = 1073741887U;
		/// <summary>
		/// CFM_ALL adds CFM_SIZE, CFM_FACE, CFM_OFFSET and CFM_CHARSET to CFM_EFFECTS: 4160749568 +
		/// 63 = 4160749631.
		/// </summary>
		public const uint CFM_ALL = 4160749631U;
		/// <summary>
		/// PFM_ALL = PFM_OFFSETINDENT (2147483648) + PFM_RTLPARA (65536) + the six low paragraph
		/// masks (63) = 2147549247.
		/// </summary>
		public const uint PFM_ALL = 2147549247U;
		public const byte CFM_SMALLCAPS = 64;
		public const byte CFM_ALLCAPS = 128;
		public const ushort CFM_HIDDEN = 256;
		public const ushort CFM_OUTLINE = 512;
		public const ushort CFM_SHADOW = 1024;
		public const ushort CFM_EMBOSS = 2048;
		public const ushort CFM_IMPRINT = 4096;
		public const ushort CFM_DISABLED = 8192;
		public const ushort CFM_REVISED = 16384;
		public const uint CFM_BACKCOLOR = 67108864U;
		public const uint CFM_LCID = 33554432U;
		public const uint CFM_UNDERLINETYPE = 8388608U;
		public const uint CFM_WEIGHT = 4194304U;
		public const uint CFM_SPACING = 2097152U;
		public const uint CFM_KERNING = 1048576U;
		public const uint CFM_STYLE = 524288U;
		public const uint CFM_ANIMATION = 262144U;
		public const ushort CFM_REVAUTHOR = 32768;
		public const uint CFE_SUBSCRIPT = 65536U;
		public const uint CFE_SUPERSCRIPT = 131072U;
		/// <summary>
		/// Subscript and superscript share the mask CFE_SUBSCRIPT | CFE_SUPERSCRIPT = 65536 +
		/// 131072 = 196608, so setting either one through this mask clears the other.
		/// </summary>
		public const uint CFM_SUBSCRIPT = 196608U;
		public const uint CFM_SUPERSCRIPT = 196608U;
		/// <summary>
		/// CFM_EFFECTS2 = CFM_EFFECTS + CFM_BACKCOLOR (67108864) + the shared sub/superscript mask
		/// (196608) + smallcaps through revised (64 to 16384, totalling 32704) = 1141080063.
		/// </summary>
		public const uint CFM_EFFECTS2 = 1141080063U;
		/// <summary>
		/// CFM_ALL2 is 4294967295 minus 16777216, so it has every bit set except 16777216.
		/// </summary>
		public const uint CFM_ALL2 = 4278190079U;
		public const byte CFE_SMALLCAPS = 64;
		public const byte CFE_ALLCAPS = 128;
		public const ushort CFE_HIDDEN = 256;
		public const ushort CFE_OUTLINE = 512;
		public const ushort CFE_SHADOW = 1024;
		public const ushort CFE_EMBOSS = 2048;
		public const ushort CFE_IMPRINT = 4096;
		public const ushort CFE_DISABLED = 8192;
		public const ushort CFE_REVISED = 16384;
		public const uint CFE_AUTOBACKCOLOR = 67108864U;
		/// <summary>
		/// CFU_ values are underline types compared as whole numbers, not flags; CFU_UNDERLINENONE
		/// is 0.
		/// </summary>
		public const byte CFU_CF1UNDERLINE = 255;
		public const byte CFU_INVERT = 254;
		public const byte CFU_UNDERLINEDOTTED = 4;
		public const byte CFU_UNDERLINEDOUBLE = 3;
		public const byte CFU_UNDERLINEWORD = 2;
		public const byte CFU_UNDERLINE = 1;
		public const byte CFU_UNDERLINENONE = 0;
		public const byte PFM_SPACEBEFORE = 64;
		public const byte PFM_SPACEAFTER = 128;
		public const ushort PFM_LINESPACING = 256;
		public const ushort PFM_STYLE = 1024;
		public const ushort PFM_BORDER = 2048;
		public const ushort PFM_SHADING = 4096;
		public const ushort PFM_NUMBERINGSTYLE = 8192;
		public const ushort PFM_NUMBERINGTAB = 16384;
		public const ushort PFM_NUMBERINGSTART = 32768;
		public const uint PFM_RTLPARA = 65536U;
		public const uint PFM_KEEP = 131072U;
		public const uint PFM_KEEPNEXT = 262144U;
		public const uint PFM_PAGEBREAKBEFORE = 524288U;
		public const uint PFM_NOLINENUMBER = 1048576U;
		public const uint PFM_NOWIDOWCONTROL = 2097152U;
		public const uint PFM_DONOTHYPHEN = 4194304U;
		public const uint PFM_SIDEBYSIDE = 8388608U;
		public const uint PFM_TABLE = 1073741824U;
		public const uint PFM_COLLAPSED = 16777216U;
		public const uint PFM_OUTLINELEVEL = 33554432U;
		public const uint PFM_BOX = 67108864U;
		/// <summary>
		/// PFM_EFFECTS = PFM_TABLE (1073741824) + PFM_RTLPARA through PFM_SIDEBYSIDE (65536 to
		/// 8388608, totalling 16711680) = 1090453504. It leaves out PFM_COLLAPSED, PFM_OUTLINELEVEL
		/// and PFM_BOX.
		/// </summary>
		public const uint PFM_EFFECTS = 1090453504U;
		/// <summary>
		/// PFM_ALL2 is the union of PFM_ALL, PFM_EFFECTS and the masks PFM_SPACEBEFORE through
		/// PFM_NUMBERINGSTART: 0x8001003F | 0x40FF0000 | 0xFDC0 = 0xC0FFFDFF = 3238002175.
		/// </summary>
		public const uint PFM_ALL2 = 3238002175U;
		/// <summary>
		/// PFE_ effect bits are the PFM_ bits shifted down by 16, so PFE_RTLPARA 1 pairs with
		/// PFM_RTLPARA 65536 and PFE_TABLE 16384 pairs with PFM_TABLE 1073741824.
		/// </summary>
		public const byte PFE_RTLPARA = 1;
		public const byte PFE_KEEP = 2;
		public const byte PFE_KEEPNEXT = 4;
		public const byte PFE_PAGEBREAKBEFORE = 8;
		public const byte PFE_NOLINENUMBER = 16;
		public const byte PFE_NOWIDOWCONTROL = 32;
		public const byte PFE_DONOTHYPHEN = 64;
		public const byte PFE_SIDEBYSIDE = 128;
		public const ushort PFE_OUTLINELEVEL = 512;
		public const ushort PFE_COLLAPSED = 256;
		public const ushort PFE_BOX = 1024;
		public const ushort PFE_TABLE = 16384;
		/// <summary>
		/// PFN_ numbering kinds are whole values, with PFN_BULLET 1 defined earlier. PFNS_ styles
		/// sit in the high byte, and PFNS_PAREN is 0, the default style.
		/// </summary>
		public const byte PFN_ARABIC = 2;
		public const byte PFN_LCLETTER = 3;
		public const byte PFN_UCLETTER = 4;
		public const byte PFN_LCROMAN = 5;
		public const byte PFN_UCROMAN = 6;
		public const byte PFNS_PAREN = 0;
		public const ushort PFNS_PARENS = 256;
		public const ushort PFNS_PERIOD = 512;
		public const ushort PFNS_PLAIN = 768;
		public const ushort PFNS_NONUMBER = 1024;
		/// <summary>
		/// PFE_TABLEROW = PFE_TABLECELLEND | PFE_TABLECELL = 32768 + 16384 = 49152.
		/// </summary>
		public const ushort PFE_TABLEROW = 49152;
		public const ushort PFE_TABLECELLEND = 32768;
		public const ushort PFE_TABLECELL = 16384;
		/// <summary>
		/// PFA_JUSTIFY and PFA_FULL_INTERWORD are the same alignment value 4.
		/// </summary>
		public const byte PFA_JUSTIFY = 4;
		public const byte PFA_FULL_INTERWORD = 4;
		public const byte PFA_FULL_INTERLETTER = 5;
		public const byte PFA_FULL_SCALED = 6;
		public const byte PFA_FULL_GLYPHS = 7;
		public const byte PFA_SNAP_GRID = 8;
		/// <summary>
		/// SEL_ bits are ORed together in the result of EM_SELECTIONTYPE; a result of SEL_EMPTY (0)
		/// has none of them set.
		/// </summary>
		public const byte SEL_EMPTY = 0;
		public const byte SEL_TEXT = 1;
		public const byte SEL_OBJECT = 2;
		public const byte SEL_MULTICHAR = 4;
		public const byte SEL_MULTIOBJECT = 8;
		public const ushort GCM_RIGHTMOUSEDROP = 32768;
		public const byte OLEOP_DOVERB = 1;
		/// <summary>
		/// Clipboard format names; a format number for each is obtained by registering the name
		/// with the clipboard.
		/// </summary>
		public const string CF_RTF = "Rich Text Format";
		public const string CF_RTFNOOBJS = "Rich Text Format Without Objects";
		public const string CF_RETEXTOBJ = "RichEdit Text and Objects";
		/// <summary>
		/// GT_ flags go to EM_GETTEXTEX and GTL_ flags go to EM_GETTEXTLENGTHEX. GTL_PRECISE and
		/// GTL_CLOSE choose between an exact count and a quick estimate, and GTL_NUMCHARS and
		/// GTL_NUMBYTES choose the unit of the count.
		/// </summary>
		public const byte GT_DEFAULT = 0;
		public const byte GT_USECRLF = 1;
		public const byte GTL_DEFAULT = 0;
		public const byte GTL_USECRLF = 1;
		public const byte GTL_PRECISE = 2;
		public const byte GTL_CLOSE = 4;
		public const byte GTL_NUMCHARS = 8;
		public const byte GTL_NUMBYTES = 16;
		/// <summary>
		/// BOM_ masks and BOE_ effects for EM_SETBIDIOPTIONS use the same bit positions, so a BOE_
		/// value only counts where its BOM_ bit is set.
		/// </summary>
		public const byte BOM_DEFPARADIR = 1;
		public const byte BOM_PLAINTEXT = 2;
		public const byte BOM_NEUTRALOVERRIDE = 4;
		public const byte BOM_CONTEXTREADING = 8;
		public const byte BOM_CONTEXTALIGNMENT = 16;
		public const byte BOE_RTLDIR = 1;
		public const byte BOE_PLAINTEXT = 2;
		public const byte BOE_NEUTRALOVERRIDE = 4;
		public const byte BOE_CONTEXTREADING = 8;
		public const byte BOE_CONTEXTALIGNMENT = 16;
		public const uint FR_MATCHDIAC = 536870912U;
		public const uint FR_MATCHKASHIDA = 1073741824U;
		public const byte FR_MATCHALEFHAMZA = 0;
		/// <summary>
		/// Unicode U+FFFC, the object replacement character, which stands in the text for each
		/// embedded object.
		/// </summary>
		public const ushort WCH_EMBEDDING = 65532;
		
		/// <summary>
		/// The runtime runs a type's class constructor at most once, so these calls make sure the
		/// static setup of the four referenced units is done, in the order listed, before akm runs.
		/// </summary>
		static Unit()
		{
			{
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
				akm();
			}
		}
		
		public static void akm()
		{
		}
	}
}
