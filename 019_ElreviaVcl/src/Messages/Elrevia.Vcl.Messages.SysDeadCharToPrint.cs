/*
 * Typed views over raw window messages: each class wraps a TMessage passed to its constructor and
 * exposes named properties that read and write parts of that message's WParam and LParam through
 * base-class accessors. Most views split WParam or LParam into low and high words, or reinterpret
 * them as a handle, a string pointer or a structure pointer. Setters write back into the wrapped
 * message, so changes are visible to whoever handles the message next.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Messages {
    public class TWMSysDeadChar : TWMNoParams {
        /// <summary>
        /// CharCode comes from the low word of WParam; Redraw uses the whole LParam.
        /// </summary>
        [Browsable(false)]
        public ushort CharCode { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
        [Browsable(false)]
        public int Redraw { get { return GetLParam(); } [param: In] set { SetLParam(value); } }
        /// <summary>
        /// Forces Unit's static constructor to run before this class is first used, as every class
        /// in this file does.
        /// </summary>
        static TWMSysDeadChar() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMSysDeadChar() {
        }
        public TWMSysDeadChar(TMessage Message) : base(Message) {
        }
    }

    public class TWMSystemError : TWMNoParams {
        [Browsable(false)]
        public ushort ErrSpec { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
        static TWMSystemError() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMSystemError() {
        }
        public TWMSystemError(TMessage Message) : base(Message) {
        }
    }

    public class TWMTimer : TWMNoParams {
        /// <summary>
        /// The timer callback pointer travels through the 32-bit LParam field, converted to and
        /// from IntPtr here.
        /// </summary>
        protected internal IntPtr GetTimerProc() {
            return (IntPtr)LParam;
        }

        protected internal void SetTimerProc([In] IntPtr Value) {
            LParam = (int)Value;
        }

        [Browsable(false)]
        public int TimerID { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
        [Browsable(false)]
        public IntPtr TimerProc { get { return GetTimerProc(); } [param: In] set { SetTimerProc(value); } }
        static TWMTimer() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMTimer() {
        }
        public TWMTimer(TMessage Message) : base(Message) {
        }
    }

    public class TWMUIState : TWMNoParams {
        /// <summary>
        /// Action and Flags are the two halves of the same WParam, so setting one leaves the other
        /// intact.
        /// </summary>
        [Browsable(false)]
        public ushort Action { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
        [Browsable(false)]
        public ushort Flags { get { return GetWParamHi(); } [param: In] set { SetWParamHi(value); } }
        static TWMUIState() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMUIState() {
        }
        public TWMUIState(TMessage Message) : base(Message) {
        }
    }

    public class TWMVScrollClipboard : TWMNoParams {
        /// <summary>
        /// Viewer treats WParam as a window handle; the scroll code and thumb position are the two
        /// halves of LParam.
        /// </summary>
        [Browsable(false)]
        public uint Viewer { [return: Elrevia.Vcl.Windows.HWND] get { return GetWParamHWND(); } [param: In, Elrevia.Vcl.Windows.HWND] set { SetWParamHWND(value); } }
        [Browsable(false)]
        public ushort ScrollCode { get { return GetLParamLo(); } [param: In] set { SetLParamLo(value); } }
        [Browsable(false)]
        public ushort ThumbPos { get { return GetLParamHi(); } [param: In] set { SetLParamHi(value); } }
        static TWMVScrollClipboard() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMVScrollClipboard() {
        }
        public TWMVScrollClipboard(TMessage Message) : base(Message) {
        }
    }

    public class TWMWinIniChange : TWMNoParams {
        /// <summary>
        /// Section reads LParam as a pointer to a string.
        /// </summary>
        [Browsable(false)]
        public string Section { get { return GetLParamLPSTR(); } [param: In] set { SetLParamLPSTR(value); } }
        /// <summary>
        /// Hides the inherited WParam only to mark it non-browsable; reads and writes still go to
        /// the base property.
        /// </summary>
        [Browsable(false)]
        public new int WParam { get { return base.WParam; } [param: In] set { base.WParam = value; } }
        static TWMWinIniChange() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMWinIniChange() {
        }
        public TWMWinIniChange(TMessage Message) : base(Message) {
        }
    }

    public class TWMSettingChange : TWMNoParams {
        /// <summary>
        /// Flag is the whole WParam, and Section is LParam read as a string pointer.
        /// </summary>
        [Browsable(false)]
        public int Flag { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
        [Browsable(false)]
        public string Section { get { return GetLParamLPSTR(); } [param: In] set { SetLParamLPSTR(value); } }
        static TWMSettingChange() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMSettingChange() {
        }
        public TWMSettingChange(TMessage Message) : base(Message) {
        }
    }

    public class TWMHelp : TWMNoParams {
        /// <summary>
        /// Copies the structure that LParam points to into a managed value, so edits to the
        /// returned struct do not reach the message unless HelpInfo is assigned again.
        /// </summary>
        protected internal Elrevia.Vcl.Windows.tagHELPINFO GetHelpInfo() {
            return (Elrevia.Vcl.Windows.tagHELPINFO)Marshal.PtrToStructure((IntPtr)LParam, typeof(Elrevia.Vcl.Windows.tagHELPINFO));
        }

        /// <summary>
        /// Writes through OriginalMessage.LParam rather than LParam; passing false means the old
        /// contents at that address are overwritten without being freed.
        /// </summary>
        protected internal void SetHelpInfo(Elrevia.Vcl.Windows.tagHELPINFO Value) {
            Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, false);
        }

        [Browsable(false)]
        public Elrevia.Vcl.Windows.tagHELPINFO HelpInfo { get { return GetHelpInfo(); } set { SetHelpInfo(value); } }
        static TWMHelp() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMHelp() {
        }
        public TWMHelp(TMessage Message) : base(Message) {
        }
    }

    public class TWMDisplayChange : TWMNoParams {
        /// <summary>
        /// BitsPerPixel is the whole WParam; width and height are the low and high halves of
        /// LParam.
        /// </summary>
        [Browsable(false)]
        public int BitsPerPixel { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
        [Browsable(false)]
        public ushort Width { get { return GetLParamLo(); } [param: In] set { SetLParamLo(value); } }
        [Browsable(false)]
        public ushort HEight { get { return GetLParamHi(); } [param: In] set { SetLParamHi(value); } }
        static TWMDisplayChange() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMDisplayChange() {
        }
        public TWMDisplayChange(TMessage Message) : base(Message) {
        }
    }

    /// <summary>
    /// Derives from TWMPosition, which supplies the position members, and adds the window handle
    /// taken from WParam.
    /// </summary>
    public class TWMContextMenu : TWMPosition {
        [Browsable(false)]
        public uint hWnd { [return: Elrevia.Vcl.Windows.HWND] get { return GetWParamHWND(); } [param: In, Elrevia.Vcl.Windows.HWND] set { SetWParamHWND(value); } }
        static TWMContextMenu() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMContextMenu() {
        }
        public TWMContextMenu(TMessage Message) : base(Message) {
        }
    }

    public class TWMPrint : TWMPosition {
        /// <summary>
        /// DC reads WParam as a device-context handle; Flags is the whole LParam.
        /// </summary>
        [Browsable(false)]
        public uint DC { [return: Elrevia.Vcl.Windows.HDC] get { return GetWParamHDC(); } [param: In, Elrevia.Vcl.Windows.HDC] set { SetWParamHDC(value); } }
        [Browsable(false)]
        public int Flags { get { return GetLParam(); } [param: In] set { SetLParam(value); } }
        static TWMPrint() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMPrint() {
        }
        public TWMPrint(TMessage Message) : base(Message) {
        }
    }
}
