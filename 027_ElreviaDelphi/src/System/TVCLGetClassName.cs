/*
 * Declares a callback that maps a Type and a suggested name to a string.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);
}
