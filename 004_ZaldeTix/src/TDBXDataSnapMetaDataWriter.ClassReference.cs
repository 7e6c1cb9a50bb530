/*
 * Nested class cj follows the same pattern as ci for TDBXDataSnapMetaDataWriter: it records the
 * writer's type handle, takes the TDBXBaseMetaDataWriter meta instance as parent, and
 * __n44d8890f883820620ec58307 returns a new writer as object.
 */
using System;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDataSnapMetaDataWriter")]
    public partial class TDBXDataSnapMetaDataWriter : TDBXBaseMetaDataWriter
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class cj : TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter
        {
            public cj()
            {
                FInstanceTypeHandle = typeof(TDBXDataSnapMetaDataWriter).TypeHandle;
                FClassParent = TDBXBaseMetaDataWriter.MetaTDBXBaseMetaDataWriter.Instance;
            }

            static cj()
            {
                // One cj is kept in gi, and then the writer's class constructor is run so its
                // static initialization comes first.
                gi = new TDBXDataSnapMetaDataWriter.cj();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataSnapMetaDataWriter).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new ZaldeTix.TDBXDataSnapMetaDataWriter();
            }
        }
    }
}
