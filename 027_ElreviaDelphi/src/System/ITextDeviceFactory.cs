/*
 * Declares a contract for opening and closing a Text device, each call returning an int result.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

public interface ITextDeviceFactory {
    int Open(Text t, ushort Mode);

    int Close(Text t);
}
}
