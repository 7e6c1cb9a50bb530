/*
 * Registers the MySQL metadata writer with the DBX writer factory under the driver name "MySQL"
 * and unregisters it at finalization. DBXMySqlMetaDataWriter's static constructor forces a fixed
 * list of dependent class constructors to run. DBXMySqlMetaData forces that writer type's
 * initializer, then queues its Finalization, then calls Initialization.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using RuntimeHelpers = System.Runtime.CompilerServices.RuntimeHelpers;

namespace ZaldeTix.Units
{


	public sealed class DBXMySqlMetaDataWriter
	{
		static DBXMySqlMetaDataWriter()
		{
			// Running the class constructor of a type whose initializer is already executing
			// returns at once, so this line does not recurse. The following lines run each listed
			// type's initializer now, in this order, unless it has already run.
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataWriter).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriter).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXPlatform).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataNames).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataReader).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			Initialization();
		}

		public static void Initialization()
		{
		}
	}

	public sealed class DBXMySqlMetaData
	{
		static DBXMySqlMetaData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXMySqlMetaDataWriter).TypeHandle);
			// Finalization is queued before Initialization registers the writer.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			Initialization();
		}

		public static void Finalization()
		{
			TDBXMetaDataWriterFactory.UnRegisterWriter(TDBXMetaDataWriterFactory.__nf0e355f5214d7141ebd28ac1.Instance, "MySQL", TDBXMySqlMetaDataWriter.e.af);
		}

		public static void Initialization()
		{
			// Links the MySQL writer to the "MySQL" driver name; Finalization uses the same
			// arguments to undo it.
			TDBXMetaDataWriterFactory.RegisterWriter(TDBXMetaDataWriterFactory.__nf0e355f5214d7141ebd28ac1.Instance, "MySQL", TDBXMySqlMetaDataWriter.e.af);
		}
	}

}
