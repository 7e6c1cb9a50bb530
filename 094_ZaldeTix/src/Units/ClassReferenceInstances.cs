// The static instances of the ASE reader's, cursor's, writer's and factory's class references,
// which their halves (Units/DbxSybaseASE.cs) set and read but no file declares, and the class
// references of the driver and writer that the units register; written as 091-093's are.
using Elrevia.Delphi;

namespace ZaldeTix
{
    partial class TDBXSybaseASEMetaDataCommandFactory
    {
        partial class c
        {
            public static c s;
        }
    }

    partial class TDBXSybaseASECustomMetaDataWriter
    {
        partial class d
        {
            public static d t;
        }
    }

    partial class TDBXSybaseASECustomMetaDataReader
    {
        partial class a
        {
            public static a q;
        }

        partial class TDBXSybaseASEForeignKeyColumnsCursor
        {
            partial class j
            {
                public static j z;
            }
        }
    }

    partial class TDBXSybaseASEMetaDataReader
    {
        partial class b
        {
            public static b r;
        }
    }

    partial class TDBXSybaseASEMetaDataWriter
    {
        /// <summary>The writer's class reference, which the metadata unit registers with the writer factory.</summary>
        public class e : TDBXSybaseASECustomMetaDataWriter.d
        {
            public static readonly e u = new e();

            public e()
            {
                FInstanceTypeHandle = typeof(TDBXSybaseASEMetaDataWriter).TypeHandle;
                FClassParent = TDBXSybaseASECustomMetaDataWriter.d.t;
            }
        }
    }

    partial class TDBXSybaseASEDriver
    {
        /// <summary>The driver's class reference, registered under "ASE": a driver on the definition with no loader class.</summary>
        public class f : TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged
        {
            public static readonly f v = new f();

            public f()
            {
                FInstanceTypeHandle = typeof(TDBXSybaseASEDriver).TypeHandle;
                FClassParent = TDBXDynalinkDriverManaged.MetaTDBXDynalinkDriverManaged.Instance;
            }

            public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
            {
                return new TDBXSybaseASEDriver(DriverDef, null);
            }
        }
    }
}
