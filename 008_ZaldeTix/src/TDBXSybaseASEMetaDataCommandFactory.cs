/*
 * Creates the metadata reader for the SybaseASE dialect: each CreateMetaDataReader call returns a
 * fresh TDBXSybaseASEMetaDataReader. First access to the class triggers
 * DBXSybaseASEReadOnlyMetaData's class constructor through its static constructor.
 */
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
	using Elrevia.Vcl;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	#region Types

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXSybaseASEReadOnlyMetaData")]
	public class TDBXSybaseASEMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		static TDBXSybaseASEMetaDataCommandFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXSybaseASEReadOnlyMetaData).TypeHandle);
		}

		public override TDBXMetaDataReader CreateMetaDataReader()
		{
			TDBXMetaDataReader mSybaseASE = new TDBXSybaseASEMetaDataReader();
			return mSybaseASE;
		}
	}
	#endregion
}
