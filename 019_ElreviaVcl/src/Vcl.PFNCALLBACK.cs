/*
 * Callback taking two uint codes and six handle-sized IntPtr values, each marked THandle, and
 * returning a handle-marked IntPtr.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.DDEml")][return: THandle]
	public delegate IntPtr PFNCALLBACK(uint CallType, uint Fmt, [THandle] IntPtr Conv, [THandle] IntPtr hsz1, [THandle] IntPtr hsz2, [THandle] IntPtr Data, [THandle] IntPtr Data1, [THandle] IntPtr Data2);
}
