/*
 * Declares platform-invoke entry points into kernel32 and user32 and puts managed helpers over
 * them. The mutex wrappers turn a LongBool into 0 or 1 before the native call. The CreateWindow,
 * CreateDialog and DialogBox forms forward to their Ex or Param imports with a zero extended style
 * or a zero init parameter. Alongside these sit bit-packing helpers for words, HRESULTs, raster-op
 * codes and colors, and compatibility shims that return fixed values without calling the system.
 * HwndMSWheel chains several imports: it finds a window, registers the three message names
 * declared at the top of the class, then queries that window; no fields carry state between calls.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Windows
{
    public partial class Unit
    {
        /// <summary>
        /// Names passed to RegisterWindowMessage in HwndMSWheel; the system maps each distinct
        /// string to one message id shared by every process that registers it, so these must match
        /// the strings the queried window registers.
        /// </summary>
        public const string MSH_MOUSEWHEEL = "MSWHEEL_ROLLMSG";
        public const string MSH_WHEELSUPPORT = "MSH_WHEELSUPPORT_MSG";
        public const string MSH_SCROLL_LINES = "MSH_SCROLL_LINES_MSG";

        /// <summary>
        /// Called first by unit initializations (FlatSB), as System's is; the unit has nothing
        /// to set up.
        /// </summary>
        public static void b()
        {
        }

        /// <summary>
        /// CharSet.Auto without ExactSpelling lets the marshaller resolve the plain name to the A
        /// or W export and marshal lpName to match; this overload and the next differ only in
        /// passing the security attributes by reference or as a raw pointer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateMutex", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        internal static extern int CreateMutexNative([In] ref _SECURITY_ATTRIBUTES p0, int p1, string p2);

        [DllImport("kernel32.dll", EntryPoint = "CreateMutex", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        internal static extern int CreateMutexNative(IntPtr p0, int p1, string p2);

        /// <summary>
        /// The A and W imports name their export explicitly, so the string encoding is fixed
        /// whatever the platform default; CreateMutexA and CreateMutexW below call them.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateMutexA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        internal static extern int CreateMutexANative([In] ref _SECURITY_ATTRIBUTES p0, int p1, string p2);

        [DllImport("kernel32.dll", EntryPoint = "CreateMutexW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        internal static extern int CreateMutexWNative([In] ref _SECURITY_ATTRIBUTES p0, int p1, string p2);

        /// <summary>
        /// Returns nonzero on success; FreeModule forwards here.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern LongBool FreeLibrary([HMODULE] int hLibModule);

        /// <summary>
        /// Milliseconds since system start as an unsigned 32-bit count, which wraps to zero after
        /// about 49.7 days; GetCurrentTime reinterprets it as int.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetTickCount", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern uint GetTickCount();

        /// <summary>
        /// Two overloads let callers pass lParam either as a plain int or as a pointer; DefHookProc
        /// uses the int form.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CallNextHookEx", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern int CallNextHookEx([HHOOK] uint hhk, int nCode, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "CallNextHookEx", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern int CallNextHookEx([HHOOK] uint hhk, int nCode, int wParam, IntPtr lParam);

        /// <summary>
        /// The indirect imports take an in-memory DLGTEMPLATE by reference instead of a resource
        /// name; the CreateDialogIndirect wrappers further down call them with dwInitParam 0.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateDialogIndirectParam", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateDialogIndirectParam([HINST] int hInstance, [In] ref DLGTEMPLATE lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "CreateDialogIndirectParamA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateDialogIndirectParamA([HINST] int hInstance, [In] ref DLGTEMPLATE lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "CreateDialogIndirectParamW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateDialogIndirectParamW([HINST] int hInstance, [In] ref DLGTEMPLATE lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        /// <summary>
        /// lpTemplateName travels as a marshalled string, so only named templates reach the API
        /// through these overloads.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateDialogParam", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateDialogParam([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "CreateDialogParamA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateDialogParamA([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "CreateDialogParamW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateDialogParamW([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        /// <summary>
        /// The four Auto-charset CreateWindowEx overloads differ in the last argument or the
        /// window-name type: a tagCREATESTRUCT or tagCLIENTCREATESTRUCT passed by reference, an
        /// untyped pointer, or an IntPtr window name.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateWindowEx", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, [In] ref tagCREATESTRUCT lpParam);

        [DllImport("user32.dll", EntryPoint = "CreateWindowEx", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, [In] ref tagCLIENTCREATESTRUCT lpParam);

        [DllImport("user32.dll", EntryPoint = "CreateWindowEx", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam);

        /// <summary>
        /// An IntPtr window name lets the caller pass IntPtr.Zero for no title, where the other
        /// overloads always marshal a string.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateWindowEx", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateWindowEx(uint dwExStyle, string lpClassName, IntPtr lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam);

        [DllImport("user32.dll", EntryPoint = "CreateWindowExA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateWindowExA(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam);

        [DllImport("user32.dll", EntryPoint = "CreateWindowExW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: HWND]
        public static extern uint CreateWindowExW(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam);

        /// <summary>
        /// DialogBox imports run a modal loop and return the value the dialog procedure hands to
        /// EndDialog, or -1 on failure; the CreateDialog family above returns the modeless window
        /// handle at once.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DialogBoxIndirectParam", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern int DialogBoxIndirectParam([HINST] int hInstance, [In] ref DLGTEMPLATE lpDialogTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "DialogBoxIndirectParamA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern int DialogBoxIndirectParamA([HINST] int hInstance, [In] ref DLGTEMPLATE lpDialogTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "DialogBoxIndirectParamW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern int DialogBoxIndirectParamW([HINST] int hInstance, [In] ref DLGTEMPLATE lpDialogTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "DialogBoxParam", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern int DialogBoxParam([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "DialogBoxParamA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern int DialogBoxParamA([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        [DllImport("user32.dll", EntryPoint = "DialogBoxParamW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern int DialogBoxParamW([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc, int dwInitParam);

        /// <summary>
        /// Calls lpfn for each window of the given thread, passing lParam through unchanged;
        /// EnumTaskWindows reaches this by casting its task handle to a thread id.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnumThreadWindows", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern LongBool EnumThreadWindows(uint dwThreadId, TFNWndEnumProc lpfn, int lParam);

        [DllImport("user32.dll", EntryPoint = "ExitWindowsEx", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern LongBool ExitWindowsEx(uint uFlags, uint dwReserved);

        /// <summary>
        /// Returns 0 when no window matches; HwndMSWheel relies on that zero to skip its
        /// SendMessage queries.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: HWND]
        public static extern uint FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// The IntPtr overload lets GetWindowTask pass IntPtr.Zero to skip the process-id output,
        /// while the out overload fills it in; both return the id of the window's creating thread.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern uint GetWindowThreadProcessId([HWND] uint hWnd, IntPtr lpdwProcessId);

        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern uint GetWindowThreadProcessId([HWND] uint hWnd, out uint dwProcessId);

        /// <summary>
        /// PostAppMessage, PostAppMessageA and PostAppMessageW forward to these three imports one
        /// to one.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostThreadMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern LongBool PostThreadMessage(uint idThread, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "PostThreadMessageA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern LongBool PostThreadMessageA(uint idThread, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "PostThreadMessageW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern LongBool PostThreadMessageW(uint idThread, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Returns 0 on failure; HwndMSWheel checks for that before sending the registered id.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// Blocks until the target window's procedure returns, and yields its result as int.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Any nonzero LongBool becomes exactly 1, so a LongBool of -1 reaches the native side as
        /// 1. The result is the native handle as int, 0 when creation fails.
        /// </summary>
        public static int CreateMutex([In] _SECURITY_ATTRIBUTES lpMutexAttributes, LongBool bInitialOwner, string lpName)
        {
            return CreateMutexNative(ref lpMutexAttributes, (int)bInitialOwner == 0 ? 0 : 1, lpName
            );
        }

        /// <summary>
        /// Pointer form: IntPtr.Zero requests default security.
        /// </summary>
        public static int CreateMutex(IntPtr lpMutexAttributes, LongBool bInitialOwner, string lpName)
        {
            return CreateMutexNative(lpMutexAttributes, (int)bInitialOwner == 0 ? 0 : 1, lpName
            );
        }

        /// <summary>
        /// Same normalization as CreateMutex but pinned to the ANSI export, so lpName is converted
        /// to the ANSI code page before the call.
        /// </summary>
        public static int CreateMutexA([In] _SECURITY_ATTRIBUTES lpMutexAttributes, LongBool bInitialOwner, string lpName)
        {
            return CreateMutexANative(ref lpMutexAttributes, (int)bInitialOwner == 0 ? 0 : 1, lpName
            );
        }

        /// <summary>
        /// Pinned to the Unicode export, so lpName is passed as UTF-16.
        /// </summary>
        public static int CreateMutexW([In] _SECURITY_ATTRIBUTES lpMutexAttributes, LongBool bInitialOwner, string lpName)
        {
            return CreateMutexWNative(ref lpMutexAttributes, (int)bInitialOwner == 0 ? 0 : 1, lpName
            );
        }

        /// <summary>
        /// a becomes the low byte and b the high byte: MakeWord(0x34, 0x12) is 0x1234.
        /// </summary>
        public static ushort MakeWord(byte a, byte b)
        {
            return (ushort)(a | (b << 8));
        }

        /// <summary>
        /// a fills bits 0-15 and b bits 16-31; since the result is signed, a high half of 0x8000 or
        /// more makes it negative, e.g. MakeLong(1, 0xFFFF) is 0xFFFF0001, which reads as -65535.
        /// </summary>
        public static int MakeLong(ushort a, ushort b)
        {
            return a | ((int)b << 16);
        }

        /// <summary>
        /// Shifting the unsigned value drops the low 16 bits with no sign fill: HiWord(0xABCD1234)
        /// is 0xABCD.
        /// </summary>
        public static ushort HiWord(uint l)
        {
            return (ushort)(l >> 16);
        }

        /// <summary>
        /// HiByte(0x1234) is 0x12.
        /// </summary>
        public static byte HiByte(ushort W)
        {
            return (byte)(W >> 8);
        }

        /// <summary>
        /// Does no work and reports success as LongBool -1, all bits set, the same true value the
        /// other helpers in this class return.
        /// </summary>
        public static LongBool DefineHandleTable(ushort Offset)
        {
            return unchecked((LongBool)(-1));
        }

        /// <summary>
        /// Accepts and discards its argument.
        /// </summary>
        public static void LimitEmsPages(int Kbytes) { }

        /// <summary>
        /// Echoes Size widened to int; nothing else happens.
        /// </summary>
        public static int SetSwapAreaSize(ushort Size)
        {
            return Size;
        }

        /// <summary>
        /// The unsigned tick count is reinterpreted as int, so counts above int.MaxValue, reached
        /// after about 24.8 days of uptime, come back negative.
        /// </summary>
        public static int GetCurrentTime()
        {
            return (int)GetTickCount();
        }

        /// <summary>
        /// Returns true without giving up the thread.
        /// </summary>
        public static LongBool Yield()
        {
            return unchecked((LongBool)(-1));
        }

        /// <summary>
        /// hLibModule is only read; the caller's variable still holds the handle value after the
        /// call.
        /// </summary>
        public static LongBool FreeModule([HINST] ref int hLibModule)
        {
            return FreeLibrary(hLibModule);
        }

        /// <summary>
        /// Does nothing; MakeProcInstance allocates nothing that would need releasing here.
        /// </summary>
        public static void FreeProcInstance(IntPtr Proc)
        {
        }

        /// <summary>
        /// Returns Proc unchanged and ignores Instance, so the pointer passed in is the one to use.
        /// </summary>
        public static IntPtr MakeProcInstance(IntPtr Proc, int Instance)
        {
            return Proc;
        }

        /// <summary>
        /// Reports a fixed 1,048,576 (1024 * 1024) whatever w is.
        /// </summary>
        public static uint GetFreeSpace(ushort w)
        {
            return 1024 * 1024;
        }

        /// <summary>
        /// Always returns false (0) without touching hResData.
        /// </summary>
        public static LongBool UnlockResource(int hResData)
        {
            return (LongBool)0;
        }

        /// <summary>
        /// Tests only bit 31: any value with it clear, including positive codes such as 1, counts
        /// as success, while 0x80004005 has it set and does not.
        /// </summary>
        public static LongBool Succeeded([HRESULT] int Status)
        {
            return (Status & unchecked((int)0x80000000)) == 0 != false ? unchecked((LongBool)(-1)) : (LongBool)0;
        }

        /// <summary>
        /// Exact complement of Succeeded, using the same bit-31 mask.
        /// </summary>
        public static LongBool Failed([HRESULT] int Status)
        {
            return (Status & unchecked((int)0x80000000)) != 0 != false ? unchecked((LongBool)(-1)) : (LongBool)0;
        }

        /// <summary>
        /// Same outcome as Failed, reached by shifting: the unsigned shift by 31 leaves just the
        /// top bit, so the comparison with 1 holds exactly for negative Status values.
        /// </summary>
        public static LongBool IsError([HRESULT] int Status)
        {
            return ((uint)Status >> 31) == 1 != false ? unchecked((LongBool)(-1)) : (LongBool)0;
        }

        /// <summary>
        /// Keeps the low 16 bits: 0x80070005 yields 5.
        /// </summary>
        public static int HResultCode([HRESULT] int hr)
        {
            return hr & 65535;
        }

        /// <summary>
        /// The unsigned shift avoids sign extension, then 8191 keeps the 13 bits that were 16-28:
        /// 0x80070005 yields 7.
        /// </summary>
        public static int HResultFacility([HRESULT] int hr)
        {
            return ((int)((uint)hr >> 16)) & 8191;
        }

        /// <summary>
        /// Returns 1 for any negative hr, otherwise 0.
        /// </summary>
        public static int HResultSeverity([HRESULT] int hr)
        {
            return (int)((uint)hr >> 31) & 1;
        }

        /// <summary>
        /// Nothing is masked, so fac must stay within 0..8191 and code within 0..65535 or they
        /// spill into neighboring fields; sev 1 sets bit 31 and makes the result negative.
        /// MakeResult(1, 7, 5) is 0x80070005.
        /// </summary>
        [return: HRESULT]
        public static int MakeResult(int sev, int fac, int code)
        {
            return (sev << 31) | (fac << 16) | code;
        }

        /// <summary>
        /// Zero passes through so success stays 0; any other value keeps its low 16 bits and gains
        /// facility 7 and the severity bit: 5 becomes 0x80070005, and 0x12345 becomes 0x80072345
        /// because bit 16 is dropped.
        /// </summary>
        [return: HRESULT]
        public static int HResultFromWin32(int x)
        {
            var Result = x;
            if (Result != 0) Result = ((Result & 65535) | (7 << 16) | unchecked((int)0x80000000));
            return Result;
        }

        /// <summary>
        /// Sets bit 28 on x with no masking and no zero check, so 0 becomes 0x10000000.
        /// </summary>
        [return: HRESULT]
        public static int HResultFromNT(int x)
        {
            return (x | unchecked((int)0x10000000));
        }

        /// <summary>
        /// back shifted left 8 moves its bits 16-23 into the top byte and the mask keeps only that
        /// byte, while fore is kept whole: fore 0x00CC0020 with back 0x00AA0029 gives 0xAACC0020.
        /// fore's own top byte should therefore be zero.
        /// </summary>
        public static uint MakeROP4(uint fore, uint back)
        {
            return ((back << 8) & unchecked((uint)0xFF000000)) | fore;
        }

        /// <summary>
        /// CMYK stores K in bits 0-7, Y in 8-15, M in 16-23 and C in 24-31; each getter shifts its
        /// byte down and truncates, e.g. GetMValue(0x11223344) is 0x22.
        /// </summary>
        public static byte GetKValue(uint cmyk)
        {
            return (byte)cmyk;
        }

        public static byte GetYValue(uint cmyk)
        {
            return (byte)(cmyk >> 8);
        }

        public static byte GetMValue(uint cmyk)
        {
            return (byte)(cmyk >> 16);
        }

        public static byte GetCValue(uint cmyk)
        {
            return (byte)(cmyk >> 24);
        }

        /// <summary>
        /// Inverse of the four getters: CMYK(0x11, 0x22, 0x33, 0x44) is 0x11223344.
        /// </summary>
        public static uint CMYK(byte c, byte m, byte y, byte k)
        {
            return k | ((uint)y << 8) | ((uint)m << 16) | ((uint)c << 24);
        }

        /// <summary>
        /// Red lands in the low byte and blue in bits 16-23, with the top byte 0: RGB(0x12, 0x34,
        /// 0x56) is 0x00563412.
        /// </summary>
        public static uint RGB(byte r, byte g, byte b)
        {
            return ((uint)r | ((uint)g << 8) | ((uint)b << 16));
        }

        /// <summary>
        /// 0x20000 shifted left 8 is 0x02000000, so the result is the RGB value with top byte 2:
        /// PaletteRGB(0x12, 0x34, 0x56) is 0x02563412.
        /// </summary>
        public static uint PaletteRGB(byte r, byte g, byte b)
        {
            return ((uint)(((0x20000))) << 8) | RGB(r, g, b);
        }

        /// <summary>
        /// The top byte becomes 1 and i fills the low 16 bits, so PaletteIndex(5) is 0x01000005.
        /// </summary>
        public static uint PaletteIndex(ushort i)
        {
            return ((uint)(((0x1000000)))) | (uint)i;
        }

        /// <summary>
        /// GetRValue takes bits 0-7, GetGValue 8-15 and GetBValue 16-23, reading back what RGB
        /// packed; the top byte set by PaletteRGB or PaletteIndex is ignored.
        /// </summary>
        public static byte GetRValue(uint rgb)
        {
            return (byte)rgb;
        }

        public static byte GetGValue(uint rgb)
        {
            return (byte)(rgb >> 8);
        }

        public static byte GetBValue(uint rgb)
        {
            return (byte)(rgb >> 16);
        }

        /// <summary>
        /// Widening 16-bit components to int loses nothing.
        /// </summary>
        public static TPoint SmallPointToPoint([In] TSmallPoint P)
        {
            TPoint Result;
            Result.X = P.X;
            Result.Y = P.Y;
            return Result;
        }

        /// <summary>
        /// In an unchecked context each component is truncated to 16 bits with wraparound rather
        /// than clamped: an X of 70000 becomes 4464 and 40000 becomes -25536.
        /// </summary>
        public static TSmallPoint PointToSmallPoint([In] TPoint P)
        {
            TSmallPoint Result;
            Result.X = (short)P.X;
            Result.Y = (short)P.Y;
            return Result;
        }

        /// <summary>
        /// These three build the same packed value through MakeLong, low word first: MakeLParam(10,
        /// 20) is 20 * 65536 + 10 = 1310730.
        /// </summary>
        public static int MakeWParam(ushort l, ushort h)
        {
            return MakeLong(l, h);
        }

        public static int MakeLParam(ushort l, ushort h)
        {
            return MakeLong(l, h);
        }

        public static int MakeLResult(ushort l, ushort h)
        {
            return MakeLong(l, h);
        }

        /// <summary>
        /// Calls ExitWindowsEx with zero flags and a zero reserved value; neither dwReserved nor
        /// Code is passed on.
        /// </summary>
        public static LongBool ExitWindows(uint dwReserved, ushort Code)
        {
            return ExitWindowsEx(0, 0);
        }

        public static LongBool PostAppMessage(uint idThread, uint Msg, int wParam, int lParam)
        {
            return PostThreadMessage(idThread, Msg, wParam, lParam);
        }

        public static LongBool PostAppMessageA(uint idThread, uint Msg, int wParam, int lParam)
        {
            return PostThreadMessageA(idThread, Msg, wParam, lParam);
        }

        public static LongBool PostAppMessageW(uint idThread, uint Msg, int wParam, int lParam)
        {
            return PostThreadMessageW(idThread, Msg, wParam, lParam);
        }

        /// <summary>
        /// Each CreateWindow overload forwards to the CreateWindowEx overload with matching
        /// parameter types and an extended style of 0; the struct forms hand their parameter to the
        /// native call by reference.
        /// </summary>
        [return: HWND]
        public static uint CreateWindow(string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, [In] tagCREATESTRUCT lpParam)
        {
            return CreateWindowEx(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, ref lpParam);
        }

        [return: HWND]
        public static uint CreateWindow(string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, [In] tagCLIENTCREATESTRUCT lpParam)
        {
            return CreateWindowEx(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, ref lpParam);
        }

        [return: HWND]
        public static uint CreateWindow(string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam)
        {
            return CreateWindowEx(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
        }

        [return: HWND]
        public static uint CreateWindow(string lpClassName, IntPtr lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam)
        {
            return CreateWindowEx(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
        }

        /// <summary>
        /// The A and W forms fix the character set by calling the suffixed import.
        /// </summary>
        [return: HWND]
        public static uint CreateWindowA(string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam)
        {
            return CreateWindowExA(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
        }

        [return: HWND]
        public static uint CreateWindowW(string lpClassName, string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [HWND] uint hWndParent, [HMENU] uint hMenu, [HINST] int hInstance, IntPtr lpParam)
        {
            return CreateWindowExW(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
        }

        /// <summary>
        /// The CreateDialog forms pass dwInitParam 0, so the lParam of the dialog procedure's init
        /// message is 0.
        /// </summary>
        [return: HWND]
        public static uint CreateDialog([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return CreateDialogParam(hInstance, lpTemplateName, hWndParent, lpDialogFunc, 0);
        }

        [return: HWND]
        public static uint CreateDialogA([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return CreateDialogParamA(hInstance, lpTemplateName, hWndParent, lpDialogFunc, 0);
        }

        [return: HWND]
        public static uint CreateDialogW([HINST] int hInstance, string lpTemplateName, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return CreateDialogParamW(hInstance, lpTemplateName, hWndParent, lpDialogFunc, 0);
        }

        /// <summary>
        /// Same zero init parameter, but the dialog is built from an in-memory template passed by
        /// reference.
        /// </summary>
        [return: HWND]
        public static uint CreateDialogIndirect([HINST] int hInstance, [In] DLGTEMPLATE lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return CreateDialogIndirectParam(hInstance, ref lpTemplate, hWndParent, lpDialogFunc, 0);
        }

        [return: HWND]
        public static uint CreateDialogIndirectA([HINST] int hInstance, [In] DLGTEMPLATE lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return CreateDialogIndirectParamA(hInstance, ref lpTemplate, hWndParent, lpDialogFunc, 0);
        }

        [return: HWND]
        public static uint CreateDialogIndirectW([HINST] int hInstance, [In] DLGTEMPLATE lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return CreateDialogIndirectParamW(hInstance, ref lpTemplate, hWndParent, lpDialogFunc, 0);
        }

        /// <summary>
        /// Modal counterparts of CreateDialog with the same zero init parameter; the result is the
        /// dialog's end value, not a handle.
        /// </summary>
        public static int DialogBox([HINST] int hInstance, string lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return DialogBoxParam(hInstance, lpTemplate, hWndParent, lpDialogFunc, 0);
        }

        public static int DialogBoxA([HINST] int hInstance, string lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return DialogBoxParamA(hInstance, lpTemplate, hWndParent, lpDialogFunc, 0);
        }

        public static int DialogBoxW([HINST] int hInstance, string lpTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return DialogBoxParamW(hInstance, lpTemplate, hWndParent, lpDialogFunc, 0);
        }

        public static int DialogBoxIndirect([HINST] int hInstance, [In] DLGTEMPLATE lpDialogTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return DialogBoxIndirectParam(hInstance, ref lpDialogTemplate, hWndParent, lpDialogFunc, 0);
        }

        public static int DialogBoxIndirectA([HINST] int hInstance, [In] DLGTEMPLATE lpDialogTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return DialogBoxIndirectParamA(hInstance, ref lpDialogTemplate, hWndParent, lpDialogFunc, 0);
        }

        public static int DialogBoxIndirectW([HINST] int hInstance, [In] DLGTEMPLATE lpDialogTemplate, [HWND] uint hWndParent, TFNDlgProc lpDialogFunc)
        {
            return DialogBoxIndirectParamW(hInstance, ref lpDialogTemplate, hWndParent, lpDialogFunc, 0);
        }

        /// <summary>
        /// hTask is used directly as a thread id; no lookup is made.
        /// </summary>
        public static LongBool EnumTaskWindows(int hTask, TFNWndEnumProc lpfn, int lParam)
        {
            return EnumThreadWindows((uint)hTask, lpfn, lParam);
        }

        /// <summary>
        /// Passes IntPtr.Zero for the process-id output, so only the thread id comes back, cast to
        /// int.
        /// </summary>
        public static int GetWindowTask([HWND] uint hWnd)
        {
            return ((int)GetWindowThreadProcessId(hWnd, IntPtr.Zero));
        }

        /// <summary>
        /// phhk carries the hook handle as a pointer value and is narrowed to the uint parameter of
        /// CallNextHookEx.
        /// </summary>
        public static int DefHookProc(int nCode, int wParam, int lParam, IntPtr phhk)
        {
            return Unit.CallNextHookEx((uint)(int)phhk, nCode, wParam, lParam);
        }

        /// <summary>
        /// All five ref parameters are assigned on every path. The three names are registered even
        /// when the window is absent, so callers get the message ids either way, and each query is
        /// sent only when its id and the window handle are both nonzero. Without the window,
        /// pf3DSupport is false and piScrollLines falls back to 3. Returns the window handle, or 0
        /// if none was found.
        /// </summary>
        [return: HWND]
        public static uint HwndMSWheel(ref uint puiMsh_MsgMouseWheel, ref uint puiMsh_Msg3DSupport, ref uint puiMsh_MsgScrollLines, ref LongBool pf3DSupport, ref int piScrollLines)
        {
            // Matches both class name and title exactly; 0 leaves the two defaults below in force.
            var hdlMSWheel = FindWindow("MouseZ", "Magellan MSWHEEL");
            puiMsh_MsgMouseWheel = RegisterWindowMessage(MSH_MOUSEWHEEL);
            puiMsh_Msg3DSupport = RegisterWindowMessage(MSH_WHEELSUPPORT);
            puiMsh_MsgScrollLines = RegisterWindowMessage(MSH_SCROLL_LINES);

            // The & does not short-circuit, but both operands are plain comparisons, so the
            // outcome matches &&; any nonzero reply counts as support.
            if ((puiMsh_Msg3DSupport != 0) & (hdlMSWheel != 0)) pf3DSupport = SendMessage(hdlMSWheel, puiMsh_Msg3DSupport, 0, 0) != 0 ? unchecked((LongBool)(-1)) : (LongBool)0;
            else pf3DSupport = (LongBool)0;

            // The reply is used as the line count as it is, with no range check.
            if ((puiMsh_MsgScrollLines != 0) & (hdlMSWheel != 0)) piScrollLines = SendMessage(hdlMSWheel, puiMsh_MsgScrollLines, 0, 0);
            else piScrollLines = 3;

            return hdlMSWheel;
        }

        /// <summary>
        /// Delegates to the System unit's GetLastError and reinterprets its int as uint, so a
        /// negative value reads as a large unsigned one.
        /// </summary>
        public static uint GetLastError() => (uint)Elrevia.Delphi.Units.System.GetLastError();

    }
}
