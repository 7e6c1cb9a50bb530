/*
 * Registers the InterBase metadata writer's class reference w under the name "Interbase" when the
 * unit initializes. It also passes a finalizer that unregisters w with the same null first
 * argument and name. The writer unit is initialized first.
 */
namespace ZaldeTix.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    public sealed class DBXInterbaseMetaData
    {

        // static field init
        static DBXInterbaseMetaData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataWriter).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            DBXInterbaseMetaData.Initialization();
        }
        // end of static field init

        public static void Finalization()
        {
            TDBXMetaDataWriterFactory.UnRegisterWriter(null, "Interbase", TDBXInterbaseMetaDataWriter.MetaTDBXInterbaseMetaDataWriter.w);
        }

        public static void Initialization()
        {
            // Finalization must pass this exact name, "Interbase", and the same reference to
            // remove the entry.
            TDBXMetaDataWriterFactory.RegisterWriter(null, "Interbase", TDBXInterbaseMetaDataWriter.MetaTDBXInterbaseMetaDataWriter.w);
        }
    }
}
