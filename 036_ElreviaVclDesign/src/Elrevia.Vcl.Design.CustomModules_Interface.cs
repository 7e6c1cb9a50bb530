/*
 * Declares a flag set and its element enum for custom-module attributes; the element
 * cmaVirtualSize has value 0, and its set bit is 1 << 0 = 1.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

using Elrevia.Vcl.Design;

using Elrevia.Delphi.Native;

namespace Elrevia.Vcl.Design
{
[
TUnitName("Elrevia.Vcl.Design.DesignIntf"),
TSetElementType(typeof(TCustomModuleAttribute)),
Serializable,
Flags
]
public enum TCustomModuleAttributes : byte {cmaVirtualSize = 1};

[
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public enum TCustomModuleAttribute : byte {cmaVirtualSize};
}
