/*
 * Declares a nested class reference for ComponentException. Its constructor records the exception
 * type's handle, and its static constructor assigns Instance once and runs the exception's class
 * constructor. The three CreateInstance overloads match the exception's parameterless, message,
 * and message-plus-inner-exception constructors.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl {
internal partial class ComponentException : System.Exception  {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class ComponentExceptionClassRef : DelphiClassRef  {
    public ComponentExceptionClassRef() : base() { this.FInstanceTypeHandle = typeof(ComponentException).TypeHandle; }
    static ComponentExceptionClassRef() { Instance = new ComponentExceptionClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentException).TypeHandle); }
    public virtual object CreateInstance() { return new ComponentException(); }
    public virtual object CreateInstance(string message) { return new ComponentException(message); }
    public virtual object CreateInstance(string message, Exception innerException) { return new ComponentException(message, innerException); }
}
}
}
