/*
 * Supplies managed forms of the loader's factory hooks: a method table over the library handle,
 * and a driver over the driver handle and method table.
 */
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXDynalinkManaged")]
    public partial class TDBXDynalinkDriverLoader : TDBXDynalinkDriverCommonLoader
    {
        protected override TDBXMethodTable CreateMethodTable()
        {
            TDBXMethodTable Result = new TManagedMethodTable(FLibraryHandle);
            return Result;
        }

        protected override TDBXDynalinkDriver CreateDynalinkDriver()
        {
            TDBXDynalinkDriver Result = new TDBXDynalinkDriverManaged(null, FDriverHandle, FMethodTable);
            return Result;
        }

        static TDBXDynalinkDriverLoader()
        {
            // Forces the unit class's static initializer to run before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalinkManaged).TypeHandle);
        }
    }
}
