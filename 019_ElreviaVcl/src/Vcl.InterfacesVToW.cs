/*
 * COM interop bindings for five IUnknown-based interfaces; each method list follows native vtable
 * order, so members must not be reordered. Only IViewSortSC uses void methods, which turn failing
 * HRESULTs into exceptions; the rest return ints that callers must test.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	/// <summary>
	/// Carries the same interface ID as IViewSort; the two differ only in how errors reach the
	/// caller.
	/// </summary>
	[ComImport, TUnitName("Elrevia.Vcl.OleDB"), Guid("0C733A9A-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IViewSortSC {
		void GetSortOrder(out uint pcValues, out IntPtr prgColumns, out IntPtr prgOrders);
		void SetSortOrder(uint cValues, IntPtr rgColumns, IntPtr rgOrders);
	}

	[ComImport, Guid("A35E20C2-837D-11D0-9E9F-00A02457621F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IWeakRef {
		[PreserveSig]
		int ChangeWeakCount(int delta);

		[PreserveSig]
		int ReleaseKeepAlive([MarshalAs(UnmanagedType.IUnknown)] object unkReleased, int reserved);
	}

	/// <summary>
	/// QueryOption has the same signature as in IWinInetInfo and comes first; Buffer is a raw
	/// pointer the caller allocates, and cbBuf is passed by reference so the callee can update it.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.UrlMon"), Guid("79eac9d8-bafa-11ce-8c82-00aa004ba90b")]
	public interface IWinInetHttpInfo {
		[PreserveSig][return: HRESULT]
		int QueryOption(uint dwOption, IntPtr Buffer, ref uint cbBuf);

		[PreserveSig][return: HRESULT]
		int QueryInfo(uint dwOption, IntPtr Buffer, ref uint cbBuf, ref uint dwFlags, ref uint dwReserved);
	}

	[ComImport, TUnitName("Elrevia.Vcl.UrlMon"), Guid("79eac9d6-bafa-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWinInetInfo {
		[PreserveSig][return: HRESULT]
		int QueryOption(uint dwOption, IntPtr Buffer, ref uint cbBuf);
	}

	[ComImport, Guid("79eac9d5-bafa-11ce-8c82-00aa004ba90b"), TUnitName("Elrevia.Vcl.UrlMon"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWindowForBindingUI {
		/// <summary>
		/// guidReason is passed by pointer through LPStruct, and the window handle returns through
		/// the out parameter.
		/// </summary>
		[PreserveSig][return: HRESULT]
		int GetWindow([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidReason, [THandle] out IntPtr phwnd);
	}
}
