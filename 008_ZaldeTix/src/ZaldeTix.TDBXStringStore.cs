/*
 * Declares a filter property store that inherits all of its behaviour from TDBXStringStore.
 */
namespace ZaldeTix
{
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using Elrevia.VCL;
    using System.Runtime.CompilerServices;

    [TUnitName("ZaldeTix.DBXMetaDataReader")]
    public class TDBXFilterProps : TDBXStringStore
    {
        static TDBXFilterProps()
        {
            // This triggers the same one-time DBXMetaDataReader initialisation that
            // TDBXPlatformTypeNames triggers.
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        public TDBXFilterProps()
        {
        }
    }
}
