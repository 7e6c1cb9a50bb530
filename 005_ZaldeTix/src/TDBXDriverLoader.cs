/*
 * Abstract registry entry for driver loaders that holds a loader name in FLoaderName and runs the
 * DBXCommon unit's static initializer before first use.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using ZaldeTix;
#pragma warning disable 109

namespace ZaldeTix {
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
public abstract partial class TDBXDriverLoader : TClassRegistryObject {
protected internal string FLoaderName;
static TDBXDriverLoader()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
}
} // TDBXDriverLoader
} // ZaldeTix
