/*
 * Declares the monitor-information records, each starting with cbSize. The caller sets cbSize to
 * the size of the form it passes, which tells the native side whether szDevice follows the flags.
 */
using System.Runtime.InteropServices;
using TRect = Elrevia.Vcl.Types.TRect;

namespace Elrevia.Vcl.MultiMon
{
    // The MultiMon unit's records, laid out as the Win32 headers declare them.

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tagMONITORINFO
    {
        public uint cbSize;
        public TRect rcMonitor;
        public TRect rcWork;
        public uint dwFlags;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct tagMONITORINFOA
    {
        public uint cbSize;
        public TRect rcMonitor;
        public TRect rcWork;
        public uint dwFlags;
        /// <summary>
        /// szDevice holds 32 characters inline: 32 bytes in the A form and 64 in the W form.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevice;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct tagMONITORINFOW
    {
        public uint cbSize;
        public TRect rcMonitor;
        public TRect rcWork;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevice;
    }

    /// <summary>
    /// CharSet.Auto marshals as Unicode on current Windows, so this form matches tagMONITORINFOW.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct tagMONITORINFOEX
    {
        public uint cbSize;
        public TRect rcMonitor;
        public TRect rcWork;
        public uint dwFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDevice;
    }
}
