using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Elrevia.Vcl.Messages {

/** <summary>Encapsulation of the WM_MEASUREITEM message.</summary>
 */
public class TWMMeasureItem : TWMNoParams
{
	/// <summary>
	/// Returns a managed copy of the structure that LParam points to. Changing fields on the copy
	/// changes nothing in native memory until the struct is passed back through
	/// SetMeasureItemStruct. LParam must hold a valid pointer to a structure of this layout when
	/// the getter runs.
	/// </summary>
	protected internal Elrevia.Vcl.Windows.tagMEASUREITEMSTRUCT GetMeasureItemStruct() { unchecked { return (Elrevia.Vcl.Windows.tagMEASUREITEMSTRUCT) Marshal.PtrToStructure(new IntPtr(this.LParam), typeof(Elrevia.Vcl.Windows.tagMEASUREITEMSTRUCT)); }}
	/// <summary>
	/// Copies the struct back into the memory addressed by OriginalMessage.LParam, so the change
	/// reaches the caller that sent the message. The false argument leaves whatever the old
	/// structure's fields referenced in place rather than releasing it first.
	/// </summary>
	protected internal void SetMeasureItemStruct(Elrevia.Vcl.Windows.tagMEASUREITEMSTRUCT Value) { Marshal.StructureToPtr(Value, new IntPtr(this.OriginalMessage.LParam), false); }
	/// <summary>Identifier of the control that sent the message.</summary>
	[Browsable(false)]
	public uint IDCtl { get { return GetWParamHWND(); } set { SetWParamHWND(value); } }
	/// <summary>Information about the item for which to determine dimensions.</summary>
	[Browsable(false)]
	public Elrevia.Vcl.Windows.tagMEASUREITEMSTRUCT MeasureItemStruct { get { return GetMeasureItemStruct(); } set { SetMeasureItemStruct(value); } }

	/// <summary>
	/// Runs the Unit class constructor before this wrapper is first used, so anything that unit
	/// sets up is ready before any field is read or written.
	/// </summary>
	static TWMMeasureItem() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	/// <summary>
	/// Builds a wrapper with no message attached; fields are read from and written to this
	/// instance's own parameters.
	/// </summary>
	public TWMMeasureItem() : base() {}
	/// <summary>
	/// Wraps an existing message, so the setters change the parameters of that message.
	/// </summary>
	public TWMMeasureItem(TMessage Message) : base(Message) {}

} /* class TWMMeasureItem */

/** <summary>Encapsulation of the WM_MENUCHAR message.</summary>
 */
public class TWMMenuChar : TWMNoParams
{
	/// <summary>
	/// Takes the low 16 bits of WParam as a UTF-16 character. For example, WParam 0x00100041 gives
	/// 'A' (0x41), and MenuFlag then reads 0x0010.
	/// </summary>
	protected internal char GetChar() { unchecked { return (char) WParamLo;    }}
	/// <summary>
	/// Writes only the low word, so MenuFlag in the high word is kept. The unchecked cast is
	/// lossless, because char and ushort are both 16 bits.
	/// </summary>
	protected internal void SetChar(char Value) { unchecked { WParamLo = (ushort) Value;  }}
	/// <summary>User character from the menu.</summary>
	[Browsable(false)]
	public char User { get { return GetChar(); } set { SetChar(value); } }
	/// <summary>Set to MF_POPUP.</summary>
	[Browsable(false)]
	public ushort MenuFlag { get { return GetWParamHi(); } set { SetWParamHi(value); } }
	/// <summary>Handle of the menu that is active when the WM_MENUCHAR message is sent.</summary>
	[Browsable(false)]
	public uint Menu { get { return GetLParamHMENU(); } set { SetLParamHMENU(value); } }

	/// <summary>
	/// Makes sure the Unit class constructor has run before this type is used; every wrapper in
	/// this file does the same.
	/// </summary>
	static TWMMenuChar() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMMenuChar() : base() {}
	public TWMMenuChar(TMessage Message) : base(Message) {}

} /* class TWMMenuChar */

/** <summary>Encapsulation of the WM_MENUSELECT message.</summary>
 */
public class TWMMenuSelect : TWMNoParams
{
	/// <summary>Menu item identifier or, if the menu item is a pop-up menu, the menu handle.</summary>
	[Browsable(false)]
	public ushort IDItem { get { return GetWParamLo(); } set { SetWParamLo(value); } }
	/// <summary>Combination of flags that indicates the type of menu to select.</summary>
	[Browsable(false)]
	public ushort MenuFlag { get { return GetWParamHi(); } set { SetWParamHi(value); } }
	/// <summary>Menu handle.</summary>
	[Browsable(false)]
	public uint Menu { get { return GetLParamHMENU(); } set { SetLParamHMENU(value); } }

	/// <summary>
	/// Forces the Unit class constructor to run first, as in the other wrappers.
	/// </summary>
	static TWMMenuSelect() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMMenuSelect() : base() {}
	public TWMMenuSelect(TMessage Message) : base(Message) {}

} /* class TWMMenuSelect */

/** <summary>Encapsulation of the WM_MOUSEACTIVATE message.</summary>
 */
public class TWMMouseActivate : TWMNoParams
{
	/// <summary>Handle of the top-level parent window of the child window being activated.</summary>
	[Browsable(false)]
	public uint TopLevel { get { return GetWParamHWND(); } set { SetWParamHWND(value); } }
	/// <summary>Result of the hit test.</summary>
	[Browsable(false)]
	public ushort HitTestCode { get { return GetLParamLo(); } set { SetLParamLo(value); } }
	/// <summary>Identifier of the mouse message, such as WM_LBUTTONDOWN.</summary>
	[Browsable(false)]
	public ushort MouseMsg { get { return GetLParamHi(); } set { SetLParamHi(value); } }

	/// <summary>
	/// Forces the Unit class constructor to run first. HitTestCode and MouseMsg split LParam into
	/// its low and high words.
	/// </summary>
	static TWMMouseActivate() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMMouseActivate() : base() {}
	public TWMMouseActivate(TMessage Message) : base(Message) {}

} /* class TWMMouseActivate */

/** <summary>Encapsulation of the WM_MOVING message.</summary>
 */
public class TWMMoving : TWMNoParams
{
	/// <summary>
	/// Reads a copy of the drag rectangle from the pointer in LParam. Edits to the copy only take
	/// effect after DragRect is assigned, which writes them back through SetRect.
	/// </summary>
	protected internal Elrevia.Vcl.Types.TRect GetRect() { unchecked { return (Elrevia.Vcl.Types.TRect) Marshal.PtrToStructure(new IntPtr(this.LParam), typeof(Elrevia.Vcl.Types.TRect)); }}
	/// <summary>
	/// Writes the rectangle back into the caller's memory at OriginalMessage.LParam, which is how a
	/// handler changes the rectangle the window is dragged to.
	/// </summary>
	protected internal void SetRect(Elrevia.Vcl.Types.TRect Value) { Marshal.StructureToPtr(Value, new IntPtr(this.OriginalMessage.LParam), false); }
	/// <summary>Edge of the window that is being moved.</summary>
	[Browsable(false)]
	public int Edge { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>Pointer to a RECT structure that contains the drag rectangle in screen coordinates.</summary>
	[Browsable(false)]
	public Elrevia.Vcl.Types.TRect DragRect { get { return GetRect();   } set { SetRect(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMMoving() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMMoving() : base() {}
	public TWMMoving(TMessage Message) : base(Message) {}

} /* class TWMMoving */

/** <summary>Encapsulation of the WM_NCACTIVATE message.</summary>
 */
public class TWMNCActivate : TWMNoParams
{
	/// <summary>
	/// Treats the whole WParam as a LongBool, so any nonzero value reads as true, not only 1.
	/// </summary>
	[Browsable(false)]
	public Elrevia.Delphi.LongBool Active { get { return GetWParamBool(); } set { SetWParamBool(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMNCActivate() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNCActivate() : base() {}
	public TWMNCActivate(TMessage Message) : base(Message) {}

} /* class TWMNCActivate */

/** <summary>Encapsulation of the WM_NCCALCSIZE message.</summary>
 */
public class TWMNCCalcSize : TWMNoParams
{
	/// <summary>
	/// Returns a copy of the structure that LParam points to. Handlers that adjust the client
	/// rectangles must assign CalcSize_Params afterwards, or their edits are lost.
	/// </summary>
	protected internal Elrevia.Vcl.Windows.tagNCCALCSIZE_PARAMS GetNCCalcSizeParams() { unchecked { return (Elrevia.Vcl.Windows.tagNCCALCSIZE_PARAMS) Marshal.PtrToStructure(new IntPtr(this.LParam), typeof(Elrevia.Vcl.Windows.tagNCCALCSIZE_PARAMS)); }}
	/// <summary>
	/// Copies the parameters back into the caller's structure at OriginalMessage.LParam,
	/// overwriting the whole structure in place.
	/// </summary>
	protected internal void SetNCCalcSizeParams(Elrevia.Vcl.Windows.tagNCCALCSIZE_PARAMS Value) { Marshal.StructureToPtr(Value, new IntPtr(this.OriginalMessage.LParam), false); }
	/// <summary>Whether the application should indicate which part of the client area contains valid information.</summary>
	[Browsable(false)]
	public Elrevia.Delphi.LongBool CalcValidRects { get { return GetWParamBool();   } set { SetWParamBool(value);    }}
	/// <summary>Parameters used by the WM_NCCALCSIZE message.</summary>
	[Browsable(false)]
	public Elrevia.Vcl.Windows.tagNCCALCSIZE_PARAMS CalcSize_Params { get { return GetNCCalcSizeParams();   } set { SetNCCalcSizeParams(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMNCCalcSize() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNCCalcSize() : base() {}
	public TWMNCCalcSize(TMessage Message) : base(Message) {}

} /* class TWMNCCalcSize */

/** <summary>Encapsulation of the WM_NCCREATE message.</summary>
 */
public class TWMNCCreate : TWMNoParams
{
	/// <summary>
	/// Marshals a copy of the creation data; LParam must be a valid, nonzero pointer when
	/// CreateStruct is read.
	/// </summary>
	protected internal Elrevia.Vcl.Windows.tagCREATESTRUCT GetCreateStruct() { unchecked { return (Elrevia.Vcl.Windows.tagCREATESTRUCT) Marshal.PtrToStructure(new IntPtr(this.LParam), typeof(Elrevia.Vcl.Windows.tagCREATESTRUCT)); }}
	/// <summary>
	/// Writes the creation data back over the caller's structure; the false argument leaves
	/// anything the old fields pointed to alone.
	/// </summary>
	protected internal void SetCreateStruct(Elrevia.Vcl.Windows.tagCREATESTRUCT Value) { Marshal.StructureToPtr(Value, new IntPtr(this.OriginalMessage.LParam), false); }
	/// <summary>Optional pointer to a CREATESTRUCT structure that contains creation data for the window.</summary>
	[Browsable(false)]
	public Elrevia.Vcl.Windows.tagCREATESTRUCT CreateStruct { get { return GetCreateStruct();   } set { SetCreateStruct(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMNCCreate() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNCCreate() : base() {}
	public TWMNCCreate(TMessage Message) : base(Message) {}

} /* class TWMNCCreate */

/** <summary>Encapsulation of the WM_NCHITTEST, WM_NCLBUTTONDBLCLK, WM_NCLBUTTONDOWN, WM_NCLBUTTONUP, WM_NCMBUTTONDBLCLK, WM_NCMBUTTONDOWN, WM_NCMBUTTONUP, WM_NCMOUSEMOVE, WM_NCRBUTTONDBLCLK, WM_NCRBUTTONDOWN, WM_NCRBUTTONUP <i>etc.</i> messages.</summary>
 */
public class TWMNCHitMessage : TWMNoParams
{
	/// <summary>Contains one of the hit-test values.</summary>
	[Browsable(false)]
	public int HitTest { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>X-coordinate of the cursor (relative to the upper-left corner of the screen).</summary>
	[Browsable(false)]
	public short XCursor { get { return GetLParamLoSmall();   } set { SetLParamLoSmall(value);    }}
	/// <summary>Y-coordinate of the cursor (relative to the upper-left corner of the screen).</summary>
	[Browsable(false)]
	public short YCursor { get { return GetLParamHiSmall();   } set { SetLParamHiSmall(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first. XCursor and YCursor are signed, so positions
	/// left of or above the primary screen come out negative. For example, a low word of 0xFFF6
	/// reads as -10.
	/// </summary>
	static TWMNCHitMessage() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNCHitMessage() : base() {}
	public TWMNCHitMessage(TMessage Message) : base(Message) {}

} /* class TWMNCHitMessage */

/** <summary>Encapsulation of the WM_NCPAINT message.</summary>
 */
public class TWMNCPaint : TWMNoParams
{
	/// <summary>
	/// Exposes the whole WParam as a region handle.
	/// </summary>
	[Browsable(false)]
	public uint RGN { get { return GetWParamHRGN(); } set { SetWParamHRGN(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMNCPaint() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNCPaint() : base() {}
	public TWMNCPaint(TMessage Message) : base(Message) {}

} /* class TWMNCPaint */

/** <summary>Encapsulation of the WM_NEXTDLGCTL message.</summary>
 */
public class TWMNextDlgCtl : TWMNoParams
{
	/// <summary>Specifies how the system is to set the focus.</summary>
	[Browsable(false)]
	public int CtlFocus { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>Whether CtlFocus holds the handle of the control to receive the focus.</summary>
	[Browsable(false)]
	public Elrevia.Delphi.WordBool Handle { get { return GetLParamLoWordBool();   } set { SetLParamLoWordBool(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first. Handle reads only the low word of LParam as
	/// a WordBool, so the high word has no effect on it.
	/// </summary>
	static TWMNextDlgCtl() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNextDlgCtl() : base() {}
	public TWMNextDlgCtl(TMessage Message) : base(Message) {}

} /* class TWMNextDlgCtl */

/** <summary>Encapsulation of the WM_NOTIFY message.</summary>
 */
public class TWMNotify : TWMNoParams
{
	/// <summary>
	/// Copies out only the common NMHDR header. Any data a notification carries after the header is
	/// not read through this property.
	/// </summary>
	protected internal Elrevia.Vcl.Windows.tagNMHDR GetNMHdr() { unchecked { return (Elrevia.Vcl.Windows.tagNMHDR) Marshal.PtrToStructure(new IntPtr(this.LParam), typeof(Elrevia.Vcl.Windows.tagNMHDR)); }}
	/// <summary>
	/// Writes the header back into the sender's memory at OriginalMessage.LParam.
	/// </summary>
	protected internal void SetNMHdr(Elrevia.Vcl.Windows.tagNMHDR Value) { Marshal.StructureToPtr(Value, new IntPtr(this.OriginalMessage.LParam), false); }
	/// <summary>Identifier of the common control sending the message.</summary>
	[Browsable(false)]
	public int IDCtrl { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>Pointer to an NMHDR structure that contains the notification code and additional information.</summary>
	[Browsable(false)]
	public Elrevia.Vcl.Windows.tagNMHDR NMHdr { get { return GetNMHdr();   } set { SetNMHdr(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMNotify() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNotify() : base() {}
	public TWMNotify(TMessage Message) : base(Message) {}

} /* class TWMNotify */

/** <summary>Encapsulation of the WM_NOTIFYFORMAT message.</summary>
 */
public class TWMNotifyFormat : TWMNoParams
{
	/// <summary>User window handle for WM_NOTIFYFORMAT request.</summary>
	[Browsable(false)]
	public uint From { get { return GetWParamHWND(); } set { SetWParamHWND(value); }}
	/// <summary>Specifies the type of response for which the Comctl32.dll applications are querying.</summary>
	[Browsable(false)]
	public int Command { get { return GetLParam();   } set { SetLParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMNotifyFormat() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMNotifyFormat() : base() {}
	public TWMNotifyFormat(TMessage Message) : base(Message) {}

} /* class TWMNotifyFormat */

/** <summary>Encapsulation of the WM_PAINT message.</summary>
 */
public class TWMPaint : TWMNoParams
{
	/// <summary>Device context.</summary>
	[Browsable(false)]
	public uint DC { get { return GetWParamHDC(); } set { SetWParamHDC(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMPaint() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMPaint() : base() {}
	public TWMPaint(TMessage Message) : base(Message) {}

} /* class TWMPaint */

/** <summary>Encapsulation of the WM_PAINTCLIPBOARD message.</summary>
 */
public class TWMPaintClipboard : TWMNoParams
{
	/// <summary>Handle of the clipboard viewer window.</summary>
	[Browsable(false)]
	public uint Viewer { get { return GetWParamHWND(); } set { SetWParamHWND(value); }}
	/// <summary>Global handle to a PAINTSTRUCT structure that the clipboard owner should use for painting.</summary>
	[Browsable(false)]
	public int PaintStruct { get { return GetLParamHandle();   } set { SetLParamHandle(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first. PaintStruct holds the handle value itself,
	/// not a marshalled copy of the structure.
	/// </summary>
	static TWMPaintClipboard() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMPaintClipboard() : base() {}
	public TWMPaintClipboard(TMessage Message) : base(Message) {}

} /* class TWMPaintClipboard */

/** <summary>Encapsulation of the WM_PALETTECHANGED message.</summary>
 */
public class TWMPaletteChanged : TWMNoParams
{
	/// <summary>Handle of the window that caused the system palette to change.</summary>
	[Browsable(false)]
	public uint PalChg { get { return GetWParamHWND(); } set { SetWParamHWND(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMPaletteChanged() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMPaletteChanged() : base() {}
	public TWMPaletteChanged(TMessage Message) : base(Message) {}

} /* class TWMPaletteChanged */

/** <summary>Encapsulation of the WM_PALETTEISCHANGING message.</summary>
 */
public class TWMPaletteIsChanging : TWMNoParams
{
	/// <summary>Handle of the window that is going to realize its logical palette.</summary>
	[Browsable(false)]
	public uint Realize { get { return GetWParamHWND(); } set { SetWParamHWND(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMPaletteIsChanging() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMPaletteIsChanging() : base() {}
	public TWMPaletteIsChanging(TMessage Message) : base(Message) {}

} /* class TWMPaletteIsChanging */

/** <summary>Encapsulation of the WM_PARENTNOTIFY message.</summary>
 */
public class TWMParentNotify : TWMNoParams
{
	/// <summary>One of the event flags.</summary>
	[Browsable(false)]
	public ushort Event { get { return GetWParamLo(); } set { SetWParamLo(value); }}
	/// <summary>Identifier of the child window.</summary>
	[Browsable(false)]
	public ushort ChildID { get { return GetWParamHi(); } set { SetWParamHi(value); }}
	/// <summary>Handle of the child window.</summary>
	[Browsable(false)]
	public uint ChildWnd { get { return GetLParamHWND(); } set { SetLParamHWND(value); }}
	/// <summary>Action specific to the event flag specified in Event.</summary>
	[Browsable(false)]
	public ushort Value { get { return GetWParamHi(); } set { SetWParamHi(value); }}
	/// <summary>X-coordinate of the cursor.</summary>
	[Browsable(false)]
	public short XPos { get { return GetLParamLoSmall();   } set { SetLParamLoSmall(value);    }}
	/// <summary>Y-coordinate of the cursor.</summary>
	[Browsable(false)]
	public short YPos { get { return GetLParamHiSmall();   } set { SetLParamHiSmall(value);    }}
	/// <summary>Specifies the value.</summary>
	[Browsable(false)]
	public ushort Value1 { get { return GetWParamHi(); } set { SetWParamHi(value); }}
	/// <summary>
	/// Exposes the whole LParam. It overlaps ChildWnd, XPos and YPos, and ChildID, Value and Value1
	/// all share WParam's high word, so assigning one of these changes the others that share its
	/// bits.
	/// </summary>
	[Browsable(false)]
	public int Value2 { get { return GetLParam();   } set { SetLParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMParentNotify() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMParentNotify() : base() {}
	public TWMParentNotify(TMessage Message) : base(Message) {}

} /* class TWMParentNotify */

/** <summary>Encapsulation of the WM_POWER message.</summary>
 */
public class TWMPower : TWMNoParams
{
	/// <summary>Power management event.</summary>
	[Browsable(false)]
	public int PowerEvt { get { return GetWParam();   } set { SetWParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMPower() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMPower() : base() {}
	public TWMPower(TMessage Message) : base(Message) {}

} /* class TWMPower */

/** <summary>Encapsulation of the WM_QUERYENDSESSION message.</summary>
 */
public class TWMQueryEndSession : TWMNoParams
{
	/// <summary>Word parameter of the end-session query.</summary>
	[Browsable(false)]
	public int Source { get { return GetWParam();   } set { SetWParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMQueryEndSession() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMQueryEndSession() : base() {}
	public TWMQueryEndSession(TMessage Message) : base(Message) {}

} /* class TWMQueryEndSession */

/** <summary>Encapsulation of the WM_QUIT message.</summary>
 */
public class TWMQuit : TWMNoParams
{
	/// <summary>Exit code of the thread.</summary>
	[Browsable(false)]
	public int ExitCode { get { return GetWParam();   } set { SetWParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMQuit() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMQuit() : base() {}
	public TWMQuit(TMessage Message) : base(Message) {}

} /* class TWMQuit */

/** <summary>Encapsulation of the WM_RENDERFORMAT message.</summary>
 */
public class TWMRenderFormat : TWMNoParams
{
	/// <summary>Requested clipboard format.</summary>
	[Browsable(false)]
	public int Foramt { get { return GetWParam();   } set { SetWParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMRenderFormat() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMRenderFormat() : base() {}
	public TWMRenderFormat(TMessage Message) : base(Message) {}

} /* class TWMRenderFormat */

/** <summary>Encapsulation of the WM_SETCURSOR message.</summary>
 */
public class TWMSetCursor : TWMNoParams
{
	/// <summary>Handle of the window that contains the cursor.</summary>
	[Browsable(false)]
	public uint CursorWnd { get { return GetWParamHWND(); } set { SetWParamHWND(value); }}
	/// <summary>Specifies the hit-test code.</summary>
	[Browsable(false)]
	public short HitTest { get { return GetLParamLoSmall();   } set { SetLParamLoSmall(value);    }}
	/// <summary>Specifies the identifier of the mouse message, such as WM_MOUSEMOVE.</summary>
	[Browsable(false)]
	public ushort MouseMsg { get { return GetLParamHi(); } set { SetLParamHi(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first. HitTest reads the low word of LParam as
	/// signed, so negative hit-test codes keep their sign.
	/// </summary>
	static TWMSetCursor() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSetCursor() : base() {}
	public TWMSetCursor(TMessage Message) : base(Message) {}

} /* class TWMSetCursor */

/** <summary>Encapsulation of the WM_SETFOCUS message.</summary>
 */
public class TWMSetFocus : TWMNoParams
{
	/// <summary>Handle to the window that has lost the keyboard focus.</summary>
	[Browsable(false)]
	public uint FocusedWnd { get { return GetWParamHWND(); } set { SetWParamHWND(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMSetFocus() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSetFocus() : base() {}
	public TWMSetFocus(TMessage Message) : base(Message) {}

} /* class TWMSetFocus */

/** <summary>Encapsulation of the WM_SETFONT message.</summary>
 */
public class TWMSetFont : TWMNoParams
{
	/// <summary>Handle to the font.</summary>
	[Browsable(false)]
	public uint Font { get { return GetWParamHFONT(); } set { SetWParamHFONT(value); }}
	/// <summary>Specifies whether the control should be redrawn immediately upon setting the font.</summary>
	[Browsable(false)]
	public Elrevia.Delphi.WordBool Redraw { get { return GetLParamLoWordBool();   } set { SetLParamLoWordBool(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first. Redraw looks only at LParam's low word.
	/// </summary>
	static TWMSetFont() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSetFont() : base() {}
	public TWMSetFont(TMessage Message) : base(Message) {}

} /* class TWMSetFont */

/** <summary>Encapsulation of the WM_SETHOTKEY message.</summary>
 */
public class TWMSetHotKey : TWMNoParams
{
	/// <summary>Virtual key code of the new hot key for the window.</summary>
	[Browsable(false)]
	public int Key { get { return GetWParam();   } set { SetWParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMSetHotKey() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSetHotKey() : base() {}
	public TWMSetHotKey(TMessage Message) : base(Message) {}

} /* class TWMSetHotKey */

/** <summary>Encapsulation of the WM_SETICON message.</summary>
 */
public class TWMSetIcon : TWMNoParams
{
	/// <summary>Specifies whether a small or a large icon should be cleared an set.</summary>
	[Browsable(false)]
	public Elrevia.Delphi.LongBool BigIcon { get { return GetWParamBool(); } set { SetWParamBool(value); }}
    
	/// <summary>Handle to the icon.</summary>
	[Browsable(false)]
	public uint Icon { get { return GetLParamHICON(); } set { SetLParamHICON(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first. BigIcon treats any nonzero WParam as true.
	/// </summary>
	static TWMSetIcon() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSetIcon() : base() {}
	public TWMSetIcon(TMessage Message) : base(Message) {}

} /* class TWMSetIcon */

/** <summary>Encapsulation of the WM_SETREDRAW message.</summary>
 */
public class TWMSetRedraw : TWMNoParams
{
	/// <summary>State of the redraw flag.</summary>
	[Browsable(false)]
	public int Redraw { get { return GetWParam();   } set { SetWParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMSetRedraw() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSetRedraw() : base() {}
	public TWMSetRedraw(TMessage Message) : base(Message) {}

} /* class TWMSetRedraw */

/** <summary>Encapsulation of the WM_SETTEXT message.</summary>
 */
public class TWMSetText : TWMNoParams
{
	/// <summary>Pointer to a null-terminated string that is the window text.</summary>
	[Browsable(false)]
	public string Text { get { return GetLParamLPSTR();   } set { SetLParamLPSTR(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first. Text is read from and written to the string
	/// that LParam points to.
	/// </summary>
	static TWMSetText() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSetText() : base() {}
	public TWMSetText(TMessage Message) : base(Message) {}

} /* class TWMSetText */

/** <summary>Encapsulation of the WM_SHOWWINDOW message.</summary>
 */
public class TWMShowWindow : TWMNoParams
{
	/// <summary>Show-window flag.</summary>
	[Browsable(false)]
	public Elrevia.Delphi.LongBool Show { get { return GetWParamBool(); } set { SetWParamBool(value); }}
	/// <summary>Status code.</summary>
	[Browsable(false)]
	public int Status { get { return GetLParam();   } set { SetLParam(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMShowWindow() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMShowWindow() : base() {}
	public TWMShowWindow(TMessage Message) : base(Message) {}

} /* class TWMShowWindow */

/** <summary>Encapsulation of the WM_SIZE message.</summary>
 */
public class TWMSize : TWMNoParams
{
	/// <summary>Specifies the type of resizing requested.</summary>
	[Browsable(false)]
	public int SizeType { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>New width of the client area.</summary>
	[Browsable(false)]
	public ushort Width { get { return GetLParamLo(); } set { SetLParamLo(value); }}
	/// <summary>New height of the client area.</summary>
	[Browsable(false)]
	public ushort Height { get { return GetLParamHi(); } set { SetLParamHi(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first. Width and Height are unsigned 16-bit halves
	/// of LParam. For example, LParam 0x00C80140 gives a width of 320 and a height of 200.
	/// </summary>
	static TWMSize() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSize() : base() {}
	public TWMSize(TMessage Message) : base(Message) {}

} /* class TWMSize */

/** <summary>Encapsulation of the WM_SIZECLIPBOARD message.</summary>
 */
public class TWMSizeClipboard : TWMNoParams
{
	/// <summary>Handle of the clipboard viewer window.</summary>
	[Browsable(false)]
	public uint Viewer { get { return GetWParamHWND(); } set { SetWParamHWND(value); }}
	/// <summary>Global handle of a RECT structure that the clipboard owner should use for sizing.</summary>
	[Browsable(false)]
	public int RC { get { return GetLParamHandle();   } set { SetLParamHandle(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first. RC holds the handle value, not a marshalled
	/// rectangle.
	/// </summary>
	static TWMSizeClipboard() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSizeClipboard() : base() {}
	public TWMSizeClipboard(TMessage Message) : base(Message) {}

} /* class TWMSizeClipboard */

/** <summary>Encapsulation of the WM_SPOOLERSTATUS message.</summary>
 */
public class TWMSpoolerStatus : TWMNoParams
{
	/// <summary>One of the flags that indicate the status of a print job.</summary>
	[Browsable(false)]
	public int JobStatus { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>Number of print jobs remaining in the Print Manager queue.</summary>
	[Browsable(false)]
	public ushort JobsLeft { get { return GetLParamLo(); } set { SetLParamLo(value); }}

	/// <summary>
	/// Forces the Unit class constructor to run first. JobsLeft reads only LParam's low word.
	/// </summary>
	static TWMSpoolerStatus() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSpoolerStatus() : base() {}
	public TWMSpoolerStatus(TMessage Message) : base(Message) {}

} /* class TWMSpoolerStatus */

/** <summary>Encapsulation of the WM_STYLECHANGED, WM_STYLECHANGING messages.</summary>
 */
public class TWMStyleChange : TWMNoParams
{
	/// <summary>
	/// Returns a copy of the old and new style values that LParam points to. For WM_STYLECHANGING,
	/// a handler changes the applied style by assigning StyleStruct after editing the copy.
	/// </summary>
	protected internal Elrevia.Vcl.Windows.tagSTYLESTRUCT GetStyleStruct() { unchecked { return (Elrevia.Vcl.Windows.tagSTYLESTRUCT) Marshal.PtrToStructure(new IntPtr(this.LParam), typeof(Elrevia.Vcl.Windows.tagSTYLESTRUCT)); }}
	/// <summary>
	/// Writes the style structure back into the caller's memory at OriginalMessage.LParam.
	/// </summary>
	protected internal void SetStyleStruct(Elrevia.Vcl.Windows.tagSTYLESTRUCT Value) { Marshal.StructureToPtr(Value, new IntPtr(this.OriginalMessage.LParam), false); }
	/// <summary>GWL_STYLE or GWL_EXSTYLE</summary>
	[Browsable(false)]
	public int StyleType { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>New style settings.</summary>
	[Browsable(false)]
	public Elrevia.Vcl.Windows.tagSTYLESTRUCT StyleStruct { get { return GetStyleStruct();   } set { SetStyleStruct(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first.
	/// </summary>
	static TWMStyleChange() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMStyleChange() : base() {}
	public TWMStyleChange(TMessage Message) : base(Message) {}

} /* class TWMStyleChange */

/** <summary>Encapsulation of the WM_SYSCOMMAND message.</summary>
 */
public class TWMSysCommand : TWMNoParams
{
	/// <summary>Type of system command requested.</summary>
	[Browsable(false)]
	public int CmdType { get { return GetWParam();   } set { SetWParam(value);    }}
	/// <summary>Window handle carried in the long parameter.</summary>
	[Browsable(false)]
	public uint Viewer { get { return GetLParamHWND(); } set { SetLParamHWND(value); }}
	/// <summary>Value of the key used with a mouse command.</summary>
	[Browsable(false)]
	public ushort Key { get { return GetLParamLo(); } set { SetLParamLo(value); }}
	/// <summary>X-coordinate of the cursor.</summary>
	[Browsable(false)]
	public short XPos { get { return GetLParamLoSmall();   } set { SetLParamLoSmall(value);    }}
	/// <summary>Y-coordinate of the cursor.</summary>
	[Browsable(false)]
	public short YPos { get { return GetLParamHiSmall();   } set { SetLParamHiSmall(value);    }}

	/// <summary>
	/// Forces the Unit class constructor to run first. Viewer, Key, XPos and YPos all overlay the
	/// same LParam, so the command type decides which of them is meaningful.
	/// </summary>
	static TWMSysCommand() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }

	public TWMSysCommand() : base() {}
	public TWMSysCommand(TMessage Message) : base(Message) {}

} /* class TWMSysCommand */

} /* namespace */
