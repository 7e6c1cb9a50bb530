/*
 * Acts only as an initialization point: the static constructor runs the class constructors of the
 * runtime System, SysUtils, DBXCommon and DBXPlatformUtil units in that order, then calls
 * Initialize.
 */
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	using Elrevia.Vcl;
	using Elrevia.Delphi.Units;
	using Elrevia.Delphi;

	public sealed class DBXTableStorage
	{
		static DBXTableStorage()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXTableStorage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatformUtil).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
