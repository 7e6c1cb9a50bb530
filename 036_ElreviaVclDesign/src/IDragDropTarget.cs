/*
 * Imports an existing COM interface shaped like the OLE drop target. PreserveSig returns each
 * HRESULT as an int rather than throwing, and dwEffect is ref so the callee can rewrite it.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[ComImport]
	[Guid("00000122-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IDragDropTarget
	{
		[PreserveSig]
		[return: HRESULT]
		int DragEnter([In][MarshalAs(UnmanagedType.Interface)] object dataObj,
			int grfKeyState, TPoint pt, ref int dwEffect);

		[PreserveSig]
		[return: HRESULT]
		int DragOver(int grfKeyState, TPoint pt, ref int dwEffect);
		
		[PreserveSig]
		[return: HRESULT]
		int DragLeave();

		[PreserveSig]
		[return: HRESULT]
		int Drop([In][MarshalAs(UnmanagedType.Interface)] object dataObj,
			int grfKeyState, TPoint pt, ref int dwEffect);
	}
}
