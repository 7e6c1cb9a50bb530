/*
 * Supplies the Firebird metadata reader through the factory's reader override, and has the named
 * unit type initialized when this class is first used.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXFirebirdReadOnlyMetaData")]
    public partial class TDBXFirebirdMetaDataCommandFactory : TDBXMetaDataCommandFactory
    {
        /// <remarks>
        /// Create new metadata reader object and return it
        /// </remarks>
        public override TDBXMetaDataReader CreateMetaDataReader()
        {
            TDBXMetaDataReader dBXMetaDataReader2;
            // A new reader is created on every call, so no reader is shared between callers.
            dBXMetaDataReader2 = new TDBXFirebirdMetaDataReader();
            return dBXMetaDataReader2;
        }

        static TDBXFirebirdMetaDataCommandFactory()
        {
            // Forces the unit type's static constructor to run before this class is used; the
            // runtime runs a static constructor at most once.
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXFirebirdReadOnlyMetaData).TypeHandle);
        }

    }

}
