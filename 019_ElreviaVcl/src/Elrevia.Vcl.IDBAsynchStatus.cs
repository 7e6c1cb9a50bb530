/*
 * Declares the OLE DB IDBAsynchStatus interface twice under the same GUID. One form returns
 * HRESULTs, and the SC form lets the runtime turn failing HRESULTs into exceptions. Both forms
 * describe one vtable, so their method order must stay identical.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[ComImport()]
	[Guid("0C733A95-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IDBAsynchStatus
	{
		[PreserveSig()]
		[return: HRESULT()]
		int Abort( uint HCHAPTER,  uint eOperation);
		
		/// <summary>
		/// The four IntPtr arguments are raw addresses for the results, so the caller provides
		/// memory for each and nothing is marshalled back automatically.
		/// </summary>
		[PreserveSig()]
		[return: HRESULT()]
		int GetStatus( uint HCHAPTER,  uint eOperation, IntPtr pulProgress, IntPtr pulProgressMax, IntPtr peAsynchPhase, IntPtr ppwszStatusText);
	}
	
	[ComImport()]
	[Guid("0C733A95-2A1C-11CE-ADE5-00AA0044773D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TUnitName("Elrevia.Vcl.OleDB")]
	public interface IDBAsynchStatusSC
	{
		void Abort( UInt32 HCHAPTER,  UInt32 eOperation);
		
		void GetStatus( UInt32 HCHAPTER,  UInt32 eOperation, IntPtr pulProgress, IntPtr pulProgressMax, IntPtr peAsynchPhase, IntPtr ppwszStatusText);
	}
}
