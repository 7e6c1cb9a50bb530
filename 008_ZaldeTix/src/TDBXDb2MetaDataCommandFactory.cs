/*
 * Plugs the Db2 reader into the metadata factory scheme: each CreateMetaDataReader call builds a
 * fresh TDBXDb2MetaDataReader. Before first use, the static constructor runs
 * DBXDb2ReadOnlyMetaData's class constructor.
 */
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
	using Elrevia.Vcl;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	#region Types

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDb2ReadOnlyMetaData")]
	public partial class TDBXDb2MetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		static TDBXDb2MetaDataCommandFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXDb2ReadOnlyMetaData).TypeHandle);
		}

		public override TDBXMetaDataReader CreateMetaDataReader()
		{
			TDBXMetaDataReader mDb2 = new TDBXDb2MetaDataReader();
			return mDb2;
		}
	}
	#endregion
}
