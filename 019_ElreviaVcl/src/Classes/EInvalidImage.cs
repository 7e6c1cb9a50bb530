namespace Elrevia.Vcl.Classes;

using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Raised as a filer error when a component image cannot be read.
/// </summary>
public partial class EInvalidImage : EFilerError {
  static EInvalidImage() {
    RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
  public EInvalidImage() { }
  public EInvalidImage(string message) : base(message) { }
  public EInvalidImage(string message, Exception innerException) : base(message, innerException) { }
}
