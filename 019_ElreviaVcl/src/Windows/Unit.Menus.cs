using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Windows
{
    /// <summary>The Windows unit's imports for the action menus' loop (018): the caret hidden while a menu is open, the foreground window; the customize dialog's drawing constants.</summary>
    public partial class Unit
    {
        // The constants 018's customize dialog draws its action list with.
        public const int BDR_RAISEDINNER = 0x0004;
        public const int BF_MIDDLE = 0x0800;
        public const int DT_LEFT = 0x0000;
        public const int DT_VCENTER = 0x0004;
        public const int DSTINVERT = 0x00550009;

        [DllImport("user32.dll", EntryPoint = "ShowCaret", SetLastError = true)]
        public static extern LongBool ShowCaret([HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "HideCaret", SetLastError = true)]
        public static extern LongBool HideCaret([HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", SetLastError = true)]
        [return: HWND]
        public static extern uint GetForegroundWindow();
    }
}
