using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActiveX;
namespace Elrevia.Vcl.UrlMon
{

	/// <summary>
	/// No InterfaceType is given, so COM interop's default interface kind applies, and HRESULT
	/// failures are raised as exceptions because PreserveSig is absent.
	/// </summary>
	[ComImport, Guid("79eac9c1-baf9-11ce-8c82-00aa004ba90b")]
	public interface IBindStatusCallback
	{
		[return: HRESULT]
		int OnStartBinding(uint dwReserved, IBinding pib);
		[return: HRESULT]
		int GetPriority([Out] out object nPriority);
		[return: HRESULT]
		int OnLowResource(uint reserved);
		[return: HRESULT]
		int OnProgress(uint ulProgress, uint ulProgressMax, uint ulStatusCode, string szStatusText);
		[return: HRESULT]
		int OnStopBinding([HRESULT] int hresult, string szError);
		[return: HRESULT]
		int GetBindInfo([Out] out uint grfBINDF, ref _tagBINDINFO bindinfo);
		[return: HRESULT]
		int OnDataAvailable(uint grfBSCF, uint dwSize, ref tagFORMATETC formatetc, ref tagSTGMEDIUM stgmed);
		[return: HRESULT]
		int OnObjectAvailable([In, MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, nint punk);
	}

	/// <summary>
	/// Method order defines vtable slots and must match the native interface.
	/// </summary>
	[ComImport, Guid("79eac9c0-baf9-11ce-8c82-00aa004ba90b")]
	public interface IBinding
	{
		[return: HRESULT]
		int Abort();
		[return: HRESULT]
		int Suspend();
		[return: HRESULT]
		int Resume();
		[return: HRESULT]
		int SetPriority(int nPriority);
		[return: HRESULT]
		int GetPriority(out int nPriority);
		[return: HRESULT]
		int GetBindResult([Out] out System.Guid clsidProtocol, [Out] out uint dwResult, [Out] out string szResult, uint dwReserved);
	}

}
