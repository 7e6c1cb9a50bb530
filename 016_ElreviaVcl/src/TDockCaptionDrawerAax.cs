/*
 * Lets code create a TDockCaptionDrawer for a chosen caption orientation through a metaclass
 * object instead of naming the type. TCaptionedDockTree's metaclass hands this object out. The
 * static constructor stores one instance in bei and runs the drawer type's static initializer.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.CaptionedDockTree
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.CaptionedDockTree")]
    public partial class TDockCaptionDrawer
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTDockCaptionDrawer : ClassReference
        {
            public MetaTDockCaptionDrawer() { FInstanceTypeHandle = typeof(TDockCaptionDrawer).TypeHandle; }
            static MetaTDockCaptionDrawer() { bei = new MetaTDockCaptionDrawer(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDockCaptionDrawer).TypeHandle); }
            /// <summary>
            /// Passes the orientation straight to the drawer constructor and returns the new drawer
            /// typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TDockCaptionOrientation DockCaptionOrientation)
            {
                object ReturnValue = new TDockCaptionDrawer(DockCaptionOrientation);
                return ReturnValue;
            }
        }
    }
}
