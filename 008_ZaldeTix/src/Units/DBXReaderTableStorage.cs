/*
 * Carries no members besides Initialize. Its static constructor makes the runtime System,
 * DBXCommon, DBXTableStorage, DBXPlatformUtil, FMTBcd and SysUtils class constructors run, in that
 * order, and then calls Initialize. As a result, touching this class brings each of those units up
 * first.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	public sealed class DBXReaderTableStorage
	{
		static DBXReaderTableStorage()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXReaderTableStorage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXTableStorage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
