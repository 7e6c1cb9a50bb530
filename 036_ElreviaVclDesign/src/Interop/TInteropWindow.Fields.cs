// TInteropWindow's fields, its class reference's Instance, and the message routines its
// PreProcessMessage calls (the Interop unit's PreProcessMessage/PreProcessMessageEx, the Windows
// unit's IsUnicode), which no file of this part holds; written from their callers.
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Design.Interop
{
    public partial class TInteropWindow
    {
        /// <summary>The wrapped control; every member works on it.</summary>
        internal TWinControl FControl;
        /// <summary>The host set through SetControlHost.</summary>
        internal IInteropVCLControlHost FControlHost;

        /// <summary>The class reference, set by its static constructor.</summary>
        internal static InteropWindowClass alz;
    }
}

namespace Elrevia.Vcl.Design.Units
{
    public sealed partial class Interop
    {
        [DllImport("user32.dll", EntryPoint = "SendMessageA", CharSet = CharSet.Ansi)]
        private static extern int SendMessageA(uint hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode)]
        private static extern int SendMessageW(uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>Hands the host's message to an ANSI window and returns its answer.</summary>
        public static int PreProcessMessage(uint hwnd, uint msg, int lparam, int wparam)
        {
            return SendMessageA(hwnd, msg, wparam, lparam);
        }

        /// <summary>Hands the host's message to a Unicode window and returns its answer.</summary>
        public static int PreProcessMessageEx(uint hwnd, uint msg, int lparam, int wparam)
        {
            return SendMessageW(hwnd, msg, wparam, lparam);
        }
    }

    public sealed partial class Windows
    {
        [DllImport("user32.dll", EntryPoint = "IsWindowUnicode")]
        private static extern bool IsWindowUnicode(IntPtr hWnd);

        /// <summary>Whether the window takes Unicode messages.</summary>
        public static bool IsUnicode(uint hwnd)
        {
            return IsWindowUnicode((IntPtr)(long)hwnd);
        }
    }
}
