/*
 * Defines the control-internal message numbers as ushort constants on Unit. CM_ messages start at
 * CM_BASE and CN_ messages at CN_BASE. Most values are their base plus a small offset, and some
 * CM_ values also add CM_CLROFFSET. Keeping the literal numbers in one place lets dispatch code
 * compare a message against these names.
 */
namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        
        /// <summary>
        /// 45056 is the first CM_ number; CM_ACTIVATE takes offset 0 and the messages after it
        /// count up, e.g. CM_DEACTIVATE is 45056 + 1.
        /// </summary>
        public const ushort CM_BASE = 45056;
        
        /// <summary>
        /// Added on top of the base and the offset for some CM_ messages: CM_CANCELMODE is 45316 =
        /// 45056 + 4 + 256.
        /// </summary>
        public const ushort CM_CLROFFSET = 256;
        
        public const ushort CM_ACTIVATE = 45056;
        
        public const ushort CM_DEACTIVATE = 45057;
        
        public const ushort CM_GOTFOCUS = 45058;
        
        public const ushort CM_LOSTFOCUS = 45059;
        
        public const ushort CM_CANCELMODE = 45316;
        
        public const ushort CM_DIALOGKEY = 45061;
        
        public const ushort CM_DIALOGCHAR = 45062;
        
        /// <summary>
        /// Also includes CM_CLROFFSET, 45320 = 45056 + 8 + 256, as do CM_DRAG, CM_HINTSHOW,
        /// CM_DOCKNOTIFICATION and CM_INVALIDATEDOCKHOST.
        /// </summary>
        public const ushort CM_PARENTFONTCHANGED = 45320;
        
        public const ushort CM_PARENTCOLORCHANGED = 45065;
        
        public const ushort CM_HITTEST = 45066;
        
        public const ushort CM_VISIBLECHANGED = 45067;
        
        public const ushort CM_ENABLEDCHANGED = 45068;
        
        public const ushort CM_COLORCHANGED = 45069;
        
        public const ushort CM_FONTCHANGED = 45070;
        
        public const ushort CM_CURSORCHANGED = 45071;
        
        public const ushort CM_CTL3DCHANGED = 45072;
        
        public const ushort CM_PARENTCTL3DCHANGED = 45073;
        
        public const ushort CM_TEXTCHANGED = 45074;
        
        public const ushort CM_MOUSEENTER = 45075;
        
        public const ushort CM_MOUSELEAVE = 45076;
        
        public const ushort CM_MENUCHANGED = 45077;
        
        public const ushort CM_APPKEYDOWN = 45078;
        
        public const ushort CM_APPSYSCOMMAND = 45079;
        
        public const ushort CM_BUTTONPRESSED = 45080;
        
        public const ushort CM_SHOWINGCHANGED = 45081;
        
        public const ushort CM_ENTER = 45082;
        
        public const ushort CM_EXIT = 45083;
        
        public const ushort CM_DESIGNHITTEST = 45084;
        
        public const ushort CM_ICONCHANGED = 45085;
        
        public const ushort CM_WANTSPECIALKEY = 45086;
        
        public const ushort CM_INVOKEHELP = 45087;
        
        public const ushort CM_WINDOWHOOK = 45088;
        
        public const ushort CM_RELEASE = 45089;
        
        public const ushort CM_SHOWHINTCHANGED = 45090;
        
        public const ushort CM_PARENTSHOWHINTCHANGED = 45091;
        
        public const ushort CM_SYSCOLORCHANGE = 45092;
        
        public const ushort CM_WININICHANGE = 45093;
        
        public const ushort CM_FONTCHANGE = 45094;
        
        public const ushort CM_TIMECHANGE = 45095;
        
        public const ushort CM_TABSTOPCHANGED = 45096;
        
        public const ushort CM_UIACTIVATE = 45097;
        
        public const ushort CM_UIDEACTIVATE = 45098;
        
        public const ushort CM_DOCWINDOWACTIVATE = 45099;
        
        /// <summary>
        /// The offsets are not contiguous: CM_CHILDKEY is 45102 = 45056 + 46.
        /// </summary>
        public const ushort CM_CHILDKEY = 45102;
        
        /// <summary>
        /// 45359 = 45056 + 47 + 256.
        /// </summary>
        public const ushort CM_DRAG = 45359;
        
        public const ushort CM_HINTSHOW = 45360;
        
        public const ushort CM_DIALOGHANDLE = 45105;
        
        public const ushort CM_ISTOOLCONTROL = 45106;
        
        public const ushort CM_RECREATEWND = 45107;
        
        public const ushort CM_INVALIDATE = 45108;
        
        public const ushort CM_SYSFONTCHANGED = 45109;
        
        public const ushort CM_CHANGED = 45111;
        
        public const ushort CM_BORDERCHANGED = 45115;
        
        public const ushort CM_BIDIMODECHANGED = 45116;
        
        public const ushort CM_PARENTBIDIMODECHANGED = 45117;
        
        public const ushort CM_ALLCHILDRENFLIPPED = 45118;
        
        public const ushort CM_HINTSHOWPAUSE = 45121;
        
        public const ushort CM_DOCKNOTIFICATION = 45378;
        
        public const ushort CM_MOUSEWHEEL = 45123;
        
        public const ushort CM_ISSHORTCUT = 45124;
        
        public const ushort CM_UPDATEACTIONS = 45125;
        
        public const ushort CM_INVALIDATEDOCKHOST = 45382;
        
        public const ushort CM_SETACTIVECONTROL = 45127;
        
        public const ushort CM_POPUPHWNDDESTROY = 45128;
        
        public const ushort CM_CREATEPOPUP = 45129;
        
        public const ushort CM_DESTROYHANDLE = 45130;
        
        /// <summary>
        /// 48128 sits 3072 above CM_BASE, so the CN_ values never collide with the CM_ numbers
        /// here, whose largest is 45382.
        /// </summary>
        public const ushort CN_BASE = 48128;
        
        public const ushort CN_CHARTOITEM = 48175;
        
        /// <summary>
        /// Each CN_ number is CN_BASE plus an offset: CN_COMMAND is 48401 = 48128 + 273.
        /// </summary>
        public const ushort CN_COMMAND = 48401;
        
        public const ushort CN_COMPAREITEM = 48185;
        
        /// <summary>
        /// The CN_CTLCOLOR group spans 48434 to 48440, offsets 306 to 312, in the order MSGBOX,
        /// EDIT, LISTBOX, BTN, DLG, SCROLLBAR, STATIC.
        /// </summary>
        public const ushort CN_CTLCOLORBTN = 48437;
        
        public const ushort CN_CTLCOLORDLG = 48438;
        
        public const ushort CN_CTLCOLOREDIT = 48435;
        
        public const ushort CN_CTLCOLORLISTBOX = 48436;
        
        public const ushort CN_CTLCOLORMSGBOX = 48434;
        
        public const ushort CN_CTLCOLORSCROLLBAR = 48439;
        
        public const ushort CN_CTLCOLORSTATIC = 48440;
        
        public const ushort CN_DELETEITEM = 48173;
        
        public const ushort CN_DRAWITEM = 48171;
        
        public const ushort CN_HSCROLL = 48404;
        
        public const ushort CN_MEASUREITEM = 48172;
        
        /// <summary>
        /// The largest value here, 48656 = 48128 + 528, still fits within ushort's limit of 65535.
        /// </summary>
        public const ushort CN_PARENTNOTIFY = 48656;
        
        public const ushort CN_VKEYTOITEM = 48174;
        
        public const ushort CN_VSCROLL = 48405;
        
        /// <summary>
        /// CN_KEYDOWN through CN_SYSCHAR use offsets 256, 257, 258, 260 and 262.
        /// </summary>
        public const ushort CN_KEYDOWN = 48384;
        
        public const ushort CN_KEYUP = 48385;
        
        public const ushort CN_CHAR = 48386;
        
        public const ushort CN_SYSKEYDOWN = 48388;
        
        public const ushort CN_SYSCHAR = 48390;
        
        /// <summary>
        /// 48206 = 48128 + 78.
        /// </summary>
        public const ushort CN_NOTIFY = 48206;
        
    }
}
