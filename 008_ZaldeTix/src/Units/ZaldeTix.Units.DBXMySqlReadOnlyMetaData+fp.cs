/*
 * Registers the MySQL metadata command factory with TDBXMetaDataCommandFactory at static
 * initialization. The static constructor forces the System unit, metadata reader, factory registry
 * and MySQL reader to initialize, in that order, and then calls md.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXMySqlReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// The registry is initialized before md, so md never registers into an uninitialized registry.
	/// </summary>
	static DBXMySqlReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMySqlMetaDataReader).TypeHandle);
		md();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Passes TDBXMySqlMetaDataCommandFactory.di.jx to RegisterMetaDataCommandFactory; calling it
	/// again registers the same value once more.
	/// </summary>
	public static void md()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXMySqlMetaDataCommandFactory.di.jx);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// Unit-level storage that only this nested class can reach.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXMySqlMetaDataCommandFactory TDBXMySqlMetaDataCommandFactory;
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
