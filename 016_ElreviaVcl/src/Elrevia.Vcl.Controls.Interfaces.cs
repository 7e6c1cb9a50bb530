/*
 * Declares the control-layer value types that are passed between controls and their handlers, and
 * holds no behavior. It has a 32-bit set of control style bits, enums naming dock orientation and
 * the kinds, messages, modes and states of a drag, and delegate signatures for drag, end-drag,
 * dock-zone and window-handle notifications. It also has internal delegate types whose signatures
 * follow the Windows Input Method Manager functions of the same names. Where a delegate takes a
 * ref parameter, the handler writes its answer there and the code that raised the event reads it
 * back.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Each member is a single bit, 1 &lt;&lt; n for n from 0 to 20, so any mix of styles fits in
	/// the uint and is tested with a bitwise AND. For example, csClickEvents | csDoubleClicks is 8
	/// | 128 = 136. A new style must take an unused bit from 21 up, or it will collide with an
	/// existing one.
	/// </summary>
	[Serializable]
	[TSetElementTypeAttribute(typeof(TControlStyleElement))]
	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	[Flags]
	public enum TControlStyle : uint
	{
		csAcceptsControls = 1 << 0,

		/// <summary>The control takes mouse control during mouse operations (that is, mouse events go to that control, even if the mouse is moved to a different window before the button is released)</summary>
		csCaptureMouse = 1 << 1,

		csDesignInteractive = 1 << 2,

		/// <summary>The control responds to mouse clicks</summary>
		csClickEvents = 1 << 3,

		csFramed = 1 << 4,

		csSetCaption = 1 << 5,

		csOpaque = 1 << 6,

		csDoubleClicks = 1 << 7,

		csFixedWidth = 1 << 8,

		/// <summary>You can't change the height of the control</summary>
		csFixedHeight = 1 << 9,

		/// <summary>The control doesn't appear at design time</summary>
		csNoDesignVisible = 1 << 10,

		csReplicatable = 1 << 11,

		/// <summary>Suppresses the OnClick, OnDblClick, OnMouseDown, OnMouseUp, and OnMouseMove events</summary>
		csNoStdEvents = 1 << 12,

		csDisplayDragImage = 1 << 13,

		csReflector = 1 << 14,

		csActionClient = 1 << 15,

		csMenuEvents = 1 << 16,

		csNeedsBorderPaint = 1 << 17,

		/// <summary>The control paints its background by replicating its parent's background</summary>
		csParentBackground = 1 << 18,

		csPannable = 1 << 19,

		/// <summary>AlignWithMargins takes the control's margins into account when aligning it</summary>
		csAlignWithMargins = 1 << 20
	}

	/// <summary>
	/// doNoOrient is 0, so a field of this type that was never assigned reads as no orientation.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public enum TDockOrientation : byte
	{
		doNoOrient = 0,
		doHorizontal = 1,
		doVertical = 2
	}

	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);

	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public enum TDragKind : byte
	{
		dkDrag = 0,
		dkDock = 1
	}

	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public enum TDragMessage : byte
	{
		dmDragEnter = 0,
		dmDragLeave = 1,
		dmDragMove = 2,
		dmDragDrop = 3,
		dmDragCancel = 4,
		dmFindTarget = 5
	}

	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public enum TDragMode : byte
	{
		dmManual = 0,
		dmAutomatic = 1
	}

	/// <summary>
	/// Internal, and unlike its public neighbors it carries no unit-name attribute; dopNone, at 0,
	/// is what a fresh field holds.
	/// </summary>
	internal enum TDragOperation : byte
	{
		dopNone = 0,
		dopDrag = 1,
		dopDock = 2
	}

	/// <summary>
	/// Accept is passed by reference so the handler's verdict reaches the caller, and State says
	/// whether the drag is entering, leaving or moving.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);

	/// <summary>
	/// The three names and their ordinals 0 to 2 line up with the first three members of
	/// TDragMessage.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public enum TDragState : byte
	{
		dsDragEnter = 0,
		dsDragLeave = 1,
		dsDragMove = 2
	}

	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);

	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public delegate void TFinalizeHWNDNotify([THandle] IntPtr Handle);

	[TUnitNameAttribute("Elrevia.Vcl.Controls")]
	public delegate void TForEachZoneProc(TDockZone Zone);

	/// <summary>
	/// SuppressUnmanagedCodeSecurity, here and on the following delegate types, removes the
	/// runtime's stack walk for unmanaged-code permission when native code is called through them.
	/// Their parameter order and widths must match the Input Method Manager exports they are bound
	/// to.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal delegate int TFNImmGetCompositionString([THandle] IntPtr hImc, uint dWord1, IntPtr lpBuf, uint dwBufLen);

	[SuppressUnmanagedCodeSecurity]
	[return: THandle]
	internal delegate IntPtr TFNImmGetContext([THandle] IntPtr hWnd);

	/// <summary>
	/// Conversion and Sentence are by reference because the native function writes the current
	/// modes into them.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmGetConversionStatus([THandle] IntPtr hImc, ref uint Conversion, ref uint Sentence);

	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmIsIME([THandle] IntPtr hKl);

	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmNotifyIME([THandle] IntPtr hImc, uint dwAction, uint dwIndex, uint dwValue);

	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmReleaseContext([THandle] IntPtr hWnd, [THandle] IntPtr hImc);

	/// <summary>
	/// The structure is passed by reference, so it is marshaled as a pointer to the caller's
	/// tagLOGFONT.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmSetCompositionFont([THandle] IntPtr hImc, ref tagLOGFONT lpLogfont);

	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmSetCompositionWindow([THandle] IntPtr hImc, ref tagCOMPOSITIONFORM lpCompForm);

	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmSetConversionStatus([THandle] IntPtr hImc, uint Conversion, uint Sentence);

	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNImmSetOpenStatus([THandle] IntPtr hImc, bool fOpen);

	[SuppressUnmanagedCodeSecurity]
	internal delegate bool TFNWINNLSEnableIME([THandle] IntPtr hwnd, LongBool @bool);
}
