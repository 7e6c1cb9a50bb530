// The DbxMySql, DBXMySqlMetaData and AdoDbxMySqlClientProvider unit classes, moved out of
// ZaldeTix.DbxMySql.MetaDataUnitsCopy.cs and 007's units file, so that the driver registers by name and its writer with the factory.
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using RuntimeHelpers = System.Runtime.CompilerServices.RuntimeHelpers;

namespace ZaldeTix.Units
{

	public sealed class DbxMySql
	{
		static DbxMySql()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DbxMySql).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXDynalink).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXDynalinkManaged).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			// The metadata units load before the driver is registered, so a "MySQL" connection
			// finds its reader and writer already in place.
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlReadOnlyMetaData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonResStrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			Initialization();
		}

		public static void Initialization()
		{
			// From here on the driver registry can create TDBXMySQLDriver for the name "MySQL".
			TDBXDriverRegistry.RegisterDriverClass("MySQL", TDBXMySQLDriver.f.ag);
		}
	}

	// Moved out of Units/ZaldeTix.DbxMySql.MetaDataUnitsCopy.cs: the command factory it registers builds here.
	public sealed class DBXMySqlReadOnlyMetaData
	{
		static DBXMySqlReadOnlyMetaData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlReadOnlyMetaData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommandFactory).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataReader).TypeHandle);
			// Finalization is registered before Initialization runs, so the factory is
			// unregistered at shutdown.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			Initialization();
		}

		public static void Finalization()
		{
			// Must pass the same factory that Initialization registered, or the unregister does
			// not match.
			TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory((ClassReference)typeof(ZaldeTix.TDBXMySqlMetaDataCommandFactory));
		}

		public static void Initialization()
		{
			TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory((ClassReference)typeof(ZaldeTix.TDBXMySqlMetaDataCommandFactory));
		}
	}

	// Moved out of 007's Units/ZaldeTix.Units.cs: the writer it registers builds here.
	public sealed class DBXMySqlMetaData
	{
		public static void initialization()
		{
			ZaldeTix.TDBXMetaDataWriterFactory.RegisterWriter(null, "MySQL", (ClassReference)typeof(ZaldeTix.TDBXMySqlMetaDataWriter));
		}
		static DBXMySqlMetaData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataWriter).TypeHandle);
			initialization();
		}
	}

	public sealed class AdoDbxMySqlClientProvider
	{
		static AdoDbxMySqlClientProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(AdoDbxMySqlClientProvider).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AdoDbxClientProvider).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			// Loading DbxMySql registers the driver before any ADO.NET connection needs it.
			RuntimeHelpers.RunClassConstructor(typeof(DbxMySql).TypeHandle);
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}

namespace ZaldeTix
{
	partial class TDBXMySQLDriver
	{
		/// <summary>The driver's class reference, which the DbxMySql unit registers under "MySQL"; a
		/// driver made by name gets no loader class, so it loads through the registered dynalink loader.</summary>
		public class f : TDBXDriver.MetaClass
		{
			public static readonly f ag = new f();

			public f()
			{
				FInstanceTypeHandle = typeof(TDBXMySQLDriver).TypeHandle;
			}

			public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
			{
				return new TDBXMySQLDriver(DriverDef, null);
			}
		}
	}
}
