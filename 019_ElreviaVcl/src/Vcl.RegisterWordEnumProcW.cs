/*
 * Both strings are marshaled as LPWStr, meaning null-terminated UTF-16, unlike the plain and A
 * variants; lpData stays a raw pointer.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Imm")]
	public delegate int RegisterWordEnumProcW([MarshalAs(UnmanagedType.LPWStr)] string lpReading, uint dwStyle, [MarshalAs(UnmanagedType.LPWStr)] string lpszString, IntPtr lpData);
}
