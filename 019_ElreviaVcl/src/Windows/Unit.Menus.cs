using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Windows
{
    /// <summary>The Windows unit's imports for the action menus' loop (018): the caret hidden while a menu is open, the foreground window.</summary>
    public partial class Unit
    {
        [DllImport("user32.dll", EntryPoint = "ShowCaret", SetLastError = true)]
        public static extern LongBool ShowCaret([HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "HideCaret", SetLastError = true)]
        public static extern LongBool HideCaret([HWND] uint hWnd);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", SetLastError = true)]
        [return: HWND]
        public static extern uint GetForegroundWindow();
    }
}
