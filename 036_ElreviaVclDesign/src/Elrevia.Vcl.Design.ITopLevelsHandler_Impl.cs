/*
 * COM-visible interop form of ITopLevelsHandler that uses IComponent where that interface uses
 * Component, mapping UInt32 window values to components.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design
{
[
ComVisible(true),
Guid("A73D066D-3936-436B-8272-C6B780C264BA"),
TUnitName("Elrevia.Vcl.Design.Interop")
]
public interface IInteropTopLevelsHandler
{
	IComponent ComponentFromHandle(UInt32 Window);
	bool Activate([In] IComponent Component);
	string GetCaptionOf([In] IComponent Component);
	bool IsDesignerRoot([In] IComponent Component);
}
}
