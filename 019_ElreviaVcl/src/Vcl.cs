/*
 * COM interop bindings for two view-object interfaces and a rowset interface. All are
 * IUnknown-based and use PreserveSig, so each method returns its HRESULT as an int that the caller
 * must test. Declared method order is the vtable order and must not change.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using Elrevia.Vcl.ActiveX;
	using Elrevia.Vcl.Types;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[ComImport, Guid("0000010D-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IViewObject {
		/// <summary>
		/// The bounds, aspect and target-device arguments are raw pointers, so the caller owns and
		/// supplies that memory.
		/// </summary>
		[PreserveSig][return: HRESULT]
		int Draw(int dwDrawAspect, int lindex, IntPtr pvAspect, IntPtr ptd, [THandle] IntPtr hicTargetDev, [THandle] IntPtr hdcDraw, IntPtr prcBounds, IntPtr prcWBounds, TContinueFunc fnContinue, [THandle] IntPtr dwContinue);

		[PreserveSig][return: HRESULT]
		int GetColorSet(int dwDrawAspect, int lindex, IntPtr pvAspect, IntPtr ptd, [THandle] IntPtr hicTargetDev, out IntPtr colorSet);

		[PreserveSig][return: HRESULT]
		int Freeze(int dwDrawAspect, int lindex, IntPtr pvAspect, out int dwFreeze);

		[PreserveSig][return: HRESULT]
		int Unfreeze(int dwFreeze);

		[PreserveSig][return: HRESULT]
		int SetAdvise(int aspects, int advf, [In, MarshalAs(UnmanagedType.Interface)] IAdviseSink advSink);

		/// <summary>
		/// pAspects and pAdvf are raw pointers rather than out ints, so the caller provides their
		/// storage.
		/// </summary>
		[PreserveSig][return: HRESULT]
		int GetAdvise(IntPtr pAspects, IntPtr pAdvf, out IAdviseSink advSink);
	}

	/// <summary>
	/// Lists IViewObject's six methods in the same order before GetExtent, since interop interfaces
	/// do not inherit base vtable slots. Draw's dwContinue here is a 32-bit int, where IViewObject
	/// uses a handle-sized IntPtr.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00000127-0000-0000-C000-000000000046"), TUnitName("Elrevia.Vcl.ActiveX")]
	public interface IViewObject2 {
		[PreserveSig][return: HRESULT]
		int Draw(int dwDrawAspect, int lindex, IntPtr pvAspect, IntPtr ptd, [THandle] IntPtr hicTargetDev, [THandle] IntPtr hdcDraw, IntPtr prcBounds, IntPtr prcWBounds, TContinueFunc fnContinue, int dwContinue);

		[PreserveSig][return: HRESULT]
		int GetColorSet(int dwDrawAspect, int lindex, IntPtr pvAspect, IntPtr ptd, [THandle] IntPtr hicTargetDev, out IntPtr colorSet);

		[PreserveSig][return: HRESULT]
		int Freeze(int dwDrawAspect, int lindex, IntPtr pvAspect, out int dwFreeze);

		[PreserveSig][return: HRESULT]
		int Unfreeze(int dwFreeze);

		[PreserveSig][return: HRESULT]
		int SetAdvise(int aspects, int advf, [In, MarshalAs(UnmanagedType.Interface)] IAdviseSink advSink);

		[PreserveSig][return: HRESULT]
		int GetAdvise(IntPtr pAspects, IntPtr pAdvf, out IAdviseSink advSink);

		/// <summary>
		/// The extent is written into the out TPoint.
		/// </summary>
		[PreserveSig][return: HRESULT]
		int GetExtent(int dwDrawAspect, int lindex, IntPtr ptd, out TPoint size);
	}

	/// <summary>
	/// Same interface ID as IViewRowsetSC; this form returns HRESULTs instead of throwing.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.OleDB"), Guid("0C733A97-2A1C-11CE-ADE5-00AA0044773D")]
	public interface IViewRowset {
		[PreserveSig][return: HRESULT]
		int GetSpecification([MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppObject);

		[PreserveSig][return: HRESULT]
		int OpenViewRowset([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);
	}
}
