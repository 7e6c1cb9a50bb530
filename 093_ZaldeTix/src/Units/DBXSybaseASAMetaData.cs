using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using ZaldeTix;

namespace ZaldeTix.Units {
  /** <summary>A static initialization class to make sure all the type static
  /// initializers are correctly invoked, in correct order</summary> */
  public sealed class DBXSybaseASAMetaData {
    /** <summary><summary>Calls the initialization method of each unit </summary></summary> */
    static DBXSybaseASAMetaData () {
      // The writer unit must be initialized first, because init reads WriterInstance.
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataWriterFactory).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DBXSybaseASAMetaDataWriter).TypeHandle);
      // Registers Finalization so that the writer is unregistered when the runtime finalizes
      // units.
      Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
      init();
    }

    /** <summary>Module initialization handler</summary> */
    public static void init() {
      // The dialect name string here must match exactly in UnRegisterWriter, or the unregister
      // call will not find the registered writer.
      TDBXMetaDataWriterFactory.RegisterWriter(null, @"Adaptive Server Anywhere", TDBXSybaseASAMetaDataWriter.WriterMeta.WriterInstance);
    }

    /** <summary>Module finalization handler</summary> */
    public static void Finalization() {
      TDBXMetaDataWriterFactory.UnRegisterWriter(null, @"Adaptive Server Anywhere", TDBXSybaseASAMetaDataWriter.WriterMeta.WriterInstance);
    }
  }
}
