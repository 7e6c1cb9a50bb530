// The class references the MsSql units register, under the names those units give them, in no
// file; written as 005's ClassReferences.cs writes Db2's factory's.
using Elrevia.Delphi;

namespace ZaldeTix
{
    // the DBXMsSqlReadOnlyMetaData unit registers the factory's instance jw
    partial class TDBXMsSqlMetaDataCommandFactory
    {
        public partial class dh : ClassReference
        {
            public static readonly dh jw = new dh();

            public dh()
            {
                FInstanceTypeHandle = typeof(TDBXMsSqlMetaDataCommandFactory).TypeHandle;
            }
        }
    }

    // the DBXMsSqlMetaData unit registers the writer's instance hb
    partial class TDBXMsSqlMetaDataWriter
    {
        public partial class an : ClassReference
        {
            public static readonly an hb = new an();

            public an()
            {
                FInstanceTypeHandle = typeof(TDBXMsSqlMetaDataWriter).TypeHandle;
            }
        }
    }
}
