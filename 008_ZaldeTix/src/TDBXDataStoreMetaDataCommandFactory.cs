/*
 * Supplies the metadata reader for the DataStore dialect: CreateMetaDataReader returns a new
 * TDBXDataStoreMetaDataReader on each call, typed as the base reader. The static constructor first
 * forces DBXDataStoreReadOnlyMetaData's class constructor to run.
 */
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
	using Elrevia.Vcl;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	#region Types

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDataStoreReadOnlyMetaData")]
	public class TDBXDataStoreMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		static TDBXDataStoreMetaDataCommandFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXDataStoreReadOnlyMetaData).TypeHandle);
		}

		public override TDBXMetaDataReader CreateMetaDataReader()
		{
			TDBXMetaDataReader mDataStore = new TDBXDataStoreMetaDataReader();
			return mDataStore;
		}
	}
	#endregion
}
