/*
 * Exception type under EFileStreamError whose static constructor initializes the Classes Unit type
 * first. Its constructors pass the message and inner exception to the base.
 */
namespace Elrevia.Vcl.Classes;

using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.SysUtils;

public partial class EFCreateError : EFileStreamError {
  static EFCreateError() {
    RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
  public EFCreateError() { }
  public EFCreateError(string message) : base(message) { }
  public EFCreateError(string message, Exception innerException) : base(message, innerException) { }
}
