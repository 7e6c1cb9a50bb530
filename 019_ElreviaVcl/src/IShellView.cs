/*
 * Declares a COM interface imported with InterfaceIsIUnknown, so its thirteen methods map to
 * vtable slots in the order written and must not be rearranged. All of them return an HRESULT as
 * an int under PreserveSig. Out parameters such as the window handle should be read only after
 * that value reports success.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("000214E3-0000-0000-C000-000000000046")]
	[TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IShellView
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

		/// <summary>
		/// A plain bool parameter marshals by default as a four-byte Win32 BOOL.
		/// </summary>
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
		int CreateViewWindow(IShellView PrevView, ref FOLDERSETTINGS FolderSettings, IShellBrowser ShellBrowser, ref TRect Rect, [THandle] out IntPtr Wnd);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int DestroyViewWindow();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetCurrentInfo(out FOLDERSETTINGS FolderSettings);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int AddPropertySheetPages(uint Reseved, LPFNADDPROPSHEETPAGE lpfnAddPage, [THandle] IntPtr lParam);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SaveViewState();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int SelectItem(IntPtr pidl, uint flags);

		/// <summary>
		/// iid is marshaled as a pointer to a GUID. The interface pointer returned in IPtr is
		/// wrapped as a runtime callable object, so it is usable only when the HRESULT reports
		/// success.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetItemObject(uint Item, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, [MarshalAs(UnmanagedType.Interface)] out object IPtr);
	}
}
