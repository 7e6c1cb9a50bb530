using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Windows
{
    /// <summary>The Windows unit's imports for the drives (020's drive combo box) and a named bitmap resource (its file list's pictures).</summary>
    public partial class Unit
    {
        [DllImport("kernel32.dll", EntryPoint = "GetLogicalDrives", SetLastError = true)]
        public static extern uint GetLogicalDrives();

        [DllImport("kernel32.dll", EntryPoint = "GetDriveType", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint GetDriveType(string lpRootPathName);

        [DllImport("user32.dll", EntryPoint = "LoadBitmap", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint LoadBitmap(int hInstance, string lpBitmapName);
    }
}
