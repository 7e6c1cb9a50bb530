/*
 * Maps the base factory's reader request to a new TDBXSybaseASAMetaDataReader on every call.
 * Loading the type runs DBXSybaseASAReadOnlyMetaData's class constructor through its static
 * constructor, before any reader is built.
 */
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
	using Elrevia.Vcl;
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	#region Types

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXSybaseASAReadOnlyMetaData")]
	public class TDBXSybaseASAMetaDataCommandFactory : TDBXMetaDataCommandFactory
	{
		static TDBXSybaseASAMetaDataCommandFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.DBXSybaseASAReadOnlyMetaData).TypeHandle);
		}

		public override TDBXMetaDataReader CreateMetaDataReader()
		{
			TDBXMetaDataReader mASA = new TDBXSybaseASAMetaDataReader();
			return mASA;
		}
	}
	#endregion
}
