/*
 * Defines an sbyte-backed enum marked as a signed subrange.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

[TSubrange]
[TSignedSubrange(-2147483648, 2147483647, typeof(sbyte))]
public enum ByteBool : sbyte {
    MinValue = 0,
    /// <summary>
    /// Minus one stored as sbyte has all eight bits set.
    /// </summary>
    MaxValue = -1,
}
}
