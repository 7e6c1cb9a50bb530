/*
 * Holds three strings: the driver file name, connection file name and application directory.
 */
using System.Runtime.InteropServices;
namespace ZaldeTix
{
    [StructLayout(LayoutKind.Auto)]
    internal struct DBXTriggerDesc
    {
        public string DriverFileName;
        public string ConnectionFileName;
        public string AppDir;
    }
}
