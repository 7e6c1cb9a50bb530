/*
 * Declares the filer exception type, which derives from EStreamError and adds no members, so any
 * handler that catches EStreamError also catches it.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using System.Security;
using System.Resources;
using SYSUTILS = Elrevia.Vcl.Units.SysUtils;
using CONSTS = Elrevia.Vcl.Units.RTLConsts;
using CLASSES = Elrevia.Vcl.Units.Classes;
using COMPATIBILITY = Elrevia.Vcl.Units.Compatibility;

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.Classes")]
  public class EFilerError : EStreamError {
    /// <summary>
    /// Runs the Classes unit's class constructor before this type is first used.
    /// </summary>
    static EFilerError() 
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }
    public EFilerError() : base() {
    }
    public EFilerError(string message) : base(message) {
    }
    public EFilerError(string message, Exception innerException) : base(message, innerException) {
    }
  }
}
