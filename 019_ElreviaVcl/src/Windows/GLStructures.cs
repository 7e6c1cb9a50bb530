/*
 * Defines structures that mirror native Win32 records so they can be passed to or read back from
 * native calls through platform invoke: OpenGL metafile records and glyph metrics, window-creation
 * and hook data, window-class registration data, message and painting records, and input and menu
 * records. Each uses Pack=1, so fields sit back to back with no padding, and every byte offset is
 * the sum of the sizes of the fields before it. Handles are held as 32-bit uint or int fields.
 * Pointers are held as IntPtr, strings are marshaled as LPTStr, and window procedures are
 * delegates marshaled as function pointers. Every structure's static constructor forces the class
 * constructor of Unit to run first. tagPAINTSTRUCT also needs __Initialize__ to allocate its
 * reserved buffer before use.
 */
using Elrevia.Vcl.Types;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Windows
{
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagEMRGLSBOUNDEDRECORD
  {
    /// <summary>
    /// The native record header comes first, and with Pack=1 rclBounds starts right where emr ends,
    /// with no alignment gap.
    /// </summary>
    public Elrevia.Vcl.Windows.tagEMR emr;
    /// <summary>
    ///Bounding rectangle for the following record.
    /// </summary>
    public Elrevia.Vcl.Types.TRect rclBounds;
    /// <summary>
    ///Bytes in the OpenGL data.
    /// </summary>
    public uint cbData;
    /// <summary>
    ///Array of bytes for the OpenGL data.
    /// </summary>
    public System.IntPtr Data;
    static tagEMRGLSBOUNDEDRECORD()
    {
      // The runtime runs this static constructor once, when it first initializes the structure
      // type; RunClassConstructor then runs Unit's class constructor only if it has not run yet,
      // so the same call repeated in every structure here does nothing after the first.
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagEMRPIXELFORMAT
  {
    public Elrevia.Vcl.Windows.tagEMR emr;
    /// <summary>
    /// pfd is embedded by value, not held as a pointer, so this record's size is the size of emr
    /// plus the full size of the pixel-format descriptor.
    /// </summary>
    public Elrevia.Vcl.Windows.tagPIXELFORMATDESCRIPTOR pfd;
    static tagEMRPIXELFORMAT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct _POINTFLOAT
  {
    /// <summary>
    /// Two 4-byte floats give an 8-byte point, which _GLYPHMETRICSFLOAT embeds by value.
    /// </summary>
    public float x;
    public float y;
    static _POINTFLOAT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct _GLYPHMETRICSFLOAT
  {
    /// <summary>
    ///Width of the smallest rectangle that completely encloses the glyph.
    /// </summary>
    public float gmfBlackBoxX;
    /// <summary>
    ///Height of the smallest rectangle that completely encloses the glyph.
    /// </summary>
    public float gmfBlackBoxY;
    /// <summary>
    ///X and Y coordinates of the upper-left corner of the smallest rectangle
    ///that completely encloses the glyph.
    /// </summary>
    public _POINTFLOAT gmfptGlyphOrigin;
    /// <summary>
    ///Horizontal distance from the origin of one glyph to the origin of the
    ///next in a line of output.
    /// </summary>
    public float gmfCellIncX;
    /// <summary>
    ///Vertical distance between the lines of text output.
    /// </summary>
    public float gmfCellIncY;
    /// <summary>
    /// With Pack=1 the glyph metrics take 24 bytes: the two black-box floats at 0 and 4, the origin
    /// point at 8 through 15, then gmfCellIncX at 16 and gmfCellIncY at 20.
    /// </summary>
    static _GLYPHMETRICSFLOAT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct _WGLSWAP
  {
    /// <summary>
    /// Two 4-byte fields make this an 8-byte entry, so an array of them is read in 8-byte steps.
    /// </summary>
    public uint hdc;
    public uint uiFlags;
    static _WGLSWAP()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
  public partial struct tagCREATESTRUCT
  {
    /// <summary>
    /// With LPTStr on lpszName and lpszClass, the marshaler writes native string pointers in place
    /// of the two strings when the structure goes to native code, and a null string becomes a null
    /// pointer; the other fields are copied as plain values in declaration order.
    /// </summary>
    public System.IntPtr lpCreateParams;
    public int hInstance;
    public uint hMenu;
    public uint hwndParent;
    /// <summary>
    /// Size and position are declared height first (cy, cx, y, x); with Sequential layout this
    /// declaration order is the byte order, so reordering these four would misplace every later
    /// field.
    /// </summary>
    public int cy;
    public int cx;
    public int y;
    public int x;
    public int style;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClass;
    public uint dwExStyle;
    static tagCREATESTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagCREATESTRUCTA
  {
    /// <summary>
    /// Same field sequence and types as tagCREATESTRUCT, with no CharSet on the attribute;
    /// lpCreateParams is an untyped pointer whose target is not read here.
    /// </summary>
    public System.IntPtr lpCreateParams;
    public int hInstance;
    public uint hMenu;
    public uint hwndParent;
    public int cy;
    public int cx;
    public int y;
    public int x;
    public int style;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClass;
    public uint dwExStyle;
    static tagCREATESTRUCTA()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagCBT_CREATEWNDA
  {
    /// <summary>
    /// lpcs is a raw pointer rather than an embedded structure, so the creation data it points to
    /// needs its own marshaling step, such as Marshal.PtrToStructure, before it can be read.
    /// </summary>
    public System.IntPtr lpcs;
    public uint hwndInsertAfter;
    static tagCBT_CREATEWNDA()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagCBTACTIVATESTRUCT
  {
    /// <summary>
    /// fMouse uses LongBool rather than C# bool, so its size and its true and false values follow
    /// that type's own layout.
    /// </summary>
    public LongBool fMouse;
    public uint hWndActive;
    static tagCBTACTIVATESTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagEVENTMSG
  {
    /// <summary>
    /// The two message parameters are split into separate 32-bit fields, paramL and paramH; the
    /// record is five 4-byte fields, 20 bytes in all.
    /// </summary>
    public uint message;
    public uint paramL;
    public uint paramH;
    public uint time;
    public uint hwnd;
    static tagEVENTMSG()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagCWPSTRUCT
  {
    /// <summary>
    /// Fields run lParam, wParam, message, hwnd, the reverse of tagMSG's order, at offsets 0, 4, 8
    /// and 12.
    /// </summary>
    public int lParam;
    public int wParam;
    public uint message;
    public uint hwnd;
    static tagCWPSTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagCWPRETSTRUCT
  {
    /// <summary>
    /// lResult is added in front of the tagCWPSTRUCT order, which pushes every other field 4 bytes
    /// further in: lParam sits at 4 and hwnd at 16.
    /// </summary>
    public int lResult;
    public int lParam;
    public int wParam;
    public uint message;
    public uint hwnd;
    static tagCWPRETSTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagDEBUGHOOKINFO
  {
    /// <summary>
    /// The two thread IDs come first and the hooked call's lParam, wParam and code follow, giving
    /// 20 bytes.
    /// </summary>
    public uint idThread;
    public uint idThreadInstaller;
    public int lParam;
    public int wParam;
    public int code;
    static tagDEBUGHOOKINFO()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagMOUSEHOOKSTRUCT
  {
    /// <summary>
    /// pt is embedded by value at offset 0, so hwnd starts immediately after the size of TPoint.
    /// </summary>
    public Elrevia.Vcl.Types.TPoint pt;
    public uint hwnd;
    public uint wHitTestCode;
    public uint dwExtraInfo;
    static tagMOUSEHOOKSTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagHARDWAREHOOKSTRUCT
  {
    /// <summary>
    /// Same four values as a message, but ordered hwnd, message, wParam, lParam, at offsets 0, 4, 8
    /// and 12.
    /// </summary>
    public uint hwnd;
    public uint message;
    public int wParam;
    public int lParam;
    static tagHARDWAREHOOKSTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagMOUSEMOVEPOINT
  {
    /// <summary>
    /// Four 4-byte fields make each point 16 bytes, so the third entry in an array starts at byte
    /// 32.
    /// </summary>
    public int x;
    public int y;
    public uint time;
    public uint dwExtraInfo;
    static tagMOUSEMOVEPOINT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagUSEROBJECTFLAGS
  {
    /// <summary>
    /// The two LongBool flags come before dwFlags, so their size decides the offset of dwFlags.
    /// </summary>
    public LongBool fInherit;
    public LongBool fReserved;
    public uint dwFlags;
    static tagUSEROBJECTFLAGS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
  public partial struct tagWNDCLASSEX
  {
    /// <summary>
    /// Nothing here sets cbSize; the caller fills it, for example from
    /// Marshal.SizeOf(typeof(tagWNDCLASSEX)), which counts the marshaled pointer size of the string
    /// and delegate fields.
    /// </summary>
    public uint cbSize;
    public uint style;
    /// <summary>
    /// FunctionPtr turns the delegate into a native function pointer during marshaling; that
    /// pointer can be called only while the delegate object is still reachable, so a reference must
    /// be kept for as long as windows of the class can receive messages.
    /// </summary>
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public Elrevia.Vcl.Windows.TFNWndProc lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszMenuName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClassName;
    /// <summary>
    /// Compared with tagWNDCLASS, the Ex form adds just cbSize at the front and hIconSm at the end.
    /// </summary>
    public uint hIconSm;
    static tagWNDCLASSEX()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagWNDCLASSEXA
  {
    public uint cbSize;
    public uint style;
    /// <summary>
    /// Same layout as tagWNDCLASSEX; only the CharSet on the attribute differs, and the string
    /// fields still carry their own LPTStr marshaling.
    /// </summary>
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public Elrevia.Vcl.Windows.TFNWndProc lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszMenuName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClassName;
    public uint hIconSm;
    static tagWNDCLASSEXA()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
  public partial struct tagWNDCLASSEXW
  {
    /// <summary>
    /// Field order and types match tagWNDCLASSEX exactly, so values can be copied field by field
    /// between the two; only CharSet.Unicode on the attribute differs.
    /// </summary>
    public uint cbSize;
    public uint style;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public Elrevia.Vcl.Windows.TFNWndProc lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszMenuName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClassName;
    public uint hIconSm;
    static tagWNDCLASSEXW()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
  public partial struct tagWNDCLASS
  {
    /// <summary>
    /// There is no cbSize field in this form, so style is at offset 0.
    /// </summary>
    public uint style;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public Elrevia.Vcl.Windows.TFNWndProc lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszMenuName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClassName;
    static tagWNDCLASS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagWNDCLASSA
  {
    public uint style;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public Elrevia.Vcl.Windows.TFNWndProc lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszMenuName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClassName;
    static tagWNDCLASSA()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
  public partial struct tagWNDCLASSW
  {
    public uint style;
    [MarshalAs(UnmanagedType.FunctionPtr)]
    public Elrevia.Vcl.Windows.TFNWndProc lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszMenuName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string lpszClassName;
    static tagWNDCLASSW()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagMSG
  {
    /// <summary>
    /// hwnd through time are five 4-byte values, 20 bytes, so pt starts at offset 20.
    /// </summary>
    public uint hwnd;
    public uint message;
    public int wParam;
    public int lParam;
    public uint time;
    public Elrevia.Vcl.Types.TPoint pt;
    static tagMSG()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagMINMAXINFO
  {
    /// <summary>
    /// The five points are told apart only by position, so the native side reads ptMaxSize as the
    /// second TPoint; changing the order would swap their meanings.
    /// </summary>
    public Elrevia.Vcl.Types.TPoint ptReserved;
    public Elrevia.Vcl.Types.TPoint ptMaxSize;
    public Elrevia.Vcl.Types.TPoint ptMaxPosition;
    public Elrevia.Vcl.Types.TPoint ptMinTrackSize;
    public Elrevia.Vcl.Types.TPoint ptMaxTrackSize;
    static tagMINMAXINFO()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagCOPYDATASTRUCT
  {
    /// <summary>
    /// cbData must match the number of bytes readable at lpData; the structure neither owns nor
    /// frees the memory at lpData.
    /// </summary>
    public uint dwData;
    public uint cbData;
    public System.IntPtr lpData;
    static tagCOPYDATASTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagMDINEXTMENU
  {
    public uint hmenuIn;
    public uint hmenuNext;
    public uint hwndNext;
    static tagMDINEXTMENU()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagWINDOWPOS
  {
    /// <summary>
    /// Seven 4-byte fields make 28 bytes, with hwnd at 0, x at 8, cx at 16 and flags at 24.
    /// </summary>
    public uint hwnd;
    public uint hwndInsertAfter;
    public int x;
    public int y;
    public int cx;
    public int cy;
    public uint flags;
    static tagWINDOWPOS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagNCCALCSIZE_PARAMS
  {
    /// <summary>
    /// The three rectangles are separate fields rather than an array, so they marshal inline back
    /// to back and are reached by name instead of by index.
    /// </summary>
    public Elrevia.Vcl.Types.TRect rgrc0;
    public Elrevia.Vcl.Types.TRect rgrc1;
    public Elrevia.Vcl.Types.TRect rgrc2;
    /// <summary>
    ///Address of window-position structure.
    /// </summary>
    public System.IntPtr lppos;
    static tagNCCALCSIZE_PARAMS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagTRACKMOUSEEVENT
  {
    /// <summary>
    /// Four uint fields with Pack=1 make 16 bytes, which is what Marshal.SizeOf reports for cbSize.
    /// </summary>
    public uint cbSize;
    public uint dwFlags;
    public uint hwndTrack;
    public uint dwHoverTime;
    static tagTRACKMOUSEEVENT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagACCEL
  {
    /// <summary>
    /// Three ushorts with Pack=1 give a 6-byte entry, so an accelerator array is read in 6-byte
    /// steps: entry 2 starts at byte 12.
    /// </summary>
    public ushort fVirt;
    public ushort key;
    public ushort cmd;
    static tagACCEL()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagPAINTSTRUCT
  {
    public uint hdc;
    public LongBool fErase;
    public Elrevia.Vcl.Types.TRect rcPaint;
    public LongBool fRestore;
    public LongBool fIncUpdate;
    /// <summary>
    /// <para>Field <c>rgbReserved</c> is an Array of 32, was Array of Byte.</para>
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
    public byte[] rgbReserved;
    /// <summary>
    /// default(tagPAINTSTRUCT) leaves rgbReserved null; this allocates the 32 zeroed bytes that
    /// SizeConst describes, so the array has its full length before the structure is marshaled.
    /// </summary>
    public void __Initialize__()
    {
      rgbReserved = new byte[32];
    }
    /// <summary>
    /// Assigning one struct value to another copies only the reference to rgbReserved, so both
    /// copies share one buffer; this replaces it with a copy owned by this instance. rgbReserved
    /// must already be set, because calling Clone on a null array throws NullReferenceException.
    /// </summary>
    public void ql()
    {
      rgbReserved = (byte[])rgbReserved.Clone();
    }
    static tagPAINTSTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagWINDOWPLACEMENT
  {
    /// <summary>
    /// length leads the record, and with Pack=1 flags and showCmd follow at offsets 4 and 8, ahead
    /// of the two points and the rectangle.
    /// </summary>
    public uint length;
    public uint flags;
    public uint showCmd;
    public Elrevia.Vcl.Types.TPoint ptMinPosition;
    public Elrevia.Vcl.Types.TPoint ptMaxPosition;
    public Elrevia.Vcl.Types.TRect rcNormalPosition;
    static tagWINDOWPLACEMENT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagNMHDR
  {
    /// <summary>
    /// This header is 12 bytes, with hwndFrom at 0, idFrom at 4 and a signed code at 8.
    /// </summary>
    public uint hwndFrom;
    public uint idFrom;
    public int code;
    static tagNMHDR()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagSTYLESTRUCT
  {
    public uint styleOld;
    public uint styleNew;
    static tagSTYLESTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagDRAWITEMSTRUCT
  {
    /// <summary>
    /// Seven uint fields, 28 bytes, come before rcItem, and itemData follows the rectangle.
    /// </summary>
    public uint CtlType;
    public uint CtlID;
    public uint itemID;
    public uint itemAction;
    public uint itemState;
    public uint hwndItem;
    public uint hDC;
    public Elrevia.Vcl.Types.TRect rcItem;
    public uint itemData;
    static tagDRAWITEMSTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagDELETEITEMSTRUCT
  {
    /// <summary>
    /// Five uint fields make 20 bytes, with itemData last at offset 16.
    /// </summary>
    public uint CtlType;
    public uint CtlID;
    public uint itemID;
    public uint hwndItem;
    public uint itemData;
    static tagDELETEITEMSTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagBROADCASTSYSMSG
  {
    public uint uiMessage;
    public int wParam;
    public int lParam;
    static tagBROADCASTSYSMSG()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct TWndClassInfo
  {
    /// <summary>
    /// Unlike tagWNDCLASS, the procedure and both strings are raw IntPtr values, so marshaling
    /// copies the addresses unchanged and whoever fills them owns the memory they point to.
    /// </summary>
    public uint style;
    public System.IntPtr lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    public System.IntPtr lpszMenuName;
    public System.IntPtr lpszClassName;
    static TWndClassInfo()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct TWndClassInfoEx
  {
    public uint cbSize;
    public uint style;
    /// <summary>
    /// lpfnWndProc is a plain int, so the procedure address is copied as a 32-bit number with no
    /// delegate marshaling.
    /// </summary>
    public int lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public int hInstance;
    public uint hIcon;
    public uint hCursor;
    public uint hbrBackground;
    public System.IntPtr lpszMenuName;
    public System.IntPtr lpszClassName;
    public uint hIconSm;
    static TWndClassInfoEx()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagCLIENTCREATESTRUCT
  {
    public int hWindowMenu;
    public uint idFirstChild;
    static tagCLIENTCREATESTRUCT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct FLASHWINFO
  {
    /// <summary>
    /// Five uint fields with no padding make 20 bytes, so cbSize is 20.
    /// </summary>
    public uint cbSize;
    public uint hwnd;
    public uint dwFlags;
    public uint uCount;
    public uint dwTimeout;
    static FLASHWINFO()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagKEYBDINPUT
  {
    /// <summary>
    /// Unsigned word
    /// </summary>
    public ushort wVk;
    /// <summary>
    /// Unsigned word
    /// </summary>
    public ushort wScan;
    /// <summary>
    /// After the two ushorts, dwFlags starts at offset 4; the structure is 16 bytes, so as ki
    /// inside tagINPUT it covers offsets 4 through 19.
    /// </summary>
    public uint dwFlags;
    public uint time;
    public uint dwExtraInfo;
    static tagKEYBDINPUT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagHARDWAREINPUT
  {
    /// <summary>
    /// uMsg plus two ushorts make 8 bytes; as hi inside tagINPUT it covers offsets 4 through 11.
    /// </summary>
    public uint uMsg;
    /// <summary>
    /// Unsigned word
    /// </summary>
    public ushort wParamL;
    /// <summary>
    /// Unsigned word
    /// </summary>
    public ushort wParamH;
    static tagHARDWAREINPUT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Explicit, Size=28, Pack=1)]
  public partial struct tagINPUT
  {
    /// <summary>
    /// Explicit layout places mi, ki and hi on the same bytes starting at offset 4, so writing one
    /// overwrites the others, and Itype at offset 0 tells which view holds valid data. Size=28
    /// declares 28 bytes: 4 for Itype and 24 for the shared area.
    /// </summary>
    [FieldOffset(0)]
    public uint Itype;
    [FieldOffset(4)]
    public Elrevia.Vcl.Windows.tagMOUSEINPUT mi;
    [FieldOffset(4)]
    public Elrevia.Vcl.Windows.tagKEYBDINPUT ki;
    [FieldOffset(4)]
    public Elrevia.Vcl.Windows.tagHARDWAREINPUT hi;
    static tagINPUT()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagLASTINPUTINFO
  {
    /// <summary>
    /// Two uint fields make 8 bytes, so cbSize is 8.
    /// </summary>
    public uint cbSize;
    public uint dwTime;
    static tagLASTINPUTINFO()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagTPMPARAMS
  {
    /// <summary>
    /// cbSize counts its own 4 bytes plus the embedded rcExclude, whose size comes from TRect.
    /// </summary>
    public uint cbSize;
    public Elrevia.Vcl.Types.TRect rcExclude;
    static tagTPMPARAMS()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public partial struct tagMENUINFO
  {
    /// <summary>
    /// Seven uint fields with Pack=1 make 28 bytes, the value cbSize carries.
    /// </summary>
    public uint cbSize;
    public uint fMask;
    public uint dwStyle;
    public uint cyMax;
    public uint hbrBack;
    public uint dwContextHelpID;
    public uint dwMenuData;
    static tagMENUINFO()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
