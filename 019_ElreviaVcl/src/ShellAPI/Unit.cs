/*
 * Declares shell32.dll constants and P/Invoke entry points for app bars, file drag-and-drop, icon
 * extraction, shell file operations, file info, program launching and notification-area icons.
 * Constants are grouped by the call that reads them: ABM_/ABN_/ABS_/ABE_ for SHAppBarMessage,
 * FO_/FOF_ for SHFileOperation, SE_ERR_ for ShellExecute and FindExecutable results, SEE_MASK_ for
 * ShellExecuteEx, NIM_/NIF_ for Shell_NotifyIcon and SHGFI_ for SHGetFileInfo. Many functions come
 * as a generic name plus explicit A (ANSI) and W (Unicode) variants. Several also have IntPtr
 * overloads so a native argument can be passed as a null pointer. The static constructor
 * initializes the units this one depends on before first use.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ShellAPI
{
	public class Unit
	{
		/// <summary>
		/// Message codes passed as dwMessage to SHAppBarMessage. The ABN_ values below are
		/// notification codes the shell sends back to a registered app bar, so overlapping ABM_
		/// numbers do not conflict.
		/// </summary>
		public const byte ABM_NEW = 0;
		public const byte ABM_REMOVE = 1;
		public const byte ABM_QUERYPOS = 2;
		public const byte ABM_SETPOS = 3;
		public const byte ABM_GETSTATE = 4;
		public const byte ABM_GETTASKBARPOS = 5;
		public const byte ABM_ACTIVATE = 6;
		public const byte ABM_GETAUTOHIDEBAR = 7;
		public const byte ABM_SETAUTOHIDEBAR = 8;
		public const byte ABM_WINDOWPOSCHANGED = 9;
		public const byte ABN_STATECHANGE = 0;
		public const byte ABN_POSCHANGED = 1;
		public const byte ABN_FULLSCREENAPP = 2;
		public const byte ABN_WINDOWARRANGE = 3;
		/// <summary>
		/// ABS_ values are bits of the state that ABM_GETSTATE reports, and they combine: 3 means
		/// both auto-hide and always-on-top.
		/// </summary>
		public const byte ABS_AUTOHIDE = 1;
		public const byte ABS_ALWAYSONTOP = 2;
		public const byte ABE_LEFT = 0;
		public const byte ABE_TOP = 1;
		public const byte ABE_RIGHT = 2;
		public const byte ABE_BOTTOM = 3;
		/// <summary>
		/// Operation codes for SHFileOperation. These are alternatives, not bits, so exactly one is
		/// chosen per call.
		/// </summary>
		public const byte FO_MOVE = 1;
		public const byte FO_COPY = 2;
		public const byte FO_DELETE = 3;
		public const byte FO_RENAME = 4;
		/// <summary>
		/// FOF_ flags are single bits meant to be OR-ed. For example, FOF_SILENT |
		/// FOF_NOCONFIRMATION | FOF_NOERRORUI = 4 + 16 + 1024 = 1044 runs with no progress, prompt
		/// or error dialogs. Values above 255 are typed ushort because they no longer fit in a
		/// byte.
		/// </summary>
		public const byte FOF_MULTIDESTFILES = 1;
		public const byte FOF_CONFIRMMOUSE = 2;
		public const byte FOF_SILENT = 4;
		public const byte FOF_RENAMEONCOLLISION = 8;
		public const byte FOF_NOCONFIRMATION = 16;
		public const byte FOF_WANTMAPPINGHANDLE = 32;
		public const byte FOF_ALLOWUNDO = 64;
		public const byte FOF_FILESONLY = 128;
		public const ushort FOF_SIMPLEPROGRESS = 256;
		public const ushort FOF_NOCONFIRMMKDIR = 512;
		public const ushort FOF_NOERRORUI = 1024;
		/// <summary>
		/// PO_REN_PORT is 52 = 32 + 20, which is PO_PORTCHANGE combined with PO_RENAME.
		/// </summary>
		public const byte PO_DELETE = 19;
		public const byte PO_RENAME = 20;
		public const byte PO_PORTCHANGE = 32;
		public const byte PO_REN_PORT = 52;
		/// <summary>
		/// ShellExecute and FindExecutable return these codes on failure. Any result of 32 or less
		/// is a failure, so they never collide with a successful result.
		/// </summary>
		public const byte SE_ERR_FNF = 2;
		public const byte SE_ERR_PNF = 3;
		public const byte SE_ERR_ACCESSDENIED = 5;
		public const byte SE_ERR_OOM = 8;
		public const byte SE_ERR_DLLNOTFOUND = 32;
		public const byte SE_ERR_SHARE = 26;
		public const byte SE_ERR_ASSOCINCOMPLETE = 27;
		public const byte SE_ERR_DDETIMEOUT = 28;
		public const byte SE_ERR_DDEFAIL = 29;
		public const byte SE_ERR_DDEBUSY = 30;
		public const byte SE_ERR_NOASSOC = 31;
		/// <summary>
		/// Some mask values contain other bits. SEE_MASK_CLASSKEY is 3, which includes
		/// SEE_MASK_CLASSNAME's bit 1. SEE_MASK_INVOKEIDLIST is 12, which includes
		/// SEE_MASK_IDLIST's bit 4, so the test (mask &amp; 4) != 0 is also true for INVOKEIDLIST.
		/// </summary>
		public const byte SEE_MASK_CLASSNAME = 1;
		public const byte SEE_MASK_CLASSKEY = 3;
		public const byte SEE_MASK_IDLIST = 4;
		public const byte SEE_MASK_INVOKEIDLIST = 12;
		public const byte SEE_MASK_ICON = 16;
		public const byte SEE_MASK_HOTKEY = 32;
		/// <summary>
		/// With this bit set, ShellExecuteEx hands back the started process handle, and the caller
		/// becomes responsible for closing it.
		/// </summary>
		public const byte SEE_MASK_NOCLOSEPROCESS = 64;
		public const byte SEE_MASK_CONNECTNETDRV = 128;
		public const ushort SEE_MASK_FLAG_DDEWAIT = 256;
		public const ushort SEE_MASK_DOENVSUBST = 512;
		public const ushort SEE_MASK_FLAG_NO_UI = 1024;
		/// <summary>
		/// Each constant keeps the smallest type that holds it, so the type changes with the value:
		/// 32768 is ushort, while 65536 and above are uint.
		/// </summary>
		public const uint SEE_MASK_UNICODE = 65536;
		public const ushort SEE_MASK_NO_CONSOLE = 32768;
		public const uint SEE_MASK_ASYNCOK = 1048576;
		/// <summary>
		/// These are dwMessage values for Shell_NotifyIcon. The NIF_ bits that follow mark which
		/// fields of the icon data are valid, e.g. NIF_MESSAGE | NIF_ICON | NIF_TIP = 7 when adding
		/// a complete icon.
		/// </summary>
		public const byte NIM_ADD = 0;
		public const byte NIM_MODIFY = 1;
		public const byte NIM_DELETE = 2;
		public const byte NIF_MESSAGE = 1;
		public const byte NIF_ICON = 2;
		public const byte NIF_TIP = 4;
		/// <summary>
		/// In SHGetFileInfo's uFlags, bits from 256 up select what to retrieve. The low values from
		/// SHGFI_LARGEICON to SHGFI_USEFILEATTRIBUTES modify how it is retrieved.
		/// </summary>
		public const ushort SHGFI_ICON = 256;
		public const ushort SHGFI_DISPLAYNAME = 512;
		public const ushort SHGFI_TYPENAME = 1024;
		public const ushort SHGFI_ATTRIBUTES = 2048;
		public const ushort SHGFI_ICONLOCATION = 4096;
		public const ushort SHGFI_EXETYPE = 8192;
		public const ushort SHGFI_SYSICONINDEX = 16384;
		public const ushort SHGFI_LINKOVERLAY = 32768;
		public const uint SHGFI_SELECTED = 65536;
		/// <summary>
		/// SHGFI_LARGEICON is 0, so it is the default and cannot be detected with a bitwise test.
		/// Setting SHGFI_SMALLICON (1) selects the other size.
		/// </summary>
		public const byte SHGFI_LARGEICON = 0;
		public const byte SHGFI_SMALLICON = 1;
		public const byte SHGFI_OPENICON = 2;
		public const byte SHGFI_SHELLICONSIZE = 4;
		/// <summary>
		/// With this bit set, SHGetFileInfo treats its path argument as a pointer to an item ID
		/// list rather than a string.
		/// </summary>
		public const byte SHGFI_PIDL = 8;
		/// <summary>
		/// With this bit set, the file need not exist: the dwFileAttributes argument is used
		/// instead of reading the file.
		/// </summary>
		public const byte SHGFI_USEFILEATTRIBUTES = 16;
		public const byte SHGNLI_PIDL = 1;
		public const byte SHGNLI_PREFIXNAME = 2;
		public const byte SHGNLI_NOUNIQUE = 4;
		/// <summary>
		/// This is the same library name as the literal in every DllImport attribute of this class;
		/// those attributes do not reference this constant.
		/// </summary>
		public const string shell32 = "shell32.dll";
		
		/// <summary>
		/// Splits a command line into arguments. It returns a pointer to an array of pNumArgs
		/// wide-string pointers, which the caller frees with LocalFree. MarshalAs LPWStr sends the
		/// string as Unicode whatever the attribute's CharSet is.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="CommandLineToArgvW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine, out int pNumArgs);

		/// <summary>
		/// Expands %VAR% references in place. cbString is the buffer size in characters, so the
		/// StringBuilder's capacity must be at least that. The result packs success in the high
		/// word and the expanded length in the low word.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="DoEnvironmentSubst", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern uint DoEnvironmentSubst(StringBuilder szString, uint cbString);

		[DllImport("shell32.dll", EntryPoint="DoEnvironmentSubstA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern uint DoEnvironmentSubstA(StringBuilder szString, uint cbString);

		[DllImport("shell32.dll", EntryPoint="DoEnvironmentSubstW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint DoEnvironmentSubstW(StringBuilder szString, uint cbString);

		/// <summary>
		/// Turns dropped-file notifications on or off for the window. The drop handle those
		/// notifications carry is the Drop argument of the functions below.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="DragAcceptFiles", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern void DragAcceptFiles([Elrevia.Vcl.Windows.HWND] uint Wnd, Elrevia.Delphi.LongBool Accept);
        
		/// <summary>
		/// Releases the drop handle, so call it only after every DragQueryFile and DragQueryPoint
		/// call for that drop.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="DragFinish", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern void DragFinish(int Drop);

		/// <summary>
		/// FileIndex 0xFFFFFFFF returns the number of dropped files. A null FileName returns one
		/// name's length in characters without the terminator, so the buffer needs that plus one.
		/// cb is the buffer size in characters.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="DragQueryFile", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern uint DragQueryFile(int Drop, uint FileIndex, 
			StringBuilder FileName, uint cb);

		[DllImport("shell32.dll", EntryPoint="DragQueryFileA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern uint DragQueryFileA(int Drop, uint FileIndex, 
			StringBuilder FileName, uint cb);

		[DllImport("shell32.dll", EntryPoint="DragQueryFileW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint DragQueryFileW(int Drop, uint FileIndex, 
			StringBuilder FileName, uint cb);

		/// <summary>
		/// Fills Point with the drop position in client coordinates. It returns true if the drop
		/// landed in the window's client area.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="DragQueryPoint", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern Elrevia.Delphi.LongBool DragQueryPoint(int Drop, out Elrevia.Vcl.Types.TPoint Point);

		/// <summary>
		/// The returned icon is a new handle owned by the caller, who must destroy it separately
		/// from the source icon.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="DuplicateIcon", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		[return: Elrevia.Vcl.Windows.HICON()]
		public static extern uint DuplicateIcon([Elrevia.Vcl.Windows.HINST()]
			int hInst, [Elrevia.Vcl.Windows.HICON()] uint Icon);

		/// <summary>
		/// lpiIcon is in/out: it supplies the icon index and may be updated by the call.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ExtractAssociatedIcon", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HICON()]
		public static extern uint ExtractAssociatedIcon([Elrevia.Vcl.Windows.HINST()] int hInst, 
			string lpIconPath, ref ushort lpiIcon);

		[DllImport("shell32.dll", EntryPoint="ExtractAssociatedIconA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		[return: Elrevia.Vcl.Windows.HICON()]
		public static extern uint ExtractAssociatedIconA([Elrevia.Vcl.Windows.HINST()] int hInst, 
			string lpIconPath, ref ushort lpiIcon);

		[DllImport("shell32.dll", EntryPoint="ExtractAssociatedIconW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		[return: Elrevia.Vcl.Windows.HICON()]
		public static extern uint ExtractAssociatedIconW([Elrevia.Vcl.Windows.HINST()] int hInst, 
			string lpIconPath, ref ushort lpiIcon);

		/// <summary>
		/// nIconIndex 0xFFFFFFFF (uint of -1) returns the number of icons in the file instead of a
		/// handle. A return of 1 means the file is not an executable, DLL or icon file.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ExtractIcon", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HICON()]
		public static extern uint ExtractIcon([Elrevia.Vcl.Windows.HINST()] int hInst, 
			String lpszExeFileName, uint nIconIndex);

		[DllImport("shell32.dll", EntryPoint="ExtractIconA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		[return: Elrevia.Vcl.Windows.HICON()]
		public static extern uint ExtractIconA([Elrevia.Vcl.Windows.HINST()] int hInst, 
			String lpszExeFileName, uint nIconIndex);

		[DllImport("shell32.dll", EntryPoint="ExtractIconW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		[return: Elrevia.Vcl.Windows.HICON()]
		public static extern uint ExtractIconW([Elrevia.Vcl.Windows.HINST()] int hInst, 
			String lpszExeFileName, uint nIconIndex);

		/// <summary>
		/// Fills up to nIcons handles into each array, starting at nIconIndex, and returns how many
		/// were extracted. Each array must hold at least nIcons elements, and the caller must
		/// destroy every handle returned. With nIconIndex -1 and no arrays, it returns the file's
		/// icon count.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ExtractIconEx", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern uint ExtractIconEx(
			string lpszFile, int nIconIndex, 
			[Out] uint[] phiconLarge, 
			[Out] uint[] phiconSmall, 
			uint nIcons);
		/// <summary>
		/// This and the next two overloads bind to the same entry point. Their IntPtr parameters
		/// let either or both arrays be IntPtr.Zero when only one icon size, or only the count, is
		/// wanted.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ExtractIconEx", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern uint ExtractIconEx(
			string lpszFile, int nIconIndex, 
			IntPtr phiconLarge, 
			[Out] uint[] phiconSmall, 
			uint nIcons);
		[DllImport("shell32.dll", EntryPoint="ExtractIconEx", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern uint ExtractIconEx(
			string lpszFile, int nIconIndex, 
			[Out] uint[] phiconLarge, 
			IntPtr phiconSmall, 
			uint nIcons);
		[DllImport("shell32.dll", EntryPoint="ExtractIconEx", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern uint ExtractIconEx(
			string lpszFile, int nIconIndex, 
			IntPtr phiconLarge, 
			IntPtr phiconSmall, 
			uint nIcons);
		[DllImport("shell32.dll", EntryPoint="ExtractIconExA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern uint ExtractIconExA(
			string lpszFile, int nIconIndex, 
			[Out] uint[] phiconLarge, 
			[Out] uint[] phiconSmall, 
			uint nIcons);

		[DllImport("shell32.dll", EntryPoint="ExtractIconExW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint ExtractIconExW(
			string lpszFile, int nIconIndex, 
			[Out] uint[] phiconLarge, 
			[Out] uint[] phiconSmall, 
			uint nIcons);

		/// <summary>
		/// Result needs a capacity of at least MAX_PATH characters. A return above 32 is success;
		/// anything else is an SE_ERR_ style code.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="FindExecutable", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int FindExecutable(string FileName, 
			String Directory, StringBuilder Result);

		[DllImport("shell32.dll", EntryPoint="FindExecutableA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int FindExecutableA(string FileName, 
			String Directory, StringBuilder Result);

		[DllImport("shell32.dll", EntryPoint="FindExecutableW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int FindExecutableW(string FileName, 
			String Directory, StringBuilder Result);

		/// <summary>
		/// pData is passed by ref so the shell can write results back into it, such as the adjusted
		/// position for ABM_QUERYPOS. Its size field must be filled in before the call.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHAppBarMessage", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern uint SHAppBarMessage(uint dwMessage, ref _AppBarData pData);

		/// <summary>
		/// Returns 0 on success. The source and destination path lists in the structure are
		/// double-null-terminated, so even a single path needs one extra terminating character.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHFileOperation", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern int SHFileOperation([In] ref _SHFILEOPSTRUCT lpFileOp);

		[DllImport("shell32.dll", EntryPoint="SHFileOperationA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern int SHFileOperationA([In] ref _SHFILEOPSTRUCTA lpFileOp);

		[DllImport("shell32.dll", EntryPoint="SHFileOperationW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern int SHFileOperationW([In] ref _SHFILEOPSTRUCTW lpFileOp);

		/// <summary>
		/// Frees the name-mapping handle that SHFileOperation produces when FOF_WANTMAPPINGHANDLE
		/// is set.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHFreeNameMappings", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern void SHFreeNameMappings(int hNameMappings);

		/// <summary>
		/// cbFileInfo must be the marshalled size of _SHFILEINFO. The meaning of the return value
		/// depends on uFlags: with SHGFI_SYSICONINDEX it is the system image list handle, and
		/// otherwise nonzero means success.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHGetFileInfo", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern uint SHGetFileInfo(string pszPath, 
			uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
		/// <summary>
		/// Use this overload with SHGFI_PIDL, passing the item ID list pointer as pszPath.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="SHGetFileInfo", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern uint SHGetFileInfo(IntPtr pszPath, 
			uint dwFileAttributes, out _SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

		[DllImport("shell32.dll", EntryPoint="SHGetFileInfoA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern uint SHGetFileInfoA(string pszPath, 
			uint dwFileAttributes, out _SHFILEINFOA psfi, uint cbFileInfo, uint uFlags);

		[DllImport("shell32.dll", EntryPoint="SHGetFileInfoW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern uint SHGetFileInfoW(string pszPath, 
			uint dwFileAttributes, out _SHFILEINFOW psfi, uint cbFileInfo, uint uFlags);

		/// <summary>
		/// Shows the shell's About dialog. A '#' in szApp splits it into the title text and the
		/// first line of the dialog.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ShellAbout", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern int ShellAbout([Elrevia.Vcl.Windows.HWND()] uint Wnd, string szApp, 
			string szOtherStuff, [Elrevia.Vcl.Windows.HICON()] uint Icon);

		[DllImport("shell32.dll", EntryPoint="ShellAboutA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern int ShellAboutA([Elrevia.Vcl.Windows.HWND()] uint Wnd, string szApp, 
			string szOtherStuff, [Elrevia.Vcl.Windows.HICON()] uint Icon);

		[DllImport("shell32.dll", EntryPoint="ShellAboutW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern int ShellAboutW([Elrevia.Vcl.Windows.HWND()] uint Wnd, string szApp, 
			string szOtherStuff, [Elrevia.Vcl.Windows.HICON()] uint Icon);

		/// <summary>
		/// A return above 32 is success; 32 or less is a failure code such as SE_ERR_NOASSOC. The
		/// six ShellExecute overloads share one entry point and differ only in which of Operation,
		/// Parameters and Directory can be IntPtr.Zero. A null Operation uses the file's default
		/// verb.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ShellExecute", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecute([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			string Operation, String FileName, 
			String Parameters, 
			String Directory, int ShowCmd);
		[DllImport("shell32.dll", EntryPoint="ShellExecute", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecute([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			IntPtr Operation, String FileName, 
			String Parameters, 
			String Directory, int ShowCmd);
		[DllImport("shell32.dll", EntryPoint="ShellExecute", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecute([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			string Operation, String FileName, 
			IntPtr Parameters, 
			String Directory, int ShowCmd);
		[DllImport("shell32.dll", EntryPoint="ShellExecute", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecute([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			IntPtr Operation, String FileName, 
			IntPtr Parameters, 
			String Directory, int ShowCmd);
		[DllImport("shell32.dll", EntryPoint="ShellExecute", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecute([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			IntPtr Operation, String FileName, 
			IntPtr Parameters, 
			IntPtr Directory, int ShowCmd);
		[DllImport("shell32.dll", EntryPoint="ShellExecute", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecute([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			string Operation, String FileName, 
			String Parameters, 
			IntPtr Directory, int ShowCmd);
		[DllImport("shell32.dll", EntryPoint="ShellExecuteA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecuteA([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			string Operation, String FileName, 
			String Parameters, 
			String Directory, int ShowCmd);

		[DllImport("shell32.dll", EntryPoint="ShellExecuteW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		[return: Elrevia.Vcl.Windows.HINST()]
		public static extern int ShellExecuteW([Elrevia.Vcl.Windows.HWND()] uint hWnd, 
			string Operation, String FileName, 
			String Parameters, 
			String Directory, int ShowCmd);

		/// <summary>
		/// Returns true on success. On failure, Marshal.GetLastWin32Error gives the reason, because
		/// SetLastError=true captures it.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="ShellExecuteEx", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern Elrevia.Delphi.LongBool ShellExecuteEx([In] ref _SHELLEXECUTEINFO lpExecInfo);

		[DllImport("shell32.dll", EntryPoint="ShellExecuteExA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern Elrevia.Delphi.LongBool ShellExecuteExA([In] ref _SHELLEXECUTEINFOA lpExecInfo);

		[DllImport("shell32.dll", EntryPoint="ShellExecuteExW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern Elrevia.Delphi.LongBool ShellExecuteExW([In] ref _SHELLEXECUTEINFOW lpExecInfo);

		/// <summary>
		/// dwMessage is NIM_ADD, NIM_MODIFY or NIM_DELETE. An icon must be added before it can be
		/// modified or deleted, and later calls must use the same window and identifier in the
		/// data.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint="Shell_NotifyIcon", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		public static extern Elrevia.Delphi.LongBool Shell_NotifyIcon(uint dwMessage, [In] ref _NOTIFYICONDATA lpData);

		[DllImport("shell32.dll", EntryPoint="Shell_NotifyIconA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		public static extern Elrevia.Delphi.LongBool Shell_NotifyIconA(uint dwMessage, [In] ref _NOTIFYICONDATAA lpData);

		[DllImport("shell32.dll", EntryPoint="Shell_NotifyIconW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		public static extern Elrevia.Delphi.LongBool Shell_NotifyIconW(uint dwMessage, [In] ref _NOTIFYICONDATAW lpData);

		#region Class Constructor

		/// <summary>
		/// Initializes the runtime, Windows and Types units in that order before InitializeUnit,
		/// since declarations here use types from those units. RunClassConstructor does nothing for
		/// a constructor that has already run.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			InitializeUnit();
		}

	
		public static void InitializeUnit()
		{
		}
		#endregion
	}
}
