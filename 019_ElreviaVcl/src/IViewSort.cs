/*
 * COM binding whose two methods keep their HRESULT as an int return through PreserveSig, so
 * callers must check it; column and order arrays travel as raw pointers.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.OleDB")]
	[Guid("0C733A9A-2A1C-11CE-ADE5-00AA0044773D")]
	public interface IViewSort {
		[PreserveSig][return: HRESULT]
		int GetSortOrder(out uint pcValues, out IntPtr prgColumns, out IntPtr prgOrders);

		[PreserveSig][return: HRESULT]
		int SetSortOrder(uint cValues, IntPtr rgColumns, IntPtr rgOrders);
	}
}
