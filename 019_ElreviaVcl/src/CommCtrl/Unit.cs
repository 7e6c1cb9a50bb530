/*
 * Collects, in one partial class, the values the Windows common-controls library (comctl32)
 * expects, and P/Invoke declarations for its exported functions. The values cover window-class
 * names, style bits, message numbers, negative notification codes and flag masks. Callers pass
 * these constants to CreateWindowEx and SendMessage and call the declared functions directly;
 * nothing is stored and nothing runs by itself. Most constants use the narrowest integer type that
 * holds their value, so combining members with | or + yields int or uint and may need a cast back.
 * The control classes must be registered, through InitCommonControls or
 * InitCommonControlsExNative, before windows of those classes are created.
 */
using System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.CommCtrl
{
	public partial class Unit
	{
		/// <summary>
		/// Upper bound on the number of pages a property-sheet header may list, so a page array
		/// built for PropertySheet should hold at most 100 entries.
		/// </summary>
		public const System.Byte MAXPROPPAGES    = (System.Byte)(100);
		/// <summary>
		/// PSP_ flags are ORed into a page's flags field before CreatePropertySheetPage is called,
		/// and PSP_DEFAULT (0) sets none. The byte-typed flags run from 0x1 to 0x80, and the wider
		/// ones from 0x400 up are UInt16. A mix such as PSP_USETITLE | PSP_HIDEHEADER therefore
		/// yields int 0x808 and must be cast back to the field's type.
		/// </summary>
		public const System.Byte PSP_DEFAULT	   = (System.Byte)(0x0);
		public const System.Byte PSP_DLGINDIRECT   = (System.Byte)(0x1);
		public const System.Byte PSP_USEHICON      = (System.Byte)(0x2);
		public const System.Byte PSP_USEICONID     = (System.Byte)(0x4);
		public const System.Byte PSP_USETITLE	     = (System.Byte)(0x8);
		public const System.Byte PSP_RTLREADING    = (System.Byte)(0x10);
		public const System.Byte PSP_HASHELP       = (System.Byte)(0x20);
		public const System.Byte PSP_USEREFPARENT  = (System.Byte)(0x40);
		public const System.Byte PSP_USECALLBACK   = (System.Byte)(0x80);
		public const System.UInt16 PSP_PREMATURE     = (System.UInt16)(0x400);
		public const System.UInt16 PSP_HIDEHEADER    = (System.UInt16)(0x800);
		public const System.UInt16 PSP_USEHEADERTITLE = (System.UInt16)(0x1000);
		public const System.UInt16 PSP_USEHEADERSUBTITLE = (System.UInt16)(0x2000);
		/// <summary>
		/// Reasons passed to a page callback, which runs only when PSP_USECALLBACK is set in the
		/// page flags: 2 when the page is created and 1 when it is released.
		/// </summary>
		public const System.Byte PSPCB_RELEASE	= (System.Byte)(0x1);
		public const System.Byte PSPCB_CREATE	= (System.Byte)(0x2);
		/// <summary>
		/// PSH_ flags go into the sheet header before PropertySheet is called. PSH_WIZARDHASFINISH
		/// and PSH_MULTILINETABS both equal 0x10, so a test for one bit also matches the other; the
		/// meaning that applies depends on whether the sheet is also a wizard.
		/// </summary>
		public const System.Byte PSH_DEFAULT      = (System.Byte)(0x0);
		public const System.Byte PSH_PROPTITLE    = (System.Byte)(0x1);
		public const System.Byte PSH_USEHICON     = (System.Byte)(0x2);
		public const System.Byte PSH_USEICONID    = (System.Byte)(0x4);
		public const System.Byte PSH_PROPSHEETPAGE   = (System.Byte)(0x8);
		public const System.Byte PSH_WIZARDHASFINISH = (System.Byte)(0x10);
		public const System.Byte PSH_MULTILINETABS   = (System.Byte)(0x10);
		public const System.Byte PSH_WIZARD	   = (System.Byte)(0x20);
		public const System.Byte PSH_USEPSTARTPAGE   = (System.Byte)(0x40);
		public const System.Byte PSH_NOAPPLYNOW	   = (System.Byte)(0x80);
		public const System.UInt16 PSH_USECALLBACK    = (System.UInt16)(0x100);
		public const System.UInt16 PSH_HASHELP	      = (System.UInt16)(0x200);
		public const System.UInt16 PSH_MODELESS   = (System.UInt16)(0x400);
		public const System.UInt16 PSH_RTLREADING = (System.UInt16)(0x800);
		public const System.UInt16 PSH_WIZARDCONTEXTHELP = (System.UInt16)(0x1000);
		public const System.UInt16 PSH_WIZARD97	      = (System.UInt16)(0x2000);
		public const System.UInt16 PSH_WATERMARK      = (System.UInt16)(0x8000);
		/// <summary>
		/// From 0x10000 upward the flags no longer fit 16 bits and are typed UInt32. A UInt16 ORed
		/// with them promotes to uint, so PSH_WIZARD97 | PSH_HEADER gives 0x2000 | 0x80000 =
		/// 0x82000.
		/// </summary>
		public const System.UInt32 PSH_USEHBMWATERMARK = (System.UInt32)(0x10000);
		public const System.UInt32 PSH_USEHPLWATERMARK = (System.UInt32)(0x20000);
		public const System.UInt32 PSH_STRETCHWATERMARK = (System.UInt32)(0x40000);
		public const System.UInt32 PSH_HEADER	       = (System.UInt32)(0x80000);
		public const System.UInt32 PSH_USEHBMHEADER    = (System.UInt32)(0x100000);
		public const System.UInt32 PSH_USEPAGELANG     = (System.UInt32)(0x200000);
		/// <summary>
		/// Codes passed to the sheet-level callback enabled by PSH_USECALLBACK: 2 before the dialog
		/// template is turned into a window and 1 once the sheet dialog is initialized.
		/// </summary>
		public const System.Byte PSCB_INITIALIZED = (System.Byte)(0x1);
		public const System.Byte PSCB_PRECREATE   = (System.Byte)(0x2);
		/// <summary>
		/// Property-sheet notification codes occupy the block from PSN_FIRST (-200) down to
		/// PSN_LAST (-299). The individual codes count downward from -200, so PSN_APPLY is -200 - 2
		/// = -202; -204 is not used.
		/// </summary>
		public const System.Int16 PSN_FIRST           = (System.Int16)(-200);
		public const System.Int16 PSN_LAST            = (System.Int16)(-299);
		public const System.Int16 PSN_SETACTIVE       = (System.Int16)(-200);
		public const System.Int16 PSN_KILLACTIVE      = (System.Int16)(-201);
		public const System.Int16 PSN_APPLY           = (System.Int16)(-202);
		public const System.Int16 PSN_RESET	        = (System.Int16)(-203);
		public const System.Int16 PSN_HELP            = (System.Int16)(-205);
		public const System.Int16 PSN_WIZBACK         = (System.Int16)(-206);
		public const System.Int16 PSN_WIZNEXT         = (System.Int16)(-207);
		public const System.Int16 PSN_WIZFINISH       = (System.Int16)(-208);
		public const System.Int16 PSN_QUERYCANCEL     = (System.Int16)(-209);
		public const System.Int16 PSN_GETOBJECT        = (System.Int16)(-210);
		/// <summary>
		/// Results a page's handler returns for PSN_KILLACTIVE or PSN_APPLY. 0 lets the operation
		/// go ahead; the two invalid codes stop it, and 2 also keeps the sheet on its current page.
		/// </summary>
		public const System.Byte PSNRET_NOERROR			= (System.Byte)(0) ;
		public const System.Byte PSNRET_INVALID			= (System.Byte)(0x1) ;
		public const System.Byte PSNRET_INVALID_NOCHANGEPAGE	= (System.Byte)(0x2) ;
		/// <summary>
		/// Messages sent to the property-sheet window itself, not to a page. They run from WM_USER
		/// (0x400) plus 101, so PSM_SETCURSEL is 0x400 + 0x65 = 0x465. PSM_SETTITLEW (0x478) and
		/// PSM_SETFINISHTEXTW (0x479) are the Unicode forms of 0x46F and 0x473 and lie outside that
		/// run.
		/// </summary>
		public const System.UInt16 PSM_SETCURSEL	= (System.UInt16)(0x465);
		public const System.UInt16 PSM_REMOVEPAGE	= (System.UInt16)(0x466);
		public const System.UInt16 PSM_ADDPAGE	= (System.UInt16)(0x467);
		public const System.UInt16 PSM_CHANGED	= (System.UInt16)(0x468);
		public const System.UInt16 PSM_RESTARTWINDOWS = (System.UInt16)(0x469);
		public const System.UInt16 PSM_REBOOTSYSTEM	= (System.UInt16)(0x46A);
		public const System.UInt16 PSM_CANCELTOCLOSE	= (System.UInt16)(0x46B);
		public const System.UInt16 PSM_QUERYSIBLINGS	= (System.UInt16)(0x46C);
		public const System.UInt16 PSM_UNCHANGED	= (System.UInt16)(0x46D);
		public const System.UInt16 PSM_APPLY		= (System.UInt16)(0x46E);
		public const System.UInt16 PSM_SETTITLE	= (System.UInt16)(0x46F);
		public const System.UInt16 PSM_SETTITLEW	= (System.UInt16)(0x478);
		/// <summary>
		/// Sent with an lParam built from the PSWIZB_ bits below; for example PSWIZB_BACK |
		/// PSWIZB_NEXT = 3 enables both the Back and Next buttons.
		/// </summary>
		public const System.UInt16 PSM_SETWIZBUTTONS	= (System.UInt16)(0x470);
		public const System.UInt16 PSM_PRESSBUTTON	= (System.UInt16)(0x471);
		public const System.UInt16 PSM_SETCURSELID	= (System.UInt16)(0x472);
		public const System.UInt16 PSM_SETFINISHTEXT	= (System.UInt16)(0x473);
		public const System.UInt16 PSM_SETFINISHTEXTW	= (System.UInt16)(0x479);
		public const System.UInt16 PSM_GETTABCONTROL	= (System.UInt16)(0x474);
		public const System.UInt16 PSM_ISDIALOGMESSAGE	= (System.UInt16)(0x475);
		/// <summary>
		/// Independent bits for PSM_SETWIZBUTTONS, unlike the PSBTN_ values that follow, which are
		/// ordinal button indexes for PSM_PRESSBUTTON.
		/// </summary>
		public const System.Byte PSWIZB_BACK = (System.Byte)(0x1);
		public const System.Byte PSWIZB_NEXT = (System.Byte)(0x2);
		public const System.Byte PSWIZB_FINISH = (System.Byte)(0x4);
		public const System.Byte PSWIZB_DISABLEDFINISH = (System.Byte)(0x8);
		/// <summary>
		/// Ordinal indexes from 0 to 6 for PSM_PRESSBUTTON. PSBTN_MAX equals PSBTN_HELP, the
		/// highest valid index, so a range check reads index &lt;= PSBTN_MAX.
		/// </summary>
		public const System.Byte PSBTN_BACK = (System.Byte)(0);
		public const System.Byte PSBTN_NEXT = (System.Byte)(0x1);
		public const System.Byte PSBTN_FINISH = (System.Byte)(0x2);
		public const System.Byte PSBTN_OK = (System.Byte)(0x3);
		public const System.Byte PSBTN_APPLYNOW = (System.Byte)(0x4);
		public const System.Byte PSBTN_CANCEL = (System.Byte)(0x5);
		public const System.Byte PSBTN_HELP = (System.Byte)(0x6);
		public const System.Byte PSBTN_MAX = (System.Byte)(0x6);
		/// <summary>
		/// Values PropertySheet returns when a page asked, through PSM_RESTARTWINDOWS or
		/// PSM_REBOOTSYSTEM, for Windows or the system to restart; the caller then carries out the
		/// restart.
		/// </summary>
		public const System.Byte ID_PSRESTARTWINDOWS	= (System.Byte)(0x2);
		public const System.Byte ID_PSREBOOTSYSTEM	= (System.Byte)(0x3);
		/// <summary>
		/// Wizard page sizes in dialog units: 276 wide by 140 high, with an 80-unit bitmap column.
		/// WIZ_BODYX (92) leaves the bitmap width plus a 12-unit gap, and the body start plus
		/// WIZ_BODYCX is 92 + 184 = 276, the full width. WIZ_CXDLG is UInt16 because 276 exceeds a
		/// byte.
		/// </summary>
		public const System.UInt16 WIZ_CXDLG		= (System.UInt16)(276);
		public const System.Byte WIZ_CYDLG		= (System.Byte)(140);
		public const System.Byte WIZ_CXBMP		= (System.Byte)(80);
		public const System.Byte WIZ_BODYX		= (System.Byte)(92);
		public const System.Byte WIZ_BODYCX		= (System.Byte)(184);
		/// <summary>
		/// Small, medium and large property-page sizes in dialog units, read as width/height pairs;
		/// for example the medium page is 227 by 215.
		/// </summary>
		public const System.Byte PROP_SM_CXDLG	= (System.Byte)(212);
		public const System.Byte PROP_SM_CYDLG	= (System.Byte)(188);
		public const System.Byte PROP_MED_CXDLG	= (System.Byte)(227);
		public const System.Byte PROP_MED_CYDLG	= (System.Byte)(215);
		public const System.Byte PROP_LG_CXDLG	= (System.Byte)(252);
		public const System.Byte PROP_LG_CYDLG	= (System.Byte)(218);
		/// <summary>
		/// Bits for the class-selection field of tagINITCOMMONCONTROLSEX, which is passed to
		/// InitCommonControlsExNative; each bit registers one group of window classes.
		/// ICC_WIN95_CLASSES (0xFF) is the OR of the eight byte-sized bits 0x01 to 0x80. Classes
		/// from 0x100 up must be requested on top of it, so ICC_WIN95_CLASSES | ICC_DATE_CLASSES
		/// gives 0x1FF.
		/// </summary>
		public const System.Byte ICC_LISTVIEW_CLASSES   = (System.Byte)(0x1);
		public const System.Byte ICC_TREEVIEW_CLASSES   = (System.Byte)(0x2);
		public const System.Byte ICC_BAR_CLASSES        = (System.Byte)(0x4);
		public const System.Byte ICC_TAB_CLASSES        = (System.Byte)(0x8);
		public const System.Byte ICC_UPDOWN_CLASS       = (System.Byte)(0x10);
		public const System.Byte ICC_PROGRESS_CLASS     = (System.Byte)(0x20);
		public const System.Byte ICC_HOTKEY_CLASS       = (System.Byte)(0x40);
		public const System.Byte ICC_ANIMATE_CLASS      = (System.Byte)(0x80);
		public const System.Byte ICC_WIN95_CLASSES      = (System.Byte)(0xff);
		public const System.UInt16 ICC_DATE_CLASSES     = (System.UInt16)(0x100);
		public const System.UInt16 ICC_USEREX_CLASSES   = (System.UInt16)(0x200);
		public const System.UInt16 ICC_COOL_CLASSES     = (System.UInt16)(0x400);
		public const System.UInt16 ICC_INTERNET_CLASSES  = (System.UInt16)(0x800);
		public const System.UInt16 ICC_PAGESCROLLER_CLASS = (System.UInt16)(0x1000);
		public const System.UInt16 ICC_NATIVEFNTCTL_CLASS = (System.UInt16)(0x2000);
		/// <summary>
		/// Image type passed as pType to ImageList_LoadImage when the resource to load is a bitmap.
		/// </summary>
		public const System.Byte IMAGE_BITMAP	= (System.Byte)(0);
		/// <summary>
		/// Owner-draw type codes that header, tab and list-view controls report in owner-draw
		/// structures. They start at 100 and are compared by value.
		/// </summary>
		public const System.Byte ODT_HEADER = (System.Byte)(100);
		public const System.Byte ODT_TAB = (System.Byte)(101);
		public const System.Byte ODT_LISTVIEW = (System.Byte)(102);
		/// <summary>
		/// Base message numbers for each control family; a family's messages are its base plus an
		/// offset, so LVM_GETITEMCOUNT is 0x1000 + 4. LVM_FIRST, MCM_FIRST and DTM_FIRST all equal
		/// 0x1000, so one number means different things to a list view, a month calendar or a date
		/// picker. The class of the receiving window decides which meaning applies.
		/// </summary>
		public const System.UInt16 LVM_FIRST               = (System.UInt16)(0x1000);      // ListView messages
		public const System.UInt16 TV_FIRST                = (System.UInt16)(0x1100);      // TreeView messages
		public const System.UInt16 HDM_FIRST               = (System.UInt16)(0x1200);      // Header messages
		public const System.UInt16 TCM_FIRST               = (System.UInt16)(0x1300);      // Tab control messages
		public const System.UInt16 PGM_FIRST               = (System.UInt16)(0x1400);      // Pager control messages
		/// <summary>
		/// Messages from 0x2000 up are shared by every common control. The per-control
		/// SETUNICODEFORMAT and GETUNICODEFORMAT names further down all resolve to 0x2005 and
		/// 0x2006.
		/// </summary>
		public const System.UInt16 CCM_FIRST               = (System.UInt16)(0x2000);      // Common control shared messages
		public const System.UInt16 CCM_SETBKCOLOR          = (CCM_FIRST + 1);      // undoc:lParam is bkColor
		public const System.UInt16 CCM_SETCOLORSCHEME      = (CCM_FIRST + 2);      // lParam is color scheme
		public const System.UInt16 CCM_GETCOLORSCHEME      = (CCM_FIRST + 3);      // fills in COLORSCHEME pointed to by lParam
		/// <summary>
		/// CCM_FIRST + 4 is an int constant expression. C# narrows it to UInt16 without a cast
		/// because the value, 0x2004, is known at compile time to fit; a sum that did not fit would
		/// be a compile error.
		/// </summary>
		public const System.UInt16 CCM_GETDROPTARGET       = (CCM_FIRST + 4);
		public const System.UInt16 CCM_SETUNICODEFORMAT    = (CCM_FIRST + 5);
		public const System.UInt16 CCM_GETUNICODEFORMAT    = (CCM_FIRST + 6);
		/// <summary>
		/// Size, in characters, to plan for when allocating an info-tip text buffer for list or
		/// tree controls.
		/// </summary>
		public const System.UInt16 INFOTIPSIZE             = (System.UInt16)(1024);
		/// <summary>
		/// Each control family owns a block of negative notification codes, listed as FIRST/LAST
		/// pairs going down: generic NM_ codes 0 to -99, list view -100 to -199, header -300 to
		/// -399, and so on. A code arrives in the unsigned code field of the notification header.
		/// NM_CLICK (-2) therefore reads as 0xFFFFFFFE when taken as 32-bit unsigned, so compare
		/// after casting to a signed int.
		/// </summary>
		public const System.Byte NM_FIRST = (System.Byte)(0);
		/// <summary>
		/// The type follows the value: -99 and -100 fit SByte, whose minimum is -128, but -199 and
		/// lower need Int16.
		/// </summary>
		public const System.SByte NM_LAST = (System.SByte)(-99);
		public const System.SByte LVN_FIRST = (System.SByte)(-100);
		public const System.Int16 LVN_LAST = (System.Int16)(-199);
		public const System.Int16 HDN_FIRST = (System.Int16)(-300);
		public const System.Int16 HDN_LAST = (System.Int16)(-399);
		public const System.Int16 TVN_FIRST = (System.Int16)(-400);
		public const System.Int16 TVN_LAST = (System.Int16)(-499);
		public const System.Int16 TTN_FIRST = (System.Int16)(-520);
		public const System.Int16 TTN_LAST = (System.Int16)(-549);
		public const System.Int16 TCN_FIRST = (System.Int16)(-550);
		public const System.Int16 TCN_LAST = (System.Int16)(-580);
		public const System.Int16 CDN_FIRST = (System.Int16)(-601);
		public const System.Int16 CDN_LAST = (System.Int16)(-699);
		public const System.Int16 TBN_FIRST = (System.Int16)(-700);
		public const System.Int16 TBN_LAST = (System.Int16)(-720);
		public const System.Int16 UDN_FIRST = (System.Int16)(-721);
		public const System.Int16 UDN_LAST = (System.Int16)(-740);
		public const System.Int16 MCN_FIRST = (System.Int16)(-750);
		public const System.Int16 MCN_LAST = (System.Int16)(-759);
		public const System.Int16 DTN_FIRST = (System.Int16)(-760);
		public const System.Int16 DTN_LAST = (System.Int16)(-799);
		public const System.Int16 CBEN_FIRST = (System.Int16)(-800);
		public const System.Int16 CBEN_LAST = (System.Int16)(-830);
		public const System.Int16 RBN_FIRST = (System.Int16)(-831);
		public const System.Int16 RBN_LAST = (System.Int16)(-859);
		public const System.Int16 IPN_FIRST = (System.Int16)(-860);
		public const System.Int16 IPN_LAST = (System.Int16)(-879);
		public const System.Int16 SBN_FIRST = (System.Int16)(-880);
		public const System.Int16 SBN_LAST = (System.Int16)(-899);
		public const System.Int16 PGN_FIRST = (System.Int16)(-900);
		public const System.Int16 PGN_LAST = (System.Int16)(-950);
		/// <summary>
		/// Message-filter codes the common controls report to a message-filter hook while they run
		/// their own modal loops, such as dragging or resizing a header column. A hook compares its
		/// code against 0x4200 to 0x4203.
		/// </summary>
		public const System.UInt16 MSGF_COMMCTRL_BEGINDRAG    = (System.UInt16)(0x4200);
		public const System.UInt16 MSGF_COMMCTRL_SIZEHEADER   = (System.UInt16)(0x4201);
		public const System.UInt16 MSGF_COMMCTRL_DRAGSELECT   = (System.UInt16)(0x4202);
		public const System.UInt16 MSGF_COMMCTRL_TOOLBARCUST  = (System.UInt16)(0x4203);
		/// <summary>
		/// Generic notifications that any common control may send in WM_NOTIFY, counting down from
		/// -1. Codes -9 to -11 do not appear here. NM_CUSTOMDRAW (-12) starts the custom-draw
		/// exchange that is answered with the CDRF_ values below.
		/// </summary>
		public const System.SByte NM_OUTOFMEMORY      = (System.SByte)(-1);
		public const System.SByte NM_CLICK            = (System.SByte)(-2);    // uses NMCLICK struct
		public const System.SByte NM_DBLCLK           = (System.SByte)(-3);
		public const System.SByte NM_RETURN           = (System.SByte)(-4);
		public const System.SByte NM_RCLICK           = (System.SByte)(-5);    // uses NMCLICK struct
		public const System.SByte NM_RDBLCLK          = (System.SByte)(-6);
		public const System.SByte NM_SETFOCUS         = (System.SByte)(-7);
		public const System.SByte NM_KILLFOCUS        = (System.SByte)(-8);
		public const System.SByte NM_CUSTOMDRAW       = (System.SByte)(-12);
		public const System.SByte NM_HOVER            = (System.SByte)(-13);
		public const System.SByte NM_NCHITTEST        = (System.SByte)(-14);   // uses NMMOUSE struct
		public const System.SByte NM_KEYDOWN          = (System.SByte)(-15);   // uses NMKEY struct
		public const System.SByte NM_RELEASEDCAPTURE  = (System.SByte)(-16);
		public const System.SByte NM_SETCURSOR        = (System.SByte)(-17);   // uses NMMOUSE struct
		public const System.SByte NM_CHAR             = (System.SByte)(-18);   // uses NMCHAR struct
		/// <summary>
		/// Return values for NM_CUSTOMDRAW, ORed as needed; 0 lets the control paint normally.
		/// CDRF_NOTIFYITEMDRAW and CDRF_NOTIFYSUBITEMDRAW both equal 0x20, so the control cannot
		/// tell which of the two names the handler used.
		/// </summary>
		public const System.Byte CDRF_DODEFAULT        = (System.Byte)(0x0);
		public const System.Byte CDRF_NEWFONT          = (System.Byte)(0x2);
		public const System.Byte CDRF_SKIPDEFAULT      = (System.Byte)(0x4);
		public const System.Byte CDRF_NOTIFYPOSTPAINT  = (System.Byte)(0x10);
		public const System.Byte CDRF_NOTIFYITEMDRAW   = (System.Byte)(0x20);
		public const System.Byte CDRF_NOTIFYSUBITEMDRAW = (System.Byte)(0x20);
		public const System.Byte CDRF_NOTIFYPOSTERASE  = (System.Byte)(0x40);
		/// <summary>
		/// Draw stages reported in the custom-draw structure. The low values 1 to 4 are ordinal
		/// stages, not bits, and CDDS_ITEM (0x10000) and CDDS_SUBITEM (0x20000) are flags ORed on
		/// top. Compare whole stage values instead of testing single bits: PREERASE (3) has the
		/// bits of both PREPAINT (1) and POSTPAINT (2) set.
		/// </summary>
		public const System.Byte CDDS_PREPAINT			= (System.Byte)(0x00000001);
		public const System.Byte CDDS_POSTPAINT			= (System.Byte)(0x00000002);
		public const System.Byte CDDS_PREERASE			= (System.Byte)(0x00000003);
		public const System.Byte CDDS_POSTERASE			= (System.Byte)(0x00000004);
		public const System.UInt32 CDDS_ITEM			= (System.UInt32)(0x00010000);
		/// <summary>
		/// A UInt32 ORed with a Byte promotes to uint, so CDDS_ITEMPREPAINT is 0x10000 | 1 =
		/// 0x10001 with no cast needed.
		/// </summary>
		public const System.UInt32 CDDS_ITEMPREPAINT	= (CDDS_ITEM | CDDS_PREPAINT) ;
		public const System.UInt32 CDDS_ITEMPOSTPAINT	= (CDDS_ITEM | CDDS_POSTPAINT);
		public const System.UInt32 CDDS_ITEMPREERASE	= (CDDS_ITEM | CDDS_PREERASE) ;
		public const System.UInt32 CDDS_ITEMPOSTERASE	= (CDDS_ITEM | CDDS_POSTERASE);
		/// <summary>
		/// Combined with item stages for per-subitem painting, for example CDDS_ITEMPREPAINT |
		/// CDDS_SUBITEM = 0x10001 | 0x20000 = 0x30001.
		/// </summary>
		public const System.UInt32 CDDS_SUBITEM		= (System.UInt32)(0x00020000);

		/// <summary>
		/// State bits of the item being custom-drawn. Unlike the stages, these are independent and
		/// can be tested one at a time. CDIS_INDETERMINATE (0x100) no longer fits a byte and is
		/// UInt16.
		/// </summary>
		public const System.Byte CDIS_SELECTED   = (System.Byte)(0x0001) ;
		public const System.Byte CDIS_GRAYED     = (System.Byte)(0x0002) ;
		public const System.Byte CDIS_DISABLED   = (System.Byte)(0x0004) ;
		public const System.Byte CDIS_CHECKED    = (System.Byte)(0x0008) ;
		public const System.Byte CDIS_FOCUS      = (System.Byte)(0x0010) ;
		public const System.Byte CDIS_DEFAULT    = (System.Byte)(0x0020) ;
		public const System.Byte CDIS_HOT        = (System.Byte)(0x0040) ;
		public const System.Byte CDIS_MARKED     = (System.Byte)(0x0080) ;
		public const System.UInt16 CDIS_INDETERMINATE = (System.UInt16)(0x0100) ;
		/// <summary>
		/// Special colour values accepted wherever image-list and control calls take a COLORREF:
		/// CLR_NONE means no colour, CLR_DEFAULT means the default colour. Both set the high byte,
		/// which an ordinary RGB colour leaves zero, so neither can collide with a real colour.
		/// </summary>
		public const System.UInt32 CLR_NONE = (System.UInt32)(0xFFFFFFFF);
		public const System.UInt32 CLR_DEFAULT = (System.UInt32)(0xFF000000);
		/// <summary>
		/// Flags for ImageList_Create: ILC_MASK adds a mask bitmap, and one colour-depth value is
		/// ORed in. The depth values 4, 8, 0x10, 0x18 and 0x20 are the bit depths 4, 8, 16, 24 and
		/// 32, not independent bits, so only one belongs in a call. ILC_COLOR (0) picks the default
		/// depth; for example ILC_COLOR32 | ILC_MASK = 0x21.
		/// </summary>
		public const System.Byte ILC_MASK          = (System.Byte)(0x00000001);
		public const System.Byte ILC_COLOR         = (System.Byte)(0x00000000); // Default
		public const System.Byte ILC_COLORDDB      = (System.Byte)(0x000000FE);
		public const System.Byte ILC_COLOR4        = (System.Byte)(0x00000004);
		public const System.Byte ILC_COLOR8        = (System.Byte)(0x00000008);
		public const System.Byte ILC_COLOR16       = (System.Byte)(0x00000010);
		public const System.Byte ILC_COLOR24       = (System.Byte)(0x00000018);
		public const System.Byte ILC_COLOR32       = (System.Byte)(0x00000020);
		public const System.UInt16 ILC_PALETTE      = (System.UInt16)(0x00000800); // (not implemented)
		/// <summary>
		/// Drawing style bits for ImageList_Draw and ImageList_DrawEx. ILD_SELECTED and ILD_BLEND
		/// are other names for ILD_BLEND50, and ILD_FOCUS for ILD_BLEND25, so each blends the image
		/// with the foreground colour at half or a quarter strength.
		/// </summary>
		public const System.Byte ILD_NORMAL        = (System.Byte)(0x00000000);
		public const System.Byte ILD_TRANSPARENT   = (System.Byte)(0x00000001);
		public const System.Byte ILD_MASK          = (System.Byte)(0x00000010);
		public const System.Byte ILD_IMAGE         = (System.Byte)(0x00000020);
		public const System.Byte ILD_ROP           = (System.Byte)(0x00000040);
		public const System.Byte ILD_BLEND25       = (System.Byte)(0x00000002);
		public const System.Byte ILD_BLEND50       = (System.Byte)(0x00000004);
		public const System.Byte ILD_SELECTED      = ILD_BLEND50;
		public const System.Byte ILD_FOCUS         = ILD_BLEND25;
		public const System.Byte ILD_BLEND         = ILD_BLEND50 ;
		/// <summary>
		/// Bits 8 to 11 of a draw style carry a one-based overlay number registered with
		/// ImageList_SetOverlayImage. Overlay 1 is 1 &lt;&lt; 8 = 0x100, so drawing normally with
		/// overlay 2 passes 0x200.
		/// </summary>
		public const System.UInt16 ILD_OVERLAYMASK  = (System.UInt16)(0x00000F00);
		/// <summary>
		/// Shares the value 0xFF000000 with CLR_DEFAULT, so once passed to a call the two names
		/// cannot be told apart.
		/// </summary>
		public const System.UInt32 CLR_HILIGHT	     = (System.UInt32)(CLR_DEFAULT);
		/// <summary>
		/// uFlags values for ImageList_Copy: 0 moves the source image onto the destination index,
		/// and 1 swaps the two images.
		/// </summary>
		public const System.Byte ILCF_MOVE         = (System.Byte)(0x00000000);
		public const System.Byte ILCF_SWAP         = (System.Byte)(0x00000001);
		/// <summary>
		/// Class names such as this are passed to CreateWindowEx. The class must first be
		/// registered through InitCommonControls or InitCommonControlsExNative, or window creation
		/// fails.
		/// </summary>
		public const System.String WC_HEADER                 =  "SysHeader32";
		/// <summary>
		/// Header window styles are ORed into the style given at creation; HDS_HORZ is 0, the
		/// default, so it adds nothing.
		/// </summary>
		public const System.Byte HDS_HORZ               = (System.Byte)(0x0000);
		public const System.Byte HDS_BUTTONS            = (System.Byte)(0x0002);
		public const System.Byte HDS_HOTTRACK           = (System.Byte)(0x0004);
		public const System.Byte HDS_HIDDEN             = (System.Byte)(0x0008);
		public const System.Byte HDS_DRAGDROP           = (System.Byte)(0x0040);
		public const System.Byte HDS_FULLDRAG           = (System.Byte)(0x0080);
		/// <summary>
		/// Mask bits for a header item naming the fields HDM_GETITEM or HDM_SETITEM reads or
		/// writes. HDI_HEIGHT equals HDI_WIDTH (1) because one field holds the width of a
		/// horizontal header item and the height of a vertical one.
		/// </summary>
		public const System.Byte HDI_WIDTH              = (System.Byte)(0x0001);
		public const System.Byte HDI_HEIGHT             = HDI_WIDTH;
		public const System.Byte HDI_TEXT               = (System.Byte)(0x0002);
		public const System.Byte HDI_FORMAT             = (System.Byte)(0x0004);
		public const System.Byte HDI_LPARAM             = (System.Byte)(0x0008);
		public const System.Byte HDI_BITMAP             = (System.Byte)(0x0010);
		public const System.Byte HDI_IMAGE              = (System.Byte)(0x0020);
		public const System.Byte HDI_DI_SETITEM         = (System.Byte)(0x0040);
		public const System.Byte HDI_ORDER              = (System.Byte)(0x0080);
		/// <summary>
		/// Header item format. The low two bits form an alignment value, not flags: 0 left, 1
		/// right, 2 centre, read with HDF_JUSTIFYMASK (3). For example, format 0x4002 &amp; 3 = 2
		/// means centred string text.
		/// </summary>
		public const System.Byte HDF_LEFT               = (System.Byte)(0x0000);
		public const System.Byte HDF_RIGHT              = (System.Byte)(1);
		public const System.Byte HDF_CENTER             = (System.Byte)(2);
		public const System.Byte HDF_JUSTIFYMASK        = (System.Byte)(0x0003);
		public const System.Byte HDF_RTLREADING         = (System.Byte)(4);
		public const System.UInt16 HDF_OWNERDRAW       = (System.UInt16)(0x8000);
		public const System.UInt16 HDF_STRING          = (System.UInt16)(0x4000);
		public const System.UInt16 HDF_BITMAP          = (System.UInt16)(0x2000);
		public const System.UInt16 HDF_BITMAP_ON_RIGHT = (System.UInt16)(0x1000);
		public const System.UInt16 HDF_IMAGE           = (System.UInt16)(0x800);
		/// <summary>
		/// Header messages are HDM_FIRST (0x1200) plus an offset, with ANSI forms at 1, 3 and 4 and
		/// Unicode forms at 10, 11 and 12. The unsuffixed names equal the W forms, so item
		/// structures sent with them must carry UTF-16 text pointers; HDM_INSERTITEM is 0x1200 + 10
		/// = 0x120A.
		/// </summary>
		public const System.UInt16 HDM_GETITEMCOUNT    = (System.UInt16)((HDM_FIRST + 0));
		public const System.UInt16 HDM_INSERTITEMW     = (System.UInt16)((HDM_FIRST + 10));
		public const System.UInt16 HDM_INSERTITEMA     = (System.UInt16)((HDM_FIRST + 1));
		public const System.UInt16 HDM_INSERTITEM       = HDM_INSERTITEMW;
		public const System.UInt16 HDM_DELETEITEM      = (System.UInt16)((HDM_FIRST + 2));
		public const System.UInt16 HDM_GETITEMW        = (System.UInt16)((HDM_FIRST + 11));
		public const System.UInt16 HDM_GETITEMA        = (System.UInt16)((HDM_FIRST + 3));
		public const System.UInt16 HDM_GETITEM          = HDM_GETITEMW;
		public const System.UInt16 HDM_SETITEMA        = (System.UInt16)((HDM_FIRST + 4));
		public const System.UInt16 HDM_SETITEMW        = (System.UInt16)((HDM_FIRST + 12));
		public const System.UInt16 HDM_SETITEM          = HDM_SETITEMW;
		public const System.UInt16 HDM_LAYOUT          = (System.UInt16)((HDM_FIRST + 5));
		/// <summary>
		/// Hit-test flags returned by HDM_HITTEST. The low byte says where on the header the point
		/// fell. Bits 0x100 to 0x800 report a point outside the control and can combine, so a point
		/// above and to the left gives 0x900.
		/// </summary>
		public const System.Byte HHT_NOWHERE           = (System.Byte)(0x0001);
		public const System.Byte HHT_ONHEADER          = (System.Byte)(0x0002);
		public const System.Byte HHT_ONDIVIDER         = (System.Byte)(0x0004);
		public const System.Byte HHT_ONDIVOPEN         = (System.Byte)(0x0008);
		public const System.UInt16 HHT_ABOVE           = (System.UInt16)(0x0100);
		public const System.UInt16 HHT_BELOW           = (System.UInt16)(0x0200);
		public const System.UInt16 HHT_TORIGHT         = (System.UInt16)(0x0400);
		public const System.UInt16 HHT_TOLEFT          = (System.UInt16)(0x0800);
		public const System.UInt16 HDM_HITTEST         = (System.UInt16)((HDM_FIRST + 6));
		public const System.UInt16 HDM_GETITEMRECT     = (System.UInt16)((HDM_FIRST + 7));
		public const System.UInt16 HDM_SETIMAGELIST    = (System.UInt16)((HDM_FIRST + 8));
		public const System.UInt16 HDM_GETIMAGELIST    = (System.UInt16)((HDM_FIRST + 9));
		/// <summary>
		/// From here the offsets 15 to 19 are added without an explicit cast; the int sum is still
		/// a compile-time constant that fits 16 bits.
		/// </summary>
		public const System.UInt16 HDM_ORDERTOINDEX    = (HDM_FIRST + 15);
		public const System.UInt16 HDM_CREATEDRAGIMAGE = (HDM_FIRST + 16); // wparam = which item (by index)
		/// <summary>
		/// The order-array messages take an item count in wParam and a pointer to an int array in
		/// lParam; the array maps display positions to item indexes.
		/// </summary>
		public const System.UInt16 HDM_GETORDERARRAY   = (HDM_FIRST + 17);
		public const System.UInt16 HDM_SETORDERARRAY   = (HDM_FIRST + 18);
		public const System.UInt16 HDM_SETHOTDIVIDER   = (HDM_FIRST + 19);
		/// <summary>
		/// Headers reuse the shared CCM_ messages, so these equal 0x2005 and 0x2006 like every
		/// other control's Unicode-format pair.
		/// </summary>
		public const System.UInt16 HDM_SETUNICODEFORMAT = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 HDM_GETUNICODEFORMAT = (System.UInt16)(CCM_GETUNICODEFORMAT);
		/// <summary>
		/// Header notifications count down from HDN_FIRST (-300). ANSI forms use offsets 0 to 9 and
		/// the drag codes 10 and 11; Unicode forms lie 20 below their ANSI twins, so
		/// HDN_ITEMCHANGINGW is -300 - 20 = -320. Offset 4 is not used.
		/// </summary>
		public const System.Int16 HDN_ITEMCHANGINGA     = (System.Int16)((HDN_FIRST - 0));
		public const System.Int16 HDN_ITEMCHANGEDA      = (System.Int16)((HDN_FIRST - 1));
		public const System.Int16 HDN_ITEMCLICKA        = (System.Int16)((HDN_FIRST - 2));
		public const System.Int16 HDN_ITEMDBLCLICKA     = (System.Int16)((HDN_FIRST - 3));
		public const System.Int16 HDN_DIVIDERDBLCLICKA  = (System.Int16)((HDN_FIRST - 5));
		public const System.Int16 HDN_BEGINTRACKA       = (System.Int16)((HDN_FIRST - 6));
		public const System.Int16 HDN_ENDTRACKA         = (System.Int16)((HDN_FIRST - 7));
		public const System.Int16 HDN_TRACKA            = (System.Int16)((HDN_FIRST - 8));
		public const System.Int16 HDN_GETDISPINFOA      = (System.Int16)((HDN_FIRST - 9));
		public const System.Int16 HDN_BEGINDRAG         = (System.Int16)((HDN_FIRST - 10));
		public const System.Int16 HDN_ENDDRAG           = (System.Int16)((HDN_FIRST - 11));
		public const System.Int16 HDN_ITEMCHANGINGW     = (System.Int16)((HDN_FIRST - 20));
		public const System.Int16 HDN_ITEMCHANGEDW      = (System.Int16)((HDN_FIRST - 21));
		public const System.Int16 HDN_ITEMCLICKW        = (System.Int16)((HDN_FIRST - 22));
		public const System.Int16 HDN_ITEMDBLCLICKW     = (System.Int16)((HDN_FIRST - 23));
		public const System.Int16 HDN_DIVIDERDBLCLICKW  = (System.Int16)((HDN_FIRST - 25));
		public const System.Int16 HDN_BEGINTRACKW       = (System.Int16)((HDN_FIRST - 26));
		public const System.Int16 HDN_ENDTRACKW         = (System.Int16)((HDN_FIRST - 27));
		public const System.Int16 HDN_TRACKW            = (System.Int16)((HDN_FIRST - 28));
		public const System.Int16 HDN_GETDISPINFOW      = (System.Int16)((HDN_FIRST - 29));
		/// <summary>
		/// The unsuffixed names equal the Unicode codes, so a handler that compares only against
		/// them will not match the ANSI codes a control sends when set to ANSI format.
		/// </summary>
		public const System.Int16 HDN_ITEMCHANGING       = HDN_ITEMCHANGINGW;
		public const System.Int16 HDN_ITEMCHANGED        = HDN_ITEMCHANGEDW;
		public const System.Int16 HDN_ITEMCLICK          = HDN_ITEMCLICKW;
		public const System.Int16 HDN_ITEMDBLCLICK       = HDN_ITEMDBLCLICKW;
		public const System.Int16 HDN_DIVIDERDBLCLICK    = HDN_DIVIDERDBLCLICKW;
		public const System.Int16 HDN_BEGINTRACK         = HDN_BEGINTRACKW;
		public const System.Int16 HDN_ENDTRACK            = HDN_ENDTRACKW;
		public const System.Int16 HDN_TRACK               = HDN_TRACKW;
		public const System.Int16 HDN_GETDISPINFO         = HDN_GETDISPINFOW;
		// This is the original toolbar module.
		public const System.String TOOLBARCLASSNAME = "ToolbarWindow32";
		/// <summary>
		/// Flag for CreateMappedBitmap's Flags parameter asking for a bitmap paired with a mask.
		/// </summary>
		public const System.Byte CMB_MASKED = (System.Byte)(2);
		/// <summary>
		/// State bits of a toolbar button, read with TB_GETSTATE and written with TB_SETSTATE. They
		/// combine freely, so an enabled, checked button is 0x04 | 0x01 = 0x05. A button without
		/// TBSTATE_ENABLED is shown disabled.
		/// </summary>
		public const System.Byte TBSTATE_CHECKED = (System.Byte)(0x01);
		public const System.Byte TBSTATE_PRESSED = (System.Byte)(0x02);
		public const System.Byte TBSTATE_ENABLED = (System.Byte)(0x04);
		public const System.Byte TBSTATE_HIDDEN = (System.Byte)(0x08);
		public const System.Byte TBSTATE_INDETERMINATE = (System.Byte)(0x10);
		public const System.Byte TBSTATE_WRAP = (System.Byte)(0x20);
		public const System.Byte TBSTATE_ELLIPSES = (System.Byte)(0x40);
		public const System.Byte TBSTATE_MARKED = (System.Byte)(0x80);
		/// <summary>
		/// The low values are per-button styles, and TBSTYLE_BUTTON is 0, so a plain button sets no
		/// bit. TBSTYLE_CHECKGROUP combines group and check into 6; the int result of Byte | Byte
		/// is accepted as a Byte because the constant fits.
		/// </summary>
		public const System.Byte TBSTYLE_BUTTON = (System.Byte)(0x0000);
		public const System.Byte TBSTYLE_SEP = (System.Byte)(0x0001);
		public const System.Byte TBSTYLE_CHECK = (System.Byte)(0x0002);
		public const System.Byte TBSTYLE_GROUP = (System.Byte)(0x0004);
		public const System.Byte TBSTYLE_CHECKGROUP = (TBSTYLE_GROUP | TBSTYLE_CHECK);
		public const System.Byte TBSTYLE_DROPDOWN = (System.Byte)(0x0008);
		public const System.Byte TBSTYLE_AUTOSIZE = (System.Byte)(0x0010);
		public const System.Byte TBSTYLE_NOPREFIX = (System.Byte)(0x0020);
		/// <summary>
		/// From 0x100 up the TBSTYLE_ values are window styles of the toolbar itself, not of a
		/// button, so they go into the CreateWindowEx style instead of a button's style field.
		/// </summary>
		public const System.UInt16 TBSTYLE_TOOLTIPS = (System.UInt16)(0x0100);
		public const System.UInt16 TBSTYLE_WRAPABLE = (System.UInt16)(0x0200);
		public const System.UInt16 TBSTYLE_ALTDRAG = (System.UInt16)(0x0400);
		public const System.UInt16 TBSTYLE_FLAT = (System.UInt16)(0x0800);
		public const System.UInt16 TBSTYLE_LIST = (System.UInt16)(0x1000);
		public const System.UInt16 TBSTYLE_CUSTOMERASE = (System.UInt16)(0x2000);
		public const System.UInt16 TBSTYLE_REGISTERDROP = (System.UInt16)(0x4000);
		public const System.UInt16 TBSTYLE_TRANSPARENT = (System.UInt16)(0x8000);
		/// <summary>
		/// Extended toolbar styles are set with TB_SETEXTENDEDSTYLE, not in the window style. Their
		/// value space is separate, so TBSTYLE_EX_DRAWDDARROWS (1) does not clash with TBSTYLE_SEP
		/// (1).
		/// </summary>
		public const System.Byte TBSTYLE_EX_DRAWDDARROWS = (System.Byte)(0x00000001);
		/// <summary>
		/// The BTNS_ names repeat the per-button TBSTYLE_ values through explicit casts, so either
		/// spelling gives the same byte; the two later BTNS_ values, 0x40 and 0x80, have no
		/// TBSTYLE_ twin here.
		/// </summary>
		public const System.Byte BTNS_BUTTON = (System.Byte)(Unit.TBSTYLE_BUTTON);
		public const System.Byte BTNS_SEP = (System.Byte)(Unit.TBSTYLE_SEP);
		public const System.Byte BTNS_CHECK = (System.Byte)(Unit.TBSTYLE_CHECK);
		public const System.Byte BTNS_GROUP = (System.Byte)(Unit.TBSTYLE_GROUP);
		public const System.Byte BTNS_CHECKGROUP = (System.Byte)(Unit.TBSTYLE_CHECKGROUP);
		public const System.Byte BTNS_DROPDOWN = (System.Byte)(Unit.TBSTYLE_DROPDOWN);
		public const System.Byte BTNS_AUTOSIZE = (System.Byte)(Unit.TBSTYLE_AUTOSIZE);
		public const System.Byte BTNS_NOPREFIX = (System.Byte)(Unit.TBSTYLE_NOPREFIX);
		public const System.Byte BTNS_SHOWTEXT = (System.Byte)(0x00000040);
		public const System.Byte BTNS_WHOLEDROPDOWN = (System.Byte)(0x00000080);
		public const System.Byte TBSTYLE_EX_MIXEDBUTTONS = (System.Byte)(0x00000008);
		public const System.Byte TBSTYLE_EX_HIDECLIPPEDBUTTONS = (System.Byte)(0x00000010);// don't show partially obscured buttons
		public const System.Byte TBSTYLE_EX_DOUBLEBUFFER = (System.Byte)(0x00000080) ;
		/// <summary>
		/// Toolbar-specific custom-draw reply bits. They start at 0x10000, above the generic CDRF_
		/// bits, so both kinds can be ORed into one return value.
		/// </summary>
		public const System.UInt32 TBCDRF_NOEDGES                  = (System.UInt32)(0x00010000);  // Don't draw button edges
		public const System.UInt32 TBCDRF_HILITEHOTTRACK           = (System.UInt32)(0x00020000);  // Use color of the button bk when hottracked
		public const System.UInt32 TBCDRF_NOOFFSET                 = (System.UInt32)(0x00040000);  // Don't offset button if pressed
		public const System.UInt32 TBCDRF_NOMARK                   = (System.UInt32)(0x00080000);  // Don't draw default highlight of image/text for TBSTATE_MARKED
		public const System.UInt32 TBCDRF_NOETCHEDEFFECT           = (System.UInt32)(0x00100000);  // Don't draw etched effect for disabled items
		/// <summary>
		/// Toolbar messages are WM_USER (0x400) plus an offset. Only this first line casts; the
		/// rest rely on the int constant fitting UInt16. Other controls reuse the same numbers:
		/// 0x401 is also TTM_ACTIVATE, SB_SETTEXTA, PBM_SETRANGE and HKM_SETHOTKEY. These values
		/// must therefore go only to a toolbar window.
		/// </summary>
		public const System.UInt16 TB_ENABLEBUTTON    = (System.UInt16)((0x0400 + 1));
		public const System.UInt16 TB_CHECKBUTTON     = (0x0400 + 2);
		public const System.UInt16 TB_PRESSBUTTON     = (0x0400 + 3);
		public const System.UInt16 TB_HIDEBUTTON      = (0x0400 + 4);
		public const System.UInt16 TB_INDETERMINATE   = (0x0400 + 5);
		public const System.UInt16 TB_MARKBUTTON      = (0x0400 + 6);
		/// <summary>
		/// The TB_IS messages take a command identifier in wParam and return nonzero when that
		/// state holds; offsets 7 and 8 do not appear in this list.
		/// </summary>
		public const System.UInt16 TB_ISBUTTONENABLED = (0x0400 + 9);
		public const System.UInt16 TB_ISBUTTONCHECKED = (0x0400 + 10);
		public const System.UInt16 TB_ISBUTTONPRESSED = (0x0400 + 11);
		public const System.UInt16 TB_ISBUTTONHIDDEN  = (0x0400 + 12);
		public const System.UInt16 TB_ISBUTTONINDETERMINATE = (0x0400 + 13);
		public const System.UInt16 TB_ISBUTTONHIGHLIGHTED   = (0x0400 + 14);
		public const System.UInt16 TB_SETSTATE       = (0x0400 + 17);
		public const System.UInt16 TB_GETSTATE       = (0x0400 + 18);
		public const System.UInt16 TB_ADDBITMAP      = (0x0400 + 19);
		/// <summary>
		/// Passed as the instance for TB_ADDBITMAP or TB_LOADIMAGES to take images from the
		/// library's own built-in bitmap sets. It is typed int because -1 needs a signed type.
		/// </summary>
		public const int           HINST_COMMCTRL = -1;
		/// <summary>
		/// Built-in bitmap sets chosen with HINST_COMMCTRL: standard, view and history, each in a
		/// small version with an even ID and a large version with an odd ID.
		/// </summary>
		public const System.Byte IDB_STD_SMALL_COLOR    = (System.Byte)(0);
		public const System.Byte IDB_STD_LARGE_COLOR    = (System.Byte)(1);
		public const System.Byte IDB_VIEW_SMALL_COLOR   = (System.Byte)(4);
		public const System.Byte IDB_VIEW_LARGE_COLOR   = (System.Byte)(5);
		public const System.Byte IDB_HIST_SMALL_COLOR   = (System.Byte)(8);
		public const System.Byte IDB_HIST_LARGE_COLOR   = (System.Byte)(9);
		/// <summary>
		/// Image offsets within the standard bitmap set. Add one of these to the index TB_ADDBITMAP
		/// returned for the set to get a button's image index; with the set added at index 10,
		/// STD_PASTE becomes image 12.
		/// </summary>
		public const System.Byte STD_CUT                = (System.Byte)(0);
		public const System.Byte STD_COPY               = (System.Byte)(1);
		public const System.Byte STD_PASTE              = (System.Byte)(2);
		public const System.Byte STD_UNDO               = (System.Byte)(3);
		public const System.Byte STD_REDOW              = (System.Byte)(4);
		public const System.Byte STD_DELETE             = (System.Byte)(5);
		public const System.Byte STD_FILENEW            = (System.Byte)(6);
		public const System.Byte STD_FILEOPEN           = (System.Byte)(7);
		public const System.Byte STD_FILESAVE           = (System.Byte)(8);
		public const System.Byte STD_PRINTPRE           = (System.Byte)(9);
		public const System.Byte STD_PROPERTIES         = (System.Byte)(10);
		public const System.Byte STD_HELP               = (System.Byte)(11);
		public const System.Byte STD_FIND               = (System.Byte)(12);
		public const System.Byte STD_REPLACE            = (System.Byte)(13);
		public const System.Byte STD_PRINT              = (System.Byte)(14);
		/// <summary>
		/// Image offsets 0 to 12 within the view bitmap set, used in the same way as the STD_
		/// offsets.
		/// </summary>
		public const System.Byte VIEW_LARGEICONS        = (System.Byte)(0);
		public const System.Byte VIEW_SMALLICONS        = (System.Byte)(1);
		public const System.Byte VIEW_LIST              = (System.Byte)(2);
		public const System.Byte VIEW_DETAILS           = (System.Byte)(3);
		public const System.Byte VIEW_SORTNAME          = (System.Byte)(4);
		public const System.Byte VIEW_SORTSIZE          = (System.Byte)(5);
		public const System.Byte VIEW_SORTDATE          = (System.Byte)(6);
		public const System.Byte VIEW_SORTTYPE          = (System.Byte)(7);
		public const System.Byte VIEW_PARENTFOLDER      = (System.Byte)(8);
		public const System.Byte VIEW_NETCONNECT        = (System.Byte)(9);
		public const System.Byte VIEW_NETDISCONNECT     = (System.Byte)(10);
		public const System.Byte VIEW_NEWFOLDER         = (System.Byte)(11);
		public const System.Byte VIEW_VIEWMENU          = (System.Byte)(12);
		/// <summary>
		/// Image offsets 0 to 4 within the history bitmap set.
		/// </summary>
		public const System.Byte HIST_BACK              = (System.Byte)(0);
		public const System.Byte HIST_FORWARD           = (System.Byte)(1);
		public const System.Byte HIST_FAVORITES         = (System.Byte)(2);
		public const System.Byte HIST_ADDTOFAVORITES    = (System.Byte)(3);
		public const System.Byte HIST_VIEWTREE          = (System.Byte)(4);
		/// <summary>
		/// ANSI forms of the text-bearing toolbar messages. Their Unicode forms use offsets 75 to
		/// 77, and the unsuffixed TB_SAVERESTORE, TB_ADDSTRING and TB_GETBUTTONTEXT below equal
		/// those; for example TB_ADDSTRINGW is 0x400 + 77 = 0x44D.
		/// </summary>
		public const System.UInt16 TB_ADDBUTTONSA    = (0x0400 + 20);
		public const System.UInt16 TB_INSERTBUTTONA  = (0x0400 + 21);
		public const System.UInt16 TB_DELETEBUTTON   = (0x0400 + 22);
		public const System.UInt16 TB_GETBUTTON      = (0x0400 + 23);
		public const System.UInt16 TB_BUTTONCOUNT    = (0x0400 + 24);
		public const System.UInt16 TB_COMMANDTOINDEX = (0x0400 + 25);
		public const System.UInt16 TB_SAVERESTOREA   = (0x0400 + 26);
		public const System.UInt16 TB_ADDSTRINGA     = (0x0400 + 28);
		public const System.UInt16 TB_GETBUTTONTEXTA  = (0x0400 + 45);
		/// <summary>
		/// Button-info requests come from the toolbar's notification block: the ANSI form is -700
		/// and the Unicode form -720.
		/// </summary>
		public const System.Int16        TBN_GETBUTTONINFOA = (TBN_FIRST - 0);
		public const System.UInt16 TB_SAVERESTOREW   = (0x0400 + 76);
		public const System.UInt16 TB_ADDSTRINGW     = (0x0400 + 77);
		public const System.UInt16 TB_GETBUTTONTEXTW  = (0x0400 + 75);
		public const System.Int16        TBN_GETBUTTONINFOW = (TBN_FIRST - 20);
		public const System.UInt16 TB_SAVERESTORE = (System.UInt16)(TB_SAVERESTOREW);
		public const System.UInt16 TB_ADDSTRING = (System.UInt16)(TB_ADDSTRINGW);
		public const System.UInt16 TB_GETBUTTONTEXT = (System.UInt16)(TB_GETBUTTONTEXTW);
		public const System.Int16 TBN_GETBUTTONINFO = TBN_GETBUTTONINFOW ;
		public const System.UInt16 TB_CUSTOMIZE             = (0x0400 + 27);
		public const System.UInt16 TB_GETITEMRECT           = (0x0400 + 29);  // lParam is a RECT *
		/// <summary>
		/// Sent with the size of the button structure before any buttons are added to a toolbar
		/// made with CreateWindowEx, so the control knows which layout the caller uses.
		/// </summary>
		public const System.UInt16 TB_BUTTONSTRUCTSIZE      = (0x0400 + 30);
		public const System.UInt16 TB_SETBUTTONSIZE         = (0x0400 + 31);
		/// <summary>
		/// TB_SETBUTTONSIZE and TB_SETBITMAPSIZE pack the width in the low word of lParam and the
		/// height in the high word; 16 by 15 is (15 &lt;&lt; 16) | 16 = 0xF0010.
		/// </summary>
		public const System.UInt16 TB_SETBITMAPSIZE         = (0x0400 + 32);
		public const System.UInt16 TB_AUTOSIZE              = (0x0400 + 33);
		public const System.UInt16 TB_GETTOOLTIPS           = (0x0400 + 35);
		public const System.UInt16 TB_SETTOOLTIPS           = (0x0400 + 36);
		public const System.UInt16 TB_SETPARENT             = (0x0400 + 37);
		public const System.UInt16 TB_SETROWS       = (0x0400 + 39);
		public const System.UInt16 TB_GETROWS       = (0x0400 + 40);
		public const System.UInt16 TB_SETCMDID      = (0x0400 + 42);
		public const System.UInt16 TB_CHANGEBITMAP  = (0x0400 + 43);
		public const System.UInt16 TB_GETBITMAP     = (0x0400 + 44);
		public const System.UInt16 TB_REPLACEBITMAP  = (0x0400 + 46);
		public const System.UInt16 TB_SETINDENT      = (0x0400 + 47);
		public const System.UInt16 TB_SETIMAGELIST   = (0x0400 + 48);
		public const System.UInt16 TB_GETIMAGELIST   = (0x0400 + 49);
		public const System.UInt16 TB_LOADIMAGES     = (0x0400 + 50);
		public const System.UInt16 TB_GETRECT        = (0x0400 + 51); // wParam is the Cmd instead of index
		public const System.UInt16 TB_SETHOTIMAGELIST = (0x0400 + 52);
		public const System.UInt16 TB_GETHOTIMAGELIST = (0x0400 + 53);
		public const System.UInt16 TB_SETDISABLEDIMAGELIST = (0x0400 + 54);
		public const System.UInt16 TB_GETDISABLEDIMAGELIST = (0x0400 + 55);
		public const System.UInt16 TB_SETSTYLE = (0x0400 + 56);
		public const System.UInt16 TB_GETSTYLE = (0x0400 + 57);
		public const System.UInt16 TB_GETBUTTONSIZE = (0x0400 + 58);
		public const System.UInt16 TB_SETBUTTONWIDTH = (0x0400 + 59);
		public const System.UInt16 TB_SETMAXTEXTROWS = (0x0400 + 60);
		public const System.UInt16 TB_GETTEXTROWS = (0x0400 + 61);
		public const System.UInt16 TB_GETOBJECT = (0x0400 + 62);  // wParam == IID, lParam void **ppv
		public const System.UInt16 TB_GETHOTITEM = (0x0400 + 71);
		public const System.UInt16 TB_SETHOTITEM = (0x0400 + 72);  // wParam == iHotItem
		public const System.UInt16 TB_SETANCHORHIGHLIGHT = (0x0400 + 73); // wParam == TRUE/FALSE
		public const System.UInt16 TB_GETANCHORHIGHLIGHT = (0x0400 + 74);
		public const System.UInt16 TB_MAPACCELERATORA =  (0x0400 + 78);  // wParam == ch, lParam int * pidBtn
		public const System.Byte TBIMHT_AFTER = (System.Byte)(0x00000001); // TRUE = insert After iButton, otherwise before
		public const System.Byte TBIMHT_BACKGROUND = (System.Byte)(0x00000002); // TRUE iff missed buttons completely
		public const System.UInt16 TB_GETINSERTMARK = (0x0400 + 79);  // lParam == LPTBINSERTMARK
		public const System.UInt16 TB_SETINSERTMARK = (0x0400 + 80);  // lParam == LPTBINSERTMARK
		public const System.UInt16 TB_INSERTMARKHITTEST = (0x0400 + 81);  // wParam == LPPOINT lParam == LPTBINSERTMARK
		public const System.UInt16 TB_MOVEBUTTON = (0x0400 + 82);
		public const System.UInt16 TB_GETMAXSIZE = (0x0400 + 83); // lParam == LPSIZE
		public const System.UInt16 TB_SETEXTENDEDSTYLE = (0x0400 + 84); // For TBSTYLE_EX_*
		public const System.UInt16 TB_GETEXTENDEDSTYLE = (0x0400 + 85); // For TBSTYLE_EX_*
		public const System.UInt16 TB_GETPADDING = (0x0400 + 86);
		public const System.UInt16 TB_SETPADDING = (0x0400 + 87);
		public const System.UInt16 TB_SETINSERTMARKCOLOR = (0x0400 + 88);
		public const System.UInt16 TB_GETINSERTMARKCOLOR = (0x0400 + 89);
		/// <summary>
		/// The colour-scheme messages equal the shared CCM_ numbers 0x2002 and 0x2003, the same
		/// values every control uses.
		/// </summary>
		public const System.UInt16 TB_SETCOLORSCHEME     = CCM_SETCOLORSCHEME;   // lParam is color scheme
		public const System.UInt16 TB_GETCOLORSCHEME     = CCM_GETCOLORSCHEME;   // fills in COLORSCHEME pointed to by lParam
		public const System.UInt16 TB_SETUNICODEFORMAT = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 TB_GETUNICODEFORMAT = (System.UInt16)(CCM_GETUNICODEFORMAT);
		public const System.UInt16 TB_MAPACCELERATORW =   (0x0400 + 90);  // wParam == ch, lParam int * pidBtn
		/// <summary>
		/// Equals the Unicode form, 0x400 + 90 = 0x45A.
		/// </summary>
		public const System.UInt16        TB_MAPACCELERATOR =    TB_MAPACCELERATORW;
		/// <summary>
		/// Bit in the value TB_GETBITMAPFLAGS returns when large bitmaps suit the display, letting
		/// a caller choose between IDB_STD_SMALL_COLOR and IDB_STD_LARGE_COLOR.
		/// </summary>
		public const System.Byte TBBF_LARGE = (System.Byte)(0x0001);
		public const System.UInt16 TB_GETBITMAPFLAGS = (0x0400 + 41);
		/// <summary>
		/// Mask bits for the button-info structure of TB_GETBUTTONINFO and TB_SETBUTTONINFO; only
		/// fields whose bit is set are read or written. TBIF_TEXT | TBIF_STATE = 6 with
		/// TB_SETBUTTONINFO changes the caption and state and leaves everything else alone.
		/// </summary>
		public const System.Byte TBIF_IMAGE = (System.Byte)(0x00000001);
		public const System.Byte TBIF_TEXT = (System.Byte)(0x00000002);
		public const System.Byte TBIF_STATE = (System.Byte)(0x00000004);
		public const System.Byte TBIF_STYLE = (System.Byte)(0x00000008);
		public const System.Byte TBIF_LPARAM = (System.Byte)(0x00000010);
		public const System.Byte TBIF_COMMAND = (System.Byte)(0x00000020);
		public const System.Byte TBIF_SIZE = (System.Byte)(0x00000040);
		/// <summary>
		/// Here the Unicode forms (offsets 63 and 64) come before the ANSI ones (65 and 66); the
		/// unsuffixed names still equal the W messages.
		/// </summary>
		public const System.UInt16 TB_GETBUTTONINFOW = (0x0400 + 63);
		public const System.UInt16 TB_SETBUTTONINFOW = (0x0400 + 64);
		public const System.UInt16 TB_GETBUTTONINFOA = (0x0400 + 65);
		public const System.UInt16 TB_SETBUTTONINFOA = (0x0400 + 66);
		public const System.UInt16 TB_GETBUTTONINFO = TB_GETBUTTONINFOW ;
		public const System.UInt16 TB_SETBUTTONINFO = TB_SETBUTTONINFOW ;
		public const System.UInt16        TB_INSERTBUTTONW   = (0x0400 + 67);
		public const System.UInt16        TB_ADDBUTTONSW     = (0x0400 + 68);
		public const System.UInt16 TB_HITTEST = (0x0400 + 69); // lParam = LPPOINT in client coord on input
		public const System.UInt16 TB_INSERTBUTTON = TB_INSERTBUTTONW;
		public const System.UInt16 TB_ADDBUTTONS = TB_ADDBUTTONSW;
		public const System.UInt16 TB_SETDRAWTEXTFLAGS = (0x0400 + 70); // wParam == mask
		public const System.UInt16 TB_GETSTRING = (0x0400+92);
		/// <summary>
		/// Toolbar notifications count down from -700; offsets 0 and 20 belong to the button-info
		/// codes above and 21 and 22 to restore and save, so TBN_SAVE is -700 - 22 = -722.
		/// </summary>
		public const System.Int16 TBN_BEGINDRAG = (TBN_FIRST - 1);
		public const System.Int16 TBN_ENDDRAG = (TBN_FIRST - 2);
		public const System.Int16 TBN_BEGINADJUST = (TBN_FIRST - 3);
		public const System.Int16 TBN_ENDADJUST = (TBN_FIRST - 4);
		public const System.Int16 TBN_RESET = (TBN_FIRST - 5);
		public const System.Int16 TBN_QUERYINSERT = (TBN_FIRST - 6);
		public const System.Int16 TBN_QUERYDELETE = (TBN_FIRST - 7);
		public const System.Int16 TBN_TOOLBARCHANGE = (TBN_FIRST - 8);
		public const System.Int16 TBN_CUSTHELP = (TBN_FIRST - 9);
		public const System.Int16 TBN_DROPDOWN = (TBN_FIRST - 10);
		public const System.Int16 TBN_CLOSEUP = (TBN_FIRST - 11);
		public const System.Int16 TBN_GETOBJECT = (TBN_FIRST - 12);
		public const System.Int16 TBN_RESTORE   = (TBN_FIRST - 21);
		public const System.Int16 TBN_SAVE      = (TBN_FIRST - 22);
		/// <summary>
		/// Reasons carried by TBN_HOTITEMCHANGE. The low bits name the input that moved the hot
		/// item; HICF_ENTERING (0x10) and HICF_LEAVING (0x20) mark the toolbar gaining a hot item
		/// or losing it. Several can be set together.
		/// </summary>
		public const System.Byte HICF_OTHER        = (System.Byte)(0x00000000);
		public const System.Byte HICF_MOUSE        = (System.Byte)(0x00000001);
		public const System.Byte HICF_ARROWKEYS    = (System.Byte)(0x00000002);
		public const System.Byte HICF_ACCELERATOR  = (System.Byte)(0x00000004);
		public const System.Byte HICF_DUPACCEL     = (System.Byte)(0x00000008);
		public const System.Byte HICF_ENTERING             = (System.Byte)(0x00000010);
		public const System.Byte HICF_LEAVING    = (System.Byte)(0x00000020);
		public const System.Byte HICF_RESELECT   = (System.Byte)(0x00000040);
		public const System.Int16 TBN_HOTITEMCHANGE = (TBN_FIRST - 13);
		public const System.Int16 TBN_DRAGOUT = (TBN_FIRST - 14);
		public const System.Int16 TBN_DELETINGBUTTON = (TBN_FIRST - 15);
		public const System.Int16 TBN_GETDISPINFOA = (TBN_FIRST - 16);
		public const System.Int16 TBN_GETDISPINFOW = (TBN_FIRST - 17);
		public const System.Int16 TBN_GETINFOTIPA = (TBN_FIRST - 18);
		public const System.Int16 TBN_GETINFOTIPW = (TBN_FIRST - 19);
		/// <summary>
		/// Mask bits of TBN_GETDISPINFO asking for an image or text. Setting TBNF_DI_SETITEM
		/// (0x10000000) in the reply tells the toolbar to keep the supplied values and stop asking
		/// for them.
		/// </summary>
		public const System.Byte TBNF_IMAGE        = (System.Byte)(0x00000001);
		public const System.Byte TBNF_TEXT         = (System.Byte)(0x00000002);
		public const System.UInt32 TBNF_DI_SETITEM	  = (System.UInt32)(0x10000000);
		/// <summary>
		/// Values a parent returns from TBN_DROPDOWN: 0 when the drop-down was handled, 1 when it
		/// was not, and 2 to treat the click as an ordinary button press.
		/// </summary>
		public const System.Byte TBDDRET_DEFAULT      = (System.Byte)(0);
		public const System.Byte TBDDRET_NODEFAULT    = (System.Byte)(1);
		public const System.Byte TBDDRET_TREATPRESSED = (System.Byte)(2);       // Treat as a standard press button
		// Rebar Module
		public const System.String  REBARCLASSNAME    = "ReBarWindow32";
		/// <summary>
		/// Mask bit for the bar-info structure of RB_SETBARINFO, saying its image-list field is
		/// valid.
		/// </summary>
		public const System.Byte RBIM_IMAGELIST	= (System.Byte)(0x00000001);
		/// <summary>
		/// Rebar window styles, all at 0x100 and above, go into the window style given at creation.
		/// </summary>
		public const System.UInt16 RBS_TOOLTIPS	        = (System.UInt16)(0x00000100);
		public const System.UInt16 RBS_VARHEIGHT        = (System.UInt16)(0x00000200);
		public const System.UInt16 RBS_BANDBORDERS      = (System.UInt16)(0x00000400);
		public const System.UInt16 RBS_FIXEDORDER       = (System.UInt16)(0x00000800);
		public const System.UInt16 RBS_REGISTERDROP     = (System.UInt16)(0x00001000);
		public const System.UInt16 RBS_AUTOSIZE         = (System.UInt16)(0x00002000);
		public const System.UInt16 RBS_VERTICALGRIPPER  = (System.UInt16)(0x00004000);	// this always has the vertical gripper (default for horizontal mode)
		public const System.UInt16 RBS_DBLCLKTOGGLE     = (System.UInt16)(0x00008000);
		/// <summary>
		/// Band style bits go in a band's style field, separate from the rebar window styles, so
		/// RBBS_NOGRIPPER (0x100) does not clash with RBS_TOOLTIPS (0x100).
		/// </summary>
		public const System.Byte RBBS_BREAK		= (System.Byte)(0x00000001) ;	 // break to new line
		public const System.Byte RBBS_FIXEDSIZE		= (System.Byte)(0x00000002) ;	 // band can't be sized
		public const System.Byte RBBS_CHILDEDGE		= (System.Byte)(0x00000004) ;		// edge around top & bottom of child window
		public const System.Byte RBBS_HIDDEN		= (System.Byte)(0x00000008) ;		// don't show
		public const System.Byte RBBS_NOVERT		= (System.Byte)(0x00000010) ;		// don't show when vertical
		public const System.Byte RBBS_FIXEDBMP		= (System.Byte)(0x00000020) ;		// bitmap doesn't move during band move
		public const System.Byte RBBS_VARIABLEHEIGHT	= (System.Byte)(0x00000040) ;		// allow autosizing of this child vertically
		public const System.Byte RBBS_GRIPPERALWAYS	= (System.Byte)(0x00000080) ;		// always show the gripper
		public const System.UInt16 RBBS_NOGRIPPER		= (System.UInt16)(0x00000100) ;		// never show the gripper
		/// <summary>
		/// Mask bits for the band-info structure. Only fields whose bit is set are read by
		/// RB_INSERTBAND and RB_SETBANDINFO or filled by RB_GETBANDINFO. A typical band insert uses
		/// RBBIM_STYLE | RBBIM_CHILD | RBBIM_CHILDSIZE = 0x31.
		/// </summary>
		public const System.Byte RBBIM_STYLE      = (System.Byte)(0x00000001);
		public const System.Byte RBBIM_COLORS     = (System.Byte)(0x00000002);
		public const System.Byte RBBIM_TEXT       = (System.Byte)(0x00000004);
		public const System.Byte RBBIM_IMAGE      = (System.Byte)(0x00000008);
		public const System.Byte RBBIM_CHILD      = (System.Byte)(0x00000010);
		public const System.Byte RBBIM_CHILDSIZE  = (System.Byte)(0x00000020);
		public const System.Byte RBBIM_SIZE       = (System.Byte)(0x00000040);
		public const System.Byte RBBIM_BACKGROUND = (System.Byte)(0x00000080);
		public const System.UInt16 RBBIM_ID                  = (System.UInt16)(0x00000100);
		public const System.UInt16 RBBIM_IDEALSIZE          = (System.UInt16)(0x00000200);
		public const System.UInt16 RBBIM_LPARAM            = (System.UInt16)(0x00000400);
		public const System.UInt16 RBBIM_HEADERSIZE        = (System.UInt16)(0x00000800);  // control deals with this
		/// <summary>
		/// Rebar messages are WM_USER plus an offset. The unsuffixed RB_INSERTBAND, RB_SETBANDINFO
		/// and RB_GETBANDINFO below equal the Unicode forms at offsets 10, 11 and 28.
		/// RB_GETBANDINFO_PRE_IE4 keeps offset 5, and offsets 15, 32, 33 and 36 do not appear.
		/// </summary>
		public const System.UInt16 RB_INSERTBANDA          = (0x0400 +  1);
		public const System.UInt16 RB_DELETEBAND           = (0x0400 +  2);
		public const System.UInt16 RB_GETBARINFO           = (0x0400 +  3);
		public const System.UInt16 RB_SETBARINFO           = (0x0400 +  4);
		public const System.UInt16 RB_GETBANDINFO_PRE_IE4    = (0x0400 +  5);
		public const System.UInt16 RB_SETBANDINFOA         = (0x0400 +  6);
		public const System.UInt16 RB_SETPARENT            = (0x0400 +  7);
		public const System.UInt16 RB_HITTEST              = (0x0400 +  8);
		public const System.UInt16 RB_GETRECT              = (0x0400 +  9);
		public const System.UInt16 RB_INSERTBANDW          = (0x0400 + 10);
		public const System.UInt16 RB_SETBANDINFOW         = (0x0400 + 11);
		public const System.UInt16 RB_GETBANDCOUNT         = (0x0400 + 12);
		public const System.UInt16 RB_GETROWCOUNT          = (0x0400 + 13);
		public const System.UInt16 RB_GETROWHEIGHT         = (0x0400 + 14);
		public const System.UInt16 RB_IDTOINDEX            = (0x0400 + 16); // wParam == id
		public const System.UInt16 RB_GETTOOLTIPS          = (0x0400 + 17);
		public const System.UInt16 RB_SETTOOLTIPS          = (0x0400 + 18);
		public const System.UInt16 RB_SETBKCOLOR           = (0x0400 + 19);
		public const System.UInt16 RB_GETBKCOLOR           = (0x0400 + 20);
		public const System.UInt16 RB_SETTEXTCOLOR         = (0x0400 + 21);
		public const System.UInt16 RB_GETTEXTCOLOR         = (0x0400 + 22);
		public const System.UInt16 RB_SIZETORECT           = (0x0400 + 23); // resize the rebar/break bands and such to this rect (lparam)
		public const System.UInt16 RB_BEGINDRAG            = (0x0400 + 24);
		public const System.UInt16 RB_ENDDRAG              = (0x0400 + 25);
		public const System.UInt16 RB_DRAGMOVE             = (0x0400 + 26);
		public const System.UInt16 RB_GETBARHEIGHT         = (0x0400 + 27);
		public const System.UInt16 RB_GETBANDINFOW         = (0x0400 + 28);
		public const System.UInt16 RB_GETBANDINFOA         = (0x0400 + 29);
		public const System.UInt16 RB_MINIMIZEBAND         = (0x0400 + 30);
		public const System.UInt16 RB_MAXIMIZEBAND         = (0x0400 + 31);
		/// <summary>
		/// Equals the shared CCM_GETDROPTARGET, 0x2004.
		/// </summary>
		public const System.UInt16 RB_GETDROPTARGET        = CCM_GETDROPTARGET;
		public const System.UInt16 RB_GETBANDBORDERS       = (0x0400 + 34);      // returns in lparam = lprc the amount added to childsize to get rect
		public const System.UInt16 RB_SHOWBAND             = (0x0400 + 35);      // show/hide band
		public const System.UInt16 RB_SETPALETTE           = (0x0400 + 37);
		public const System.UInt16 RB_GETPALETTE           = (0x0400 + 38);
		public const System.UInt16 RB_MOVEBAND             = (0x0400 + 39);
		public const System.UInt16 RB_SETUNICODEFORMAT    = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 RB_GETUNICODEFORMAT    = (System.UInt16)(CCM_GETUNICODEFORMAT);
		public const System.UInt16 RB_INSERTBAND          = RB_INSERTBANDW;
		public const System.UInt16 RB_SETBANDINFO         = RB_SETBANDINFOW;
		public const System.UInt16 RB_GETBANDINFO         = RB_GETBANDINFOW;
		/// <summary>
		/// Rebar notifications count down from RBN_FIRST (-831), so RBN_CHILDSIZE is -831 - 8 =
		/// -839.
		/// </summary>
		public const System.Int16 RBN_HEIGHTCHANGE        = (System.Int16)((RBN_FIRST - 0));
		public const System.Int16 RBN_GETOBJECT           = (System.Int16)((RBN_FIRST - 1));
		public const System.Int16 RBN_LAYOUTCHANGED       = (System.Int16)((RBN_FIRST - 2));
		public const System.Int16 RBN_AUTOSIZE            = (System.Int16)((RBN_FIRST - 3));
		public const System.Int16 RBN_BEGINDRAG           = (System.Int16)((RBN_FIRST - 4));
		public const System.Int16 RBN_ENDDRAG             = (System.Int16)((RBN_FIRST - 5));
		public const System.Int16 RBN_DELETINGBAND        = (System.Int16)((RBN_FIRST - 6));     // Uses NMREBAR
		public const System.Int16 RBN_DELETEDBAND         = (System.Int16)((RBN_FIRST - 7));     // Uses NMREBAR
		public const System.Int16 RBN_CHILDSIZE           = (System.Int16)((RBN_FIRST - 8));
		/// <summary>
		/// Mask bits telling which band fields in the rebar notification structure are valid.
		/// </summary>
		public const System.Byte RBNM_ID                = (System.Byte)(0x00000001);
		public const System.Byte RBNM_STYLE             = (System.Byte)(0x00000002);
		public const System.Byte RBNM_LPARAM            = (System.Byte)(0x00000004);
		// HITTEST FLAG VALUES
		public const System.Byte RBHT_NOWHERE                   = (System.Byte)(0x0001);
		/// <summary>
		/// Rebar hit-test results are ordinal values from 1 to 4, not bits, so compare them for
		/// equality. RBHT_CLIENT (3) equals RBHT_NOWHERE | RBHT_CAPTION, and a bit test would
		/// confuse them.
		/// </summary>
		public const System.Byte RBHT_CAPTION                   = (System.Byte)(0x0002);
		public const System.Byte RBHT_CLIENT                    = (System.Byte)(0x0003);
		public const System.Byte RBHT_GRABBER                   = (System.Byte)(0x0004);
		// ToolTips Module
		public const System.String TOOLTIPS_CLASS = "tooltips_class32";
		/// <summary>
		/// Tooltip window styles. TTS_ALWAYSTIP shows tips even when the owner window is inactive,
		/// and TTS_NOPREFIX keeps ampersands in tip text as they are.
		/// </summary>
		public const System.Byte TTS_ALWAYSTIP    = (System.Byte)(0x01);
		public const System.Byte TTS_NOPREFIX     = (System.Byte)(0x02);
		/// <summary>
		/// Flags in a tool's info structure. With TTF_IDISHWND the tool ID holds a window handle
		/// and the tool covers that window, so no rectangle is needed. TTF_SUBCLASS makes the
		/// tooltip watch the tool window's mouse messages itself, removing the need for
		/// TTM_RELAYEVENT. TTF_TRACK lets TTM_TRACKACTIVATE and TTM_TRACKPOSITION place the tip.
		/// </summary>
		public const System.Byte TTF_IDISHWND         = (System.Byte)(0x0001);
		public const System.Byte TTF_CENTERTIP        = (System.Byte)(0x0002);
		public const System.Byte TTF_RTLREADING       = (System.Byte)(0x0004);
		public const System.Byte TTF_SUBCLASS         = (System.Byte)(0x0010);
		public const System.Byte TTF_TRACK			  = (System.Byte)(0x0020);
		public const System.Byte TTF_ABSOLUTE		  = (System.Byte)(0x0080);
		public const System.UInt16 TTF_TRANSPARENT     = (System.UInt16)(0x0100);
		public const System.UInt16 TTF_DI_SETITEM       = (System.UInt16)(0x8000);    // valid only on the TTN_NEEDTEXT callback
		/// <summary>
		/// Selects which delay TTM_SETDELAYTIME sets or TTM_GETDELAYTIME reads; TTDT_AUTOMATIC (0)
		/// derives all three delays from one initial time.
		/// </summary>
		public const System.Byte TTDT_AUTOMATIC       = (System.Byte)(0);
		public const System.Byte TTDT_RESHOW          = (System.Byte)(1);
		public const System.Byte TTDT_AUTOPOP         = (System.Byte)(2);
		public const System.Byte TTDT_INITIAL         = (System.Byte)(3);
		/// <summary>
		/// Tooltip messages are WM_USER plus an offset, with ANSI forms from 4 to 15 and Unicode
		/// forms from 50 to 59. The unsuffixed names from TTM_ADDTOOL on equal the Unicode forms,
		/// so TTM_ADDTOOL is 0x400 + 50 = 0x432 and expects a tool structure with UTF-16 text.
		/// </summary>
		public const System.UInt16 TTM_ACTIVATE               = (System.UInt16)((0x0400 + 1));
		public const System.UInt16 TTM_SETDELAYTIME                 = (System.UInt16)((0x0400 + 3));
		public const System.UInt16 TTM_ADDTOOLA               = (System.UInt16)((0x0400 + 4));
		public const System.UInt16 TTM_DELTOOLA               = (System.UInt16)((0x0400 + 5));
		public const System.UInt16 TTM_NEWTOOLRECTA           = (System.UInt16)((0x0400 + 6));
		public const System.UInt16 TTM_GETTOOLINFOA              = (System.UInt16)((0x0400 + 8));
		public const System.UInt16 TTM_SETTOOLINFOA              = (System.UInt16)((0x0400 + 9));
		public const System.UInt16 TTM_HITTESTA               = (System.UInt16)((0x0400 + 10));
		public const System.UInt16 TTM_GETTEXTA               = (System.UInt16)((0x0400 + 11));
		public const System.UInt16 TTM_UPDATETIPTEXTA         = (System.UInt16)((0x0400 + 12));
		public const System.UInt16 TTM_ENUMTOOLSA             = (System.UInt16)((0x0400 + 14));
		public const System.UInt16 TTM_GETCURRENTTOOLA        = (System.UInt16)((0x0400 + 15));
		public const System.UInt16 TTM_ADDTOOLW                = (System.UInt16)((0x0400 + 50));
		public const System.UInt16 TTM_DELTOOLW                = (System.UInt16)((0x0400 + 51));
		public const System.UInt16 TTM_NEWTOOLRECTW            = (System.UInt16)((0x0400 + 52));
		public const System.UInt16 TTM_GETTOOLINFOW              = (System.UInt16)((0x0400 + 53));
		public const System.UInt16 TTM_SETTOOLINFOW              = (System.UInt16)((0x0400 + 54));
		public const System.UInt16 TTM_HITTESTW                = (System.UInt16)((0x0400 + 55));
		public const System.UInt16 TTM_GETTEXTW                = (System.UInt16)((0x0400 + 56));
		public const System.UInt16 TTM_UPDATETIPTEXTW          = (System.UInt16)((0x0400 + 57));
		public const System.UInt16 TTM_ENUMTOOLSW              = (System.UInt16)((0x0400 + 58));
		public const System.UInt16 TTM_GETCURRENTTOOLW         = (System.UInt16)((0x0400 + 59));
		/// <summary>
		/// From offset 16 on, the messages carry no text and have a single form. The tracking
		/// position packs x in the low word and y in the high word, so (200, 100) is (100 &lt;&lt;
		/// 16) | 200 = 0x6400C8.
		/// </summary>
		public const System.UInt16 TTM_WINDOWFROMPOINT  = (System.UInt16)((0x0400 + 16));
		public const System.UInt16 TTM_TRACKACTIVATE    = (System.UInt16)((0x0400 + 17));  // wParam = TRUE/FALSE start end  lparam = LPTOOLINFO
		public const System.UInt16 TTM_TRACKPOSITION    = (System.UInt16)((0x0400 + 18));  // lParam = dwPos
		public const System.UInt16 TTM_SETTIPBKCOLOR    = (System.UInt16)((0x0400 + 19));
		public const System.UInt16 TTM_SETTIPTEXTCOLOR  = (System.UInt16)((0x0400 + 20));
		public const System.UInt16 TTM_GETDELAYTIME     = (System.UInt16)((0x0400 + 21));
		public const System.UInt16 TTM_GETTIPBKCOLOR    = (System.UInt16)((0x0400 + 22));
		public const System.UInt16 TTM_GETTIPTEXTCOLOR  = (System.UInt16)((0x0400 + 23));
		/// <summary>
		/// Sets a width in pixels beyond which tip text wraps onto more lines and returns the
		/// previous width; -1 allows any width.
		/// </summary>
		public const System.UInt16 TTM_SETMAXTIPWIDTH   = (System.UInt16)((0x0400 + 24));
		public const System.UInt16 TTM_GETMAXTIPWIDTH   = (System.UInt16)((0x0400 + 25));
		public const System.UInt16 TTM_SETMARGIN        = (System.UInt16)((0x0400 + 26));  // lParam = lprc
		public const System.UInt16 TTM_GETMARGIN        = (System.UInt16)((0x0400 + 27));  // lParam = lprc
		public const System.UInt16 TTM_POP              = (System.UInt16)((0x0400 + 28));
		public const System.UInt16 TTM_UPDATE           = (System.UInt16)((0x0400 + 29));
		public const System.UInt16 TTM_ADDTOOL                 = TTM_ADDTOOLW;
		public const System.UInt16 TTM_DELTOOL                 = TTM_DELTOOLW;
		public const System.UInt16 TTM_NEWTOOLRECT             = TTM_NEWTOOLRECTW;
		public const System.UInt16 TTM_GETTOOLINFO             = TTM_GETTOOLINFOW;
		public const System.UInt16 TTM_SETTOOLINFO             = TTM_SETTOOLINFOW;
		public const System.UInt16 TTM_HITTEST                 = TTM_HITTESTW;
		public const System.UInt16 TTM_GETTEXT                 = TTM_GETTEXTW;
		public const System.UInt16 TTM_UPDATETIPTEXT           = TTM_UPDATETIPTEXTW;
		public const System.UInt16 TTM_ENUMTOOLS               = TTM_ENUMTOOLSW;
		public const System.UInt16 TTM_GETCURRENTTOOL          = TTM_GETCURRENTTOOLW;
		/// <summary>
		/// TTM_RELAYEVENT passes a mouse message, given as a pointer to a message structure in
		/// lParam, to the tooltip for tools without TTF_SUBCLASS. TTM_GETTOOLCOUNT returns the
		/// number of registered tools.
		/// </summary>
		public const System.UInt16 TTM_RELAYEVENT =       (0x0400 + 7);
		public const System.UInt16 TTM_GETTOOLCOUNT =      (0x0400 + 13);
		/// <summary>
		/// Tooltip notifications count down from TTN_FIRST (-520). The Unicode need-text code is
		/// ten below the ANSI one, -530 against -520, and TTN_NEEDTEXT equals it.
		/// </summary>
		public const System.Int16 TTN_NEEDTEXTA         = (TTN_FIRST - 0);
		public const System.Int16 TTN_NEEDTEXTW         = (TTN_FIRST - 10);
		public const System.Int16 TTN_NEEDTEXT          = TTN_NEEDTEXTW;
		public const System.Int16 TTN_SHOW      = (TTN_FIRST - 1);
		public const System.Int16 TTN_POP       = (TTN_FIRST - 2);
		/// <summary>
		/// Length in characters of the inline text buffer inside the tooltip need-text structure;
		/// longer text has to be supplied through its string pointer instead.
		/// </summary>
		public const System.Byte NMTTMaxTextLen = (System.Byte)(80);

		//  StatusBar Module
		public const System.UInt16 SBARS_SIZEGRIP  = (System.UInt16)(0x100) ;
		/// <summary>
		/// Status windows come from this class name or from CreateStatusWindow; the size-grip style
		/// 0x100 declared just above goes into the window style.
		/// </summary>
		public const System.String  STATUSCLASSNAME   = "msctls_statusbar32";
		/// <summary>
		/// ANSI text messages use offsets 1 to 3, 16 and 18, and Unicode ones 11 to 13, 17 and 19;
		/// the unsuffixed names equal the Unicode forms. For SB_SETTEXT the low byte of wParam is
		/// the part index and the next byte holds SBT_ flags, so part 2 without borders is 0x0100 |
		/// 2 = 0x102.
		/// </summary>
		public const System.UInt16 SB_SETTEXTA		= (0x0400+1);
		public const System.UInt16 SB_GETTEXTA		= (0x0400+2);
		public const System.UInt16 SB_GETTEXTLENGTHA	= (0x0400+3);
		public const System.UInt16 SB_SETTIPTEXTA    = (0x0400+16); 
		public const System.UInt16 SB_GETTIPTEXTA    = (0x0400+18); 
		public const System.UInt16 SB_SETTEXTW          = (0x0400+11);
		public const System.UInt16 SB_GETTEXTW          = (0x0400+13);
		public const System.UInt16 SB_GETTEXTLENGTHW    = (0x0400+12);
		public const System.UInt16 SB_SETTIPTEXTW       = (0x0400+17);
		public const System.UInt16 SB_GETTIPTEXTW       = (0x0400+19);
		public const System.UInt16 SB_SETTEXT          = SB_SETTEXTW;
		public const System.UInt16 SB_GETTEXT          = SB_GETTEXTW;
		public const System.UInt16 SB_GETTEXTLENGTH    = SB_GETTEXTLENGTHW;
		public const System.UInt16 SB_SETTIPTEXT       = SB_SETTIPTEXTW;
		public const System.UInt16 SB_GETTIPTEXT       = SB_GETTIPTEXTW;
		/// <summary>
		/// Takes a part count in wParam and an int array of right edges in lParam; an edge of -1
		/// stretches the last part to the window's right border.
		/// </summary>
		public const System.UInt16 SB_SETPARTS	= (0x0400+4);
		public const System.UInt16 SB_GETPARTS	= (0x0400+6);
		public const System.UInt16 SB_GETBORDERS = (0x0400+7);
		public const System.UInt16 SB_SETMINHEIGHT = (0x0400+8);
		/// <summary>
		/// Switches the bar between one simple part and its multi-part layout; SB_ISSIMPLE reports
		/// which mode is active, and the switch raises SBN_SIMPLEMODECHANGE.
		/// </summary>
		public const System.UInt16 SB_SIMPLE = (0x0400+9);
		public const System.UInt16 SB_GETRECT = (0x0400+10);
		public const System.UInt16 SB_ISSIMPLE = (0x0400+14);
		public const System.UInt16 SB_SETICON = (0x0400+15);
		public const System.UInt16 SB_GETICON = (0x0400+20);
		public const System.UInt16 SB_SETUNICODEFORMAT = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 SB_GETUNICODEFORMAT = (System.UInt16)(CCM_GETUNICODEFORMAT);
		/// <summary>
		/// Drawing flags for SB_SETTEXT. They all sit above the low byte that carries the part
		/// index, so they can be ORed with the index without overlap.
		/// </summary>
		public const System.UInt16 SBT_OWNERDRAW = (System.UInt16)(0x1000);
		public const System.UInt16 SBT_NOBORDERS = (System.UInt16)(0x0100);
		public const System.UInt16 SBT_POPOUT = (System.UInt16)(0x200);
		public const System.UInt16 SBT_RTLREADING = (System.UInt16)(0x0400);
		public const System.UInt16 SBT_TOOLTIPS = (System.UInt16)(0x0800);
		public const System.UInt16 SB_SETBKCOLOR	= (CCM_FIRST + 1);   // lParam = bkColor
		public const System.Int16  SBN_SIMPLEMODECHANGE = (System.Int16)((SBN_FIRST - 0));
		/// <summary>
		/// Identifiers from 0xF000 upward are system-menu commands, such as those WM_SYSCOMMAND
		/// carries.
		/// </summary>
		public const System.UInt16  MINSYSCOMMAND       = (System.UInt16)(0xF000);

		// TrackBar Module
		public const System.String  TRACKBAR_CLASS     = "msctls_trackbar32";
		/// <summary>
		/// Trackbar styles. Several names are 0 or share a value: TBS_HORZ, TBS_BOTTOM and
		/// TBS_RIGHT are 0, the defaults, while TBS_TOP and TBS_LEFT are both 4, their meaning set
		/// by whether TBS_VERT is present. A vertical bar with ticks on the left is TBS_VERT |
		/// TBS_LEFT = 6.
		/// </summary>
		public const System.Byte TBS_AUTOTICKS         =  (System.Byte)(0x0001);
		public const System.Byte TBS_VERT              =  (System.Byte)(0x0002);
		public const System.Byte TBS_HORZ              =  (System.Byte)(0x0000);
		public const System.Byte TBS_TOP               =  (System.Byte)(0x0004);
		public const System.Byte TBS_BOTTOM            =  (System.Byte)(0x0000);
		public const System.Byte TBS_LEFT              =  (System.Byte)(0x0004);
		public const System.Byte TBS_RIGHT             =  (System.Byte)(0x0000);
		public const System.Byte TBS_BOTH              =  (System.Byte)(0x0008);
		public const System.Byte TBS_NOTICKS           =  (System.Byte)(0x0010);
		public const System.Byte TBS_ENABLESELRANGE    =  (System.Byte)(0x0020);
		public const System.Byte TBS_FIXEDLENGTH       =  (System.Byte)(0x0040);
		public const System.Byte TBS_NOTHUMB           =  (System.Byte)(0x0080);
		public const System.UInt16 TBS_TOOLTIPS           =  (System.UInt16)(0x0100);
		/// <summary>
		/// Trackbar messages are WM_USER plus 0 to 33; for setters such as TBM_SETPOS, wParam is a
		/// redraw flag and lParam the value. TBM_SETRANGE packs min in the low word and max in the
		/// high word, so 0 to 100 is 100 &lt;&lt; 16 = 0x640000 and each end is limited to 16 bits.
		/// TBM_SETRANGEMIN and TBM_SETRANGEMAX take full 32-bit values.
		/// </summary>
		public const System.UInt16 TBM_GETPOS             =  (System.UInt16)((0x0400 + 0));
		public const System.UInt16 TBM_GETRANGEMIN        =  (System.UInt16)((0x0400 + 1));
		public const System.UInt16 TBM_GETRANGEMAX        =  (System.UInt16)((0x0400 + 2));
		public const System.UInt16 TBM_GETTIC             =  (System.UInt16)((0x0400 + 3));      // wParam = tic number
		public const System.UInt16 TBM_SETTIC             =  (System.UInt16)((0x0400 + 4));      // lParam = tic position
		public const System.UInt16 TBM_SETPOS             =  (System.UInt16)((0x0400 + 5));
		public const System.UInt16 TBM_SETRANGE           =  (System.UInt16)((0x0400 + 6));      // lParam = MAKELONG(min, max)
		public const System.UInt16 TBM_SETRANGEMIN        =  (System.UInt16)((0x0400 + 7));
		public const System.UInt16 TBM_SETRANGEMAX        =  (System.UInt16)((0x0400 + 8));
		public const System.UInt16 TBM_CLEARTICS          =  (System.UInt16)((0x0400 + 9));
		public const System.UInt16 TBM_SETSEL             =  (System.UInt16)((0x0400 + 10));     // lParam = MAKELONG(min, max)
		public const System.UInt16 TBM_SETSELSTART        =  (System.UInt16)((0x0400 + 11));
		public const System.UInt16 TBM_SETSELEND          =  (System.UInt16)((0x0400 + 12));
		public const System.UInt16 TBM_GETPTICS            = (System.UInt16)((0x0400 + 14));
		public const System.UInt16 TBM_GETTICPOS          =  (System.UInt16)((0x0400 + 15));
		public const System.UInt16 TBM_GETNUMTICS         =  (System.UInt16)((0x0400 + 16));
		public const System.UInt16 TBM_GETSELSTART        =  (System.UInt16)((0x0400 + 17));
		public const System.UInt16 TBM_GETSELEND          =  (System.UInt16)((0x0400 + 18));
		public const System.UInt16 TBM_CLEARSEL           =  (System.UInt16)((0x0400 + 19));
		public const System.UInt16 TBM_SETTICFREQ         =  (System.UInt16)((0x0400 + 20));
		public const System.UInt16 TBM_SETPAGESIZE        =  (System.UInt16)((0x0400 + 21));
		public const System.UInt16 TBM_GETPAGESIZE        =  (System.UInt16)((0x0400 + 22));
		public const System.UInt16 TBM_SETLINESIZE        =  (System.UInt16)((0x0400 + 23));
		public const System.UInt16 TBM_GETLINESIZE        =  (System.UInt16)((0x0400 + 24));
		public const System.UInt16 TBM_GETTHUMBRECT       =  (System.UInt16)((0x0400 + 25));
		public const System.UInt16 TBM_GETCHANNELRECT     =  (System.UInt16)((0x0400 + 26));
		public const System.UInt16 TBM_SETTHUMBLENGTH     =  (System.UInt16)((0x0400 + 27));
		public const System.UInt16 TBM_GETTHUMBLENGTH     =  (System.UInt16)((0x0400 + 28));
		public const System.UInt16 TBM_SETTOOLTIPS        =  (System.UInt16)((0x0400 + 29));
		public const System.UInt16 TBM_GETTOOLTIPS        =  (System.UInt16)((0x0400 + 30));
		public const System.UInt16 TBM_SETTIPSIDE         =  (System.UInt16)((0x0400 + 31));
		/// <summary>
		/// Ordinal side codes, 0 to 3, for TBM_SETTIPSIDE.
		/// </summary>
		public const System.Byte TBTS_TOP                 =  (System.Byte)(0);
		public const System.Byte TBTS_LEFT                =  (System.Byte)(1);
		public const System.Byte TBTS_BOTTOM              =  (System.Byte)(2);
		public const System.Byte TBTS_RIGHT               =  (System.Byte)(3);
		public const System.UInt16 TBM_SETBUDDY           =  (System.UInt16)((0x0400 + 32));  // wparam = BOOL fLeft; (or right)
		public const System.UInt16 TBM_GETBUDDY           =  (System.UInt16)((0x0400 + 33));  // wparam = BOOL fLeft; (or right)
		public const System.UInt16 TBM_SETUNICODEFORMAT = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 TBM_GETUNICODEFORMAT = (System.UInt16)(CCM_GETUNICODEFORMAT);
		/// <summary>
		/// Codes a trackbar places in the low word of wParam of its scroll messages, matching the
		/// scroll-bar codes. 0 and 1 come from arrow keys, 2 and 3 from page moves, 4 and 5 from
		/// thumb drags, and 6 and 7 from Home and End. 8 follows the end of any action.
		/// </summary>
		public const System.Byte TB_LINEUP                =  (System.Byte)(0);
		public const System.Byte TB_LINEDOWN              =  (System.Byte)(1);
		public const System.Byte TB_PAGEUP                =  (System.Byte)(2);
		public const System.Byte TB_PAGEDOWN              =  (System.Byte)(3);
		public const System.Byte TB_THUMBPOSITION         =  (System.Byte)(4);
		public const System.Byte TB_THUMBTRACK            =  (System.Byte)(5);
		public const System.Byte TB_TOP                   =  (System.Byte)(6);
		public const System.Byte TB_BOTTOM                =  (System.Byte)(7);
		public const System.Byte TB_ENDTRACK              =  (System.Byte)(8);
		/// <summary>
		/// Part codes for trackbar custom draw, placed in the item-spec field: 1 for tick marks, 2
		/// for the thumb and 3 for the channel. They are ordinal, not bits.
		/// </summary>
		public const System.Byte TBCD_TICS                =  (System.Byte)(0x0001);
		public const System.Byte TBCD_THUMB               =  (System.Byte)(0x0002);
		public const System.Byte TBCD_CHANNEL             =  (System.Byte)(0x0003);
		/// <summary>
		/// Drag-list notifications do not arrive under these numbers. The list box owner receives
		/// the registered message named by DRAGLISTMSGSTRING, and these codes, WM_USER + 133 to
		/// 136, appear inside that message's data.
		/// </summary>
		public const System.UInt16 DL_BEGINDRAG =  (System.UInt16)((0x0400+133));
		public const System.UInt16 DL_DRAGGING  = (System.UInt16)((0x0400+134));
		public const System.UInt16 DL_DROPPED  = (System.UInt16)((0x0400+135));
		public const System.UInt16 DL_CANCELDRAG  = (System.UInt16)((0x0400+136));
		/// <summary>
		/// Cursor values the owner returns for DL_DRAGGING; 0 means the owner has already set the
		/// cursor itself.
		/// </summary>
		public const System.Byte DL_CURSORSET = (System.Byte)(0);
		public const System.Byte DL_STOPCURSOR = (System.Byte)(1);
		public const System.Byte DL_COPYCURSOR = (System.Byte)(2);
		public const System.Byte DL_MOVECURSOR = (System.Byte)(3);
		/// <summary>
		/// Passed to RegisterWindowMessage to get the message number that drag lists made by
		/// MakeDragList send to their owner; that number is only known at run time.
		/// </summary>
		public const System.String DRAGLISTMSGSTRING = "commctrl_DragListMsg";
		// UpDown Module
		public const System.String UPDOWN_CLASS = "msctls_updown32";
		/// <summary>
		/// Limits of an up-down control's 16-bit range: 0x7fff is 32767 and -0x7fff is -32767.
		/// Wider ranges need UDM_SETRANGE32.
		/// </summary>
		public const System.UInt16 UD_MAXVAL		= (System.UInt16)(0x7fff);
		public const System.Int16 UD_MINVAL		= (System.Int16)(-0x7fff);
		/// <summary>
		/// Up-down styles. UDS_SETBUDDYINT makes the control write its position as text into the
		/// buddy window, and UDS_AUTOBUDDY takes the previous window in Z-order as the buddy.
		/// UDS_ALIGNRIGHT and UDS_ALIGNLEFT are separate bits.
		/// </summary>
		public const System.Byte UDS_WRAP		= (System.Byte)(0x0001);
		public const System.Byte UDS_SETBUDDYINT	= (System.Byte)(0x0002);
		public const System.Byte UDS_ALIGNRIGHT	= (System.Byte)(0x0004);
		public const System.Byte UDS_ALIGNLEFT	= (System.Byte)(0x0008);
		public const System.Byte UDS_AUTOBUDDY	= (System.Byte)(0x0010);
		public const System.Byte UDS_ARROWKEYS	= (System.Byte)(0x0020);
		public const System.Byte UDS_HORZ		= (System.Byte)(0x0040);
		public const System.Byte UDS_NOTHOUSANDS	= (System.Byte)(0x0080);
		public const System.UInt16 UDS_HOTTRACK       = (System.UInt16)(0x0100);
		/// <summary>
		/// Up-down messages are WM_USER + 101 to 112. UDM_SETRANGE packs the upper limit in the low
		/// word and the lower limit in the high word, so 0 to 10 is sent as 10. UDM_SETRANGE32
		/// instead passes the lower limit in wParam and the upper limit in lParam, unpacked.
		/// </summary>
		public const System.UInt16 UDM_SETRANGE       = (System.UInt16)((0x0400+101));
		public const System.UInt16 UDM_GETRANGE       = (System.UInt16)((0x0400+102));
		public const System.UInt16 UDM_SETPOS         = (System.UInt16)((0x0400+103));
		public const System.UInt16 UDM_GETPOS         = (System.UInt16)((0x0400+104));
		public const System.UInt16 UDM_SETBUDDY       = (System.UInt16)((0x0400+105));
		public const System.UInt16 UDM_GETBUDDY       = (System.UInt16)((0x0400+106));
		public const System.UInt16 UDM_SETACCEL       = (System.UInt16)((0x0400+107));
		public const System.UInt16 UDM_GETACCEL       = (System.UInt16)((0x0400+108));
		public const System.UInt16 UDM_SETBASE        = (System.UInt16)((0x0400+109));
		public const System.UInt16 UDM_GETBASE        = (System.UInt16)((0x0400+110));
		public const System.UInt16 UDM_SETRANGE32     = (System.UInt16)((0x0400+111));  // wParam & lParam are LONGs
		public const System.UInt16 UDM_GETRANGE32     = (System.UInt16)((0x0400+112)); // wParam & lParam are LONG*'s
		public const System.UInt16 UDM_SETUNICODEFORMAT = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 UDM_GETUNICODEFORMAT = (System.UInt16)(CCM_GETUNICODEFORMAT);
		/// <summary>
		/// Equals -721 - 1 = -722. It is sent before the position changes, and a nonzero reply
		/// cancels the change.
		/// </summary>
		public const System.Int16 UDN_DELTAPOS = (System.Int16)((UDN_FIRST - 1));
		// ProgressBar Module
		public const System.String PROGRESS_CLASS	= "msctls_progress32";
		/// <summary>
		/// Progress-bar styles: a smooth fill instead of segments, and filling from bottom to top.
		/// </summary>
		public const System.Byte PBS_SMOOTH	= (System.Byte)(0x01);
		public const System.Byte PBS_VERTICAL	= (System.Byte)(0x04);
		/// <summary>
		/// PBM_SETRANGE packs the minimum in the low word and the maximum in the high word,
		/// limiting both to 0..65535; PBM_SETRANGE32 passes the low end in wParam and the high end
		/// in lParam. PBM_STEPIT advances by the amount set with PBM_SETSTEP and starts over from
		/// the minimum once the position passes the maximum.
		/// </summary>
		public const System.UInt16 PBM_SETRANGE   = (System.UInt16)((0x0400+1));
		public const System.UInt16 PBM_SETPOS     = (System.UInt16)((0x0400+2));
		public const System.UInt16 PBM_DELTAPOS   = (System.UInt16)((0x0400+3));
		public const System.UInt16 PBM_SETSTEP    = (System.UInt16)((0x0400+4));
		public const System.UInt16 PBM_STEPIT     = (System.UInt16)((0x0400+5));
		public const System.UInt16 PBM_SETRANGE32     = (System.UInt16)((0x0400+6));   // lParam = high, wParam = low
		public const System.UInt16 PBM_GETRANGE       = (System.UInt16)((0x0400+7));   // wParam = return (TRUE ? low : high). lParam = PPBRANGE or NULL
		public const System.UInt16 PBM_GETPOS         = (System.UInt16)((0x0400+8));
		public const System.UInt16 PBM_SETBARCOLOR    = (System.UInt16)((0x0400+9));    // lParam = bar color
		public const System.UInt16 PBM_SETBKCOLOR     = (CCM_FIRST + 1);    // set bk color
		// HotKey Module
		public const System.Byte HOTKEYF_SHIFT	= (System.Byte)(0x01);
		/// <summary>
		/// Modifier bits a hot-key control packs into the high byte of the value HKM_GETHOTKEY
		/// returns, with the virtual-key code in the low byte; Ctrl+Shift+A is (0x03 &lt;&lt; 8) |
		/// 0x41 = 0x341.
		/// </summary>
		public const System.Byte HOTKEYF_CONTROL= (System.Byte)(0x02);
		public const System.Byte HOTKEYF_ALT	= (System.Byte)(0x04);
		public const System.Byte HOTKEYF_EXT	= (System.Byte)(0x08);
		/// <summary>
		/// Bits for HKM_SETRULES naming the modifier combinations the control rejects. Each
		/// combination is its own bit, so rejecting both unmodified keys and Shift-only keys is
		/// 0x01 | 0x02 = 3.
		/// </summary>
		public const System.Byte HKCOMB_NONE	= (System.Byte)(0x0001);
		public const System.Byte HKCOMB_S		= (System.Byte)(0x0002);
		public const System.Byte HKCOMB_C		= (System.Byte)(0x0004);
		public const System.Byte HKCOMB_A		= (System.Byte)(0x0008);
		public const System.Byte HKCOMB_SC		= (System.Byte)(0x0010);
		public const System.Byte HKCOMB_SA		= (System.Byte)(0x0020);
		public const System.Byte HKCOMB_CA		= (System.Byte)(0x0040);
		public const System.Byte HKCOMB_SCA		= (System.Byte)(0x0080);
		/// <summary>
		/// HKM_SETRULES takes the rejected HKCOMB_ bits in wParam and, in the low word of lParam,
		/// the HOTKEYF_ modifiers to use when a rejected combination is entered.
		/// </summary>
		public const System.UInt16 HKM_SETHOTKEY           = (0x0400+1);
		public const System.UInt16 HKM_GETHOTKEY           = (0x0400+2);
		public const System.UInt16 HKM_SETRULES            = (0x0400+3);
		public const System.String  HOTKEYCLASS        = "msctls_hotkey32";
		/// <summary>
		/// Placement styles shared by toolbar, rebar and status windows. CCS_TOP (1), CCS_NOMOVEY
		/// (2) and CCS_BOTTOM (3) are values, not separate bits: bottom sets both low bits.
		/// CCS_VERT (0x80) turns them sideways, giving CCS_LEFT = 0x81, CCS_RIGHT = 0x83 and
		/// CCS_NOMOVEX = 0x82.
		/// </summary>
		public const System.Byte CCS_TOP                       = (System.Byte)(0x00000001);
		public const System.Byte CCS_NOMOVEY                   = (System.Byte)(0x00000002);
		public const System.Byte CCS_BOTTOM                    = (System.Byte)(0x00000003);
		public const System.Byte CCS_NORESIZE                  = (System.Byte)(0x00000004);
		public const System.Byte CCS_NOPARENTALIGN             = (System.Byte)(0x00000008);
		public const System.Byte CCS_ADJUSTABLE                = (System.Byte)(0x00000020);
		public const System.Byte CCS_NODIVIDER                 = (System.Byte)(0x00000040);
		public const System.Byte CCS_VERT                      = (System.Byte)(0x00000080);
		public const System.Byte CCS_LEFT                      = (CCS_VERT | CCS_TOP);
		public const System.Byte CCS_RIGHT               = (CCS_VERT | CCS_BOTTOM);
		public const System.Byte CCS_NOMOVEX             = (CCS_VERT | CCS_NOMOVEY);
		//  ListView Module
		public const System.String  WC_LISTVIEW         = "SysListView32";
		/// <summary>
		/// List-view window styles. The low two bits hold a view value, not flags: 0 icon, 1
		/// report, 2 small icon, 3 list, read with LVS_TYPEMASK (3), so style &amp; 3 == 1 means
		/// report view. LVS_TYPESTYLEMASK (0xFC00) covers the higher styles, including alignment
		/// and header options.
		/// </summary>
		public const System.Byte LVS_ICON                = (System.Byte)(0x0000); // Default
		public const System.Byte LVS_REPORT              = (System.Byte)(0x0001);
		public const System.Byte LVS_SMALLICON           = (System.Byte)(0x0002);
		public const System.Byte LVS_LIST                = (System.Byte)(0x0003);
		public const System.Byte LVS_TYPEMASK            = (System.Byte)(0x0003);
		public const System.Byte LVS_SINGLESEL           = (System.Byte)(0x0004);
		public const System.Byte LVS_SHOWSELALWAYS       = (System.Byte)(0x0008);
		public const System.Byte LVS_SORTASCENDING       = (System.Byte)(0x0010);
		public const System.Byte LVS_SORTDESCENDING      = (System.Byte)(0x0020);
		public const System.Byte LVS_SHAREIMAGELISTS     = (System.Byte)(0x0040);
		public const System.Byte LVS_NOLABELWRAP         = (System.Byte)(0x0080);
		public const System.UInt16 LVS_AUTOARRANGE        = (System.UInt16)(0x0100);
		public const System.UInt16 LVS_EDITLABELS          = (System.UInt16)(0x0200);
		public const System.UInt16 LVS_OWNERDATA          = (System.UInt16)(0x1000);
		public const System.UInt16 LVS_NOSCROLL       = (System.UInt16)(0x2000);
		public const System.UInt16 LVS_TYPESTYLEMASK    = (System.UInt16)(0xfc00);
		public const System.Byte LVS_ALIGNTOP            = (System.Byte)(0x0000); // Default
		public const System.UInt16 LVS_ALIGNLEFT          = (System.UInt16)(0x0800);
		/// <summary>
		/// Alignment is also a value, held in the bits 0x0C00: top is 0 and left is 0x800.
		/// </summary>
		public const System.UInt16 LVS_ALIGNMASK          = (System.UInt16)(0x0c00);
		public const System.UInt16 LVS_OWNERDRAWFIXED     = (System.UInt16)(0x0400);
		public const System.UInt16 LVS_NOCOLUMNHEADER     = (System.UInt16)(0x4000);
		public const System.UInt16 LVS_NOSORTHEADER       = (System.UInt16)(0x8000);
		/// <summary>
		/// Extended list-view styles are set with LVM_SETEXTENDEDLISTVIEWSTYLE, not in the window
		/// style, so LVS_EX_GRIDLINES (1) and LVS_REPORT (1) do not clash. That message takes a
		/// mask in wParam and the values in lParam; mask LVS_EX_FULLROWSELECT with value 0 clears
		/// only that style.
		/// </summary>
		public const System.Byte LVS_EX_GRIDLINES        = (System.Byte)(0x00000001);
		public const System.Byte LVS_EX_SUBITEMIMAGES    = (System.Byte)(0x00000002);
		public const System.Byte LVS_EX_CHECKBOXES       = (System.Byte)(0x00000004);
		public const System.Byte LVS_EX_TRACKSELECT      = (System.Byte)(0x00000008);
		public const System.Byte LVS_EX_HEADERDRAGDROP   = (System.Byte)(0x00000010);
		public const System.Byte LVS_EX_FULLROWSELECT    = (System.Byte)(0x00000020); // applies to report mode only
		public const System.Byte LVS_EX_ONECLICKACTIVATE = (System.Byte)(0x00000040);
		public const System.Byte LVS_EX_TWOCLICKACTIVATE = (System.Byte)(0x00000080);
		public const System.UInt16 LVS_EX_FLATSB          = (System.UInt16)(0x00000100);
		public const System.UInt16 LVS_EX_REGIONAL        = (System.UInt16)(0x00000200);
		public const System.UInt16 LVS_EX_INFOTIP         = (System.UInt16)(0x00000400); // listview does InfoTips for you
		public const System.UInt16 LVS_EX_UNDERLINEHOT    = (System.UInt16)(0x00000800);
		public const System.UInt16 LVS_EX_UNDERLINECOLD   = (System.UInt16)(0x00001000);
		public const System.UInt16 LVS_EX_MULTIWORKAREAS  = (System.UInt16)(0x00002000);
		public const System.UInt16 LVM_SETUNICODEFORMAT    = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 LVM_GETUNICODEFORMAT    = (System.UInt16)(CCM_GETUNICODEFORMAT);
		/// <summary>
		/// List-view messages are LVM_FIRST (0x1000) plus an offset. Text-bearing messages have
		/// ANSI forms at low offsets and Unicode forms from 75 upward, and the unsuffixed names
		/// equal the Unicode ones, so LVM_INSERTITEM is 0x1000 + 77 = 0x104D.
		/// </summary>
		public const System.UInt16 LVM_GETBKCOLOR          = (System.UInt16)((LVM_FIRST + 0));
		public const System.UInt16 LVM_SETBKCOLOR          = (System.UInt16)((LVM_FIRST + 1));
		public const System.UInt16 LVM_GETIMAGELIST        = (System.UInt16)((LVM_FIRST + 2));
		/// <summary>
		/// Selects the image list that LVM_SETIMAGELIST and LVM_GETIMAGELIST address: 0 large
		/// icons, 1 small icons, 2 state images.
		/// </summary>
		public const System.Byte LVSIL_NORMAL = (System.Byte)(0);
		public const System.Byte LVSIL_SMALL = (System.Byte)(1);
		public const System.Byte LVSIL_STATE = (System.Byte)(2);
		public const System.UInt16 LVM_SETIMAGELIST        = (System.UInt16)((LVM_FIRST + 3));
		public const System.UInt16 LVM_GETITEMCOUNT        = (System.UInt16)((LVM_FIRST + 4));
		/// <summary>
		/// Mask bits of the list-view item structure naming the valid fields for LVM_GETITEM,
		/// LVM_SETITEM and LVM_INSERTITEM. A field whose bit is clear is ignored, so setting only
		/// the text needs LVIF_TEXT (1).
		/// </summary>
		public const System.Byte LVIF_TEXT        = (System.Byte)(0x00000001);
		public const System.Byte LVIF_IMAGE       = (System.Byte)(0x00000002);
		public const System.Byte LVIF_PARAM       = (System.Byte)(0x00000004);
		public const System.Byte LVIF_STATE       = (System.Byte)(0x00000008);
		public const System.Byte LVIF_INDENT      = (System.Byte)(0x00000010);
		public const System.UInt16 LVIF_NORECOMPUTE = (System.UInt16)(0x00000800);
		/// <summary>
		/// Item state bits, changed through LVM_SETITEMSTATE together with a state mask so only
		/// masked bits move. Bits 8 to 11 hold a one-based overlay number and bits 12 to 15 a
		/// one-based state-image number. With check boxes, image 1 is unchecked and 2 is checked,
		/// stored as 1 &lt;&lt; 12 = 0x1000 and 2 &lt;&lt; 12 = 0x2000.
		/// </summary>
		public const System.Byte LVIS_FOCUSED = (System.Byte)(0x0001);
		public const System.Byte LVIS_SELECTED = (System.Byte)(0x0002);
		public const System.Byte LVIS_CUT = (System.Byte)(0x0004);
		public const System.Byte LVIS_DROPHILITED = (System.Byte)(0x0008);
		public const System.Byte LVIS_ACTIVATING = (System.Byte)(0x0020);
		public const System.UInt16 LVIS_OVERLAYMASK = (System.UInt16)(0x0F00);
		public const System.UInt16 LVIS_STATEIMAGEMASK = (System.UInt16)(0xF000);
		/// <summary>
		/// Callback markers: -1 in the text pointer, image or indent field makes the control ask
		/// its parent for the value through LVN_GETDISPINFO. They are SByte, so a wider field takes
		/// them sign-extended; a 32-bit field holds 0xFFFFFFFF.
		/// </summary>
		public const System.SByte I_INDENTCALLBACK    = (System.SByte)(-1);
		public const System.SByte LPSTR_TEXTCALLBACKA = (System.SByte)(-1);
		public const System.SByte LPSTR_TEXTCALLBACKW = (System.SByte)(-1);
		public const System.SByte LPSTR_TEXTCALLBACK    = LPSTR_TEXTCALLBACKW;
		public const System.SByte I_IMAGECALLBACK     = (System.SByte)(-1);
		public const System.UInt16 LVM_GETITEMA         = (System.UInt16)((LVM_FIRST + 5));
		public const System.UInt16 LVM_SETITEMA         = (System.UInt16)((LVM_FIRST + 6));
		public const System.UInt16 LVM_INSERTITEMA      = (System.UInt16)((LVM_FIRST + 7));
		public const System.UInt16 LVM_GETITEMW         = (System.UInt16)((LVM_FIRST + 75));
		public const System.UInt16 LVM_SETITEMW         = (System.UInt16)((LVM_FIRST + 76));
		public const System.UInt16 LVM_INSERTITEMW      = (System.UInt16)((LVM_FIRST + 77));
		public const System.UInt16 LVM_GETITEM          = LVM_GETITEMW;
		public const System.UInt16 LVM_SETITEM          = LVM_SETITEMW;
		public const System.UInt16 LVM_INSERTITEM       = LVM_INSERTITEMW;
		public const System.UInt16 LVM_DELETEITEM        = (System.UInt16)((LVM_FIRST + 8));
		public const System.UInt16 LVM_DELETEALLITEMS    = (System.UInt16)((LVM_FIRST + 9));
		/// <summary>
		/// The callback mask lists the state bits the control does not store itself and asks the
		/// parent for instead.
		/// </summary>
		public const System.UInt16 LVM_GETCALLBACKMASK   = (System.UInt16)((LVM_FIRST + 10));
		public const System.UInt16 LVM_SETCALLBACKMASK   = (System.UInt16)((LVM_FIRST + 11));
		/// <summary>
		/// Flags for LVM_GETNEXTITEM. The state bits 1 to 8 limit the search to items in that
		/// state, and the bits 0x100 to 0x800 choose a direction. wParam is the start index, and -1
		/// starts before the first item, so -1 with LVNI_SELECTED finds the first selected item.
		/// </summary>
		public const System.Byte LVNI_ALL            = (System.Byte)(0x0000);
		public const System.Byte LVNI_FOCUSED        = (System.Byte)(0x0001);
		public const System.Byte LVNI_SELECTED       = (System.Byte)(0x0002);
		public const System.Byte LVNI_CUT            = (System.Byte)(0x0004);
		public const System.Byte LVNI_DROPHILITED    = (System.Byte)(0x0008);
		public const System.UInt16 LVNI_ABOVE          = (System.UInt16)(0x0100);
		public const System.UInt16 LVNI_BELOW          = (System.UInt16)(0x0200);
		public const System.UInt16 LVNI_TOLEFT         = (System.UInt16)(0x0400);
		public const System.UInt16 LVNI_TORIGHT        = (System.UInt16)(0x0800);
		public const System.UInt16 LVM_GETNEXTITEM     = (System.UInt16)((LVM_FIRST + 12));
		/// <summary>
		/// Flags of the find structure for LVM_FINDITEM. They match by item data, by exact string
		/// or by string prefix (LVFI_PARTIAL with LVFI_STRING), can wrap past the last item, or
		/// find the item nearest a point.
		/// </summary>
		public const System.Byte LVFI_PARAM       = (System.Byte)(0x0001);
		public const System.Byte LVFI_STRING      = (System.Byte)(0x0002);
		public const System.Byte LVFI_PARTIAL     = (System.Byte)(0x0008);
		public const System.Byte LVFI_WRAP        = (System.Byte)(0x0020);
		public const System.Byte LVFI_NEARESTXY   = (System.Byte)(0x0040);
		public const System.UInt16 LVM_FINDITEMA        = (System.UInt16)((LVM_FIRST + 13));
		public const System.UInt16 LVM_FINDITEMW        = (System.UInt16)((LVM_FIRST + 83));
		public const System.UInt16 LVM_FINDITEM         = LVM_FINDITEMW;
		/// <summary>
		/// Selects which rectangle LVM_GETITEMRECT returns. The code is stored in the left field of
		/// the rectangle passed in lParam before the message is sent.
		/// </summary>
		public const System.Byte LVIR_BOUNDS    = (System.Byte)(0);
		public const System.Byte LVIR_ICON      = (System.Byte)(1);
		public const System.Byte LVIR_LABEL     = (System.Byte)(2);
		public const System.Byte LVIR_SELECTBOUNDS = (System.Byte)(3);
		public const System.UInt16 LVM_GETITEMRECT       = (System.UInt16)((LVM_FIRST + 14));
		public const System.UInt16 LVM_SETITEMPOSITION   = (System.UInt16)((LVM_FIRST + 15));
		public const System.UInt16 LVM_GETITEMPOSITION   = (System.UInt16)((LVM_FIRST + 16));
		public const System.UInt16 LVM_GETSTRINGWIDTHA   = (System.UInt16)((LVM_FIRST + 17));
		public const System.UInt16 LVM_GETSTRINGWIDTHW   = (System.UInt16)((LVM_FIRST + 87));
		public const System.UInt16 LVM_GETSTRINGWIDTH     = LVM_GETSTRINGWIDTHW;
		/// <summary>
		/// Hit-test flags from LVM_HITTEST. LVHT_ONITEM is 2 | 4 | 8 = 14, cast back to Byte from
		/// the int the OR produces, so (flags &amp; LVHT_ONITEM) != 0 accepts any part of an item.
		/// </summary>
		public const System.Byte LVHT_NOWHERE                = (System.Byte)(0x0001);
		public const System.Byte LVHT_ONITEMICON             = (System.Byte)(0x0002);
		public const System.Byte LVHT_ONITEMLABEL            = (System.Byte)(0x0004);
		public const System.Byte LVHT_ONITEMSTATEICON   = (System.Byte)(0x0008);
		public const System.Byte LVHT_ONITEM            = (System.Byte)((LVHT_ONITEMICON | LVHT_ONITEMLABEL | LVHT_ONITEMSTATEICON));
		public const System.Byte LVHT_ABOVE                  = (System.Byte)(0x0008);
		public const System.Byte LVHT_BELOW                  = (System.Byte)(0x0010);
		public const System.Byte LVHT_TORIGHT                = (System.Byte)(0x0020);
		public const System.Byte LVHT_TOLEFT                 = (System.Byte)(0x0040);
		public const System.UInt16 LVM_HITTEST           = (System.UInt16)((LVM_FIRST + 18));
		/// <summary>
		/// Takes the item index in wParam; a nonzero lParam accepts an item that is already partly
		/// visible.
		/// </summary>
		public const System.UInt16 LVM_ENSUREVISIBLE     = (System.UInt16)((LVM_FIRST + 19));
		public const System.UInt16 LVM_SCROLL            = (System.UInt16)((LVM_FIRST + 20));
		public const System.UInt16 LVM_REDRAWITEMS       = (System.UInt16)((LVM_FIRST + 21));
		/// <summary>
		/// Alignment codes for LVM_ARRANGE. Values 0 to 5 are ordinal, while 0x100 and 0x200 are
		/// separate sort bits.
		/// </summary>
		public const System.Byte LVA_DEFAULT         = (System.Byte)(0x0000);
		public const System.Byte LVA_ALIGNLEFT       = (System.Byte)(0x0001);
		public const System.Byte LVA_ALIGNTOP        = (System.Byte)(0x0002);
		public const System.Byte LVA_ALIGNRIGHT        = (System.Byte)(0x0003);
		public const System.Byte LVA_ALIGNBOTTOM      = (System.Byte)(0x0004);
		public const System.Byte LVA_SNAPTOGRID      = (System.Byte)(0x0005);
		public const System.UInt16 LVA_SORTASCENDING = (System.UInt16)(0x0100);
		public const System.UInt16 LVA_SORTDESCENDING= (System.UInt16)(0x0200);
		public const System.UInt16 LVM_ARRANGE           = (System.UInt16)((LVM_FIRST + 22));
		/// <summary>
		/// Starts in-place editing of the item whose index is in wParam. The control needs
		/// LVS_EDITLABELS and must have focus. It returns the edit control's handle, which
		/// LVM_GETEDITCONTROL also gives.
		/// </summary>
		public const System.UInt16 LVM_EDITLABELA       = (System.UInt16)((LVM_FIRST + 23));
		public const System.UInt16 LVM_EDITLABELW       = (System.UInt16)((LVM_FIRST + 118));
		public const System.UInt16 LVM_EDITLABEL       = LVM_EDITLABELW;
		public const System.UInt16 LVM_GETEDITCONTROL   = (System.UInt16)((LVM_FIRST + 24));
		/// <summary>
		/// Mask bits of the column structure for LVM_INSERTCOLUMN, LVM_SETCOLUMN and LVM_GETCOLUMN.
		/// LVCF_SUBITEM names the subitem the column shows, and LVCF_ORDER its left-to-right
		/// position.
		/// </summary>
		public const System.Byte LVCF_FMT             = (System.Byte)(0x0001);
		public const System.Byte LVCF_WIDTH           = (System.Byte)(0x0002);
		public const System.Byte LVCF_TEXT            = (System.Byte)(0x0004);
		public const System.Byte LVCF_SUBITEM         = (System.Byte)(0x0008);
		public const System.Byte LVCF_IMAGE           = (System.Byte)(0x0010);
		public const System.Byte LVCF_ORDER           = (System.Byte)(0x0020);
		/// <summary>
		/// Column format. The low two bits are an alignment value read with LVCFMT_JUSTIFYMASK: 0
		/// left, 1 right, 2 centre. The first column is shown left-aligned whatever value it is
		/// given.
		/// </summary>
		public const System.Byte LVCFMT_LEFT          = (System.Byte)(0x0000);
		public const System.Byte LVCFMT_RIGHT         = (System.Byte)(0x0001);
		public const System.Byte LVCFMT_CENTER        = (System.Byte)(0x0002);
		public const System.Byte LVCFMT_JUSTIFYMASK   = (System.Byte)(0x0003);
		public const System.UInt16 LVCFMT_IMAGE         = (System.UInt16)(0x0800);
		public const System.UInt16 LVCFMT_BITMAP_ON_RIGHT = (System.UInt16)(0x1000);
		public const System.UInt16 LVCFMT_COL_HAS_IMAGES = (System.UInt16)(0x8000);
		public const System.UInt16 LVM_GETCOLUMNA       = (System.UInt16)((LVM_FIRST + 25));
		public const System.UInt16 LVM_GETCOLUMNW       = (System.UInt16)((LVM_FIRST + 95));
		public const System.UInt16 LVM_GETCOLUMN         = LVM_GETCOLUMNW;
		public const System.UInt16 LVM_SETCOLUMNA       = (System.UInt16)((LVM_FIRST + 26));
		public const System.UInt16 LVM_SETCOLUMNW       = (System.UInt16)((LVM_FIRST + 96));
		public const System.UInt16 LVM_SETCOLUMN         = LVM_SETCOLUMNW;
		public const System.UInt16 LVM_INSERTCOLUMNA    = (System.UInt16)((LVM_FIRST + 27));
		public const System.UInt16 LVM_INSERTCOLUMNW    = (System.UInt16)((LVM_FIRST + 97));
		public const System.UInt16 LVM_INSERTCOLUMN      = LVM_INSERTCOLUMNW;
		public const System.UInt16 LVM_DELETECOLUMN      = (System.UInt16)((LVM_FIRST + 28));
		public const System.UInt16 LVM_GETCOLUMNWIDTH    = (System.UInt16)((LVM_FIRST + 29));
		/// <summary>
		/// Special widths for LVM_SETCOLUMNWIDTH, given in lParam: -1 fits the column to its widest
		/// item, and -2 to its widest item or its header text, whichever is wider.
		/// </summary>
		public const System.SByte LVSCW_AUTOSIZE              = (System.SByte)(-1);
		public const System.SByte LVSCW_AUTOSIZE_USEHEADER    = (System.SByte)(-2);
		public const System.UInt16 LVM_SETCOLUMNWIDTH    = (System.UInt16)((LVM_FIRST + 30));
		public const System.UInt16 LVM_GETHEADER         = (System.UInt16)((LVM_FIRST + 31));
		public const System.UInt16 LVM_CREATEDRAGIMAGE   = (System.UInt16)((LVM_FIRST + 33));
		public const System.UInt16 LVM_GETVIEWRECT       = (System.UInt16)((LVM_FIRST + 34));
		public const System.UInt16 LVM_GETTEXTCOLOR      = (System.UInt16)((LVM_FIRST + 35));
		public const System.UInt16 LVM_SETTEXTCOLOR      = (System.UInt16)((LVM_FIRST + 36));
		public const System.UInt16 LVM_GETTEXTBKCOLOR    = (System.UInt16)((LVM_FIRST + 37));
		public const System.UInt16 LVM_SETTEXTBKCOLOR    = (System.UInt16)((LVM_FIRST + 38));
		public const System.UInt16 LVM_GETTOPINDEX       = (System.UInt16)((LVM_FIRST + 39));
		public const System.UInt16 LVM_GETCOUNTPERPAGE   = (System.UInt16)((LVM_FIRST + 40));
		public const System.UInt16 LVM_GETORIGIN         = (System.UInt16)((LVM_FIRST + 41));
		public const System.UInt16 LVM_UPDATE            = (System.UInt16)((LVM_FIRST + 42));
		/// <summary>
		/// wParam is the item index, and -1 applies the state to every item. lParam points to an
		/// item structure whose state and state-mask fields are used.
		/// </summary>
		public const System.UInt16 LVM_SETITEMSTATE      = (System.UInt16)((LVM_FIRST + 43));
		public const System.UInt16 LVM_GETITEMSTATE      = (System.UInt16)((LVM_FIRST + 44));
		/// <summary>
		/// Fills the caller's buffer up to the length given in the item structure and returns the
		/// number of characters copied.
		/// </summary>
		public const System.UInt16 LVM_GETITEMTEXTA     = (System.UInt16)((LVM_FIRST + 45));
		public const System.UInt16 LVM_GETITEMTEXTW     = (System.UInt16)((LVM_FIRST + 115));
		public const System.UInt16 LVM_GETITEMTEXT       = LVM_GETITEMTEXTW;
		public const System.UInt16 LVM_SETITEMTEXTA     = (System.UInt16)((LVM_FIRST + 46));
		public const System.UInt16 LVM_SETITEMTEXTW     = (System.UInt16)((LVM_FIRST + 116));
		public const System.UInt16 LVM_SETITEMTEXT       = LVM_SETITEMTEXTW;
		/// <summary>
		/// lParam flags for LVM_SETITEMCOUNT on LVS_OWNERDATA lists; they stop the view from
		/// repainting everything or from scrolling when the count changes.
		/// </summary>
		public const System.Byte LVSICF_NOINVALIDATEALL  = (System.Byte)(0x00000001);
		public const System.Byte LVSICF_NOSCROLL         = (System.Byte)(0x00000002);
		public const System.UInt16 LVM_SETITEMCOUNT      = (System.UInt16)((LVM_FIRST + 47));
		/// <summary>
		/// Sorts through a comparison callback. wParam is handed to every comparison, and lParam is
		/// the callback itself, the shape matched by the SendMessage overload that takes a
		/// PFNLVCOMPARE at the end of this class.
		/// </summary>
		public const System.UInt16 LVM_SORTITEMS           = (System.UInt16)((LVM_FIRST + 48));
		public const System.UInt16 LVM_SETITEMPOSITION32  = (System.UInt16)((LVM_FIRST + 49));
		public const System.UInt16 LVM_GETSELECTEDCOUNT   = (System.UInt16)((LVM_FIRST + 50));
		public const System.UInt16 LVM_GETITEMSPACING     = (System.UInt16)((LVM_FIRST + 51));
		public const System.UInt16 LVM_GETISEARCHSTRINGA  = (System.UInt16)((LVM_FIRST + 52));
		public const System.UInt16 LVM_GETISEARCHSTRINGW= (System.UInt16)((LVM_FIRST + 117));
		public const System.UInt16 LVM_GETISEARCHSTRING= LVM_GETISEARCHSTRINGW;
		public const System.UInt16 LVM_SETICONSPACING     = (System.UInt16)((LVM_FIRST + 53));
		public const System.UInt16 LVM_SETEXTENDEDLISTVIEWSTYLE = (System.UInt16)((LVM_FIRST + 54));
		public const System.UInt16 LVM_GETEXTENDEDLISTVIEWSTYLE = (System.UInt16)((LVM_FIRST + 55));
		public const System.UInt16 LVM_GETSUBITEMRECT     = (System.UInt16)((LVM_FIRST + 56));
		public const System.UInt16 LVM_SUBITEMHITTEST     = (System.UInt16)((LVM_FIRST + 57));
		public const System.UInt16 LVM_SETCOLUMNORDERARRAY = (System.UInt16)((LVM_FIRST + 58));
		public const System.UInt16 LVM_GETCOLUMNORDERARRAY = (System.UInt16)((LVM_FIRST + 59));
		public const System.UInt16 LVM_SETHOTITEM         = (System.UInt16)((LVM_FIRST + 60));
		public const System.UInt16 LVM_GETHOTITEM         = (System.UInt16)((LVM_FIRST + 61));
		public const System.UInt16 LVM_SETHOTCURSOR       = (System.UInt16)((LVM_FIRST + 62));
		public const System.UInt16 LVM_GETHOTCURSOR       = (System.UInt16)((LVM_FIRST + 63));
		public const System.UInt16 LVM_APPROXIMATEVIEWRECT= (System.UInt16)((LVM_FIRST + 64));
		/// <summary>
		/// Largest count LVM_SETWORKAREA accepts in wParam; its lParam points to that many
		/// rectangles.
		/// </summary>
		public const System.Byte LV_MAX_WORKAREAS = (System.Byte)(16);
		public const System.UInt16 LVM_SETWORKAREA        = (System.UInt16)((LVM_FIRST + 65));
		public const System.UInt16 LVM_GETSELECTIONMARK   = (System.UInt16)((LVM_FIRST + 66));
		public const System.UInt16 LVM_SETSELECTIONMARK   = (System.UInt16)((LVM_FIRST + 67));
		public const System.UInt16 LVM_GETWORKAREAS       = (System.UInt16)((LVM_FIRST + 70));
		public const System.UInt16 LVM_SETHOVERTIME       = (System.UInt16)((LVM_FIRST + 71));
		public const System.UInt16 LVM_GETHOVERTIME       = (System.UInt16)((LVM_FIRST + 72));
		public const System.UInt16 LVM_GETNUMBEROFWORKAREAS= (System.UInt16)((LVM_FIRST + 73));
		public const System.UInt16 LVM_SETTOOLTIPS        = (System.UInt16)((LVM_FIRST + 74));
		public const System.UInt16 LVM_GETTOOLTIPS        = (System.UInt16)((LVM_FIRST + 78));
		/// <summary>
		/// Flags of the background-image structure. A source value (none, bitmap or URL) sits in
		/// the low two bits, read with LVBKIF_SOURCE_MASK. A style (normal or tiled) sits in bit 4,
		/// read with LVBKIF_STYLE_MASK, so a tiled bitmap is 0x01 | 0x10 = 0x11.
		/// </summary>
		public const System.Byte LVBKIF_SOURCE_NONE       = (System.Byte)(0x00000000);
		public const System.Byte LVBKIF_SOURCE_HBITMAP    = (System.Byte)(0x00000001);
		public const System.Byte LVBKIF_SOURCE_URL        = (System.Byte)(0x00000002);
		public const System.Byte LVBKIF_SOURCE_MASK       = (System.Byte)(0x00000003);
		public const System.Byte LVBKIF_STYLE_NORMAL      = (System.Byte)(0x00000000);
		public const System.Byte LVBKIF_STYLE_TILE        = (System.Byte)(0x00000010);
		public const System.Byte LVBKIF_STYLE_MASK        = (System.Byte)(0x00000010);
		public const System.UInt16 LVM_SETBKIMAGEA       = (System.UInt16)((LVM_FIRST + 68));
		public const System.UInt16 LVM_SETBKIMAGEW       = (System.UInt16)((LVM_FIRST + 138));
		public const System.UInt16 LVM_GETBKIMAGEA       = (System.UInt16)((LVM_FIRST + 69));
		public const System.UInt16 LVM_GETBKIMAGEW       = (System.UInt16)((LVM_FIRST + 139));
		public const System.UInt16 LVM_SETBKIMAGE         = LVM_SETBKIMAGEW;
		public const System.UInt16 LVM_GETBKIMAGE         = LVM_GETBKIMAGEW;
		/// <summary>
		/// Modifier bits delivered with list-view item-activation notifications, telling which of
		/// Alt, Ctrl and Shift were held.
		/// </summary>
		public const System.Byte LVKF_ALT                = (System.Byte)(0x0001);
		public const System.Byte LVKF_CONTROL            = (System.Byte)(0x0002);
		public const System.Byte LVKF_SHIFT              = (System.Byte)(0x0004);
		/// <summary>
		/// List-view notifications count down from -100. Codes down to -128 fit SByte, and lower
		/// ones need Int16, so LVN_ITEMCHANGING is -100 while LVN_ODFINDITEMW is -100 - 79 = -179.
		/// An explicit SByte cast on an out-of-range constant would not compile, so the declared
		/// type follows the value.
		/// </summary>
		public const System.SByte LVN_ITEMCHANGING       = (System.SByte)(LVN_FIRST - 0);
		public const System.SByte LVN_ITEMCHANGED        = (System.SByte)(LVN_FIRST - 1);
		public const System.SByte LVN_INSERTITEM         = (System.SByte)(LVN_FIRST - 2);
		public const System.SByte LVN_DELETEITEM         = (System.SByte)(LVN_FIRST - 3);
		public const System.SByte LVN_DELETEALLITEMS     = (System.SByte)(LVN_FIRST - 4);
		public const System.SByte LVN_COLUMNCLICK        = (System.SByte)(LVN_FIRST - 8);
		public const System.SByte LVN_BEGINDRAG          = (System.SByte)(LVN_FIRST - 9);
		public const System.SByte LVN_BEGINRDRAG         = (System.SByte)(LVN_FIRST - 11);
		public const System.SByte LVN_ODCACHEHINT        = (System.SByte)(LVN_FIRST - 13);
		/// <summary>
		/// Sent only by LVS_OWNERDATA lists, which hold no items themselves and ask the parent to
		/// find one; the reply is the found index or -1.
		/// </summary>
		public const System.Int16 LVN_ODFINDITEMA        = (System.Int16)(LVN_FIRST - 52);
		public const System.Int16 LVN_ODFINDITEMW        = (System.Int16)(LVN_FIRST - 79);
		public const System.SByte LVN_ITEMACTIVATE       = (System.SByte)(LVN_FIRST - 14);
		public const System.SByte LVN_ODSTATECHANGED     = (System.SByte)(LVN_FIRST - 15);
		public const System.Int16 LVN_ODFINDITEM       = LVN_ODFINDITEMW;
		/// <summary>
		/// The ANSI label-edit codes are -105 and -106, and the Unicode ones -175 and -176, 70
		/// lower.
		/// </summary>
		public const System.SByte LVN_BEGINLABELEDITA    = (System.SByte)(LVN_FIRST - 5);
		public const System.SByte LVN_ENDLABELEDITA      = (System.SByte)(LVN_FIRST - 6);
		public const System.Int16 LVN_BEGINLABELEDITW    = (System.Int16)(LVN_FIRST - 75);
		public const System.Int16 LVN_ENDLABELEDITW      = (System.Int16)(LVN_FIRST - 76);
		public const System.Int16 LVN_BEGINLABELEDIT   = LVN_BEGINLABELEDITW;
		public const System.Int16 LVN_ENDLABELEDIT     = LVN_ENDLABELEDITW;
		/// <summary>
		/// Sent as the mouse moves over items when hot tracking is on; the value is -100 - 21 =
		/// -121.
		/// </summary>
		public const System.SByte LVN_HOTTRACK           = (System.SByte)(LVN_FIRST - 21);
		/// <summary>
		/// GETDISPINFO asks the parent to fill fields marked with the callback values above, and
		/// SETDISPINFO asks it to store changed ones. The Unicode forms lie 27 below the ANSI ones,
		/// -177 against -150.
		/// </summary>
		public const System.Int16 LVN_GETDISPINFOA       = (System.Int16)(LVN_FIRST - 50);
		public const System.Int16 LVN_SETDISPINFOA       = (System.Int16)(LVN_FIRST - 51);
		public const System.Int16 LVN_GETDISPINFOW       = (System.Int16)(LVN_FIRST - 77);
		public const System.Int16 LVN_SETDISPINFOW       = (System.Int16)(LVN_FIRST - 78);
		public const System.Int16 LVN_GETDISPINFO      = LVN_GETDISPINFOW;
		public const System.Int16 LVN_SETDISPINFO      = LVN_SETDISPINFOW;
		/// <summary>
		/// Set in the mask of a GETDISPINFO reply to make the control store the supplied data and
		/// stop asking for it.
		/// </summary>
		public const System.UInt16 LVIF_DI_SETITEM         = (System.UInt16)(0x1000);
		public const System.Int16 LVN_KEYDOWN            = (System.Int16)(LVN_FIRST - 55);
		public const System.Int16 LVN_MARQUEEBEGIN       = (System.Int16)(LVN_FIRST - 56);
		public const System.Byte LVGIT_UNFOLDED             = (System.Byte)(0x0001);
		/// <summary>
		/// Sent only when LVS_EX_INFOTIP is set; the parent writes the tip text into the buffer the
		/// notification supplies.
		/// </summary>
		public const System.Int16 LVN_GETINFOTIPA        = (System.Int16)(LVN_FIRST - 57);
		public const System.Int16 LVN_GETINFOTIPW        = (System.Int16)(LVN_FIRST - 58);
		public const System.Int16 LVN_GETINFOTIP       = LVN_GETINFOTIPW;
		// TrewView Extension
		public const System.String  WC_TREEVIEW        = "SysTreeView32";
		/// <summary>
		/// Tree-view window styles. TVS_LINESATROOT draws lines for root items only together with
		/// TVS_HASLINES, and TVS_CHECKBOXES gives each item state image 1 (unchecked) or 2
		/// (checked).
		/// </summary>
		public const System.Byte TVS_HASBUTTONS       = (System.Byte)(0x0001);
		public const System.Byte TVS_HASLINES         = (System.Byte)(0x0002);
		public const System.Byte TVS_LINESATROOT      = (System.Byte)(0x0004);
		public const System.Byte TVS_EDITLABELS       = (System.Byte)(0x0008);
		public const System.Byte TVS_DISABLEDRAGDROP  = (System.Byte)(0x0010);
		public const System.Byte TVS_SHOWSELALWAYS    = (System.Byte)(0x0020);
		public const System.Byte TVS_RTLREADING       = (System.Byte)(0x0040);
		public const System.Byte TVS_NOTOOLTIPS           = (System.Byte)(0x0080);
		public const System.UInt16 TVS_CHECKBOXES          = (System.UInt16)(0x0100);
		public const System.UInt16 TVS_TRACKSELECT         = (System.UInt16)(0x0200);
		public const System.UInt16 TVS_SINGLEEXPAND        = (System.UInt16)(0x0400);
		public const System.UInt16 TVS_INFOTIP         = (System.UInt16)(0x0800);
		public const System.UInt16 TVS_FULLROWSELECT   = (System.UInt16)(0x1000);     // ORed with TVS_HASLINES and TVS_LINESATROOT
		public const System.UInt16 TVS_NOSCROLL    = (System.UInt16)(0x2000);     // Not to Scroll horizontally
		public const System.UInt16 TVS_NONEVENHEIGHT  = (System.UInt16)(0x4000);      // Sets the height of the each item to odd height
		/// <summary>
		/// Mask bits of the tree item structure. TVIF_HANDLE says the handle field names the item
		/// for TVM_GETITEM and TVM_SETITEM, and TVIF_CHILDREN reads or sets whether the item shows
		/// an expand button.
		/// </summary>
		public const System.Byte TVIF_TEXT     = (System.Byte)(0x0001);
		public const System.Byte TVIF_IMAGE        = (System.Byte)(0x0002);
		public const System.Byte TVIF_PARAM        = (System.Byte)(0x0004);
		public const System.Byte TVIF_STATE        = (System.Byte)(0x0008);
		public const System.Byte TVIF_HANDLE       = (System.Byte)(0x0010);
		public const System.Byte TVIF_SELECTEDIMAGE     = (System.Byte)(0x0020);
		public const System.Byte TVIF_CHILDREN         = (System.Byte)(0x0040);
		public const System.Byte TVIF_INTEGRAL = (System.Byte)(0x0080);
		/// <summary>
		/// Tree item state bits. As in the list view, bits 8 to 11 hold an overlay number and bits
		/// 12 to 15 a state-image number, so a checked box is 2 &lt;&lt; 12 = 0x2000. TVIS_USERMASK
		/// shares 0xF000 with TVIS_STATEIMAGEMASK.
		/// </summary>
		public const System.Byte TVIS_FOCUSED     = (System.Byte)(0x0001);
		public const System.Byte TVIS_SELECTED     = (System.Byte)(0x0002);
		public const System.Byte TVIS_CUT       = (System.Byte)(0x0004);
		public const System.Byte TVIS_DROPHILITED    = (System.Byte)(0x0008);
		public const System.Byte TVIS_BOLD     = (System.Byte)(0x0010);
		public const System.Byte TVIS_EXPANDED      = (System.Byte)(0x0020);
		public const System.Byte TVIS_EXPANDEDONCE   = (System.Byte)(0x0040);
		public const System.Byte TVIS_EXPANDPARTIAL = (System.Byte)(0x0080);
		public const System.UInt16 TVIS_OVERLAYMASK   = (System.UInt16)(0x0F00);
		public const System.UInt16 TVIS_STATEIMAGEMASK = (System.UInt16)(0xF000);
		public const System.UInt16 TVIS_USERMASK      = (System.UInt16)(0xF000);
		/// <summary>
		/// -1 in the children field makes the tree ask its parent, through TVN_GETDISPINFO, whether
		/// the item has children.
		/// </summary>
		public const System.SByte I_CHILDRENCALLBACK = (System.SByte)(-1);
		/// <summary>
		/// Sentinel handle values are accepted where an item handle is expected: root, first,
		/// last and sort.
		/// </summary>
		public const System.Byte  TVI_ROOT      = (System.Byte)(0x0);
		/// <summary>
		/// The sentinels are negative numbers close to -65536: -0xFFFF is -65535, -0xFFFE is -65534
		/// and -0xFFFD is -65533. In the insert-after field of TVM_INSERTITEM they must be
		/// sign-extended to pointer width, not zero-extended, to be recognized.
		/// </summary>
		public const System.Int32  TVI_FIRST      = (System.Int32)(-0xFFFF);
		public const System.Int32  TVI_LAST      = (System.Int32)(-0xFFFE);
		public const System.Int32  TVI_SORT      = (System.Int32)(-0xFFFD);
		/// <summary>
		/// Tree messages are TV_FIRST (0x1100) plus an offset, with ANSI text forms at low offsets
		/// and Unicode forms from 50 upward. The unsuffixed names equal the Unicode ones, so
		/// TVM_INSERTITEM is 0x1100 + 50 = 0x1132; it returns the new item's handle, or zero on
		/// failure.
		/// </summary>
		public const System.UInt16 TVM_INSERTITEMA   = (System.UInt16)((TV_FIRST + 0));
		public const System.UInt16 TVM_INSERTITEMW   = (System.UInt16)((TV_FIRST + 50));
		public const System.UInt16 TVM_INSERTITEM     = (System.UInt16)(TVM_INSERTITEMW);
		public const System.UInt16 TVM_DELETEITEM    = (System.UInt16)((TV_FIRST + 1));
		/// <summary>
		/// wParam holds a TVE_ action and lParam the item handle.
		/// </summary>
		public const System.UInt16 TVM_EXPAND     = (System.UInt16)((TV_FIRST + 2));
		/// <summary>
		/// Expansion actions: 1 collapse, 2 expand, 3 toggle, where TVE_TOGGLE is the OR of the
		/// other two. TVE_COLLAPSERESET (0x8000) is combined with TVE_COLLAPSE to also remove the
		/// child items.
		/// </summary>
		public const System.Byte TVE_COLLAPSE          = (System.Byte)(0x0001);
		public const System.Byte TVE_EXPAND            = (System.Byte)(0x0002);
		public const System.Byte TVE_TOGGLE            = (System.Byte)(0x0003);
		public const System.UInt16 TVE_EXPANDPARTIAL    = (System.UInt16)(0x4000);
		public const System.UInt16 TVE_COLLAPSERESET     = (System.UInt16)(0x8000);
		/// <summary>
		/// Before sending, the caller writes the item handle at the start of the rectangle buffer
		/// passed in lParam; a nonzero wParam asks for the rectangle of the text only.
		/// </summary>
		public const System.UInt16 TVM_GETITEMRECT   = (System.UInt16)((TV_FIRST + 4));
		public const System.UInt16 TVM_GETCOUNT      = (System.UInt16)((TV_FIRST + 5));
		public const System.UInt16 TVM_GETINDENT     = (System.UInt16)((TV_FIRST + 6));
		public const System.UInt16 TVM_SETINDENT     = (System.UInt16)((TV_FIRST + 7));
		public const System.UInt16 TVM_GETIMAGELIST  = (System.UInt16)((TV_FIRST + 8));
		/// <summary>
		/// Image-list selectors for trees: 0 normal and 2 state; value 1 has no tree name here.
		/// </summary>
		public const System.Byte  TVSIL_NORMAL = (System.Byte)(0);
		public const System.Byte  TVSIL_STATE = (System.Byte)(2);
		public const System.UInt16 TVM_SETIMAGELIST  = (System.UInt16)((TV_FIRST + 9));
		/// <summary>
		/// wParam is a TVGN_ relation and lParam the starting item. It returns the related item's
		/// handle, or zero when there is none; TVGN_ROOT with lParam 0 gives the first root item.
		/// </summary>
		public const System.UInt16 TVM_GETNEXTITEM   = (System.UInt16)((TV_FIRST + 10));
		/// <summary>
		/// Relation codes, ordinal from 0 to 10, not bits. TVGN_CARET (9) is the selected item and
		/// TVGN_DROPHILITE (8) the drop target; TVM_SELECTITEM uses the same codes to choose which
		/// of these it sets.
		/// </summary>
		public const System.Byte  TVGN_ROOT          = (System.Byte)(0x0000);
		public const System.Byte  TVGN_NEXT          = (System.Byte)(0x0001);
		public const System.Byte  TVGN_PREVIOUS      = (System.Byte)(0x0002);
		public const System.Byte  TVGN_PARENT        = (System.Byte)(0x0003);
		public const System.Byte  TVGN_CHILD         = (System.Byte)(0x0004);
		public const System.Byte  TVGN_FIRSTVISIBLE  = (System.Byte)(0x0005);
		public const System.Byte  TVGN_NEXTVISIBLE   = (System.Byte)(0x0006);
		public const System.Byte  TVGN_PREVIOUSVISIBLE = (System.Byte)(0x0007);
		public const System.Byte  TVGN_DROPHILITE    = (System.Byte)(0x0008);
		public const System.Byte  TVGN_CARET         = (System.Byte)(0x0009);
		public const System.Byte  TVGN_LASTVISIBLE   = (System.Byte)(0x000A);
		public const System.UInt16 TVM_SELECTITEM    = (System.UInt16)((TV_FIRST + 11));
		public const System.UInt16 TVM_GETITEMA      = (System.UInt16)((TV_FIRST + 12));
		public const System.UInt16 TVM_GETITEMW      = (System.UInt16)((TV_FIRST + 62));
		public const System.UInt16 TVM_GETITEM        = (System.UInt16)(TVM_GETITEMW);
		public const System.UInt16 TVM_SETITEMA      = (System.UInt16)((TV_FIRST + 13));
		public const System.UInt16 TVM_SETITEMW      = (System.UInt16)((TV_FIRST + 63));
		public const System.UInt16 TVM_SETITEM        = (System.UInt16)(TVM_SETITEMW);
		public const System.UInt16 TVM_EDITLABELA    = (System.UInt16)((TV_FIRST + 14));
		public const System.UInt16 TVM_EDITLABELW     = (System.UInt16)((TV_FIRST + 65));
		public const System.UInt16 TVM_EDITLABEL      = (System.UInt16)(TVM_EDITLABELW);
		public const System.UInt16 TVM_GETEDITCONTROL= (System.UInt16)((TV_FIRST + 15));
		public const System.UInt16 TVM_GETVISIBLECOUNT= (System.UInt16)((TV_FIRST + 16));
		/// <summary>
		/// Takes a hit-test structure in lParam whose point, in client coordinates, the caller
		/// fills in. The control sets the structure's flags from the TVHT_ values below and returns
		/// the item handle.
		/// </summary>
		public const System.UInt16 TVM_HITTEST       = (System.UInt16)((TV_FIRST + 17));
		/// <summary>
		/// Hit-test flags. TVHT_ONITEM (0x46) is the OR of the icon, label and state-icon bits, and
		/// 0x100 to 0x800 report a point outside the client area.
		/// </summary>
		public const System.Byte TVHT_NOWHERE                = (System.Byte)(0x0001);
		public const System.Byte TVHT_ONITEMICON             = (System.Byte)(0x0002);
		public const System.Byte TVHT_ONITEMLABEL            = (System.Byte)(0x0004);
		public const System.Byte TVHT_ONITEMINDENT           = (System.Byte)(0x0008);
		public const System.Byte TVHT_ONITEMBUTTON           = (System.Byte)(0x0010);
		public const System.Byte TVHT_ONITEMRIGHT            = (System.Byte)(0x0020);
		public const System.Byte TVHT_ONITEMSTATEICON   = (System.Byte)(0x0040);
		public const System.Byte TVHT_ONITEM				= (System.Byte)((TVHT_ONITEMICON | TVHT_ONITEMLABEL | TVHT_ONITEMSTATEICON));
		public const System.UInt16 TVHT_ABOVE                  = (System.UInt16)(0x0100);
		public const System.UInt16 TVHT_BELOW                  = (System.UInt16)(0x0200);
		public const System.UInt16 TVHT_TORIGHT                = (System.UInt16)(0x0400);
		public const System.UInt16 TVHT_TOLEFT                 = (System.UInt16)(0x0800);
		public const System.UInt16 TVM_CREATEDRAGIMAGE= (System.UInt16)((TV_FIRST + 18));
		/// <summary>
		/// Sorts the children of the item in lParam by their text; TVM_SORTCHILDRENCB sorts with a
		/// caller-supplied comparison instead.
		/// </summary>
		public const System.UInt16 TVM_SORTCHILDREN  = (System.UInt16)((TV_FIRST + 19));
		public const System.UInt16 TVM_ENSUREVISIBLE = (System.UInt16)((TV_FIRST + 20));
		public const System.UInt16 TVM_SORTCHILDRENCB = (System.UInt16)((TV_FIRST + 21));
		/// <summary>
		/// Ends label editing at once; a nonzero wParam discards the edited text.
		/// </summary>
		public const System.UInt16 TVM_ENDEDITLABELNOW= (System.UInt16)((TV_FIRST + 22));
		public const System.UInt16 TVM_GETISEARCHSTRINGA    = (System.UInt16)((TV_FIRST + 23));
		public const System.UInt16 TVM_GETISEARCHSTRINGW    = (System.UInt16)((TV_FIRST + 64));
		public const System.UInt16 TVM_GETISEARCHSTRING    = (System.UInt16)(TVM_GETISEARCHSTRINGW);
		public const System.UInt16 TVM_SETTOOLTIPS           = (System.UInt16)((TV_FIRST + 24));
		public const System.UInt16 TVM_GETTOOLTIPS           = (System.UInt16)((TV_FIRST + 25));
		public const System.UInt16 TVM_SETINSERTMARK      = (System.UInt16)((TV_FIRST + 26));
		public const System.UInt16 TVM_SETUNICODEFORMAT      = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 TVM_GETUNICODEFORMAT      = (System.UInt16)(CCM_GETUNICODEFORMAT);
		/// <summary>
		/// A height of -1 restores the default item height.
		/// </summary>
		public const System.UInt16 TVM_SETITEMHEIGHT      = (System.UInt16)((TV_FIRST + 27));
		public const System.UInt16 TVM_GETITEMHEIGHT      = (System.UInt16)((TV_FIRST + 28));
		public const System.UInt16 TVM_SETBKCOLOR         = (System.UInt16)((TV_FIRST + 29));
		public const System.UInt16 TVM_SETTEXTCOLOR       = (System.UInt16)((TV_FIRST + 30));
		public const System.UInt16 TVM_GETBKCOLOR         = (System.UInt16)((TV_FIRST + 31));
		public const System.UInt16 TVM_GETTEXTCOLOR       = (System.UInt16)((TV_FIRST + 32));
		public const System.UInt16 TVM_SETSCROLLTIME      = (System.UInt16)((TV_FIRST + 33));
		public const System.UInt16 TVM_GETSCROLLTIME      = (System.UInt16)((TV_FIRST + 34));
		public const System.UInt16 TVM_SETINSERTMARKCOLOR      = (System.UInt16)((TV_FIRST + 37));
		public const System.UInt16 TVM_GETINSERTMARKCOLOR      = (System.UInt16)((TV_FIRST + 38));
		/// <summary>
		/// Tree notifications count down from TVN_FIRST (-400). Unicode forms mostly lie 49 below
		/// their ANSI twins, -451 against -402. TVN_GETINFOTIPW (-414) is the exception, one below
		/// its ANSI twin at -413.
		/// </summary>
		public const System.Int16 TVN_SELCHANGINGA        = (System.Int16)(TVN_FIRST - 1);
		public const System.Int16 TVN_SELCHANGEDA         = (System.Int16)(TVN_FIRST - 2);
		public const System.Int16 TVN_SELCHANGINGW        = (System.Int16)(TVN_FIRST - 50);
		public const System.Int16 TVN_SELCHANGEDW         = (System.Int16)(TVN_FIRST - 51);
		public const System.Int16 TVN_SELCHANGING          = TVN_SELCHANGINGW;
		public const System.Int16 TVN_SELCHANGED           = TVN_SELCHANGEDW;
		/// <summary>
		/// Cause of a selection change, reported in the action field of the selection
		/// notifications.
		/// </summary>
		public const System.Byte TVC_UNKNOWN      = (System.Byte)(0x0000);
		public const System.Byte TVC_BYMOUSE      = (System.Byte)(0x0001);
		public const System.Byte TVC_BYKEYBOARD   = (System.Byte)(0x0002);
		public const System.Int16 TVN_GETDISPINFOA        = (System.Int16)(TVN_FIRST - 3);
		public const System.Int16 TVN_SETDISPINFOA        = (System.Int16)(TVN_FIRST - 4);
		public const System.Int16 TVN_GETDISPINFOW        = (System.Int16)(TVN_FIRST - 52);
		public const System.Int16 TVN_SETDISPINFOW        = (System.Int16)(TVN_FIRST - 53);
		public const System.Int16 TVN_GETDISPINFO          = TVN_GETDISPINFOW;
		public const System.Int16 TVN_SETDISPINFO          = TVN_SETDISPINFOW;
		/// <summary>
		/// Set in a TVN_GETDISPINFO reply to make the tree store the supplied data and stop asking
		/// for it.
		/// </summary>
		public const System.UInt16 TVIF_DI_SETITEM         = (System.UInt16)(0x1000);
		public const System.Int16 TVN_ITEMEXPANDINGA      = (System.Int16)(TVN_FIRST - 5);
		public const System.Int16 TVN_ITEMEXPANDEDA       = (System.Int16)(TVN_FIRST - 6);
		public const System.Int16 TVN_BEGINDRAGA         = (System.Int16)(TVN_FIRST - 7);
		public const System.Int16 TVN_BEGINRDRAGA        = (System.Int16)(TVN_FIRST - 8);
		public const System.Int16 TVN_DELETEITEMA        = (System.Int16)(TVN_FIRST - 9);
		public const System.Int16 TVN_BEGINLABELEDITA    = (System.Int16)(TVN_FIRST - 10);
		public const System.Int16 TVN_ENDLABELEDITA      = (System.Int16)(TVN_FIRST - 11);
		public const System.Int16 TVN_GETINFOTIPA        = (System.Int16)(TVN_FIRST - 13);
		public const System.Int16 TVN_ITEMEXPANDINGW      = (System.Int16)(TVN_FIRST - 54);
		public const System.Int16 TVN_ITEMEXPANDEDW       = (System.Int16)(TVN_FIRST - 55);
		public const System.Int16 TVN_BEGINDRAGW         = (System.Int16)(TVN_FIRST - 56);
		public const System.Int16 TVN_BEGINRDRAGW        = (System.Int16)(TVN_FIRST - 57);
		public const System.Int16 TVN_DELETEITEMW        = (System.Int16)(TVN_FIRST - 58);
		public const System.Int16 TVN_BEGINLABELEDITW    = (System.Int16)(TVN_FIRST - 59);
		public const System.Int16 TVN_ENDLABELEDITW      = (System.Int16)(TVN_FIRST - 60);
		public const System.Int16 TVN_GETINFOTIPW        = (System.Int16)(TVN_FIRST - 14);
		public const System.Int16 TVN_ITEMEXPANDING        = TVN_ITEMEXPANDINGW;
		public const System.Int16 	 TVN_ITEMEXPANDED       = TVN_ITEMEXPANDEDW;
		public const System.Int16 	TVN_BEGINDRAG         = TVN_BEGINDRAGW;
		public const System.Int16 	TVN_BEGINRDRAG        = TVN_BEGINRDRAGW;
		public const System.Int16 	TVN_DELETEITEM        = TVN_DELETEITEMW;
		public const System.Int16 	TVN_BEGINLABELEDIT    = TVN_BEGINLABELEDITW;
		public const System.Int16 	TVN_ENDLABELEDIT      = TVN_ENDLABELEDITW;
		public const System.Int16 	TVN_GETINFOTIP          = TVN_GETINFOTIPW;
		/// <summary>
		/// TVN_KEYDOWN is -412 and TVN_SINGLEEXPAND -415, between the ANSI and Unicode runs.
		/// </summary>
		public const System.Int16 TVN_KEYDOWN             = (System.Int16)(TVN_FIRST - 12);
		public const System.Int16 TVN_SINGLEEXPAND        = (System.Int16)(TVN_FIRST - 15);
		/// <summary>
		/// Tree-specific custom-draw reply bit at 0x10000, above the generic CDRF_ values. Returned
		/// at item prepaint, it stops the tree from drawing that item's images.
		/// </summary>
		public const System.UInt32 TVCDRF_NOIMAGES        = (System.UInt32)(0x00010000);
		// COMBOBOXEX
		public const System.String  WC_COMBOBOXEX      = "ComboBoxEx32";
		/// <summary>
		/// Mask bits of the extended combo box's item structure; CBEIF_DI_SETITEM (0x10000000) in a
		/// GETDISPINFO reply makes the control keep the supplied data.
		/// </summary>
		public const System.Byte CBEIF_TEXT          = (System.Byte)(0x00000001);
		public const System.Byte CBEIF_IMAGE         = (System.Byte)(0x00000002);
		public const System.Byte CBEIF_SELECTEDIMAGE = (System.Byte)(0x00000004);
		public const System.Byte CBEIF_OVERLAY       = (System.Byte)(0x00000008);
		public const System.Byte CBEIF_INDENT        = (System.Byte)(0x00000010);
		public const System.Byte CBEIF_LPARAM        = (System.Byte)(0x00000020);
		public const System.UInt32 CBEIF_DI_SETITEM    = (System.UInt32)(0x10000000);
		/// <summary>
		/// Extended combo box messages are WM_USER plus an offset, except CBEM_DELETEITEM. That one
		/// is 0x144, the same number as the plain combo box's delete-string message, so deletion is
		/// requested the same way for both.
		/// </summary>
		public const System.UInt16 CBEM_INSERTITEMA  = (System.UInt16)((0x0400 + 1));
		public const System.UInt16 CBEM_SETIMAGELIST = (System.UInt16)((0x0400 + 2));
		public const System.UInt16 CBEM_GETIMAGELIST = (System.UInt16)((0x0400 + 3));
		public const System.UInt16 CBEM_GETITEMA     = (System.UInt16)((0x0400 + 4));
		public const System.UInt16 CBEM_SETITEMA     = (System.UInt16)((0x0400 + 5));
		public const System.UInt16 CBEM_DELETEITEM   = (System.UInt16)(0x0144);
		public const System.UInt16 CBEM_GETCOMBOCONTROL = (System.UInt16)((0x0400 + 6));
		public const System.UInt16 CBEM_GETEDITCONTROL = (System.UInt16)((0x0400 + 7));
		public const System.UInt16 CBEM_SETEXSTYLE = (System.UInt16)((0x0400 + 8));  // Use SetExtendedStyle
		public const System.UInt16 CBEM_GETEXSTYLE = (System.UInt16)((0x0400 + 9));  // Use GetExtendedStyle
		/// <summary>
		/// Shares WM_USER + 9 with CBEM_GETEXSTYLE; both names send the same message.
		/// </summary>
		public const System.UInt16 CBEM_GETEXTENDEDSTYLE = (System.UInt16)((0x0400 + 9));
		public const System.UInt16 CBEM_HASEDITCHANGED = (System.UInt16)((0x0400 + 10));
		public const System.UInt16 CBEM_INSERTITEMW  = (System.UInt16)((0x0400 + 11));
		public const System.UInt16 CBEM_SETITEMW     = (System.UInt16)((0x0400 + 12));
		public const System.UInt16 CBEM_GETITEMW     = (System.UInt16)((0x0400 + 13));
		public const System.UInt16 CBEM_SETEXTENDEDSTYLE = (System.UInt16)((0x0400 + 14)); // lparam == new style, wParam (optional) == mask
		public const System.UInt16 CBEM_SETUNICODEFORMAT = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 CBEM_GETUNICODEFORMAT = (System.UInt16)(CCM_GETUNICODEFORMAT);
		public const System.UInt16 CBEM_INSERTITEM    =  CBEM_INSERTITEMW;
		public const System.UInt16 CBEM_SETITEM       =  CBEM_SETITEMW;
		public const System.UInt16 CBEM_GETITEM       =  CBEM_GETITEMW;
		/// <summary>
		/// Extended styles, set with CBEM_SETEXTENDEDSTYLE, whose wParam is an optional mask; they
		/// are separate from the window styles.
		/// </summary>
		public const System.Byte CBES_EX_NOEDITIMAGE          = (System.Byte)(0x00000001);
		public const System.Byte CBES_EX_NOEDITIMAGEINDENT    = (System.Byte)(0x00000002);   // Indent the edit control when there is no edit image
		public const System.Byte CBES_EX_PATHWORDBREAKPROC    = (System.Byte)(0x00000004);
		public const System.Byte CBES_EX_NOSIZELIMIT          = (System.Byte)(0x00000008);
		public const System.Byte CBES_EX_CASESENSITIVE        = (System.Byte)(0x00000010);
		/// <summary>
		/// Extended combo box notifications count down from -800, and offset 3 is unused. The
		/// unsuffixed names equal the Unicode forms, so CBEN_ENDEDIT is -806.
		/// </summary>
		public const System.Int16 CBEN_GETDISPINFOA       = (System.Int16)((CBEN_FIRST - 0));
		public const System.Int16 CBEN_INSERTITEM         = (System.Int16)((CBEN_FIRST - 1));
		public const System.Int16 CBEN_DELETEITEM         = (System.Int16)((CBEN_FIRST - 2));
		public const System.Int16 CBEN_BEGINEDIT          = (System.Int16)((CBEN_FIRST - 4));
		public const System.Int16 CBEN_ENDEDITA           = (System.Int16)((CBEN_FIRST - 5));
		public const System.Int16 CBEN_ENDEDITW           = (System.Int16)((CBEN_FIRST - 6));
		public const System.Int16 CBEN_GETDISPINFOW       = (System.Int16)((CBEN_FIRST - 7));
		public const System.Int16 CBEN_DRAGBEGINA         = (System.Int16)((CBEN_FIRST - 8));
		public const System.Int16 CBEN_DRAGBEGINW         = (System.Int16)((CBEN_FIRST - 9));
		public const System.Int16 CBEN_ENDEDIT          = CBEN_ENDEDITW;
		public const System.Int16 CBEN_GETDISPINFO      = CBEN_GETDISPINFOW;
		public const System.Int16 CBEN_DRAGBEGIN        = CBEN_DRAGBEGINW;
		/// <summary>
		/// Ordinal reasons carried by CBEN_ENDEDIT: 1 focus lost, 2 Enter pressed, 3 Escape
		/// pressed, 4 drop-down opened.
		/// </summary>
		public const System.Byte CBENF_KILLFOCUS     = (System.Byte)(1);
		public const System.Byte CBENF_RETURN        = (System.Byte)(2);
		public const System.Byte CBENF_ESCAPE        = (System.Byte)(3);
		public const System.Byte CBENF_DROPDOWN      = (System.Byte)(4);
		/// <summary>
		/// Length in characters of the text buffer inside the drag-begin and end-edit notification
		/// structures.
		/// </summary>
		public const System.UInt16 CBEMAXSTRLEN = (System.UInt16)(260);
		// Tab Module
		public const System.String  WC_TABCONTROL      = "SysTabControl32";
		/// <summary>
		/// Tab-control styles. Several names are 0 and serve only as readable defaults: TCS_TABS,
		/// TCS_SINGLELINE and TCS_RIGHTJUSTIFY. TCS_BOTTOM and TCS_RIGHT share 0x2, with right
		/// applying when TCS_VERTICAL is also set.
		/// </summary>
		public const System.Byte TCS_SCROLLOPPOSITE   = (System.Byte)(0x0001);   // assumes multiline tab
		public const System.Byte TCS_BOTTOM           = (System.Byte)(0x0002);
		public const System.Byte TCS_RIGHT            = (System.Byte)(0x0002);
		public const System.Byte TCS_MULTISELECT      = (System.Byte)(0x0004);  // allow multi-select in button mode
		public const System.Byte TCS_FLATBUTTONS      = (System.Byte)(0x0008);
		public const System.Byte TCS_FORCEICONLEFT    = (System.Byte)(0x0010);
		public const System.Byte TCS_FORCELABELLEFT   = (System.Byte)(0x0020);
		public const System.Byte TCS_HOTTRACK         = (System.Byte)(0x0040);
		public const System.Byte TCS_VERTICAL         = (System.Byte)(0x0080);
		public const System.Byte TCS_TABS             = (System.Byte)(0x0000);
		public const System.UInt16 TCS_BUTTONS            = (System.UInt16)(0x0100);
		public const System.Byte TCS_SINGLELINE       = (System.Byte)(0x0000);
		public const System.UInt16 TCS_MULTILINE          = (System.UInt16)(0x0200);
		public const System.Byte TCS_RIGHTJUSTIFY     = (System.Byte)(0x0000);
		public const System.UInt16 TCS_FIXEDWIDTH         = (System.UInt16)(0x0400);
		public const System.UInt16 TCS_RAGGEDRIGHT        = (System.UInt16)(0x0800);
		public const System.UInt16 TCS_FOCUSONBUTTONDOWN  = (System.UInt16)(0x1000);
		public const System.UInt16 TCS_OWNERDRAWFIXED     = (System.UInt16)(0x2000);
		public const System.UInt16 TCS_TOOLTIPS           = (System.UInt16)(0x4000);
		public const System.UInt16 TCS_FOCUSNEVER         = (System.UInt16)(0x8000);
		/// <summary>
		/// Extended tab styles, set through TCM_SETEXTENDEDSTYLE rather than the window style.
		/// </summary>
		public const System.Byte TCS_EX_FLATSEPARATORS       = (System.Byte)(0x00000001);
		public const System.Byte TCS_EX_REGISTERDROP         = (System.Byte)(0x00000002);
		/// <summary>
		/// Tab messages are TCM_FIRST (0x1300) plus an offset; the item messages further down use
		/// ANSI offsets 5 to 7 and Unicode offsets 60 to 62.
		/// </summary>
		public const System.UInt16 TCM_GETIMAGELIST          = (System.UInt16)((TCM_FIRST + 2));
		public const System.UInt16 TCM_SETIMAGELIST     = (System.UInt16)((TCM_FIRST + 3));
		public const System.UInt16 TCM_GETITEMCOUNT     = (System.UInt16)((TCM_FIRST + 4));
		public const System.UInt16 TCM_DELETEITEM       = (System.UInt16)((TCM_FIRST + 8));
		public const System.UInt16 TCM_DELETEALLITEMS   = (System.UInt16)((TCM_FIRST + 9));
		public const System.UInt16 TCM_GETITEMRECT      = (System.UInt16)((TCM_FIRST + 10));
		public const System.UInt16 TCM_GETCURSEL        = (System.UInt16)((TCM_FIRST + 11));
		public const System.UInt16 TCM_SETCURSEL        = (System.UInt16)((TCM_FIRST + 12));
		public const System.UInt16 TCM_HITTEST          = (System.UInt16)((TCM_FIRST + 13));
		public const System.UInt16 TCM_SETITEMEXTRA     = (System.UInt16)((TCM_FIRST + 14));
		/// <summary>
		/// With wParam zero, shrinks the rectangle in lParam from the control's window area to its
		/// display area. With wParam nonzero, grows a display area to the window size that would
		/// hold it.
		/// </summary>
		public const System.UInt16 TCM_ADJUSTRECT       = (System.UInt16)((TCM_FIRST +  40));
		/// <summary>
		/// Packs the tab width in the low word of lParam and the height in the high word; it
		/// applies to fixed-width or owner-drawn tabs.
		/// </summary>
		public const System.UInt16 TCM_SETITEMSIZE  = (System.UInt16)((TCM_FIRST + 41));
		public const System.UInt16 TCM_REMOVEIMAGE  = (System.UInt16)((TCM_FIRST + 42));
		public const System.UInt16 TCM_SETPADDING  = (System.UInt16)((TCM_FIRST + 43));
		public const System.UInt16 TCM_GETROWCOUNT  = (System.UInt16)((TCM_FIRST + 44));
		public const System.UInt16 TCM_GETTOOLTIPS  = (System.UInt16)((TCM_FIRST + 45));
		public const System.UInt16 TCM_SETTOOLTIPS  = (System.UInt16)((TCM_FIRST + 46));
		public const System.UInt16 TCM_GETCURFOCUS  = (System.UInt16)((TCM_FIRST + 47));
		public const System.UInt16 TCM_SETCURFOCUS  = (System.UInt16)((TCM_FIRST + 48));
		public const System.UInt16 TCM_SETMINTABWIDTH = (System.UInt16)((TCM_FIRST + 49));
		public const System.UInt16 TCM_DESELECTALL = (System.UInt16)((TCM_FIRST + 50));  // wParam = fExcludeFocus (clear the focus flag?)
		public const System.UInt16 TCM_HIGHLIGHTITEM = (System.UInt16)((TCM_FIRST + 51));  // wParam = iItem, lParam = LOWORD(fHighlight)
		public const System.UInt16 TCM_SETEXTENDEDSTYLE = (System.UInt16)((TCM_FIRST + 52));  // optional wParam == mask
		public const System.UInt16 TCM_GETEXTENDEDSTYLE = (System.UInt16)((TCM_FIRST + 53));
		public const System.UInt16 TCM_SETUNICODEFORMAT = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 TCM_GETUNICODEFORMAT = (System.UInt16)(CCM_GETUNICODEFORMAT);
		/// <summary>
		/// Mask bits of the tab item structure. TCIF_STATE, together with a state mask, changes
		/// only the TCIS_ bits named in that mask.
		/// </summary>
		public const System.Byte TCIF_TEXT  = (System.Byte)(0x0001);
		public const System.Byte TCIF_IMAGE  = (System.Byte)(0x0002);
		public const System.Byte TCIF_RTLREADING  = (System.Byte)(0x0004);
		public const System.Byte TCIF_PARAM  = (System.Byte)(0x0008);
		public const System.Byte TCIF_STATE  = (System.Byte)(0x0010);
		public const System.Byte TCIS_BUTTONPRESSED  = (System.Byte)(0x0001);
		public const System.Byte TCIS_HIGHLIGHTED  = (System.Byte)(0x0002);
		public const System.UInt16 TCM_GETITEMA     = (System.UInt16)((TCM_FIRST + 5));
		public const System.UInt16 TCM_SETITEMA     = (System.UInt16)((TCM_FIRST + 6));
		public const System.UInt16 TCM_INSERTITEMA  = (System.UInt16)((TCM_FIRST + 7));
		public const System.UInt16 TCM_GETITEMW     = (System.UInt16)((TCM_FIRST + 60));
		public const System.UInt16 TCM_SETITEMW     = (System.UInt16)((TCM_FIRST + 61));
		public const System.UInt16 TCM_INSERTITEMW  = (System.UInt16)((TCM_FIRST + 62));
		public const System.UInt16 TCM_GETITEM   = TCM_GETITEMW;
		public const System.UInt16 TCM_SETITEM   = TCM_SETITEMW;
		public const System.UInt16 TCM_INSERTITEM   = TCM_INSERTITEMW;
		/// <summary>
		/// Hit-test flags from TCM_HITTEST; TCHT_ONITEM is icon | label = 6.
		/// </summary>
		public const System.Byte TCHT_NOWHERE          = (System.Byte)(0x0001);
		public const System.Byte TCHT_ONITEMICON       = (System.Byte)(0x0002);
		public const System.Byte TCHT_ONITEMLABEL      = (System.Byte)(0x0004);
		public const System.Byte TCHT_ONITEM  = (System.Byte)((TCHT_ONITEMICON | TCHT_ONITEMLABEL));
		/// <summary>
		/// Tab notifications count down from -550. -551 comes after the current tab changed and
		/// -552 before; a nonzero reply to TCN_SELCHANGING keeps the current tab.
		/// </summary>
		public const System.Int16 TCN_KEYDOWN         = (System.Int16)(TCN_FIRST - 0);
		public const System.Int16 TCN_SELCHANGE       = (System.Int16)(TCN_FIRST - 1);
		public const System.Int16 TCN_SELCHANGING     = (System.Int16)(TCN_FIRST - 2);
		public const System.Int16 TCN_GETOBJECT       = (System.Int16)(TCN_FIRST - 3);
		public const System.String  ANIMATE_CLASS     = "SysAnimate32";
		/// <summary>
		/// Animation styles; ACS_AUTOPLAY starts playback as soon as a clip is opened.
		/// </summary>
		public const System.Byte ACS_CENTER           = (System.Byte)(0x0001);
		public const System.Byte ACS_TRANSPARENT      = (System.Byte)(0x0002);
		public const System.Byte ACS_AUTOPLAY         = (System.Byte)(0x0004);
		public const System.Byte ACS_TIMER            = (System.Byte)(0x0008);    // don't use threads... use timers
		/// <summary>
		/// ACM_OPEN equals the Unicode form at WM_USER + 103. ACM_PLAY takes a repeat count in
		/// wParam, where -1 repeats forever, and the start and end frames in the low and high words
		/// of lParam.
		/// </summary>
		public const System.UInt16 ACM_OPENA          = (System.UInt16)(0x0400 + 100);
		public const System.UInt16 ACM_OPENW          = (System.UInt16)(0x0400 + 103);
		public const System.UInt16 ACM_OPEN            = ACM_OPENW;
		public const System.UInt16 ACM_PLAY           = (System.UInt16)(0x0400 + 101);
		public const System.UInt16 ACM_STOP           = (System.UInt16)(0x0400 + 102);
		/// <summary>
		/// Codes sent through WM_COMMAND, not WM_NOTIFY, when playback starts (1) or stops (2).
		/// </summary>
		public const System.Byte ACN_START           = (System.Byte)(1);
		public const System.Byte ACN_STOP            = (System.Byte)(2);
		public const System.String  MONTHCAL_CLASS    = "SysMonthCal32";
		/// <summary>
		/// Shares 0x1000 with LVM_FIRST and DTM_FIRST, so the MCM_ numbers must only go to a
		/// month-calendar window.
		/// </summary>
		public const System.UInt16 MCM_FIRST             = (System.UInt16)(0x1000);
		public const System.UInt16 MCM_GETCURSEL         = (System.UInt16)((MCM_FIRST + 1));
		public const System.UInt16 MCM_SETCURSEL         = (System.UInt16)((MCM_FIRST + 2));
		public const System.UInt16 MCM_GETMAXSELCOUNT    = (System.UInt16)((MCM_FIRST + 3));
		public const System.UInt16 MCM_SETMAXSELCOUNT    = (System.UInt16)((MCM_FIRST + 4));
		public const System.UInt16 MCM_GETSELRANGE       = (System.UInt16)((MCM_FIRST + 5));
		public const System.UInt16 MCM_SETSELRANGE       = (System.UInt16)((MCM_FIRST + 6));
		public const System.UInt16 MCM_GETMONTHRANGE     = (System.UInt16)((MCM_FIRST + 7));
		public const System.UInt16 MCM_SETDAYSTATE       = (System.UInt16)((MCM_FIRST + 8));
		public const System.UInt16 MCM_GETMINREQRECT     = (System.UInt16)((MCM_FIRST + 9));
		public const System.UInt16 MCM_SETCOLOR          = (System.UInt16)((MCM_FIRST + 10));
		public const System.UInt16 MCM_GETCOLOR          = (System.UInt16)((MCM_FIRST + 11));
		public const System.UInt16 MCM_SETTODAY          = (System.UInt16)((MCM_FIRST + 12));
		public const System.UInt16 MCM_GETTODAY          = (System.UInt16)((MCM_FIRST + 13));
		public const System.UInt16 MCM_HITTEST           = (System.UInt16)((MCM_FIRST + 14));
		/// <summary>
		/// The day index runs from 0 for Monday to 6 for Sunday.
		/// </summary>
		public const System.UInt16 MCM_SETFIRSTDAYOFWEEK = (System.UInt16)((MCM_FIRST + 15));
		public const System.UInt16 MCM_GETFIRSTDAYOFWEEK = (System.UInt16)((MCM_FIRST + 16));
		public const System.UInt16 MCM_GETRANGE          = (System.UInt16)((MCM_FIRST + 17));
		public const System.UInt16 MCM_SETRANGE          = (System.UInt16)((MCM_FIRST + 18));
		public const System.UInt16 MCM_GETMONTHDELTA     = (System.UInt16)((MCM_FIRST + 19));
		public const System.UInt16 MCM_SETMONTHDELTA     = (System.UInt16)((MCM_FIRST + 20));
		public const System.UInt16 MCM_GETMAXTODAYWIDTH  = (System.UInt16)((MCM_FIRST + 21));
		public const System.UInt16 MCM_SETUNICODEFORMAT  = (System.UInt16)(CCM_SETUNICODEFORMAT);
		public const System.UInt16 MCM_GETUNICODEFORMAT  = (System.UInt16)(CCM_GETUNICODEFORMAT);

		/// <summary>
		/// Hit-test results from MCM_HITTEST. Bits 16 and 17 hold an area value: 0x10000 title,
		/// 0x20000 calendar, 0x30000 today link. Low bits name the part, and 0x1000000 or 0x2000000
		/// mark next- or previous-month elements, so MCHT_TITLEBTNNEXT = 0x10000 | 0x1000000 | 3 =
		/// 0x1010003. The today-link area has both area bits set, so compare the whole area value.
		/// </summary>
		public const System.UInt32 MCHT_TITLE              = (System.UInt32)(0x00010000);
		public const System.UInt32 MCHT_CALENDAR           = (System.UInt32)(0x00020000);
		public const System.UInt32 MCHT_TODAYLINK          = (System.UInt32)(0x00030000);

		public const System.UInt32 MCHT_NEXT               = (System.UInt32)(0x01000000);
		public const System.UInt32 MCHT_PREV               = (System.UInt32)(0x02000000);

		public const System.Byte MCHT_NOWHERE = (System.Byte)(0x00000000);
		public const System.UInt32 MCHT_TITLEBK     = (System.UInt32)(MCHT_TITLE);
		public const System.UInt32 MCHT_TITLEMONTH    = (System.UInt32)(MCHT_TITLE | 0x0001);
		public const System.UInt32 MCHT_TITLEYEAR    = (System.UInt32)(MCHT_TITLE | 0x0002);
		public const System.UInt32 MCHT_TITLEBTNNEXT   = (System.UInt32)(MCHT_TITLE | MCHT_NEXT | 0x0003);
		public const System.UInt32 MCHT_TITLEBTNPREV   = (System.UInt32)(MCHT_TITLE | MCHT_PREV | 0x0003);
		public const System.UInt32 MCHT_CALENDARBK   = (System.UInt32)(MCHT_CALENDAR);
		public const System.UInt32 MCHT_CALENDARDATE   = (System.UInt32)(MCHT_CALENDAR | 0x0001);
		/// <summary>
		/// A date from the following month shown at the edge: 0x20001 | 0x1000000 = 0x1020001.
		/// </summary>
		public const System.UInt32 MCHT_CALENDARDATENEXT = (System.UInt32)(MCHT_CALENDARDATE | MCHT_NEXT);
		public const System.UInt32 MCHT_CALENDARDATEPREV = (System.UInt32)(MCHT_CALENDARDATE | MCHT_PREV);
		public const System.UInt32 MCHT_CALENDARDAY    = (System.UInt32)(MCHT_CALENDAR | 0x0002);
		public const System.UInt32 MCHT_CALENDARWEEKNUM = (System.UInt32)(MCHT_CALENDAR | 0x0003);
		/// <summary>
		/// Ordinal colour indexes from 0 to 5, passed in wParam of MCM_SETCOLOR and MCM_GETCOLOR.
		/// </summary>
		public const System.Byte MCSC_BACKGROUND = (System.Byte)(0);   // the background color (between months)
		public const System.Byte MCSC_TEXT = (System.Byte)(1);   // the dates
		public const System.Byte MCSC_TITLEBK = (System.Byte)(2);   // background of the title
		public const System.Byte MCSC_TITLETEXT = (System.Byte)(3);
		public const System.Byte MCSC_MONTHBK = (System.Byte)(4);  // background within the month cal
		public const System.Byte MCSC_TRAILINGTEXT = (System.Byte)(5);  // the leading/trailing dates
		/// <summary>
		/// These codes add to MCN_FIRST: -750 + 1 = -749 for a selection change, + 3 = -747 for a
		/// day-state request, and + 4 = -746 for an explicit selection.
		/// </summary>
		public const System.Int16 MCN_SELCHANGE       = (System.Int16)(MCN_FIRST + 1);
		/// <summary>
		/// Sent only with MCS_DAYSTATE; the parent answers with the bold-day bits for each month
		/// shown.
		/// </summary>
		public const System.Int16 MCN_GETDAYSTATE     = (System.Int16)(MCN_FIRST + 3);
		public const System.Int16 MCN_SELECT          = (System.Int16)(MCN_FIRST + 4);
		/// <summary>
		/// Month-calendar styles. MCS_NOTODAY_PRE_IE4 and MCS_NOTODAYCIRCLE share 0x08, and
		/// MCS_NOTODAY (0x10) hides the today line.
		/// </summary>
		public const System.Byte MCS_DAYSTATE	   = (System.Byte)(0x0001);
		public const System.Byte MCS_MULTISELECT  = (System.Byte)(0x0002);
		public const System.Byte MCS_WEEKNUMBERS  = (System.Byte)(0x0004);
		public const System.Byte MCS_NOTODAY_PRE_IE4     = (System.Byte)(0x0008);
		public const System.Byte MCS_NOTODAYCIRCLE   = (System.Byte)(0x0008);
		public const System.Byte MCS_NOTODAY	   = (System.Byte)(0x0010);
		/// <summary>
		/// Scope flag for MCM_GETMONTHRANGE: 0 counts only months fully shown, and 1 also counts
		/// the partial months whose days appear at the edges.
		/// </summary>
		public const System.Byte GMR_VISIBLE  = (System.Byte)(0);    // all of them
		public const System.Byte GMR_DAYSTATE = (System.Byte)(1);    // just what is in the day state
		// Date and Time Module
		public const System.String  DATETIMEPICK_CLASS  = "SysDateTimePick32";
		/// <summary>
		/// Date-picker messages also start at 0x1000; DTM_SETFORMAT equals the Unicode form at
		/// offset 50.
		/// </summary>
		public const System.UInt16 DTM_FIRST             = (System.UInt16)(0x1000);
		/// <summary>
		/// Fills a system-time structure and returns GDT_VALID (0). It returns GDT_NONE (1) when
		/// DTS_SHOWNONE is set and the box is unchecked, and GDT_ERROR (-1) on failure.
		/// </summary>
		public const System.UInt16 DTM_GETSYSTEMTIME     = (System.UInt16)(DTM_FIRST + 1);
		public const System.UInt16 DTM_SETSYSTEMTIME     = (System.UInt16)(DTM_FIRST + 2);
		/// <summary>
		/// Fills a two-element system-time array and returns GDTR_ bits saying which ends are set;
		/// 3 means both a minimum and a maximum.
		/// </summary>
		public const System.UInt16 DTM_GETRANGE          = (System.UInt16)(DTM_FIRST + 3);
		public const System.UInt16 DTM_SETRANGE          = (System.UInt16)(DTM_FIRST + 4);
		public const System.UInt16 DTM_SETFORMATA        = (System.UInt16)(DTM_FIRST + 5);
		public const System.UInt16 DTM_SETMCCOLOR        = (System.UInt16)(DTM_FIRST + 6);
		public const System.UInt16 DTM_GETMCCOLOR        = (System.UInt16)(DTM_FIRST + 7);
		public const System.UInt16 DTM_GETMONTHCAL       = (System.UInt16)(DTM_FIRST + 8);
		public const System.UInt16 DTM_SETMCFONT         = (System.UInt16)(DTM_FIRST + 9);
		public const System.UInt16 DTM_GETMCFONT         = (System.UInt16)(DTM_FIRST + 10);
		public const System.UInt16 DTM_SETFORMATW  = (System.UInt16)(DTM_FIRST + 50);
		public const System.UInt16 DTM_SETFORMAT    = (System.UInt16)(DTM_SETFORMATW);
		/// <summary>
		/// Date-picker styles, where the format entries are values rather than plain bits: short
		/// date is 0, long date 4 and time 9. The time value includes the up-down bit 1, so a time
		/// picker always shows a spin control.
		/// </summary>
		public const System.Byte DTS_UPDOWN               = (System.Byte)(0x0001);
		public const System.Byte DTS_SHOWNONE             = (System.Byte)(0x0002);
		public const System.Byte DTS_SHORTDATEFORMAT      = (System.Byte)(0x0000);
		public const System.Byte DTS_LONGDATEFORMAT       = (System.Byte)(0x0004);
		public const System.Byte DTS_TIMEFORMAT           = (System.Byte)(0x0009);
		public const System.Byte DTS_APPCANPARSE          = (System.Byte)(0x0010);
		public const System.Byte DTS_RIGHTALIGN           = (System.Byte)(0x0020);
		/// <summary>
		/// These codes add to DTN_FIRST (-760), with ANSI forms at +2 to +5 and Unicode forms at
		/// +15 to +18. The unsuffixed names equal the Unicode forms, so DTN_FORMAT is -760 + 17 =
		/// -743.
		/// </summary>
		public const System.Int16 DTN_DATETIMECHANGE  = (System.Int16)(DTN_FIRST + 1);
		public const System.Int16 DTN_USERSTRINGA     = (System.Int16)(DTN_FIRST + 2);
		public const System.Int16 DTN_USERSTRINGW  = (System.Int16)(DTN_FIRST + 15);
		public const System.Int16 DTN_WMKEYDOWNA      = (System.Int16)(DTN_FIRST + 3);
		public const System.Int16 DTN_WMKEYDOWNW   = (System.Int16)(DTN_FIRST + 16);
		public const System.Int16 DTN_FORMATA         = (System.Int16)(DTN_FIRST + 4);
		public const System.Int16 DTN_FORMATW   = (System.Int16)(DTN_FIRST + 17);
		public const System.Int16 DTN_FORMATQUERYA    = (System.Int16)(DTN_FIRST + 5);
		public const System.Int16 DTN_FORMATQUERYW   = (System.Int16)(DTN_FIRST + 18);
		public const System.Int16 DTN_DROPDOWN       = (System.Int16)(DTN_FIRST + 6);
		public const System.Int16 DTN_CLOSEUP        = (System.Int16)(DTN_FIRST + 7);
		public const System.Int16 DTN_USERSTRING  = DTN_USERSTRINGW;
		public const System.Int16 DTN_WMKEYDOWN   = DTN_WMKEYDOWNW;
		public const System.Int16 DTN_FORMAT       = DTN_FORMATW;
		public const System.Int16 DTN_FORMATQUERY   = DTN_FORMATQUERYW;
		public const System.Byte GDTR_MIN = (System.Byte)(1);
		public const System.Byte GDTR_MAX = (System.Byte)(2);
		/// <summary>
		/// SByte because -1 needs a signed type; the other two results fit a Byte.
		/// </summary>
		public const System.SByte GDT_ERROR = (System.SByte)(-1);
		public const System.Byte GDT_VALID = (System.Byte)(0);
		public const System.Byte GDT_NONE = (System.Byte)(1);
		// IPAddress
		public const System.String  WC_IPADDRESS       = "SysIPAddress32";
		public const System.UInt16 IPM_CLEARADDRESS      = (System.UInt16)(0x0400+100);
		public const System.UInt16 IPM_SETADDRESS      = (System.UInt16)(0x0400+101);
		public const System.UInt16 IPM_GETADDRESS      = (System.UInt16)(0x0400+102);
		public const System.UInt16 IPM_SETRANGE      = (System.UInt16)(0x0400+103);
		public const System.UInt16 IPM_SETFOCUS      = (System.UInt16)(0x0400+104);
		public const System.UInt16 IPM_ISBLANK      = (System.UInt16)(0x0400+105);
		/// <summary>
		/// Equals IPN_FIRST, -860, sent when a field's value changes or focus leaves it.
		/// </summary>
		public const System.Int16 IPN_FIELDCHANGED	= (System.Int16)(IPN_FIRST);
		// Pagers
		public const System.String  WC_PAGESCROLLER  = "SysPager";
		/// <summary>
		/// Pager styles; PGS_VERT is 0, so a pager scrolls vertically unless PGS_HORZ is set.
		/// </summary>
		public const System.Byte PGS_VERT                  = (System.Byte)(0x0000);
		public const System.Byte PGS_HORZ                  = (System.Byte)(0x0001);
		public const System.Byte PGS_AUTOSCROLL            = (System.Byte)(0x0002);
		public const System.Byte PGS_DRAGNDROP             = (System.Byte)(0x0004);
		/// <summary>
		/// Scroll-button states reported by PGM_GETBUTTONSTATE. 0 and 1 are plain values, while 2,
		/// 4 and 8 each take a separate bit.
		/// </summary>
		public const System.Byte PGF_INVISIBLE    = (System.Byte)(0);    // Scroll button is not visible
		public const System.Byte PGF_NORMAL       = (System.Byte)(1);    // Scroll button is in normal state
		public const System.Byte PGF_GRAYED       = (System.Byte)(2);    // Scroll button is in grayed state
		public const System.Byte PGF_DEPRESSED    = (System.Byte)(4);    // Scroll button is in depressed state
		public const System.Byte PGF_HOT          = (System.Byte)(8);    // Scroll button is in hot state
		public const System.Byte PGB_TOPORLEFT    = (System.Byte)(0);
		public const System.Byte PGB_BOTTOMORRIGHT = (System.Byte)(1);
		/// <summary>
		/// Pager messages are PGM_FIRST (0x1400) plus 1 to 12. PGM_SETCHILD takes the contained
		/// window in lParam, and PGM_RECALCSIZE makes the pager ask its parent for the child's size
		/// again through PGN_CALCSIZE.
		/// </summary>
		public const System.UInt16 PGM_SETCHILD      = (System.UInt16)(PGM_FIRST + 1);
		public const System.UInt16 PGM_RECALCSIZE    = (System.UInt16)(PGM_FIRST + 2);
		public const System.UInt16 PGM_FORWARDMOUSE  = (System.UInt16)(PGM_FIRST + 3);
		public const System.UInt16 PGM_SETBKCOLOR    = (System.UInt16)(PGM_FIRST + 4);
		public const System.UInt16 PGM_GETBKCOLOR    = (System.UInt16)(PGM_FIRST + 5);
		public const System.UInt16 PGM_SETBORDER    = (System.UInt16)(PGM_FIRST + 6);
		public const System.UInt16 PGM_GETBORDER    = (System.UInt16)(PGM_FIRST + 7);
		public const System.UInt16 PGM_SETPOS    = (System.UInt16)(PGM_FIRST + 8);
		public const System.UInt16 PGM_GETPOS    = (System.UInt16)(PGM_FIRST + 9);
		public const System.UInt16 PGM_SETBUTTONSIZE  = (System.UInt16)(PGM_FIRST + 10);
		public const System.UInt16 PGM_GETBUTTONSIZE  = (System.UInt16)(PGM_FIRST + 11);
		public const System.UInt16 PGM_GETBUTTONSTATE        = (System.UInt16)(PGM_FIRST + 12);     // lParam = the pager button, either PGB_TOPORLEFT or PGB_BOTTOMORRIGHT
		public const System.UInt16 PGM_GETDROPTARGET        = CCM_GETDROPTARGET;
		/// <summary>
		/// Equals -901. The parent may change the scroll amount in the notification structure
		/// before the pager scrolls; PGF_SCROLL values give the direction and PGK_ values the
		/// modifier keys held.
		/// </summary>
		public const System.Int16  PGN_SCROLL = (System.Int16)(PGN_FIRST - 1);
		public const System.Byte PGF_SCROLLUP    = 1;
		public const System.Byte PGF_SCROLLDOWN  = 2;
		public const System.Byte PGF_SCROLLLEFT  = 4;
		public const System.Byte PGF_SCROLLRIGHT = 8;
		public const System.Byte PGK_SHIFT       = 1;
		public const System.Byte PGK_CONTROL     = 2;
		public const System.Byte PGK_MENU        = 4;
		/// <summary>
		/// Equals -902. The structure's flag asks for the width (PGF_CALCWIDTH) or the height
		/// (PGF_CALCHEIGHT), and the parent fills in that dimension of the child.
		/// </summary>
		public const System.Int16 PGN_CALCSIZE        = (System.Int16)(PGN_FIRST - 2) ;
		public const System.Byte PGF_CALCWIDTH        = (System.Byte)(1);
		public const System.Byte PGF_CALCHEIGHT   = (System.Byte)(2);
		// NativeFontCtl
		public const System.String  WC_NATIVEFONTCTL   = "NativeFontCtl";
		/// <summary>
		/// Native-font control styles naming which child control types take its font. NFS_ALL
		/// (0x10) is its own bit, not the OR of the four above it.
		/// </summary>
		public const System.Byte NFS_EDIT      = (System.Byte)(0x0001);
		public const System.Byte NFS_STATIC    = (System.Byte)(0x0002);
		public const System.Byte NFS_LISTCOMBO = (System.Byte)(0x0004);
		public const System.Byte NFS_BUTTON    = (System.Byte)(0x0008);
		public const System.Byte NFS_ALL       = (System.Byte)(0x0010);
		//--------------------------------------------------
		//       Old commctrl support
		//--------------------------------------------------
		public const System.UInt16 WM_MOUSEHOVER = (System.UInt16)(0x2A1);
		/// <summary>
		/// WM_MOUSELEAVE (0x2A3) is posted once after _TrackMouseEvent with TME_LEAVE. Tracking
		/// then stops and must be requested again for another one. WM_MOUSEHOVER, just above, works
		/// the same way with TME_HOVER.
		/// </summary>
		public const System.UInt16 WM_MOUSELEAVE = (System.UInt16)(0x2A3);
		/// <summary>
		/// Flags for the tracking request: hover and leave combine as 3. TME_CANCEL (0x80000000)
		/// ORed with them stops that tracking, and TME_QUERY (0x40000000) fills the structure with
		/// the current tracking state instead of changing it.
		/// </summary>
		public const System.Byte TME_HOVER = (System.Byte)(0x00000001);
		public const System.Byte TME_LEAVE = (System.Byte)(0x00000002);
		public const System.UInt32 TME_QUERY = (System.UInt32)(0x40000000);
		public const System.UInt32 TME_CANCEL = (System.UInt32)(0x80000000);
		public const System.Byte HOVER_DEFAULT = unchecked((System.Byte)(0xFFFFFFFF));
		/// <summary>
		/// Property indexes for FlatSB_GetScrollProp and FlatSB_SetScrollProp. Each is a single
		/// bit, and WSB_PROP_MASK (0xFFF) is the OR of all twelve, 0x001 through 0x800.
		/// </summary>
		public const System.Byte WSB_PROP_CYVSCROLL = (System.Byte)(0x00000001);                // Vertical height (i.e. cy of a window) of the thumb
		public const System.Byte WSB_PROP_CXHSCROLL = (System.Byte)(0x00000002);                // Horizontal width (i.e. cx of a window) of the thumb
		public const System.Byte WSB_PROP_CYHSCROLL = (System.Byte)(0x00000004);                // Vertical height (i.e. cy of a window) of the horizontal scrollbar
		public const System.Byte WSB_PROP_CXVSCROLL = (System.Byte)(0x00000008);                // Horizontal width (i.e. cx of a window) of the vertical scrollbar
		public const System.Byte WSB_PROP_CXHTHUMB = (System.Byte)(0x00000010);                // Minimum horizontal width (i.e. cx of a window) of the thumb
		public const System.Byte WSB_PROP_CYVTHUMB = (System.Byte)(0x00000020);                // Minimum vertical height (i.e. cy of a window) of the thumb
		public const System.Byte WSB_PROP_VBKGCOLOR = (System.Byte)(0x00000040);                // Vertical Scrollbar background color
		public const System.Byte WSB_PROP_HBKGCOLOR = (System.Byte)(0x00000080);                // Horizontal Scrollbar background color
		public const System.UInt16 WSB_PROP_VSTYLE = (System.UInt16)(0x00000100);                    // Vertical Scrollbar style
		public const System.UInt16 WSB_PROP_HSTYLE = (System.UInt16)(0x00000200);                    // Horizontal Scrollbar style
		public const System.UInt16 WSB_PROP_WINSTYLE = (System.UInt16)(0x00000400);                 // Window styles to be modified (WS_HSCROLL,WS_VSCROLL, or both)
		public const System.UInt16 WSB_PROP_PALETTE = (System.UInt16)(0x00000800);                  // Scrollbar palette colors
		public const System.UInt16 WSB_PROP_MASK = (System.UInt16)(0x00000FFF);
		/// <summary>
		/// Values 0 to 2 for the WSB_PROP_VSTYLE and WSB_PROP_HSTYLE properties; FSB_REGULAR_MODE
		/// (0) draws ordinary scroll bars.
		/// </summary>
		public const System.Byte FSB_FLAT_MODE = (System.Byte)(0x00000002);
		public const System.Byte FSB_ENCARTA_MODE = (System.Byte)(0x00000001);
		public const System.Byte FSB_REGULAR_MODE = (System.Byte)(0x00000000);

		/// <summary>
		/// Registers the common-control window classes so windows of those classes can be created.
		/// SetLastError makes any error code the call leaves readable afterwards through
		/// Marshal.GetLastWin32Error.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			SetLastError=true,
			EntryPoint="InitCommonControls")]
		public static extern void InitCommonControls();

		/// <summary>
		/// Internal, so visible only inside this assembly. The structure passed by reference
		/// carries its own size and the ICC_ bits to register, for example ICC_LISTVIEW_CLASSES |
		/// ICC_BAR_CLASSES = 5. It returns a nonzero LongBool on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			SetLastError=true,
			EntryPoint="InitCommonControlsEx")]
		internal static extern Elrevia.Delphi.LongBool InitCommonControlsExNative(ref tagINITCOMMONCONTROLSEX p0);


		/// <summary>
		/// Auto chooses the character set at run time, and because ExactSpelling is left false the
		/// runtime may bind to the A or W export matching it; the declarations that follow fix the
		/// choice. The handle is zero on failure. A page handle never passed to PropertySheet must
		/// be freed with DestroyPropertySheetPage.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
			public static extern System.IntPtr CreatePropertySheetPage(ref _PROPSHEETPAGE PSP);

		/// <summary>
		/// Takes the ANSI page layout; the structure type must match the export, or the text fields
		/// are read with the wrong width.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
			public static extern System.IntPtr CreatePropertySheetPageA(ref _PROPSHEETPAGEA PSP);

		/// <summary>
		/// Takes the Unicode page layout, with UTF-16 text fields.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
			public static extern System.IntPtr CreatePropertySheetPageW(ref _PROPSHEETPAGEW PSP);

		/// <summary>
		/// Frees a page handle from CreatePropertySheetPage that was not handed to PropertySheet;
		/// returns nonzero on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool DestroyPropertySheetPage(System.IntPtr hPSP);

		/// <summary>
		/// Shows the sheet described by the header. A modal sheet returns -1 on error and otherwise
		/// a status once closed, including ID_PSRESTARTWINDOWS or ID_PSREBOOTSYSTEM when a page
		/// asked for that. With PSH_MODELESS it returns the sheet's window handle.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
			public static extern int PropertySheet(ref _PROPSHEETHEADER PSH);

		/// <summary>
		/// ANSI form; the header, and any page structures it points to, must use the ANSI layout.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
			public static extern int PropertySheetA(ref _PROPSHEETHEADERA PSH);

		/// <summary>
		/// Unicode form; the header and its pages must use the Unicode layout.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
			public static extern int PropertySheetW(ref _PROPSHEETHEADERW PSH);

		/// <summary>
		/// Creates a list of CX by CY images with ILC_ flags, with room for Initial images and
		/// growth by Grow when full. The handle comes back as an int, zero on failure, and is later
		/// released with ImageList_Destroy. For example, 16, 16, ILC_COLOR32 | ILC_MASK, 4, 4 makes
		/// a masked 32-bit list that starts with room for four images.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int ImageList_Create(int CX, int CY, uint Flags, int Initial, int Grow);

		/// <summary>
		/// Releases a list made by ImageList_Create, ImageList_Merge, ImageList_Duplicate or
		/// ImageList_Read; returns nonzero on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern Elrevia.Delphi.LongBool ImageList_Destroy(int ImageList);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int ImageList_GetImageCount(int ImageList);

		/// <summary>
		/// Resizes the list to uNewCount images; returns nonzero on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int ImageList_SetImageCount( int himl, uint uNewCount);


		/// <summary>
		/// Adds the images in the bitmap, which may hold several side by side at the list's image
		/// width. It returns the index of the first new image, or -1. The mask is used only when
		/// the list has ILC_MASK. The bitmaps are copied, so the caller still owns and frees them.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int ImageList_Add(int ImageList, [Elrevia.Vcl.Windows.HBITMAP] uint Image, [Elrevia.Vcl.Windows.HBITMAP] uint Mask);

		/// <summary>
		/// With Index -1 the icon is appended instead of replacing an image. It returns the index
		/// used, or -1. The icon is copied, so the caller may destroy its own.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int ImageList_ReplaceIcon(int ImageList, int Index, [Elrevia.Vcl.Windows.HICON] uint Icon);

		/// <summary>
		/// Returns the previous background colour; CLR_NONE makes masked images draw transparently.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern uint /*COLORREF*/ ImageList_SetBkColor(int ImageList, uint ClrBk);

		/// <summary>
		/// Returns the current background colour, which is CLR_NONE when masked images draw
		/// transparently.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern uint /*COLORREF*/ ImageList_GetBkColor(int ImageList);

		/// <summary>
		/// Marks image Image as overlay number Overlay, counted from 1. The 4-bit ILD_OVERLAYMASK
		/// field carries that number when drawing, so values up to 15 fit.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_SetOverlayImage(int ImageList, int Image, int Overlay);

		/// <summary>
		/// Draws image Index at (X, Y) on the device context using ILD_ style bits; returns nonzero
		/// on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool  ImageList_Draw(int ImageList, int Index, [Elrevia.Vcl.Windows.HDC] uint Dest, int X, int Y, uint Style);

		/// <summary>
		/// Replaces image Index with the bitmap and mask given, which are copied; returns nonzero
		/// on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_Replace(int ImageList, int Index, [Elrevia.Vcl.Windows.HBITMAP] uint Image, [Elrevia.Vcl.Windows.HBITMAP] uint Mask);

		/// <summary>
		/// Builds the mask from the bitmap itself: pixels of colour Mask become transparent. It
		/// returns the first new index, or -1.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int  ImageList_AddMasked(int ImageList, [Elrevia.Vcl.Windows.HBITMAP] uint Image, uint /*COLORREF*/ Mask);

		/// <summary>
		/// DX and DY of 0 draw the whole image. Bk and Fg take a COLORREF or CLR_NONE or
		/// CLR_DEFAULT, with Fg as the blend colour used by ILD_BLEND25 and ILD_BLEND50.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_DrawEx(int ImageList, int Index, [Elrevia.Vcl.Windows.HDC] uint Dest, int X, int Y, int DX, int DY, uint /*COLORREF*/ Bk, uint /*COLORREF*/ Fg, uint Style);

		/// <summary>
		/// Takes every drawing parameter in one structure passed by reference, for cases the
		/// fixed-argument draw calls cannot express.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int ImageList_DrawIndirect(ref  _IMAGELISTDRAWPARAMS pimldp);

		/// <summary>
		/// Index -1 removes every image in the list.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern Elrevia.Delphi.LongBool ImageList_Remove(int ImageList, int Index);

		/// <summary>
		/// Builds a new icon from image Index using ILD_ flags; the returned handle belongs to the
		/// caller, who must destroy it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HICON]
		public static extern uint ImageList_GetIcon(int ImageList, int Index, uint Flags);

		/// <summary>
		/// Loads bitmap resource Bmp from module Instance and splits it into images CX pixels wide.
		/// Mask is the colour treated as transparent, or CLR_NONE for no mask, and pType is
		/// IMAGE_BITMAP for a bitmap.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
			public static extern int  ImageList_LoadImage(int Instance, string  Bmp, int CX, int Grow, uint Mask, uint pType, uint Flags);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int ImageList_LoadImageA(int Instance, string  Bmp, int CX, int Grow, uint Mask, uint pType, uint Flags);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
			public static extern int ImageList_LoadImageW(int Instance, string Bmp, int CX, int Grow, uint Mask, uint pType, uint Flags);

		/// <summary>
		/// These overloads pass a numeric resource identifier in place of a name, as an integer
		/// where the string would go.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Auto, 
			 SetLastError=true)]
			public static extern int ImageList_LoadImage(int Instance, uint  BmpID, int CX, int Grow, uint Mask, uint pType, uint Flags);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int ImageList_LoadImageA(int Instance, uint   BmpID, int CX, int Grow, uint Mask, uint pType, uint Flags);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Unicode, 
			 SetLastError=true)]
			public static extern int ImageList_LoadImageW(int Instance, uint  BmpID, int CX, int Grow, uint Mask, uint pType, uint Flags);

		/// <summary>
		/// Copies or swaps one image; uFlags takes ILCF_MOVE or ILCF_SWAP.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int ImageList_Copy(int himlDst, int iDst, int himlSrc, int Src, uint uFlags);

		/// <summary>
		/// Starts a drag with image Track as the drag image, its hot spot at (XHotSpot, YHotSpot)
		/// within the image. The calls that follow are ImageList_DragEnter to show it over a
		/// window, ImageList_DragMove as the mouse moves, ImageList_DragLeave to hide it, and
		/// ImageList_EndDrag to finish.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_BeginDrag(int ImageList, int Track, int XHotSpot, int YHotSpot);

		/// <summary>
		/// Ends the drag begun by ImageList_BeginDrag and frees its temporary image list.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_EndDrag();

		/// <summary>
		/// Locks LockWnd against updates and shows the drag image at (X, Y), measured from the
		/// window's upper-left corner, not its client area.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_DragEnter([Elrevia.Vcl.Windows.HWND] uint LockWnd, int X, int Y);

		/// <summary>
		/// Unlocks LockWnd and hides the drag image shown by ImageList_DragEnter.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_DragLeave([Elrevia.Vcl.Windows.HWND] uint LockWnd);

		/// <summary>
		/// Moves the drag image to (X, Y), usually on each mouse move while dragging.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_DragMove(int X, int Y);

		/// <summary>
		/// Combines image Drag with the current drag image to form a new drag image, usually a
		/// cursor shape over the dragged item.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_SetDragCursorImage(int ImageList, int Drag, int XHotSpot, int YHotSpot);

		/// <summary>
		/// Shows or hides the drag image without locking a window, so the window below can repaint
		/// while the image is hidden.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_DragShowNolock(Elrevia.Delphi.LongBool Show);

		/// <summary>
		/// The four overloads let each output be received through out or skipped by passing
		/// IntPtr.Zero. Each returns the temporary drag image list's handle, or zero when no drag
		/// is in progress.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int ImageList_GetDragImage(out Elrevia.Vcl.Types.TPoint Point, out Elrevia.Vcl.Types.TPoint HotSpot);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int ImageList_GetDragImage(System.IntPtr Point, out Elrevia.Vcl.Types.TPoint HotSpot);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int ImageList_GetDragImage(System.IntPtr Point, System.IntPtr HotSpot);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int ImageList_GetDragImage(out Elrevia.Vcl.Types.TPoint Point, System.IntPtr HotSpot);

		/// <summary>
		/// Writes the list to the COM stream; the return value is an HRESULT, where 0 means success
		/// and negative values failure.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HRESULT]
			public static extern int ImageList_WriteEx(int ImageList, uint Flags, System.Runtime.InteropServices.UCOMIStream Stream);

		/// <summary>
		/// Reads a list saved with ImageList_Write from the stream and returns a new handle, or
		/// zero on failure.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int  ImageList_Read(System.Runtime.InteropServices.UCOMIStream Stream);

		/// <summary>
		/// Writes the list to the COM stream; returns nonzero on success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_Write(int ImageList, System.Runtime.InteropServices.UCOMIStream Stream);

		/// <summary>
		/// Reports the image width and height through the two out parameters; returns nonzero on
		/// success.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool  ImageList_GetIconSize(int ImageList, out int CX, out int CY);

		/// <summary>
		/// Changing the size removes every image from the list.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_SetIconSize(int ImageList, int CX, int CY);

		/// <summary>
		/// Fills the info structure with the bitmaps and bounding rectangle of image Index.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ImageList_GetImageInfo(int ImageList, int Index, out _IMAGEINFO ImageInfo);

		/// <summary>
		/// Creates a new list holding one image: image Index2 of the second list drawn over image
		/// Index1 of the first, shifted by (DX, DY). The caller owns and destroys the result.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern int  ImageList_Merge(int ImageList1, int Index1, int ImageList2, int Index2, int DX, int DY);

		/// <summary>
		/// Returns a new, independent copy of the list, which the caller must destroy.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
	      	public static extern int ImageList_Duplicate(int  himl);

		/// <summary>
		/// Creates a toolbar child of Wnd with style ws and control ID ID. It adds Bitmaps images
		/// from resource BMID of BMInst, or from a built-in set when BMInst is HINST_COMMCTRL, then
		/// adds NumButtons entries from Buttons. NumButtons must not exceed the array length,
		/// StructSize is one button structure's size, and zero sizes take defaults.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HWND]
        	public static extern uint CreateToolBarEx([Elrevia.Vcl.Windows.HWND] uint Wnd, int ws, 
				uint ID,  int Bitmaps, int BMInst, uint BMID, 
				[System.Runtime.InteropServices.In()] _TBBUTTON[] Buttons, 
				int NumButtons, int dxButton, int dyButton, 
				int dxBitmap, int dyBitmap, uint StructSize);

		/// <summary>
		/// Loads bitmap resource Bitmap and recolours it. This overload maps exactly one colour
		/// pair, so NumMaps must be 1 with it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HBITMAP]
			public static extern uint CreateMappedBitmap(int Instance, int Bitmap, uint Flags, [System.Runtime.InteropServices.In()] ref _COLORMAP ColorMap, int NumMaps);

		/// <summary>
		/// Here ColorMap points to an array of NumMaps colour pairs, or is zero to use the default
		/// mapping.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HBITMAP]
			public static extern uint CreateMappedBitmap(int Instance, int Bitmap, uint Flags, System.IntPtr ColorMap, int NumMaps);

		/// <summary>
		/// Draws text with status-bar borders inside the rectangle on the device context; uFlags
		/// takes SBT_ drawing flags.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
			public static extern void DrawStatusText( [Elrevia.Vcl.Windows.HDC] uint hDC, 
				[System.Runtime.InteropServices.In()] ref Elrevia.Vcl.Types.TRect lprc, string  pzsText, uint uFlags);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern void DrawStatusTextA( [Elrevia.Vcl.Windows.HDC] uint hDC, 
				[System.Runtime.InteropServices.In()] ref Elrevia.Vcl.Types.TRect lprc, string pzsText, uint uFlags);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
			public static extern void DrawStatusTextW( [Elrevia.Vcl.Windows.HDC] uint hDC, 
				[System.Runtime.InteropServices.In()] ref Elrevia.Vcl.Types.TRect lprc, string pzsText, uint uFlags);

		/// <summary>
		/// Creates a status window child of hwndParent with the given text and control ID. Style
		/// must include the child-window style.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HWND]
			public static extern uint CreateStatusWindow(int Style, string lpszText, [Elrevia.Vcl.Windows.HWND] uint hwndParent, uint wID);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HWND]
			public static extern uint CreateStatusWindowA(int Style, string lpszText, [Elrevia.Vcl.Windows.HWND] uint hwndParent, uint wID);

		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HWND]
			public static extern uint CreateStatusWindowW(int Style, string lpszText, [Elrevia.Vcl.Windows.HWND] uint hwndParent, uint wID);

		/// <summary>
		/// Handles WM_MENUSELECT and WM_COMMAND for a status window. Msg, wParam and lParam are the
		/// received message, and lpwIDs lists pairs that tie menu handles to string resources shown
		/// in hwndStatus.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern void MenuHelp(uint Msg, int wParam, int lParam, [Elrevia.Vcl.Windows.HMENU] uint hMainMenu, int hInst, [Elrevia.Vcl.Windows.HWND] uint hwndStatus, [System.Runtime.InteropServices.In()] params uint[] lpwIDs);

		/// <summary>
		/// Toggles a menu item's check mark and shows or hides the matching control. lpInfo is an
		/// int array of identifier pairs tying menu items to controls.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool ShowHideMenuCtl([Elrevia.Vcl.Windows.HWND] uint hWnd, uint uFlags, [System.Runtime.InteropServices.In()] int[] lpInfo);

		/// <summary>
		/// Computes hWnd's client rectangle minus the visible controls listed in lpInfo, which uses
		/// the same identifier-pair layout as ShowHideMenuCtl.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern void GetEffectiveClientRect([Elrevia.Vcl.Windows.HWND] uint hWnd, out Elrevia.Vcl.Types.TRect lprc, [System.Runtime.InteropServices.In()] int[] lpInfo);

		/// <summary>
		/// Turns the single-selection list box hLB into a drag list. Its owner then receives the
		/// registered DRAGLISTMSGSTRING message carrying DL_ codes.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern void MakeDragList([Elrevia.Vcl.Windows.HWND] uint hLB);

		/// <summary>
		/// Draws the insert icon in hwndParent next to item nItem of the drag list.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern void DrawInsert([Elrevia.Vcl.Windows.HWND] uint hwndParent, [Elrevia.Vcl.Windows.HWND] uint hLB, int nItem);

		/// <summary>
		/// Returns the index of the list item under screen point pt, or -1. A nonzero bAutoScroll
		/// lets a point just above or below the box scroll it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int LBItemFromPt([Elrevia.Vcl.Windows.HWND] uint hLB, Elrevia.Vcl.Types.TPoint pt, Elrevia.Delphi.LongBool bAutoScroll);

		/// <summary>
		/// Creates an up-down control and sets its range and position in one call. nUpper comes
		/// before nLower, and hBuddy may be zero for no buddy.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		[return: Elrevia.Vcl.Windows.HWND]
			public static extern uint CreateUpDownControl(int dwStyle, int X, int Y, int CX, int CY, [Elrevia.Vcl.Windows.HWND] uint hParent, int nID, int hInst, [Elrevia.Vcl.Windows.HWND] uint hBuddy, int nUpper, int nLower, int nPos);
		/// <summary>
		/// The extern overload passes a PFNLVCOMPARE delegate as lParam, the shape LVM_SORTITEMS
		/// takes; the runtime turns the delegate into a function pointer that stays valid for the
		/// call. C# overload resolution picks this overload only when the fourth argument is a
		/// PFNLVCOMPARE. Auto with ExactSpelling false lets the runtime bind the export matching
		/// the character set.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true, EntryPoint = "SendMessage")]
		internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] uint p0, uint p1, int p2, PFNLVCOMPARE p3);
		// The plain form, so calls with an integer LParam reach the Windows unit's SendMessage.
		internal static int SendMessage([Elrevia.Vcl.Windows.HWND] uint p0, uint p1, int p2, int p3) => Elrevia.Vcl.Windows.Unit.SendMessage(p0, p1, p2, p3);
		/// <summary>
		/// The structure's size field must be set before the call. With TME_HOVER and a hover time,
		/// WM_MOUSEHOVER is posted once the pointer rests that long.
		/// </summary>
		[System.Runtime.InteropServices.DllImport ("comctl32.dll", EntryPoint="_TrackMouseEvent",
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern Elrevia.Delphi.LongBool _TrackMouseEvent(ref tagTRACKMOUSEEVENT lpEventTrack);

		/// <summary>
		/// InitializeFlatSB must be called for hWnd before the FlatSB_ calls act on flat bars;
		/// before that, or after UninitializeFlatSB, they act on the standard scroll bars.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool FlatSB_EnableScrollBar([Elrevia.Vcl.Windows.HWND] uint hWnd, uint wSBflags, uint wArrows);

		/// <summary>
		/// The structure's size and mask must be set on input, and only masked fields are filled.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
		public static extern Elrevia.Delphi.LongBool  FlatSB_GetScrollInfo([Elrevia.Vcl.Windows.HWND] uint hWnd, int BarFlag, ref Elrevia.Vcl.Windows.tagSCROLLINFO ScrollInfo);

		/// <summary>
		/// Returns the current position of the scroll bar named by nBar.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int FlatSB_GetScrollPos([Elrevia.Vcl.Windows.HWND] uint hWnd, int nBar);

		/// <summary>
		/// p3 points to an int that receives the value of the WSB_PROP_ property named by
		/// propIndex.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool  FlatSB_GetScrollProp([Elrevia.Vcl.Windows.HWND] uint p1, int propIndex, IntPtr p3);

		/// <summary>
		/// Reports the bar's minimum and maximum through the two out parameters.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool  FlatSB_GetScrollRange([Elrevia.Vcl.Windows.HWND] uint hWnd, int nBar, out int lpMinPos, out int lpMaxPos);

		/// <summary>
		/// Applies the masked fields of the structure and returns the resulting scroll position;
		/// Redraw nonzero repaints the bar.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int FlatSB_SetScrollInfo([Elrevia.Vcl.Windows.HWND] uint hWnd, int BarFlag, [System.Runtime.InteropServices.In()] ref Elrevia.Vcl.Windows.tagSCROLLINFO ScrollInfo, Elrevia.Delphi.LongBool Redraw);

		/// <summary>
		/// Sets the position and returns the previous one; bRedraw nonzero repaints the bar.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern int FlatSB_SetScrollPos([Elrevia.Vcl.Windows.HWND] uint hWnd, int nBar, int nPos, Elrevia.Delphi.LongBool bRedraw);

		/// <summary>
		/// index is a WSB_PROP_ value, newValue the setting, and p4 whether to redraw.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool  FlatSB_SetScrollProp([Elrevia.Vcl.Windows.HWND] uint p1, int index, int newValue, Elrevia.Delphi.LongBool p4);

		/// <summary>
		/// Sets the minimum and maximum of the bar named by nBar, repainting when bRedraw is
		/// nonzero.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool FlatSB_SetScrollRange([Elrevia.Vcl.Windows.HWND] uint hWnd, int nBar, int nMinPos, int nMaxPos, Elrevia.Delphi.LongBool bRedraw);

		/// <summary>
		/// Shows or hides the bar named by wBar.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool FlatSB_ShowScrollBar([Elrevia.Vcl.Windows.HWND] uint hWnd, int wBar, Elrevia.Delphi.LongBool bShow);

		/// <summary>
		/// Switches hWnd to flat scroll bars; it must precede the other FlatSB_ calls for that
		/// window.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern Elrevia.Delphi.LongBool InitializeFlatSB([Elrevia.Vcl.Windows.HWND] uint hWnd);

		/// <summary>
		/// Returns hWnd to standard scroll bars, undoing InitializeFlatSB.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("comctl32.dll", 
			 CharSet = System.Runtime.InteropServices.CharSet.Ansi,
			 SetLastError=true)]
			public static extern void UninitializeFlatSB([Elrevia.Vcl.Windows.HWND] uint hWnd);
// end old commctrl support
	}
}
