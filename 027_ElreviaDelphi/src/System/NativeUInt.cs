/*
 * Defines a long-backed enum tagged as an unsigned 64-bit subrange.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

[TSubrange]
[TUnsignedSubrange(0UL, 18446744073709551615UL, typeof(ulong))]
public enum NativeUInt : long {
    MinValue = 0L,
    /// <summary>
    /// Stored as long, minus one has the same bits as the largest ulong.
    /// </summary>
    MaxValue = -1L,
}
}
