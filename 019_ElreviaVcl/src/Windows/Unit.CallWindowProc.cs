using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Windows
{
    // CallWindowProc for the forms 016's common dialogs hand it the window procedure in: the
    // object instance they installed (a TFNWndProc) and the previous procedure as SetWindowLong
    // returned it (an int).
    public partial class Unit
    {
        [DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int CallWindowProc(TFNWndProc lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "CallWindowProc", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int CallWindowProc(int lpPrevWndFunc, [HWND] uint hWnd, uint Msg, int wParam, int lParam);
    }
}
