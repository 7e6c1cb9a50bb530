/*
 * Declares the kernel32 and mpr imports that read a drive's volume label and file system name, and
 * the network path a drive letter is mapped to.
 */
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Windows
{
    /// <summary>The Windows unit's imports for a drive's volume label and network name (020's FileCtrl unit).</summary>
    public partial class Unit
    {
        /// <summary>
        /// The serial number is a raw pointer, so IntPtr.Zero skips it. Each size gives the
        /// capacity of its StringBuilder in characters.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern LongBool GetVolumeInformation(string lpRootPathName, StringBuilder lpVolumeNameBuffer, uint nVolumeNameSize, System.IntPtr lpVolumeSerialNumber, out uint lpMaximumComponentLength, out uint lpFileSystemFlags, StringBuilder lpFileSystemNameBuffer, uint nFileSystemNameSize);

        /// <summary>
        /// Returns a Win32 error code, zero on success, rather than a boolean; lpnLength is the
        /// buffer size in characters.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetGetConnection", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int WNetGetConnection(string lpLocalName, StringBuilder lpRemoteName, ref uint lpnLength);
    }
}
