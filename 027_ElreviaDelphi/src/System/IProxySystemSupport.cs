/*
 * Declares a lookup that finds a member from a class reference and a name.
 */
namespace Elrevia.Delphi.System {

using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Reflection;
using global::System.Threading;

public interface IProxySystemSupport {
    /// <summary>
    /// Returns whether the lookup succeeded; the member comes back in ACode.
    /// </summary>
    bool GetMethodAddress([TAliasType(typeof(TClass))] TClassRef AClass, [In] string AName, out global::System.Reflection.MemberInfo ACode);
}
}
