using System;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
namespace Elrevia.Vcl.WinInet
{

	/// <summary>
	/// Enumeration callback; returning false stops the enumeration.
	/// </summary>
	public delegate LongBool GOPHER_ATTRIBUTE_ENUMERATOR(GOPHER_ATTRIBUTE_TYPE lpAttributeInfo, uint dwError);

	/// <summary>
	/// The context is passed by value, and the status information is only valid for
	/// lpvStatusInformation plus dwStatusInformationLength bytes during the call.
	/// </summary>
	public delegate void INTERNET_STATUS_CALLBACK(nint hInet, uint dwContext, uint dwInternetStatus, nint lpvStatusInformation, uint dwStatusInformationLength);

	public delegate uint PFN_AUTH_NOTIFY(uint dwContext, uint dwReturn, nint lpReserved);

	public delegate uint PFN_DIAL_HANDLER([HWND()] uint A, string B, uint C, ref uint D);

}
