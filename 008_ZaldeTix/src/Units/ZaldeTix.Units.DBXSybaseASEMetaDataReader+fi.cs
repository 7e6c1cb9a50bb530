/*
 * Forces static initialization of the runtime System unit and of the metadata names, metadata
 * reader, platform utility, table storage and common units, in that order, when this class is
 * first touched. The static constructor then calls lw, whose body is empty, so this class
 * registers nothing itself. Its only role is to put those units in a known initialized state, and
 * the Sybase ASE read-only unit depends on it.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXSybaseASEMetaDataReader
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// Runs at most once per application domain, on the first use of this class.
	/// </summary>
	static DBXSybaseASEMetaDataReader()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASEMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatformUtil).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTableStorage).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
		lw();
	}
	#endregion unit unknown

	#region unit startup
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// Two private unit-level slots, typed for the custom ASE reader and the ASE reader; only this
	/// nested class can reach them.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXSybaseASECustomMetaDataReader TDBXSybaseASECustomMetaDataReader;
		private static TDBXSybaseASEMetaDataReader TDBXSybaseASEMetaDataReader;
		#endregion variable
	}
	#endregion private

	#region wrapper
	#endregion wrapper

	#region static
	/// <summary>
	/// An empty startup hook; code added here runs after every unit listed in the static
	/// constructor has been initialized.
	/// </summary>
	public static void lw()
	{
	}
	#endregion static

	#region property
	#endregion property

	#region method
	#endregion method

}
}
