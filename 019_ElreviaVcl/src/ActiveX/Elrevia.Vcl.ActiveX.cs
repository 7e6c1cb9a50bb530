/*
 * Declares managed mirrors of COM and OLE records (server info, multi-interface query, target
 * device, clipboard format, advise data, storage medium, menu group widths and category info) so
 * they can be passed to and from native code. Each struct's static constructor forces the shared
 * Unit class to initialise before the struct is first used.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ActiveX {
    /// <summary>
    /// Unicode marshaling sends pwszName to native code as a pointer to a UTF-16 string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct _COSERVERINFO {
        public int dwReserved1;
        public string pwszName;
        public IntPtr pAuthInfo;
        public int dwReserved2;
        /// <summary>
        /// RunClassConstructor makes Unit's static constructor run before any member of this struct
        /// is touched; every type in this namespace repeats this.
        /// </summary>
        static _COSERVERINFO() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public struct tagMULTI_QI {
        public IntPtr IID;
        /// <summary>
        /// Itf crosses the boundary as a raw IUnknown pointer, not as a specific interface.
        /// </summary>
        [MarshalAs(UnmanagedType.IUnknown)]
        public object Itf;
        public int hr;
        static tagMULTI_QI() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public struct tagDVTARGETDEVICE {
        public int tdSize;
        public ushort tdDriverNameOffset;
        public ushort tdDeviceNameOffset;
        public ushort tdPortNameOffset;
        public ushort tdExtDevmodeOffset;
        public int tdData;
        static tagDVTARGETDEVICE() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public struct tagFORMATETC {
        public ushort cfFormat;
        public IntPtr ptd;
        public int dwAspect;
        public int lindex;
        public int tymed;
        static tagFORMATETC() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// With LayoutKind.Sequential the fields keep their declared order, so this struct has a fixed
    /// unmanaged layout of its own.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tagSTATDATA {
        /// <summary>
        /// The FORMATETC record is embedded inline, so its fields come first in this struct's
        /// layout.
        /// </summary>
        public tagFORMATETC formatetc;
        public int advf;
        /// <summary>
        /// advSink is marshaled as a COM interface pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.Interface)]
        public object advSink;
        public int dwConnection;
        static tagSTATDATA() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// Every field at offset 4 shares the same storage, so writing one overwrites the others; tymed
    /// at offset 0 tells which of them holds the live value.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 12)]
    public struct tagSTGMEDIUM {
        [FieldOffset(0)]
        public int tymed;
        [FieldOffset(4)]
        public uint hBitmap;
        [FieldOffset(8)]
        public IntPtr unkForRelease;
        [FieldOffset(4)]
        public int hMetaFilePict;
        [FieldOffset(4)]
        public int hEnhMetaFile;
        [FieldOffset(4)]
        public int hGlobal;
        [FieldOffset(4)]
        public IntPtr lpszFileName;
        [FieldOffset(4)]
        public IntPtr stm;
        [FieldOffset(4)]
        public IntPtr stg;
        static tagSTGMEDIUM() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public struct tagOleMenuGroupWidths {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] width;

        /// <summary>
        /// A default instance has a null width array; this allocates the six slots that SizeConst
        /// expects.
        /// </summary>
        public void __Initialize__() {
            width = new int[6];
        }

        /// <summary>
        /// Copying this struct copies only the array reference, so two copies share one array until
        /// this gives the current copy its own; it throws if width is still null.
        /// </summary>
        public void CloneWidth() {
            width = (int[])width.Clone();
        }

        static tagOleMenuGroupWidths() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct TCATEGORYINFO {
        public Guid catid;
        public uint lcid;
        /// <summary>
        /// ByValTStr stores the text inline in a 128-character buffer, and that buffer includes the
        /// terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szDescription;
        static TCATEGORYINFO() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
