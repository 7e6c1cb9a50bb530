/*
 * Lists four package options as sequential byte ordinals, zero through three.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

/// <summary>
/// Each ordinal N here matches bit 1 &lt;&lt; N in TPackageFlags.
/// </summary>
public enum TPackageFlag : byte {
    pf_NeverBuild = 0,
    pf_DesignOnly = 1,
    pf_RunOnly = 2,
    pfDuplicateEnable = 3,
}
}
