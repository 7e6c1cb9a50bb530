/*
 * COM binding for a filter interface whose methods return void, so a failing HRESULT surfaces as a
 * .NET exception rather than a return code; member order must match the native vtable.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Microsoft.CSharp;

	[ComImport, Guid("0C733A9B-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Elrevia.Vcl.OleDB")]
	public interface IViewFilterSC {
		void GetFilter(uint HACCESSOR, out uint pcRows, out IntPtr pCompareOps, IntPtr pCriteriaData);
		void GetFilterBindings(out uint pcBindings, out IntPtr prgBindings);
		void SetFilter(uint HACCESSOR, uint cRows, ref uint CompareOps, IntPtr pCriteriaData);
	}
}
