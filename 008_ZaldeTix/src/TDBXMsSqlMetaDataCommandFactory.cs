/*
 * Returns a newly built TDBXMsSqlMetaDataReader from each CreateMetaDataReader call, exposed only
 * as the base reader type. The static constructor makes sure DBXMsSqlReadOnlyMetaData's class
 * constructor has run beforehand.
 */
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
	using Elrevia.Vcl;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	#region Types

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMsSqlReadOnlyMetaData")]
	public partial class TDBXMsSqlMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		static TDBXMsSqlMetaDataCommandFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXMsSqlReadOnlyMetaData).TypeHandle);
		}

		public override TDBXMetaDataReader CreateMetaDataReader()
		{
			TDBXMetaDataReader mMsSql = new TDBXMsSqlMetaDataReader();
			return mMsSql;
		}
	}
	#endregion
}
