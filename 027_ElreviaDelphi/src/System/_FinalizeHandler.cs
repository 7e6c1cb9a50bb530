/*
 * Declares a callback type with no parameters and a void result.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

public delegate void _FinalizeHandler();
}
