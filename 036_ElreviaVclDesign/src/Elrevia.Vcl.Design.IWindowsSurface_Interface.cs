/*
 * Exposes a surface's window handle as an IntPtr, with the THandle attribute on both the property
 * and its getter's return.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
[
Guid("49BBA2ED-BE5C-49A2-9F7C-C69CE49B5F06"),
TUnitName("Elrevia.Vcl.Design.DesignInterfaces")
]
public interface IWindowsSurface
{
	[Browsable(false)]
	[THandle]
	IntPtr Handle
	{
		[return: THandle]
		get;
	}
}
}
