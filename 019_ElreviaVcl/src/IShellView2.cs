/*
 * Declares a COM interface whose first thirteen methods repeat the base view declaration slot for
 * slot. An imported IUnknown interface gets its vtable only from its own members, not from
 * inherited .NET interfaces. Four further methods follow in native order. Every method uses
 * PreserveSig, so each HRESULT comes back as an int for the caller to check.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("88E39E80-3578-11CF-AE69-08002B2E1262")]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IShellView2
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetWindow([THandle] out IntPtr wnd);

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

		/// <summary>
		/// PrevView is typed as the base view interface, so any object passed here is marshaled
		/// through that interface's IID.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int CreateViewWindow(IShellView PrevView, ref FOLDERSETTINGS FolderSettings, IShellBrowser ShellBrowser, ref TRect Rect, [THandle] out IntPtr Wnd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int DestroyViewWindow();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetCurrentInfo(out FOLDERSETTINGS FolderSettings);

		/// <summary>
		/// Here lpfnAddPage is passed by value, as the native slot expects the function pointer itself.
		/// The signature must keep matching the native declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int AddPropertySheetPages(uint Reseved, LPFNADDPROPSHEETPAGE lpfnAddPage, [THandle] IntPtr lParam);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SaveViewState();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SelectItem(IntPtr pidl, uint flags);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetItemObject(uint Item, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object IPtr);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetView(IntPtr pvid, uint uView);

		/// <summary>
		/// SV2CreateParams is passed by reference, so the callee sees the caller's structure and
		/// can update it. The struct layout must match the native one field for field.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int CreateViewWindow2(ref _SV2CVW2_PARAMS SV2CreateParams);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int HandleRename(IntPtr pidlNew);

		/// <summary>
		/// Point is passed by ref, so the caller needs a TPoint variable even if the position is
		/// not meant to change.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SelectAndPositionItem(IntPtr pidlItem, uint uFlags, ref TPoint Point);
	}
}
