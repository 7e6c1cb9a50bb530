using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    // The OleDB unit's records that its command, persistence, table-definition and transaction
    // interfaces name and that no other file holds, laid out as oledb.h and transact.h declare
    // them. Pointers are IntPtr, and handles and counts 32-bit, as in the interfaces.

    /// <summary>
    /// uGuid holds the GUID itself or a pointer to it, and uName a name pointer or a property id,
    /// as eKind (DBKIND) says.
    /// </summary>
    [TUnitName("Elrevia.Vcl.OleDB")]
    [StructLayout(LayoutKind.Sequential)]
    public struct DBID
    {
        public Guid uGuid;
        public uint eKind;
        public IntPtr uName;
    }

    [TUnitName("Elrevia.Vcl.OleDB")]
    [StructLayout(LayoutKind.Sequential)]
    public struct DBPARAMS
    {
        public IntPtr pData;
        public uint cParamSets;
        public uint hAccessor;
    }

    [TUnitName("Elrevia.Vcl.OleDB")]
    [StructLayout(LayoutKind.Sequential)]
    public struct DBCOLUMNDESC
    {
        public IntPtr pwszTypeName;
        public IntPtr pTypeInfo;
        public IntPtr rgPropertySets;
        public IntPtr pclsid;
        public uint cPropertySets;
        public uint ulColumnSize;
        public DBID dbcid;
        public ushort wType;
        public byte bPrecision;
        public byte bScale;
    }

    [TUnitName("Elrevia.Vcl.OleDB")]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct XACTOPT
    {
        public uint ulTimeout;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string szDescription;
    }

    /// <summary>
    /// uow is the unit of work's BOID, 16 bytes.
    /// </summary>
    [TUnitName("Elrevia.Vcl.OleDB")]
    [StructLayout(LayoutKind.Sequential)]
    public struct XACTTRANSINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uow;
        public int isoLevel;
        public uint isoFlags;
        public uint grfTCSupported;
        public uint grfRMSupported;
        public uint grfTCSupportedRetaining;
        public uint grfRMSupportedRetaining;
    }
}
