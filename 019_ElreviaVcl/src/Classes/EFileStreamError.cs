/*
 * Exception type under EStreamError whose static constructor initializes the Classes Unit type
 * first. Its constructors pass the message and inner exception to the base.
 */
namespace Elrevia.Vcl.Classes;

using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.SysUtils;

public partial class EFileStreamError : EStreamError {
  static EFileStreamError() {
    RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
  public EFileStreamError() { }
  public EFileStreamError(string message) : base(message) { }
  public EFileStreamError(string message, Exception innerException) : base(message, innerException) { }
}
