using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Messages
{
    /// <summary>
    /// The Messages unit: the window message numbers and the calls that send a message whose
    /// LParam is a record or a string, marshalled to memory for the call.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Messages")]
    public class Unit
    {
        public const uint WM_ACTIVATE = 0x0006;
        public const uint WM_SETFOCUS = 0x0007;
        public const uint WM_KILLFOCUS = 0x0008;
        public const uint WM_SIZE = 0x0005;
        public const uint WM_SETREDRAW = 0x000B;
        public const uint WM_SETTEXT = 0x000C;
        public const uint WM_GETTEXT = 0x000D;
        public const uint WM_GETTEXTLENGTH = 0x000E;
        public const uint WM_PAINT = 0x000F;
        public const uint WM_QUIT = 0x0012;
        public const uint WM_ERASEBKGND = 0x0014;
        public const uint WM_WININICHANGE = 0x001A;
        public const uint WM_SETCURSOR = 0x0020;
        public const uint WM_SETFONT = 0x0030;
        public const uint WM_WINDOWPOSCHANGING = 0x0046;
        public const uint WM_WINDOWPOSCHANGED = 0x0047;
        public const uint WM_NOTIFYFORMAT = 0x0055;
        public const uint WM_NCDESTROY = 0x0082;
        public const uint WM_NCPAINT = 0x0085;
        public const uint WM_GETDLGCODE = 0x0087;
        public const uint WM_NCMOUSEMOVE = 0x00A0;
        public const uint WM_KEYFIRST = 0x0100;
        public const uint WM_KEYDOWN = 0x0100;
        public const uint WM_KEYUP = 0x0101;
        public const uint WM_SYSCHAR = 0x0106;
        public const uint WM_COMMAND = 0x0111;
        public const uint WM_SYSCOMMAND = 0x0112;
        public const uint WM_MOUSEMOVE = 0x0200;
        public const uint WM_LBUTTONDOWN = 0x0201;
        public const uint WM_LBUTTONUP = 0x0202;
        public const uint WM_LBUTTONDBLCLK = 0x0203;
        public const uint WM_RBUTTONDOWN = 0x0204;
        public const uint WM_MOUSEWHEEL = 0x020A;
        public const uint WM_CAPTURECHANGED = 0x0215;
        public const uint EM_SETMARGINS = 0x00D3;
        public const uint EM_REPLACESEL = 0x00C2;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] uint hWnd, uint Msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] uint hWnd, uint Msg, int wParam, string lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] uint hWnd, uint Msg, ref int wParam, ref int lParam);

        /// <summary>
        /// The message itself, or the one a typed view (TWMKey ...) wraps.
        /// </summary>
        public static TMessage UnwrapMessage(object Message)
        {
            TMessageCracker Cracker = Message as TMessageCracker;
            return Cracker != null ? Cracker.OriginalMessage : (TMessage)Message;
        }

        public static int SendTextMessage([Elrevia.Vcl.Windows.HWND] uint Handle, uint Msg, int WParam, string LParam)
        {
            return SendMessage(Handle, Msg, WParam, LParam);
        }

        /// <summary>Sends a message whose WParam and LParam point to two integers the window fills in (CB_GETEDITSEL ...).</summary>
        public static int SendGetIntMessage([Elrevia.Vcl.Windows.HWND] uint Handle, uint Msg, ref int WParam, ref int LParam)
        {
            return SendMessage(Handle, Msg, ref WParam, ref LParam);
        }

        /// <summary>
        /// Sends a buffer of BufferSize characters and returns in LParam the text the window
        /// wrote to it; with ResultIsLen the result is the length of that text.
        /// </summary>
        public static int SendGetTextMessage([Elrevia.Vcl.Windows.HWND] uint Handle, uint Msg, int WParam, ref string LParam, int BufferSize, bool ResultIsLen)
        {
            IntPtr Buffer = Marshal.AllocHGlobal((BufferSize + 1) * Marshal.SystemDefaultCharSize);
            try
            {
                Marshal.WriteInt16(Buffer, 0);
                int Result = SendMessage(Handle, Msg, WParam, Buffer);
                LParam = ResultIsLen ? Marshal.PtrToStringAuto(Buffer, Result) : Marshal.PtrToStringAuto(Buffer);
                return Result;
            }
            finally
            {
                Marshal.FreeHGlobal(Buffer);
            }
        }

        public static int SendStructMessage<T>([Elrevia.Vcl.Windows.HWND] uint Handle, uint Msg, int WParam, T LParam)
        {
            return SendGetStructMessage(Handle, Msg, WParam, ref LParam, false);
        }

        /// <summary>
        /// Sends the record LParam; with CopyBack the record is read back from memory after the
        /// call, for the messages in which the window fills it in.
        /// </summary>
        public static int SendGetStructMessage<T>([Elrevia.Vcl.Windows.HWND] uint Handle, uint Msg, int WParam, ref T LParam, bool CopyBack)
        {
            IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(LParam));
            try
            {
                Marshal.StructureToPtr(LParam, Buffer, false);
                int Result = SendMessage(Handle, Msg, WParam, Buffer);
                if (CopyBack) LParam = (T)Marshal.PtrToStructure(Buffer, LParam.GetType());
                return Result;
            }
            finally
            {
                Marshal.FreeHGlobal(Buffer);
            }
        }
    }
}
