// Class references of the transport classes, under the names their files give them (a class
// method takes one as Self). Each holds the type it stands for. Written: no file of this version
// holds them.
using Elrevia.Delphi;

namespace ZaldeTix
{
    partial class TPC1Cypher
    {
        public class c : ClassReference
        {
            public c()
            {
                FInstanceTypeHandle = typeof(TPC1Cypher).TypeHandle;
            }
        }
    }

    partial class TDbxChannel
    {
        public class d : ClassReference
        {
            public d()
            {
                FInstanceTypeHandle = typeof(TDbxChannel).TypeHandle;
            }
        }
    }

    partial class TDBXChannelInfo
    {
        public class e : ClassReference
        {
            public e()
            {
                FInstanceTypeHandle = typeof(TDBXChannelInfo).TypeHandle;
            }
        }
    }

    partial class TDBXCommunicationLayerFactory
    {
        public class f : ClassReference
        {
            public f()
            {
                FInstanceTypeHandle = typeof(TDBXCommunicationLayerFactory).TypeHandle;
            }
        }
    }

    partial class TTransportFilterFactory
    {
        public class TMetaClass : ClassReference
        {
            public TMetaClass()
            {
                FInstanceTypeHandle = typeof(TTransportFilterFactory).TypeHandle;
            }
        }
    }

    partial class TTransportFilterTools
    {
        public class TMetaClass : ClassReference
        {
            public TMetaClass()
            {
                FInstanceTypeHandle = typeof(TTransportFilterTools).TypeHandle;
            }
        }
    }
}

namespace ZaldeTix
{
    partial class TTransportFilterItem
    {
        /// <summary>The item class a filter collection makes its items of.</summary>
        public class Lo_tp : TBaseTransportFilterItem.TBaseTransportFilterItemMeta
        {
            public static readonly Lo_tp Lo_class = new Lo_tp();

            public Lo_tp()
            {
                FInstanceTypeHandle = typeof(TTransportFilterItem).TypeHandle;
            }

            public override object __Create(Elrevia.Vcl.Classes.TCollection Collection)
            {
                return new TTransportFilterItem(Collection);
            }
        }
    }
    partial class TDBXBcdFormat
    {
        public class u : ClassReference
        {
            public u()
            {
                FInstanceTypeHandle = typeof(TDBXBcdFormat).TypeHandle;
            }
        }
    }

    partial class TDBXBinaryStream
    {
        public class v : ClassReference
        {
            public v()
            {
                FInstanceTypeHandle = typeof(TDBXBinaryStream).TypeHandle;
            }
        }
    }

    partial class TDBXFieldPacker
    {
        public class w : ClassReference
        {
            public w()
            {
                FInstanceTypeHandle = typeof(TDBXFieldPacker).TypeHandle;
            }
        }
    }
    partial class TDBXCommandHandler
    {
        public class aq : ClassReference
        {
            public aq()
            {
                FInstanceTypeHandle = typeof(TDBXCommandHandler).TypeHandle;
            }
        }
    }

    partial class TDBXMessage
    {
        public class au : ClassReference
        {
            public au()
            {
                FInstanceTypeHandle = typeof(TDBXMessage).TypeHandle;
            }
        }
    }
    partial class TDBXDatasnapDriver
    {
        /// <summary>The driver's class reference, which the DbxDatasnap unit registers under
        /// "Datasnap".</summary>
        public class ak : TDBXDriver.MetaClass
        {
            public static readonly ak el = new ak();

            public ak()
            {
                FInstanceTypeHandle = typeof(TDBXDatasnapDriver).TypeHandle;
            }

            public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
            {
                return new TDBXDatasnapDriver(DriverDef, null);
            }
        }
    }

    partial class TDBXBlackfishSQLDriver
    {
        /// <summary>The driver's class reference, which the DbxBlackfishSQL unit registers under
        /// "BlackfishSQL".</summary>
        public class ci : TDBXDriver.MetaClass
        {
            public static readonly ci gr = new ci();

            public ci()
            {
                FInstanceTypeHandle = typeof(TDBXBlackfishSQLDriver).TypeHandle;
            }

            public override object __n44d8890f883820620ec58307(TDBXDriverDef DriverDef)
            {
                return new TDBXBlackfishSQLDriver(DriverDef, null);
            }
        }
    }

    // the static instances of the DataSnap metadata reader's and writer's class references, which
    // their class constructors set; no file declares them
    partial class TDBXDataSnapMetaDataReader
    {
        partial class ci
        {
            public static ci gh;
        }
    }

    partial class TDBXDataSnapMetaDataWriter
    {
        partial class cj
        {
            public static cj gi;
        }
    }

    partial class TAdoDbxDatasnapConnection
    {
        /// <summary>The static instances of the connection's class references (the two
        /// halves' generations), which they set in their starts; no file declares them.</summary>
        internal static ch gg;
        internal static bu fl;
    }

    partial class TDSHTTPClient
    {
        public class q : ClassReference
        {
            public q()
            {
                FInstanceTypeHandle = typeof(TDSHTTPClient).TypeHandle;
            }
        }
    }

    partial class TDSHTTPResponseStream
    {
        public class r : ClassReference
        {
            public r()
            {
                FInstanceTypeHandle = typeof(TDSHTTPResponseStream).TypeHandle;
            }
        }
    }
}
