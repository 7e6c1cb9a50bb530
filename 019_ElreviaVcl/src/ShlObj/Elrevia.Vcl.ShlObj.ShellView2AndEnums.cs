/*
 * Declares COM interop for a shell folder view and a URL search hook, plus byte enums of shell
 * command, control and activation codes. Every method has PreserveSig, so a failure comes back as
 * the int HRESULT rather than an exception, and callers must test it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
namespace Elrevia.Vcl.ShlObj
{
  
	/// <summary>
	/// Methods map to vtable slots in declaration order, so the inherited window and view methods
	/// are redeclared here in sequence ahead of the view-2 ones; reordering, removing or inserting
	/// one makes every later call land on the wrong slot.
	/// </summary>
	[ComImport, Guid("88E39E80-3578-11CF-AE69-08002B2E1262"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellView2
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetWindow([HWND(), Out] out uint wnd);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int ContextSensitiveHelp(LongBool fEnterMode);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int TranslateAccelerator(ref tagMSG Msg);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int EnableModeless(bool Enable);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int UIActivate(uint State);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int Refresh();
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int CreateViewWindow(IShellView PrevView, ref FOLDERSETTINGS FolderSettings, IShellBrowser ShellBrowser, ref Elrevia.Vcl.Types.TRect Rect, [HWND(), Out] out uint Wnd);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int DestroyViewWindow();
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetCurrentInfo([Out] out FOLDERSETTINGS FolderSettings);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int AddPropertySheetPages(uint Reseved, Elrevia.Vcl.CommCtrl.LPFNADDPROPSHEETPAGE lpfnAddPage, int lParam);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SaveViewState();
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SelectItem(nint pidl, uint flags);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetItemObject(uint Item, [MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, [MarshalAs(UnmanagedType.Interface), Out] out object IPtr);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetView(nint pvid, uint uView);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int CreateViewWindow2(ref _SV2CVW2_PARAMS SV2CreateParams);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int HandleRename(nint pidlNew);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SelectAndPositionItem(nint pidlItem, uint uFlags, ref Elrevia.Vcl.Types.TPoint Point);
	}

	[ComImport, Guid("AC60F6A0-0FD9-11D0-99CB-00C04FD64497"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IURLSearchHook
	{
		/// <summary>
		/// The buffer goes as a raw pointer with its size, so no string marshalling happens and the
		/// caller supplies the memory the hook writes into.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int Translate(nint lpwszSearchURL, uint cchBufferSize);
	}

	public enum TSBCMDIDEnums : byte
	{
		SBCMDID_ENABLESHOWTREE = 0,
		SBCMDID_SHOWCONTROL = 1,
		SBCMDID_CANCELNAVIGATION = 2,
		SBCMDID_MAYSAVECHANGES = 3,
		SBCMDID_SETHLINKFRAME = 4,
		SBCMDID_ENABLESTOP = 5,
		SBCMDID_OPTIONS = 6,
	}

	public enum TSBOEnums : byte
	{
		SBO_DEFAULT = 0,
		SBO_NOBROWSERPAGES = 1,
	}

	public enum TSBSCEnums : byte
	{
		SBSC_HIDE = 0,
		SBSC_SHOW = 1,
		SBSC_TOGGLE = 2,
		SBSC_QUERY = 3,
	}

	public enum TSHDVIDEnums : byte
	{
		SHDVID_SETPROGRESSPOS = 0,
		SHDVID_SETPROGRESSRANGE = 1,
		SHDVID_SETSTATUSTEXT = 2,
		SHDVID_REFRESH = 3,
		SHDVID_STOP = 4,
		SHDVID_UPDATECOMMANDS = 5,
		SHDVID_SETTITLE = 6,
		SHDVID_FINALTITLEAVAIL = 7,
		SHDVID_STARTLOAD = 8,
		SHDVID_STOPLOAD = 9,
		SHDVID_CCALLBACK = 10,
		SHDVID_MENUEXEC = 11,
		SHDVID_MENUQS = 12,
	}

	/// <summary>
	/// UIActivate takes its state as a plain uint, so one of these values needs a cast to be passed
	/// there.
	/// </summary>
	public enum TSVUIAEnums : byte
	{
		SVUIA_DEACTIVATE = 0,
		SVUIA_ACTIVATE_NOFOCUS = 1,
		SVUIA_ACTIVATE_FOCUS = 2,
		SVUIA_INPLACEACTIVATE = 3,
	}

	public enum tagDTI_ADTIWUI : byte
	{
		DTI_ADDUI_DEFAULT = 0,
		DTI_ADDUI_DISPSUBWIZARD = 1,
	}

}
