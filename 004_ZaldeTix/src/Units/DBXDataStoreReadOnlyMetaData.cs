/*
 * Registers the data-store metadata command factory class with the command factory registry when
 * this type is first initialized, and queues a finalization handler that unregisters it later.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace ZaldeTix.Units
{
	public sealed class DBXDataStoreReadOnlyMetaData
	{
		public const string BlackfishSQLProductName = "BlackfishSQL";
		static DBXDataStoreReadOnlyMetaData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXDataStoreReadOnlyMetaData).TypeHandle);
			// Forces the static constructors of the types this registration depends on, so their
			// setup runs before Initialization below.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommandFactory).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXDataStoreMetaDataReader).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			Initialization();
		}

		public static void Finalization()
		{
			// Removes the same class reference that Initialization registered.
			ZaldeTix.TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory((ClassReference)typeof(ZaldeTix.TDBXDataStoreMetaDataCommandFactory));
		}

		public static void Initialization()
		{
			ZaldeTix.TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory((ClassReference)typeof(ZaldeTix.TDBXDataStoreMetaDataCommandFactory));
		}

		private static class UnitData
		{
			private static ZaldeTix.TDBXDataStoreMetaDataCommandFactory TDBXDataStoreMetaDataCommandFactory;
		}
	}
}
