/*
 * COM name enumerator for interop in the Next, Skip, Reset, Clone pattern; Next hands back a name
 * in a StringBuilder with a fetched count, and each call returns an int HRESULT.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
	[ComImport, Guid("51372AF2-CAE7-11CF-BE81-00AA00A2FA25"), TUnitName("Elrevia.Vcl.Mtx"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumNames
	{
		[PreserveSig]
		[return: HRESULT]
		int Next(uint celt, [Out]out System.Text.StringBuilder rgname, out uint pceltFetched);
		[PreserveSig]
		[return: HRESULT]
		int Skip(uint celt);
		[PreserveSig]
		[return: HRESULT]
		int Reset();
		[PreserveSig]
		[return: HRESULT]
		int Clone(out IEnumNames enm);
	};
}
