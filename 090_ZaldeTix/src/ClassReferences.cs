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
        public class f : TDBXDynalinkDriverManaged.__n5ddf285f53d9ab9639183e8a
        {
            public static readonly f z = new f();

            public f()
            {
                FInstanceTypeHandle = typeof(TDBXInformixDriver).TypeHandle;
                FClassParent = TDBXDynalinkDriverManaged.__n5ddf285f53d9ab9639183e8a.Instance;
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
        public class c : TDBXMetaDataCommandFactory.__ne6b4cd234c79bb6c0c4e4ce5
        {
            public static readonly c w = new c();

            public c()
            {
                FInstanceTypeHandle = typeof(TDBXInformixMetaDataCommandFactory).TypeHandle;
                FClassParent = TDBXMetaDataCommandFactory.__ne6b4cd234c79bb6c0c4e4ce5.Instance;
            }
        }
    }

    partial class TDBXInformixMetaDataWriter
    {
        /// <summary>The writer's class reference, which the metadata unit registers with the writer factory.</summary>
        public class e : TDBXBaseMetaDataWriter.__ncb560c9b855287f06801db58
        {
            public static readonly e y = new e();

            public e()
            {
                FInstanceTypeHandle = typeof(TDBXInformixMetaDataWriter).TypeHandle;
                FClassParent = TDBXBaseMetaDataWriter.__ncb560c9b855287f06801db58.Instance;
            }
        }
    }
}
