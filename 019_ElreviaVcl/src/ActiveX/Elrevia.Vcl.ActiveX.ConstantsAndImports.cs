/*
 * Gathers COM and OLE constants from the ole32 and oleaut32 interfaces, together with P/Invoke
 * declarations for COM startup, object creation, ProgID and CLSID lookup, and SAFEARRAY handling,
 * all as static members of one class. Callers use the constants as flag and selector arguments to
 * these imports. For example, a CLSCTX value is passed to CoCreateInstance, and COINIT flags go to
 * CoInitializeEx. A COM call is only valid after CoInitialize or CoInitializeEx succeeds on the
 * calling thread. Each successful initialization is paired with a later CoUninitialize. The static
 * constructor forces the dependent units' static initialization to run before any member of this
 * class is used.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
namespace Elrevia.Vcl.ActiveX
{
  public class Unit
  {
    public const Byte MEMCTX_TASK = (Byte)((Byte)(1));
    public const Byte MEMCTX_SHARED = (Byte)((Byte)(2));
    public const Byte MEMCTX_MACSYSTEM = (Byte)((Byte)(3));
    /// <summary>
    /// Signed context values, unlike the positive ones above: -1 and -2 need SByte, because Byte
    /// cannot hold a negative constant.
    /// </summary>
    public const SByte MEMCTX_UNKNOWN = (SByte)(-((SByte)(1)));
    public const SByte MEMCTX_SAME = (SByte)(-(2));
    public const Byte ROTFLAGS_REGISTRATIONKEEPSALIVE = (Byte)((Byte)(1));
    public const Byte ROTFLAGS_ALLOWANYCLIENT = (Byte)((Byte)(2));
    public const Byte CLSCTX_INPROC_SERVER = (Byte)((Byte)(1));
    public const Byte CLSCTX_INPROC_HANDLER = (Byte)((Byte)(2));
    public const Byte CLSCTX_LOCAL_SERVER = (Byte)((Byte)(4));
    public const Byte CLSCTX_INPROC_SERVER16 = (Byte)((Byte)(8));
    public const Byte CLSCTX_REMOTE_SERVER = (Byte)((Byte)(16));
    public const Byte CLSCTX_INPROC_HANDLER16 = (Byte)((Byte)(32));
    public const Byte CLSCTX_INPROC_SERVERX86 = (Byte)((Byte)(64));
    public const Byte CLSCTX_INPROC_HANDLERX86 = (Byte)((Byte)(128));
    /// <summary>
    /// Combined masks are ORs of the single bits above, so CLSCTX_ALL is 1|2|4 = 7. CLSCTX_INPROC
    /// is 1|2 = 3, and CLSCTX_SERVER is 1|4 = 5; none of them include the 16-bit, remote or x86
    /// bits.
    /// </summary>
    public const Byte CLSCTX_ALL = (Byte)((Byte)(7));
    public const Byte CLSCTX_INPROC = (Byte)((Byte)(3));
    public const Byte CLSCTX_SERVER = (Byte)((Byte)(5));
    public const Byte COM_RIGHTS_EXECUTE = (Byte)((Byte)(1));
    public const Byte STGTY_STORAGE = (Byte)((Byte)(1));
    public const Byte STGTY_STREAM = (Byte)((Byte)(2));
    public const Byte STGTY_LOCKBYTES = (Byte)((Byte)(3));
    public const Byte STGTY_PROPERTY = (Byte)((Byte)(4));
    public const Byte STREAM_SEEK_SET = (Byte)((Byte)(0));
    public const Byte STREAM_SEEK_CUR = (Byte)((Byte)(1));
    public const Byte STREAM_SEEK_END = (Byte)((Byte)(2));
    public const Byte LOCK_WRITE = (Byte)((Byte)(1));
    public const Byte LOCK_EXCLUSIVE = (Byte)((Byte)(2));
    public const Byte LOCK_ONLYONCE = (Byte)((Byte)(4));
    public const Byte VT_EMPTY = (Byte)((Byte)(0));
    public const Byte VT_NULL = (Byte)((Byte)(1));
    public const Byte VT_I2 = (Byte)((Byte)(2));
    public const Byte VT_I4 = (Byte)((Byte)(3));
    public const Byte VT_R4 = (Byte)((Byte)(4));
    public const Byte VT_R8 = (Byte)((Byte)(5));
    public const Byte VT_CY = (Byte)((Byte)(6));
    public const Byte VT_DATE = (Byte)((Byte)(7));
    public const Byte VT_BSTR = (Byte)((Byte)(8));
    public const Byte VT_DISPATCH = (Byte)((Byte)(9));
    public const Byte VT_ERROR = (Byte)((Byte)(10));
    public const Byte VT_BOOL = (Byte)((Byte)(11));
    public const Byte VT_VARIANT = (Byte)((Byte)(12));
    public const Byte VT_UNKNOWN = (Byte)((Byte)(13));
    public const Byte VT_DECIMAL = (Byte)((Byte)(14));
    public const Byte VT_I1 = (Byte)((Byte)(16));
    public const Byte VT_UI1 = (Byte)((Byte)(17));
    public const Byte VT_UI2 = (Byte)((Byte)(18));
    public const Byte VT_UI4 = (Byte)((Byte)(19));
    public const Byte VT_I8 = (Byte)((Byte)(20));
    public const Byte VT_UI8 = (Byte)((Byte)(21));
    public const Byte VT_INT = (Byte)((Byte)(22));
    public const Byte VT_UINT = (Byte)((Byte)(23));
    public const Byte VT_VOID = (Byte)((Byte)(24));
    public const Byte VT_HRESULT = (Byte)((Byte)(25));
    public const Byte VT_PTR = (Byte)((Byte)(26));
    public const Byte VT_SAFEARRAY = (Byte)((Byte)(27));
    public const Byte VT_CARRAY = (Byte)((Byte)(28));
    public const Byte VT_USERDEFINED = (Byte)((Byte)(29));
    public const Byte VT_LPSTR = (Byte)((Byte)(30));
    public const Byte VT_LPWSTR = (Byte)((Byte)(31));
    public const Byte VT_FILETIME = (Byte)((Byte)(64));
    public const Byte VT_BLOB = (Byte)((Byte)(65));
    public const Byte VT_STREAM = (Byte)((Byte)(66));
    public const Byte VT_STORAGE = (Byte)((Byte)(67));
    public const Byte VT_STREAMED_OBJECT = (Byte)((Byte)(68));
    public const Byte VT_STORED_OBJECT = (Byte)((Byte)(69));
    public const Byte VT_BLOB_OBJECT = (Byte)((Byte)(70));
    public const Byte VT_CF = (Byte)((Byte)(71));
    public const Byte VT_CLSID = (Byte)((Byte)(72));
    /// <summary>
    /// Modifier bits sit above the base type range and are ORed onto a VT_ base value, so
    /// VT_ARRAY|VT_I4 is 8192|3 = 8195. They need UInt16 because they exceed a byte.
    /// </summary>
    public const UInt16 VT_VECTOR = (UInt16)((UInt16)(4096));
    public const UInt16 VT_ARRAY = (UInt16)((UInt16)(8192));
    public const UInt16 VT_BYREF = (UInt16)((UInt16)(16384));
    public const UInt16 VT_RESERVED = (UInt16)((UInt16)(32768));
    public const UInt16 VT_ILLEGAL = (UInt16)((UInt16)(65535));
    public const UInt16 VT_ILLEGALMASKED = (UInt16)((UInt16)(4095));
    /// <summary>
    /// Masking with 4095 (the low 12 bits) strips the VECTOR, ARRAY, BYREF and RESERVED bits. For
    /// example, 8195 &amp; 4095 gives back 3, which is VT_I4.
    /// </summary>
    public const UInt16 VT_TYPEMASK = (UInt16)((UInt16)(4095));
    public const Byte DROPEFFECT_NONE = (Byte)((Byte)(0));
    public const Byte DROPEFFECT_COPY = (Byte)((Byte)(1));
    public const Byte DROPEFFECT_MOVE = (Byte)((Byte)(2));
    public const Byte DROPEFFECT_LINK = (Byte)((Byte)(4));
    /// <summary>
    /// This is the top bit of a 32-bit value, so it needs UInt32. It is ORed with the copy, move or
    /// link effects instead of replacing them.
    /// </summary>
    public const UInt32 DROPEFFECT_SCROLL = (UInt32)((UInt32)(2147483648));
    public const string GUID_NULL = (string)("00000000-0000-0000-0000-000000000000");
    public const string CLSID_StdComponentCategoryMgr = (string)("0002E005-0000-0000-C000-000000000046");
    public const Byte COINIT_MULTITHREADED = (Byte)((Byte)(0));
    /// <summary>
    /// Flags for CoInitializeEx are ORed together. For example, APARTMENTTHREADED|DISABLE_OLE1DDE
    /// is 2|4 = 6. MULTITHREADED is 0, so it is what remains when the apartment bit is not set.
    /// </summary>
    public const Byte COINIT_APARTMENTTHREADED = (Byte)((Byte)(2));
    public const Byte COINIT_DISABLE_OLE1DDE = (Byte)((Byte)(4));
    public const Byte COINIT_SPEED_OVER_MEMORY = (Byte)((Byte)(8));
    /// <summary>
    /// Returns an HRESULT as a plain Int32 instead of throwing. Callers check the sign, because
    /// negative values are failures.
    /// </summary>
    [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "CoInitialize", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 CoInitialize(IntPtr pvReserved);
    [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "CoInitializeEx", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 CoInitializeEx(IntPtr pvReserved, Int32 coInit);
    /// <summary>
    /// Balances one successful CoInitialize or CoInitializeEx call on the same thread. Calling it
    /// more times than initialization succeeded unbalances the thread's COM state.
    /// </summary>
    [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "CoUninitialize", ExactSpelling = false)]
    public extern static void CoUninitialize();
    /// <summary>
    /// The Guid arguments are marshalled as pointers to GUID structures because of LPStruct. The
    /// created object comes back through pv as a runtime wrapper, and pv is only meaningful when
    /// the returned HRESULT succeeds.
    /// </summary>
    [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "CoCreateInstance", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 CoCreateInstance([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] Object unkOuter, Int32 dwClsContext, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [Out] [MarshalAs(UnmanagedType.Interface)] out Object pv);
    /// <summary>
    /// dwCount must equal the length of rgmqResults. The array is marshalled in and out, so the
    /// per-interface results written by the call are visible to the caller afterwards.
    /// </summary>
    [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "CoCreateInstanceEx", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 CoCreateInstanceEx([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] Object unkOuter, Int32 dwClsCtx, [In] ref _COSERVERINFO ServerInfo, Int32 dwCount, [In] [Out] tagMULTI_QI[] rgmqResults);
    /// <summary>
    /// The ProgID comes back as an unmanaged wide-string pointer that COM allocated. The caller
    /// reads it, for example with Marshal.PtrToStringUni, and releases it with CoTaskMemFree.
    /// </summary>
    [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "ProgIDFromCLSID", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 ProgIDFromCLSID([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, [Out] out IntPtr pszProgID);
    /// <summary>
    /// The pointer is passed through unchanged, so CharSet does not apply. It must point to a
    /// null-terminated UTF-16 string, not an ANSI one.
    /// </summary>
    [DllImport("ole32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "CLSIDFromProgID", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 CLSIDFromProgID(IntPtr pszProgID, [Out] out Guid clsid);
    /// <summary>
    /// Each dimension's SAFEARRAYBOUND takes two consecutive Int32 values, the element count and
    /// then the lower bound. A one-dimensional array of 10 elements starting at 0 is created with
    /// cDims 1 and bounds {10, 0}. A zero pointer signals failure.
    /// </summary>
    [DllImport("oleaut32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "SafeArrayCreate", ExactSpelling = false)]
    public extern static IntPtr SafeArrayCreate(UInt16 vt, Int32 cDims, [In] params Int32[] rgsabound);
    [DllImport("oleaut32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "SafeArrayDestroy", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 SafeArrayDestroy(IntPtr psa);
    /// <summary>
    /// nDim counts from 1, and the upper bound is inclusive. For the 10-element, 0-based array
    /// above, it yields 9.
    /// </summary>
    [DllImport("oleaut32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "SafeArrayGetUBound", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 SafeArrayGetUBound(IntPtr psa, Int32 nDim, [Out] out Int32 lUbound);
    /// <summary>
    /// Locks the array and returns a pointer to its element data. Every successful call must be
    /// matched by SafeArrayUnaccessData before the array is destroyed.
    /// </summary>
    [DllImport("oleaut32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "SafeArrayAccessData", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 SafeArrayAccessData(IntPtr psa, [Out] out IntPtr pvData);
    [DllImport("oleaut32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "SafeArrayUnaccessData", ExactSpelling = false)]
    [return: Vcl.Windows.HRESULT]
    public extern static Int32 SafeArrayUnaccessData(IntPtr psa);
    /// <summary>
    /// Running the class constructors of the System, Messages, Windows and Types units first
    /// guarantees their static state exists before this unit's initialization continues.
    /// </summary>
    static Unit()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      ahn();
    }
    public static void ahn()
    {
    }
  }
}
