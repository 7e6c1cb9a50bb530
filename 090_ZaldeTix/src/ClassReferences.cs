// The class references of the Informix driver and metadata factory that the units register, and the
// static instances of the reader's and cursors' class references, which their halves
// (TDBXInformixCustomMetaDataReader.ClassReferences.cs) set but no file declares; written as 091-093's are.
using Elrevia.Delphi;

namespace ZaldeTix
{
    partial class TDBXInformixCustomMetaDataReader
    {
        public static ReaderClass u;
        public static TDBXInformixColumnsCursor.ColumnsCursorClass ad;
        public static TDBXInformixIndexColumnsCursor.IndexColumnsCursorClass ae;
        public static TDBXInformixForeignKeyColumnsCursor.ForeignKeyColumnsCursorClass af;
        public static TInformixParameter.ParameterClass ag;
        public static TDBXInformixProcedureParametersCursor.ProcedureParametersCursorClass ah;
    }

    partial class TDBXInformixDriver
    {
        /// <summary>The driver's class reference, registered under "Informix": a driver on the definition with no loader class.</summary>
        public class f : TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged
        {
            public static readonly f z = new f();

            public f()
            {
                FInstanceTypeHandle = typeof(TDBXInformixDriver).TypeHandle;
                FClassParent = TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged.Instance;
            }

            public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
            {
                return new TDBXInformixDriver(DriverDef, null);
            }
        }
    }

    partial class TDBXInformixMetaDataCommandFactory
    {
        /// <summary>The factory's class reference, which the read-only metadata unit registers.</summary>
        public class c : TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory
        {
            public static readonly c w = new c();

            public c()
            {
                FInstanceTypeHandle = typeof(TDBXInformixMetaDataCommandFactory).TypeHandle;
                FClassParent = TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory.Instance;
            }
        }
    }

    partial class TDBXInformixMetaDataWriter
    {
        /// <summary>The writer's class reference, which the metadata unit registers with the writer factory.</summary>
        public class e : TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter
        {
            public static readonly e y = new e();

            public e()
            {
                FInstanceTypeHandle = typeof(TDBXInformixMetaDataWriter).TypeHandle;
                FClassParent = TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter.Instance;
            }
        }
    }
}
