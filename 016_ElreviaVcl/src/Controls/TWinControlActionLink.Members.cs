/*
 * Supplies jr, the class reference for TWinControlActionLink; it derives from TControlActionLink's
 * gc and binds itself to the type by handle in its constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Controls
{
    public partial class TWinControlActionLink
    {
        /// <summary>The class reference of TWinControlActionLink.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class jr : TControlActionLink.gc
        {
            public jr() { FInstanceTypeHandle = typeof(TWinControlActionLink).TypeHandle; }
        }
    }
}
