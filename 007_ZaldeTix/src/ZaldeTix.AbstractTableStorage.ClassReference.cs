/*
 * Class-reference support for TAbstractTableStorage: its nested Meta is built once in a static
 * constructor, links to the parent class's Meta and creates new storage instances on demand.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    [TUnitName("ZaldeTix.AbstractTableStorage")]
    public class TAbstractTableStorage : TDBXDefaultTableStorage
    {
        [CLSCompliant(false), ComVisible(false)]
        public class Meta : TDBXDefaultTableStorage.__nceb30c13c234c4736f61e365
        {
            static Meta()
            {
                fp = new TAbstractTableStorage.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TAbstractTableStorage).TypeHandle);
            }

            /// <summary>
            /// Records which type this Meta describes and links it to TDBXDefaultTableStorage's
            /// Meta instance as its parent.
            /// </summary>
            public Meta()
            {
                FInstanceTypeHandle = typeof(TAbstractTableStorage).TypeHandle;
                FClassParent = TDBXDefaultTableStorage.__nceb30c13c234c4736f61e365.Instance;
            }

            public virtual object CreateTableStorage()
            {
                object obj = new TAbstractTableStorage();
                return obj;
            }
        }
    }
}
