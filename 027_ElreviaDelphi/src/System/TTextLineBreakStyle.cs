/*
 * Chooses between a bare line feed and a carriage return plus line feed for line breaks.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

public enum TTextLineBreakStyle : byte {
    tlbsLF = 0,
    tlbsCRLF = 1,
}
}
