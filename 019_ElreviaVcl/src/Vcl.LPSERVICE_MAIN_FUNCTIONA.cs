/*
 * Same shape as LPSERVICE_MAIN_FUNCTION; the argument vector stays an unmarshaled pointer.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.WinSvc")]
	public delegate void LPSERVICE_MAIN_FUNCTIONA(uint dwNumServicesArgs, IntPtr lpServiceArgVectors);
}
