/*
 * Metaclass for HiddenException. Its type initializer stores a shared instance and forces
 * HiddenException's static constructor. The three CreateInstance overloads match the no-argument,
 * message, and message-plus-inner-exception constructor forms, and each returns the new exception
 * typed as object.
 */
namespace Elrevia.Vcl {
  using System;
  using Elrevia.Delphi;

  internal partial class HiddenException : Exception {

    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class HiddenExceptionMetaclass : ClassReference {
      
      public HiddenExceptionMetaclass() {
        FInstanceTypeHandle = typeof(HiddenException).TypeHandle;
      }

      static HiddenExceptionMetaclass() {
        HiddenExceptionMetaclassInstance = new HiddenExceptionMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HiddenException).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new HiddenException();
        return Result;
      }

      public virtual object CreateInstance(string message) {
        object Result = new HiddenException(message);
        return Result;
      }

      public virtual object CreateInstance(string message, Exception innerException) {
        object Result = new HiddenException(message, innerException);
        return Result;
      }
    }
  }
}
