using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Windows
{
    /// <summary>
    /// The Windows unit's text-out options and window text read, as 087's mask property editor and
    /// list view items editor call them.
    /// </summary>
    public partial class Unit
    {
        public const int ETO_OPAQUE = 2;
        public const int ETO_CLIPPED = 4;

        [DllImport("user32.dll", EntryPoint = "GetWindowText", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetWindowText([HWND] uint hWnd, StringBuilder lpString, int nMaxCount);
    }
}
