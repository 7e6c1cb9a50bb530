/*
 * Wraps another TDBXDriver and forwards to it the driver properties, naming, connection creation,
 * command morphing, and the class and version queries. The constructor takes a reference on the
 * wrapped driver and Dispose gives it back, so the inner driver's reference count stays raised for
 * as long as this wrapper is alive.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using ZaldeTix;
#pragma warning disable 109

namespace ZaldeTix {
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
public class TDBXDelegateDriver : TDBXDriver {
/// <summary>
/// Holds the wrapped driver, which is set in the constructor and cleared to null in Dispose.
/// </summary>
internal TDBXDriver FDriver;
protected internal override TDBXProperties GetDriverProperties()
{
  TDBXProperties __result0=default(TDBXProperties);
  __result0 = FDriver.GetDriverProperties();
  return __result0;
}
protected internal override void InitDriverProperties([System.Runtime.InteropServices.In] TDBXProperties DriverProperties)
{
  FDriver.InitDriverProperties(DriverProperties);
}
protected internal override string GetDriverName()
{
  string __result0=default(string);
  // Only this getter tolerates a missing inner driver, returning an empty name once Dispose has
  // cleared FDriver. The other forwarders dereference FDriver directly.
  if (FDriver == null) {
    __result0 = "";
  }
  else {
    __result0 = FDriver.GetDriverName();
  }
  return __result0;
}
protected internal override void SetDriverName([System.Runtime.InteropServices.In] string DriverName)
{
  FDriver.SetDriverName(DriverName);
}
protected internal override TDBXConnection CreateConnection(TDBXConnectionBuilder ConnectionBuilder)
{
  TDBXConnection __result0=default(TDBXConnection);
  __result0 = FDriver.CreateConnection(ConnectionBuilder);
  return __result0;
}
/// <summary>
/// Does nothing, because the wrapped driver is released only through RemoveReference in Dispose.
/// </summary>
protected internal override void Close()
{
}
protected internal override TDBXCommand CreateMorphCommand(TDBXContext DbxContext, TDBXConnection Connection, TDBXCommand MorphicCommand)
{
  TDBXCommand __result0=default(TDBXCommand);
  __result0 = FDriver.CreateMorphCommand(DbxContext, Connection, MorphicCommand);
  return __result0;
}
public TDBXDelegateDriver(TDBXDriver Driver)
{
  FDriver = Driver;
  // Driver must not be null, since AddReference is called on it directly.
  Driver.AddReference();
}
[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
public override void Dispose()
{
  if (!Disposed_) {
    if (FDriver != null) {
      FDriver.RemoveReference();
    }
    FDriver = null;
    base.Dispose();
    Disposed_ = true;
  }
}
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
public override Elrevia.Delphi.ClassReference GetDriverClass()
{
  Elrevia.Delphi.ClassReference __result0=default(Elrevia.Delphi.ClassReference);
  __result0 = FDriver.GetDriverClass();
  return __result0;
}
public override string GetDriverVersion()
{
  string __result0=default(string);
  __result0 = FDriver.GetDriverVersion();
  return __result0;
}
static TDBXDelegateDriver()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
}
} // TDBXDelegateDriver
} // ZaldeTix
