/*
 * Interop declaration of a COM filter factory: both methods take input and output encoding names
 * and data info, return an IDataFilter through an out parameter, and report failures as int
 * HRESULTs.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("70bdde00-c18e-11d0-a9ce-006097942311"), TUnitName("Elrevia.Vcl.UrlMon")]
	public interface IEncodingFilterFactory
	{
		[PreserveSig]
		[return: HRESULT]
		int FindBestFilter(string pwzCodeIn, string pwzCodeOut, _tagDATAINFO info, out IDataFilter DF);
		[PreserveSig]
		[return: HRESULT]
		int GetDefaultFilter(string pwzCodeIn, string pwzCodeOut, _tagDATAINFO info, out IDataFilter DF);
	};
}
