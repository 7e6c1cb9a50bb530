/*
 * Registers the Sybase ASE metadata command factory with TDBXMetaDataCommandFactory when this
 * class is initialized. The static constructor first forces the System unit, metadata reader,
 * factory registry and ASE reader unit to initialize, in that order, and then calls lx.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXSybaseASEReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// The registry is initialized before lx, which writes into it.
	/// </summary>
	static DBXSybaseASEReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
		lx();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Passes TDBXSybaseASEMetaDataCommandFactory.dc.jr to RegisterMetaDataCommandFactory; calling
	/// it again outside the static constructor repeats that registration.
	/// </summary>
	public static void lx()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXSybaseASEMetaDataCommandFactory.dc.jr);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// A unit-level variable that only members of UnitVariables can reach.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXSybaseASEMetaDataCommandFactory TDBXSybaseASEMetaDataCommandFactory;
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
