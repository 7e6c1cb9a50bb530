/*
 * Declares service control and entry callback types; the three entry types share one signature, an
 * argument count and a raw pointer.
 */
using System;
namespace Elrevia.Vcl.WinSvc
{
	public delegate void LPHANDLER_FUNCTION(uint dwControl);
	public delegate void LPSERVICE_MAIN_FUNCTION(uint dwNumServicesArgs, nint lpServiceArgVectors);
	public delegate void LPSERVICE_MAIN_FUNCTIONA(uint dwNumServicesArgs, nint lpServiceArgVectors);
	public delegate void LPSERVICE_MAIN_FUNCTIONW(uint dwNumServicesArgs, nint lpServiceArgVectors);
}
