/*
 * Binds Win32 functions from advapi32, kernel32, gdi32, msimg32, user32 and hhctrl.ocx as static
 * extern methods of the internal partial class Windows, so the rest of the library can call the
 * platform API directly. Every binding sets SetLastError, so Marshal.GetLastWin32Error reports the
 * native error right after a failing call. Every binding also sets PreserveSig, so native return
 * values come back unchanged and no exception is raised for them. Where one native function
 * accepts different argument shapes, several overloads share one EntryPoint, typically one taking
 * a struct by ref and one taking IntPtr so that IntPtr.Zero can stand for a null pointer. The
 * managed logic is small: a static constructor that initializes dependent units before Initialize,
 * RGB, which packs a color, and HtmlHelp wrappers that call the native help entry only after
 * _HtmlHelpSetup succeeds.
 */
namespace Elrevia.Vcl.Units {

internal sealed partial class Windows {

/// <summary>
/// Closes a handle returned by RegisterEventSource; after this the handle must not be passed to
/// ReportEvent again.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeregisterEventSource", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DeregisterEventSource([global::Elrevia.Vcl.THandle]global::System.IntPtr hEventLog);

/// <summary>
/// Releases a key handle obtained from RegOpenKeyEx. Like the other registry calls here it returns
/// a Win32 error code directly, zero on success, instead of relying on the saved last error.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RegCloseKey", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegCloseKey([global::Elrevia.Vcl.THandle]global::System.IntPtr hKey);

/// <summary>
/// Opens a subkey under hKey with the access rights in samDesired; ulOptions is reserved on the
/// native side and expected to be zero. On a nonzero result phkResult is not a usable key, and on
/// success it must later be passed to RegCloseKey. CharSet.Auto marshals lpSubKey in the platform's
/// wide form.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegOpenKeyEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegOpenKeyEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hKey, string lpSubKey, uint ulOptions, uint samDesired, [global::Elrevia.Vcl.THandle]out global::System.IntPtr phkResult);

/// <summary>
/// Raw form of the value query: lpcbData carries the buffer size in bytes on entry and the stored
/// size on return, and lpType receives the registry type. A null lpData array marshals as a null
/// pointer, which makes the call report only the needed size; a buffer that is too small yields
/// ERROR_MORE_DATA with lpcbData set to the size required.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegQueryValueEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegQueryValueEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hKey, string lpValueName, global::System.IntPtr lpReserved, out uint lpType, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]byte[] lpData, ref uint lpcbData);

/// <summary>
/// Text form of the same query, with lpType passed as IntPtr.Zero when the type is not wanted.
/// lpcbData is still a byte count, so with the wide binding a StringBuilder of capacity n allows
/// lpcbData of at most 2 * n; a capacity of 260 allows 520 bytes.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegQueryValueEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int RegQueryValueEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hKey, string lpValueName, global::System.IntPtr lpReserved, global::System.IntPtr lpType, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpData, ref int lpcbData);

/// <summary>
/// Returns an event-log handle for lpSourceName; IntPtr.Zero for lpUNCServerName means the local
/// machine. A zero return means failure, and a nonzero handle is later released with
/// DeregisterEventSource.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegisterEventSource", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr RegisterEventSource(global::System.IntPtr lpUNCServerName, string lpSourceName);

/// <summary>
/// Writes one entry through a handle from RegisterEventSource. lpStrings points to an array of
/// wNumStrings string pointers and lpRawData to dwDataSize bytes, so the caller must keep both
/// allocated and fixed for the whole call; IntPtr.Zero with a zero count omits either part.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="ReportEvent", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ReportEvent([global::Elrevia.Vcl.THandle]global::System.IntPtr hEventLog, ushort wType, ushort wCategory, uint dwEventID, global::System.IntPtr lpUserSid, ushort wNumStrings, uint dwDataSize, global::System.IntPtr lpStrings, global::System.IntPtr lpRawData);

/// <summary>
/// Releases kernel handles such as the event from CreateEvent and the thread handle from
/// CreateThread; closing a thread handle does not stop the thread itself.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CloseHandle", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool CloseHandle([global::Elrevia.Vcl.THandle]global::System.IntPtr hObject);

/// <summary>
/// Creates an event object. bManualReset chooses whether the event stays signaled until reset or
/// clears itself after releasing one waiter; a null lpName makes it unnamed. Returns zero on
/// failure; a valid handle goes to SetEvent and WaitForSingleObject and finally to CloseHandle.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateEvent", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateEvent(global::System.IntPtr lpEventAttributes, global::Elrevia.Delphi.LongBool bManualReset, global::Elrevia.Delphi.LongBool bInitialState, string lpName);

/// <summary>
/// Starts a native thread at lpStartAddress with lpParameter as its argument and returns its
/// handle, with the thread id in lpThreadId. The marshaler builds a native thunk for the delegate
/// that is only valid while the delegate is reachable, so the caller must hold a reference to it
/// for as long as the thread can run.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateThread", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateThread(global::System.IntPtr lpThreadAttributes, uint dwStackSize, global::Elrevia.Vcl.TFNThreadStartRoutine lpStartAddress, global::System.IntPtr lpParameter, uint dwCreationFlags, out uint lpThreadId);

/// <summary>
/// Integer overload: both the resource id and the type id travel in the pointer-sized name slots,
/// the way MAKEINTRESOURCE values do, so predefined numeric resource types can be looked up.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="FindResource", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr FindResource([global::Elrevia.Vcl.THandle]global::System.IntPtr hModule, int lpName, int lpType);

/// <summary>
/// Mixed overload for a numeric resource id with a named custom type; with CharSet.Auto the type
/// string is passed in wide form.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="FindResource", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr FindResource([global::Elrevia.Vcl.THandle]global::System.IntPtr hModule, int lpName, string lpType);

/// <summary>
/// Fills lpBuffer with the text for dwMessageId, taken from the system table or from lpSource
/// depending on dwFlags. nSize counts characters and must not exceed the capacity of lpBuffer.
/// Returns the number of characters stored, zero on failure; Arguments is IntPtr.Zero when inserts
/// are to be ignored.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="FormatMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint FormatMessage(uint dwFlags, global::System.IntPtr lpSource, uint dwMessageId, uint dwLanguageId, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpBuffer, uint nSize, global::System.IntPtr Arguments);

/// <summary>
/// Drops one reference taken by LoadLibrary; the module unloads only when its count reaches zero,
/// after which addresses obtained for it from GetProcAddress are no longer valid.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="FreeLibrary", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool FreeLibrary([global::Elrevia.Vcl.THandle]global::System.IntPtr hLibModule);

/// <summary>
/// Returns the id of the calling process, the same value GetWindowThreadProcessId reports for
/// windows this process owns.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCurrentProcessId", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetCurrentProcessId();

/// <summary>
/// Returns the calling thread's id, usable as the target of PostThreadMessage or EnumThreadWindows.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCurrentThreadId", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetCurrentThreadId();

/// <summary>
/// Writes one locale item selected by LCType into lpLCData and returns the character count
/// including the terminator, or zero on failure. Passing cchData 0 returns the needed count without
/// writing, so the StringBuilder can be sized first.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetLocaleInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetLocaleInfo(uint Locale, uint LCType, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpLCData, int cchData);

/// <summary>
/// Writes the full path of hModule, or of the executable when hModule is zero, and returns the
/// characters copied without the terminator. A return equal to nSize means the path was truncated;
/// nSize must not exceed the capacity of lpFilename.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetModuleFileName", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetModuleFileName([global::Elrevia.Vcl.THandle]global::System.IntPtr hModule, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpFilename, uint nSize);

/// <summary>
/// Returns the handle of an already loaded module without adding a reference, so the result must
/// not be paired with FreeLibrary; a null name gives the executable's own handle.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetModuleHandle", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetModuleHandle(string lpModuleName);

/// <summary>
/// Export names exist only in single-byte form, so lpProcName is forced to LPStr regardless of
/// CharSet. The result is IntPtr.Zero when the export is absent and stays valid only while the
/// module is loaded.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetProcAddress", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::System.IntPtr GetProcAddress([global::Elrevia.Vcl.THandle]global::System.IntPtr hModule, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpProcName);

/// <summary>
/// Reads an integer key from a section of the win.ini-style profile settings and returns nDefault
/// when the key is missing; note the default is signed while the result is unsigned.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetProfileInt", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetProfileInt(string lpAppName, string lpKeyName, int nDefault);

/// <summary>
/// Milliseconds since system start as a 32-bit value, so it wraps after 2^32 ms, about 49.7 days.
/// Elapsed time computed as unchecked end - start in uint stays correct across one wrap: start
/// 4294967000 and end 704 give 1000.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetTickCount", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetTickCount();

/// <summary>
/// Packs the system version into one value: the low byte holds the major version and the next byte
/// the minor one, so a low word of 0x0106 reads as version 6.1.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetVersion", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetVersion();

/// <summary>
/// Fills a version record passed by ref; its size field must hold the record's marshaled size
/// before the call or the call fails. CharSet.Auto binds the wide entry, whose record carries a
/// wide service-pack string.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetVersionEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetVersionEx(ref global::Elrevia.Vcl._OSVERSIONINFO lpVersionInformation);

/// <summary>
/// Allocates dwBytes from the global heap and returns a handle, zero on failure. A movable block
/// must be locked with GlobalLock to obtain a pointer; such handles are what SetClipboardData
/// takes.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GlobalAlloc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GlobalAlloc(uint uFlags, uint dwBytes);

/// <summary>
/// Frees a block from GlobalAlloc and returns zero on success or the same handle on failure. A
/// handle given to the clipboard by a successful SetClipboardData belongs to the system and must
/// not be freed here.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GlobalFree", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GlobalFree([global::Elrevia.Vcl.THandle]global::System.IntPtr hMem);

/// <summary>
/// Returns a pointer to the block and increments its lock count; each call must be matched by
/// GlobalUnlock before the block is freed or handed away.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GlobalLock", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::System.IntPtr GlobalLock([global::Elrevia.Vcl.THandle]global::System.IntPtr hMem);

/// <summary>
/// Returns the block's size in bytes, which can be larger than the size requested from GlobalAlloc,
/// and zero for an invalid handle.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GlobalSize", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GlobalSize([global::Elrevia.Vcl.THandle]global::System.IntPtr hMem);

/// <summary>
/// Decrements the lock count set by GlobalLock. It returns false both on error and when the count
/// reaches zero, so the saved last error tells them apart: zero there means the block is simply
/// unlocked.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GlobalUnlock", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GlobalUnlock([global::Elrevia.Vcl.THandle]global::System.IntPtr hMem);

/// <summary>
/// Loads a module, or adds a reference if it is already loaded, and returns its handle, zero on
/// failure; each success must be matched by FreeLibrary.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadLibrary", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadLibrary(string lpLibFileName);

/// <summary>
/// Returns nNumber * nNumerator / nDenominator with a 64-bit intermediate, rounded to nearest, so
/// the product cannot overflow: MulDiv(10, 96, 72) gives 13 from 13.33 and MulDiv(-12, 96, 72)
/// gives -16. It returns -1 for a zero denominator or a result outside the int range.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MulDiv", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int MulDiv(int nNumber, int nNumerator, int nDenominator);

/// <summary>
/// Replaces the process error mode and returns the previous one, so a caller can restore it after
/// an operation such as LoadLibrary during which system error dialogs are unwanted.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetErrorMode", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint SetErrorMode(uint uMode);

/// <summary>
/// Signals an event from CreateEvent; a manual-reset event stays signaled and releases all waiters,
/// an auto-reset one releases a single waiter and clears.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetEvent", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetEvent([global::Elrevia.Vcl.THandle]global::System.IntPtr hEvent);

/// <summary>
/// Changes the locale of the calling thread only; other threads keep theirs.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetThreadLocale", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetThreadLocale(uint Locale);

/// <summary>
/// Blocks until hHandle is signaled or dwMilliseconds have passed, with 0xFFFFFFFF waiting forever.
/// Returns 0 when the object is signaled, 0x102 on timeout and 0xFFFFFFFF on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="WaitForSingleObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint WaitForSingleObject([global::Elrevia.Vcl.THandle]global::System.IntPtr hHandle, uint dwMilliseconds);

/// <summary>
/// Ends a print job begun by StartDoc without completing it, discarding what was sent; it is the
/// alternative to EndDoc.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="AbortDoc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int AbortDoc([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Blends a source rectangle of DC6 into a destination rectangle of DC, stretching when the sizes
/// differ; the blend record is passed by value as the native function expects. Negative sizes are
/// rejected, and with per-pixel alpha the source colors must already be premultiplied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("msimg32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="AlphaBlend", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool AlphaBlend([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int p2, int p3, int p4, int p5, [global::Elrevia.Vcl.THandle]global::System.IntPtr DC6, int p7, int p8, int p9, int p10, global::Elrevia.Vcl._BLENDFUNCTION p11);

/// <summary>
/// Draws an elliptical arc with the current pen: the ellipse fits the box left, top, right, bottom
/// and the arc runs from the ray through startX,startY to the ray through endX,endY,
/// counterclockwise by default. It neither uses nor moves the current position.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="Arc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool Arc([global::Elrevia.Vcl.THandle]global::System.IntPtr hDC, int left, int top, int right, int bottom, int startX, int startY, int endX, int endY);

/// <summary>
/// Opens a path bracket on DC: later drawing calls record shapes instead of painting them until
/// EndPath closes the bracket.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="BeginPath", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool BeginPath([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Copies a Width by Height block from SrcDC at XSrc,YSrc to DestDC at X,Y, combining source and
/// destination pixels by the raster operation Rop. For operations that use no source, SrcDC may be
/// zero.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="BitBlt", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool BitBlt([global::Elrevia.Vcl.THandle]global::System.IntPtr DestDC, int X, int Y, int Width, int Height, [global::Elrevia.Vcl.THandle]global::System.IntPtr SrcDC, int XSrc, int YSrc, uint Rop);

/// <summary>
/// Outlines with the pen and fills with the brush the part of the ellipse in the box X1..Y2 cut off
/// by the line between the radial points X3,Y3 and X4,Y4.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="Chord", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool Chord([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

/// <summary>
/// Ends recording on a DC from CreateEnhMetaFile and returns the metafile handle; the DC is
/// unusable afterwards and the metafile must eventually go to DeleteEnhMetaFile.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CloseEnhMetaFile", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CloseEnhMetaFile([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Combines two source regions into a destination region that must already exist, for example from
/// CreateRectRgn; the destination may also be one of the sources. The result is the type of the
/// resulting region, zero meaning an error.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CombineRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int CombineRgn([global::Elrevia.Vcl.THandle]global::System.IntPtr p1, [global::Elrevia.Vcl.THandle]global::System.IntPtr p2, [global::Elrevia.Vcl.THandle]global::System.IntPtr p3, int p4);

/// <summary>
/// Duplicates a metafile; IntPtr.Zero as the file name gives an in-memory copy. The copy is an
/// independent handle that also needs DeleteEnhMetaFile.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CopyEnhMetaFile", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CopyEnhMetaFile([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, global::System.IntPtr p2);

/// <summary>
/// Creates a device-dependent bitmap of the given size and format; IntPtr.Zero for Bits leaves the
/// contents undefined, and one plane with BitCount 1 yields a monochrome bitmap.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateBitmap", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateBitmap(int Width, int Height, int Planes, int BitCount, global::System.IntPtr Bits);

/// <summary>
/// Creates a brush from a brush record passed by ref; the brush must be freed with DeleteObject
/// once no DC has it selected.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateBrushIndirect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateBrushIndirect([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagLOGBRUSH p1);

/// <summary>
/// Creates a bitmap matching the color format of DC. A freshly created memory DC holds a one-pixel
/// monochrome bitmap, so passing one yields a monochrome result; the format always follows the DC
/// that is passed.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateCompatibleBitmap", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateCompatibleBitmap([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int Width, int Height);

/// <summary>
/// Creates a memory DC like DC, or like the screen when DC is zero. It must be freed with DeleteDC,
/// not ReleaseDC, and a bitmap has to be selected into it before drawing has a real target.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateCompatibleDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateCompatibleDC([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Creates a DC for a driver and device with an initial device mode passed by ref; the DC is freed
/// with DeleteDC.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateDC(string lpszDriver, string lpszDevice, global::System.IntPtr lpszOutput, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl._devicemode lpdvmInit);

/// <summary>
/// Same entry with lpdvmInit as IntPtr, so IntPtr.Zero selects the device's default settings.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateDC(string lpszDriver, string lpszDevice, global::System.IntPtr lpszOutput, global::System.IntPtr lpdvmInit);

/// <summary>
/// Creates a device-independent bitmap described by the bitmap info and returns in the out pointer
/// the address of its pixel memory, valid until the bitmap is deleted. GDI may batch drawing, so
/// GdiFlush must run before those pixels are read or written directly after GDI calls.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateDIBSection", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateDIBSection([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagBITMAPINFO p2, uint p3, out global::System.IntPtr p4, [global::Elrevia.Vcl.THandle]global::System.IntPtr p5, uint p6);

/// <summary>
/// Creates an elliptic region from a bounding box; the handle is freed with DeleteObject unless
/// ownership passes to the system through SetWindowRgn.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateEllipticRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateEllipticRgn(int p1, int p2, int p3, int p4);

/// <summary>
/// Starts recording a metafile: IntPtr.Zero as FileName keeps it in memory, Rect gives the picture
/// frame in hundredths of a millimetre, and DC supplies the reference device. Recording ends with
/// CloseEnhMetaFile.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateEnhMetaFile", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateEnhMetaFile([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, global::System.IntPtr FileName, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect Rect, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder Desc);

/// <summary>
/// Creates a logical font from a LOGFONT record; under CharSet.Auto the face name in the record is
/// marshaled as wide characters. The font is freed with DeleteObject after it is deselected.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateFontIndirect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateFontIndirect([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagLOGFONT p1);

/// <summary>
/// Creates a palette suited to halftone stretching on DC; it still needs SelectPalette and
/// RealizePalette to take effect, and DeleteObject afterwards.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateHalftonePalette", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateHalftonePalette([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Creates an information context: it answers queries such as GetDeviceCaps and GetTextMetrics for
/// the device but cannot be drawn on, which makes it lighter than CreateDC.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateIC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateIC(string lpszDriver, string lpszDevice, global::System.IntPtr lpszOutput, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl._devicemode lpdvmInit);

/// <summary>
/// IntPtr form of CreateIC, so IntPtr.Zero can stand for the default device mode.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateIC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateIC(string lpszDriver, string lpszDevice, global::System.IntPtr lpszOutput, global::System.IntPtr lpdvmInit);

/// <summary>
/// Builds a logical palette from the record passed by ref; the result is freed with DeleteObject
/// once it is no longer selected.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreatePalette", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreatePalette([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TMaxLogPalette LogPalette);

/// <summary>
/// Creates a pen from a style, a width and a color packed the way RGB below packs it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreatePen", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreatePen(int Style, int Width, uint Color);

/// <summary>
/// Creates a pen from a LOGPEN record; freed with DeleteObject once deselected.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreatePenIndirect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreatePenIndirect([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagLOGPEN LogPen);

/// <summary>
/// Creates a region from the first Count points of Points, closing the polygon automatically;
/// FillMode selects alternate or winding filling, which only matters for self-intersecting
/// outlines.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreatePolygonRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreatePolygonRgn([global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.TPoint[] Points, int Count, int FillMode);

/// <summary>
/// Creates a rectangular region; the right and bottom edges are excluded, so (0,0,10,10) covers
/// pixels 0 to 9 in each direction.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateRectRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateRectRgn(int p1, int p2, int p3, int p4);

/// <summary>
/// Rectangular region with rounded corners; the last two arguments give the width and height of the
/// ellipse that rounds them.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateRoundRectRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateRoundRectRgn(int p1, int p2, int p3, int p4, int p5, int p6);

/// <summary>
/// Creates a solid brush of one color packed as by RGB; it must be deleted with DeleteObject,
/// unlike brushes from GetSysColorBrush or GetStockObject.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateSolidBrush", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateSolidBrush(uint p1);

/// <summary>
/// Frees a DC from CreateCompatibleDC, CreateDC or CreateIC. Objects selected into it are not
/// freed, so the original objects should be selected back first and the created ones deleted
/// separately.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeleteDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DeleteDC([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Frees a metafile handle from CloseEnhMetaFile, CopyEnhMetaFile or SetEnhMetaFileBits.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeleteEnhMetaFile", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DeleteEnhMetaFile([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle);

/// <summary>
/// Frees a pen, brush, font, bitmap, region or palette. It fails for an object still selected into
/// a DC, which is why the value SelectObject returned is selected back first; deleting a stock
/// object has no effect.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeleteObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DeleteObject([global::Elrevia.Vcl.THandle]global::System.IntPtr p1);

/// <summary>
/// Outlines with the pen and fills with the brush the ellipse that fits the box X1,Y1 to X2,Y2.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="Ellipse", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool Ellipse([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X1, int Y1, int X2, int Y2);

/// <summary>
/// Completes a print job begun by StartDoc; a positive result means success.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EndDoc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int EndDoc([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Finishes the page opened by StartPage and sends it to the device; a result above zero means
/// success.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EndPage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int EndPage([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Closes the bracket opened by BeginPath and selects the recorded path into DC, ready for
/// SelectClipPath.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EndPath", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EndPath([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Enumerates fonts matching the face name and character set in the LOGFONT, calling the delegate
/// once per font; the callback returns nonzero to continue. The call is synchronous, so the
/// delegate only has to stay reachable until it returns, and the last argument is reserved and must
/// be zero.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="EnumFontFamiliesEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EnumFontFamiliesEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagLOGFONT p2, global::Elrevia.Vcl.TFNOldFontEnumProc p3, [global::Elrevia.Vcl.THandle]global::System.IntPtr p4, uint p5);

/// <summary>
/// Older enumeration: IntPtr.Zero for lpszFace lists one font per typeface, while a face name lists
/// that face's fonts. LParam is handed unchanged to each callback, and the result is the last value
/// the callback returned.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="EnumFonts", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int EnumFonts([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, global::System.IntPtr lpszFace, global::Elrevia.Vcl.TFNOldFontEnumProc fntenmprc, int LParam);

/// <summary>
/// Removes the rectangle from the clip region of DC and returns the new region's type, zero on
/// error.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ExcludeClipRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int ExcludeClipRect([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int LeftRect, int TopRect, int RightRect, int BottomRect);

/// <summary>
/// Creates a pen whose brush attributes come from the LOGBRUSH; StyleCount and Style describe a
/// custom dash pattern and are zero and IntPtr.Zero unless a user-defined style is requested.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ExtCreatePen", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr ExtCreatePen(uint PenStyle, uint Width, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagLOGBRUSH Brush, uint StyleCount, global::System.IntPtr Style);

/// <summary>
/// Fills with the current brush from X,Y, either up to a border of Color or across the area that
/// has Color, as FillType chooses; it fails when the start point lies outside the clip region.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ExtFloodFill", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ExtFloodFill([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, uint Color, uint FillType);

/// <summary>
/// Draws Count characters of Str at X,Y, using Rect for clipping or an opaque background as Options
/// selects. Dx may be null, which marshals as a null pointer and keeps the font's own advances;
/// otherwise it needs one spacing value per character.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="ExtTextOut", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ExtTextOut([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, int Options, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect Rect, string Str, int Count, [global::System.Runtime.InteropServices.In]int[] Dx);

/// <summary>
/// Same entry with the rectangle as IntPtr, so IntPtr.Zero can be passed when Options use no
/// rectangle.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="ExtTextOut", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ExtTextOut([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, int Options, global::System.IntPtr Rect, string Str, int Count, [global::System.Runtime.InteropServices.In]int[] Dx);

/// <summary>
/// Paints the region with the given brush, which does not need to be selected into DC.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="FillRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool FillRgn([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr hrgn, [global::Elrevia.Vcl.THandle]global::System.IntPtr hbr);

/// <summary>
/// Draws a border round the region with the brush; Width gives the thickness of vertical strokes
/// and Height that of horizontal ones.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="FrameRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool FrameRgn([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr hrgn, [global::Elrevia.Vcl.THandle]global::System.IntPtr hbr, int Width, int Height);

/// <summary>
/// Executes GDI calls the current thread has batched; needed before touching the pixel memory of a
/// DIB section from CreateDIBSection.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GdiFlush", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GdiFlush();

/// <summary>
/// Reads the brush origin of DC, the offset that aligns pattern brushes; SetBrushOrgEx changes it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetBrushOrgEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetBrushOrgEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, out global::Elrevia.Vcl.TPoint lppt);

/// <summary>
/// Returns the smallest rectangle enclosing the visible clip area in logical units; the integer
/// result is the region type, so an empty clip can be told apart from a normal one.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetClipBox", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetClipBox([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, out global::Elrevia.Vcl.TRect Rect);

/// <summary>
/// Reads the point from which LineTo and PolyBezierTo start, in logical coordinates.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCurrentPositionEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetCurrentPositionEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, out global::Elrevia.Vcl.TPoint Point);

/// <summary>
/// Returns the final translation origin of DC in screen coordinates.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDCOrgEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetDCOrgEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, out global::Elrevia.Vcl.TPoint Origin);

/// <summary>
/// Copies color-table entries of the DIB section selected into DC, from the start index and for the
/// count given by the second and third arguments. Each uint holds one four-byte color quad, and the
/// result is the number of entries copied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDIBColorTable", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetDIBColorTable([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, uint p2, uint p3, [global::System.Runtime.InteropServices.Out]params uint[] RGBQuadStructs);

/// <summary>
/// Copies scan lines of Bitmap into Bits in the format described by the header at BitInfo. BitInfo
/// is a raw pointer here so a header followed by a color table of any length can be passed; Bitmap
/// must not be selected into a DC during the call.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDIBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetDIBits([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr Bitmap, uint StartScan, uint NumScans, [global::System.Runtime.InteropServices.Out]byte[] Bits, global::System.IntPtr BitInfo, uint Usage);

/// <summary>
/// Overload with the bits as IntPtr and the header by ref: IntPtr.Zero for Bits leaves pixels
/// untouched and lets the call fill in the header, so a first call can learn size and format before
/// a buffer is allocated.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDIBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetDIBits([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr Bitmap, uint StartScan, uint NumScans, global::System.IntPtr Bits, ref global::Elrevia.Vcl.tagBITMAPINFO BitInfo, uint Usage);

/// <summary>
/// Returns one device attribute chosen by Index, such as logical pixels per inch, which MulDiv
/// scaling needs: a 12-point font on a 96 pixel-per-inch device is MulDiv(12, 96, 72) = 16 pixels
/// high.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDeviceCaps", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetDeviceCaps([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int Index);

/// <summary>
/// Copies up to Size bytes of the metafile into the array; params lets the array be passed
/// directly.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetEnhMetaFileBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetEnhMetaFileBits([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, [global::System.Runtime.InteropServices.Out]params byte[] p3);

/// <summary>
/// With Size 0 and IntPtr.Zero the call returns the metafile's total byte count, which is how the
/// buffer for the array form is sized.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetEnhMetaFileBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetEnhMetaFileBits([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, global::System.IntPtr p3);

/// <summary>
/// Raw form: the description holds two strings, each ending in a null, followed by a second null,
/// so reading all of it takes a plain buffer. Size counts characters, so with the wide binding Size
/// 100 needs 200 bytes; zero is returned when the metafile has no description.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetEnhMetaFileDescription", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetEnhMetaFileDescription([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, [global::System.Runtime.InteropServices.Out]byte[] p3);

/// <summary>
/// Text form; the marshaler stops at the first null, so only the first of the two description
/// strings arrives.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetEnhMetaFileDescription", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetEnhMetaFileDescription([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder p3);

/// <summary>
/// Fills the header record; Size should be the record's marshaled size, and the result is the
/// number of bytes copied, zero on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetEnhMetaFileHeader", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetEnhMetaFileHeader([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, out global::Elrevia.Vcl.tagENHMETAHEADER p3);

/// <summary>
/// Copies up to Size palette entries, one per uint, and returns how many were copied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetEnhMetaFilePaletteEntries", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetEnhMetaFilePaletteEntries([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, [global::System.Runtime.InteropServices.Out]params uint[] p3);

/// <summary>
/// IntPtr.Zero for the entries returns how many the metafile holds, zero when it has no palette; a
/// failure returns 0xFFFFFFFF.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetEnhMetaFilePaletteEntries", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetEnhMetaFilePaletteEntries([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, global::System.IntPtr p3);

/// <summary>
/// Each GetObject overload reads a GDI object's description into a different record; cbBuffer must
/// equal that record's marshaled size, and the result is the number of bytes stored, zero on
/// failure. This one reads a font's LOGFONT, in wide layout under CharSet.Auto.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetObject([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, int cbBuffer, out global::Elrevia.Vcl.tagLOGFONT lpvObject);

/// <summary>
/// For a bitmap made by CreateDIBSection this fills the full DIB description including the pixel
/// pointer; for other bitmaps fewer bytes come back.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetObject([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, int cbBuffer, out global::Elrevia.Vcl.tagDIBSECTION lpvObject);

/// <summary>
/// Reads a description that fits in one integer, such as the entry count that a palette reports.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetObject([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, int cbBuffer, out int lpvObject);

/// <summary>
/// Reads the settings of a pen made by CreatePen or CreatePenIndirect.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetObject([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, int cbBuffer, out global::Elrevia.Vcl.tagLOGPEN lpvObject);

/// <summary>
/// Reads a pen made by ExtCreatePen; its description can be longer than the fixed part when a
/// custom style array is attached.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetObject([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, int cbBuffer, out global::Elrevia.Vcl.tagEXTLOGPEN lpvObject);

/// <summary>
/// Reads a brush's style, color and hatch.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetObject([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, int cbBuffer, out global::Elrevia.Vcl.tagLOGBRUSH lpvObject);

/// <summary>
/// Untyped form: with IntPtr.Zero the call returns the byte count the object's description needs,
/// and with an allocated buffer of that size it fills it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetObject([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, int cbBuffer, global::System.IntPtr lpvObject);

/// <summary>
/// Copies NumEntries palette entries starting at StartIndex, one uint per entry, and returns the
/// number copied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetPaletteEntries", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetPaletteEntries([global::Elrevia.Vcl.THandle]global::System.IntPtr Palette, uint StartIndex, uint NumEntries, [global::System.Runtime.InteropServices.Out]params uint[] PaletteEntries);

/// <summary>
/// Returns the color at X,Y, or 0xFFFFFFFF when the point lies outside the clip region.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetPixel", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetPixel([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y);

/// <summary>
/// Returns the bounding rectangle of a region, with the region's type as the result.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetRgnBox", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetRgnBox([global::Elrevia.Vcl.THandle]global::System.IntPtr RGN, out global::Elrevia.Vcl.TRect p2);

/// <summary>
/// Returns a predefined pen, brush, font or palette; stock objects are shared by the system and
/// need no DeleteObject.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetStockObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetStockObject(int Index);

/// <summary>
/// Copies entries of the system palette for the device of DC, one uint per entry, and returns the
/// count copied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSystemPaletteEntries", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetSystemPaletteEntries([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, uint StartIndex, uint NumEntries, [global::System.Runtime.InteropServices.Out]params uint[] PaletteEntries);

/// <summary>
/// Measures the first Count characters of Str in the font selected into DC, giving width and height
/// in logical units; it ignores the clip region and draws nothing.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetTextExtentPoint32", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetTextExtentPoint32([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, string Str, int Count, out global::Elrevia.Vcl.TSize Size);

/// <summary>
/// Older measuring entry bound next to GetTextExtentPoint32 with the same arguments.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetTextExtentPoint", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetTextExtentPoint([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, string Str, int Count, out global::Elrevia.Vcl.TSize Size);

/// <summary>
/// Fills metrics of the font selected into DC; under CharSet.Auto the wide record, with
/// character-sized first, last, default and break characters, is used.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetTextMetrics", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetTextMetrics([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, out global::Elrevia.Vcl.tagTEXTMETRIC TM);

/// <summary>
/// Converts an enhanced metafile to old-format bytes for the reference DC in the last argument,
/// writing at most Size bytes; the fourth argument is the mapping mode to use.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWinMetaFileBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetWinMetaFileBits([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, [global::System.Runtime.InteropServices.Out]byte[] p3, int p4, [global::Elrevia.Vcl.THandle]global::System.IntPtr p5);

/// <summary>
/// With Size 0 and IntPtr.Zero for the buffer the call returns the byte count needed by the array
/// form.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWinMetaFileBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetWinMetaFileBits([global::Elrevia.Vcl.THandle]global::System.IntPtr Handle, uint Size, global::System.IntPtr p3, int p4, [global::Elrevia.Vcl.THandle]global::System.IntPtr p5);

/// <summary>
/// Reads the logical point that maps to the viewport origin; SetWindowOrgEx changes it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindowOrgEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetWindowOrgEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, out global::Elrevia.Vcl.TPoint Point);

/// <summary>
/// Shades between vertices: Vertex holds NumVertex colored points and each mesh indexes into them.
/// This overload passes a single rectangle mesh by ref, so NumMesh must be 1, and Mode picks a
/// horizontal or vertical gradient.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("msimg32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GradientFill", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GradientFill([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl._TRIVERTEX[] Vertex, uint NumVertex, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl._GRADIENT_RECT Mesh, uint NumMesh, uint Mode);

/// <summary>
/// Array form for several meshes; NumMesh must not exceed the length of Mesh, and every index in a
/// mesh must be below NumVertex.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("msimg32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GradientFill", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GradientFill([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl._TRIVERTEX[] Vertex, uint NumVertex, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl._GRADIENT_RECT[] Mesh, uint NumMesh, uint Mode);

/// <summary>
/// Shrinks the clip region of DC to its overlap with the rectangle and returns the new region type;
/// SaveDC and RestoreDC around it bring the old clip back.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IntersectClipRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int IntersectClipRect([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X1, int Y1, int X2, int Y2);

/// <summary>
/// Draws from the current position to X,Y, leaving out the end point, and moves the current
/// position there.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="LineTo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool LineTo([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y);

/// <summary>
/// Copies from SrcDC like BitBlt but chooses per pixel between two raster operations through the
/// monochrome bitmap Mask; Rop packs the foreground and background operations together.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MaskBlt", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool MaskBlt([global::Elrevia.Vcl.THandle]global::System.IntPtr DestDC, int XDest, int YDest, int Width, int Height, [global::Elrevia.Vcl.THandle]global::System.IntPtr SrcDC, int XScr, int YScr, [global::Elrevia.Vcl.THandle]global::System.IntPtr Mask, int xMask, int yMask, uint Rop);

/// <summary>
/// Sets the current position used by LineTo; lpPoint receives the previous position or is
/// IntPtr.Zero when it is not needed.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MoveToEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool MoveToEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, global::System.IntPtr lpPoint);

/// <summary>
/// Paints a rectangle with the selected brush combined with the destination by Rop; no source DC is
/// involved.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PatBlt", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PatBlt([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, int Width, int Height, uint Rop);

/// <summary>
/// Draws a pie wedge of the ellipse in the box X1..Y2, bounded by the radial points X3,Y3 and
/// X4,Y4.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="Pie", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool Pie([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

/// <summary>
/// Replays a metafile's records into DC, scaled to fit the rectangle passed by ref.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PlayEnhMetaFile", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PlayEnhMetaFile([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr p2, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect p3);

/// <summary>
/// Draws cubic curves: Count must be 3n + 1, the first point starting the chain and each following
/// three points adding one curve, so 4 points draw one curve and 7 draw two. The current position
/// is neither used nor changed.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PolyBezier", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PolyBezier([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.TPoint[] Points, uint Count);

/// <summary>
/// Like PolyBezier but starts from the current position, so Count is 3n, and it moves the current
/// position to the last point.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PolyBezierTo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PolyBezierTo([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.TPoint[] Points, uint Count);

/// <summary>
/// Draws several polylines at once: Points holds the point count of each polyline and the last
/// argument says how many polylines there are, and the counts must add up to no more than the
/// length of PointStructs. Counts {3, 2} draw points 0 to 2 as one line and 3 to 4 as another.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PolyPolyline", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PolyPolyline([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.TPoint[] PointStructs, [global::System.Runtime.InteropServices.In]uint[] Points, uint p4);

/// <summary>
/// Draws and fills a polygon from the first Count points, closing it automatically; Count must be
/// at least 2.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="Polygon", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool Polygon([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.TPoint[] Points, int Count);

/// <summary>
/// Draws connected segments through the first Count points without closing them and without using
/// or changing the current position.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="Polyline", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool Polyline([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.TPoint[] Points, int Count);

/// <summary>
/// Maps the palette chosen by SelectPalette into the system palette and returns how many entries
/// changed; it has to follow SelectPalette on the same DC.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RealizePalette", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint RealizePalette([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Tells whether any part of the rectangle lies inside the clip region, so drawing of hidden areas
/// can be skipped.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RectVisible", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool RectVisible([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect Rect);

/// <summary>
/// Outlines with the pen and fills with the brush; the drawn rectangle excludes the right and
/// bottom edges, ending one unit before X2 and Y2.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="Rectangle", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool Rectangle([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X1, int Y1, int X2, int Y2);

/// <summary>
/// Restores state saved by SaveDC: a positive SavedDC restores that level and discards later saves,
/// and -1 restores the most recent one.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RestoreDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool RestoreDC([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int SavedDC);

/// <summary>
/// Rectangle with corners rounded by an ellipse X3 wide and Y3 high.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RoundRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool RoundRect([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X1, int Y1, int X2, int Y2, int X3, int Y3);

/// <summary>
/// Pushes the DC's selected objects, clip region, mapping and colors onto a stack and returns the
/// level for RestoreDC, zero on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SaveDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SaveDC([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Turns the path closed by EndPath into the clip region, combined with the existing clip as Mode
/// says; the path is used up by the call.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SelectClipPath", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SelectClipPath([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int Mode);

/// <summary>
/// Makes a copy of Region the clip region of DC, so the caller still owns Region and must delete
/// it; IntPtr.Zero removes the clip region.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SelectClipRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SelectClipRgn([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr Region);

/// <summary>
/// Selects a pen, brush, font or bitmap into DC and returns the object of the same kind that was
/// selected before; selecting that value back frees the created object for DeleteObject. For a
/// region the result is the region type instead of a handle.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SelectObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SelectObject([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr p2);

/// <summary>
/// Selects Palette into DC and returns the previous one; with ForceBackground true it is realized
/// as a background palette. It takes effect on RealizePalette.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SelectPalette", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SelectPalette([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::Elrevia.Vcl.THandle]global::System.IntPtr Palette, global::Elrevia.Delphi.LongBool ForceBackground);

/// <summary>
/// Installs the callback GDI invokes during printing so the job can be cancelled. It has to be set
/// before StartDoc, and because GDI may call it at any time during the job the delegate must stay
/// referenced until EndDoc or AbortDoc.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetAbortProc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetAbortProc([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, global::Elrevia.Vcl.TFNAbortProc lpAbortProc);

/// <summary>
/// Sets the color painted behind text and hatches in opaque mode; returns the previous color, or
/// 0xFFFFFFFF on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetBkColor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint SetBkColor([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, uint Color);

/// <summary>
/// Chooses whether the background color fills behind text and hatches or leaves it untouched;
/// returns the previous mode, zero on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetBkMode", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetBkMode([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int BkMode);

/// <summary>
/// Moves the brush origin to X,Y in device units and returns the old origin in PrevPt for
/// restoring; pattern brushes selected afterwards line up with it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetBrushOrgEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetBrushOrgEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, out global::Elrevia.Vcl.TPoint PrevPt);

/// <summary>
/// Writes color quads, one per uint, into the color table of the DIB section selected into DC, from
/// a start index for a count, and returns how many were set.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetDIBColorTable", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint SetDIBColorTable([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, uint p2, uint p3, [global::System.Runtime.InteropServices.In]params uint[] RGBQuadStructs);

/// <summary>
/// Builds an in-memory metafile from the byte count in the first argument and the bytes in the
/// array, the inverse of GetEnhMetaFileBits; the handle needs DeleteEnhMetaFile.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetEnhMetaFileBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetEnhMetaFileBits(uint p1, [global::System.Runtime.InteropServices.In]byte[] p2);

/// <summary>
/// Sets how logical units map to device pixels and returns the previous mode; the extent calls
/// below only have an effect in the isotropic and anisotropic modes.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetMapMode", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetMapMode([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int p2);

/// <summary>
/// Sets one pixel and returns the color actually used, which may be the nearest available one, or
/// 0xFFFFFFFF on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetPixel", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint SetPixel([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, uint Color);

/// <summary>
/// Sets the mix mode for pen and brush drawing and returns the previous one; with an XOR mode,
/// drawing the same shape a second time erases it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetROP2", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetROP2([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int p2);

/// <summary>
/// Chooses how StretchBlt and StretchDIBits drop or merge pixels when shrinking, and returns the
/// previous mode.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetStretchBltMode", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetStretchBltMode([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int StretchMode);

/// <summary>
/// Sets the text foreground color and returns the previous one, or 0xFFFFFFFF on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetTextColor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint SetTextColor([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, uint Color);

/// <summary>
/// Sets the device extent of the mapping; Size receives the previous extent or is IntPtr.Zero. In
/// isotropic mode the window extent must be set first, because the viewport extent is then adjusted
/// to keep equal scaling on both axes.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetViewportExtEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetViewportExtEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int XExt, int YExt, global::System.IntPtr Size);

/// <summary>
/// Sets the device point that the window origin maps to; Point is IntPtr.Zero when the previous
/// origin is not wanted.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetViewportOrgEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetViewportOrgEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, global::System.IntPtr Point);

/// <summary>
/// Converts old-format metafile bytes, count first and data second, into an enhanced metafile; the
/// third argument is a reference DC and the METAFILEPICT supplies size and mapping mode.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetWinMetaFileBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetWinMetaFileBits(uint p1, [global::System.Runtime.InteropServices.In]byte[] p2, [global::Elrevia.Vcl.THandle]global::System.IntPtr p3, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMETAFILEPICT p4);

/// <summary>
/// Sets the logical extent that, with the viewport extent, sets the scale: a window extent of 1000
/// by 1000 with a viewport of 500 by 500 maps 1000 logical units to 500 pixels.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetWindowExtEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetWindowExtEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int XExt, int YExt, global::System.IntPtr Size);

/// <summary>
/// Sets the logical point that maps to the viewport origin; Point is IntPtr.Zero when the previous
/// origin is not wanted.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetWindowOrgEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetWindowOrgEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, global::System.IntPtr Point);

/// <summary>
/// Starts a print job described by the DOCINFO and returns a positive job id, zero or less on
/// failure; pages follow with StartPage and EndPage, and EndDoc or AbortDoc ends the job.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="StartDoc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int StartDoc([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl._DOCINFO p2);

/// <summary>
/// Prepares the device for one page; each StartPage must be matched by EndPage before the next one.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="StartPage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int StartPage([global::Elrevia.Vcl.THandle]global::System.IntPtr DC);

/// <summary>
/// Copies a SrcWidth by SrcHeight block into a Width by Height block, scaling with the mode set by
/// SetStretchBltMode; a negative width or height mirrors the image.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="StretchBlt", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool StretchBlt([global::Elrevia.Vcl.THandle]global::System.IntPtr DestDC, int X, int Y, int Width, int Height, [global::Elrevia.Vcl.THandle]global::System.IntPtr SrcDC, int XSrc, int YSrc, int SrcWidth, int SrcHeight, uint Rop);

/// <summary>
/// Draws device-independent pixels from Bits, laid out as the header at BitsInfo describes, scaled
/// from the source rectangle to the destination; returns the number of scan lines copied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="StretchDIBits", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int StretchDIBits([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, [global::System.Runtime.InteropServices.In]byte[] Bits, global::System.IntPtr BitsInfo, uint Usage, uint Rop);

/// <summary>
/// Draws Count characters of Str at X,Y with the selected font and colors; under CharSet.Auto Count
/// is measured in UTF-16 units of the string.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="TextOut", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool TextOut([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, int X, int Y, string Str, int Count);

/// <summary>
/// Resets a logical palette so that its next selection realizes it afresh.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="UnrealizeObject", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool UnrealizeObject([global::Elrevia.Vcl.THandle]global::System.IntPtr hGDIObj);

/// <summary>
/// Switches the calling thread to the layout hkl and returns the previous layout handle, zero on
/// failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ActivateKeyboardLayout", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr ActivateKeyboardLayout([global::Elrevia.Vcl.THandle]global::System.IntPtr hkl, uint Flags);

/// <summary>
/// Converts lpRect in place from a wanted client rectangle into the window rectangle the given
/// style, menu flag and extended style need, enlarging it by borders, caption and menu.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="AdjustWindowRectEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool AdjustWindowRectEx(ref global::Elrevia.Vcl.TRect lpRect, uint dwStyle, global::Elrevia.Delphi.LongBool bMenu, uint dwExStyle);

/// <summary>
/// Starts a batch of window moves sized for nNumWindows entries; the batch grows if more are added.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="BeginDeferWindowPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr BeginDeferWindowPos(int nNumWindows);

/// <summary>
/// Prepares hWnd for painting in answer to WM_PAINT, filling lpPaint and returning a DC clipped to
/// the update region. It validates that region and must be paired with EndPaint using the same
/// record.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="BeginPaint", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr BeginPaint([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, out global::Elrevia.Vcl.tagPAINTSTRUCT lpPaint);

/// <summary>
/// Moves hWnd to the top of the z-order and activates it if it is a top-level window.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="BringWindowToTop", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool BringWindowToTop([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Passes a hook event on to the next hook in the chain; a hook procedure returns this result
/// unless it means to block the event.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CallNextHookEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CallNextHookEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hhk, int nCode, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Calls a previous window procedure held as a delegate with the message arguments and returns its
/// result.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CallWindowProc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CallWindowProc(global::Elrevia.Vcl.TFNWndProc lpPrevWndFunc, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint Msg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Raw form for a previous procedure held as a pointer, such as the value SetWindowLong returns
/// when a window procedure is replaced; a subclassed window forwards unhandled messages through it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CallWindowProc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CallWindowProc(global::System.IntPtr lpPrevWndFunc, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint Msg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Sets or clears the check mark of an item chosen by id or position as uCheck says, returning the
/// previous state or 0xFFFFFFFF when the item does not exist.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CheckMenuItem", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint CheckMenuItem([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uIDCheckItem, uint uCheck);

/// <summary>
/// Finds the child of hWndParent under Point, given in the parent's client coordinates and passed
/// by value; returns the parent itself when no child is hit and zero when the point is outside the
/// parent.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ChildWindowFromPoint", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr ChildWindowFromPoint([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndParent, global::Elrevia.Vcl.TPoint Point);

/// <summary>
/// Converts lpPoint in place from hWnd's client coordinates to screen coordinates; ScreenToClient
/// is the inverse.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ClientToScreen", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ClientToScreen([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, ref global::Elrevia.Vcl.TPoint lpPoint);

/// <summary>
/// Ends the access begun by OpenClipboard so other windows can use the clipboard; each successful
/// OpenClipboard needs one.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CloseClipboard", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool CloseClipboard();

/// <summary>
/// Duplicates an icon so the copy can be kept or destroyed independently of the original.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CopyIcon", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CopyIcon([global::Elrevia.Vcl.THandle]global::System.IntPtr hIcon);

/// <summary>
/// Returns how many formats the clipboard currently holds.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CountClipboardFormats", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int CountClipboardFormats();

/// <summary>
/// Builds an accelerator table from the first Count entries of Accel; returns zero on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateAcceleratorTable", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateAcceleratorTable([global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.tagACCEL[] Accel, int Count);

/// <summary>
/// Creates the system caret for hWnd, solid when hBitmap is zero, with the given size. Only one
/// caret exists per message queue, so a window is expected to create it when gaining focus and
/// remove it with DestroyCaret when losing focus.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateCaret", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool CreateCaret([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hBitmap, int nWidth, int nHeight);

/// <summary>
/// Creates an empty menu bar; once attached by SetMenu it is destroyed with its window, otherwise
/// it needs DestroyMenu.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreateMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateMenu();

/// <summary>
/// Creates an empty drop-down or shortcut menu to be filled with InsertMenu or InsertMenuItem and
/// shown with TrackPopupMenu.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CreatePopupMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreatePopupMenu();

/// <summary>
/// Overload passing a CLIENTCREATESTRUCT as creation data, the form an MDI client window is created
/// with so it learns its window menu and first child id.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateWindowEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateWindowEx(uint dwExStyle, [global::System.Runtime.InteropServices.In]string lpClassName, [global::System.Runtime.InteropServices.In]string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndParent, [global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, [global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagCLIENTCREATESTRUCT lpParam);

/// <summary>
/// General overload with creation data as IntPtr, zero when none. Returns the new window handle or
/// zero on failure; the window procedure already receives creation messages before this call
/// returns.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="CreateWindowEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr CreateWindowEx(uint dwExStyle, [global::System.Runtime.InteropServices.In]string lpClassName, [global::System.Runtime.InteropServices.In]string lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndParent, [global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, [global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, global::System.IntPtr lpParam);

/// <summary>
/// Default processing for an MDI frame window; unlike DefWindowProc it takes the MDI client handle
/// so it can pass menu and sizing messages on to the client.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DefFrameProc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr DefFrameProc([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndMDIClient, uint uMsg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Default processing for MDI child windows, used for them instead of DefWindowProc.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DefMDIChildProc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr DefMDIChildProc([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint uMsg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Default processing for any message a window procedure does not handle itself; its result is
/// returned as the message result.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DefWindowProc", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr DefWindowProc([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint Msg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Adds one window's new position and size to a batch and returns a possibly different batch handle
/// that must replace the old one. A zero return means the batch was abandoned, and
/// EndDeferWindowPos must then not be called with it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeferWindowPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr DeferWindowPos([global::Elrevia.Vcl.THandle]global::System.IntPtr hWinPosInfo, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

/// <summary>
/// Removes an item and destroys any submenu it opens; RemoveMenu removes without destroying.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DeleteMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DeleteMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uPosition, uint uFlags);

/// <summary>
/// Destroys the caret of the calling thread's queue, created by CreateCaret.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DestroyCaret", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DestroyCaret();

/// <summary>
/// Frees a cursor the program created; shared cursors from LoadCursor are not released this way.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DestroyCursor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DestroyCursor([global::Elrevia.Vcl.THandle]global::System.IntPtr hCursor);

/// <summary>
/// Frees a menu that is not attached to a window, together with its submenus.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DestroyMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DestroyMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu);

/// <summary>
/// Destroys hWnd and its children, sending the destruction messages; only the thread that created
/// the window may call it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DestroyWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DestroyWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Sends a message from GetMessage or PeekMessage to its window procedure and returns that
/// procedure's result; CharSet.Auto binds the wide entry.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DispatchMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int DispatchMessage([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMSG lpMsg);

/// <summary>
/// Explicit single-byte entry bound by its exact name, so the character set of the dispatch is
/// fixed by the entry point rather than by the platform default.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DispatchMessageA", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int DispatchMessageA([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMSG lpMsg);

/// <summary>
/// Explicit wide entry, the counterpart of DispatchMessageA.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="DispatchMessageW", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int DispatchMessageW([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMSG lpMsg);

/// <summary>
/// Draws 3-D edges inside qrc; because the rectangle is marshaled in and out, the adjust flag in
/// grfFlags returns it shrunk by the width of the edge.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DrawEdge", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DrawEdge([global::Elrevia.Vcl.THandle]global::System.IntPtr hdc, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]ref global::Elrevia.Vcl.TRect qrc, uint edge, uint grfFlags);

/// <summary>
/// Draws a dotted rectangle by XOR, so drawing it again at the same place removes it; calls must
/// stay paired.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DrawFocusRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DrawFocusRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hDC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lprc);

/// <summary>
/// Draws a system-styled control part such as a button, caption button or scroll arrow into Rect,
/// chosen by uType and uState.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DrawFrameControl", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DrawFrameControl([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect Rect, uint uType, uint uState);

/// <summary>
/// Draws hIcon at X,Y in its default size.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DrawIcon", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DrawIcon([global::Elrevia.Vcl.THandle]global::System.IntPtr hDC, int X, int Y, [global::Elrevia.Vcl.THandle]global::System.IntPtr hIcon);

/// <summary>
/// Draws hIcon scaled to cxWidth by cyWidth; istepIfAniCur picks the frame of an animated cursor,
/// and a nonzero hbrFlickerFreeDraw draws off-screen first over a background of that brush.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DrawIconEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DrawIconEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hdc, int xLeft, int yTop, [global::Elrevia.Vcl.THandle]global::System.IntPtr hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, [global::Elrevia.Vcl.THandle]global::System.IntPtr hbrFlickerFreeDraw, uint diFlags);

/// <summary>
/// Repaints the menu bar of hWnd; needed after the bar changes, because menu edits do not redraw
/// it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="DrawMenuBar", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool DrawMenuBar([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Formats text into lpRect as uFormat says; nCount -1 means up to the terminator. Because lpRect
/// is by ref, the calculate-only flag returns the rectangle the text needs instead of drawing it,
/// and the result is the text height.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DrawText", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int DrawText([global::Elrevia.Vcl.THandle]global::System.IntPtr hDC, string lpString, int nCount, ref global::Elrevia.Vcl.TRect lpRect, uint uFormat);

/// <summary>
/// Always-wide form: CharSet.Unicode marshals lpString as UTF-16 whatever the platform default is.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="DrawTextW", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int DrawTextW([global::Elrevia.Vcl.THandle]global::System.IntPtr hDC, [global::System.Runtime.InteropServices.In]string lpString, int nCount, ref global::Elrevia.Vcl.TRect lpRect, uint uFormat);

/// <summary>
/// Extended formatting with an optional parameter block, IntPtr.Zero when unused; the text goes in
/// only.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DrawTextEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int DrawTextEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, string lpchText, int cchText, ref global::Elrevia.Vcl.TRect p4, uint dwDTFormat, global::System.IntPtr DTParams);

/// <summary>
/// Form whose text buffer is marshaled back, needed when the flags let the call rewrite the string,
/// such as when inserting an ellipsis; the buffer then needs room for up to four characters beyond
/// the text.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DrawTextEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int DrawTextEx([global::Elrevia.Vcl.THandle]global::System.IntPtr DC, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpchText, int cchText, ref global::Elrevia.Vcl.TRect p4, uint dwDTFormat, [global::System.Runtime.InteropServices.In]global::System.IntPtr DTParams);

/// <summary>
/// Clears the clipboard and makes the window given to OpenClipboard its owner; it fails unless the
/// clipboard is open.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EmptyClipboard", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EmptyClipboard();

/// <summary>
/// Enables, disables or grays a menu item; the native result is the previous state, or 0xFFFFFFFF
/// when the item does not exist.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EnableMenuItem", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EnableMenuItem([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uIDEnableItem, uint uEnable);

/// <summary>
/// Enables or disables mouse and keyboard input to hWnd; the result tells whether the window was
/// disabled before the call, not whether the call succeeded.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EnableWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EnableWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::Elrevia.Delphi.LongBool bEnable);

/// <summary>
/// Applies every move gathered in the batch at once, which repaints less than separate SetWindowPos
/// calls.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EndDeferWindowPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EndDeferWindowPos([global::Elrevia.Vcl.THandle]global::System.IntPtr hWinPosInfo);

/// <summary>
/// Ends the painting begun by BeginPaint for the same window and record.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EndPaint", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EndPaint([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagPAINTSTRUCT lpPaint);

/// <summary>
/// Calls lpEnumFunc with lParam for each descendant of hWndParent, not only the direct children;
/// returning false from the callback stops the walk. The call is synchronous, so the delegate only
/// needs to stay referenced until it returns.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EnumChildWindows", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EnumChildWindows([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndParent, global::Elrevia.Vcl.TFNWndEnumProc lpEnumFunc, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Walks the formats on the open clipboard: start with 0, pass each returned format back to get the
/// next, and stop at 0.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EnumClipboardFormats", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint EnumClipboardFormats(uint format);

/// <summary>
/// Calls lpfn with lParam for each window owned by the thread dwThreadId; returning false stops the
/// walk.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EnumThreadWindows", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EnumThreadWindows(uint dwThreadId, global::Elrevia.Vcl.TFNWndEnumProc lpfn, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Enumerates top-level windows only; child windows are reached through EnumChildWindows.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="EnumWindows", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool EnumWindows(global::Elrevia.Vcl.TFNWndEnumProc lpEnumFunc, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Fills lprc with hbr, including the left and top edges but excluding the right and bottom ones;
/// the brush need not be selected.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="FillRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int FillRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hDC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lprc, [global::Elrevia.Vcl.THandle]global::System.IntPtr hbr);

/// <summary>
/// Finds a top-level window by class name, title or both; a null argument matches any value, and
/// zero comes back when nothing matches.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="FindWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr FindWindow(string lpClassName, string lpWindowName);

/// <summary>
/// Searches the children of Parent, starting after Child or from the first child when Child is
/// zero, so repeated calls passing the previous result walk all matches; IntPtr.Zero for WindowName
/// matches any title.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="FindWindowEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr FindWindowEx([global::Elrevia.Vcl.THandle]global::System.IntPtr Parent, [global::Elrevia.Vcl.THandle]global::System.IntPtr Child, string ClassName, global::System.IntPtr WindowName);

/// <summary>
/// Draws a border one logical unit wide round lprc with hbr.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="FrameRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int FrameRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hDC, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lprc, [global::Elrevia.Vcl.THandle]global::System.IntPtr hbr);

/// <summary>
/// Returns the active window of the calling thread's message queue, zero if it has none;
/// GetForegroundWindow looks across the whole system.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetActiveWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetActiveWindow();

/// <summary>
/// Returns the window holding the mouse capture on the calling thread, zero if none.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCapture", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetCapture();

/// <summary>
/// Reads the caret position in the client coordinates of the window that owns it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCaretPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetCaretPos(out global::Elrevia.Vcl.TPoint lpPoint);

/// <summary>
/// Reads the registration of a window class; false means no class of that name exists for
/// hInstance, so it can be checked before RegisterClass.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetClassInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetClassInfo([global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, string lpClassName, out global::Elrevia.Vcl.TWndClassInfo lpWndClass);

/// <summary>
/// Reads a value stored with the window class at nIndex; SetClassLong writes it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetClassLong", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetClassLong([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nIndex);

/// <summary>
/// Writes the class name of hWnd into lpClassName, at most nMaxCount characters, and returns the
/// length copied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetClassName", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetClassName([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpClassName, int nMaxCount);

/// <summary>
/// Returns the client area; left and top are always zero, so right and bottom are the width and
/// height.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetClientRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetClientRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, out global::Elrevia.Vcl.TRect lpRect);

/// <summary>
/// Returns the clipboard handle for uFormat, zero when that format is absent. The clipboard must be
/// open, and the handle stays owned by the clipboard, so its data is copied before CloseClipboard
/// and the handle is never freed.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetClipboardData", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetClipboardData(uint uFormat);

/// <summary>
/// Returns the current cursor handle, zero if there is none.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCursor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetCursor();

/// <summary>
/// Reads the cursor position in screen coordinates.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetCursorPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetCursorPos(out global::Elrevia.Vcl.TPoint lpPoint);

/// <summary>
/// Returns a DC for the client area of hWnd, or for the screen when hWnd is zero; it must go back
/// through ReleaseDC, never DeleteDC.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetDC([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// GetDC with a clip region and flags; with the intersect or exclude flags the system takes
/// ownership of hrgnClip, so the caller must not delete it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDCEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetDCEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hrgnClip, uint flags);

/// <summary>
/// Returns the desktop window, the root of all top-level windows.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDesktopWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetDesktopWindow();

/// <summary>
/// Returns the child control of hDlg with id nIDDlgItem, zero if none.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDlgItem", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetDlgItem([global::Elrevia.Vcl.THandle]global::System.IntPtr hDlg, int nIDDlgItem);

/// <summary>
/// Milliseconds allowed between two clicks for them to count as a double click.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetDoubleClickTime", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetDoubleClickTime();

/// <summary>
/// Returns the window with keyboard focus in the calling thread's queue, zero when the focus
/// belongs to another thread's window.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetFocus", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetFocus();

/// <summary>
/// Returns the window the user is working with, whichever thread owns it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetForegroundWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetForegroundWindow();

/// <summary>
/// Writes the name of a key described by a key message lParam, which carries the scan code and the
/// extended-key flag; nSize bounds the characters written.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetKeyNameText", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetKeyNameText(int lParam, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpString, int nSize);

/// <summary>
/// Returns the key state as the thread last saw it through messages: a negative value means down
/// and bit 0 is the toggle state, so -127 (0xFF81) means down and toggled on.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetKeyState", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern short GetKeyState(int nVirtKey);

/// <summary>
/// Returns the active layout of thread dwLayout, zero meaning the calling thread.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetKeyboardLayout", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetKeyboardLayout(uint dwLayout);

/// <summary>
/// Used in two steps: nBuff 0 returns the number of installed layouts, then an array of that length
/// receives the handles and the result is the count stored.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetKeyboardLayoutList", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetKeyboardLayoutList(int nBuff, [global::System.Runtime.InteropServices.Out]params global::System.IntPtr[] List);

/// <summary>
/// Copies the 256 virtual-key states of the thread into KeyState, which must hold at least 256
/// bytes; in each byte the high bit means down and bit 0 toggled.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetKeyboardState", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetKeyboardState([global::System.Runtime.InteropServices.Out]byte[] KeyState);

/// <summary>
/// Returns the owned pop-up of hWnd that was active most recently, or hWnd itself when there is
/// none.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetLastActivePopup", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetLastActivePopup([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Returns the menu bar attached to hWnd, zero if none.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Returns the number of items in hMenu, -1 on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetMenuItemCount", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetMenuItemCount([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu);

/// <summary>
/// Returns the command id at nPos, or 0xFFFFFFFF when the item opens a submenu or does not exist.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetMenuItemID", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetMenuItemID([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, int nPos);

/// <summary>
/// Fills the MENUITEMINFO passed by ref; its size field and mask must be set first, since the mask
/// picks which members are filled. The boolean argument chooses lookup by position or by command
/// id.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetMenuItemInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetMenuItemInfo([global::Elrevia.Vcl.THandle]global::System.IntPtr p1, uint p2, global::Elrevia.Delphi.LongBool p3, ref global::Elrevia.Vcl.tagMENUITEMINFO p4);

/// <summary>
/// Returns the item's flags, or for an item that opens a submenu the submenu's item count in the
/// byte above the flags, and 0xFFFFFFFF when the item does not exist.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetMenuState", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetMenuState([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uId, uint uFlags);

/// <summary>
/// Writes the text of an item, chosen by id or position as uFlag says, and returns its length;
/// nMaxCount bounds the characters.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetMenuString", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetMenuString([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uIDItem, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpString, int nMaxCount, uint uFlag);

/// <summary>
/// Waits for the next message for the thread, or for hWnd when nonzero, within the filter range.
/// The native result is zero for WM_QUIT, -1 on error and nonzero otherwise.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetMessage(out global::Elrevia.Vcl.tagMSG lpMsg, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

/// <summary>
/// Screen position of the cursor when the last message was retrieved, x in the low word and y in
/// the high word as signed 16-bit values: 0x00C80064 is x 100, y 200, and a word of 0xFFFF means
/// -1.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetMessagePos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetMessagePos();

/// <summary>
/// Time of the last retrieved message on the same millisecond clock as GetTickCount, as a signed
/// value that wraps.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetMessageTime", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetMessageTime();

/// <summary>
/// Bound to the GetWindow entry, since GetNextWindow exists natively only as a macro over it; uCmd
/// picks the next or previous window in z-order.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetNextWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint uCmd);

/// <summary>
/// Returns the parent of a child window, or the owner of a top-level window that has one.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetParent", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetParent([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Reads scroll bar values into the SCROLLINFO; its size field and mask must be set first, and the
/// mask selects which fields are filled.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetScrollInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetScrollInfo([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int BarFlag, ref global::Elrevia.Vcl.tagSCROLLINFO ScrollInfo);

/// <summary>
/// Returns the thumb position of the scroll bar chosen by nBar.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetScrollPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetScrollPos([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nBar);

/// <summary>
/// Reads the minimum and maximum scroll positions into the two out values.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetScrollRange", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetScrollRange([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nBar, out int lpMinPos, out int lpMaxPos);

/// <summary>
/// Returns the drop-down menu opened by the item at nPos, zero when that item opens none.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSubMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetSubMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, int nPos);

/// <summary>
/// Returns the current system color for nIndex, packed in the same layout RGB builds.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSysColor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetSysColor(int nIndex);

/// <summary>
/// Returns a system-owned brush for nIndex; it is cached by the system and need not be deleted.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSysColorBrush", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetSysColorBrush(int nIndex);

/// <summary>
/// With bRevert false returns a copy of the window menu that may be changed; with true it restores
/// the default and returns zero.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSystemMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetSystemMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::Elrevia.Delphi.LongBool bRevert);

/// <summary>
/// Returns a system dimension or setting selected by nIndex, zero when the index is unknown.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetSystemMetrics", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetSystemMetrics(int nIndex);

/// <summary>
/// Returns the child of hWnd at the top of the z-order, or the top-level window at the top when
/// hWnd is zero.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetTopWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetTopWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Reads the bounding box of the pending update region; it must run before BeginPaint, which
/// validates that region, and returns false when nothing needs painting.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetUpdateRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetUpdateRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, out global::Elrevia.Vcl.TRect lpRect, global::Elrevia.Delphi.LongBool bErase);

/// <summary>
/// Returns a window related to hWnd as uCmd says, such as owner, first child or next sibling, zero
/// if none.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint uCmd);

/// <summary>
/// Returns a DC for the whole window including caption and borders; released with ReleaseDC.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindowDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetWindowDC([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Reads a window value at nIndex such as style, extended style or window procedure; SetWindowLong
/// writes it and returns the old value.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetWindowLong", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr GetWindowLong([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nIndex);

/// <summary>
/// Fills the WINDOWPLACEMENT passed by ref with show state and normal, minimized and maximized
/// positions; its length field must be set first.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindowPlacement", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetWindowPlacement([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, ref global::Elrevia.Vcl.tagWINDOWPLACEMENT WindowPlacement);

/// <summary>
/// Returns the window's bounds in screen coordinates, including the non-client area.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindowRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool GetWindowRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, out global::Elrevia.Vcl.TRect lpRect);

/// <summary>
/// Writes the window's title into lpString, at most nMaxCount characters including the terminator,
/// and returns the length copied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetWindowText", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int GetWindowText([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In,global::System.Runtime.InteropServices.Out]global::System.Text.StringBuilder lpString, int nMaxCount);

/// <summary>
/// Returns the id of the thread that created hWnd; IntPtr.Zero for lpdwProcessId skips the process
/// id.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindowThreadProcessId", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetWindowThreadProcessId([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::System.IntPtr lpdwProcessId);

/// <summary>
/// Same entry also returning the owning process id, which equals GetCurrentProcessId when the
/// window belongs to this process.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetWindowThreadProcessId", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint GetWindowThreadProcessId([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, out uint dwProcessId);

/// <summary>
/// Grows lprc in place by dx on the left and right and by dy on the top and bottom: (10,10,50,30)
/// with 2 and 1 becomes (8,9,52,31); negative values shrink it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="InflateRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool InflateRect(ref global::Elrevia.Vcl.TRect lprc, int dx, int dy);

/// <summary>
/// Inserts an item before uPosition; uIDNewItem is a command id, or a submenu handle when uFlags
/// marks the item as opening a popup, which is why it is pointer-sized.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="InsertMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool InsertMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uPosition, uint uFlags, [global::Elrevia.Vcl.THandle]global::System.IntPtr uIDNewItem, string lpNewItem);

/// <summary>
/// Inserts an item described by a MENUITEMINFO whose size field and mask must be set; the boolean
/// argument chooses position or command id for the insertion point.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="InsertMenuItem", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool InsertMenuItem([global::Elrevia.Vcl.THandle]global::System.IntPtr p1, uint p2, global::Elrevia.Delphi.LongBool p3, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMENUITEMINFO p4);

/// <summary>
/// Stores the overlap of two rectangles: (0,0,10,10) and (5,5,20,20) give (5,5,10,10); with no
/// overlap the destination is set empty and the result is false.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IntersectRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IntersectRect(out global::Elrevia.Vcl.TRect lprcDst, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lprcSrc1, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lprcSrc2);

/// <summary>
/// Overload taking the second source rectangle as a raw pointer.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IntersectRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IntersectRect(out global::Elrevia.Vcl.TRect lprcDst, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lprcSrc1, global::System.IntPtr lprcSrc2);

/// <summary>
/// Adds lpRect to the update region of hWnd so a WM_PAINT follows; bErase asks for the background
/// to be erased first.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="InvalidateRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool InvalidateRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lpRect, global::Elrevia.Delphi.LongBool bErase);

/// <summary>
/// IntPtr.Zero invalidates the whole client area.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="InvalidateRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool InvalidateRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::System.IntPtr lpRect, global::Elrevia.Delphi.LongBool bErase);

/// <summary>
/// Checks a character against the current language's letters; under CharSet.Auto the wide entry is
/// bound and the char travels as one UTF-16 unit.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="IsCharAlpha", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsCharAlpha(char ch);

/// <summary>
/// Same test counting digits as well as letters.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="IsCharAlphaNumeric", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsCharAlphaNumeric(char ch);

/// <summary>
/// True when hWnd is a child or deeper descendant of hWndParent.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsChild", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsChild([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndParent, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Tests for a format without opening the clipboard.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsClipboardFormatAvailable", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsClipboardFormatAvailable(uint format);

/// <summary>
/// Handles dialog keyboard navigation such as Tab and arrow keys for hDlg; when it returns true the
/// message has been processed and must not be passed to TranslateMessage or DispatchMessage.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="IsDialogMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsDialogMessage([global::Elrevia.Vcl.THandle]global::System.IntPtr hDlg, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMSG lpMsg);

/// <summary>
/// True when hWnd is minimized; IsZoomed reports maximized.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsIconic", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsIconic([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Tests whether hWnd still names a window; handles can be reused after destruction, so true only
/// means that some window has this handle.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// True when hWnd accepts mouse and keyboard input; EnableWindow changes it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsWindowEnabled", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsWindowEnabled([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Tells whether the window procedure of hWnd expects wide text, which matters for the separately
/// bound single-byte and wide forms of DispatchMessage and PeekMessage.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsWindowUnicode", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsWindowUnicode([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// True when the window and all its parents have the visible style, even if the window is covered
/// by others.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsWindowVisible", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsWindowVisible([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// True when hWnd is maximized.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="IsZoomed", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool IsZoomed([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Stops a timer started by SetTimer, using the same window and id; timer messages already queued
/// are not removed.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="KillTimer", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool KillTimer([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr uIDEvent);

/// <summary>
/// Loads a bitmap resource by integer id; with zero hInstance the id selects a predefined system
/// bitmap. The result needs DeleteObject.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadBitmap", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadBitmap([global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, int lpBitmapID);

/// <summary>
/// Loads a cursor resource by name from hInstance; cursors loaded this way are shared and not
/// destroyed by the caller.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadCursor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadCursor([global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, string lpCursorName);

/// <summary>
/// Integer-id form; with hInstance zero the id names one of the predefined system cursors.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadCursor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadCursor([global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, int lpCursorId);

/// <summary>
/// Loads an icon resource by name from hInstance; the icon is shared and not destroyed by the
/// caller.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadIcon", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadIcon([global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, string lpIconName);

/// <summary>
/// Integer-id form; with hInstance zero the id names one of the predefined system icons.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadIcon", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadIcon([global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance, int lpIconId);

/// <summary>
/// Loads an icon, cursor or bitmap of ImageType at X by Y, zero without a size flag meaning the
/// image's own size; Flags can load from a file or share the image.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadImage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadImage([global::Elrevia.Vcl.THandle]global::System.IntPtr hInst, string ImageName, uint ImageType, int X, int Y, uint Flags);

/// <summary>
/// Integer-id form of LoadImage for numeric resource ids.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadImage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadImage([global::Elrevia.Vcl.THandle]global::System.IntPtr hInst, int ImageName, uint ImageType, int X, int Y, uint Flags);

/// <summary>
/// Loads the layout named by an eight-character hexadecimal id string and returns its handle, zero
/// on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadKeyboardLayout", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr LoadKeyboardLayout([global::System.Runtime.InteropServices.In]string pwszKLID, uint Flags);

/// <summary>
/// Stops drawing in hWndLock until called again with zero; only one window can be locked at a time,
/// so a second lock fails.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="LockWindowUpdate", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool LockWindowUpdate([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndLock);

/// <summary>
/// Translates between virtual keys, scan codes and characters in the direction chosen by uMapType;
/// zero means no translation exists.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="MapVirtualKey", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint MapVirtualKey(uint uCode, uint uMapType);

/// <summary>
/// Rectangle form: the TRect is treated as two consecutive points, so cPoints 2 converts both
/// corners from hWndFrom's to hWndTo's coordinates; zero for either window means the screen.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MapWindowPoints", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int MapWindowPoints([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndFrom, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndTo, ref global::Elrevia.Vcl.TRect lpPoints, uint cPoints);

/// <summary>
/// Single-point form; cPoints must be 1 since only one TPoint is marshaled. The result packs the
/// horizontal offset added in its low word and the vertical one in its high word.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MapWindowPoints", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int MapWindowPoints([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndFrom, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndTo, ref global::Elrevia.Vcl.TPoint lpPoints, uint cPoints);

/// <summary>
/// Plays the sound tied to uType asynchronously.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="MessageBeep", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool MessageBeep(uint uType);

/// <summary>
/// Shows a modal message box and returns the id of the button pressed, zero on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="MessageBox", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int MessageBox([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, string lpText, string lpCaption, uint uType);

/// <summary>
/// Moves lprc in place: (10,10,50,30) moved by 5 and -5 becomes (15,5,55,25).
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="OffsetRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool OffsetRect(ref global::Elrevia.Vcl.TRect lprc, int dx, int dy);

/// <summary>
/// Opens the clipboard for the calling task; it fails while another window holds it open, and every
/// success must be followed by CloseClipboard.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="OpenClipboard", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool OpenClipboard([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndNewOwner);

/// <summary>
/// Checks the queue without waiting; true means lpMsg holds a message, and wRemoveMsg decides
/// whether it is also taken off the queue.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="PeekMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PeekMessage(out global::Elrevia.Vcl.tagMSG lpMsg, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

/// <summary>
/// Explicit single-byte entry bound by exact name.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PeekMessageA", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PeekMessageA(out global::Elrevia.Vcl.tagMSG lpMsg, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

/// <summary>
/// Explicit wide entry, the counterpart of PeekMessageA.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Unicode, EntryPoint="PeekMessageW", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PeekMessageW(out global::Elrevia.Vcl.tagMSG lpMsg, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

/// <summary>
/// Queues a message and returns at once without the receiver's result; any pointer in wParam or
/// lParam must stay valid until the message is handled.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="PostMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PostMessage([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint Msg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Queues a quit request so the next GetMessage on this thread returns zero, with nExitCode in the
/// message.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="PostQuitMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern void PostQuitMessage(int nExitCode);

/// <summary>
/// Queues a message on a thread's queue rather than a window; the message has no window, so
/// DispatchMessage cannot route it to a procedure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="PostThreadMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool PostThreadMessage(uint idThread, uint Msg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Adds lprcUpdate or hrgnUpdate to the update region and repaints according to flags.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RedrawWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool RedrawWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lprcUpdate, [global::Elrevia.Vcl.THandle]global::System.IntPtr hrgnUpdate, uint flags);

/// <summary>
/// With IntPtr.Zero for the rectangle and zero for the region, the whole client area is redrawn.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RedrawWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool RedrawWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::System.IntPtr lprcUpdate, [global::Elrevia.Vcl.THandle]global::System.IntPtr hrgnUpdate, uint flags);

/// <summary>
/// Registers a window class and returns its atom, zero on failure, for example when the name is
/// already registered for the module.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegisterClass", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern ushort RegisterClass([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagWNDCLASS lpWndClass);

/// <summary>
/// Returns a format id for the name in the range 0xC000 to 0xFFFF; every caller registering the
/// same name gets the same id, which is how processes agree on a custom format.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegisterClipboardFormat", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint RegisterClipboardFormat([global::System.Runtime.InteropServices.In]string lpszFormat);

/// <summary>
/// Returns a message id unique to the string; every caller registering the same string gets the
/// same id.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="RegisterWindowMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern uint RegisterWindowMessage(string lpString);

/// <summary>
/// Ends the mouse capture set by SetCapture.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ReleaseCapture", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ReleaseCapture();

/// <summary>
/// Returns a DC obtained from GetDC, GetDCEx or GetWindowDC; 1 means released and 0 means not.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ReleaseDC", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int ReleaseDC([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hDC);

/// <summary>
/// Removes an item without destroying the submenu it opens, so that submenu can be reused or must
/// be destroyed separately.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="RemoveMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool RemoveMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uPosition, uint uFlags);

/// <summary>
/// Converts lpPoint in place from screen coordinates to hWnd's client coordinates.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ScreenToClient", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ScreenToClient([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, ref global::Elrevia.Vcl.TPoint lpPoint);

/// <summary>
/// Scrolls the contents of Rect by the given amounts, clipped to ClipRect, and invalidates the
/// uncovered area.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ScrollWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ScrollWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int XAmount, int YAmount, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect Rect, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect ClipRect);

/// <summary>
/// IntPtr.Zero for both rectangles scrolls the whole client area, and child windows move with it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ScrollWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ScrollWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int XAmount, int YAmount, global::System.IntPtr Rect, global::System.IntPtr ClipRect);

/// <summary>
/// Extended scroll: hrgnUpdate and prcUpdate, when nonzero, receive the area left invalid, and
/// flags decide whether children move and whether that area is invalidated and erased.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ScrollWindowEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ScrollWindowEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int dx, int dy, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect prcScroll, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect prcClip, [global::Elrevia.Vcl.THandle]global::System.IntPtr hrgnUpdate, global::System.IntPtr prcUpdate, uint flags);

/// <summary>
/// Sends a message to the control nIDDlgItem of hDlg and returns the result as int.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SendDlgItemMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SendDlgItemMessage([global::Elrevia.Vcl.THandle]global::System.IntPtr hDlg, int nIDDlgItem, uint Msg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Calls the window procedure of hWnd and waits for its result; for a window of another thread the
/// caller blocks until that thread handles the message.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SendMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SendMessage([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, uint Msg, [global::Elrevia.Vcl.THandle]global::System.IntPtr wParam, [global::Elrevia.Vcl.THandle]global::System.IntPtr lParam);

/// <summary>
/// Activates a top-level window of the calling thread's queue and returns the previously active
/// one.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetActiveWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetActiveWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Directs all mouse input to hWnd until ReleaseCapture and returns the previous capture window.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetCapture", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetCapture([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Moves the caret of the calling thread's queue to X,Y in client coordinates.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetCaretPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetCaretPos(int X, int Y);

/// <summary>
/// Writes the class value at nIndex for every window of the class and returns the previous value.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetClassLong", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetClassLong([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nIndex, [global::Elrevia.Vcl.THandle]global::System.IntPtr dwNewLong);

/// <summary>
/// Places hMem on the open clipboard under uFormat; after success the system owns the memory, so
/// the caller must not free or lock it. The clipboard should be emptied first so the opening window
/// becomes its owner.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetClipboardData", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetClipboardData(uint uFormat, [global::Elrevia.Vcl.THandle]global::System.IntPtr hMem);

/// <summary>
/// Changes the cursor shape and returns the previous cursor; zero hides it.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetCursor", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetCursor([global::Elrevia.Vcl.THandle]global::System.IntPtr hCursor);

/// <summary>
/// Moves the cursor to screen coordinates X,Y.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetCursorPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetCursorPos(int X, int Y);

/// <summary>
/// Gives keyboard focus to hWnd and returns the window that had it; the window has to belong to the
/// calling thread's queue.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetFocus", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetFocus([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Asks the system to bring hWnd to the foreground and activate it; the system may refuse, which
/// the result reports.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetForegroundWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetForegroundWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Replaces the thread's key states with a 256-byte array in the layout GetKeyboardState produces.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetKeyboardState", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetKeyboardState([global::System.Runtime.InteropServices.In]byte[] KeyState);

/// <summary>
/// Attaches hMenu as the menu bar of hWnd, or removes the bar when zero; a replaced menu is not
/// destroyed.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu);

/// <summary>
/// Changes an item through a MENUITEMINFO whose size field and mask must be set; the mask selects
/// which members are applied.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetMenuItemInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetMenuItemInfo([global::Elrevia.Vcl.THandle]global::System.IntPtr p1, uint p2, global::Elrevia.Delphi.LongBool p3, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMENUITEMINFO p4);

/// <summary>
/// Moves hWndChild under hWndNewParent and returns the previous parent, zero on failure.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetParent", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetParent([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndChild, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndNewParent);

/// <summary>
/// Fills lprc from four values; nothing is checked, so right may be less than left.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetRect(out global::Elrevia.Vcl.TRect lprc, int xLeft, int yTop, int xRight, int yBottom);

/// <summary>
/// Sets the scroll values selected by the mask, clamping the position into the range, and returns
/// the new position; Redraw repaints the bar.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetScrollInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetScrollInfo([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int BarFlag, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagSCROLLINFO ScrollInfo, global::Elrevia.Delphi.LongBool Redraw);

/// <summary>
/// Sets the thumb position and returns the previous one.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetScrollPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetScrollPos([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nBar, int nPos, global::Elrevia.Delphi.LongBool bRedraw);

/// <summary>
/// Sets the scroll range; equal minimum and maximum hide a standard scroll bar.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetScrollRange", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetScrollRange([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nBar, int nMinPos, int nMaxPos, global::Elrevia.Delphi.LongBool bRedraw);

/// <summary>
/// Starts or resets a timer that fires every uElapse milliseconds. With a null lpTimerFunc a
/// WM_TIMER message goes to hWnd; with a delegate the system calls it, so it must stay referenced
/// until KillTimer. With hWnd zero and an unknown nIDEvent a new id is generated and returned, and
/// KillTimer then needs that id.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetTimer", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetTimer([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr nIDEvent, uint uElapse, global::Elrevia.Vcl.TFNTimerProc lpTimerFunc);

/// <summary>
/// Writes a window value at nIndex and returns the previous value; zero can be a valid previous
/// value, so the saved last error tells failure apart.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetWindowLong", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetWindowLong([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nIndex, [global::Elrevia.Vcl.THandle]global::System.IntPtr dwNewLong);

/// <summary>
/// Overload installing a managed delegate as the window procedure. Its native thunk lives only
/// while the delegate is referenced, so it must be kept for the window's lifetime; the returned
/// previous procedure goes to CallWindowProc.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetWindowLong", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::System.IntPtr SetWindowLong([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nIndex, global::Elrevia.Vcl.TFNWndProc dwNewLong);

/// <summary>
/// Applies show state and positions from a WINDOWPLACEMENT whose length field must be set.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetWindowPlacement", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetWindowPlacement([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagWINDOWPLACEMENT WindowPlacement);

/// <summary>
/// Moves, resizes and reorders hWnd in one call; uFlags can skip any of these, and hWndInsertAfter
/// is ignored when the z-order is left alone.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetWindowPos", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetWindowPos([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

/// <summary>
/// Sets the title of hWnd, or the text of a control.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetWindowText", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SetWindowText([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In]string lpString);

/// <summary>
/// Installs a hook of type idHook; dwThreadId limits it to one thread and hmod names the module
/// holding lpfn. The delegate must stay referenced until UnhookWindowsHookEx, and the procedure
/// passes events on through CallNextHookEx.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SetWindowsHookEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr SetWindowsHookEx(int idHook, global::Elrevia.Vcl.TFNHookProc lpfn, [global::Elrevia.Vcl.THandle]global::System.IntPtr hmod, uint dwThreadId);

/// <summary>
/// Sets the visible shape of hWnd; after success the system owns hRgn, so the caller must neither
/// change nor delete it. Zero restores the normal rectangular shape.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetWindowRgn", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern int SetWindowRgn([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::Elrevia.Vcl.THandle]global::System.IntPtr hRgn, global::Elrevia.Delphi.LongBool bRedraw);

/// <summary>
/// Shows or hides every pop-up owned by hWnd at once.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ShowOwnedPopups", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ShowOwnedPopups([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::Elrevia.Delphi.LongBool fShow);

/// <summary>
/// Shows or hides the scroll bar chosen by wBar.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ShowScrollBar", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ShowScrollBar([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int wBar, global::Elrevia.Delphi.LongBool bShow);

/// <summary>
/// Changes the show state of hWnd; the result reports whether the window was visible before, not
/// whether the call succeeded.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ShowWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ShowWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, int nCmdShow);

/// <summary>
/// Each SystemParametersInfo overload gives pvParam the type a particular uiAction expects; this
/// raw form takes any buffer or IntPtr.Zero. fWinIni decides whether a change is stored in the
/// profile and broadcast.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, global::System.IntPtr pvParam, uint fWinIni);

/// <summary>
/// Form for actions that read or write a rectangle, such as the work area.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref global::Elrevia.Vcl.TRect pvParam, uint fWinIni);

/// <summary>
/// Form for actions that read or write a LOGFONT, in wide layout under CharSet.Auto.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref global::Elrevia.Vcl.tagLOGFONT pvParam, uint fWinIni);

/// <summary>
/// Form for the animation setting; the record's size field must be set and uiParam carries the same
/// size.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref global::Elrevia.Vcl.tagANIMATIONINFO pvParam, uint fWinIni);

/// <summary>
/// Form for actions whose value is a single integer.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);

/// <summary>
/// Form for actions whose value is a single flag.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref global::Elrevia.Delphi.LongBool pvParam, uint fWinIni);

/// <summary>
/// Form for the non-client metrics; the record's size field must be set and uiParam carries the
/// same size.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="SystemParametersInfo", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool SystemParametersInfo(uint uiAction, uint uiParam, ref global::Elrevia.Vcl.tagNONCLIENTMETRICS pvParam, uint fWinIni);

/// <summary>
/// Asks for mouse-leave or hover notifications for the window in the record; its size field must be
/// set, and each request ends after one notification, so it has to be renewed.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="TrackMouseEvent", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool TrackMouseEvent(ref global::Elrevia.Vcl.tagTRACKMOUSEEVENT EventTrack);

/// <summary>
/// Shows hMenu at screen point x,y and tracks the choice; nReserved must be zero and prcRect is
/// ignored. With the return-command flag the result is the chosen id, otherwise the command goes to
/// hWnd as a message.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="TrackPopupMenu", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool TrackPopupMenu([global::Elrevia.Vcl.THandle]global::System.IntPtr hMenu, uint uFlags, int x, int y, int nReserved, [global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::System.IntPtr prcRect);

/// <summary>
/// Handles MDI child shortcut keys for hWndClient; when it returns true the message must not be
/// dispatched again.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="TranslateMDISysAccel", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool TranslateMDISysAccel([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndClient, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMSG lpMsg);

/// <summary>
/// Posts character messages for a key message in lpMsg; the key message itself still has to be
/// dispatched.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="TranslateMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool TranslateMessage([global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagMSG lpMsg);

/// <summary>
/// Removes a hook installed by SetWindowsHookEx; after this its delegate may be released.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="UnhookWindowsHookEx", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool UnhookWindowsHookEx([global::Elrevia.Vcl.THandle]global::System.IntPtr hhk);

/// <summary>
/// Removes a class registered for hInstance; it fails while any window of that class still exists.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="UnregisterClass", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool UnregisterClass(string lpClassName, [global::Elrevia.Vcl.THandle]global::System.IntPtr hInstance);

/// <summary>
/// Sends WM_PAINT directly to the window procedure when the update region is not empty, bypassing
/// the queue.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="UpdateWindow", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool UpdateWindow([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd);

/// <summary>
/// Removes lpRect from the update region of hWnd.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ValidateRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ValidateRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.TRect lpRect);

/// <summary>
/// IntPtr.Zero validates the whole client area, cancelling any pending paint.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="ValidateRect", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool ValidateRect([global::Elrevia.Vcl.THandle]global::System.IntPtr hWnd, global::System.IntPtr lpRect);

/// <summary>
/// Blocks the thread until a new message arrives; messages already seen but left in the queue do
/// not end the wait.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="WaitMessage", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool WaitMessage();

/// <summary>
/// Opens or controls the help file lpszHelp as uCommand says, with dwData as a numeric or handle
/// argument.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="WinHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool WinHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndMain, string lpszHelp, uint uCommand, [global::Elrevia.Vcl.THandle]global::System.IntPtr dwData);

/// <summary>
/// Same entry for commands whose data argument is a string, such as a keyword.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="WinHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
internal static extern global::Elrevia.Delphi.LongBool WinHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndMain, string lpszHelp, uint uCommand, string dwData);

/// <summary>
/// Returns the window under a screen point passed by value; hidden and disabled windows are
/// skipped.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("user32.dll", CharSet=global::System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="WindowFromPoint", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr WindowFromPoint(global::Elrevia.Vcl.TPoint Point);

/// <summary>
/// Native help entries are bound under the name _HtmlHelp and reached through the HtmlHelp wrappers
/// below, which call them only after _HtmlHelpSetup returns true. This form passes dwData as a
/// handle-sized value.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("hhctrl.ocx", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="HtmlHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr _HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, [global::Elrevia.Vcl.THandle]global::System.IntPtr dwData);

/// <summary>
/// Form passing a pop-up description record by ref.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("hhctrl.ocx", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="HtmlHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr _HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, ref global::Elrevia.Vcl.tagHH_POPUP dwData);

/// <summary>
/// Form passing a keyword lookup record by ref.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("hhctrl.ocx", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="HtmlHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr _HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, ref global::Elrevia.Vcl.tagHH_AKLINK dwData);

/// <summary>
/// Form taking the file as a raw pointer, so IntPtr.Zero or prepared memory can be given.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("hhctrl.ocx", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="HtmlHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr _HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, global::System.IntPtr pszFile, uint uCommand, global::System.IntPtr dwData);

/// <summary>
/// Form whose dwData is written back through the reference, for commands that return a value that
/// way.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("hhctrl.ocx", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="HtmlHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr _HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, global::System.IntPtr pszFile, uint uCommand, [global::Elrevia.Vcl.THandle]ref global::System.IntPtr dwData);

/// <summary>
/// Form whose data argument is a string.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("hhctrl.ocx", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="HtmlHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr _HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, string dwData);

/// <summary>
/// Form passing a full-text search query record, marshaled in only.
/// </summary>
[global::System.Runtime.InteropServices.DllImport("hhctrl.ocx", CharSet=global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint="HtmlHelp", ExactSpelling=false, PreserveSig=true, SetLastError=true)]
[global::System.Security.SuppressUnmanagedCodeSecurity]
[return: global::Elrevia.Vcl.THandle]
internal static extern global::System.IntPtr _HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, [global::System.Runtime.InteropServices.In]ref global::Elrevia.Vcl.tagHH_FTS_QUERY dwData);

/// <summary>
/// Runs the class constructors of this class, Elrevia.Delphi.Units.System and Types in that order,
/// then Initialize, so those units are set up before anything here is used. Running the constructor
/// of a type that is already initializing on the same thread returns at once, so the first call
/// does not recurse.
/// </summary>
static Windows() {
 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Windows).TypeHandle);
 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
 global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Types).TypeHandle);
 // Called last, once the dependent units are ready.
 Initialize();
}

/// <summary>
/// Packs three channels into a color with red in the low byte, green in the next and blue in the
/// third, leaving the top byte zero: RGB(0x12, 0x34, 0x56) is 0x00563412. The result suits
/// CreateSolidBrush, CreatePen, SetTextColor and SetBkColor.
/// </summary>
internal static uint RGB(byte r, byte g, byte b) {
 uint _RGB_result;
 // Each byte is widened to uint before shifting, so blue shifted by 16 keeps all its bits.
 _RGB_result = ((uint)r) | (((uint)g) << 8) | (((uint)b) << 16);  return _RGB_result;
}

/// <summary>
/// Returns IntPtr.Zero without calling the native entry when _HtmlHelpSetup reports false,
/// otherwise whatever the entry returns; every HtmlHelp overload below follows this pattern for its
/// own argument shape.
/// </summary>
[return: global::Elrevia.Vcl.THandle]
internal static global::System.IntPtr HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, [global::Elrevia.Vcl.THandle]global::System.IntPtr dwData) {
 global::System.IntPtr _HtmlHelp_result;
 // Zero is the result reported when setup does not succeed.
 _HtmlHelp_result = global::System.IntPtr.Zero;
 if (_HtmlHelpSetup()) {  _HtmlHelp_result = _HtmlHelp(hWndCaller, pszFile, uCommand, dwData);
 }
 return _HtmlHelp_result;
}

/// <summary>
/// The record goes on by ref, so the native entry reads the caller's own copy.
/// </summary>
[return: global::Elrevia.Vcl.THandle]
internal static global::System.IntPtr HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, ref global::Elrevia.Vcl.tagHH_POPUP dwData) {
 global::System.IntPtr _HtmlHelp_result;
 _HtmlHelp_result = global::System.IntPtr.Zero;
 if (_HtmlHelpSetup()) {  _HtmlHelp_result = _HtmlHelp(hWndCaller, pszFile, uCommand, ref dwData);
 }
 return _HtmlHelp_result;
}

/// <summary>
/// Keyword lookup: the record goes on by ref to the native entry.
/// </summary>
[return: global::Elrevia.Vcl.THandle]
internal static global::System.IntPtr HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, ref global::Elrevia.Vcl.tagHH_AKLINK dwData) {
 global::System.IntPtr _HtmlHelp_result;
 _HtmlHelp_result = global::System.IntPtr.Zero;
 if (_HtmlHelpSetup()) {  _HtmlHelp_result = _HtmlHelp(hWndCaller, pszFile, uCommand, ref dwData);
 }
 return _HtmlHelp_result;
}

/// <summary>
/// Raw-pointer form for commands whose file argument is IntPtr.Zero or memory prepared by the
/// caller.
/// </summary>
[return: global::Elrevia.Vcl.THandle]
internal static global::System.IntPtr HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, global::System.IntPtr pszFile, uint uCommand, global::System.IntPtr dwData) {
 global::System.IntPtr _HtmlHelp_result;
 _HtmlHelp_result = global::System.IntPtr.Zero;
 if (_HtmlHelpSetup()) {  _HtmlHelp_result = _HtmlHelp(hWndCaller, pszFile, uCommand, dwData);
 }
 return _HtmlHelp_result;
}

/// <summary>
/// Values the native entry writes through dwData reach the caller's variable through the ref chain.
/// </summary>
[return: global::Elrevia.Vcl.THandle]
internal static global::System.IntPtr HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, global::System.IntPtr pszFile, uint uCommand, [global::Elrevia.Vcl.THandle]ref global::System.IntPtr dwData) {
 global::System.IntPtr _HtmlHelp_result;
 _HtmlHelp_result = global::System.IntPtr.Zero;
 if (_HtmlHelpSetup()) {  _HtmlHelp_result = _HtmlHelp(hWndCaller, pszFile, uCommand, ref dwData);
 }
 return _HtmlHelp_result;
}

/// <summary>
/// String data form, forwarded unchanged once setup succeeds.
/// </summary>
[return: global::Elrevia.Vcl.THandle]
internal static global::System.IntPtr HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, string dwData) {
 global::System.IntPtr _HtmlHelp_result;
 _HtmlHelp_result = global::System.IntPtr.Zero;
 if (_HtmlHelpSetup()) {  _HtmlHelp_result = _HtmlHelp(hWndCaller, pszFile, uCommand, dwData);
 }
 return _HtmlHelp_result;
}

/// <summary>
/// The record arrives by value and is passed on by ref, so the native side reads the wrapper's copy
/// and any change it makes is not visible to the caller.
/// </summary>
[return: global::Elrevia.Vcl.THandle]
internal static global::System.IntPtr HtmlHelp([global::Elrevia.Vcl.THandle]global::System.IntPtr hWndCaller, string pszFile, uint uCommand, [global::System.Runtime.InteropServices.In]global::Elrevia.Vcl.tagHH_FTS_QUERY dwData) {
 global::System.IntPtr _HtmlHelp_result;
 _HtmlHelp_result = global::System.IntPtr.Zero;
 if (_HtmlHelpSetup()) {  _HtmlHelp_result = _HtmlHelp(hWndCaller, pszFile, uCommand, ref dwData);
 }
 return _HtmlHelp_result;
}

/// <summary>
/// Called by the static constructor after the dependent units are initialized.
/// </summary>
internal static void Initialize() {
}
/// <summary>
/// Records alternate type names as private fields, each field named after an alias and typed with
/// the interop type it maps to: TMsg and MSG both map to tagMSG, and TPoint, tagPoint, _POINTL and
/// TPointL all map to TPoint. Aliases for handles, pointers and callbacks without a struct of their
/// own map to IntPtr.
/// </summary>
private class TypeAliases {
/// <summary>
/// BOOL maps to LongBool, the return type of most bindings above.
/// </summary>
private global::Elrevia.Delphi.LongBool BOOL;
private global::System.IntPtr LPCWSTR;
private global::System.IntPtr PSID;
private global::System.IntPtr PSECURITY_DESCRIPTOR;
private global::System.IntPtr FARPROC;
private global::System.IntPtr TFarProc;
private global::System.IntPtr PROC_22;
/// <summary>
/// Point, rectangle and size aliases share the Elrevia.Vcl structs that the coordinate bindings
/// above marshal.
/// </summary>
private global::Elrevia.Vcl.TPoint TPoint;
private global::Elrevia.Vcl.TRect TRect;
private global::Elrevia.Vcl.TSize TSize;
private global::Elrevia.Vcl.TPoint tagPoint;
private global::Elrevia.Vcl.TPoint _POINTL;
private global::Elrevia.Vcl.TPoint TPointL;
private global::Elrevia.Vcl.TSize tagSIZE;
private global::Elrevia.Vcl.TSize SIZE;
private global::Elrevia.Vcl._SYSTEMTIME TSystemTime;
private global::Elrevia.Vcl._SYSTEMTIME SYSTEMTIME;
private global::System.IntPtr ENUMRESTYPEPROC;
private global::System.IntPtr ENUMRESNAMEPROC;
private global::System.IntPtr ENUMRESLANGPROC;
private global::Elrevia.Vcl._OSVERSIONINFO TOSVersionInfo;
private global::Elrevia.Vcl._OSVERSIONINFO OSVERSIONINFO;
private global::System.IntPtr TWinTrustSubject;
private global::Elrevia.Vcl.tagBITMAP TBitmap;
private global::Elrevia.Vcl.tagBITMAP BITMAP;
private global::Elrevia.Vcl.tagRGBQUAD TRGBQuad;
private global::Elrevia.Vcl.tagRGBQUAD RGBQUAD;
private global::Elrevia.Vcl.tagBITMAPINFOHEADER TBitmapInfoHeader;
private global::Elrevia.Vcl.tagBITMAPINFOHEADER BITMAPINFOHEADER;
private global::Elrevia.Vcl.tagBITMAPINFO TBitmapInfo;
private global::Elrevia.Vcl.tagBITMAPINFO BITMAPINFO;
private global::Elrevia.Vcl.tagMETAFILEPICT TMetafilePict;
private global::Elrevia.Vcl.tagMETAFILEPICT METAFILEPICT;
private global::Elrevia.Vcl.tagENHMETAHEADER TEnhMetaHeader;
private global::Elrevia.Vcl.tagENHMETAHEADER ENHMETAHEADER;
private global::Elrevia.Vcl.tagTEXTMETRIC TTextMetric;
private global::Elrevia.Vcl.tagTEXTMETRIC TEXTMETRIC;
private global::Elrevia.Vcl.tagLOGBRUSH TLogBrush;
private global::Elrevia.Vcl.tagLOGBRUSH LOGBRUSH;
/// <summary>
/// TPattern shares tagLOGBRUSH with TLogBrush and LOGBRUSH.
/// </summary>
private global::Elrevia.Vcl.tagLOGBRUSH TPattern;
private global::Elrevia.Vcl.tagLOGPEN TLogPen;
private global::Elrevia.Vcl.tagLOGPEN LOGPEN;
private global::Elrevia.Vcl.tagEXTLOGPEN TExtLogPen;
private global::Elrevia.Vcl.tagEXTLOGPEN EXTLOGPEN;
private global::Elrevia.Vcl.tagLOGFONT TLogFont;
private global::Elrevia.Vcl.tagLOGFONT LOGFONT;
/// <summary>
/// Three names, TDeviceMode, DEVMODE and TDevMode, share the _devicemode record taken by CreateDC
/// and CreateIC.
/// </summary>
private global::Elrevia.Vcl._devicemode TDeviceMode;
private global::Elrevia.Vcl._devicemode DEVMODE;
private global::Elrevia.Vcl._devicemode TDevMode;
/// <summary>
/// Maps to the same delegate type that EnumFonts and EnumFontFamiliesEx accept.
/// </summary>
private global::Elrevia.Vcl.TFNOldFontEnumProc TFNFontEnumProc;
private global::Elrevia.Vcl._TRIVERTEX TTriVertex;
private global::Elrevia.Vcl._TRIVERTEX TRIVERTEX;
private global::Elrevia.Vcl._GRADIENT_RECT TGradientRect;
private global::Elrevia.Vcl._GRADIENT_RECT GRADIENT_RECT;
private global::Elrevia.Vcl._BLENDFUNCTION TBlendFunction;
private global::Elrevia.Vcl._BLENDFUNCTION BLENDFUNCTION;
private global::Elrevia.Vcl.tagDIBSECTION TDIBSection;
private global::Elrevia.Vcl.tagDIBSECTION DIBSECTION;
private global::Elrevia.Vcl._DOCINFO TDocInfo;
private global::Elrevia.Vcl._DOCINFO DOCINFO;
private global::Elrevia.Vcl.tagWNDCLASS TWndClass;
private global::Elrevia.Vcl.tagWNDCLASS WNDCLASS;
private global::Elrevia.Vcl.tagMSG TMsg;
private global::Elrevia.Vcl.tagMSG MSG;
private global::Elrevia.Vcl.tagMINMAXINFO TMinMaxInfo;
private global::Elrevia.Vcl.tagMINMAXINFO MINMAXINFO;
private global::Elrevia.Vcl.tagWINDOWPOS TWindowPos;
private global::Elrevia.Vcl.tagWINDOWPOS WINDOWPOS;
private global::Elrevia.Vcl.tagNCCALCSIZE_PARAMS TNCCalcSizeParams;
private global::Elrevia.Vcl.tagNCCALCSIZE_PARAMS NCCALCSIZE_PARAMS;
private global::Elrevia.Vcl.tagTRACKMOUSEEVENT TTrackMouseEvent;
private global::Elrevia.Vcl.tagACCEL TAccel;
private global::Elrevia.Vcl.tagACCEL ACCEL;
private global::Elrevia.Vcl.tagPAINTSTRUCT TPaintStruct;
private global::Elrevia.Vcl.tagPAINTSTRUCT PAINTSTRUCT;
private global::Elrevia.Vcl.tagWINDOWPLACEMENT TWindowPlacement;
private global::Elrevia.Vcl.tagWINDOWPLACEMENT WINDOWPLACEMENT;
private global::Elrevia.Vcl.tagNMHDR TNMHdr;
private global::Elrevia.Vcl.tagNMHDR NMHDR;
private global::Elrevia.Vcl.tagMEASUREITEMSTRUCT TMeasureItemStruct;
private global::Elrevia.Vcl.tagMEASUREITEMSTRUCT MEASUREITEMSTRUCT;
private global::Elrevia.Vcl.tagDRAWITEMSTRUCT TDrawItemStruct;
private global::Elrevia.Vcl.tagDRAWITEMSTRUCT DRAWITEMSTRUCT;
private global::Elrevia.Vcl.tagDELETEITEMSTRUCT TDeleteItemStruct;
private global::Elrevia.Vcl.tagDELETEITEMSTRUCT DELETEITEMSTRUCT;
private global::Elrevia.Vcl.tagCOMPAREITEMSTRUCT TCompareItemStruct;
private global::Elrevia.Vcl.tagCOMPAREITEMSTRUCT COMPAREITEMSTRUCT;
private global::System.IntPtr HDEVNOTIFY;
private global::Elrevia.Vcl.tagCLIENTCREATESTRUCT TClientCreateStruct;
private global::Elrevia.Vcl.tagCLIENTCREATESTRUCT CLIENTCREATESTRUCT;
private global::Elrevia.Vcl.tagMENUITEMINFO TMenuItemInfo;
private global::Elrevia.Vcl.tagMENUITEMINFO MENUITEMINFO;
private global::Elrevia.Vcl.tagHELPINFO THelpInfo;
private global::Elrevia.Vcl.tagHELPINFO HELPINFO;
private global::Elrevia.Vcl.tagSCROLLINFO TScrollInfo;
private global::Elrevia.Vcl.tagSCROLLINFO SCROLLINFO;
private global::Elrevia.Vcl.tagMDICREATESTRUCT TMDICreateStruct;
private global::Elrevia.Vcl.tagMDICREATESTRUCT MDICREATESTRUCT;
/// <summary>
/// Each help record has three names, the T-prefixed, plain and underscore-prefixed forms, all
/// mapping to the record the _HtmlHelp overloads take.
/// </summary>
private global::Elrevia.Vcl.tagHH_POPUP THH_Popup;
private global::Elrevia.Vcl.tagHH_POPUP HH_POPUP;
private global::Elrevia.Vcl.tagHH_POPUP _HH_POPUP;
private global::Elrevia.Vcl.tagHH_AKLINK THH_AKLink;
private global::Elrevia.Vcl.tagHH_AKLINK HH_AKLINK;
private global::Elrevia.Vcl.tagHH_AKLINK _HH_AKLINK;
private global::Elrevia.Vcl.tagHH_FTS_QUERY THH_Fts_Query;
private global::Elrevia.Vcl.tagHH_FTS_QUERY HH_FTS_QUERY;
private global::Elrevia.Vcl.tagHH_FTS_QUERY _HH_FTS_QUERY;
private global::Elrevia.Vcl.tagNONCLIENTMETRICS TNonClientMetrics;
private global::Elrevia.Vcl.tagNONCLIENTMETRICS NONCLIENTMETRICS;
private global::Elrevia.Vcl.tagANIMATIONINFO TAnimationInfo;
private global::Elrevia.Vcl.tagANIMATIONINFO ANIMATIONINFO;
private global::Elrevia.Vcl._SMALL_RECT TSmallRect;
private global::Elrevia.Vcl._SMALL_RECT SMALL_RECT;
}
}
}
