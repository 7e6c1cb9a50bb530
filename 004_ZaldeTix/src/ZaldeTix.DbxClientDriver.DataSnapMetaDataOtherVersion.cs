/*
 * Declares a DataSnap metadata reader and writer, each with a nested metaclass that points at its
 * outer type and can create instances of it. When a metaclass type is first touched, its static
 * constructor stores one metaclass object, then forces the outer class's own static initializer to
 * run.
 */
namespace ZaldeTix
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;

    [TUnitName("ZaldeTix.DBXDataSnapMetaDataReader")]
    public class TDBXDataSnapMetaDataReader : TDBXBaseMetaDataReader
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bv : MetaTDBXBaseMetaDataReader
        {
            /// <summary>
            /// Records the reader's type handle in FInstanceTypeHandle and takes FClassParent from
            /// the inherited Instance member.
            /// </summary>
            public bv()
            {
                this.FInstanceTypeHandle = typeof(TDBXDataSnapMetaDataReader).TypeHandle;
                this.FClassParent = Instance;
            }

            /// <summary>
            /// Stores a new bv in fm, then explicitly runs the reader's class constructor.
            /// </summary>
            static bv()
            {
                fm = new TDBXDataSnapMetaDataReader.bv();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDataSnapMetaDataReader).TypeHandle);
            }

            /// <summary>
            /// Builds a new reader typed as object, so callers holding only the metaclass can
            /// create one.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() => 
                new TDBXDataSnapMetaDataReader();
        }
    }

    [TUnitName("ZaldeTix.DBXDataSnapMetaDataWriter")]
    public class TDBXDataSnapMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [CLSCompliant(false), ComVisible(false)]
        public class bw : MetaTDBXBaseMetaDataWriter
        {
            public bw()
            {
                this.FInstanceTypeHandle = typeof(TDBXDataSnapMetaDataWriter).TypeHandle;
                this.FClassParent = Instance;
            }

            /// <summary>
            /// Same sequence as bv's static constructor, but stores into fn and initializes the
            /// writer.
            /// </summary>
            static bw()
            {
                fn = new TDBXDataSnapMetaDataWriter.bw();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDataSnapMetaDataWriter).TypeHandle);
            }

            /// <summary>
            /// Builds a new writer typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() => 
                new TDBXDataSnapMetaDataWriter();
        }
    }
}
