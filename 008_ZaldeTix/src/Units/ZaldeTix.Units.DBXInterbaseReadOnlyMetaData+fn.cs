/*
 * Registers the Interbase metadata command factory with TDBXMetaDataCommandFactory during this
 * class's static initialization. The static constructor first initializes the System unit,
 * metadata reader, factory registry and Interbase reader, in that order, then calls mb.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXInterbaseReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// Forcing DBXMetaDataCommandFactory first means the registry exists when mb runs.
	/// </summary>
	static DBXInterbaseReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInterbaseReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInterbaseMetaDataReader).TypeHandle);
		mb();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Sends TDBXInterbaseMetaDataCommandFactory.dg.jv to RegisterMetaDataCommandFactory; any
	/// further call passes the same value again.
	/// </summary>
	public static void mb()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXInterbaseMetaDataCommandFactory.dg.jv);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// Holds a unit-level variable that only this nested class can reach.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXInterbaseMetaDataCommandFactory TDBXInterbaseMetaDataCommandFactory;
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
