/*
 * Registers the Oracle metadata command factory with TDBXMetaDataCommandFactory when this class
 * first initializes. The static constructor initializes the System unit, metadata reader, factory
 * registry and Oracle reader, in that order, and then calls me.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXOracleReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// The registry's static setup finishes before me registers into it.
	/// </summary>
	static DBXOracleReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXOracleReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXOracleMetaDataReader).TypeHandle);
		me();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Gives TDBXOracleMetaDataCommandFactory.dj.jy to the registry; another call passes the same
	/// value a second time.
	/// </summary>
	public static void me()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXOracleMetaDataCommandFactory.dj.jy);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// A unit-level variable visible only inside UnitVariables.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXOracleMetaDataCommandFactory TDBXOracleMetaDataCommandFactory;
		#endregion variable
	}
	#endregion private

	#region wrapper
	#endregion wrapper

	#region static
	#endregion static

	#region property
	#endregion property

	#region method
	#endregion method

}
}
