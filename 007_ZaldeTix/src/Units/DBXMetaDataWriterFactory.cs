/*
 * Manages the static state of TDBXMetaDataWriterFactory. The static constructor registers
 * Finalization with the runtime and then runs Initialization, which creates the provider registry
 * as a new TStringList.
 */
using Elrevia.Delphi;

namespace ZaldeTix.Units
{
    public sealed class DBXMetaDataWriterFactory
    {
        public const string SWriterPrefix = "Elrevia.MetaDataWriter.";

        [TResourceKeyString]
        public const string SNoMetadataProvider = "ZaldeTix.DBXMetaDataWriterFactory:SNoMetadataProvider";

        static DBXMetaDataWriterFactory()
        {
            // Finalization is registered before Initialization runs.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialization();
        }

        public static void Finalization()
        {
            ZaldeTix.TDBXMetaDataWriterFactory.FreeWriterRegistry(ZaldeTix.TDBXMetaDataWriterFactory.cg.iv);
        }

        public static void Initialization()
        {
            ZaldeTix.TDBXMetaDataWriterFactory.FProviderRegistry = new Elrevia.Vcl.TStringList();
        }
    }
}
