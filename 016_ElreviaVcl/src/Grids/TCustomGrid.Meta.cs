using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Grids
{
    public abstract partial class TCustomGrid
    {
        /// <summary>TCustomGrid's class reference, as the draw grid's (rp) names it; the grid is abstract, so it makes none.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ro : TCustomControl.hd
        {
            public static ro cwg;

            static ro()
            {
                cwg = new ro();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomGrid).TypeHandle);
            }

            public ro()
            {
                FInstanceTypeHandle = typeof(TCustomGrid).TypeHandle;
                FClassParent = TCustomControl.hd.cme;
            }
        }
    }
}
