/*
 * Managed mirrors of native input-method records. Each is laid out sequentially so its fields keep
 * native order, and string fields are converted by the marshaler according to the struct's
 * CharSet.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Imm
{
    // The Imm unit's records that the import declarations name and that no other file of the
    // unit holds, laid out as imm.h declares them.

    [StructLayout(LayoutKind.Sequential)]
    public struct tagCANDIDATELIST
    {
        public uint dwSize;
        public uint dwStyle;
        public uint dwCount;
        public uint dwSelection;
        public uint dwPageStart;
        public uint dwPageSize;
        /// <summary>
        /// The marshaler copies exactly one offset inline. dwCount says how many offsets the native
        /// block holds, so any later offsets are read from the raw buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public uint[] dwOffset;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagREGISTERWORD
    {
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpReading;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpWord;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagCOMPOSITIONFORM
    {
        public uint dwStyle;
        public TPoint ptCurrentPos;
        public TRect rcArea;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagCANDIDATEFORM
    {
        public uint dwIndex;
        public uint dwStyle;
        public TPoint ptCurrentPos;
        public TRect rcArea;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagSTYLEBUF
    {
        public uint dwStyle;
        /// <summary>
        /// This is a fixed inline buffer of 32 characters whose width follows CharSet Auto. Longer
        /// text is cut to 31 characters to leave room for the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDescription;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct tagSTYLEBUFA
    {
        public uint dwStyle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDescription;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tagSTYLEBUFW
    {
        public uint dwStyle;
        /// <summary>
        /// With Unicode this buffer takes 64 bytes, so the record is 4 + 64 = 68 bytes, against 4 +
        /// 32 = 36 for tagSTYLEBUFA.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szDescription;
    }
}
