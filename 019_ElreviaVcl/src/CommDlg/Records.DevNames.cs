using System.Runtime.InteropServices;

namespace Elrevia.Vcl.CommDlg
{
    // The DEVNAMES record the print dialogs hand back (016's Dialogs unit reads it), laid out as
    // the Win32 headers declare it: character offsets of the driver, device and port names that
    // follow it in the same block.
    [StructLayout(LayoutKind.Sequential)]
    public struct tagDEVNAMES
    {
        public ushort wDriverOffset;
        public ushort wDeviceOffset;
        public ushort wOutputOffset;
        public ushort wDefault;
    }
}
