/*
 * Overrides the factory hook so that each call yields a new TDBXMySqlMetaDataReader. When the type
 * is first used, its static constructor forces the DBXMySqlReadOnlyMetaData unit's class
 * constructor to run.
 */
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
	using Elrevia.Vcl;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	#region Types

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMySqlReadOnlyMetaData")]
	public class TDBXMySqlMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		static TDBXMySqlMetaDataCommandFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXMySqlReadOnlyMetaData).TypeHandle);
		}

		public override TDBXMetaDataReader CreateMetaDataReader()
		{
			TDBXMetaDataReader mMySql = new TDBXMySqlMetaDataReader();
			return mMySql;
		}
	}
	#endregion
}
