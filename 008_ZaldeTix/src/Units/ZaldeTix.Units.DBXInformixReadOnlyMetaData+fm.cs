/*
 * Adds the Informix metadata command factory to TDBXMetaDataCommandFactory's registry when this
 * class is first initialized. The static constructor initializes the System unit, metadata reader,
 * factory registry and Informix reader, in that order, before calling ma.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXInformixReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// The dependency order keeps the registry ready before ma registers into it.
	/// </summary>
	static DBXInformixReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataReader).TypeHandle);
		ma();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Hands TDBXInformixMetaDataCommandFactory.df.ju to the registry; calling it again outside the
	/// static constructor submits the same value a second time.
	/// </summary>
	public static void ma()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXInformixMetaDataCommandFactory.df.ju);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// Unit-level storage reachable only from members of UnitVariables.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXInformixMetaDataCommandFactory TDBXInformixMetaDataCommandFactory;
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
