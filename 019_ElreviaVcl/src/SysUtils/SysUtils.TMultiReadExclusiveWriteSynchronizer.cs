/*
 * Gives the multi-read, exclusive-write synchronizer a class-reference object that stores its type
 * handle and creates instances on demand. The static constructor makes the one shared reference
 * and then forces the synchronizer's own type initializer, so both are ready before the first
 * Create.
 */
namespace Elrevia.Vcl.SysUtils
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;

    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;

    public partial class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTMultiReadExclusiveWriteSynchronizer : Elrevia.Delphi.ClassReference
        {
            public MetaTMultiReadExclusiveWriteSynchronizer()
            {
                this.FInstanceTypeHandle = typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle;
            }
            
            static MetaTMultiReadExclusiveWriteSynchronizer()
            {
                Instance = new MetaTMultiReadExclusiveWriteSynchronizer();
                RuntimeHelpers.RunClassConstructor(typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle);
            }
            
            /// <summary>
            /// Each call returns a new synchronizer typed as object, which callers cast to the
            /// class or to IReadWriteSync.
            /// </summary>
            public virtual object Create()
            {
                return new TMultiReadExclusiveWriteSynchronizer();
            }
        }
    }
}
