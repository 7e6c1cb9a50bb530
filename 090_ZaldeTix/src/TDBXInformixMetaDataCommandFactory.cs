/*
 * Supplies the metadata command layer with an Informix metadata reader, one new reader per call.
 * The first use of the class forces the DBXInformixReadOnlyMetaData unit to run, and that unit
 * registers this factory.
 */
namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXInformixReadOnlyMetaData")]
    public partial class TDBXInformixMetaDataCommandFactory : TDBXMetaDataCommandFactory
    {
        public override TDBXMetaDataReader CreateMetaDataReader()
        {
            TDBXMetaDataReader ao = new TDBXInformixMetaDataReader(  );
            return ao;
        }

        static TDBXInformixMetaDataCommandFactory()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixReadOnlyMetaData).TypeHandle);
        }
  
    }
}
