/*
 * Declares a four-method COM interface bound by vtable order, with each method returning its
 * HRESULT as an int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[ComImport]
	[TUnitName("Elrevia.Vcl.UrlMon")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("B15B8DC1-C7E1-11d0-8680-00AA00BDCB71")]
	public interface ISoftDistExt
	{
		/// <summary>
		/// szCDFURL carries no MarshalAs, so it uses the default COM string marshaling, a BSTR,
		/// unlike the LPWStr parameters below.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int ProcessSoftDist(string szCDFURL, IntPtr SoftDistElement, ref _tagSOFTDISTINFO lpdsi);

		/// <summary>
		/// szCodeBase is marshaled in both directions as an LPWStr, so text the callee writes comes
		/// back as a new managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetFirstCodeBase([MarshalAs(UnmanagedType.LPWStr)] ref string szCodeBase, [In] ref uint dwMaxSize);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int GetNextCodeBase([MarshalAs(UnmanagedType.LPWStr)] ref string szCodeBase, [In] ref uint dwMaxSize);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT]
		int AsyncInstallDistributionUnit(IBindCtx bc, IntPtr pvReserved, uint flags, [In] ref _tagCODEBASEHOLD cbh);
	}
}
