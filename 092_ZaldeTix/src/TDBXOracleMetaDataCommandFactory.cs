/*
 * Creates metadata readers for Oracle: each CreateMetaDataReader call returns a new
 * TDBXOracleMetaDataReader, and the factory holds no state.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXOracleReadOnlyMetaData")]
	public partial class TDBXOracleMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		public TDBXOracleMetaDataCommandFactory() : base()
		{
		}

		public override TDBXMetaDataReader CreateMetaDataReader()
		{
			TDBXMetaDataReader result = default;
			result = new TDBXOracleMetaDataReader();
			return result;
		} /* function CreateMetaDataReader */
	}

}
