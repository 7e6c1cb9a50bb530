/*
 * Declares COM interfaces for interop: docking-window hosting (window, frame and site), drag-image
 * helpers, drop source and target, and enumerators for extra search entries and item ID lists.
 * Every method keeps PreserveSig, so the caller must check the int HRESULT it returns, because
 * failures never turn into exceptions. Each interface is IUnknown-based, so its declared method
 * order is its vtable order, and reordering or inserting a member sends calls to the wrong native
 * slot.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
	/// <summary>
	/// GetWindow and ContextSensitiveHelp take the first two slots here, in the frame interface and
	/// in the site interface alike, so they must stay first and in this order.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("012dd920-7b26-11d0-8ca9-00a0c92dbfe8"), TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IDockingWindow
	{
		[PreserveSig]
		[return: HRESULT]
		int GetWindow([Out, THandle]out IntPtr wnd);
		[PreserveSig]
		[return: HRESULT]
		int ContextSensitiveHelp(LongBool fEnterMode);
		[PreserveSig]
		[return: HRESULT]
		int ShowDW(LongBool fShow);
		[PreserveSig]
		[return: HRESULT]
		int CloseDW(uint dwReserved);
		/// <summary>
		/// prcBorder is passed by ref, so the native side gets a pointer to the caller's rectangle;
		/// punkToolbarSite is marshaled as a bare IUnknown.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int ResizeBorderDW(ref TRect prcBorder, [MarshalAs(UnmanagedType.IUnknown)]object punkToolbarSite, LongBool fReserved);
	};

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("47d2657a-7b27-11d0-8ca9-00a0c92dbfe8"), TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IDockingWindowFrame
	{
		[PreserveSig]
		[return: HRESULT]
		int GetWindow([Out, THandle]out IntPtr wnd);
		[PreserveSig]
		[return: HRESULT]
		int ContextSensitiveHelp(LongBool fEnterMode);
		[PreserveSig]
		[return: HRESULT]
		int AddToolbar([MarshalAs(UnmanagedType.IUnknown)]object punkSrc, string pwszItem, uint dwAddFlags);
		[PreserveSig]
		[return: HRESULT]
		int RemoveToolbar([MarshalAs(UnmanagedType.IUnknown)]object punkSrc, uint dwRemoveFlags);
		/// <summary>
		/// LPStruct marshals riid as a pointer to a GUID, and the result comes back in ppvObj as an
		/// interface object for the caller to cast.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int FindToolbar(string pwszItem, [MarshalAs(UnmanagedType.LPStruct)]Guid riid, [Out, MarshalAs(UnmanagedType.Interface)]out object ppvObj);
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2a342fc2-7b26-11d0-8ca9-00a0c92dbfe8"), TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IDockingWindowSite
	{
		[PreserveSig]
		[return: HRESULT]
		int GetWindow([Out, THandle]out IntPtr wnd);
		[PreserveSig]
		[return: HRESULT]
		int ContextSensitiveHelp(LongBool fEnterMode);
		[PreserveSig]
		[return: HRESULT]
		int GetBorderDW([MarshalAs(UnmanagedType.IUnknown)]object punkObj, ref TRect prcBorder);
		[PreserveSig]
		[return: HRESULT]
		int RequestBorderSpaceDW([MarshalAs(UnmanagedType.IUnknown)]object punkObj, ref TRect pbw);
		/// <summary>
		/// The rectangle again goes by ref as a pointer, so the native side can both read and
		/// update the caller's copy.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int SetBorderSpaceDW([MarshalAs(UnmanagedType.IUnknown)]object punkObj, ref TRect pbw);
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("DE5BF786-477A-11d2-839D-00C04FD918D0"), TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IDragSourceHelper
	{
		/// <summary>
		/// SHDRAGIMAGE goes by ref, so the struct travels as a pointer; pDataObject is marshaled
		/// in-only as an interface pointer.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int InitializeFromBitmap(ref SHDRAGIMAGE pshdi, [In, MarshalAs(UnmanagedType.Interface)] IDataObject pDataObject);
		[PreserveSig]
		[return: HRESULT]
		int InitializeFromWindow([THandle]IntPtr hwnd, ref TPoint ppt, [In, MarshalAs(UnmanagedType.Interface)] IDataObject pDataObject);
	}
	
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("4657278B-411B-11d2-839A-00C04FD918D0"), TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IDropTargetHelper
	{
		/// <summary>
		/// In this interface the point goes by ref and dwEffect by value, the reverse of
		/// IDropTarget below, so the two signatures are not interchangeable.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int DragEnter([THandle]IntPtr hwndTarget, [In, MarshalAs(UnmanagedType.Interface)] IDataObject pDataObject, ref TPoint ppt, uint dwEffect);
		[PreserveSig]
		[return: HRESULT]
		int DragLeave();
		[PreserveSig]
		[return: HRESULT]
		int DragOver(ref TPoint ppt, uint dwEffect);
		[PreserveSig]
		[return: HRESULT]
		int Drop([In, MarshalAs(UnmanagedType.Interface)] IDataObject pDataObject, ref TPoint ppt, uint dwEffect);
		[PreserveSig]
		[return: HRESULT]
		int Show(LongBool fShow);
	}

	[ComImport, Guid("0E700BE1-9DB6-11D1-A1CE-00C04FD75D13"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IEnumExtraSearch
	{
		/// <summary>
		/// The marshaler sizes rgelt from celt, the first parameter, and pceltFetched reports how
		/// many entries were actually filled.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] tagEXTRASEARCH[] rgelt, out uint pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(uint celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumExtraSearch ppEnum);
	}

	[ComImport, Guid("000214F2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.ShlObj")]
	public interface IEnumIDList
	{
		/// <summary>
		/// Item ID lists come back as raw IntPtr values that the marshaler neither copies nor
		/// frees, so releasing them is left to the caller.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] rgelt, out uint pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(uint celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumIDList ppenum);
	}

	/// <summary>
	/// A data source must implement IDropSource to access information about the status of a drag-and-drop operation.
	/// The interface provides methods used to determine which drag action is indicated by the current state of the mouse button
	/// and keyboard modifiers and to provide feedback to the user. This interface must be implemented by every object used
	/// as the source for data in a drag-and-drop operation.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000121-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IDropSource
	{
		/// <summary>
		/// fEscapePressed and grfKeyState describe the current key and button state, and the caller
		/// reads the HRESULT directly.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int QueryContinueDrag(LongBool fEscapePressed, int grfKeyState);
		
		[PreserveSig]
		[return: HRESULT]
		int GiveFeedback(int dwEffect);
	}

	/// <summary>
	/// A potential drop-target object must implement IDropTarget, which defines methods for indicating
	/// whether data can be dropped on a potential drop target and for loading the data if and when it is dropped.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000122-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IDropTarget
	{
		/// <summary>
		/// TPoint is passed by value and dwEffect by ref, so the callee can rewrite the effect
		/// value the caller sees after the call.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int DragEnter([In, MarshalAs(UnmanagedType.Interface)] IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect);
		[PreserveSig]
		[return: HRESULT]
		int DragOver(int grfKeyState, TPoint pt, ref int dwEffect);

		[PreserveSig]
		[return: HRESULT]
		int DragLeave();

		/// <summary>
		/// Drop uses DragEnter's parameter layout, including the ref effect that the callee can
		/// update.
		/// </summary>
		[PreserveSig]
		[return: HRESULT]
		int Drop([In, MarshalAs(UnmanagedType.Interface)] IDataObject dataObj, int grfKeyState, TPoint pt, ref int dwEffect);
	} 
}
