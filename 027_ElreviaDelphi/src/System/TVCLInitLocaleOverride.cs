/*
 * Declares a callback that takes no arguments and returns no value.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

public delegate void TVCLInitLocaleOverride();
}
