/*
 * Registers the Firebird metadata writer's class reference under "Firebird" when the unit class is
 * first used and unregisters it at finalization. Both calls pass the same null first argument,
 * name and Instance.
 */
namespace ZaldeTix.Units
{
    public sealed class DBXFirebirdMetaData
    {
        static DBXFirebirdMetaData()
        {
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        public static void Finalization()
        {
            TDBXMetaDataWriterFactory.UnRegisterWriter(null, "Firebird", TDBXFirebirdMetaDataWriter.MetaTDBXFirebirdMetaDataWriter.Instance);
        }

        public static void Initialization()
        {
            TDBXMetaDataWriterFactory.RegisterWriter(null, "Firebird", TDBXFirebirdMetaDataWriter.MetaTDBXFirebirdMetaDataWriter.Instance);
        }
    }
}
