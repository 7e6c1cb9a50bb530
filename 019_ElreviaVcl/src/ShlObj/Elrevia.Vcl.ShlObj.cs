/*
 * Declares COM interop definitions for shell features: a folder-browse callback plus interfaces
 * for the active desktop, auto-complete, common-dialog browsing, context menus and copy hooks.
 * Each interface is ComImport with a fixed GUID and InterfaceType 1 (InterfaceIsIUnknown), so its
 * methods fill vtable slots in declared order after IUnknown's three. PreserveSig keeps each
 * HRESULT as the int return instead of turning failures into exceptions, so callers must check it.
 * The numbered versions repeat earlier methods rather than inheriting, because a ComImport
 * interface does not take a base .NET interface's methods into its vtable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using TRect = Elrevia.Vcl.Types.TRect;
namespace Elrevia.Vcl.ShlObj
{
/// <summary>
/// The dialog window arrives as uint under [HWND], along with a message code and two int values.
/// </summary>
public delegate int BFFCALLBACK([HWND] uint Wnd, uint uMsg, int lParam, int lpData);

/// <summary>
/// Member order is vtable order; inserting or reordering a method shifts every later slot and calls
/// the wrong native function.
/// </summary>
[
 ComImport,
 InterfaceType((ComInterfaceType)1), 
 Guid("F490EB00-1240-11D1-9888-006097DEACF9")]
public interface IActiveDesktop
{
  [PreserveSig()]
  [return: HRESULT]
  int ApplyChanges(uint dwFlags);

  /// <summary>
  /// The StringBuilder is the output buffer and cchWallpaper tells the callee its size in
  /// characters, so the two must agree.
  /// </summary>
  [PreserveSig()]
  [return: HRESULT]
  int GetWallpaper(StringBuilder pwszWallpaper, uint cchWallpaper, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int SetWallpaper(string pwszWallpaper, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int GetWallpaperOptions(ref _tagWALLPAPEROPT pwpo, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int SetWallpaperOptions(ref _tagWALLPAPEROPT pwpo, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int GetPattern(StringBuilder pwszPattern, uint cchPattern, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int SetPattern(string pwszPattern, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int GetDesktopItemOptions(ref _tagCOMPONENTSOPT pco, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int SetDesktopItemOptions(ref _tagCOMPONENTSOPT pco, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int AddDesktopItem(ref _tagCOMPONENT pcomp, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int AddDesktopItemWithUI([HWND] uint hwnd, ref _tagCOMPONENT pcomp, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int ModifyDesktopItem(ref _tagCOMPONENT pcomp, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int RemoveDesktopItem(ref _tagCOMPONENT pcomp, uint dwReserved);

  /// <summary>
  /// The count comes back through the ref int, because the return value carries the HRESULT.
  /// </summary>
  [PreserveSig()]
  [return: HRESULT]
  int GetDesktopItemCount(ref int lpiCount, uint dwReserved);

  /// <summary>
  /// pcomp is ref, so the callee fills in the caller's _tagCOMPONENT.
  /// </summary>
  [PreserveSig()]
  [return: HRESULT]
  int GetDesktopItem(int nComponent, ref _tagCOMPONENT pcomp, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int GetDesktopItemByID(uint dwID, ref _tagCOMPONENT pcomp, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int GenerateDesktopItemHtml(string pwszFileName, ref _tagCOMPONENT pcomp, uint dwReserved);

  [PreserveSig()]
  [return: HRESULT]
  int AddUrl([HWND] uint hwnd, string pszSource, ref _tagCOMPONENT pcomp, uint dwFlags);

  [PreserveSig()]
  [return: HRESULT]
  int GetDesktopItemBySource(string pwszSource, ref _tagCOMPONENT pcomp, uint dwReserved);
}

[
 ComImport,
 InterfaceType((ComInterfaceType)1), 
 Guid("00BB2762-6A77-11D0-A535-00C04FD7D062")]
public interface IAutoComplete
{
  /// <summary>
  /// The registry-path and quick-complete arguments are raw IntPtr, so the caller marshals those
  /// strings and keeps them alive across the call.
  /// </summary>
  [PreserveSig()]
  [return: HRESULT]
  int Init([HWND] uint hwndEdit, System.Runtime.InteropServices.UCOMIEnumString punkACL, IntPtr pwszRegKeyPath, IntPtr pwszQuickComplete);

  /// <summary>
  /// LongBool is the four-byte boolean the native signature uses.
  /// </summary>
  [PreserveSig()]
  [return: HRESULT]
  int Enable(LongBool fEnable);
}

/// <summary>
/// Init and Enable are repeated first, so SetOptions and GetOptions land in the slots after them.
/// </summary>
[
 ComImport,
 Guid("EAC04BC0-3791-11d2-BB95-0060977B464C"),
 InterfaceType((ComInterfaceType)1)]
public interface IAutoComplete2
{
  [PreserveSig()]
  [return: HRESULT]
  int Init([HWND] uint hwndEdit, System.Runtime.InteropServices.UCOMIEnumString punkACL, IntPtr pwszRegKeyPath, IntPtr pwszQuickComplete);

  [PreserveSig()]
  [return: HRESULT]
  int Enable(LongBool fEnable);

  [PreserveSig()]
  [return: HRESULT]
  int SetOptions(uint dwFlag);

  /// <summary>
  /// The options come back through the ref uint, with the HRESULT as the return value.
  /// </summary>
  [PreserveSig()]
  [return: HRESULT]
  int GetOptions(ref uint dwFlag);
}

/// <summary>
/// Each IShellView is ref but marked [In], so it is marshaled only into the call and not copied
/// back.
/// </summary>
[
 ComImport,
 Guid("000214F1-0000-0000-C000-000000000046"),
 InterfaceType((ComInterfaceType)1)]
public interface ICommDlgBrowser
{
  [PreserveSig()]
  [return: HRESULT]
  int OnDefaultCommand([In] ref IShellView ppshv);

  [PreserveSig()]
  [return: HRESULT]
  int OnStateChange([In] ref IShellView ppshv, uint Change);

  [PreserveSig()]
  [return: HRESULT]
  int IncludeObject([In] ref IShellView ppshv, IntPtr pidl);
}

[
 ComImport,
 Guid("000214E4-0000-0000-C000-000000000046"),
 InterfaceType((ComInterfaceType)1)]
public interface IContextMenu
{
  [PreserveSig()]
  [return: HRESULT]
  int QueryContextMenu([HMENU] uint Menu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags);

  [PreserveSig()]
  [return: HRESULT]
  int InvokeCommand(ref _CMINVOKECOMMANDINFO lpici);

  /// <summary>
  /// pszName is a raw pointer, so the caller supplies a buffer whose size cchMax gives.
  /// </summary>
  [PreserveSig()]
  [return: HRESULT]
  int GetCommandString(uint idCmd, uint uType, IntPtr pwReserved, IntPtr pszName, uint cchMax);
}

/// <summary>
/// Repeats IContextMenu's three methods in the same order before HandleMenuMsg, keeping the vtable
/// layout.
/// </summary>
[
 ComImport,
 Guid("000214F4-0000-0000-C000-000000000046"),
 InterfaceType((ComInterfaceType)1)]
public interface IContextMenu2
{
  [PreserveSig()]
  [return: HRESULT]
  int QueryContextMenu([HMENU] uint Menu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags);

  [PreserveSig()]
  [return: HRESULT]
  int InvokeCommand(ref _CMINVOKECOMMANDINFO lpici);

  [PreserveSig()]
  [return: HRESULT]
  int GetCommandString(uint idCmd, uint uType, IntPtr pwReserved, IntPtr pszName, uint cchMax);

  [PreserveSig()]
  [return: HRESULT]
  int HandleMenuMsg(uint uMsg, IntPtr WParam, IntPtr LParam);
}

/// <summary>
/// Adds HandleMenuMsg2, whose ref IntPtr returns a message result separately from the HRESULT.
/// </summary>
[
 ComImport,
 InterfaceType((ComInterfaceType)1), 
 Guid("BCFCE0A0-EC17-11d0-8D10-00A0C90F2719")]
public interface IContextMenu3
{
  [PreserveSig()]
  [return: HRESULT]
  int QueryContextMenu([HMENU] uint Menu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags);

  [PreserveSig()]
  [return: HRESULT]
  int InvokeCommand(ref _CMINVOKECOMMANDINFO lpici);

  [PreserveSig()]
  [return: HRESULT]
  int GetCommandString(uint idCmd, uint uType, IntPtr pwReserved, IntPtr pszName, uint cchMax);

  [PreserveSig()]
  [return: HRESULT]
  int HandleMenuMsg(uint uMsg, IntPtr WParam, IntPtr LParam);

  [PreserveSig()]
  [return: HRESULT]
  int HandleMenuMsg2(uint uMsg, IntPtr wParam, IntPtr lParam, ref IntPtr lpResult);
}

/// <summary>
/// CopyCallback returns a plain uint rather than an HRESULT, since no HRESULT attribute is applied.
/// </summary>
[
 ComImport,
 Guid("000214EF-0000-0000-C000-000000000046"),
 InterfaceType((ComInterfaceType)1)]
public interface ICopyHookA
{
  /// <summary>
  /// Strings marshal as LPStr, so they are always ANSI whatever the platform's character set.
  /// </summary>
  [PreserveSig()]
  uint CopyCallback([HWND] uint Wnd, uint wFunc, uint wFlags, [MarshalAs(UnmanagedType.LPStr)] string pszSrcFile, uint dwSrcAttribs, [
    MarshalAs(UnmanagedType.LPStr)] string pszDestFile, uint dwDestAttribs);
}

/// <summary>
/// Unlike ICopyHookA, the strings marshal as LPTStr, whose width follows the platform's default
/// character set.
/// </summary>
[
 ComImport,
 Guid("000214FC-0000-0000-C000-000000000046"),
 InterfaceType((ComInterfaceType)1)]
public interface ICopyHookW
{
  [PreserveSig()]
  uint CopyCallback([HWND] uint Wnd, uint wFunc, uint wFlags, [MarshalAs(UnmanagedType.LPTStr)] string pszSrcFile, uint dwSrcAttribs, [
    MarshalAs(UnmanagedType.LPTStr)] string pszDestFile, uint dwDestAttribs);
}
} // Elrevia.Vcl.ShlObj
