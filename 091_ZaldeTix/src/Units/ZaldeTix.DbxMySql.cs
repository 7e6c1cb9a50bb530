/*
 * Unit class whose static constructor forces, in a fixed order, the type initializers of the units
 * the MySQL metadata reader depends on, and then calls Initialization.
 */
using Elrevia.Vcl.Units;
using RuntimeHelpers = System.Runtime.CompilerServices.RuntimeHelpers;

namespace ZaldeTix.Units
{

	public sealed class DBXMySqlMetaDataReader
	{
		static DBXMySqlMetaDataReader()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataReader).TypeHandle);
			// The initializers below run in this listed order, except those that already ran
			// elsewhere.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXSqlScanner).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataUtil).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			// Called last, after every dependency above has been initialized.
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
