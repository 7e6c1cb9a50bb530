/*
 * Registers the data store metadata command factory with TDBXMetaDataCommandFactory the first time
 * this class is initialized. The static constructor forces the runtime System unit, the metadata
 * reader, the factory registry and the data store reader to initialize, in that order, and then
 * calls ly.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXDataStoreReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// The registry's class constructor runs before ly, so registration never reaches an
	/// uninitialized registry.
	/// </summary>
	static DBXDataStoreReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataStoreReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDataStoreMetaDataReader).TypeHandle);
		ly();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Public, so it can be called again outside the static constructor, which hands the same value
	/// to the registry once more.
	/// </summary>
	public static void ly()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXDataStoreMetaDataCommandFactory.dd.js);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// A unit-level slot that only members of UnitVariables can reach.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXDataStoreMetaDataCommandFactory TDBXDataStoreMetaDataCommandFactory;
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
