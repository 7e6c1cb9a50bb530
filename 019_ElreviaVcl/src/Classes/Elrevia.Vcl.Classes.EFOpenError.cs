/*
 * Declares EFOpenError under EFileStreamError, with three usual exception constructors passing
 * straight to the base and a static constructor that first runs Unit's type initializer.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
    
namespace Elrevia.Vcl.Classes {

  public class EFOpenError : EFileStreamError
  {
    public EFOpenError() : base() {
    }
    
    public EFOpenError(string message) : base(message) {
    }

    public EFOpenError(string message, Exception innerException) : base(message, innerException) {
    }

    static EFOpenError() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
