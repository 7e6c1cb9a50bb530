using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// The base of every visual control. Only its class reference is written so far: classes
    /// that group with the controls for registration (actions ...) name it.
    /// </summary>
    public partial class TControl : Component
    {
        [CLSCompliant(false), ComVisible(false)]
        public class gb : ClassReference
        {
            public static readonly gb clb = new gb();
            public gb() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
        }
    }
}
