/*
 * Registers the MS SQL metadata command factory with TDBXMetaDataCommandFactory when this class is
 * initialized. The static constructor forces the System unit, metadata reader, factory registry
 * and MS SQL reader to initialize, in that order, before mc runs.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXMsSqlReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// The registry is initialized ahead of mc, which depends on it.
	/// </summary>
	static DBXMsSqlReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMsSqlReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMsSqlMetaDataReader).TypeHandle);
		mc();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Passes TDBXMsSqlMetaDataCommandFactory.dh.jw to the registry; a later call repeats the
	/// registration with the same value.
	/// </summary>
	public static void mc()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXMsSqlMetaDataCommandFactory.dh.jw);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// A unit-level variable slot that only members of UnitVariables can reach.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXMsSqlMetaDataCommandFactory TDBXMsSqlMetaDataCommandFactory;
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
