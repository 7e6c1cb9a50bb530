using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    // The class references that the activators' class methods take as Self (as
    // NetActivator/NetActivator.pas.cs declares them for the per-unit copy).
    public partial class TNetObjectActivator
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTNetObjectActivator : ClassReference
        {
            public MetaTNetObjectActivator()
            {
                this.FInstanceTypeHandle = typeof(TNetObjectActivator).TypeHandle;
            }
        }
    }

    public partial class TNetControlActivator
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTNetControlActivator : ClassReference
        {
            public MetaTNetControlActivator()
            {
                this.FInstanceTypeHandle = typeof(TNetControlActivator).TypeHandle;
            }
        }
    }
}
