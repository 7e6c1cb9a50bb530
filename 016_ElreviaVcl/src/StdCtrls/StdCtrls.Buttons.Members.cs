using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.StdCtrls
{
    public partial class Unit
    {
        /// <summary>A button's window style by its Default: BS_PUSHBUTTON, BS_DEFPUSHBUTTON.</summary>
        internal static readonly uint[] ButtonStyles = { 0, 1 };
    }

    /// <summary>The class references of the buttons and their action link, under the names their members use.</summary>
    public partial class TButtonControl
    {
        public partial class ko
        {
            public static ko cpl;
        }
    }

    public partial class TButton
    {
        public partial class kn
        {
            public static kn cpk;
        }
    }

    public partial class TButtonActionLink
    {
        /// <summary>The button the link follows (AssignClient sets it).</summary>
        internal new TButtonControl FClient;

        [CLSCompliant(false), ComVisible(false)]
        public class kp : TWinControlActionLink.jr
        {
            public static readonly kp cpm = new kp();
            public kp() { FInstanceTypeHandle = typeof(TButtonActionLink).TypeHandle; }
        }
    }
}
