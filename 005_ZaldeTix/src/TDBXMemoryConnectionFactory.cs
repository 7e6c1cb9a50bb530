/*
 * Connection factory with no sources of its own: it adds nothing to TDBXConnectionFactory beyond a
 * Dispose guarded by Disposed_, so the base cleanup runs at most once.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using ZaldeTix;
#pragma warning disable 109

namespace ZaldeTix {
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
public class TDBXMemoryConnectionFactory : TDBXConnectionFactory {
public TDBXMemoryConnectionFactory()
{
}
[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
public override void Dispose()
{
  if (!Disposed_) {
    base.Dispose();
    Disposed_ = true;
  }
}
static TDBXMemoryConnectionFactory()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
}
} // TDBXMemoryConnectionFactory
} // ZaldeTix
