/*
 * Declares EMethodNotFound under EFilerError, with three usual exception constructors passing
 * through to the base and a static constructor that first runs Unit's type initializer.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
    
namespace Elrevia.Vcl.Classes {

  public class EMethodNotFound : EFilerError
  {
    public EMethodNotFound() : base() {
    }
    
    public EMethodNotFound(string message) : base(message) {
    }

    public EMethodNotFound(string message, Exception innerException) : base(message, innerException) {
    }

    static EMethodNotFound() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
