/*
 * Registers the Sybase ASA metadata command factory with TDBXMetaDataCommandFactory during static
 * initialization. The static constructor first forces the System unit, metadata reader, factory
 * registry and ASA reader to initialize, in that order, and only then calls mf.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using ZaldeTix;
namespace ZaldeTix.Units
{
public sealed class DBXSybaseASAReadOnlyMetaData
{
	#region uses
	#endregion uses

	#region unit unknown
	/// <summary>
	/// Because the registry is initialized first, mf can register into it immediately.
	/// </summary>
	static DBXSybaseASAReadOnlyMetaData()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAReadOnlyMetaData).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXSybaseASAMetaDataReader).TypeHandle);
		mf();
	}
	#endregion unit unknown

	#region unit startup
	/// <summary>
	/// Passes TDBXSybaseASAMetaDataCommandFactory.dk.jz to RegisterMetaDataCommandFactory; a
	/// repeated call submits the same value again.
	/// </summary>
	public static void mf()
	{
		TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXSybaseASAMetaDataCommandFactory.dk.jz);
	}
	#endregion unit startup

	#region unit finalize
	#endregion unit finalize

	#region private
	/// <summary>
	/// Unit-level storage that only members of UnitVariables can reach.
	/// </summary>
	private static class UnitVariables
	{
		#region variable
		private static TDBXSybaseASAMetaDataCommandFactory TDBXSybaseASAMetaDataCommandFactory;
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
