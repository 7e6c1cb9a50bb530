/*
 * Exception type derived from EFilerError whose static constructor makes the Classes Unit type
 * initialize before this class is first used.
 */
namespace Elrevia.Vcl.Classes;

using System;
using System.Runtime.CompilerServices;

public partial class EClassNotFound : EFilerError {
  static EClassNotFound() {
    RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Classes.Unit).TypeHandle);
  }
  public EClassNotFound() { }
  public EClassNotFound(string message) : base(message) { }
  public EClassNotFound(string message, Exception innerException) : base(message, innerException) { }
}
