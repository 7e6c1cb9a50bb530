/*
 * Declares COM interop for a URL binding and the callback that follows its progress. Both
 * interfaces are IUnknown-based, and their methods fill vtable slots in declaration order, so that
 * sequence must not change.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActiveX;
namespace Elrevia.Vcl.UrlMon
{

	/// <summary>
	/// The interface is IUnknown-based, and each HRESULT is returned as the int result
	/// because PreserveSig is set.
	/// </summary>
	[ComImport, Guid("79eac9c1-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBindStatusCallback
	{
		[PreserveSig]
		[return: HRESULT]
		int OnStartBinding(uint dwReserved, IBinding pib);
		[PreserveSig]
		[return: HRESULT]
		int GetPriority([Out] out int nPriority);
		[PreserveSig]
		[return: HRESULT]
		int OnLowResource(uint reserved);
		[PreserveSig]
		[return: HRESULT]
		int OnProgress(uint ulProgress, uint ulProgressMax, uint ulStatusCode, [MarshalAs(UnmanagedType.LPWStr)] string szStatusText);
		[PreserveSig]
		[return: HRESULT]
		int OnStopBinding([HRESULT] int hresult, string szError);
		[PreserveSig]
		[return: HRESULT]
		int GetBindInfo([Out] out uint grfBINDF, ref _tagBINDINFO bindinfo);
		[PreserveSig]
		[return: HRESULT]
		int OnDataAvailable(uint grfBSCF, uint dwSize, ref tagFORMATETC formatetc, ref tagSTGMEDIUM stgmed);
		[PreserveSig]
		[return: HRESULT]
		int OnObjectAvailable([In, MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, nint punk);
	}

	[ComImport, Guid("79eac9c0-baf9-11ce-8c82-00aa004ba90b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBinding
	{
		[PreserveSig]
		[return: HRESULT]
		int Abort();
		[PreserveSig]
		[return: HRESULT]
		int Suspend();
		[PreserveSig]
		[return: HRESULT]
		int Resume();
		[PreserveSig]
		[return: HRESULT]
		int SetPriority(int nPriority);
		[PreserveSig]
		[return: HRESULT]
		int GetPriority(out int nPriority);
		[PreserveSig]
		[return: HRESULT]
		int GetBindResult([Out] out System.Guid clsidProtocol, [Out] out uint dwResult, [Out, MarshalAs(UnmanagedType.LPWStr)] out string szResult, uint dwReserved);
	}

}
