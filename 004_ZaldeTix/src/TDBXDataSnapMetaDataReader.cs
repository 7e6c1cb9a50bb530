/*
 * Nested class ci gives run-time type information for TDBXDataSnapMetaDataReader: it records that
 * type's handle, takes the TDBXBaseMetaDataReader meta instance as parent, and its parameterless
 * __n44d8890f883820620ec58307 returns a new reader as object.
 */
using System;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXDataSnapMetaDataReader")]
    public partial class TDBXDataSnapMetaDataReader : TDBXBaseMetaDataReader
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ci : TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader
        {
            public ci()
            {
                FInstanceTypeHandle = typeof(TDBXDataSnapMetaDataReader).TypeHandle;
                FClassParent = TDBXBaseMetaDataReader.MetaTDBXBaseMetaDataReader.Instance;
            }

            static ci()
            {
                // One ci is stored in gh before the reader type's static initialization is forced.
                gh = new TDBXDataSnapMetaDataReader.ci();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXDataSnapMetaDataReader).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new ZaldeTix.TDBXDataSnapMetaDataReader();
                return result;
            }
        }
    }
}
