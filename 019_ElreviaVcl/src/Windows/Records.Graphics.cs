using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Windows
{
    // Records of the Windows unit that the Graphics unit (016) names and no file of the unit
    // holds, laid out as the Win32 headers declare them.

    [StructLayout(LayoutKind.Sequential)]
    public struct _SMALL_RECT
    {
        public short Left;
        public short Top;
        public short Right;
        public short Bottom;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAPINFO
    {
        public tagBITMAPINFOHEADER bmiHeader;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public uint[] bmiColors;

        public void __Initialize__() => this.bmiColors = new uint[1];
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMETAFILEPICT
    {
        public int mm;
        public int xExt;
        public int yExt;
        public uint hMF;
    }

}
