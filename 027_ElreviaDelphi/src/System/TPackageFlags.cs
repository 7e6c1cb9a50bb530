/*
 * Defines the same four package options as byte bit flags that can be combined.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

/// <summary>
/// The Flags attribute lets values combine, so pf_DesignOnly | pf_RunOnly is 6.
/// </summary>
[global::System.Serializable, global::System.FlagsAttribute]
public enum TPackageFlags : byte {
    pf_NeverBuild = 1,
    pf_DesignOnly = 2,
    pf_RunOnly = 4,
    pfDuplicateEnable = 8,
}
}
