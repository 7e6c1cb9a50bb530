/*
 * Void callback given an argument count and a raw pointer to the argument vectors.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.WinSvc")]
	public delegate void LPSERVICE_MAIN_FUNCTION(uint dwNumServicesArgs, IntPtr lpServiceArgVectors);
}
