/*
 * Forces the class constructors of the runtime, SysUtils and DBXCommonResStrs units to run before
 * its own setup, then adds Finalization to the runtime's finalization list. At shutdown,
 * Finalization frees the shared TClassRegistry instance and leaves its static reference null.
 */
using Elrevia.Delphi;
using ZaldeTix;

namespace ZaldeTix.Units
{
  public sealed class ClassRegistry
  {
    static ClassRegistry()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassRegistry).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);

      Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
      afk();
    }

public static void Finalization()
{
  //  Remove the ClassRegistry instance object.
  if (TClassRegistry.ClassRegistry != null)
  {
    // The flag is raised before the instance is freed below.
    TClassRegistry.ClassRegistry.FCanDestroy = true;
    {
      // FreeAndNil takes an object by reference, so the typed static goes through a local and the
      // nulled result is written back.
      object o = TClassRegistry.ClassRegistry;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
      TClassRegistry.ClassRegistry = o as TClassRegistry;
    }
  }
}

public static void afk()
{
}

private sealed class pa
{
  System.Reflection.Assembly TAssemblyType;
  TClassRegistryObject TClassRegistryObject;
  EClassRegistryError EClassRegistryError;
  TClassRegistryPackageItem TClassRegistryPackageItem;
  TClassRegistryItem TClassRegistryItem;
  TClassRegistry TClassRegistry;
}
}
}
