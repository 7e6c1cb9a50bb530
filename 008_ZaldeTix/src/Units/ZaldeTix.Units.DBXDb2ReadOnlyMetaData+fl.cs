/*
 * Registers the Db2 metadata command factory with TDBXMetaDataCommandFactory once the class is
 * initialized. The static constructor first forces the System unit, metadata reader, factory
 * registry and Db2 reader to initialize, in that order, and only then calls lz.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXDb2ReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// The factory registry is initialized before lz passes anything to it.
	/// </summary>
	static DBXDb2ReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDb2ReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDb2MetaDataReader).TypeHandle);
		lz();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Passes TDBXDb2MetaDataCommandFactory.de.jt to RegisterMetaDataCommandFactory; another call
	/// repeats that registration with the same value.
	/// </summary>
	public static void lz()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXDb2MetaDataCommandFactory.de.jt);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// A private unit-level variable holder; its field is visible only inside this nested class.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXDb2MetaDataCommandFactory TDBXDb2MetaDataCommandFactory;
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
