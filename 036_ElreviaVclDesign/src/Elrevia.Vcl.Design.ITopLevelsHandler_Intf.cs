/*
 * Handler for top-level windows: maps a UInt32 window to a Component, activates a component, gives
 * its caption and tells whether it is a designer root.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Design;
using Elrevia.Delphi.Native;

namespace Elrevia.Vcl.Design
{
[
Guid("D1408A82-59DE-4780-A017-72E025C1507F"),
TUnitName("Elrevia.Vcl.Design.TopLevels")
]
public interface ITopLevelsHandler
{
	Component ComponentFromHandle(UInt32 Window);
	bool Activate(Component Component);
	string GetCaptionOf(Component Component);
	bool IsDesignerRoot(Component Component);
}
}
