/*
 * Models a window message as a mutable TMessage and layers typed views over it. TMessage holds the
 * number, the two 32-bit parameters and the result, with properties that replace one 16-bit half
 * of a parameter while keeping the other. Each cracker subclass names its fields through the
 * protected accessors of TMessageCracker. Those accessors all go back to the single TMessage the
 * cracker was built over. They differ only in how they read the bits: unsigned words, signed
 * words, booleans, handles or a string pointer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Messages
{
    /// <summary>
    /// A window message: its number, its two parameters and the result the handler gives back.
    /// </summary>
    public partial class TMessage
    {
        /// <summary>
        /// These are plain public fields, so crackers and handlers change them in place; a new
        /// TMessage starts with all four at zero.
        /// </summary>
        public uint Msg;
        public int WParam;
        public int LParam;
        /// <summary>
        /// Result is what the handler hands back; the three-argument constructor leaves it at 0.
        /// </summary>
        public int Result;

        public TMessage()
        {
        }

        public TMessage(uint Msg, int WParam, int LParam)
        {
            this.Msg = Msg;
            this.WParam = WParam;
            this.LParam = LParam;
        }

        /// <summary>
        /// A copy of the message that Message wraps.
        /// </summary>
        public TMessage(TMessageCracker Message) : this(Message.OriginalMessage)
        {
        }

        /// <summary>
        /// Copies Result as well, into a separate object, so later changes to the copy do not reach
        /// Message, unlike a cracker built over it.
        /// </summary>
        public TMessage(TMessage Message) : this(Message.Msg, Message.WParam, Message.LParam)
        {
            Result = Message.Result;
        }

        /// <summary>
        /// The setter keeps the high word: WParam 0x12345678 with WParamLo set to 0xABCD becomes
        /// 0x1234ABCD.
        /// </summary>
        [Browsable(false)]
        public ushort WParamLo { get { return (ushort)WParam; } set { WParam = (int)(((uint)WParam & 0xFFFF0000) | value); } }
        /// <summary>
        /// The getter shifts the unsigned bits down by 16; the setter keeps the low word and places
        /// value in the high one.
        /// </summary>
        [Browsable(false)]
        public ushort WParamHi { get { return (ushort)((uint)WParam >> 16); } set { WParam = (int)(((uint)WParam & 0xFFFF) | ((uint)value << 16)); } }
        /// <summary>
        /// The same split as the WParam pair, applied to LParam.
        /// </summary>
        [Browsable(false)]
        public ushort LParamLo { get { return (ushort)LParam; } set { LParam = (int)(((uint)LParam & 0xFFFF0000) | value); } }
        [Browsable(false)]
        public ushort LParamHi { get { return (ushort)((uint)LParam >> 16); } set { LParam = (int)(((uint)LParam & 0xFFFF) | ((uint)value << 16)); } }
    }

    /// <summary>
    /// Base of the typed views of a message (TWMKey, TWMMouse ...): each reads and writes the
    /// fields of OriginalMessage, so a handler's changes and result reach the message it was given.
    /// </summary>
    public partial class TMessageCracker
    {
        /// <summary>
        /// Public and reassignable; replacing it redirects every later property access of this
        /// cracker to the new message.
        /// </summary>
        public TMessage OriginalMessage;

        /// <summary>
        /// Wraps a fresh, zeroed TMessage, so the cracker works on a message of its own.
        /// </summary>
        public TMessageCracker() : this(new TMessage())
        {
        }

        public TMessageCracker(TMessage Message)
        {
            OriginalMessage = Message;
        }

        [Browsable(false)]
        public uint Msg { get { return OriginalMessage.Msg; } set { OriginalMessage.Msg = value; } }
        [Browsable(false)]
        public int Result { get { return OriginalMessage.Result; } set { OriginalMessage.Result = value; } }
        [Browsable(false)]
        public int WParam { get { return OriginalMessage.WParam; } set { OriginalMessage.WParam = value; } }
        [Browsable(false)]
        public int LParam { get { return OriginalMessage.LParam; } set { OriginalMessage.LParam = value; } }
        [Browsable(false)]
        public ushort WParamLo { get { return OriginalMessage.WParamLo; } set { OriginalMessage.WParamLo = value; } }

        /// <summary>
        /// Whole-parameter accessors, used by subclasses such as TWMKey.KeyData and TWMMouse.Keys.
        /// </summary>
        protected internal int GetWParam() { return OriginalMessage.WParam; }
        protected internal void SetWParam(int Value) { OriginalMessage.WParam = Value; }
        protected internal int GetLParam() { return OriginalMessage.LParam; }
        protected internal void SetLParam(int Value) { OriginalMessage.LParam = Value; }

        /// <summary>
        /// The word accessors go through TMessage's split properties, so setting one half never
        /// changes the other.
        /// </summary>
        protected internal ushort GetWParamLo() { return OriginalMessage.WParamLo; }
        protected internal void SetWParamLo(ushort Value) { OriginalMessage.WParamLo = Value; }
        protected internal ushort GetWParamHi() { return OriginalMessage.WParamHi; }
        protected internal void SetWParamHi(ushort Value) { OriginalMessage.WParamHi = Value; }
        protected internal ushort GetLParamLo() { return OriginalMessage.LParamLo; }
        protected internal void SetLParamLo(ushort Value) { OriginalMessage.LParamLo = Value; }
        protected internal ushort GetLParamHi() { return OriginalMessage.LParamHi; }
        protected internal void SetLParamHi(ushort Value) { OriginalMessage.LParamHi = Value; }
        /// <summary>
        /// The Small forms read a word as signed: an LParamLo of 0xFFFB reads as -5, and setting -5
        /// stores 0xFFFB.
        /// </summary>
        protected internal short GetWParamHiSmall() { return (short)OriginalMessage.WParamHi; }
        protected internal void SetWParamHiSmall(short Value) { OriginalMessage.WParamHi = (ushort)Value; }
        protected internal short GetLParamLoSmall() { return (short)OriginalMessage.LParamLo; }
        protected internal void SetLParamLoSmall(short Value) { OriginalMessage.LParamLo = (ushort)Value; }
        protected internal short GetLParamHiSmall() { return (short)OriginalMessage.LParamHi; }
        protected internal void SetLParamHiSmall(short Value) { OriginalMessage.LParamHi = (ushort)Value; }

        /// <summary>
        /// The bool forms convert through the explicit casts of LongBool and WordBool, to and from
        /// the whole WParam or one LParam word.
        /// </summary>
        protected internal LongBool GetWParamBool() { return (LongBool)OriginalMessage.WParam; }
        protected internal void SetWParamBool(LongBool Value) { OriginalMessage.WParam = (int)Value; }
        protected internal WordBool GetLParamLoWordBool() { return (WordBool)OriginalMessage.LParamLo; }
        protected internal void SetLParamLoWordBool(WordBool Value) { OriginalMessage.LParamLo = (ushort)Value; }
        protected internal WordBool GetLParamHiWordBool() { return (WordBool)OriginalMessage.LParamHi; }
        protected internal void SetLParamHiWordBool(WordBool Value) { OriginalMessage.LParamHi = (ushort)Value; }

        // Handles travel as the parameter's bits.
        protected internal uint GetWParamHWND() { return (uint)OriginalMessage.WParam; }
        protected internal void SetWParamHWND(uint Value) { OriginalMessage.WParam = (int)Value; }
        protected internal uint GetWParamHDC() { return (uint)OriginalMessage.WParam; }
        protected internal void SetWParamHDC(uint Value) { OriginalMessage.WParam = (int)Value; }
        protected internal uint GetWParamHMENU() { return (uint)OriginalMessage.WParam; }
        protected internal void SetWParamHMENU(uint Value) { OriginalMessage.WParam = (int)Value; }
        protected internal uint GetWParamHRGN() { return (uint)OriginalMessage.WParam; }
        protected internal void SetWParamHRGN(uint Value) { OriginalMessage.WParam = (int)Value; }
        protected internal uint GetWParamHFONT() { return (uint)OriginalMessage.WParam; }
        protected internal void SetWParamHFONT(uint Value) { OriginalMessage.WParam = (int)Value; }
        protected internal uint GetLParamHWND() { return (uint)OriginalMessage.LParam; }
        protected internal void SetLParamHWND(uint Value) { OriginalMessage.LParam = (int)Value; }
        protected internal uint GetLParamHMENU() { return (uint)OriginalMessage.LParam; }
        protected internal void SetLParamHMENU(uint Value) { OriginalMessage.LParam = (int)Value; }
        protected internal uint GetLParamHICON() { return (uint)OriginalMessage.LParam; }
        protected internal void SetLParamHICON(uint Value) { OriginalMessage.LParam = (int)Value; }
        /// <summary>
        /// Unlike the HWND forms, this returns LParam as a signed int with no conversion.
        /// </summary>
        protected internal int GetLParamHandle() { return OriginalMessage.LParam; }
        protected internal void SetLParamHandle(int Value) { OriginalMessage.LParam = Value; }

        /// <summary>
        /// LParam points at a null-terminated string; setting it allocates a new one that the
        /// message keeps.
        /// </summary>
        protected internal string GetLParamLPSTR() { return Marshal.PtrToStringAuto(new IntPtr(OriginalMessage.LParam)); }
        /// <summary>
        /// Each call makes a new allocation with StringToHGlobalAuto and stores its address in
        /// LParam through IntPtr.ToInt32.
        /// </summary>
        protected internal void SetLParamLPSTR(string Value) { OriginalMessage.LParam = Marshal.StringToHGlobalAuto(Value).ToInt32(); }
    }

    // The class references of the message classes (TMessage.cs, TMessageCracker.cs ...) keep the
    // one instance of each in FInstance.
    public partial class TMessageBase
    {
        public partial class TInstance
        {
            /// <summary>
            /// Static, so one value serves the whole process; it stays null until something assigns
            /// it.
            /// </summary>
            internal static Elrevia.Delphi.ClassReference FInstance;
        }
    }

    public partial class TMessageCracker
    {
        public partial class TInstance
        {
            /// <summary>
            /// This is a separate field from TMessageBase.TInstance.FInstance, even though the two
            /// are named alike.
            /// </summary>
            internal static Elrevia.Delphi.ClassReference FInstance;
        }
    }

    public partial class TWMNoParams : TMessageCracker
    {
        /// <summary>
        /// Forwards to the cracker constructors unchanged, so the parameterless form works on a
        /// fresh TMessage.
        /// </summary>
        public TWMNoParams() : base()
        {
        }

        public TWMNoParams(TMessage Message) : base(Message)
        {
        }
    }

    /// <summary>
    /// WM_KEYDOWN, WM_CHAR and the other keyboard messages: the key's code and its key data.
    /// </summary>
    public partial class TWMKey : TWMNoParams
    {
        public TWMKey() : base()
        {
        }

        public TWMKey(TMessage Message) : base(Message)
        {
        }

        /// <summary>
        /// CharCode is only the low word of WParam, and setting it keeps the high word.
        /// </summary>
        [Browsable(false)]
        public ushort CharCode { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
        /// <summary>
        /// KeyData exposes the whole LParam as one int.
        /// </summary>
        [Browsable(false)]
        public int KeyData { get { return GetLParam(); } [param: In] set { SetLParam(value); } }
    }

    /// <summary>
    /// A message that carries a point in LParam, such as the mouse messages.
    /// </summary>
    public class TWMPosition : TWMNoParams
    {
        public TWMPosition() : base()
        {
        }

        public TWMPosition(TMessage Message) : base(Message)
        {
        }

        /// <summary>
        /// XPos and YPos are the signed halves of LParam. An LParam of 0x0010FFFB gives XPos -5 and
        /// YPos 16, so points left of or above the origin keep their sign.
        /// </summary>
        [Browsable(false)]
        public short XPos { get { return GetLParamLoSmall(); } [param: In] set { SetLParamLoSmall(value); } }
        [Browsable(false)]
        public short YPos { get { return GetLParamHiSmall(); } [param: In] set { SetLParamHiSmall(value); } }

        [Browsable(false)]
        public TSmallPoint Pos
        {
            // Built from the two signed halves each time it is read; nothing is cached.
            get { return TSmallPoint.Create(XPos, YPos); }
            // Writes X and then Y, each into its own half of LParam, so the order does not change
            // the result.
            [param: In] set { XPos = value.X; YPos = value.Y; }
        }
    }

    /// <summary>
    /// The mouse messages: the keys held (MK_*) and the point.
    /// </summary>
    public class TWMMouse : TWMPosition
    {
        public TWMMouse() : base()
        {
        }

        public TWMMouse(TMessage Message) : base(Message)
        {
        }

        /// <summary>
        /// Keys is the whole WParam, not one word of it.
        /// </summary>
        [Browsable(false)]
        public int Keys { get { return GetWParam(); } [param: In] set { SetWParam(value); } }
    }

    /// <summary>
    /// WM_COMMAND: the menu item or control id, the notification code and the control's window.
    /// </summary>
    public class TWMCommand : TWMNoParams
    {
        public TWMCommand() : base()
        {
        }

        public TWMCommand(TMessage Message) : base(Message)
        {
        }

        /// <summary>
        /// A WParam of 0x00010064 gives ItemID 100 and NotifyCode 1, and each setter replaces only
        /// its own word.
        /// </summary>
        [Browsable(false)]
        public ushort ItemID { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
        [Browsable(false)]
        public ushort NotifyCode { get { return GetWParamHi(); } [param: In] set { SetWParamHi(value); } }
        /// <summary>
        /// Ctl reads the bits of LParam as an unsigned handle.
        /// </summary>
        [Browsable(false)]
        public uint Ctl { [return: Elrevia.Vcl.Windows.HWND] get { return GetLParamHWND(); } [param: In, Elrevia.Vcl.Windows.HWND] set { SetLParamHWND(value); } }
    }
}
